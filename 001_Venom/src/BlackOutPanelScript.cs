/*
 * Drives a full-screen black Image's alpha for fade-to-black and fade-back effects. Each fade
 * steps alpha by a fixed amount every 10 ms.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class BlackOutPanelScript : MonoBehaviour
{
    public float Alpha
    {
        get { return alpha; }
        set
        {
            // Before Awake has found the Image, writes are ignored and alpha stays unchanged.
            if (panel == null)
            {
                return;
            }
            alpha = value;
            panel.color = new Color(0, 0, 0, alpha);
        }
    }

    private Image panel;
    private float alpha;

    void Awake()
    {
        panel = GetComponent<Image>();
    }

    /// <summary>
    /// Waits 0.5 s, fades to black in about 34 steps of 0.03, holds for 2 s, then fades back in 50
    /// steps of 0.02.
    /// </summary>
    public async void TurnIt(bool isActive)
    {
        await UniTask.Delay(500);
        await FadeOut();
        await UniTask.Delay(2000);
        await FadeIn();
    }

    public async void FadeInScreen(bool isActive)
    {
        await UniTask.Delay(1500);
        await FadeIn();
    }
    async UniTask FadeIn()
    {
        while (alpha > 0)
        {
            Alpha -= 0.02f;
            await UniTask.Delay(10);
        }
        // The last step can overshoot below zero, so alpha is snapped back to exactly 0.
        alpha = 0;
    }
    public async UniTask FadeOut()
    {
        while (alpha < 1)
        {
            Alpha += 0.03f;
            await UniTask.Delay(10);
        }
        alpha = 1;
    }
}
