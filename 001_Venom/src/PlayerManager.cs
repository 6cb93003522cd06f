/*
 * Coordinates the player's sibling components and turns physics contacts and trigger tags into
 * landing, water, bounce and death state. Awake wires the components' events to each other and to
 * this class, and Start gives each of them the shared Rigidbody2D. Landing uses two cancellation
 * sources: isLand_cts cancels the 2 s landing confirmation that starts on ground contact, and
 * isLandCancel_cts cancels the delayed un-landing that starts on exit. When the gauge is empty on
 * a flat landing, DeathCheck runs on death_cts and can lead to PlayerDeath. PlayerDeath blocks
 * input, awaits onDeath, respawns after 2000 ms and restores control after another 2000 ms.
 * Outside code listens through the public Action and Func fields, and onDeath and onRespawn must
 * be assigned because they are invoked without a null check.
 */
using UnityEngine;
using Cysharp.Threading.Tasks;
using System.Threading;
using System;

public class PlayerManager : MonoBehaviour, IReadOnlyPlayerManager
{
    //スクリプト
    [SerializeField, Header("Scripts")]
    PlayerJumper playerJumper;
    [SerializeField]
    PlayerMover playerMover;
    [SerializeField]
    SpawnScript spawnScript;
    [SerializeField]
    PlayerWaterGage playerWaterGage;
    [SerializeField]
    PlayerFaller playerFaller;
    [SerializeField]
    PlayerSoundMaker playerSoundMaker;
    [SerializeField]
    PlayerTrampolineBouncer playerLineTrampoline;
    [SerializeField]
    PlayerAnimater playerAnimater;
    [SerializeField]
    ExplosionSpawner explosionSpawner;
    [SerializeField]
    PlayerSplashSpawner playerSplashSpawner;
    [SerializeField]
    CheatPlayerController cheatPlayerController;
    [SerializeField]
    TargetLine targetLine;
    //エンディング用
    [SerializeField]
    int totalJumpCount = 0;
    [SerializeField]
    SpriteRenderer waterLostXMark;
    /// <summary>
    /// Indexed by the stage number that SpawnScript.OnStageLoading reports, so only stages 0 to 3
    /// fit and a larger number throws when the event fires.
    /// </summary>
    bool[] hasEnteredStages = new bool[4];
    /// <summary>
    /// canBounding opens for boundingDuration milliseconds after each jump. boundingPower is the
    /// impulse size applied along a unit contact normal, and hasPlayedBounding enforces a 20 ms gap
    /// between bounces.
    /// </summary>
    bool canBounding;
    int boundingDuration = 1200;
    float boundingPower = 3f;
    bool hasPlayedBounding;

    /// <summary>
    /// Used by both exit handlers: 1500 ms after leaving ground or water, the player stops counting
    /// as landed.
    /// </summary>
    int IsLandMakeOffDuration = 1500;
    /// <summary>
    /// A cancelled CancellationTokenSource cannot be reused, so every cancel helper disposes these
    /// and replaces them with new ones.
    /// </summary>
    CancellationTokenSource isLand_cts = new();
    CancellationTokenSource isLandCancel_cts = new();
    public System.Action<float> _onWaterGageChanged;
    public System.Action onWaterRecovered;
    bool isAbsorbingWater = false;
    bool isLand = false;
    public System.Action<bool> OnLandStateChanged;
    /// <summary>
    /// hasLandChack is true while a LandCheck is pending, which stops a second one from starting.
    /// landCheck becomes true once a LandCheck has run its full 2 s.
    /// </summary>
    bool hasLandChack = false;
    bool landCheck = false;
    /// <summary>
    /// Split into two 2000 ms halves in PlayerDeath: one before the respawn and one before control
    /// comes back.
    /// </summary>
    int diedWaitMilliSeconds = 4000;
    float deathCheckDuration = 4f;
    bool isDeath = false;
    /// <summary>
    /// Set only while inside a NoDeathZone trigger. While it is set, jumps use no water and
    /// PlayerDeath returns at once.
    /// </summary>
    bool isDeathBlocked = false;
    /// <summary>
    /// Keeps a second DeathCheck from starting while one is running. Every path that refills the
    /// gauge or cancels the check clears it.
    /// </summary>
    bool hasPlayedDeathChack;
    public System.Func<UniTask> onDeath;
    public System.Func<UniTask> onRespawn;
    float deathCheckCounter = 0f;
    /// <summary>
    /// Created in Start and replaced on each StopDeathCheckTask, so tokens handed out earlier stay
    /// cancelled.
    /// </summary>
    CancellationTokenSource death_cts;
    // Rigidbody2D
    [SerializeField]
    Rigidbody2D rb;
    [SerializeField, Header("物理関係")]
    Vector2 centerOfMass = new Vector2(0.01f, -0.292f);
    /// <summary>
    /// 1,000,000 ms is about 16 minutes 40 seconds; ProhibitOperation's automatic release waits
    /// this long.
    /// </summary>
    int cancelProhibitDuration = 1000000;
    public PlayerWaterGage PlayerWaterGage
    {
        get => playerWaterGage;
        set { playerWaterGage = value; }
    }
    public int TotalJumpCount
    {
        get => totalJumpCount;
        set { totalJumpCount = value; }
    }
    /// <summary>
    /// The setter raises OnLandStateChanged only when the value really changes. Awake uses that
    /// event to keep the mover's and faller's IsLand equal to this one.
    /// </summary>
    public bool IsLand
    {
        get { return isLand; }
        set
        {
            if (isLand != value)
            {
                isLand = value;
                OnLandStateChanged?.Invoke(isLand); // 必要に応じて呼び出し
            }
        }
    }
    public float PlayerRbVelocityX()
    {
        return rb.linearVelocityX;
    }
    public float PlayerRbVelocityY()
    {
        return rb.linearVelocityY;
    }
    /// <summary>
    /// Also copied to the mover, so movement knows when the player is in water.
    /// </summary>
    public bool IsAbsorbingWater
    {
        get => isAbsorbingWater;
        set
        {
            isAbsorbingWater = value;
            playerMover.IsAbsorbingWater = value;
        }
    }
    public bool IsDeath
    {
        get => isDeath;
    }

    public int TotalWaterRecoverCounts
    {
        get => playerWaterGage.TotalWaterRecoverCounts;
        set
        {
            playerWaterGage.TotalWaterRecoverCounts = value;
        }
    }
    public int TotalOnTrampolineCounts
    {
        get => playerLineTrampoline.TotalOnTrampolineCounts;
        set
        {
            playerLineTrampoline.TotalOnTrampolineCounts = value;
        }
    }
    public bool HasFiveJump
    {
        get => playerJumper.HasFiveJump;
        set
        {
            playerJumper.HasFiveJump = value;
        }
    }
    public void SetIsHardModeForCheat(bool isHardMode)
    {
        cheatPlayerController.IsHardMode = isHardMode;
    }
    /// <summary>
    /// Registers handlers only. The Rigidbody2D reference is handed out later, in Start.
    /// </summary>
    void Awake()
    {
        rb.centerOfMass = centerOfMass;
        OnLandStateChanged += isLand =>
        {
            playerMover.IsLand = isLand;
            playerFaller.IsLand = isLand;
        };


        playerWaterGage.onWaterGageChanged +=
        value =>
        {
            _onWaterGageChanged?.Invoke(value);
        };

        playerJumper.onJumped += JumpManage;
        // Water use is ignored while isDeathBlocked is set, so the gauge cannot drain inside a
        // NoDeathZone.
        playerJumper.onUsedWater += water =>
        {
            if (isDeathBlocked) return;
            playerWaterGage.HasUsedWater(water);
        };

        playerJumper._OnWaterParticleSpawned += playerSoundMaker.MakeSplashSound;
        playerJumper.PlayerWaterGage = playerWaterGage;
        playerJumper.onDeathNotification += PlayerDeath;
        playerJumper.onJumpCounted += ChangePlayerSprite;
        playerLineTrampoline.onSetCanJump += ChangeJumpPossibility;
        playerLineTrampoline.onLand += IntoTrampoline;
        playerMover.onSwimmingSound += OnSwimmingSoundChange;
        playerMover.onJumpPossibility += possibility =>
        {
            ChangeJumpPossibility(possibility);
        };
        playerLineTrampoline.onTrampolineSound += OnTrumpolineSoundChange;
        spawnScript.OnStageLoading += (stageNum) =>
        {
            hasEnteredStages[stageNum] = true;
        };
        playerLineTrampoline.onBouncing += (float jumpPower) =>
        {
            onBouncing?.Invoke(jumpPower);
        };
        playerLineTrampoline.onTrampolineLeave += () =>
        {
            targetLine.onTrumpoline = false;
        };
        playerFaller.onFallTooLong += PlayerDeath;
        cheatPlayerController.onEnableCheatUI += EnableCheatUI;
        // A failed jump informs the gauge and then shows the X mark and plays the empty-gauge
        // sound.
        playerJumper.onJumpFailed += () =>
        {
            playerWaterGage.JumpFailed();
            PlayerJumpFailedState();
        };
    }
    void Start()
    {
        // Missing references are only logged. Execution continues, so the assignments below still
        // run.
        if (playerMover == null || playerJumper == null || spawnScript == null || playerWaterGage == null || playerFaller == null || playerSoundMaker == null || playerLineTrampoline == null)
        {
            Debug.LogError("PlayerManagerのスクリプトが正しくアタッチされていません");
        }
        playerMover.Rb = rb;
        playerJumper.Rb = rb;
        playerFaller.Rb = rb;
        playerLineTrampoline.Rb = rb;
        // Stores the rigidbody's gravity scale as it stands at Start as the trampoline's default.
        playerLineTrampoline.DefaultGravityScale = rb.gravityScale;
        playerFaller.DelayStart();
        death_cts = new CancellationTokenSource();
        playerWaterGage._Death_cts = death_cts;
        playerLineTrampoline.ChangeState(PlayerTrampolineBouncer.TpInteractionState.None);
    }
    /// <summary>
    /// The X mark is moved to the player every frame.
    /// </summary>
    void Update()
    {
        waterLostXMark.transform.position = transform.position;
    }
    //衝突イベント
    private void OnCollisionEnter2D(Collision2D other)
    {
        //プレイヤーを着地させる
        playerSoundMaker.StopFallingSound();
        // The falling sound stops even during death; everything after this line is skipped while
        // dead.
        if (isDeath) return;
        //プレイヤーが跳ねて地面で鳴き声を上げる
        playerWaterGage.StopWaterDecrease();
        // The duck sound plays only when the impact speed is above makeSoundsByMagnitude, which is
        // 15 by default.
        if (rb.linearVelocity.magnitude > makeSoundsByMagnitude)
        {
            playerSoundMaker.MakeDuckSound();
        }
        OnSwimmingSoundChange(false);
        //衝突面の法線が垂直なら
        if (other.contacts[0].normal.y > 0.9f && !isKinematic)
        {
            //カメラをブレさせる
            CameraQuake();
            // This block runs only when the first contact's normal has y above 0.9 (within about
            // 26° of flat) and the body is not kinematic. Only a big fall adds the explosion on
            // top of the camera shake.
            if (playerFaller.FallStates == PlayerFaller.FallState.BigFall)
            {
                explosionSpawner.Explosion();
                playerSoundMaker.MakeExplosionSound();
            }
            playerJumper.ResetJumpCounter();
            // A flat landing with an empty gauge, not absorbing water and no check already
            // running, starts the death countdown.
            IsLand = true;
            if (!isAbsorbingWater && playerWaterGage.WaterGageValue <= 0 && hasPlayedDeathChack == false)
            {
                //文字リセット
                DeathCheck(death_cts.Token).Forget();
            }

        }
        //地面に着地した時の処理
        if (other.contacts[0].normal.y > 0.6f && !isKinematic)
        {

            // Uses a looser threshold, y above 0.6 (about 53°). Slopes between 26° and 53°
            // therefore feed the landing confirmation but do not reset jumps or start a death
            // check.
            targetLine.OnLand();
            // Touching ground again cancels any pending un-landing from OnCollisionExit2D.
            LandCancelCheckCancel();
            // landCheck is true only if an earlier LandCheck ran its full 2 s and LandCancelCheck
            // has not cleared it. Leaving and touching down within about 2.5 s (1.5 s plus 1 s)
            // therefore completes the landing.
            if (landCheck)
            {
                CompleteLanding();

            }
            if (!hasLandChack)
            {
                LandCheck(isLand_cts.Token).Forget();
            }
        }
        //バウンド処理
        foreach (var hit in other.contacts)
        {
            // Bounding is called once per contact point, but its 20 ms cooldown lets only the
            // first one through.
            Vector3 collisionNormal = hit.normal;
            Bounding(collisionNormal, other.gameObject);
        }
    }
    //Stay(接触しているとき)
    private void OnCollisionStay2D(Collision2D other)
    {
        if (isDeath) return;
        // Also starts the death check while resting on flat ground, for example when the gauge
        // reaches zero after the landing.
        if (other.contacts[0].normal.y > 0.9f && !isKinematic)
        {
            if (!isAbsorbingWater && playerWaterGage.WaterGageValue <= 0 && hasPlayedDeathChack == false)
            {
                //文字リセット
                DeathCheck(death_cts.Token).Forget();
            }
        }
    }
    /// <summary>
    /// Landing stays true for IsLandMakeOffDuration (1.5 s) after leaving a collider, giving
    /// coyote-time style leeway. A landing meanwhile cancels the delayed write.
    /// </summary>
    private async void OnCollisionExit2D(Collision2D other)
    {
        if (isDeath) return;
        // After this 1.5 s, LandCancelCheck waits another 1 s and then clears landCheck. A new
        // landing inside either wait cancels it through LandCancelCheckCancel.
        try
        {
            await UniTask.Delay(IsLandMakeOffDuration, cancellationToken: isLandCancel_cts.Token);
        }
        catch (OperationCanceledException)
        {
            return;
        }
        IsLand = false;
        LandCancelCheck(isLandCancel_cts.Token).Forget();
    }
    //非接触イベント
    void OnTriggerEnter2D(Collider2D other)
    {
        // The tags are checked one by one rather than as exclusive cases. Only the Event branch
        // has an else.
        if (isDeath) return;
        if (other.gameObject.tag == "SaveZone")
        {
            onSaveZone?.Invoke();
        }
        if (other.gameObject.tag == "Water" && !isKinematic)
        {
            targetLine.OnLand();
            LandCancelCheckCancel();
            LandCheckCancel();
            playerJumper.ResetJumpCounter();
            // Entering water cancels any running death countdown and clears its guard, so a later
            // empty landing can start a new one.
            StopDeathCheckTask();
            hasPlayedDeathChack = false;
            IsLand = true;
            // Downward speed: a velocity of (3, -20) gives 20, which passes both thresholds and
            // plays the big splash and sound. A velocity of (0, -8) gives 8 and spawns only the
            // normal splash.
            float magnitude = -Vector3.Dot(rb.linearVelocity, Vector3.up);
            const float MAKE_SHIBUKI_SPLASH_NORMAL = 5f;
            const float MAKE_SHIBUKI_SPLASH_BIG = 15f;
            if (magnitude > MAKE_SHIBUKI_SPLASH_NORMAL)
            {
                playerSplashSpawner.landingSplashSpawn(magnitude);
            }
            if (magnitude > MAKE_SHIBUKI_SPLASH_BIG)
            {
                playerSoundMaker.MakeIntoWaterSound();
                playerSplashSpawner.landingShibukiBigSpawn(magnitude);
            }
        }
        // A NoDeathZone clears isDeath, refills the gauge to 1 and stops its drain.
        if (other.gameObject.tag == "NoDeathZone")
        {
            StopDeathCheckTask();
            hasPlayedDeathChack = false;
            isDeathBlocked = true;
            isDeath = false;
            playerWaterGage.WaterGageValue = 1f;
            playerWaterGage.StopWaterDecrease();
        }
        // The else branch runs for every trigger that is not tagged Event, water included, but
        // only while the player is not already absorbing water.
        if (other.gameObject.tag == "Event")
        {
            ProhibitOperation();
        }
        else if (!isAbsorbingWater)
        {
            playerWaterGage.StopWaterDecrease();
            //ゲージが回復してすぐに行動不能にならないように
            if (other.gameObject.tag == "Water" && !isKinematic)
            {
                //この操作によってゲージを0から吸収させる
                IsAbsorbingWater = true;
                // IsAbsorbingWater is set just before this so the refill below counts as
                // absorption. A second Water trigger entered while absorbing skips this branch.
                playerWaterGage.VolumeofWaterRises();
                const float SOUND_NECESSARY_BORDER = 0.95f;
                // The recovery sound and onWaterRecovered fire only when the gauge was below 0.95
                // on entry.
                if (playerWaterGage.WaterGageValue < SOUND_NECESSARY_BORDER)
                {
                    playerSoundMaker.MakeRecoverWaterSound();
                    onWaterRecovered?.Invoke();
                }
            }
        }
    }
    private async void OnTriggerExit2D(Collider2D other)
    {
        // Handled before the isDeath return, so leaving the zone clears the block even during
        // death.
        if (other.gameObject.tag == "NoDeathZone")
        {
            isDeathBlocked = false;
        }
        if (isDeath) return;
        if (other == null) return;
        if (other.gameObject.tag != "Water") return;
        // This delay takes no token, so it always finishes. The player stays absorbing and landed
        // for 1500 ms after leaving water.
        await UniTask.Delay(IsLandMakeOffDuration);
        IsAbsorbingWater = false;
        IsLand = false;
        LandCancelCheck(isLandCancel_cts.Token).Forget();

    }

    /// <summary>
    /// The cooldown starts whether or not a bounce happens. The impulse is applied only inside the
    /// post-jump window, and a normal of (0,1) gives an upward impulse of boundingPower (3).
    /// </summary>
    private void Bounding(Vector3 normal, GameObject _otherObj = null)
    {

        if (!hasPlayedBounding)
        {
            StartBoundingCooldown();
            normal = normal.normalized;
            if (canBounding)
            {
                //バウンド中(地面に変換された瞬間のみ
                rb.AddForce(normal * boundingPower, ForceMode2D.Impulse);
            }
        }

    }
    async void StartBoundingCooldown()
    {
        hasPlayedBounding = true;
        await UniTask.Delay(20);
        hasPlayedBounding = false;
    }
    /// <summary>
    /// A jump cancels the pending landing confirmation and clears landCheck, which also disables
    /// cheat activation. jumpCounter 0 tells the target line this is the first jump.
    /// </summary>
    void JumpManage(int jumpCounter)
    {
        LandCheckCancel();
        BoundingJumpManage();
        CountTotalJump();
        OnSwimmingSoundChange(false);
        playerSoundMaker.MakeSplashSound();
        playerSoundMaker.MakeDuckSound();
        playerFaller.DragChanger(false);
        targetLine.OnJump(jumpCounter == 0);
    }
    /// <summary>
    /// The window opens 10 ms after the jump and closes 1200 ms later. Each jump starts its own
    /// timer, so an earlier jump's timer can close the window during a later jump's window.
    /// </summary>
    async void BoundingJumpManage()
    {
        await UniTask.Delay(10);
        canBounding = true;
        await UniTask.Delay(boundingDuration);
        canBounding = false;
    }
    /// <summary>
    /// The total is synced on every jump. Once a threshold (100, 500, 3000) is passed, its unlock
    /// call repeats on each later jump.
    /// </summary>
    void CountTotalJump()
    {
        //ジャンプしたタイミングでのジャンプ回数＝実質ジャンプ回数
        totalJumpCount++;
        //実績管理
        if (AchievementManager.Instance != null)
        {
            //〇回ジャンプ実績
            AchievementManager.Instance.SyncAndSaveStat(Venom.Achievement.SteamStatID.STAT_TOTAL_JUMP_COUNTER, totalJumpCount);
            if (totalJumpCount >= 100) AchievementManager.Instance.TryUnlockAndSaveAchievement(Venom.Achievement.SteamAchievementID.TOTAL_JUMP_100);
            if (totalJumpCount >= 500) AchievementManager.Instance.TryUnlockAndSaveAchievement(Venom.Achievement.SteamAchievementID.TOTAL_JUMP_1000);
            if (totalJumpCount >= 3000) AchievementManager.Instance.TryUnlockAndSaveAchievement(Venom.Achievement.SteamAchievementID.TOTAL_JUMP_10000);
        }
    }
    /// <summary>
    /// Counts up only while the gauge stays at or below zero. A refill, a token cancel or reaching
    /// deathCheckDuration (4 s of frame time) ends the loop. Only reaching deathCheckDuration falls
    /// through to PlayerDeath; a refill ends the check so a later empty landing starts a new one.
    /// PlayerDeath itself returns early while isDeathBlocked is set.
    /// </summary>
    async UniTask DeathCheck(CancellationToken token)
    {
        // Cheat mode is blocked as soon as the countdown starts. StopDeathCheckTask lifts that
        // block.
        ProhibitCheatModeOnStage();
        hasPlayedDeathChack = true;
        deathCheckCounter = 0;
        try
        {
            while (!token.IsCancellationRequested && playerWaterGage.WaterGageValue <= 0 && deathCheckCounter < deathCheckDuration)
            {
                deathCheckCounter += Time.deltaTime;
                await UniTask.Yield(token);
            }
        }
        catch (OperationCanceledException)
        {
            return;
        }
        // The loop ended by timeout or refill. A gauge above 0 means a refill, so death is
        // skipped.
        if (playerWaterGage.WaterGageValue > 0)
        {
            hasPlayedDeathChack = false;
            return;
        }
        PlayerDeath();
    }
    /// <summary>
    /// Guarded against re-entry by isDeath. Input stays blocked from the start until the end of the
    /// second 2000 ms wait, unless ProhibitOperation's own timer releases it first.
    /// </summary>
    async void PlayerDeath()
    {
        if (isDeath) return;
        if (isDeathBlocked) return;
        LandCheckCancel();
        StopDeathCheckTask();
        isDeath = true;
        ProhibitOperation();
        PlayerJumpFailedState();
        await onDeath();
        onFadeOut?.Invoke();
        onBGMStopped?.Invoke();
        await UniTask.Delay(diedWaitMilliSeconds / 2);
        // The respawn index returned here is passed to onBGMreStarted at the end.
        int respawnNum = spawnScript.RespawnPlayer();
        // ゲージを満タンに設定
        this.PlayerWaterGage.WaterGageValue = 1f;
        isDeath = false;
        hasPlayedDeathChack = false;
        waterLostXMark.enabled = false;
        waterLostXMark.gameObject.SetActive(false);
        onRespawn().Forget();
        await UniTask.Delay(diedWaitMilliSeconds / 2);
        cheatPlayerController.CancelProhibitCheatModeOnStage();
        onBGMreStarted?.Invoke(respawnNum);
        playerJumper.CancelProhibitJump();
        playerMover.CancelProhibitMove();
    }
    /// <summary>
    /// Cancelling also lifts the cheat-mode block and hides the X mark. The source is recreated
    /// because a cancelled one cannot start a new check.
    /// </summary>
    public void StopDeathCheckTask()
    {
        cheatPlayerController.CancelProhibitCheatModeOnStage();
        CancelPlayerJumpFailedState();
        death_cts.Cancel();
        death_cts.Dispose();
        death_cts = new CancellationTokenSource();
    }
    /// <summary>
    /// Halves the linear velocity and divides the angular velocity by three: (6, -4) becomes (3,
    /// -2), and 90°/s becomes 30°/s.
    /// </summary>
    public void DecreaseMomentum()
    {
        //小さくなる速度
        int priorMagnitude = 2;
        //小さくなる角速度
        int angularVelocityMagnitude = 3;
        rb.linearVelocity /= priorMagnitude;
        rb.angularVelocity /= angularVelocityMagnitude;
    }
    /// <summary>
    /// Control comes back automatically after cancelProhibitDuration, or earlier through
    /// UnprohibitOperation. That release does not call ControlAllowActivation again.
    /// </summary>
    public void ProhibitOperation()
    {
        playerJumper.ProhibitJump();
        playerMover.ProhibitMove();
        cheatPlayerController.ControlAllowActivation(false);
        CancelProhibitOperation().Forget();
    }
    public void UnprohibitOperation()
    {
        playerJumper.CancelProhibitJump();
        playerMover.CancelProhibitMove();
    }
    async UniTask CancelProhibitOperation()
    {
        await UniTask.Delay(cancelProhibitDuration);
        UnprohibitOperation();
    }
    /// <summary>
    /// true brings jumping back for the ending choice, clears the failed-jump state and respawns
    /// water recovery. false blocks jumping and puts the mover into ending-selection mode.
    /// </summary>
    public void ControlAvailableJumpOnEnding(bool isEnable)
    {
        if (isEnable)
        {
            playerJumper.SetJumpActiveOnEndingSelect(true);
            playerWaterGage.CancelJumpFailed();
            CancelPlayerJumpFailedState();
            playerWaterGage.WaterRecoverSpawnEnding();
            playerJumper.ending = true;
        }
        else
        {
            playerJumper.SetJumpActiveOnEndingSelect(false);
            playerMover.InEndingSelection = true;
        }
    }
    /// <summary>
    /// While cheat mode is active, the player is kinematic and input-blocked, and the target line
    /// is hidden.
    /// </summary>
    public void SetCheatModeState(bool isActive)
    {
        if(isActive)
        {
            ProhibitOperation();
            BeKinematicPlayer(true);
            targetLine.ActivateTargetLine(false);
        }
        else
        {
            UnprohibitOperation();
            BeKinematicPlayer(false);
            targetLine.ActivateTargetLine(true);
        }
    }
    /// <summary>
    /// Entering kinematic mode zeroes the velocity, so the body resumes at rest when made dynamic
    /// again. isKinematic also makes the collision and water handlers skip landing logic.
    /// </summary>
    void BeKinematicPlayer(bool isEnable)
    {
        if(isEnable)
        {
            rb.bodyType = RigidbodyType2D.Kinematic;
            rb.linearVelocity = Vector2.zero;
            rb.angularVelocity = 0;
            isKinematic = true;
        }
        else
        {
            rb.bodyType = RigidbodyType2D.Dynamic;
            isKinematic = false;
        }
    }
    void ChangePlayerSprite(int jumpCount)
    {
        playerAnimater.ChangePlayerImage(jumpCount);
    }
    public void WatarRecoverByBallon(float recoverRate)
    {
        hasPlayedDeathChack = false;
        StopDeathCheckTask();
        playerWaterGage.WatarRecoverByBallon(recoverRate);
        playerSoundMaker.MakeRecoverWaterSound();
    }
    /// <summary>
    /// Waits 50 ms, then freezes the body as Static for 200 ms on a middle fall or 400 ms on a big
    /// fall; any other state gives 0 ms. The velocities are saved before the freeze and written
    /// back afterwards so motion carries on.
    /// </summary>
    private async UniTaskVoid HitStop(PlayerFaller.FallState fallState)
    {
        int nowFallDuration = 0;

        switch (fallState)
        {
            case PlayerFaller.FallState.MiddleFall:
                nowFallDuration = middleHitStopDuration;
                break;
            case PlayerFaller.FallState.BigFall:
                nowFallDuration = bigHitStopDuration;
                break;
        }

        isHitStopActive = true; // HitStopを開始するフラグを立てる
        await UniTask.Delay(motionHitStopDelay); // 指定された時間停止

        storedVelocity = rb.linearVelocity;
        storedAngularVelocity = rb.angularVelocity;
        rb.bodyType = RigidbodyType2D.Static; // 一時的に停止
        await UniTask.Delay(nowFallDuration); // 停止時間を維持
        rb.bodyType = RigidbodyType2D.Dynamic; // 再開
        rb.linearVelocity = storedVelocity;
        rb.angularVelocity = storedAngularVelocity;

        isHitStopActive = false;

    }
    /// <summary>
    /// Makes the body Static after the wait. Nothing in this method restores it.
    /// </summary>
    public async UniTask StopPlayer(int waitMiliDuration)
    {
        await UniTask.Delay(waitMiliDuration);
        rb.bodyType = RigidbodyType2D.Static;
    }
    /// <summary>
    /// Small falls, no fall and kinematic mode give no shake. A new hit stop does not start while
    /// one is running.
    /// </summary>
    private void CameraQuake()
    {
        if (playerFaller.FallStates == PlayerFaller.FallState.None || playerFaller.FallStates == PlayerFaller.FallState.SmallFall || isKinematic) return;
        onCameraQuaked?.Invoke(playerFaller.FallStates);
        if (!isHitStopActive)
        {
            HitStop(playerFaller.FallStates).Forget();
        }
    }
    /// <summary>
    /// false blocks jumping for 800 ms, then lifts the block. A delay already pending still lifts
    /// the block even if true or false arrives again in the meantime.
    /// </summary>
    public async void ChangeJumpPossibility(bool possibility)
    {
        if (possibility)
        {
            playerJumper.CancelProhibitJump();
        }
        else
        {
            playerJumper.ProhibitJump();
            await UniTask.Delay(cancelProhibitJumpDuration);
            playerJumper.CancelProhibitJump();
        }
    }
    /// <summary>
    /// A trampoline landing completes at once instead of waiting for the 2 s LandCheck.
    /// </summary>
    private void IntoTrampoline()
    {
        LandCheckCancel();
        LandCancelCheckCancel();
        CompleteLanding();
        targetLine.onTrumpoline = true;
        if (!isAbsorbingWater && playerWaterGage.WaterGageValue <= 0 && hasPlayedDeathChack == false)
        {
            //文字リセット
            DeathCheck(death_cts.Token).Forget();
        }
    }
    private void OnSwimmingSoundChange(bool nowSwimming)
    {
        if (nowSwimming)
        {
            playerSoundMaker.MakeSwimmngSound();
        }
        else
        {
            playerSoundMaker.StopSwimmngSound();
        }
    }
    void OnTrumpolineSoundChange(PlayerTrampolineBouncer.TpInteractionState tpInteractionStates)
    {
        switch (tpInteractionStates)
        {
            case PlayerTrampolineBouncer.TpInteractionState.Charging:
                playerSoundMaker.MakeTrumpolineCharging();
                break;
            case PlayerTrampolineBouncer.TpInteractionState.Bouncing:
                playerSoundMaker.MakeTrumpolineJump();
                break;
            case PlayerTrampolineBouncer.TpInteractionState.None:
                playerSoundMaker.StopTrumpolineSound();
                break;
        }
    }
    /// <summary>
    /// Waits 2 s of scaled time in the Update loop. Only a jump, water entry, trampoline landing or
    /// LandCancelCheck stops it from setting landCheck.
    /// </summary>
    async UniTask LandCheck(CancellationToken token)
    {
        hasLandChack = true;
        float landCheckDuration = 2f;
        if (token.IsCancellationRequested) return;
        try
        {
            await UniTask.Delay(TimeSpan.FromSeconds(landCheckDuration), false, PlayerLoopTiming.Update, token);
        }
        catch (OperationCanceledException)
        {
            return;
        }
        hasLandChack = false;
        landCheck = true;
    }
    /// <summary>
    /// Runs only after an exit's 1500 ms delay. If not cancelled within 1 s, it clears the
    /// confirmed landing.
    /// </summary>
    async UniTask LandCancelCheck(CancellationToken token)
    {
        float landCancelCheckDuration = 1f;
        try
        {
            await UniTask.Delay(TimeSpan.FromSeconds(landCancelCheckDuration), false, PlayerLoopTiming.Update, token);
        }
        catch (OperationCanceledException)
        {
            return;
        }
        LandCheckCancel();
    }
    /// <summary>
    /// Clearing the landing also turns off cheat activation, so cheats can only be activated while
    /// a landing is confirmed.
    /// </summary>
    void LandCheckCancel()
    {
        landCheck = false;
        hasLandChack = false;
        isLand_cts.Cancel();
        isLand_cts.Dispose();
        cheatPlayerController.EnableCheatActivate(false);
        isLand_cts = new CancellationTokenSource();
    }
    void LandCancelCheckCancel()
    {
        isLandCancel_cts.Cancel();
        isLandCancel_cts.Dispose();
        isLandCancel_cts = new CancellationTokenSource();

    }
    /// <summary>
    /// Resets the jump counter and fall state. Cheat activation is enabled only when the player is
    /// not on a trampoline.
    /// </summary>
    public void CompleteLanding()
    {
        IsLand = true;
        playerFaller.LandOn();
        playerJumper.ResetJumpCounter();
        if (playerLineTrampoline.IsInTrampoline)
        {
            return;
        }
        cheatPlayerController.EnableCheatActivate(true);
    }
    /// <summary>
    /// Hides the sprite and makes the body kinematic with input blocked. CancelPlayerErase reverses
    /// all three.
    /// </summary>
    public void PlayerErase()
    {
        ProhibitOperation();
        rb.bodyType = RigidbodyType2D.Kinematic;
        GetComponent<SpriteRenderer>().enabled = false;
    }
    public void CancelPlayerErase()
    {
        UnprohibitOperation();
        rb.bodyType = RigidbodyType2D.Dynamic;
        GetComponent<SpriteRenderer>().enabled = true;
    }
    void EnableCheatUI(Transform playerTransform)
    {
        onEnableCheatUI?.Invoke(playerTransform);
    }
    public void EraseTargetLine()
    {
        targetLine.ActivateTargetLine(false);
    }
    /// <summary>
    /// The X mark stays visible until CancelPlayerJumpFailedState runs, either directly or through
    /// StopDeathCheckTask.
    /// </summary>
    void PlayerJumpFailedState()
    {
        playerSoundMaker.MakeWaterGageEmptySound();
        waterLostXMark.gameObject.SetActive(true);
        waterLostXMark.enabled = true;
    }
    void CancelPlayerJumpFailedState()
    {
        waterLostXMark.enabled = false;
        waterLostXMark.gameObject.SetActive(false);
    }
    public void ProhibitCheatModeOnStage()
    {
        cheatPlayerController.ProhibitCheatModeOnStage();
    }
    public void EraseSprite()
    {
        this.GetComponent<SpriteRenderer>().enabled = false;
    }

    #region アクション
    public System.Action<PlayerFaller.FallState> onCameraQuaked;
    /// <summary>
    /// Hold the body's motion during HitStop's Static freeze so it can be restored.
    /// </summary>
    Vector2 storedVelocity;
    float storedAngularVelocity;
    int middleHitStopDuration = 200;
    int bigHitStopDuration = 400;
    bool isHitStopActive = false;
    const int motionHitStopDelay = 50;
    [SerializeField]
    float makeSoundsByMagnitude = 15f;
    public System.Action<Transform> onEnableCheatUI;
    int cancelProhibitJumpDuration = 800;
    #endregion
    public System.Action<bool> onCameraChanged;
    public System.Action onFadeOut;
    public System.Action onFadeIn;
    public System.Action<float> onBouncing;
    public System.Action onBGMStopped;
    public System.Action<int> onBGMreStarted;
    public System.Action onSaveZone;
    /// <summary>
    /// Set only by BeKinematicPlayer. When true, the collision and trigger handlers skip landing,
    /// water and camera-shake handling.
    /// </summary>
    public bool isKinematic = false;
}
