/*
 * Makes this object's SpriteRenderer blink by toggling enabled every span seconds, so one full
 * on-off cycle takes twice span, 0.8 s by default.
 */
using UnityEngine;
public class SpriteFlicker : MonoBehaviour
{
    [SerializeField]
    private float span = 0.4f; // 点滅の間隔（秒単位）

    private float timer; // 経過時間
    private SpriteRenderer spriteRenderer; // SpriteRenderer

    void Start()
    {
        // SpriteRendererを取得
        spriteRenderer = GetComponent<SpriteRenderer>();

        if (spriteRenderer == null)
        {
            Debug.LogError("SpriteRendererが見つかりません！");
        }
    }

    void Update()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        // 経過時間を加算
        timer += Time.deltaTime;

        // 一定時間が経過したら
        if (timer >= span)
        {
            // Resetting to zero drops any overshoot: with span 0.4 and 0.3 s frames, the timer
            // reaches 0.6, toggles, and restarts at 0, so each interval rounds up to whole frames.
            timer = 0f; // タイマーをリセット

            // 現在の表示状態を反転
            spriteRenderer.enabled = !spriteRenderer.enabled;
        }
    }
}
