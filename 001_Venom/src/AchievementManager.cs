/*
 * Keeps achievement progress in one persistent instance and mirrors it to Steam when Steam is
 * available. On Start it first creates fresh save data and sets up the Steam service. It then
 * replaces that data with what LoadManager returns and copies the clear and fall flags into
 * GameManager. Game code then calls the unlock and stat methods, which set flags or counters on
 * achievementSaveData, unlock through the service only when the achievement is still locked, and
 * call UpdateSaveData. UpdateSaveData copies the GameManager flags back and hands this instance to
 * SaveManager, unless StopAchievementSave is set.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using Venom.Achievement;
using Venom.Stages;
using Venom.Transitions;

public class AchievementManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance that wakes; any later instance destroys its own GameObject, so
    /// this points at one survivor for the whole run.
    /// </summary>
    public static AchievementManager Instance { get; private set; }
    private SteamAchievementService steamAchievementService;
    private IAchievementSystemService _achievementService;
    private AchievementSaveData achievementSaveData;
    public AchievementSaveData AchievementSaveData => achievementSaveData;
    /// <summary>
    /// While true, UpdateSaveData returns at once: flags and counters still change in memory, but
    /// nothing is copied from GameManager or handed to SaveManager.
    /// </summary>
    public bool StopAchievementSave = false;

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            // Returning here keeps the duplicate from overwriting Instance or being marked
            // DontDestroyOnLoad.
            return;
        }
        Instance = this;

        // シーンが切り替わっても存在する場合は残す。
        DontDestroyOnLoad(gameObject);

        bool isSteamInit = SteamManager.Initialized;
    }

    //セーブデータ
    private void Start()
    {
        InitializeAchievementManager();

        //Save Data
        SyncAchievementDataByAppStart();
    }

    private void InitializeAchievementManager()
    {
        achievementSaveData = new AchievementSaveData();
   
        // The service is created only when SteamAPI.Init succeeds and a SteamManager exists in the
        // scene; in every other case _achievementService stays null, and the Steam-dependent
        // methods below return early.
        if (Steamworks.SteamAPI.Init()) // Steamクライアント自体が起動している必要がある。
        {
            // シーンに Steam が起動済みか確認するためのスクリプト（SteamManager）が加えられていれば成功扱い。
            if (FindAnyObjectByType<SteamManager>())
            {
                Debug.Log("SteamManager is initialized");

                steamAchievementService = new SteamAchievementService();
                _achievementService = steamAchievementService;
                _achievementService.InitializeAchievementData();
            }
            else
            {
                Debug.LogError("SteamManager is not found");
            }
        }
        else
        {
            Debug.Log("AchievementSystem is not found");
        }
    }


    public void SyncAchievementDataByAppStart()
    {
       // Replaces the empty AchievementSaveData made in InitializeAchievementManager, so Start
       // must call that method first. The explicit cast throws if LoadManager.Instance does not
       // implement ILoadAchievementData.
       achievementSaveData = ((ILoadAchievementData)LoadManager.Instance).LoadAchievementData();

        //クリア済みかどうかなどを、GameManagerに渡す。
        GameManager.instance.HasClearedOnce = achievementSaveData.hasFinishedGame;
        GameManager.instance.HasFallenOverStage = achievementSaveData.hasFallenOverStage;
    }

    /// <summary>
    /// Each ending sets its own flag and tries its achievement; ED08 maps to the hard ending flag.
    /// The all-endings check runs after every call, even for an unknown transition that only logs
    /// an error.
    /// </summary>
    public void UnlockEndingAchievement(TransitionType transition)
    {
        switch (transition)
        {
            case TransitionType.ED01:
                achievementSaveData.hasSeenEnding1 = true;
                TryUnlockAndSaveAchievement(SteamAchievementID.SAW_ENDING_A);
                break;
            case TransitionType.ED02:
                achievementSaveData.hasSeenEnding2 = true;
                TryUnlockAndSaveAchievement(SteamAchievementID.SAW_ENDING_B);
                break;
            case TransitionType.ED03:
                achievementSaveData.hasSeenEnding3 = true;
                TryUnlockAndSaveAchievement(SteamAchievementID.SAW_ENDING_C);
                break;
            case TransitionType.ED04:
                achievementSaveData.hasSeenEnding4 = true;
                TryUnlockAndSaveAchievement(SteamAchievementID.SAW_ENDING_D);
                break;
            case TransitionType.ED05:
                achievementSaveData.hasSeenEnding5 = true;
                TryUnlockAndSaveAchievement(SteamAchievementID.SAW_ENDING_E);
                break;
            case TransitionType.ED06:
                achievementSaveData.hasSeenEnding6 = true;
                TryUnlockAndSaveAchievement(SteamAchievementID.SAW_ENDING_F);
                break;
            case TransitionType.ED07:
                achievementSaveData.hasSeenEnding7 = true;
                TryUnlockAndSaveAchievement(SteamAchievementID.SAW_ENDING_G);
                break;
            case TransitionType.ED08:
                achievementSaveData.hasSeenEndingHard = true;
                TryUnlockAndSaveAchievement(SteamAchievementID.SAW_ENDING_H);
                break;
            default:
                Debug.LogError("エンディング名が登録されていません");
                break;
        }

        // Example: after ED01 through ED07 were seen earlier, a call with ED08 sets
        // hasSeenEndingHard, making all eight flags true, so hasSeenAllEnding is set and
        // SAW_ENDING_ALL is tried.
        if (
            achievementSaveData.hasSeenEnding1 &&
            achievementSaveData.hasSeenEnding2 &&
            achievementSaveData.hasSeenEnding3 &&
            achievementSaveData.hasSeenEnding4 &&
            achievementSaveData.hasSeenEnding5 &&
            achievementSaveData.hasSeenEnding6 &&
            achievementSaveData.hasSeenEnding7 &&
            achievementSaveData.hasSeenEndingHard
            )
        {
            achievementSaveData.hasSeenAllEnding = true;
            TryUnlockAndSaveAchievement(SteamAchievementID.SAW_ENDING_ALL);
        }
    }

    /// <summary>
    /// 実績がアンロックされていなかったらアンロックする。
    /// </summary>
    /// <param name="achievementID"></param>
    public void TryUnlockAndSaveAchievement(SteamAchievementID achievementID)
    {
        // With no service the caller's flags stay set in memory, but neither an unlock nor a save
        // happens here.
        if (_achievementService == null)
            return;

        // Saving only when the achievement was still locked means replaying an already unlocked
        // ending writes nothing.
        if (!_achievementService.IsAchievementUnlocked(achievementID))
        {
            _achievementService.UnlockAchievement(achievementID);
            UpdateSaveData();
        }
    }

    /// <summary>
    /// ステータスを同期し、セーブデータに保存する。
    /// </summary>
    /// <param name="statID"></param>
    /// <param name="value"></param>
    public void SyncAndSaveStat(SteamStatID statID, int value)
    {
        if (_achievementService == null)
            return;

        // Steam receives the value first, then SyncPlayerStatData copies it into the save data and
        // saves; the call after it saves once more.
        _achievementService.SyncStat(statID, value);
        SyncPlayerStatData(statID, value);
        UpdateSaveData();
    }

    /// <summary>
    /// 実績情報を取得する。
    /// </summary>
    /// <param name="achievementID"></param>
    /// <returns></returns>
    public bool IsAchievementUnlocked(SteamAchievementID achievementID)
    {
        if (_achievementService == null)
            return false;

        return _achievementService.IsAchievementUnlocked(achievementID);
    }

    /// <summary>
    /// デバッグ用
    /// </summary>
    public void ResetAchievements()
    {
        if (_achievementService == null)
            return;

        // Every member of SteamAchievementID is cleared on Steam; the flags inside
        // achievementSaveData keep their values through the save below.
        foreach (SteamAchievementID achievementID in System.Enum.GetValues(typeof(SteamAchievementID)))
        {
            Debug.Log("Resetting achievement: " + achievementID.ToString());
           _achievementService.ResetAchievement(achievementID);
        }

        UpdateSaveData();
    }

    /// <summary>
    /// Stages other than Stage1 and Stage2 set nothing, but the save below runs for any stage.
    /// </summary>
    public void UnlockStagesAchievement(StageName stageName)
    {
        switch (stageName)
        {
            case StageName.Stage1:
                achievementSaveData.hasEnteredStage1 = true;
                TryUnlockAndSaveAchievement(SteamAchievementID.ARRIVED_STAGE_1);
                break;

            case StageName.Stage2:
                achievementSaveData.hasEnteredStage2 = true;
                TryUnlockAndSaveAchievement(SteamAchievementID.ARRIVED_STAGE_2);
                break;
        }
        UpdateSaveData();
    }

    /// <summary>
    /// AchievementManagerのプレイヤーが持つ情報にデータをコピーする。
    /// </summary>
    /// <param name="statID"></param>
    /// <param name="value"></param>
    public void SyncPlayerStatData(SteamStatID statID, int value)
    {
        // Only three stat IDs map to save-data counters; any other ID copies nothing but still
        // triggers the save.
        switch (statID)
        {
            case SteamStatID.STAT_TOTAL_RECOVER_COUNTER:
                achievementSaveData.totalWaterRecoverCounts = value;
                break;
            case SteamStatID.STAT_TOTAL_TRAMPOLINE_COUNTER:
                achievementSaveData.totalOnTrampolineCounts = value;
                break;
            case SteamStatID.STAT_TOTAL_JUMP_COUNTER:
                achievementSaveData.totalJumpCount = value;
                break;
            default:
                break;
        }

        //ランタイムデータに反映させ、保存する
        UpdateSaveData();
    }

    /// <summary>
    /// Stored directly without a Steam call, so this counter is saved even when no achievement
    /// service exists, unless StopAchievementSave is set.
    /// </summary>
    public void TotalDialogueCountSave(int count)
    {
        achievementSaveData.totalDialogueCount = count;
        UpdateSaveData();
    }


    /// <summary>
    /// 5連ジャンプを行ったか
    /// </summary>
    /// <param name="hasFiveJump"></param>
    public void SetHasFiveJump(bool hasFiveJump)
    {
        achievementSaveData.hasFiveJump = hasFiveJump;

        // セーブデータを更新する。
        UpdateSaveData();
    }

    private void UpdateSaveData()
    {
        if (StopAchievementSave)
        {
            return;
        }

        //他のGameManager情報をセーブファイルのデータに反映する
        achievementSaveData.hasFinishedGame = GameManager.instance.HasClearedOnce;
        // Copying these back before saving keeps the file in step with GameManager, the reverse of
        // what SyncAchievementDataByAppStart does at start.
        achievementSaveData.hasFallenOverStage = GameManager.instance.HasFallenOverStage;

        //値をアプリケーションに参照させる
        ((ISaveAchievementData)SaveManager.Instance).CreateAchievementSaveData(this);
    }
}
