/*
 * Animates the alpha of a full-screen image in fadeColor. Fade-out goes from 0 to 1, fade-in from
 * 1 to 0, and durations are in seconds. The combined methods fade out, hold, then fade back in.
 */
using Cysharp.Threading.Tasks;
using System;
using UnityEngine;
using UnityEngine.UI;

public class FadeScreen : MonoBehaviour
{
    [SerializeField] Image fadeImage;
    [SerializeField] float defaultDuration = 0.3f;
    [SerializeField] Color fadeColor = Color.black;

    [SerializeField] bool transparentStart;
    void Awake()
    {
        // transparentStart begins fully clear. Otherwise the image takes fadeColor, including that
        // color's own alpha.
        if (transparentStart)
        {
            fadeImage.color = new Color(fadeColor.r, fadeColor.g, fadeColor.b, 0);
        }
        else
        {
            fadeImage.color = fadeColor;
        }
    }

    public async UniTask FadeOutIn(float fadeDuration)
    {
        // Fade, hold and fade back, each a third of the total: 0.3 s gives a 100 ms hold.
        await Fade(0f, 1f, fadeDuration / 3);
        await UniTask.Delay((int)(1000 * fadeDuration / 3));
        await Fade(1f, 0f, fadeDuration / 3);
    }
    public async UniTask FadeOutIn()
    {
        await Fade(0f, 1f, defaultDuration / 3);
        await UniTask.Delay((int)(1000 * defaultDuration / 3));
        await Fade(1f, 0f, defaultDuration / 3);
    }
    public async UniTask FadeOutInLong(float fadeDuration)
    {
        // Each fade takes a sixth of the total and the hold two thirds; for 3 s that is 0.5 s
        // fades and a 2000 ms hold.
        await Fade(0f, 1f, fadeDuration / 6);
        await UniTask.Delay((int)(1000 * fadeDuration / 3 * 2));
        await Fade(1f, 0f, fadeDuration / 6);
    }
    public async UniTask FadeOutInSoLong(float fadeDuration)
    {
        // Each fade takes a tenth of the total and the hold four fifths; for 5 s that is 0.5 s
        // fades and a 4000 ms hold.
        await Fade(0f, 1f, fadeDuration / 10);
        await UniTask.Delay((int)(1000 * fadeDuration / 5 * 4));
        await Fade(1f, 0f, fadeDuration / 10);
    }


    public async UniTask FadeIn(float fadeDuration)
    {
        await Fade(1, 0, fadeDuration);
    }
    public async UniTask FadeIn()
    {
         await Fade(1, 0, defaultDuration);
    }
    public async UniTask FadeInHalf(float fadeDuration)
    {
        // The half variants work between 0 and 0.3 alpha instead of a full fade.
        await Fade(0.3f, 0, fadeDuration);
    }

    public async UniTask FadeOut(float fadeDuration)
    {
        await Fade(0, 1, fadeDuration);
    }
    public async UniTask FadeOut()
    {
        await Fade(0, 1, defaultDuration);
    }
    public async UniTask FadeOutHalf(float fadeDuration)
    {
        await Fade(0, 0.3f, fadeDuration);
    }

    private async UniTask Fade(float startAlpha, float endAlpha, float fadeDuration)
    {
        float time = 0;
        // Only the RGB of fadeColor is used; the alpha comes from the interpolation.
        Color baseColor = fadeColor;
        // Advances once per frame. A zero or negative duration skips the loop, and the alpha jumps
        // straight to endAlpha below.
        while (time < fadeDuration)
        {
            time += Time.deltaTime;
            // Lerp clamps t, so the last frame's overshoot past fadeDuration cannot push alpha
            // beyond endAlpha.
            float alpha = Mathf.Lerp(startAlpha, endAlpha, time / fadeDuration);
            fadeImage.color = new Color(baseColor.r, baseColor.g, baseColor.b, alpha);
            await UniTask.Yield();
        }
        fadeImage.color = new Color(baseColor.r, baseColor.g, baseColor.b, endAlpha);
    }
}
