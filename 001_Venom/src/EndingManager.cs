/*
 * Runs the ending sequence. On Start it loads the seen-ending flags from save data and subscribes
 * to every child EnterEndingGate and to the EndingSerifManager's line events. InitializeScenario
 * attaches a ScenarioManager and plays two dialogue parts. It fires onEndingSelectWhiteIn between
 * them and onEndingSelectCanJump after them, then sets the flag that WaitSenarioFinished polls.
 * Each line flows in a loop: onSpawnSerif goes to SpawnSerif, which sends a label to the
 * ScenarioManager, whose OnSerifFinished calls FinalizeSerif, which releases the wait in
 * EndingSerifManager. The first gate entered marks its ending as seen, unlocks the achievement and
 * raises the transition events.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Venom.Transitions;

public class EndingManager : MonoBehaviour, IScenarioType
{
    private ScenarioManager scenarioManager;
    private ISceneTransitionManager sceneTransition;

    /// <summary>
    /// Becomes true only at the end of StartEndingSelect and is never cleared.
    /// </summary>
    private bool isFinishSenario = false;

    /// <summary>
    /// Guards EnterEnding so only the first gate triggered in this object's lifetime has any
    /// effect.
    /// </summary>
    private bool isEnteredEnding = false;

    [Header("演出関連")]
    [SerializeField] private EndingSerifManager endingSerifManager;
    [SerializeField] private Animator goalAnimator;

    public Action onEndingSelectWhiteIn; 
    public Action onEndingSelectCanJump; 
    public Action onEnterEnding; 
    public Action<TransitionType> onEnterEndingStill;


    private EnterEndingGate[] enterEndingGates;

    private ISaveGameData saveGameData;
    private ILoadGameData loadGameData;

    [Header("エンディング状況関連")]
    [SerializeField] private bool hasSeenEnding1;          
    [SerializeField] private bool hasSeenEnding2;          
    [SerializeField] private bool hasSeenEnding3;          
    [SerializeField] private bool hasSeenEnding4;          
    [SerializeField] private bool hasSeenEnding5;          
    [SerializeField] private bool hasSeenEnding6;          
    [SerializeField] private bool hasSeenEnding7;          
    [SerializeField] private bool hasSeenEndingHard;          
    [SerializeField] private bool hasSeenAllEnding;          

    public bool HasSeenEnding1 { get => hasSeenEnding1; set => hasSeenEnding1 = value; }
    public bool HasSeenEnding2 { get => hasSeenEnding2; set => hasSeenEnding2 = value; }
    public bool HasSeenEnding3 { get => hasSeenEnding3; set => hasSeenEnding3 = value; }
    public bool HasSeenEnding4 { get => hasSeenEnding4; set => hasSeenEnding4 = value; }
    public bool HasSeenEnding5 { get => hasSeenEnding5; set => hasSeenEnding5 = value; }
    public bool HasSeenEnding6 { get => hasSeenEnding6; set => hasSeenEnding6 = value; }
    public bool HasSeenEnding7 { get => hasSeenEnding7; set => hasSeenEnding7 = value; }
    public bool HasSeenEndingHard { get => hasSeenEndingHard; set => hasSeenEndingHard = value; }
    public bool HasSeenAllEnding { get => hasSeenAllEnding; set => hasSeenAllEnding = value; }


    // スタート　エンディング状況とゲート取得、セリフの関連付け
    void Start()
    {
        saveGameData = SaveManager.Instance;
        loadGameData = LoadManager.Instance;

        // Must follow the assignment of loadGameData just above, since LoadEndingData reads
        // through it.
        LoadEndingData();

        sceneTransition = SceneController.Instance;
        enterEndingGates = GetComponentsInChildren<EnterEndingGate>();
        foreach(var gate in enterEndingGates)
        {
            // Every child gate reports to EnterEnding; gates that are not children are not
            // subscribed.
            gate.onEndingAction += EnterEnding;
        }


        if (endingSerifManager != null)
        {
            endingSerifManager.onSpawnSerif += SpawnSerif;
        }
    }

    // セーブデータが存在していたらエンディング状況をセーブデータから更新
    private void LoadEndingData()
    {
        //既読エンディングをロード
        GameSaveData data = loadGameData.LoadGameData();
        // With no save data, the flags keep their values from the Inspector.
        if (data != null)
        {
            hasSeenEnding1 = data.hasSeenEnding1;
            hasSeenEnding2 = data.hasSeenEnding2;
            hasSeenEnding3 = data.hasSeenEnding3;
            hasSeenEnding4 = data.hasSeenEnding4;
            hasSeenEnding5 = data.hasSeenEnding5;
            hasSeenEnding6 = data.hasSeenEnding6;
            hasSeenEnding7 = data.hasSeenEnding7;
            hasSeenEndingHard = data.hasSeenEndingHard;
            hasSeenAllEnding = data.hasSeenAllEnding;
        }
    }

    // エンディングを取得したときの処理
    // ・突入済みならスキップ
    // ・実績解除　
    // ・画面遷移
    // ・既読エンディングを更新　必要ならすべてのエンディングを見たフラグも更新
    private void EnterEnding(TransitionType transitionType)
    {
        // スタートで吸われる場合もあるのでここ入れる
        if (isEnteredEnding) return;

        // Set before any other work, so a second gate touched later is ignored.
        isEnteredEnding = true;

        // Not awaited: onEnterEnding fires about 120 ms later, after the flags and
        // onEnterEndingStill below have already been handled.
        NotifyEnteringEnding().Forget();

        switch (transitionType)
        {
            // For example, ED03 sets hasSeenEnding3. A type not listed here changes no flag, but
            // still reaches the achievement call and onEnterEndingStill.
            case TransitionType.ED01:
                hasSeenEnding1 = true;
                break;
            case TransitionType.ED02:
                    hasSeenEnding2 = true;
                    break;
            case TransitionType.ED03:
                    hasSeenEnding3 = true;
                    break;
            case TransitionType.ED04:
                    hasSeenEnding4 = true;
                    break;
            case TransitionType.ED05:
                    hasSeenEnding5 = true;
                    break;
            case TransitionType.ED06:
                    hasSeenEnding6 = true;
                    break;
            case TransitionType.ED07:
                    hasSeenEnding7 = true;
                    break;
            case TransitionType.ED08:
                    hasSeenEndingHard = true;
                    break;
            default:
                break;
        }
        AchievementManager.Instance.UnlockEndingAchievement(transitionType);
        // The all-endings flag needs all eight flags, counting ED08 as the hard ending. It is only
        // ever set to true here, never cleared.
        if (hasSeenEnding1 && hasSeenEnding2 && hasSeenEnding3 && hasSeenEnding4 &&
            hasSeenEnding5 && hasSeenEnding6 && hasSeenEnding7 && hasSeenEndingHard)
        {
            hasSeenAllEnding = true;
        }

        onEnterEndingStill?.Invoke(transitionType);

    }

    // シナリオ開始時の初期化
    // シナリオ終了時にシナリオマネージャをデタッチするための終了処理も用意
    public void InitializeScenario(ScenarioManager _scenarioManager)
    {
        scenarioManager = _scenarioManager;
        // DeinitializeScenario dereferences scenarioManager, so it must come after this call and
        // only once per call to this method.
        scenarioManager.OnSerifFinished += FinalizeSerif;
        StartEndingSelect();
    }
    public void DeinitializeScenario()
    {
        scenarioManager.OnSerifFinished -= FinalizeSerif;
        scenarioManager = null;
    }
    public void CancelSerif()
    {
        // Does nothing while no ScenarioManager is attached.
        if (scenarioManager != null) scenarioManager.CanselSerif();
    }


    // 最初の選択までのセリフ
    // セリフ後に画面演出や介護UIのアクティブ化
    private async void StartEndingSelect()
    {
        // Each part returns only after every one of its lines has been confirmed through
        // FinalizeSerif.
        await endingSerifManager.SpawnSerif();
        onEndingSelectWhiteIn?.Invoke();
        // The goal animator's ExitTransition bool is set between the two dialogue parts.
        goalAnimator.SetBool("ExitTransition", true);
        await endingSerifManager.SpawnSerifPart2();
        onEndingSelectCanJump?.Invoke();
        isFinishSenario = true;
    }

    // エンディングマネージャから管理用のスクリプトに伝達する
    private void SpawnSerif(int serifNum)
    {
        // Lines raised before InitializeScenario or after DeinitializeScenario are dropped, so
        // their waits are never released by this path.
        if (scenarioManager == null)
        {
            return;
        }
        scenarioManager.SendLabelNum((1000,serifNum));
    }

    // シナリオ終了直後の処理　セリフの終了をセリフマネージャに伝えるだけ
    private void FinalizeSerif()
    {
        // This releases the WaitUntil in EndingSerifManager that is waiting for the current line.
        endingSerifManager.IsFinishSerif = true;
    }

    // 他スクリプトからの監視用　エンディング選択時にtrueになる
    public async UniTask WaitSenarioFinished()
    {
        // Polls every frame until StartEndingSelect has finished both parts.
        await UniTask.WaitUntil(()=> isFinishSenario);
    }

    

    // エンディング突入時のフェードトランジション
    async UniTaskVoid NotifyEnteringEnding()
    {
        // Delays onEnterEnding by 120 ms after the gate is entered.
        await UniTask.Delay(120);
        onEnterEnding?.Invoke();
    }
}
