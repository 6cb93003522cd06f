/*
 * Plays a hole-shaped mask transition over a RawImage whenever Space is pressed. Each run spawns
 * the loading prefab and renders its LoadingScreen camera into a new screen-sized RenderTexture
 * shown by the RawImage. It then drives the material's _HoleSize and _HoleRot from the two curves
 * over transitionTime seconds. At the end, or when this component is destroyed, the hole size goes
 * back to 0 and the prefab instance is destroyed.
 */
using Febucci.UI.Core;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RawImage))]
public class ShimeTransition : MonoBehaviour
{
    [SerializeField]
    private GameObject loadingPrefab;
    [SerializeField]
    private float maxHoleSize = 80;
    [SerializeField]
    private float transitionTime = 3;
    RawImage rawImage;
    Material maskTransitionMat;
    [SerializeField] AnimationCurve holeSizeCurve;
    [SerializeField] AnimationCurve holeRotationCurve;

    private void Start()
    {
        TryGetComponent(out rawImage);
        maskTransitionMat = rawImage.material;
    }

    private void Update()
    {
        CancellationToken ct = this.GetCancellationTokenOnDestroy();

        if (Input.GetKeyDown(KeyCode.Space))
        {
            Transition(ct).Forget();
        }
    }

    private async UniTask Transition(CancellationToken ct)
    {

        GameObject loading = Instantiate(loadingPrefab);
        loading.transform.position = new Vector3(-99, -99, 0);

        // The texture of the previous transition is released before a new one replaces it.
        if (rawImage.texture is RenderTexture previousRT) previousRT.Release();
        //カスタムレンダーテクスチャを生成する
        RenderTexture customRT = new RenderTexture(Screen.width, Screen.height, 24);
        loading.GetComponent<LoadingScreen>().loadingCamera.targetTexture = customRT;

        rawImage.texture = customRT;

        float time = 0;

        //遷移カーブ
        while (time < transitionTime)
        {
            // Curves are sampled at normalized time: with transitionTime 3 and time 1.5 they read
            // at 0.5. A size curve value of 0.5 then gives a hole size of 40 with maxHoleSize 80,
            // and a rotation value of 0.25 gives 90 degrees.
            maskTransitionMat.SetFloat("_HoleSize", holeSizeCurve.Evaluate(time / transitionTime) * maxHoleSize);
            maskTransitionMat.SetFloat("_HoleRot", holeRotationCurve.Evaluate(time / transitionTime) * 360);
            // Waits one frame. Destroying this component cancels the token and ends the transition,
            // still removing the loading objects below.
            try
            {
                await UniTask.Yield(PlayerLoopTiming.Update, ct);
            }
            catch (System.OperationCanceledException)
            {
                break;
            }
            time += Time.deltaTime;
        }

        //あなの大きさを０に戻す
        maskTransitionMat.SetFloat("_HoleSize", 0);

        Destroy(loading);
    }
}
