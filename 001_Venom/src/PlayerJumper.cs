/*
 * Drives the player's limited multi-jump. OnJump accepts a performed press when jumping is not
 * prohibited, water remains and fewer than five jumps are used. Jump then applies force and torque
 * from per-jump tables, reports water use, spawns a splash, advances the counter and plays a
 * cooldown before clearing jumping. A refused press raises onJumpFailed, and also
 * onDeathNotification when no jump has been used yet. ResetJumpCounter restarts the sequence.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerJumper : MonoBehaviour
{
    private Rigidbody2D rb;
    public Rigidbody2D Rb { get => rb; set => rb = value; }
    [SerializeField]
    private SpriteRenderer spriteRenderer;

    private bool canJump;

    /// <summary>
    /// These tables and jumpWaverPowerValues are read at index jumpCounter before it is
    /// incremented, so each needs maxJumpCounter entries; the first jump uses index 0.
    /// </summary>
    private float[] jumpPowerValues = new float[] { 13f, 13f, 13f, 14f, 17f };
    private float[] jumpFuelValues = new float[] { 0.011f, 0.026f, 0.08f, 0.23f, 1f };
    private int jumpCounter;
    private int maxJumpCounter = 5;
    private float jumpCorrectionValue = 40;
    private float[] jumpWaverPowerValues = new float[] { 0, 1.2f, 4f, 6f, 11f };
    private float jumpWaverRandomRangeValue = 10f;

    [SerializeField]
    [Header("テスト機能関連")]
    private bool minusAccelerateonJump = true;
    [SerializeField]
    private bool stopMoveonJumping = true;
    private float minusAccelerateonJumpPowerPercent = 0.1f;
    private int changingCooldownSpriteDuration = 200;
    public Action<int> onJumped;
    public Action<float> onUsedWater;
    private PlayerWaterGage playerWaterGage;
    public PlayerWaterGage PlayerWaterGage { get => playerWaterGage; set => playerWaterGage = value; }
    [SerializeField]
    private WaterGageView waterGageView;

    [SerializeField]
    [Header("SplashSpawner関連")]
    private PlayerSplashSpawner playerSplashSpawner;
    public PlayerSplashSpawner PlayerSplashSpawner { get => playerSplashSpawner; set => playerSplashSpawner = value; }
    public Action _OnWaterParticleSpawned;

    [SerializeField]
    private ParticleSystem cooldownEffectPrefab;
    [SerializeField]
    private SpriteRenderer cooldownSpriteRenderer;
    /// <summary>
    /// プレイヤーがジャンプすると+1される
    /// </summary>
    public Action<int> onJumpCounted;
    /// <summary>
    /// ジャンプパワーを取得
    /// </summary>
    public float NowJumpPower { get => jumpCounter < maxJumpCounter ? jumpPowerValues[jumpCounter] : 0; }

    [Header("Input Action Asset")]
    [SerializeField]
    private InputActionAsset inputActionAsset;
    [SerializeField]
    private int minInputDuration;
    public int JumpCounter { get => jumpCounter; set => jumpCounter = value; }

    private bool prohibitedJump = false;
    public float hasJumpedTime = 0;
    public bool jumping;
    private bool isProhibitedJumpOnEndingSelect;
    public Action onDeathNotification;
    public Action onJumpFailed;
    public bool ending;// エンディング画面を判定する

    //　実績取得判定を行う
    private bool hasFiveJump;
    public bool HasFiveJump { get => hasFiveJump; set => hasFiveJump = value; }

    private void Awake()
    {
        // The += adds whatever delegate _OnWaterParticleSpawned holds at Awake. Handlers assigned
        // to that field later are not forwarded, and a null field subscribes nothing.
        this.PlayerSplashSpawner.OnWaterParticleSpawned += _OnWaterParticleSpawned; ;
        // jumpCounter is still 0 this early, so this call returns at once without touching
        // waterGageView.
        ResetJumpCounter();
        canJump = true;
        ending = false;
    }

    private void Start()
    {
        var jumpInputAction = inputActionAsset.FindAction("Jump");
    }

    /// <summary>
    /// ジャンプ処理
    /// </summary>
    private async void Jump()
    {
        // hasJumpedTime restarts here, and FixedUpdate grows it while jumping stays true.
        hasJumpedTime = 0;
        jumping = true;

        // 1, ジャンプカウントを数える
        onJumped?.Invoke(jumpCounter);

        // 2, 力を与える
        Rb.AddRelativeForce(Vector3.left * jumpPowerValues[jumpCounter] * jumpCorrectionValue);

        // 3, 変動をかける
        if (minusAccelerateonJump)
        {
            // The push just before this is the jumpPowerValues entry times 40 along the body's
            // local left, for example 520 on the first jump and 680 on the fifth. This torque then
            // removes 10% of the current spin (angularVelocity times inertia).
            Rb.AddTorque(-Rb.angularVelocity * Rb.inertia * minusAccelerateonJumpPowerPercent);
        }
        stopMoveonJumping = true;

        // 4, 水ゲージ減算
        onUsedWater?.Invoke(jumpFuelValues[jumpCounter]);

        // 5, 回転をさせる
        Rb.AddTorque(jumpWaverPowerValues[jumpCounter] * UnityEngine.Random.Range(-jumpWaverRandomRangeValue, jumpWaverRandomRangeValue));

        // ジャンプによるスプラッシュ演出の生成
        playerSplashSpawner.Splash();
        // The random torque just before this is the jumpWaverPowerValues entry times a value in
        // [-10, 10], so the first jump adds no spin and the fifth adds up to ±110.
        this.PlayerWaterGage.StopWaterDecrease();
        // 6, 次回ジャンプ時用にjumpCounterを更新
        jumpCounter++;
        // Only the fifth jump of a sequence reaches this branch, and it records and unlocks the
        // five-jump achievement. OnJump then refuses further jumps until ResetJumpCounter.
        if (jumpCounter >= 5)
        {
            hasFiveJump = true;
            AchievementManager.Instance.SetHasFiveJump(hasFiveJump);
            AchievementManager.Instance.TryUnlockAndSaveAchievement(Venom.Achievement.SteamAchievementID.FIVEJUMP);
        }
        waterGageView.UpdateJumpCountView(jumpCounter);
        waterGageView.Shake();
        onJumpCounted?.Invoke(jumpCounter);

        try
        {

            // minInputDuration is in milliseconds. During the ending the method returns here,
            // skipping the cooldown effect and leaving jumping unchanged.
            await UniTask.Delay(minInputDuration, cancellationToken: this.GetCancellationTokenOnDestroy());
            if (ending)
            {
                return;
            }
            await PlayCooldownEffect(this.GetCancellationTokenOnDestroy());
            jumping = false;
        }
        catch (OperationCanceledException)
        {
            // Destroying this object cancels either wait, and jumping is still cleared.
            jumping = false;
        }
    }

    public void ResetJumpCounter()
    {
        // プレイヤーが初期値だったら処理しない
        if (jumpCounter == 0)
        {
            return;
        }
        jumpCounter = 0;
        // Listeners receive 1 here, the same value Jump reports after the first jump, while
        // waterGageView is given the actual count of 0.
        onJumpCounted?.Invoke(1);
        waterGageView.UpdateJumpCountView(jumpCounter);
    }

    private void FixedUpdate()
    {
        if (jumping)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this grows by one
            // physics step per tick.
            hasJumpedTime += Time.deltaTime;
        }
    }

    public void OnJump(InputAction.CallbackContext context)
    {
        if (context.performed && !prohibitedJump)
        {
            jumping = true;
            // Needs water above 0, canJump and a counter below 5. For example, with a counter of 5
            // the press falls through to onJumpFailed.
            if (this.PlayerWaterGage.WaterGageValue > 0 && canJump && jumpCounter < maxJumpCounter)
            {
                Jump();
                return;
            }

            onJumpFailed?.Invoke();

            // ジャンプの回数が0回&水残量0で入力しても死亡判定
            if (jumpCounter == 0)
            {
                onDeathNotification?.Invoke();
                return;
            }
        }
        else
        {
            // A blocked press during ending select reports failure once, on its performed phase.
            if (isProhibitedJumpOnEndingSelect && context.performed)
            {
                onJumpFailed?.Invoke();
                return;
            }
        }
    }

    private async UniTask PlayCooldownEffect(CancellationToken cancellationToken)
    {
        ParticleSystem _particleSystem = Instantiate(cooldownEffectPrefab, transform.position, Quaternion.identity);
        _particleSystem.Play();
        Destroy(_particleSystem.gameObject, 0.5f);
        cooldownSpriteRenderer.enabled = true;
        // If the token is cancelled during this wait, the line that hides the cooldown sprite is
        // skipped and the sprite stays shown.
        await UniTask.Delay(changingCooldownSpriteDuration, cancellationToken: cancellationToken);
        cooldownSpriteRenderer.enabled = false;
    }

    public void ProhibitJump()
    {
        prohibitedJump = true;
    }

    public void CancelProhibitJump()
    {
        prohibitedJump = false;
    }

    /// <summary>
    /// Sets both the ending-select flag and the general prohibition. While jumping is blocked,
    /// OnJump takes its else branch, and a performed press only raises onJumpFailed.
    /// </summary>
    public void SetJumpActiveOnEndingSelect(bool canJump)
    {
        if (canJump)
        {
            isProhibitedJumpOnEndingSelect = false;
            CancelProhibitJump();
        }
        else
        {
            isProhibitedJumpOnEndingSelect = true;
            ProhibitJump();
        }
    }
}
