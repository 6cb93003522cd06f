/*
 * Tweens the camera's background color from whatever it currently is to toColor over duration
 * seconds with the chosen ease; with no camera assigned, the call does nothing.
 */
using DG.Tweening;
using UnityEngine;

public class CameraBGChangeFeedBack : MonoBehaviour
{
    [SerializeField]
    private Camera targetCamera;
    [SerializeField]
    private Color toColor = Color.black;
    [SerializeField]
    private float duration = 1f;
    [SerializeField]
    private Ease ease = Ease.Linear;

    public void ChangeBGColor()
    {
        if (targetCamera == null)
        {
            return;
        }
        DOTween.To
        (
            () => targetCamera.backgroundColor,
            x => targetCamera.backgroundColor = x,
            toColor,
            duration
        )
        .SetEase(ease);
    }
}
