/*
 * Holds the single instance that writes the game's four save files under
 * Application.persistentDataPath, each keyed in saveDataMap by full path to an object of its data
 * type. Each Create method takes the matching object from LoadManager.Instance.Data, or a new one
 * if none is there. It copies the current game, settings, achievement or ending state into it and
 * writes it with BinaryFormatter through OnSaveNewPlayer. When the object came from that list, the
 * same object is changed, so the in-memory copy matches the file. The delete methods remove files
 * and replace objects of the same type in that list with fresh default instances.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;
using Venom.Stages;
using Venom.Transitions;

public class SaveManager : MonoBehaviour , ISaveInGameData , ISaveAchievementData , ISaveGameData, ISaveSettingsData
{
    /// <summary>
    /// Keys are full paths built with Path.Combine; the Create methods rebuild the same paths from
    /// the same file names, so a renamed file must change in both places.
    /// </summary>
    private Dictionary<string, ISaveData> saveDataMap; //Key:SaveFilePath , Value : ISaveData
    public static SaveManager Instance { get; private set; } // ← シングルトンの入口


    /// <summary>
    /// A second instance destroys its own GameObject and returns early, so saveDataMap is built
    /// only once, on the surviving instance.
    /// </summary>
    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        // Keeps the manager across scene loads so any scene can save through Instance.
        DontDestroyOnLoad(gameObject);
        //初期化
        saveDataMap = new Dictionary<string, ISaveData>
        {
            { Path.Combine(Application.persistentDataPath, "saveingamedata.save") , new InGameSaveData() },
            { Path.Combine(Application.persistentDataPath, "saveachivementdata.save") , new AchievementSaveData() },
            { Path.Combine(Application.persistentDataPath, "savesettingsdata.save") , new SettingsSaveData() },
            { Path.Combine(Application.persistentDataPath, "savegamedata.save") , new GameSaveData() }
        };
    }
    /// <summary>
    /// 指定したパスのファイルを削除する
    /// </summary>
    /// <param name="saveFilePath"></param>
    public void DeleteSaveFile(string saveFilePath)
    {
        // saveFilePath must be a key of saveDataMap, the full combined path, for the in-memory
        // data to be reset; otherwise only the file is removed and a warning is logged.
        if (File.Exists(saveFilePath))
        {
            try
            {
                File.Delete(saveFilePath);
                Debug.Log("File deleted successfully.");
                //ディクショナリーから必要な情報を取得
                if (saveDataMap.ContainsKey(saveFilePath))
                {
                    // RemoveAll compares exact types, so only objects of that exact class are
                    // removed from the list; Activator.CreateInstance needs a public parameterless
                    // constructor.
                    Type type = saveDataMap[saveFilePath].GetType();//クラスの型を取得
                    //LoadManager.Instance.Data から指定したクラスのインスタンスを全て削除
                    LoadManager.Instance.Data.RemoveAll(x => x.GetType() == type);
                    //新しいインスタンスを作成
                    ISaveData newData = (ISaveData)Activator.CreateInstance(type);
                    //辞書とInMemoryDataを更新
                    saveDataMap[saveFilePath] = newData;
                    // The same fresh instance is stored in both the map and LoadManager's list.
                    LoadManager.Instance.Data.Add(newData);
                    Debug.Log("In-memory data removed.");
                }
                else
                {
                    Debug.LogWarning($"In-memory data not found for file path: {saveFilePath}");
                }
            }
            catch (Exception e)
            {
                // Any exception from the delete or the list update is logged and not rethrown, so
                // the caller carries on.
                Debug.LogError("Failed to delete file: " + e.Message);
            }
        }
        else
        {
            Debug.LogWarning("File does not exist.");
        }
    }
    /// <summary>
    /// すべてのセーブデータを削除画
    /// </summary>
    public void DeleteAllSaveFile()
    {
        // Each file is handled on its own, so one failed delete does not stop the others; only
        // LoadManager's list is refreshed here, not the map values.
        foreach (var saveData in saveDataMap)
        {
            if (File.Exists(saveData.Key))
            {
                try
                {
                    File.Delete(saveData.Key);
                    Debug.Log("File deleted successfully.");
                    //InMemoryDataも新しいインスタンスに置き換える
                    Type type = saveData.Value.GetType();
                    // Runs only when the file existed and was deleted without error.
                    LoadManager.Instance.Data.RemoveAll(x => x.GetType() == type);
                    LoadManager.Instance.Data.Add((ISaveData)Activator.CreateInstance(type));
                }
                catch (Exception e)
                {
                    Debug.LogError("Failed to delete file: " + e.Message);
                }
            }
            else
            {
                // A missing file leaves that type's in-memory data unchanged.
                Debug.LogWarning("File does not exist.");
            }
        }
        //実績のランタイムデータも読み直す
        AchievementManager.Instance.SyncAchievementDataByAppStart();
    }
    /// <summary>
    /// 指定したセーブデータが存在するかを返す
    /// </summary>
    /// <param name="saveFilePath"></param>
    /// <returns></returns>
    public bool IsSaveFileExists(string saveFilePath)
    {
        return File.Exists(saveFilePath);
    }
    /// <summary>
    /// ゲームの進行を保存時に呼び出される関数
    /// </summary>
    public void CreateInGameSaveData(PlayerManager player , string stageName , FlagManager flagManager,
        bool hasClear,float inGamePlayTime,
        int totalDialogueCount , CheatModeManager cheatModeManager,TransitionType nowEDTransition = Venom.Transitions.TransitionType.None)
    {

        //データを保存するための準備
        string saveFilePath = Path.Combine(Application.persistentDataPath , "saveingamedata.save");
        InGameSaveData inGameSaveData = saveDataMap[saveFilePath] as InGameSaveData;

        // インメモリデータからインゲームセーブデータを取得、なければ新しく作成
        inGameSaveData = LoadManager.Instance.Data?.Find(d => d is InGameSaveData) as InGameSaveData ?? new InGameSaveData();

        //作成したデータ保存するためのデータ格納
        inGameSaveData.InGamePlayTime = inGamePlayTime;

        inGameSaveData.totalDialogueCount = totalDialogueCount;

        //それぞれのステージで取得した変数を格納
        inGameSaveData.x = player.transform.position.x;
        inGameSaveData.y = player.transform.position.y;
        inGameSaveData.z = player.transform.position.z;

        inGameSaveData.waterGageValue = player.PlayerWaterGage.WaterGageValue;

        // Per-stage fields: Tutorial clears both Once flags, Stage1 sets hasClear_0_Once, Stage2
        // sets hasClear_1_Once, New_Hard changes neither, and any other name writes no per-stage
        // fields at all.
        switch (stageName)
        {
            case "Tutorial":
                inGameSaveData.platformStepCounts_0 = flagManager.PlatformStepCounts;
                inGameSaveData.absoluteLineTouchedState_0 = flagManager.AbsoluteLineTouchedState;
                inGameSaveData.hasClear_0 = hasClear;
                inGameSaveData.hasClear_0_Once = false;
                inGameSaveData.hasClear_1_Once = false;
                inGameSaveData.timeStamps_0 = flagManager.TimeStamps;
                inGameSaveData.maxNum_0 = flagManager.MaxNum;
                break;

            case "Stage1":
                inGameSaveData.platformStepCounts_1 = flagManager.PlatformStepCounts;
                inGameSaveData.absoluteLineTouchedState_1 = flagManager.AbsoluteLineTouchedState;
                inGameSaveData.hasClear_1 = hasClear;
                inGameSaveData.hasClear_0_Once = true;
                inGameSaveData.timeStamps_1 = flagManager.TimeStamps;
                inGameSaveData.maxNum_1 = flagManager.MaxNum;
                break;
            case "Stage2":
                inGameSaveData.platformStepCounts_2 = flagManager.PlatformStepCounts;
                inGameSaveData.absoluteLineTouchedState_2 = flagManager.AbsoluteLineTouchedState;
                inGameSaveData.hasClear_2 = hasClear;
                inGameSaveData.hasClear_1_Once = true;
                inGameSaveData.timeStamps_2 = flagManager.TimeStamps;
                inGameSaveData.maxNum_2 = flagManager.MaxNum;
                break;
            case "New_Hard":
                inGameSaveData.platformStepCounts_h = flagManager.PlatformStepCounts;
                inGameSaveData.absoluteLineTouchedState_h = flagManager.AbsoluteLineTouchedState;
                inGameSaveData.hasClear_h = hasClear;
                inGameSaveData.timeStamps_h = flagManager.TimeStamps;
                inGameSaveData.maxNum_h = flagManager.MaxNum;
                break;
        }

        // FFlagNum must hold at least two entries; the first two are stored separately from
        // CurrentNum.
        inGameSaveData.currentNum1 = flagManager.FFlagNum[0];
        inGameSaveData.currentNum2 = flagManager.FFlagNum[1];
        inGameSaveData.currentNum = flagManager.CurrentNum;
        inGameSaveData.stageTimer = flagManager.StageTimer;
        inGameSaveData.hasCheated = cheatModeManager.HasCheated;
        // Callers that are not at an ending leave the default None.
        inGameSaveData.nowEDTransition = nowEDTransition;
        // Convert the string to a StageName enum
        if (Enum.TryParse<StageName>(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, out StageName stageSceneName))
        {
            // The active scene's name must match a StageName member exactly; if it does not, the
            // previous stageSceneName is kept, an error is logged and the file is still written.
            inGameSaveData.stageSceneName = stageSceneName;
        }
        else
        {
            Debug.LogError("ステージの保存に失敗しました");
        }
        // The same object that came from LoadManager is written, so memory and file now match.
        OnSaveNewPlayer(inGameSaveData,saveFilePath);
    }

    /// <summary>
    /// Same pattern as the in-game save: reuse LoadManager's SettingsSaveData or a new one, copy
    /// each argument into it, then write it.
    /// </summary>
    public void CreateSettingsSaveData(float SEVolume, 
        float BGMVolume, float voiceVolume,
        Venom.Settings.DisplayLine displayLine , Venom.Settings.LineFreq lineFreq , Venom.Settings.CharaSize charaSize,
        Venom.Settings.LanguageType language , Venom.Settings.ScreenSize screenSize)
    {
        string saveFilePath = Path.Combine(Application.persistentDataPath, "savesettingsdata.save");
        SettingsSaveData savingData = saveDataMap[saveFilePath] as SettingsSaveData;

        savingData = LoadManager.Instance.Data?.Find(d => d is SettingsSaveData) as SettingsSaveData ?? new SettingsSaveData();

        savingData.SEVolumeRate = SEVolume;
        savingData.BGMVolumeRate = BGMVolume;
        savingData.voiceVolumeRate = voiceVolume;
        savingData.lineFreq = lineFreq;
        savingData.displayLine = displayLine;
        savingData.charaSize = charaSize;
        savingData.languageType = language;
        savingData.screenSize = screenSize; 

        OnSaveNewPlayer(savingData,saveFilePath);
    }

    /// <summary>
    /// Copies each field from the achievement manager's own AchievementSaveData into the object to
    /// be written, then writes it.
    /// </summary>
    public void CreateAchievementSaveData(AchievementManager achievementManager) {
        //データを保存するための準備
        string saveFilePath = Path.Combine(Application.persistentDataPath, "saveachivementdata.save");
        AchievementSaveData savingData = saveDataMap[saveFilePath] as AchievementSaveData;
        // インメモリデータからAchievementSaveDataを取得、なければ新しく作成
        savingData = LoadManager.Instance.Data?.Find(d => d is AchievementSaveData) as AchievementSaveData ?? new AchievementSaveData();
        //変数をAchievementSaveDataに格納
        savingData.hasFinishedGame = achievementManager.AchievementSaveData.hasFinishedGame;
        savingData.hasFallenOverStage = achievementManager.AchievementSaveData.hasFallenOverStage;
        savingData.hasEnteredStage1 = achievementManager.AchievementSaveData.hasEnteredStage1;
        savingData.hasEnteredStage2 = achievementManager.AchievementSaveData.hasEnteredStage2;

        savingData.totalWaterRecoverCounts = achievementManager.AchievementSaveData.totalWaterRecoverCounts;

        savingData.totalOnTrampolineCounts = achievementManager.AchievementSaveData.totalOnTrampolineCounts;
        savingData.totalJumpCount = achievementManager.AchievementSaveData.totalJumpCount;

        savingData.totalDialogueCount = achievementManager.AchievementSaveData.totalDialogueCount;


        savingData.hasFiveJump = achievementManager.AchievementSaveData.hasFiveJump;


        savingData.hasSeenEnding1 = achievementManager.AchievementSaveData.hasSeenEnding1;
        savingData.hasSeenEnding2 = achievementManager.AchievementSaveData.hasSeenEnding2;
        savingData.hasSeenEnding3 = achievementManager.AchievementSaveData.hasSeenEnding3;
        savingData.hasSeenEnding4 = achievementManager.AchievementSaveData.hasSeenEnding4;
        savingData.hasSeenEnding5 = achievementManager.AchievementSaveData.hasSeenEnding5;
        savingData.hasSeenEnding6 = achievementManager.AchievementSaveData.hasSeenEnding6;
        savingData.hasSeenEnding7 = achievementManager.AchievementSaveData.hasSeenEnding7;
        savingData.hasSeenEndingHard = achievementManager.AchievementSaveData.hasSeenEndingHard;
        savingData.hasSeenAllEnding = achievementManager.AchievementSaveData.hasSeenAllEnding;
        OnSaveNewPlayer(savingData,saveFilePath);

    }
    /// <summary>
    /// ゲームセーブデータを保存する関数
    /// </summary>
    /// <param name="endingManager"></param>
    public void CreateGameSaveData(EndingManager endingManager) {

        // Version used when ending results are known; the overload below writes the same general
        // fields without touching the ending flags.
        string saveFilePath = Path.Combine(Application.persistentDataPath , "savegamedata.save");
        GameSaveData gameSaveData = saveDataMap[saveFilePath] as GameSaveData;

        // インメモリデータからGameSaveDataを取得、なければ新しく作成
        gameSaveData = LoadManager.Instance.Data?.Find(d => d is GameSaveData) as GameSaveData ?? new GameSaveData();

        gameSaveData.hasClearedOnce = GameManager.instance.HasClearedOnce;

        gameSaveData.totalPlayTime = GameManager.instance.TotalPlayTime;

        gameSaveData.clearSaveList = GameManager.instance.ClearSaveList;

        gameSaveData.hasBigunHardOnce = GameManager.instance.HasBigunHardOnce;

        gameSaveData.hasClearedHardOnce = GameManager.instance.HasClearedHardOnce;

        // Local time at the moment of saving.
        gameSaveData.lastPlayedAt = DateTime.Now;

        //エンディング見たフラグの処理
        if (endingManager != null)
        {
            // Ending flags are overwritten only when an EndingManager is passed; with null they
            // keep the values already in the object.
            gameSaveData.hasSeenEnding1 = endingManager.HasSeenEnding1;
            gameSaveData.hasSeenEnding2 = endingManager.HasSeenEnding2;
            gameSaveData.hasSeenEnding3 = endingManager.HasSeenEnding3;
            gameSaveData.hasSeenEnding4 = endingManager.HasSeenEnding4;
            gameSaveData.hasSeenEnding5 = endingManager.HasSeenEnding5;
            gameSaveData.hasSeenEnding6 = endingManager.HasSeenEnding6;
            gameSaveData.hasSeenEnding7 = endingManager.HasSeenEnding7;
            gameSaveData.hasSeenEndingHard = endingManager.HasSeenEndingHard;

            // Only ever sets hasSeenAllEnding to true: with all eight flags true it becomes true,
            // and if any is false the previous value is kept.
            if (gameSaveData.hasSeenEnding1 &&
            gameSaveData.hasSeenEnding2 &&
            gameSaveData.hasSeenEnding3 &&
            gameSaveData.hasSeenEnding4 &&
            gameSaveData.hasSeenEnding5 &&
            gameSaveData.hasSeenEnding6 &&
            gameSaveData.hasSeenEnding7 &&
            gameSaveData.hasSeenEndingHard)
            {
                gameSaveData.hasSeenAllEnding = true;
            }
        }
        

        OnSaveNewPlayer(gameSaveData , saveFilePath);
    }
    /// <summary>
    /// Leaves every ending flag as it already is in the object.
    /// </summary>
    public void CreateGameSaveData()
        {
        string saveFilePath = Path.Combine(Application.persistentDataPath, "savegamedata.save");
        GameSaveData gameSaveData = saveDataMap[saveFilePath] as GameSaveData;

        // インメモリデータからGameSaveDataを取得、なければ新しく作成
        gameSaveData = LoadManager.Instance.Data?.Find(d => d is GameSaveData) as GameSaveData ?? new GameSaveData();

        gameSaveData.hasClearedOnce = GameManager.instance.HasClearedOnce;

        gameSaveData.totalPlayTime = GameManager.instance.TotalPlayTime;

        gameSaveData.clearSaveList = GameManager.instance.ClearSaveList;

        gameSaveData.hasBigunHardOnce = GameManager.instance.HasBigunHardOnce;

        gameSaveData.hasClearedHardOnce = GameManager.instance.HasClearedHardOnce;

        gameSaveData.lastPlayedAt = DateTime.Now;

        OnSaveNewPlayer(gameSaveData, saveFilePath);
    }
    /// <summary>
    /// 保存する関数
    /// </summary>
    /// <param name="data"></param>
    private void OnSaveNewPlayer(ISaveData data , string saveFilePath)
    {
        // File.Create replaces any existing file at the path, and the stream is closed in finally
        // even if Serialize throws; that exception then reaches the caller.
        BinaryFormatter formatter = new BinaryFormatter();

        FileStream stream = File.Create(saveFilePath);

        try
        {
            formatter.Serialize(stream, data);
        }
        finally
        {
            stream?.Close();
        }
        // Saves of AchievementSaveData are written without the success log.
        if (data as AchievementSaveData == null)//課題用にアチーブメント実績関連のログを外した
        {
            Debug.Log("success save");
        }
    }
}
