/*
 * Sets the same Fire trigger on an animator for both the recovery start and the ending, and the
 * start also runs a screen effect. Every frame, the animator's object is moved to this object's
 * position.
 */
using UnityEngine;

public class WaterRecoverSpawner : MonoBehaviour
{
    [SerializeField] private Animator waterRecoverAnimator;
    [SerializeField] private ScreenFX waterRecoverScreenFX;

    public void WaterRecoverSpawn()
    {
        waterRecoverAnimator.SetTrigger("Fire");
        waterRecoverScreenFX.StartAnimation();
    }
    public void WaterRecoverEnding()
    {
        waterRecoverAnimator.SetTrigger("Fire");
    }

    public void Update()
    {
        waterRecoverAnimator.transform.position = this.transform.position;
    }
}
