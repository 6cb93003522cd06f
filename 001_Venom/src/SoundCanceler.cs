/*
 * Fades out BGM and SE through the AudioManager singletons, each with its own duration.
 */
using KanKikuchi.AudioManager;

public class SoundCanceler
{
    public float bgmFadeOutDuration = 0.1f;
    public float seFadeOutDuration = 0.1f;


    public void SoundCancel()
    {
        BGMManager.Instance.FadeOut(bgmFadeOutDuration, null);
        SEManager.Instance.FadeOut(seFadeOutDuration, null);
    }
}
