/*
 * Runs one stage scene, from setup through to leaving it. Start applies the current display
 * settings and links the InGameManager, the failure handlers, and either the goal handler or the
 * ending manager to the scene transitions. It then waits one player-loop step and calls Serialize,
 * which reads save data, restores hasClear and achievement counters, and initializes the stage.
 * Failing plays a big-fall effect and reloads preStageName, while reaching the goal marks the
 * stage cleared and moves to nextStageName. Each exit path writes hasClear through SaveInGame.
 * Achievement saving is paused from Awake until Serialize finishes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Venom.Settings;
using Venom.Transitions;
using Venom.Stages;
using TMPro;
using DG.Tweening;
using Lean.Gui;
using Lean.Transition;
using KanKikuchi.AudioManager;
using UniRx;
using Cysharp.Threading.Tasks;

/// <summary>
/// 各ステージのシーンを管理するスクリプト
/// </summary>
public class StageManager : MonoBehaviour,IFadeInOutManage
{
    [SerializeField] InGameManager inGameManager;
    [SerializeField] EndingManager endingManager;
    [SerializeField] GoalHandler goalHandler;
    [SerializeField] FailedHandler[] failedHandlers;
    /// <summary>
    /// Stage loaded by TransitionToBackScene after any failure handler fires.
    /// </summary>
    [SerializeField] StageName preStageName;
    [SerializeField] TransitionType backTransition;
    /// <summary>
    /// Chooses which save flag Serialize reads, and its string form is the stage key passed to
    /// every save and init call.
    /// </summary>
    [SerializeField] StageName nowStageName;
    [SerializeField] StageName nextStageName;
    [SerializeField] TransitionType nextTransition;
    [SerializeField] bool isHardMode;
    /// <summary>
    /// Moved vertically by UpdateDisplayLine.
    /// </summary>
    [SerializeField] RectTransform telopBox;
    [SerializeField] GameObject zakoGirlIcon;
    [SerializeField] TextMeshProUGUI textLine;
    [SerializeField] LeanToggle fadeScreen;
    [SerializeField] Material blackTransitionMaterial; //ステージ開始時の黒丸のマテリアル
    [SerializeField] LeanToggle settingFade;

    /// <summary>
    /// Loaded from save in Serialize, forced false on failure and true on goal, and written out by
    /// SaveInGame.
    /// </summary>
    bool hasClear; //クリアしているかどうか
    TimerScript timerScript;

    public System.Action onStageLoaded;
    private ISceneTransitionManager sceneTransition;
    public System.Action onUnregistered; //Inputmanager登録解除
    public System.Action onCloseSettings; //設定を閉じるときの処理
    public System.Action onOpenSettings; //設定を開くときの処理

    /// <summary>
    /// Paired with OnDisable so the settings events only reach this object while it is enabled.
    /// </summary>
    private void OnEnable()
    {
        SettingsChanger.Instance.OnDisplayLineChanged += UpdateDisplayLine;
        SettingsChanger.Instance.OnCharaSizeChanged += UpdateCharaSize;
    }

    void Awake()
    {
        // ステージロード中に達成状況保存を止める
        AchievementManager.Instance.StopAchievementSave = true;
    }

    private async void Start()
    {
        ServiceLocater.Register<IFadeInOutManage>(this);
        // These properties are set on the referenced material itself, so they are reset at every
        // stage start whatever a previous scene left in them.
        blackTransitionMaterial.SetFloat("_HoleSize", 0f);
        blackTransitionMaterial.SetFloat("_HoleRot", 3f);

        // The change events only fire on later changes, so the current values are applied once
        // here.
        UpdateDisplayLine(GameManager.instance.DisplayLine);
        UpdateCharaSize(GameManager.instance.CharaSize);
        textLine.font = FontSetterManager.Instance.GetFontAssetFromCurrentLanguage();

        GameManager.instance.SetAvailableSettingsPanel(true);
        onCloseSettings = inGameManager.CloseSettings;
        onOpenSettings = inGameManager.OpenSettings;
        inGameManager.saveInGameDataCreated += CallSave;

        SettingsPresenter.Instance.Initialize();

        sceneTransition = SceneController.Instance;
        // Handlers run in the order they were added, so the stage is saved before input is
        // unregistered and sounds are cancelled.
        sceneTransition.OnReturnToTitle += CallSave;
        sceneTransition.OnReturnToTitle += ManageChengeStage;

        timerScript = this.gameObject.GetComponent<TimerScript>();

        foreach (FailedHandler handler in failedHandlers)
        {
            // Forget starts the failure sequence without awaiting it, so the handler returns at
            // once.
            handler.onFailedAction = () => TransitionToBackScene().Forget();
        }

        // A stage with an ending manager wires the ending events, and its goal handler is left
        // unassigned; other stages go to the next stage through the goal handler.
        if (endingManager != null)
        {
            inGameManager.EndingManager = endingManager;
            endingManager.onEndingSelectWhiteIn += () =>
            {
                inGameManager.CancelEraseEvent();
                inGameManager.UnprohibitEvent();
                inGameManager.EndingSelectProhibit();
            };
            endingManager.onEndingSelectCanJump += () =>
            {
                inGameManager.EndingSelectPlayable();
                UpdateDisplayLine(DisplayLine.Off);
                UpdateCharaSize(CharaSize.Small);
            };
            endingManager.onEnterEndingStill += EnterEndingStillScene;
            endingManager.onEnterEnding += () => inGameManager.ErasePlayerSprite();
        }
        else
        {
            goalHandler.onGoalAction = TransitionToNextScene;
            goalHandler.readyGoal = ReadyGoal;

        }

        inGameManager.onFadeIn += () =>
        {
            Debug.Log("StageManager onFadeIn");
            fadeScreen.TurnOff();
        };

        inGameManager.onFadeOut += () =>
        {
            Debug.Log("StageManager onFadeOut");
            fadeScreen.TurnOn();
        };

        // Defers Serialize by one player-loop step instead of running it inside Start.
        await UniTask.Yield();
        Serialize();
    }

    public void Serialize()
    {
        // Save flags are only read when the previous flow marked data as loaded; otherwise
        // hasClear keeps its default of false.
        bool isOpenLoading = GameManager.instance.isDataLoaded
            && LoadManager.Instance != null;
        InGameSaveData inGameData = LoadManager.Instance.LoadInGameData();
        AchievementSaveData achievementData = LoadManager.Instance.LoadAchievementData();

        //1-1より始めからやり直す、メニューに出てく奥からは読み取る
        if (isOpenLoading)
        {

            switch (nowStageName)
            {
                case StageName.Tutorial:
                    hasClear = inGameData.hasClear_0;
                    Debug.Log("Tutorial's HasClear in Savedata " + hasClear.ToString());
                    break;
                case StageName.Stage1:
                    hasClear = inGameData.hasClear_1;
                    Debug.Log("Stage1's HasClear in Savedata " + hasClear.ToString());
                    break;
                case StageName.Stage2:
                    hasClear = inGameData.hasClear_2;
                    Debug.Log("Stage2's HasClear in Savedata " + hasClear.ToString());
                    break;
                // The hard stage also calls CheatModePlayerSetting(false) when loading from save.
                case StageName.New_Hard:
                    hasClear = inGameData.hasClear_h;
                    Debug.Log("New_Hard's HasClear in Savedata " + hasClear.ToString());

                    inGameManager.CheatModePlayerSetting(false);
                    break;
            }


            // 達成率計算用データロード
            inGameManager.TotalWaterRecoverCounts = achievementData.totalWaterRecoverCounts;
            inGameManager.TotalOnTrampolineCounts = achievementData.totalOnTrampolineCounts;
            inGameManager.HasFiveJump = achievementData.hasFiveJump;
            inGameManager.TotalDialogueCount = achievementData.totalDialogueCount;
        }

        // The flag is cleared here, so the new-game reset runs only on the first stage load after
        // it is set.
        if (GameManager.instance.isNewgame)
        {
            inGameData.InGamePlayTime = 0;
            inGameManager.NewGame();
            GameManager.instance.isNewgame = false;
        }

        // ステージロード後に達成状況保存を解除
        AchievementManager.Instance.StopAchievementSave = false;
        AchievementManager.Instance.UnlockStagesAchievement(nowStageName); // ステージ開始時点で取得済みバグ修正のために再度呼び出す

        inGameManager.InitializeStage(isOpenLoading, nowStageName.ToString(), hasClear);
    }

    private void OnDestroy()
    {
        ServiceLocater.Unregister<IFadeInOutManage>();
        if (endingManager != null)
        {
            // Only this named handler can be detached; the other ending handlers were added as
            // lambdas.
            endingManager.onEnterEndingStill -= EnterEndingStillScene;
        }

        sceneTransition.OnReturnToTitle -= CallSave;
        sceneTransition.OnReturnToTitle -= ManageChengeStage;
    }

    /// <summary>
    /// 前ステージ遷移の演出
    /// </summary>
    public async UniTask TransitionToBackScene()
    {
        // The camera stops first, then input is unregistered and sounds are cancelled before the
        // player is halted.
        inGameManager.CameraStop();
        ManageChengeStage();
        int delayFailed = 1000;
        inGameManager.StopPlayer(delayFailed);
        hasClear = false;
        // Setting this true makes the reloaded stage's Serialize read the save, which now holds
        // hasClear = false.
        GameManager.instance.isDataLoaded = true;
        SaveInGame(); // タイムも兼ねて保存する
        inGameManager.MakeNoSerif();
        inGameManager.ProhibitEvent();
        // superfallingの演出
        int superFallingSerifIndex = Random.Range(0, 4);
        this.superfallingAnimator.gameObject.SetActive(true);
        this.superfallingAnimator.gameObject.GetComponent<SuperFallingTextChanger>().ChangeImage(superFallingSerifIndex, GameManager.instance.Language);
        this.superfallingAnimator.SetTrigger("Enter");
        SEManager.Instance.Play("Duck/BigFall");
        // 1.2s後にボイス再生
        await UniTask.Delay(System.TimeSpan.FromSeconds(1.2f));
        VOICEManager.Instance.Play("BigFall/BigFall_" + superFallingSerifIndex.ToString());

        // The voice starts at 1.2 s and the previous stage loads about 3.7 s after the delays
        // begin.
        await UniTask.Delay(System.TimeSpan.FromSeconds(2.5f));
        // ロードして終了
        sceneTransition.StartLoadScene(preStageName);

    }

    /// <summary>
    /// 次ステージ遷移の演出
    /// </summary>
    public void TransitionToNextScene()
    {
        ManageChengeStage();
        // hasClear must be set before SaveInGame so the saved record shows this stage as cleared.
        hasClear = true;
        SaveInGame();
        sceneTransition.StartSceneTransition(nextStageName, nextTransition);
    }

    /// <summary>
    /// エンディング遷移の演出
    /// </summary>
    /// <param name="transitionType"></param>
    private void EnterEndingStillScene(TransitionType transitionType)
    {
        GameManager.instance.SetAvailableSettingsPanel(false);
        if(nowStageName == StageName.New_Hard)
        {
            // The hard-mode clear flag is only set when the ending is reached from the New_Hard
            // stage.
            GameManager.instance.HasClearedHardOnce = true;
        }
        onUnregistered?.Invoke();
        GameManager.instance.GameClear(
            isHardMode,
            inGameManager.TotalDialogueCount,
            inGameManager.InGamePlayTime
            );
        SaveManager.Instance.CreateGameSaveData(endingManager);
        inGameManager.SetEndingSaveData(nowStageName.ToString(), transitionType);
        // The chosen transition is stored in nextTransition and then used for the move to the
        // end-roll scene.
        nextTransition = transitionType;
        sceneTransition.StartSceneTransition(SceneName.EndRoll, nextTransition);
    }

    private void OnApplicationQuit()
    {
        CallSave();
    }
    /// <summary>
    /// Unlike the failure path, this marks data as not loaded before saving, so the next Serialize
    /// skips reading the save flags.
    /// </summary>
    public void CallSave()
    {
        GameManager.instance.isDataLoaded = false;
        SaveInGame();
    }
    private void SaveInGame()
    {
        inGameManager.SetInGameData(hasClear, nowStageName.ToString());
    }

    public bool CheckCleared()
    {
        return hasClear;
    }

    private void ManageChengeStage()
    {
        onUnregistered?.Invoke();
        // ステージ遷移時にSEはいったんキャンセルしてみる
        var soundCanceler = new SoundCanceler();
        soundCanceler.SoundCancel();
    }

    /// <summary>
    /// LeanToggleがFALSEでスクリーンの非表示
    /// </summary>
    public void StartFadeIn()
    {
        Debug.Log("StageManager StartFadeIn");
        fadeScreen.TurnOff();
    }

    /// <summary>
    /// 設定画面OPEN時のフェードの非表示
    /// </summary>
    public void SettingFadeIn()
    {
        settingFade.TurnOff();
    }

    /// <summary>
    /// LeanToggleがTRUEで画面が暗くなる
    /// </summary>
    public void SettingFadeOut()
    {
        settingFade.TurnOn();
    }

    /// <summary>
    /// 台詞表示の設定を反映
    /// </summary>
    /// <param name="displayLine"></param>
    private void UpdateDisplayLine(DisplayLine displayLine)
    {
        switch (displayLine)
        {
            // On places the telop box at y = -311.6; every other value, including Off, moves it
            // down to y = -764.6.
            case DisplayLine.On:
                Vector3 positinUp = telopBox.transform.localPosition;
                positinUp.y = -311.6f;
                telopBox.transform.localPosition = positinUp;
                break;
            default:
                Vector3 positinDown = telopBox.transform.localPosition;
                positinDown.y = -764.6f;
                telopBox.transform.localPosition = positinDown;
                break;
        }
    }

    /// <summary>
    /// キャラクターの大きさの設定を反映
    /// </summary>
    /// <param name="charaSize"></param>
    private void UpdateCharaSize(CharaSize charaSize)
    {
        switch (charaSize)
        {
            case CharaSize.Big:
                // Each size multiplies a uniform scale by a factor read from SettingsChanger; a
                // value outside the three cases leaves the scale unchanged.
                zakoGirlIcon.transform.localScale = Vector3.one * SettingsChanger.Instance.BigValue;
                break;
            case CharaSize.Middle:
                zakoGirlIcon.transform.localScale = Vector3.one * SettingsChanger.Instance.MiddleValue;
                break;
            case CharaSize.Small:
                zakoGirlIcon.transform.localScale = Vector3.one * SettingsChanger.Instance.SmallValue;
                break;
        }
    }

    /// <summary>
    /// ゴール時の演出
    /// </summary>
    private void ReadyGoal()
    {
        // At the goal the dialogue is cleared and the telop box is moved to its lower position.
        inGameManager.MakeNoSerif();
        UpdateDisplayLine(DisplayLine.Off);
    }

    private void OnDisable()
    {
        SettingsChanger.Instance.OnDisplayLineChanged -= UpdateDisplayLine;
        SettingsChanger.Instance.OnCharaSizeChanged -= UpdateCharaSize;
    }
    /// <summary>
    /// Shown and triggered by TransitionToBackScene; its object must carry a
    /// SuperFallingTextChanger.
    /// </summary>
    [SerializeField] Animator superfallingAnimator;
}
