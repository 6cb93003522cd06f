/*
 * Connects the in-game scene's components through events and drives the dialogue scenario and save
 * data for a stage. Awake subscribes this component's handlers and forwarding lambdas to events
 * from the player manager, spawn script, balloons, moving blocks, camera quakes, cheat mode
 * manager and ending warp, so most gameplay reactions pass through here. InitializeStage reads the
 * loaded save data, sets hard mode, restores timers, flags and per-stage records, schedules the
 * player's spawn after a short erase, and then switches the scenario to Playing. Scenario changes
 * go through UpdateScenarioType, which lets one switch run at a time and lets the current scenario
 * finish before the next starts. Play time grows every frame and is stored whenever save data is
 * created.
 */
using Cysharp.Threading.Tasks;
using System;
using UnityEngine;
using Venom.Scenario;
using Venom.Transitions;

public class InGameManager : MonoBehaviour
{
    [SerializeField] private WaterGageView waterGageView;
    [SerializeField] private PlayerManager playerManager;
    public GameObject player;
    [SerializeField] private FlagManager flagManager;
    [SerializeField] private DeathSerifManager deathSerifManager;
    [SerializeField] private CheatModeManager cheatModeManager;
    [SerializeField] private BlackOutPanelScript blackOutPanel;
    [SerializeField] private SpawnScript spawnScript;
    [SerializeField] private EndingWarp endingWarp;
    [SerializeField] private BGMSwitcer bgmSwitcer;
    [SerializeField] private CameraQuake cameraQuake;
    [SerializeField] private TVCameraQuake tvCameraQuake;
    [SerializeField] private ChangeCamera changeCamera;
    [SerializeField] private PlayersDebugModeScript playersDebugModeScript;
    /// <summary>
    /// Seconds of play: advanced by Time.deltaTime in Update, overwritten from save data when a
    /// stage is loaded, and passed to the save manager.
    /// </summary>
    [SerializeField] private float inGamePlayTime;
    private bool[] hasEnteredStages = new bool[2];
    public bool[] HasEnteredStages => hasEnteredStages;

    [Header("Save関係")]
    [SerializeField] private bool isSaveInGameEnabled = true;

    [Header("Scenario関係")]
    [SerializeField] private ScenarioManager scenarioManager;
    /// <summary>
    /// True while UpdateScenarioType is switching. A request that arrives meanwhile is refused with
    /// false, not queued.
    /// </summary>
    private bool isScenarioUpdating = false;

    #region ScenarioTypes
    [Header("ScenarioTypes")]
    private IScenarioType currentScenarioType;

    private NoSerifScenarioType noSerifScenarioType;

    /// <summary>
    /// Assigned from outside through EndingManager. UpdateScenarioType uses it for
    /// ScenarioType.Ending, so it has to be set before the ending warp fires.
    /// </summary>
    private IScenarioType endingManager;
    #endregion


    #region InGameData

    public IScenarioType EndingManager { set { endingManager = value; } }
    public int InitializeFirstFlagNum
    {
        set
        {
            flagManager.SetFirstFlagNum(value);
        }
    }
    public float InGamePlayTime => inGamePlayTime;

    /// <summary>
    /// Raised each time the player manager raises onSaveZone.
    /// </summary>
    public System.Action saveInGameDataCreated;
    public int TotalDialogueCount
    {
        get
        {
            return flagManager.TotalDialogueCount;
        }
        set
        {
            flagManager.TotalDialogueCount = value;
        }
    }
    public int TotalWaterRecoverCounts
    {
        get
        {
            return playerManager.TotalWaterRecoverCounts;
        }
        set
        {
            playerManager.TotalWaterRecoverCounts = value;
        }
    }
    public int TotalOnTrampolineCounts
    {
        get
        {
            return playerManager.TotalOnTrampolineCounts;
        }
        set
        {
            playerManager.TotalOnTrampolineCounts = value;
        }
    }

    public bool HasFiveJump { get { return playerManager.HasFiveJump; } set { playerManager.HasFiveJump = value; } }

    #endregion

    /// <summary>
    /// When false, Awake tells the player manager to forbid cheat mode on this stage.
    /// </summary>
    [SerializeField] private bool isCheatModeActiveOnStage = true;
    private ILoadInGameData loadInGameData;
    private ISaveInGameData saveInGameData;
    /// <summary>
    /// Filled once in Awake. Balloons created later are not connected to the player manager.
    /// </summary>
    private GameObject[] ballons;
    /// <summary>
    /// True while a camera quake runs. It is cleared when either quake raises onFinishQuaked, or at
    /// once when the fall state starts no quake.
    /// </summary>
    private bool cameraQuaking = false;
    /// <summary>
    /// Re-raised from the player manager's fade events so that other components can subscribe here.
    /// </summary>
    public System.Action onFadeIn;
    public System.Action onFadeOut;

    private void Awake()
    {
        // Load and save go through the singleton managers. The spawn script receives the flag
        // manager before any spawn is requested.
        loadInGameData = LoadManager.Instance;
        saveInGameData = SaveManager.Instance;
        spawnScript.FlagManager = flagManager;

        spawnScript.OnChangeCameraPosition += ChangeCameraPositonToPlayer;
        spawnScript.OnScenBacked += RestartBGM;
        // A debug-mode component on the player lets the spawn script reset.
        if (player.GetComponent<PlayersDebugModeScript>() != null) spawnScript.CanReset = true;

        playerManager._onWaterGageChanged += waterGageView.SetCapacity;
        playerManager.onWaterRecovered += waterGageView.Float;
        playerManager.onCameraQuaked += CameraQuake;
        // The lambdas read onFadeIn and onFadeOut when they run, so handlers added to this
        // component after Awake are still reached.
        playerManager.onFadeIn += () =>
        {
            onFadeIn?.Invoke();
        };
        playerManager.onFadeOut += () =>
        {
            onFadeOut?.Invoke();
        };
        playerManager.onBGMreStarted += RestartBGM;
        playerManager.onBGMStopped += StopBGM;
        // A death switches the scenario to Dying, shows the death dialogue and then returns to
        // Playing.
        playerManager.onDeath += StartDeathSerifScenario;
        playerManager.onRespawn += deathSerifManager.RespawnSerifSpawn;
        playerManager.onEnableCheatUI += cheatModeManager.OnCheatSignalReceivedfromPlayer;
        if (!isCheatModeActiveOnStage)
        {
            playerManager.ProhibitCheatModeOnStage();
        }
        playerManager.onSaveZone += () => saveInGameDataCreated?.Invoke();

        // Only tagged objects that exist when Awake runs are found. Each one that has a
        // BallonScript refills water and reduces the player's momentum through the player manager.
        ballons = GameObject.FindGameObjectsWithTag("Ballon");
        foreach (GameObject ballon in ballons)
        {
            BallonScript ball = ballon.GetComponent<BallonScript>();
            if (ball != null)
            {
                ball.watarRecover += playerManager.WatarRecoverByBallon;
                ball.onDecreaseMomentum += playerManager.DecreaseMomentum;
            }
        }
        // Each moving block moves the player by its own per-frame step while the player rides it.
        foreach (MovingBlock movingBlock in FindObjectsByType<MovingBlock>(FindObjectsSortMode.None))
        {
            movingBlock.onPlayerPositionChanged += ChangePlayerPositionByGimmick;
        }

        // When either quake finishes, CameraQuake accepts new requests again.
        cameraQuake.onFinishQuaked += () =>
        {
            cameraQuaking = false;
        };
        tvCameraQuake.onFinishQuaked += () =>
        {
            cameraQuaking = false;
        };

        changeCamera.SetPlayer(playerManager);
        playerManager.onBouncing += (float jumpPower) =>
        {
            changeCamera.trumpolineControlDamping(jumpPower).Forget();
        };
        // Entering cheat mode turns off in-game saving before the cheat scenario starts. Leaving
        // it turns saving back on.
        cheatModeManager.onStartCheatMode += () =>
        {
            SetEnableInGameSave(false);
            StartCheatModeScenario();
        };
        cheatModeManager.onEndCheatMode += () =>
        {
            SetEnableInGameSave(true);
        };
        cheatModeManager.onPlayerSettings += CheatModePlayerSetting;

        // A scene may have no ending warp. In that case EnterEndingSelect is not subscribed here.
        if (endingWarp != null)
        {
            endingWarp.onEnendingWarped += EnterEndingSelect;
        }

        noSerifScenarioType = new NoSerifScenarioType();
    }
    private void OnDestroy()
    {
        playerManager._onWaterGageChanged -= waterGageView.SetCapacity;
        playerManager.onWaterRecovered -= waterGageView.Float;
        playerManager.onCameraQuaked -= CameraQuake;

        noSerifScenarioType = null;

        spawnScript.OnChangeCameraPosition -= ChangeCameraPositonToPlayer;
        spawnScript.OnScenBacked -= RestartBGM;
    }

    private void ChangeCameraPositonToPlayer(Vector2 playerPosition)
    {
        changeCamera.ChangeCameraPositonToPlayer(playerPosition).Forget();
    }

    #region 初期化
    public void NewGame()
    {
        flagManager.ResetDialogueCount();
    }
    /// <summary>
    /// Save data is read on every call. hasCheated is always copied to the cheat manager, but
    /// timers, flags and stage records are restored only when isLoadData is true.
    /// </summary>
    public void InitializeStage(bool isLoadData, string stageName, bool hasClear)
    {
        var inGameData = loadInGameData.LoadInGameData();

        Debug.Log("HasClear: " + hasClear);
        cheatModeManager.HasCheated = inGameData.hasCheated;

        // The search includes inactive objects, so navigation that is currently hidden is still
        // found and can be shown again.
        var inputNavManager = FindFirstObjectByType<CheatInputNav>(FindObjectsInactive.Include);
        // New_Hard turns on hard mode, hides the cheat input navigation and tells the player
        // manager that hard mode is on. Every other stage turns off hard mode and shows the
        // navigation.
        if (stageName == "New_Hard")
        {
            flagManager.IsHardMode = true;
            if (inputNavManager != null)
            {
                inputNavManager.gameObject.SetActive(false);
            }

            playerManager.SetIsHardModeForCheat(true);
        }
        else
        {
            flagManager.IsHardMode = false;
            if (inputNavManager != null)
            {
                inputNavManager.gameObject.SetActive(true);
            }
        }

        if (isLoadData)
        {
            inGamePlayTime = inGameData.InGamePlayTime;
            flagManager.StageTimer = inGameData.stageTimer;

            // Continuing restores both flag numbers, the BGM for the saved number, the saved
            // position and the water gage. It then clears isContinue, so the next InitializeStage
            // does not continue again unless the flag is set anew.
            if (GameManager.instance.isContinue)
            {
                Debug.Log("Continue Game");
                flagManager.SetFirstFlagNum(inGameData.currentNum1);
                flagManager.SetSecondFlagNum(inGameData.currentNum2);
                RestartBGM(inGameData.currentNum);
                InitialzePlayerSpawn(
                    true,
                    inGameData.x,
                    inGameData.y,
                    hasClear
                    ).Forget();
                GameManager.instance.isContinue = false;
                // The spawn runs 500 ms later. The water gage is set now, before the player
                // reappears.
                playerManager.PlayerWaterGage.WaterGageValue = inGameData.waterGageValue;
            }
            else
            {
                // Loaded data without continue spawns the player at the stage's first spawn point.
                // The saved x and y are ignored because isContinue is false.
                InitialzePlayerSpawn(
                    false,
                    inGameData.x,
                    inGameData.y,
                    hasClear
                    ).Forget();
            }

            // Each stage keeps its own step counts, touched-line state, time stamps and maximum
            // number. A null step-count array means the stage has no record, and the flag manager
            // keeps its current values.
            switch (stageName)
            {
                case "Tutorial":

                    if (inGameData.platformStepCounts_0 != null)
                    {
                        flagManager.PlatformStepCounts = inGameData.platformStepCounts_0;
                        flagManager.AbsoluteLineTouchedState = inGameData.absoluteLineTouchedState_0;
                        flagManager.TimeStamps = inGameData.timeStamps_0;
                        flagManager.MaxNum = inGameData.maxNum_0;
                    }
                    break;
                case "Stage1":

                    if (inGameData.platformStepCounts_1 != null)
                    {
                        flagManager.PlatformStepCounts = inGameData.platformStepCounts_1;
                        flagManager.AbsoluteLineTouchedState = inGameData.absoluteLineTouchedState_1;
                        flagManager.TimeStamps = inGameData.timeStamps_1;
                        flagManager.MaxNum = inGameData.maxNum_1;
                    }
                    break;
                case "Stage2":

                    if (inGameData.platformStepCounts_2 != null)
                    {
                        flagManager.PlatformStepCounts = inGameData.platformStepCounts_2;
                        flagManager.AbsoluteLineTouchedState = inGameData.absoluteLineTouchedState_2;
                        flagManager.TimeStamps = inGameData.timeStamps_2;
                        flagManager.MaxNum = inGameData.maxNum_2;
                    }
                    break;
                case "New_Hard":

                    if (inGameData.platformStepCounts_h != null)
                    {
                        flagManager.PlatformStepCounts = inGameData.platformStepCounts_h;
                        flagManager.AbsoluteLineTouchedState = inGameData.absoluteLineTouchedState_h;
                        flagManager.TimeStamps = inGameData.timeStamps_h;
                        flagManager.MaxNum = inGameData.maxNum_h;
                    }
                    break;
                default:
                    // An unknown stage name only logs. The spawn is still scheduled and the
                    // Playing scenario still starts.
                    Debug.LogError("stage名が登録されていません");
                    break;
            }
        }
        else
        {
            InitialzePlayerSpawn(false, inGameData.x, inGameData.y, hasClear).Forget();
        }
        // The switch is forced, so any running line is cancelled. If another switch is in
        // progress, this one is refused and Forget discards the false result.
        UpdateScenarioType(ScenarioType.Playing, true).Forget();
    }

    /// <summary>
    /// Erases the player, waits 500 ms and cancels the erase. It then spawns at (x, y) when
    /// continuing, or at the stage's first spawn otherwise, passing hasClear.
    /// </summary>
    private async UniTaskVoid InitialzePlayerSpawn(bool isContinue, float x, float y, bool hasClear = false)
    {
        playerManager.PlayerErase();
        await UniTask.Delay(500);

        playerManager.CancelPlayerErase();
        if (isContinue)
        {
            spawnScript.SpawnPlayer(new Vector2(x, y));
        }
        else
        {

            spawnScript.FirstSpawn(hasClear);
        }
    }
    #endregion

    #region 通過時処理
    public void Update()
    {
        inGamePlayTime += Time.deltaTime;

    }

    public void CloseSettings()
    {
        // Opening settings deactivates the whole player object and marks the pause. Closing
        // reverses both.
        isPauseNow = false;
        player.SetActive(true);
    }

    public void OpenSettings()
    {
        isPauseNow = true;
        player.SetActive(false);
    }

    #region ギミック
    /// <summary>
    /// moveablePoint is a displacement, not a target: the player moves by the step the block has
    /// just taken.
    /// </summary>
    public void ChangePlayerPositionByGimmick(Vector3 moveablePoint)
    {
        player.transform.position += moveablePoint;
    }

    [SerializeField]
    public bool isPauseNow;

    //ラバーモードを変える
    public void rubberChange(bool rubberMode)
    {
        playersDebugModeScript.PlayerIsInRubberMode = rubberMode;
    }
    #endregion
    #region プレイヤーの設定
    public void CheatModePlayerSetting(bool isActive)
    {
        if (isActive)
        {
            playerManager.SetCheatModeState(true);

        }
        else
        {
            playerManager.SetCheatModeState(false);

        }
    }

    public void ProhibitEvent()
    {
        playerManager.ProhibitOperation();
    }
    #endregion

    public void UnprohibitEvent()
    {
        playerManager.UnprohibitOperation();
    }

    public void CancelEraseEvent()
    {
        playerManager.CancelPlayerErase();
    }

    /// <summary>
    /// Only one quake runs at a time; fall states other than MiddleFall and BigFall start no quake
    /// and leave cameraQuaking clear.
    /// </summary>
    public void CameraQuake(PlayerFaller.FallState fallStates)
    {
        if (cameraQuaking)
        {
            return;
        }

        // Set before the switch so that the default branch can clear it again.
        cameraQuaking = true;

        switch (fallStates)
        {
            case PlayerFaller.FallState.MiddleFall:
                tvCameraQuake.FallQuake().Forget();
                break;
            case PlayerFaller.FallState.BigFall:
                cameraQuake.FallQuake().Forget();
                break;
            default:
                cameraQuaking = false;
                break;
        }
    }
    #endregion

    #region データの生成
    public void SetInGameData(bool hasClear, string stageName)
    {
        // Does nothing while saving is disabled. Otherwise it hands the live managers, play time
        // and dialogue count to the save manager with no ending transition.
        if (!isSaveInGameEnabled)
        {
            return;
        }
        saveInGameData.CreateInGameSaveData(
            playerManager,
            stageName,
            flagManager,
            hasClear,
            inGamePlayTime,
            flagManager.TotalDialogueCount,
            cheatModeManager,
            TransitionType.None
            );
    }

    /// <summary>
    /// Writes even while in-game saving is disabled. It records the stage as cleared and stores the
    /// given ending transition.
    /// </summary>
    public void SetEndingSaveData(string stageName, TransitionType nowEDTransition)
    {
        saveInGameData.CreateInGameSaveData(
            playerManager,
            stageName,
            flagManager,
            true,
            inGamePlayTime,
            flagManager.TotalDialogueCount,
            cheatModeManager,
            nowEDTransition
            );
    }
    #endregion

    public void StopPlayer(int waitMiliDuration)
    {
        playerManager.StopPlayer(waitMiliDuration).Forget();
    }

    #region Scenario
    /// <summary>
    /// Returns false and does nothing when a switch is already running. Otherwise, if there is a
    /// current scenario, its line is cancelled when isForceUpdate is true; it is then awaited until
    /// finished and deinitialized. After that, the scenario for scenarioType is initialized with
    /// the scenario manager. Example: forcing Dying while Playing runs cancels the flag manager's
    /// line, waits for it, then starts the death serif manager.
    /// </summary>
    public async UniTask<bool> UpdateScenarioType(ScenarioType scenarioType, bool isForceUpdate)
    {
        if (isScenarioUpdating)
        {
            return false;
        }
        isScenarioUpdating = true;

        if (currentScenarioType != null)
        {
            if (isForceUpdate)
            {
                currentScenarioType.CancelSerif();
            }
            Debug.Log("シナリオを強制終了 " + currentScenarioType.GetType().Name);
            await currentScenarioType.WaitSenarioFinished();
            currentScenarioType.DeinitializeScenario();
        }

        // A ScenarioType without a case keeps the previous scenario, which is then initialized
        // again.
        switch (scenarioType)
        {
            case ScenarioType.NoSerif:
                currentScenarioType = noSerifScenarioType;
                break;
            case ScenarioType.Playing:
                currentScenarioType = flagManager;
                break;
            case ScenarioType.Dying:
                currentScenarioType = deathSerifManager;
                break;
            case ScenarioType.Cheating:
                currentScenarioType = cheatModeManager;
                break;
            case ScenarioType.Ending:
                currentScenarioType = endingManager;
                break;
        }

        currentScenarioType.InitializeScenario(scenarioManager);
        Debug.Log(scenarioType + "シナリオを開始");

        isScenarioUpdating = false;
        return true;
    }

    /// <summary>
    /// This switch is not forced, so the running line may finish before the ending starts.
    /// </summary>
    private async void StartEndingScenario()
    {
        await UpdateScenarioType(ScenarioType.Ending, false);
    }

    private async void StartCheatModeScenario()
    {
        // The callback reads the flag manager's current and maximum numbers at the moment it is
        // called.
        cheatModeManager.getNum = () =>
        {
            return (flagManager.CurrentNum, flagManager.MaxNum);
        };

        // After Cheating is initialized, the unforced switch to Playing waits for the cheat
        // scenario to finish before play resumes. If the Cheating switch is refused, nothing else
        // happens.
        if (!await UpdateScenarioType(ScenarioType.Cheating, true))
        {
            return;
        }
        await UpdateScenarioType(ScenarioType.Playing, false);
    }

    /// <summary>
    /// The switch to Dying completes before the death dialogue is spawned; afterwards play resumes
    /// with a forced switch. If the switch was refused because another was running, no death
    /// dialogue is spawned.
    /// </summary>
    private async UniTask StartDeathSerifScenario()
    {
        if (!await UpdateScenarioType(ScenarioType.Dying, true))
        {
            return;
        }
        await deathSerifManager.DeathSerifSpawn();

        UpdateScenarioType(ScenarioType.Playing, true).Forget();
    }

    public void MakeNoSerif()
    {
        UpdateScenarioType(ScenarioType.NoSerif, true).Forget();
    }

    /// <summary>
    /// Turns off saving, hides the water gage and target line, erases the player and forbids cheat
    /// mode. StartEndingScenario is not awaited, so CompleteLanding runs while the ending switch is
    /// still in progress.
    /// </summary>
    private void EnterEndingSelect()
    {
        SetEnableInGameSave(false);
        waterGageView.Erase();
        playerManager.EraseTargetLine();

        playerManager.PlayerErase();
        playerManager.ProhibitCheatModeOnStage();

        StartEndingScenario();

        playerManager.CompleteLanding();
    }

    public void EndingSelectProhibit()
    {
        playerManager.ControlAvailableJumpOnEnding(false);
    }

    public void EndingSelectPlayable()
    {
        playerManager.ControlAvailableJumpOnEnding(true);
    }
    #endregion

    #region BGM

    private void RestartBGM(int flagNum)
    {
        bgmSwitcer.RestartBGM(flagNum);
    }

    private void StopBGM()
    {
        bgmSwitcer.StopBGM();
    }
    #endregion

    public void ErasePlayer()
    {
        playerManager.PlayerErase();
    }

    public void CameraStop()
    {
        changeCamera.CameraStop();
    }

    public void SetEnableInGameSave(bool isEnabled)
    {
        isSaveInGameEnabled = isEnabled;
    }

    public void ErasePlayerSprite()
    {
        playerManager.EraseSprite();
    }
}
