/*
 * Plays the assigned sprites once, in order, on the Image attached to the same object, at a fixed
 * frame rate. StartAnimation ignores calls while a run is in progress, replaces the token source,
 * and awaits PlayAnimationAsync, which sets isPlaying before the loop and clears it afterwards.
 * After the last frame, the Image keeps showing the final sprite. Cancelling the token, as
 * OnDestroy does, stops the loop early and logs a message.
 */
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class ScreenFX : MonoBehaviour
{
    [SerializeField]  // インスペクタで割り当てるためのスプライト配列
    private Sprite[] sprites;

    [SerializeField]  // 再生速度（FPS）
    private float fps = 12f;

    private Image image;  // image コンポーネントへの参照
    private bool isPlaying = false;  // アニメーション再生中かどうか
    private CancellationTokenSource cancellationTokenSource;

    void Start()
    {
        // このスクリプトがアタッチされたオブジェクトからimageコンポーネントを取得
        image = GetComponent<Image>();

        if (image == null)
        {
            Debug.LogError("SpriteRenderer component not found!");
        }
    }

    // アニメーションを再生する関数
    public async void StartAnimation()
    {
        if (isPlaying) return;
        if (sprites == null || sprites.Length == 0)
        {
            Debug.LogWarning("Sprites array is empty!");
            return;
        }

        // Cancels any token left from an earlier run before creating a fresh one for this run.
        cancellationTokenSource?.Cancel();
        cancellationTokenSource = new CancellationTokenSource();

        await PlayAnimationAsync(cancellationTokenSource.Token);
    }

    private async UniTask PlayAnimationAsync(CancellationToken cancellationToken)
    {
        isPlaying = true;

        try
        {
            float frameTime = 1f / fps;

            foreach (Sprite sprite in sprites)
            {
                // Checked before each frame, so a cancellation stops the loop before the next
                // sprite is shown.
                cancellationToken.ThrowIfCancellationRequested();

                if (image != null)
                {
                    image.sprite = sprite;
                }

                // At the default 12 fps, each frame waits (int)(1000 / 12) = 83 ms, because the
                // cast truncates.
                await UniTask.Delay(
                    (int)(frameTime * 1000f),
                    cancellationToken: cancellationToken
                );
            }
        }
        catch (System.OperationCanceledException)
        {
            // The cancellation is swallowed here, so the await in StartAnimation completes without
            // throwing.
            Debug.Log("Animation was cancelled");
        }
        finally
        {
            // Cleared on every outcome, so a later StartAnimation call is not blocked.
            isPlaying = false;
        }
    }

    private void OnDestroy()
    {
        cancellationTokenSource?.Cancel();
        cancellationTokenSource?.Dispose();
    }

    void Update()
    {
    }
}
