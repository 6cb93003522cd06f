/*
 * Fades a CanvasGroup straight between transparent and opaque over a fixed duration, changing
 * alpha once per frame and waiting a frame between steps. FadeIn shows the object before the first
 * step, and FadeOut hides it only once alpha is 0.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class NaturalFadeEffect : IFadeEffect {
    private float fadeDuration;

    public NaturalFadeEffect(float _fadeDuration) {
        fadeDuration = _fadeDuration;
    }

    public async UniTask FadeIn(CanvasGroup image) {
        // アルファ値を0に設定
        image.alpha = 0;
        image.gameObject.SetActive(true);

        // 自然なフェードインの処理
        float elapsedTime = 0f;
        while (elapsedTime < fadeDuration) {
            // With a duration of 0.5 and 0.25 seconds gone, alpha is 0.5. A duration of zero or
            // less skips the loop, so alpha jumps straight to its end value.
            image.alpha = elapsedTime / fadeDuration;
            elapsedTime += Time.deltaTime;
            await UniTask.Yield();
        }

        // 最終的にアルファ値を1に設定
        image.alpha = 1;
    }

    public async UniTask FadeOut(CanvasGroup image) {
        // アルファ値を1に設定
        image.alpha = 1;

        // 自然なフェードアウトの処理
        float elapsedTime = 0f;
        while (elapsedTime < fadeDuration) {
            image.alpha = 1 - elapsedTime / fadeDuration;
            elapsedTime += Time.deltaTime;
            await UniTask.Yield();
        }

        // 最終的にアルファ値を0に設定
        image.alpha = 0;
        image.gameObject.SetActive(false);
    }
}
