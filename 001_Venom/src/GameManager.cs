using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cysharp.Threading.Tasks;
using KanKikuchi.AudioManager;
using UnityEngine;
using UnityEngine.EventSystems;
using Venom.Assets.Venom.Scripts;
using Venom.Settings;
using Venom.Stages;
using Venom.Transitions;

/// <summary>
/// Cross-scene singleton holding the settings and the game progress. It loads the save files at
/// boot, gates and toggles the settings panel, and starts new game, continue and hard mode from
/// the title.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    // 設定
    public LanguageType Language;
    public DisplayLine DisplayLine;
    public CharaSize CharaSize;
    public LineFreq LineFreq;
    public ScreenSize ScreenSize;
    public float bgmVolume = 1f;
    public float seVolume = 1f;
    public float voiceVolume = 1f;

    // 進行状況
    public bool isNewgame;
    public bool isContinue;
    public bool isDataLoaded;
    public bool IsOpeningNewGamePanel;
    public bool HasClearedOnce;
    public bool HasFallenOverStage;
    public bool HasClearedHardOnce;
    public bool HasBigunHardOnce;
    public float TotalPlayTime;
    public List<ClearSaveData> ClearSaveList = new List<ClearSaveData>();

    [Header("設定画面")]
    [SerializeField]
    private SettingsPannelAnimator settingsPannelAnimator;
    [SerializeField]
    private SettingsNavigatorActivator settingsNavigatorActivator;

    bool isAvailableSettingsPanel = true;
    bool isOpenSettings;
    bool isMovingSettings;

    /// <summary>
    /// Loads every save file before any Start, so AchievementManager.Start reads loaded data.
    /// Needs LoadManager.Instance, so LoadManager must wake first.
    /// </summary>
    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        LoadManager.Instance.LoadAllSaveData();

        GameSaveData gameData = LoadManager.Instance.LoadGameData();
        HasClearedOnce = gameData.hasClearedOnce;
        HasBigunHardOnce = gameData.hasBigunHardOnce;
        HasClearedHardOnce = gameData.hasClearedHardOnce;
        TotalPlayTime = gameData.totalPlayTime;
        ClearSaveList = gameData.clearSaveList ?? new List<ClearSaveData>();

        // Null when there is no settings file: the inspector defaults stay.
        SettingsSaveData settingsData = LoadManager.Instance.LoadSettingsData();
        if (settingsData != null)
        {
            seVolume = settingsData.SEVolumeRate;
            bgmVolume = settingsData.BGMVolumeRate;
            voiceVolume = settingsData.voiceVolumeRate;
            DisplayLine = settingsData.displayLine;
            LineFreq = settingsData.lineFreq;
            CharaSize = settingsData.charaSize;
            Language = settingsData.languageType;
            ScreenSize = settingsData.screenSize;
        }
    }

    /// <summary>
    /// Applied in Start, after SettingsChanger.Start has subscribed its labels, so labels,
    /// listeners and the screen mode follow the loaded settings.
    /// </summary>
    private void Start()
    {
        if (instance != this)
        {
            return;
        }
        SettingsChanger.Instance.UpdateLanguage(Language);
        SettingsChanger.Instance.UpdateDisplayLine(DisplayLine);
        SettingsChanger.Instance.UpdateLineFreq(LineFreq);
        SettingsChanger.Instance.UpdateCharaSize(CharaSize);
        SettingsChanger.Instance.UpdateScreenSize(ScreenSize);
        BGMManager.Instance.ChangeBaseVolume(bgmVolume);
        SEManager.Instance.ChangeBaseVolume(seVolume);
        VOICEManager.Instance.ChangeBaseVolume(voiceVolume);
    }

    #region Settings panel

    public void SetAvailableSettingsPanel(bool isAvailable)
    {
        isAvailableSettingsPanel = isAvailable;
    }

    /// <summary>
    /// Opens the panel when it is available and closed, closes it when open. Presses during the
    /// fade are ignored.
    /// </summary>
    public void SettingsButtonPressed()
    {
        if (isMovingSettings)
        {
            return;
        }
        if (isOpenSettings)
        {
            CloseSettings().Forget();
        }
        else if (isAvailableSettingsPanel)
        {
            OpenSettings().Forget();
        }
    }

    /// <summary>
    /// Awaited before every scene load; closes the panel only if it is open.
    /// </summary>
    public async UniTask CloseSettingsToTransition()
    {
        if (isOpenSettings)
        {
            await CloseSettings();
        }
    }

    private async UniTask OpenSettings()
    {
        isOpenSettings = true;
        isMovingSettings = true;

        // ステージ中ならプレイヤーを止めて画面を暗くする
        StageManager stageManager = FindAnyObjectByType<StageManager>();
        if (stageManager != null)
        {
            stageManager.onOpenSettings?.Invoke();
            stageManager.SettingFadeOut();
        }

        settingsNavigatorActivator.SetSettingsNavigatorActive(true);
        VenomSelectable firstSelectable = SettingsPresenter.Instance.SelectedSelectables.FirstOrDefault();
        if (firstSelectable != null)
        {
            EventSystem.current.SetSelectedGameObject(firstSelectable.gameObject);
        }
        await settingsPannelAnimator.FadeInAsync();
        isMovingSettings = false;
    }

    private async UniTask CloseSettings()
    {
        isOpenSettings = false;
        isMovingSettings = true;

        // The selected control points the neighbouring rows at itself before focus leaves it.
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.TryGetComponent<VenomSelectable>(out var choosingUI))
        {
            choosingUI.OnCloseSettings();
        }
        EventSystem.current.SetSelectedGameObject(null);
        settingsNavigatorActivator.SetSettingsNavigatorActive(false);
        await settingsPannelAnimator.FadeOutAsync();

        StageManager stageManager = FindAnyObjectByType<StageManager>();
        if (stageManager != null)
        {
            stageManager.onCloseSettings?.Invoke();
            stageManager.SettingFadeIn();
        }

        SaveSettings();
        isMovingSettings = false;
    }

    /// <summary>
    /// Quitting from the open panel skips CloseSettings, so the settings are saved here too.
    /// </summary>
    private void OnApplicationQuit()
    {
        if (instance == this)
        {
            SaveSettings();
        }
    }

    private void SaveSettings()
    {
        SaveManager.Instance.CreateSettingsSaveData(seVolume, bgmVolume, voiceVolume,
            DisplayLine, LineFreq, CharaSize, Language, ScreenSize);
    }

    #endregion

    #region Title

    /// <summary>
    /// タイトルのはじめからボタン（確認パネルの開始ボタン）
    /// </summary>
    public void StartNewGame()
    {
        isNewgame = true;
        SceneController.Instance.StartSceneTransition(StageName.Tutorial, TransitionType.Tutorial);
    }

    /// <summary>
    /// タイトルのつづきからボタン。インゲームのセーブが無ければ何もしない
    /// </summary>
    public void ContinueGame()
    {
        if (!SaveManager.Instance.IsSaveFileExists(Path.Combine(Application.persistentDataPath, "saveingamedata.save")))
        {
            return;
        }
        isContinue = true;
        isDataLoaded = true;
        SceneController.Instance.StartLoadScene(LoadManager.Instance.LoadInGameData().stageSceneName);
    }

    /// <summary>
    /// タイトルのハードモードボタン
    /// </summary>
    public void StartHardMode()
    {
        HasBigunHardOnce = true;
        SceneController.Instance.StartSceneTransition(StageName.New_Hard, TransitionType.StartHard);
    }

    #endregion

    #region Progress

    /// <summary>
    /// Records a clear. Play time is in seconds, as InGameManager counts it.
    /// </summary>
    public void GameClear(bool isHardMode, int totalDialogueCount, float inGamePlayTime)
    {
        HasClearedOnce = true;
        TotalPlayTime += inGamePlayTime;
        ClearSaveList.Add(new ClearSaveData
        {
            clearTime = inGamePlayTime,
            dialogueCount = totalDialogueCount,
            clearedAt = DateTime.Now,
            isHardMode = isHardMode
        });
    }

    /// <summary>
    /// エンドロール終了時にゲームデータを保存する
    /// </summary>
    public void EndRollFinish()
    {
        SaveManager.Instance.CreateGameSaveData();
    }

    #endregion
}
