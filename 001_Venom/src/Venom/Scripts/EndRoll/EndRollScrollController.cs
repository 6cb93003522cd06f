/*
 * Plays the credits. Awake starts a DOTween that scrolls the ScrollRect from top (1) to bottom (0)
 * over scrollDuration. If a camera is set, a second tween moves the camera's local Y from
 * startCameraPosY to endCameraPosY over the same time. The end of the scroll tween is published
 * through OnEndScroll. Each frame Update checks the camera's Y against the background colour
 * triggers and fades the background to a trigger's colour the first time the camera passes it.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Venom.Scripts.EndRoll
{
    /// <summary>
    /// One background change at a camera Y. Awake resets the hidden hasTriggered flag, so each
    /// trigger fires at most once per run.
    /// </summary>
    [System.Serializable]
    public class BackgroundColorTrigger
    {
        public Color32 bgColor;
        public float triggerPosY;
        [HideInInspector] public bool hasTriggered = false;
    }

    /// <summary>
    /// エンドロールのスクロール制御をするクラス
    /// </summary>
    public class EndRollScrollController : MonoBehaviour
    {
        [SerializeField] private ScrollRect endRollScroll;
        [SerializeField] private Camera targetCamera;
        /// <summary>
        /// Read only when the tweens are built in Awake, so later changes have no effect.
        /// </summary>
        [SerializeField] private float scrollDuration = 5f;
        [SerializeField] private float startCameraPosY;
        [SerializeField] private float endCameraPosY;
        [SerializeField] private float changeBGDuration = 1f;
        [SerializeField] private BackgroundColorTrigger[] bgColorTriggers;

        private Tween _scrollTween;
        private Tween _cameraTween;

        private Subject<Unit> _onEndScroll = new();
        /// <summary>
        /// スクロールが終わったら通知
        /// </summary>
        public IObservable<Unit> OnEndScroll { get { return _onEndScroll; } }

        private void Awake()
        {
            //　スクロールを一番上に移動
            endRollScroll.verticalNormalizedPosition = 1;
            // The position is set to 1 just above, so the tween always runs the full height from
            // top to bottom.
            _scrollTween = DOTween.To(
                () => endRollScroll.verticalNormalizedPosition,    // 現在値
                x => endRollScroll.verticalNormalizedPosition = x, // 現在値書き込み
                0,                                                 // 終了値
                scrollDuration                                     // 実行時間
            );

            // Kill in OnDestroy does not run this callback, so leaving before the end emits no
            // OnEndScroll.
            _scrollTween.OnComplete(() =>
            {
                // スクロール終了時通知
                _onEndScroll.OnNext(Unit.Default);
            });

            // The camera is optional; without it only the list scrolls and Update skips the colour
            // triggers.
            if (targetCamera != null)
            {
                // カメラのターゲット初期位置設定
                Vector3 camPos = targetCamera.transform.localPosition;
                // The camera snaps to the start Y first, so the tween and the trigger checks both
                // begin from startCameraPosY.
                camPos.y = startCameraPosY;
                targetCamera.transform.localPosition = camPos;

                _cameraTween = DOTween.To(
                    () => targetCamera.transform.localPosition.y,   // 現在値取得「ローカル座標のY」
                    y =>
                    {
                        // 現在値書き込み「ローカル座標のYを更新して代入」
                        Vector3 pos = targetCamera.transform.localPosition;
                        pos.y = y;
                        targetCamera.transform.localPosition = pos;
                    },
                    endCameraPosY,                                  // 終了値
                    scrollDuration                                  // 実行時間
                );
            }

            // カメラの背景色トリガーのフラグリセット
            if (bgColorTriggers != null)
            {
                foreach (var trigger in bgColorTriggers)
                {
                    trigger.hasTriggered = false;
                }
            }
        }

        private void Update()
        {
            // カメラが指定したYポジションに達したら背景色を変更する
            if (targetCamera != null && bgColorTriggers != null)
            {
                // カメラのY座標 エンドロールの場合は上から下にスクロールする
                float currentCameraY = targetCamera.transform.localPosition.y;

                foreach (var trigger in bgColorTriggers)
                {
                    // The camera moves downward, so a trigger fires once Y drops to or below
                    // triggerPosY. With start 0, a trigger at -10 fires when Y reaches -10, and
                    // one at 5 is ignored because it lies above the start.
                    if (!trigger.hasTriggered && currentCameraY <= trigger.triggerPosY && trigger.triggerPosY <= startCameraPosY)
                    {
                        trigger.hasTriggered = true;
                        ChangeCameraBackgroundColor(trigger.bgColor);
                    }
                }
            }

        }

        /// <summary>
        /// カメラの背景色を変更する
        /// </summary>
        /// <param name="targetColor">ターゲットカラー</param>
        private void ChangeCameraBackgroundColor(Color targetColor)
        {
            if (targetCamera != null)
            {
                // The Color32 from the trigger arrives here as a Color, and the background fades
                // to it over changeBGDuration.
                var changeColorTween = DOTween.To(
                    () => targetCamera.backgroundColor,         // 現在値取得
                    x => targetCamera.backgroundColor = x,      // 現在値書き込み
                    targetColor,                                // 終了値
                    changeBGDuration                            // 実行時間
                );
            }
        }

        private void OnDestroy()
        {
            _scrollTween?.Kill();
            _cameraTween?.Kill();

            if (_onEndScroll != null)
            {
                // Completing before disposing tells subscribers that no further end-of-scroll
                // notice will come.
                _onEndScroll.OnCompleted();
                _onEndScroll.Dispose();
            }
        }
    }
}
