/*
 * Runs the end-credits scene. It fades in from black, plays the credits music and leaves for the
 * next scene when the scroll ends or when the player holds the skip input until the progress bar
 * fills. Both exits go through FadeOutAndTitle, which a flag lets run only once. That method
 * re-enables the settings panel that Awake disabled, reports the end roll as finished and starts
 * the scene transition. A separate timer fades the music out after a fixed delay, and the skip
 * prompt follows the current language.
 */
using System;
using Cysharp.Threading.Tasks;
using KanKikuchi.AudioManager;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.InputSystem;
using Venom.Settings;
using Venom.Stages;
using Venom.Transitions;

namespace Venom.Scripts.EndRoll
{
    /// <summary>
    /// EndRoll画面の管理を行うクラス
    /// </summary>
    public class EndRollManager : MonoBehaviour
    {
        [SerializeField] private FadeScreen blackFadeScreen;
        [SerializeField] private EndRollScrollController endRollScrollController;

        [SerializeField] private SceneName nextStageName;

        [Header("終了時ロード設定")]
        [SerializeField] private TransitionType nextTransition = TransitionType.LaterEnding;

        [Header("スキップ設定")]
        [SerializeField] private TextMeshProUGUI skipText_Pre;
        [SerializeField] private TextMeshProUGUI skipText_Post;
        [SerializeField] private GameObject skipObjects;
        [SerializeField] private ProgressBar skipAllProgressBar;
        /// <summary>
        /// Only decides in Awake whether skipObjects is shown.
        /// </summary>
        [SerializeField] private bool skipable = true;

        /// <summary>
        /// Taken from SceneController.Instance in Start and used only as the last step of
        /// FadeOutAndTitle.
        /// </summary>
        ISceneTransitionManager sceneTransition;

        private float _bGMFadeInDuration = 1f;
        private float _bGMFadeOutDuration = 2.5f;
        private float _bGMSkipFadeOutDuration = 1f;
        // エンドロールの曲のファイル名
        private string _endRollBGMPath = "Tutorial";
        // エンドロールの曲が終わるまでの時間(フェードアウト前に)
        private int _bGMWaitTime = 98500;

        /// <summary>
        /// Stops the scroll-end path and the skip path from both fading and starting a transition;
        /// this class never clears it.
        /// </summary>
        bool _isFadeOuting = false;

        private void Awake()
        {
            blackFadeScreen.FadeIn().Forget();

            if (skipable)
            {
                skipObjects.SetActive(true);
            }
            else
            {
                skipObjects.SetActive(false);
            }

            // エンドロールが終了したら、フェードアウトして次のシーンに移動
            endRollScrollController.OnEndScroll.Subscribe(_ =>
            {
                FadeOutAndTitle().Forget();
            }).AddTo(this);

            // The settings panel stays unavailable for the whole end roll until FadeOutAndTitle
            // turns it back on.
            GameManager.instance.SetAvailableSettingsPanel(false);
        }

        private void Start()
        {
            sceneTransition = SceneController.Instance;
            skipAllProgressBar.onCompleteProgress += SkipEndRoll;
            SettingsChanger.Instance.OnLanguageChanged += ChageLanguage;

            // The event only reports later changes, so the current language is applied once here.
            ChageLanguage(GameManager.instance.Language);

            // エンドロールのBGM再生
            BGMSwitcher.FadeIn(_endRollBGMPath, _bGMFadeInDuration);
            BGMFinishWait().Forget();
        }
        /// <summary>
        /// Pressing the bound input starts filling the bar and releasing it stops the bar; when the
        /// bar completes, onCompleteProgress calls SkipEndRoll.
        /// </summary>
        public void OnEndRollSkip(InputAction.CallbackContext context)
        {
            if (context.started)
            {
                skipAllProgressBar.StartProgress();
            }
            else if (context.canceled)
            {
                skipAllProgressBar.StopProgress();
            }
        }

        private void SkipEndRoll()
        {
            // A skip fades the music over 1 s instead of 2.5 s. The scroll-end path leaves the
            // music to BGMFinishWait.
            BGMManager.Instance.FadeOut(_bGMSkipFadeOutDuration);
            FadeOutAndTitle().Forget();
        }

        private async UniTaskVoid FadeOutAndTitle()
        {
            if (_isFadeOuting)
            {
                return;
            }

            _isFadeOuting = true;

            // The panel, the finish report and the transition wait for the fade to black, so the
            // scene switch happens behind a black screen.
            await blackFadeScreen.FadeOut();
            GameManager.instance.SetAvailableSettingsPanel(true);
            GameManager.instance.EndRollFinish();

            sceneTransition.StartSceneTransition(nextStageName, nextTransition);
        }

        private async UniTaskVoid BGMFinishWait()
        {
            // 98500 ms is 98.5 s of scaled game time, ticked on Update. With the 2.5 s fade that
            // follows, the music ends about 101 s after Start.
            // Cancelled when the end roll is left, so the next scene's music is not faded.
            await UniTask.Delay(_bGMWaitTime, false, PlayerLoopTiming.Update, this.GetCancellationTokenOnDestroy());
            BGMManager.Instance.FadeOut(_bGMFadeOutDuration);
        }

        /// <summary>
        /// Any language not listed falls to default and keeps the existing texts. For Japanese the
        /// prefix is empty and the whole phrase is in the post text.
        /// </summary>
        private void ChageLanguage(LanguageType _language)
        {
            switch (_language)
            {
                default:
                    break;

                case LanguageType.Japanese:
                    skipText_Pre.text = "";
                    skipText_Post.text = "でスキップ";
                    break;

                case LanguageType.English:
                    skipText_Pre.text = "Hold";
                    skipText_Post.text = "To Skip";
                    break;

                case LanguageType.Chinese_Simplified:
                    skipText_Pre.text = "长按";
                    skipText_Post.text = "键跳过";
                    break;

                case LanguageType.Chinese_Traditional:
                    skipText_Pre.text = "長按";
                    skipText_Post.text = "鍵跳過";
                    break;
            }
            

        }

        private void OnDestroy()
        {
            // Removes the handler so the settings singleton does not call into this destroyed
            // object.
            SettingsChanger.Instance.OnLanguageChanged -= ChageLanguage;
        }
    }
}
