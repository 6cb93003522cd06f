/*
 * Decides which line of dialogue the scenario shows next by keeping a two-slot queue of flag
 * codes. Platform colliders report landings by index, and the absolute line, neutral line, area
 * timer and time stamp managers report their own codes. Each report fills slot 0 if it is empty
 * and otherwise overwrites slot 1. ManageFlag then either hands slot 0 to the ScenarioManager or,
 * when both slots are empty, schedules a neutral line. When the ScenarioManager reports a line
 * finished, slot 0 is cleared, slot 1 moves up and ManageFlag runs again.
 */
using System;
using UnityEngine;
using Cysharp.Threading.Tasks;
using Venom.Achievement;

public class FlagManager : MonoBehaviour, IScenarioType
{
    private ScenarioManager scenarioManager;

    [Header("絶対セリフ関連")]
    [SerializeField] private AbsoluteLineManager absoluteLineManager;
    [Header("長期滞在セリフ関連")]
    [SerializeField] private AreaTimerManager areaTimerManager;
    [Header("期間セリフ関連")]
    [SerializeField] private TimeStampManager timeStampManager;
    [Header("汎用セリフ関連")]
    [SerializeField] private NeutralSerifsObject neutralSerifsObject;

    [SerializeField] private ColliderChecker[] inFlags;
    [SerializeField] private int[] platformStepCounts; //現在のセリフ進行度（最初のセリフ100% - 最後のセリフ10%）
    [SerializeField] private int[] platformMaxSteps; //最大のセリフ進行度（基本的に最後のセリフが入る）
    [SerializeField] private int currentNum; //今踏んでいるステージのナンバー
    [SerializeField] private int maxNum; //今踏んでいる最も高いナンバー

    [SerializeField] private int totalDialogueCount; //全セリフ表示合計回数
    private bool isHardMode = false;

    public int TotalDialogueCount { get => totalDialogueCount; set => totalDialogueCount = value; }
    /// <summary>
    /// Setting the mode also copies it into the neutral line object, so its line choice follows the
    /// same mode.
    /// </summary>
    public bool IsHardMode
    {
        get => isHardMode;
        set
        {
            isHardMode = value;
            neutralSerifsObject.IsHardMode = value;
        }
    }
    public int[] PlatformStepCounts { get => platformStepCounts; set => platformStepCounts = value; }
    public int[] FFlagNum { get => flagNum; }
    public int CurrentNum { get => currentNum; }
    public int MaxNum { get => maxNum; set => maxNum = value; }

    /// <summary>
    /// These pass straight through to the sub-managers, so their state can be read and replaced
    /// from outside through this class.
    /// </summary>
    public bool[] AbsoluteLineTouchedState { get => absoluteLineManager.AbsoluteLineTouchedState; set => absoluteLineManager.AbsoluteLineTouchedState = value; }
    public float[] TimeStamps { get => timeStampManager.TimeStamps; set => timeStampManager.TimeStamps = value; }
    public float StageTimer { get => timeStampManager.StageTimer; set => timeStampManager.StageTimer = value; }

    /// <summary>
    /// Codes: 0 is an empty slot, 1..n is a platform index plus one, 100 an absolute line, 201–299
    /// an area timer, 301–399 a time stamp, and negative values the FlagOptions neutral kinds.
    /// </summary>
    [SerializeField] private int[] flagNum = new int[2]; //[0]:優先順位最高 [1]:同じ条件を満たしたら一回まで上書きされるように
    /// <summary>
    /// ManageFlag only sends a new line while this is true; it turns false when a line is sent and
    /// back to true in FinalizeSerif or CancelSerif.
    /// </summary>
    private bool hasSerifEnded = true; //表示終了したかどうか（次セリフを呼び出していいかどうか）→trueなら完全に終了済み

    private void OnEnable()
    {
        // Neutral line events are registered here and removed in OnDisable, so they follow the
        // component's enabled state.
        neutralSerifsObject.RegisterEvents();
    }

    private void Start()
    {
        // The neutral line delay is set from the game-wide line frequency before the listeners
        // below are attached.
        neutralSerifsObject.SetNeutralSerifDelayMs(GameManager.instance.LineFreq);

        if (timeStampManager != null)
        {
            timeStampManager.InitTimeStampManager();
        }

        // Listeners are attached only once, in Start, while the ScenarioManager link is set per
        // stage in InitializeScenario.
        ColliderCheckerAddListener();
        SerifManagersAddListener();
    }

    // 各ステージ初め
    public void InitializeScenario(ScenarioManager _scenarioManager)
    {
        scenarioManager = _scenarioManager;
        // FinalizeSerif is subscribed per stage, so DeinitializeScenario has to run before the
        // next InitializeScenario, or the handler would run twice per finished line.
        scenarioManager.OnSerifFinished += FinalizeSerif;

        flagNum[0] = 0;
        flagNum[1] = 0;
        hasSerifEnded = true;
        absoluteLineManager.InitializeAbsoluteManager();   
    }

    // 各ステージ終わり
    public void DeinitializeScenario()
    {
        scenarioManager.OnSerifFinished -= FinalizeSerif;
        scenarioManager = null;
    }

    // FlagManagerのセリフが終了するまで待機
    public async UniTask WaitSenarioFinished()
    {
        // Checks once per Update until no line is in progress; if none is, it finishes on the
        // first check.
        await UniTask.WaitUntil(() => hasSerifEnded, PlayerLoopTiming.Update);
    }

    // フラグのキャンセル
    public void CancelSerif()
    {
        if (scenarioManager != null)
        {
            // Clearing both slots drops any queued flag as well as the current one; without a
            // ScenarioManager nothing is reset.
            hasSerifEnded = true;
            flagNum[0] = 0;
            flagNum[1] = 0;
            scenarioManager.CanselSerif();
        }
    }

    // リスナー準備
    private void ColliderCheckerAddListener()
    {
        for (var i = 0; i < inFlags.Length; i++)
        {
            // Each collider is tagged with its array index through CollisionNum, and the number it
            // raises is used as the platform index.
            inFlags[i].OnFlagUpdate += (num) => ArriveFromColliderChecker(num);
            inFlags[i].CollisionNum = i;
        }
    }

    private void SerifManagersAddListener()
    {
        //フラグ取得時用リスナー準備
        absoluteLineManager.onAbsoluteLineOccurred = ArrivedEventFlagNum;
        neutralSerifsObject.OnSpawnedNeutralSerif += ArrivedEventFlagNum;
        areaTimerManager.OnSendFlagNum += ArrivedEventFlagNum;

        // Without a time stamp manager the error is logged and only that subscription is skipped;
        // the other three sources are already attached.
        if (timeStampManager == null)
        {
            Debug.LogError("TimeStampManagerがnullです。");
            return;
        }
        timeStampManager.onTimeStampChecked += ArrivedEventFlagNum;
    }

    private void FinalizeSerif()
    {
        // The flag just shown sits in slot 0, so it is dropped and slot 1 moves up before the next
        // line is chosen.
        TotalDialogueCounter();
        flagNum[0] = 0;
        TryCarryUpFlagNum();
        hasSerifEnded = true;
        // Any pending neutral spawn is cancelled, so ManageFlag decides afresh between the queued
        // flag and a new neutral line.
        neutralSerifsObject.CancelNeutralSerifSpawn();
        ManageFlag();
    }

    //Updateのようなもの（表示管理）
    private void ManageFlag() //ここのManageFlag全体で右から1番目と2番目に各フラグが立っている（右の登場フラグは）
    {
        // With nothing queued, a neutral line is scheduled instead; the next flag that arrives
        // cancels it.
        if (flagNum[0] == 0 && flagNum[1] == 0)
        {
            neutralSerifsObject.NeutralSerifSpawn();
            return;
        }

        neutralSerifsObject.CancelNeutralSerifSpawn();

        // While a line is still showing, a new flag only waits in its slot and is sent later from
        // FinalizeSerif.
        if (hasSerifEnded)
        {
            hasSerifEnded = false;
            if (scenarioManager == null) return;
            scenarioManager.SendLabelNum(FirstFlagNum());
        }
    }

    //左、着地orスイッチからの
    private bool CheckAndSetColliderBool(int num)
    {
        // Moving to another platform clears the collision state of the previous one, so coming
        // back to it counts as a new landing.
        if (currentNum != num) //current~が今の場所（順番的には1on, 1in, 2on, 1out, 3on, 2out...etcのような感じ)
        {
            inFlags[currentNum].HasCollision = false;
            inFlags[currentNum].IsCollision = false;
            currentNum = num;
        }

        // HasCollision marks this landing as already counted, so repeated reports while standing
        // on the platform raise no flag.
        if (inFlags[num].IsCollision && !inFlags[num].HasCollision) //当たり判定はスクリプトのEnter,Exitの違いを見ているだけ
        {
            inFlags[num].HasCollision = true;

            // Once the step count reaches the platform's maximum, further landings raise no flag,
            // although HasCollision is still set.
            if (platformStepCounts[num] >= platformMaxSteps[num])
            {
                return false; //これ以上進行度あげられないのでfalse
            }

            //そのフラグの進行度を加算
            platformStepCounts[num]++;

            //もし今いるプラットフォームナンバーが最大値より大きかったら更新する
            if (maxNum < num + 1)
            {
                //最大番号をアップデート
                maxNum = num + 1;
            }

            // The step count has now risen by one and maxNum holds the highest one-based platform
            // reached; landing on index 2 for the first time gives maxNum 3.
            return true;
        }

        return false;
    }

    /// <summary>
    /// The time stamp is recorded on every report, even when the landing raises no flag, and
    /// ManageFlag runs in either case.
    /// </summary>
    private void ArriveFromColliderChecker(int i)
    {
        if (timeStampManager == null)
        {
            Debug.LogError("TimeStampManagerがnullです。");
        }
        else
        {
            timeStampManager.SetTimeStamp(inFlags[i]);
        }

        if (CheckAndSetColliderBool(i)) //i番目の床に乗ったか
        {
            AddInFlagNum(i);
        }
        ManageFlag();
    }

    private void AddInFlagNum(int i) //i:番号
    {
        // An absolute line (100) waiting in slot 1 is never overwritten by a platform flag.
        if (flagNum[1] == 100) return;

        //フラグを立てる
        if (flagNum[0] == 0)
        {
            // Platform flags are stored one-based, so index 0 becomes flag 1 and 0 can keep
            // meaning an empty slot.
            flagNum[0] = i + 1;
        }
        else
        {
            // When slot 0 is taken, slot 1 is overwritten, so only the latest of several pending
            // flags waits behind the current one.
            flagNum[1] = i + 1;
        }

        TryCarryUpFlagNum();
    }

    /// <summary>
    /// Event codes are stored as given, not shifted by one like platform indices.
    /// </summary>
    private void ArrivedEventFlagNum(int flagNum) //触ったEventのナンバーが引数で取れるよ
    {
        AddEventFlagNum(flagNum);
        ManageFlag();
    }

    //イベント系
    private void AddEventFlagNum(int i)
    {
        if (flagNum[1] == 100) return;

        if (flagNum[0] == 0)
        {
            flagNum[0] = i;
        }
        else
        {
            flagNum[1] = i;
        }

        TryCarryUpFlagNum();
    }

    /// <summary>
    /// Keeps slot 0 filled whenever any flag is pending, since FirstFlagNum reads only slot 0.
    /// </summary>
    private void TryCarryUpFlagNum()
    {
        //Flag[1]の情報をFlag[0]に写す必要ある
        if (flagNum[0] == 0 && flagNum[1] != 0)
        {
            flagNum[0] = flagNum[1];
            flagNum[1] = 0;
        }
    }

    //コライダーを返す
    public ColliderChecker[] InFlags { get => inFlags; set => inFlags = value; }

    // FlagNumをセット
    public void SetFirstFlagNum(int _num)
    {
        // Writes slot 0 directly without touching slot 1 or starting a line.
        flagNum[0] = _num;
    }

    //0は優先順位最高　1は優先順位が高い //左の数値（Flagのナンバー）が返ってくる予定
    //戻り値のTupleの1つ目は表示するセリフの種類を判定するためのどのセリフ群から取ってくるか（0であればプラットフォーム）
    //　　ＮＥＷ。。右から順に、汎用セリフのハードモード相当、装置起動時の汎用セリフ、通常ステージ用プラットフォーム、制限時間系、期間系、絶対セリフ、汎用セリフ（００は見ないでください）
    //戻り値のTupleの2つ目はそのセリフ群の中でどのセリフを合致させるかの情報（要はセリフ群の列挙番号が渡される）
    public (int, int) FirstFlagNum() //これがScenarioManagerに送る1段目のFlagNumの情報
    {
        // Returns the code in slot 0 with a line index inside its group; neutral kinds ask the
        // neutral object for the index, and any other positive code is a platform, so flag 3
        // returns (3, platformStepCounts[2]).
        if (flagNum[0] == (int)FlagOptions.NEUTRAL) //汎用セリフかどうか
        {
            return (flagNum[0], neutralSerifsObject.GetNormalNeutralSerifNum());
        }

        if (flagNum[0] == (int)FlagOptions.NEUTRAL_HARD)
        {
            return (flagNum[0], neutralSerifsObject.GetHardNeutralSerifNum());
        }

        if (flagNum[0] == (int)FlagOptions.NEUTRAL_SWITCH)
        {
            return (flagNum[0], neutralSerifsObject.GetSwitchNeutralSerifNum());
        }

        // An absolute line is chosen only while its current count does not exceed
        // maxAbsoluteLineCount.
        if (flagNum[0] == 100 && absoluteLineManager.CurrentAbsoluteLineCount <= absoluteLineManager.maxAbsoluteLineCount)//絶対配置系
        {
            return (flagNum[0], absoluteLineManager.CurrentAbsoluteLineCount);
        }

        // Codes 201–299 go to the area timer manager and 301–399 to the time stamp manager, each
        // turning the code into a line index; 200, 300 and 400 themselves match neither range.
        if (flagNum[0] > 200 && flagNum[0] < 300)//状況制約系
        {
            return (flagNum[0], areaTimerManager.GetLabelNum(flagNum[0]));
        }

        if (flagNum[0] > 300 && flagNum[0] < 400)//条件配置系
        {
            return (flagNum[0], timeStampManager.GetLabelNum(flagNum[0]));
        }

        //それ以外
        return (flagNum[0], platformStepCounts[flagNum[0] - 1]);
    }

    //0は優先順位最高　1は優先順位が高い
    public void SetSecondFlagNum(int num) //左の数値（Flagのナンバー）が返ってくる予定
    {
        // An empty slot 0 takes the number directly, as in the add methods.
        if (flagNum[0] == 0)
        {
            flagNum[0] = num;
            return;
        }

        //汎用セリフのスイッチ起動であれば2段目のフラグも立てて起動を優先するようにする
        if (flagNum[0] != (int)FlagOptions.NEUTRAL
            && flagNum[0] != (int)FlagOptions.NEUTRAL_HARD
            && flagNum[0] != (int)FlagOptions.NEUTRAL_SWITCH)
        {
            // Behind a non-neutral flag, slot 1 is overwritten with the new number.
            flagNum[1] = num;
            return;
        }

        // Behind a neutral line, only NEUTRAL_HARD is queued; any other number is dropped.
        if (num == (int)FlagOptions.NEUTRAL_HARD)
        {
            flagNum[1] = num;
        }
    }

    //ステージ終わり
    public void ResetDialogueCount()
    {
        totalDialogueCount = 0;
    }

    private void TotalDialogueCounter()
    {
        // The count is saved and synced as a stat after every finished line; achievements are
        // unlocked at 50, 500 and 5000, and once a threshold is passed its unlock is called again
        // on every later line.
        totalDialogueCount += 1;

        AchievementManager.Instance.TotalDialogueCountSave(totalDialogueCount);
        AchievementManager.Instance.SyncAndSaveStat(SteamStatID.STAT_TOTAL_DIALOGUE_COUNT, totalDialogueCount);

        //Hootedシリーズの解放
        if (totalDialogueCount >= 50)
        {
            AchievementManager.Instance.TryUnlockAndSaveAchievement(SteamAchievementID.TOTAL_HOOTED_100);
        }
        if (totalDialogueCount >= 500)
        {
            AchievementManager.Instance.TryUnlockAndSaveAchievement(SteamAchievementID.TOTAL_HOOTED_1000);
        }
        if (totalDialogueCount >= 5000)
        {
            AchievementManager.Instance.TryUnlockAndSaveAchievement(SteamAchievementID.TOTAL_HOOTED_10000);
        }
    }

    private void OnDisable()
    {
        neutralSerifsObject.UnregisterEvents();
    }

    //数値と種類をプログラム上で記憶しておくための整数
    private enum FlagOptions
    {
        /// <summary>
        /// Negative values keep the neutral kinds apart from the empty marker 0 and from the
        /// positive platform and event codes.
        /// </summary>
        NEUTRAL = -1,
        NEUTRAL_HARD = -2,
        NEUTRAL_SWITCH = -3,
    }
}
