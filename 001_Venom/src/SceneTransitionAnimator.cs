/*
 * Slides a RectTransform from firstPosY to endPosY over twice the set duration with InOutCubic
 * easing, then destroys its own object. It survives scene loads. PlayEffect returns the duration,
 * which is the tween's midpoint.
 */
using DG.Tweening;
using UnityEngine;

public class SceneTransitionAnimator : MonoBehaviour {
    [SerializeField]
    RectTransform target;
    [SerializeField]
    float duration = 0.5f;
    [SerializeField]
    float firstPosY = -1100;
    [SerializeField]
    float endPosY = 1100;

    void Awake() {
        DontDestroyOnLoad(gameObject);
    }

    public float PlayEffect() {
        target.anchoredPosition = new Vector2(0, firstPosY);
        DOTween.Sequence()
            .Append(target.DOAnchorPosY(endPosY, duration * 2).SetEase(Ease.InOutCubic))
            .AppendCallback(() => Destroy(gameObject));
        return duration;
    }
}
