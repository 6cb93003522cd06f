/*
 * Animates only the Y scale of this object. It multiplies the scale captured on enable by a curve
 * sampled over a repeating loop, which can be stepped to a fixed frame rate. On disable, it
 * restores the captured scale, and RebaseInitialScale lets callers adopt the current scale as the
 * new base.
 */
using UnityEngine;

/// <summary>
/// カーブによるスケールアニメーター。初期スケールの Y をカーブに沿って増減させます。
/// </summary>
public class SinScaleYAnimetor : MonoBehaviour
{
    [SerializeField]
    private AnimationCurve scaleCurve = AnimationCurve.Linear(0f, 1f, 1f, 1f);

    [SerializeField]
    [Min(0f)]
    private float loopDuration = 1f;

    [SerializeField]
    private bool useUnscaledTime;

    [SerializeField]
    [Min(0)]
    private int fixedFps;

    private Vector3 _initialLocalScale;
    private float _elapsed;

    private void OnEnable()
    {
        // オブジェクトのスケールは変えず、進行だけリセット
        _initialLocalScale = transform.localScale;
        _elapsed = 0f;
    }

    private void OnDisable()
    {
        // 基準スケールに戻しておき、次の OnEnable で掛け合わされないようにする
        transform.localScale = _initialLocalScale;
    }

    private void Update()
    {
        float dt = useUnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
        _elapsed += dt;

        // The small floor keeps a loopDuration of 0 from dividing by zero below.
        float duration = Mathf.Max(loopDuration, 0.0001f);
        float tForSample = _elapsed;
        if (fixedFps > 0)
        {
            float stepSec = 1f / Mathf.Max(fixedFps, 1);
            // 段階的（floor）に時間を丸める
            tForSample = Mathf.Floor(_elapsed / stepSec) * stepSec;
        }

        // With loopDuration 1, an elapsed time of 2.3 s lands 0.3 s into the loop, giving a
        // normalized curve time of 0.3.
        float timeInLoop = tForSample % duration;
        float normalized = timeInLoop / duration;

        // A null curve leaves the factor at 1, and X and Z keep the captured values every frame.
        float yScale = scaleCurve != null ? scaleCurve.Evaluate(normalized) : 1f;

        Vector3 newScale = _initialLocalScale;
        newScale.y = _initialLocalScale.y * yScale;
        transform.localScale = newScale;
    }

    /// <summary>
    /// アニメーション中にスケールを変更した場合に、基準スケールを現在値に合わせ直す。
    /// </summary>
    public void RebaseInitialScale()
    {
        _initialLocalScale = transform.localScale;
    }
}
