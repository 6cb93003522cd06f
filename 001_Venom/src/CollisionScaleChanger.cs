using DG.Tweening;
using UnityEngine;

/// <summary>
/// プレイヤの衝突速度に応じてパネルを最大2倍までスケールし、元の大きさに戻す
/// </summary>
public class CollisionScaleChanger : MonoBehaviour
{
    [Header("発火する最低限の衝突速度")]
    [SerializeField] float triggerVelocity = 8f;
    [Header("スケール=上限となる衝突速度")]
    [SerializeField] float maxVelocity = 10f;
    [Header("スケールの上限")]
    [SerializeField] float maxScale = 2f;

    [SerializeField] GameObject dustEffectPrefab;
    [SerializeField] float animationTime = 0.2f;
    [SerializeField] bool isPlaySE = true;

    private Vector3 preScale;
    Tween nowTween;

    void Start()
    {
        preScale = transform.localScale;
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        // Only hits faster than triggerVelocity react.
        if (collision.relativeVelocity.magnitude > triggerVelocity)
        {
            // 既に倍率アニメーションが進行中なら止めてから割合を再計算する
            if (nowTween != null)
            {
                nowTween.Kill();
            }

            // 衝突速度に応じて倍率　maxVelocityにて上限に達する
            float scaleSize = 1f + (maxScale - 1f) * (collision.relativeVelocity.magnitude - triggerVelocity) / (maxVelocity - triggerVelocity);
            // From 1 at triggerVelocity to maxScale at maxVelocity; with the defaults a speed of 9
            // gives 1.5 and a speed of 25 is clamped to 2.
            scaleSize = Mathf.Clamp(scaleSize, 0, maxScale);

            // Both halves scale from preScale, which is taken once in Start, so a killed tween
            // restarts from the resting size and never drifts.
            nowTween = DOTween.Sequence()
            .Append(transform.DOScale(preScale * scaleSize, animationTime / 2f))
            .Append(transform.DOScale(preScale, animationTime / 2f))
            .AppendCallback(() => nowTween = null);
        }
    }
}
