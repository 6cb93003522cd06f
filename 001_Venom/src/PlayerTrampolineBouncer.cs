/*
 * Runs the player's trampoline contact as a state machine with the states None, Charging, Bouncing
 * and CoolDown. OnTrampolineEnter copies the trampoline's settings and enters Charging. Charging
 * turns off gravity and, each frame, adds a spring-like acceleration along the trampoline's up
 * axis plus a fixed sideways one, both tuned so the charge lasts about 1.5 seconds. Bouncing stops
 * the player, waits, and launches along the trampoline normal. CoolDown releases the trampoline
 * and returns to None after a delay. Callbacks report sound, jump ability, landing, bouncing and
 * leaving, and each bounce raises an achievement counter.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using Venom.Achievement;

public class PlayerTrampolineBouncer : MonoBehaviour
{
    [Header("Trampoline Settings")]
    [SerializeField] private float bounceCooldown = 0.3f;
    /// <summary>
    /// Seconds between zeroing the velocity and applying the launch force.
    /// </summary>
    private float bounceWaitTime = 0.2f;
    /// <summary>
    /// Defaults only; SetTrampolineImformation overwrites both on each entry.
    /// </summary>
    private float maxJumpPower = 500;
    private float minJumpPower = 100;
    /// <summary>
    /// Target charge duration that CalculateAcceleration tunes the spring acceleration toward.
    /// </summary>
    const float maxChargeTime = 1.5f;
    [Header("Achievement Settings")]
    [SerializeField] private int totalOnTrampolineCounts;

    private Rigidbody2D rb;

    /// <summary>
    /// Set by OnTrampolineEnter and cleared by ResetTrampoline, which runs on entering CoolDown or
    /// None; IsInTrampoline reads it.
    /// </summary>
    private ITrampoline nowLineTrampoline;
    private Transform trampolineTransform;
    private float minTrampolineY;
    private float maxTrampolineY;
    private float maxDisplacement;
    private Vector3 colliderCenterTopPoint;
    private float upYBoundary;
    private float halfWidth;

    /// <summary>
    /// Set through DefaultGravityScale before use: None and Bouncing restore it, and the charge
    /// gravity is scaled from it.
    /// </summary>
    private float defaultGravityScale;
    private float adjustedGravityScale;
    
    /// <summary>
    /// Charging sets this to maxJumpPower each frame and ResetTrampoline zeroes it, so the launch
    /// uses the trampoline's maximum.
    /// </summary>
    private float bouncePower = 0f;
    
    /// <summary>
    /// Charge duration predicted by CalculateAcceleration; Charging ends after this many seconds,
    /// and CalculateAccelerationX solves against it.
    /// </summary>
    private float chargeTime;

    private float stringAcceleration;
    private float xAcceleration;
    
    private Vector3 chargeFirstPosition;

    public System.Action<bool> onSetCanJump;
    public System.Action onLand;
    public System.Action<TpInteractionState> onTrampolineSound;
    public System.Action<float> onBouncing;
    public System.Action onTrampolineLeave;
    
    private TpInteractionState tpInteractionState = TpInteractionState.None;
    

    public enum TpInteractionState
    {
        None,
        Charging,
        Bouncing,
        CoolDown
    }
    
    public float DefaultGravityScale{set => defaultGravityScale = value;}
    public int TotalOnTrampolineCounts { get => totalOnTrampolineCounts; set => totalOnTrampolineCounts = value; }

    /// <summary>
    /// rb is used directly throughout, so it must be assigned before entering a trampoline.
    /// </summary>
    public Rigidbody2D Rb { private get => rb; set => rb = value; }

    public bool IsInTrampoline => nowLineTrampoline != null;

    public void OnTrampolineEnter(ITrampoline trampoline)
    {
        // Entering while already Charging replaces the trampoline and its settings, but
        // ChangeState ignores the same state, so the charge does not restart.
        nowLineTrampoline = trampoline;
        SetTrampolineImformation();
        ChangeState(TpInteractionState.Charging);
    }

    void SetTrampolineImformation()
    {
        trampolineTransform = nowLineTrampoline.TrampolineTransform;
        maxJumpPower = nowLineTrampoline.MaxJumpPower;
        minJumpPower = nowLineTrampoline.MinJumpPower;
        minTrampolineY = nowLineTrampoline.MinTrampolineY;
        maxTrampolineY = nowLineTrampoline.MaxTrampolineY;
        maxDisplacement = nowLineTrampoline.MaxDisplacement;
        colliderCenterTopPoint = nowLineTrampoline.ColliderCenterTopPoint;
        upYBoundary = nowLineTrampoline.UpYBoundary;
        halfWidth = nowLineTrampoline.HalfWidth;
    }

    public void ChangeState(TpInteractionState newState)
    {
        // A request for the current state is ignored, so each state's entry actions run once per
        // transition.
        if (newState == tpInteractionState) return;

        tpInteractionState = newState;

        EnterState(newState);
    }

    private void EnterState(TpInteractionState state)
    {
        switch (state)
        {
            case TpInteractionState.None:
                HandleNoneState();
                break;
            
            case TpInteractionState.Charging:
                StartCharging();
                break;
            
            case TpInteractionState.Bouncing:
                BouncePlayer().Forget();
                break;

            case TpInteractionState.CoolDown:
                ResetTrampoline();
                // ResetTrampoline runs first, so the trampoline is released when the cooldown
                // starts, not when it ends.
                StartCoolDown().Forget();
                break;
        }
    }

    private void HandleNoneState()
    {
        this.onTrampolineSound?.Invoke(TpInteractionState.None);
        this.onSetCanJump?.Invoke(true);
        this.onTrampolineLeave?.Invoke();
        ResetTrampoline();
        // After CoolDown, ResetTrampoline finds no trampoline left and only zeroes bouncePower.
        rb.gravityScale = defaultGravityScale;
    }

    private void StartCharging()
    {
        //SE
        this.onTrampolineSound?.Invoke(TpInteractionState.Charging);
        
        //一旦重力なくして物理挙動
        rb.gravityScale = 0f;
        
        //ジャンプを無効化
        this.onSetCanJump?.Invoke(false);
        
        //ジャンプチャージ時の抗力を計算
        SetChargeInformation();
        
        // onLand fires only after the charge settings have been computed.
        this.onLand?.Invoke();
        
        Charging().Forget();
    }

    void SetChargeInformation()
    {
        //入射速度を求める
        Vector2 incidenceVelocity = trampolineTransform.InverseTransformDirection(rb.linearVelocity);//相対座標での速度
        Vector2 projectDir = trampolineTransform.right.normalized;
        
        // The velocity is in the trampoline's local axes; incidenceVelY is positive when the
        // player moves down into it.
        float incidenceVelY = -Vector3.Dot(incidenceVelocity, Vector3.up);//正なら速度は下向きの成分をもつ ウニの座標
        float incidenceVelX = Vector3.Dot(incidenceVelocity, Vector3.right);
        
        //入射する速度の大きさによって重力加速度を調整し、最後までその正負の重力を使用するようにする
        if (incidenceVelY < 12)//上向きに12より大きな初速かつ上向きの重力―ただし、一定以上の重力にはならない
        {
            // With a default scale of 1: entering at 8 gives 2, at 15 gives 1, and at 25 gives
            // 0.5. A slow entry doubles gravity and a fast one halves it.
            adjustedGravityScale = defaultGravityScale * 2;
        }
        else if (incidenceVelY < 20)//下向きの場合だと20未満の時の重力はdefaultと同じ
        {
            adjustedGravityScale = defaultGravityScale;
        }
        else//20以上のまま行くと大きな初速があるので基本的な重力を持たすようにする
        {
            adjustedGravityScale = defaultGravityScale / 2;
        }


        //最大チャージ時間で最大変位になるための加速度を計算
        stringAcceleration = CalculateAcceleration(incidenceVelY, adjustedGravityScale , maxDisplacement, maxChargeTime);

        // Caps the speed along the trampoline at 30. Entering at 42 removes 12 along trampoline
        // right, in the direction of motion.
        if (Mathf.Abs(incidenceVelX) > 30)
        {
            float restVal = Mathf.Abs(incidenceVelX) - 30;
            rb.linearVelocity -= projectDir * Mathf.Sign(incidenceVelX) * restVal;
        }
        
        // Uses the chargeTime that CalculateAcceleration just stored, so these two calls must stay
        // in this order.
        xAcceleration = CalculateAccelerationX(incidenceVelX, trampolineTransform.InverseTransformDirection(transform.position - trampolineTransform.position).x);
        
        // Saved as the zero point for the spring term in Charging.
        chargeFirstPosition = transform.position;
    }
    
    
    /// <summary>
    /// Brute-force search: tries a from 0 upward in steps of 0.1, 100 candidates in all. Each time
    /// it integrates how long covering maxDisplacement takes and keeps the closest match to tmax,
    /// stopping early within 0.01 s. It also writes chargeTime as it goes.
    /// </summary>
    private float CalculateAcceleration(float v0, float gravityScaleChanged ,float displacementMax, float tmax)
    {
        float epsilon = 0.01f;   // 許容誤差
        float a = 0.0f;          // 初期加速度
        float step = 0.1f;       // 刻み幅
        float maxA = 10f;        // 最大探索範囲
        int iterations = 0;
        float bestA = 0.0f;//ちかい値を算出できそうな値を記録
        // The first candidate with an error below 100 seconds gets recorded.
        float minError = 100f;//差分
        
        //反復しながら値を取得していく
        while (iterations < maxA / step)
        {
            
            float integratedTime = IntegrateTime(v0,gravityScaleChanged ,displacementMax, a);  // 距離を積分して、収束時間を求める
            float error = Mathf.Abs(integratedTime - tmax);
            
            //これまでの誤差より小さいなら記録
            if (error < minError)
            {
                minError = error;
                bestA = a;
                chargeTime = integratedTime;
            }
            // 誤差が許容範囲内なら解を見つけた
            if (error < epsilon)
            {
                return bestA;
            }

            // 次の候補値へ進む
            iterations++;
            a += step;
        }

        Debug.LogWarning("Solution not found within bounds. Returning closest value.");
        return bestA;  // 探索範囲内で解が見つからなかった場合
    }
    
    /// <summary>
    /// Integrates dt = ds / v over the displacement in steps of 0.01, with v² = v0² + 2gs − a·s².
    /// Example: v0 = 2, g = 1, a = 0 gives v² = 4 + 2s, so the first step takes 0.01 / 2 = 0.005 s.
    /// </summary>
    private float IntegrateTime(float v0,float gravityScaleChanged, float displacementMax,float stringAccelerationCandidate)
    {
        float time = 0f;
        float step = 0.01f; // 変位を刻んで積分する際の距離ステップ
        float s = 0f;  // 変位を積分変数とする

        // When v² goes negative, the motion would stop before maxDisplacement; the loop ends and
        // returns the time summed so far.
        while (s < displacementMax)
        {
            // 速度の二乗
            float velocitySquared = 2 * gravityScaleChanged * s - stringAccelerationCandidate * s * s + v0 * v0;

            // velocitySquared が非負でなければならない
            if (velocitySquared < 0) {
                Debug.LogWarning("Invalid value inside sqrt: " + velocitySquared);
                break;  // 不正な状態、終了する
            }

            // A zero entry speed makes the first velocity 0, so that step adds an infinite time.
            float velocity = Mathf.Sqrt(velocitySquared);

            time += step / velocity;  // 時間の積分
            s += step;  // 変位を増やす
        }

        return time;//自由落下し、tまでに最大変位に達するか
    }
    
    /// <summary>
    /// Solves x = v0·t + a·t²/2 for a, so the player covers halfWidth − firstPositionX in
    /// chargeTime. Example: halfWidth 2, start 0, v0 1, chargeTime 1.5 gives 2·0.5 / 2.25 ≈ 0.44.
    /// </summary>
    private float CalculateAccelerationX(float v0,float firstPositionX)
    {
        //t秒ごとにhalfBoundary - firstPositionX の変位を起こすはずなのでそれから逆算する
        return 2 * (halfWidth - firstPositionX - v0 * chargeTime) / (chargeTime * chargeTime);
    }
    
    /// <summary>
    /// 一定以下で静止または（前に飛んで後ろに戻る）<br/>
    /// または一定以上でChargingを抜ける<br/>
    /// </summary>
    private async UniTaskVoid Charging()
    {
        //chargingの秒数
        float chargingSeconds = 0f;
        
        // Runs once per Update frame until the state changes, whether here or from outside.
        while (tpInteractionState == TpInteractionState.Charging)
        {
            
            chargingSeconds += Time.deltaTime;
            
            Vector2 projectDir = trampolineTransform.up.normalized;
            Vector2 projectDir2 = trampolineTransform.right.normalized;

            //プレイヤーのいる位置は基準となるねじの端からどれくらい。
            //今はねじがこれくらいで、チャージで最大ねじがこういっていて、キャラがこなかにいた割合から、ねじの変位*割合を算出。
            Vector2 nowPlayerPositionBasedOnString =trampolineTransform.InverseTransformDirection(transform.position - trampolineTransform.position);
            
            //最初のプレイヤーがいたチャージ開始位置の情報
            Vector2 firstPositionBasedOnString = trampolineTransform.InverseTransformDirection(chargeFirstPosition - trampolineTransform.position);

            
            float incidenceVelY = -Vector3.Dot((Vector2)trampolineTransform.InverseTransformDirection(rb.linearVelocity), Vector3.up);
            
            //各軸の加速度
            float accelerationY;
            
            //積分して-baseAccelerationから初期反発加速度までの加速度を算出 過去に戻る時は反発加速度をだんだんと下げていく
            accelerationY = -adjustedGravityScale + stringAcceleration * (firstPositionBasedOnString.y - nowPlayerPositionBasedOnString.y);
            
            // Spring-like: −adjustedGravityScale plus stringAcceleration times how far the player
            // has sunk below the start point. Example: gravity 1, stringAcceleration 2 and 0.8
            // below start give −1 + 1.6 = 0.6 upward.
            rb.linearVelocity += projectDir * accelerationY * Time.deltaTime;
            rb.linearVelocity +=projectDir2 * xAcceleration * Time.deltaTime / 2; 
            //↑微区間加速がなぜか2倍出るから半分に
            
            //反発力のリセット
            bouncePower = maxJumpPower;
            
            //chargeの時間を超えたら終了
            if (chargingSeconds > chargeTime)
            {
                //bouncing状態へ
                ChangeState(TpInteractionState.Bouncing);
                // Ends after the predicted chargeTime, or sooner once the upward speed along the
                // trampoline passes 20; both go to Bouncing.
                break;
            }
            //過去に一定までいきEndPointから外れたら終了
            else if (incidenceVelY < -20)
            {
                //bouncing状態へ
                ChangeState(TpInteractionState.Bouncing);
                break;
            }
            
            // Resuming on Update keeps the velocity change to one per frame, matching the
            // Time.deltaTime used above.
            await UniTask.Yield(PlayerLoopTiming.Update);
        }
    }
    
    /// <summary>
    /// 発射して移行。終了後移行
    /// </summary>
    private async UniTaskVoid BouncePlayer()
    {
        //変位を算出
        Vector3 normalVector = trampolineTransform.up.normalized;
        
        // Zeroes the velocity so the launch depends only on the force that follows.
        rb.linearVelocity = Vector2.zero;
        
        //visibleの後に弾ませる
        await UniTask.Delay(TimeSpan.FromSeconds(bounceWaitTime));
        
        //サウンドを出す
        onTrampolineSound?.Invoke(TpInteractionState.Bouncing);
        
        // Gravity returns only at launch, so with zero velocity the player hangs still during
        // bounceWaitTime.
        rb.gravityScale = defaultGravityScale;
        rb.AddForce(normalVector * bouncePower);
        // Halves the spin at launch.
        rb.angularVelocity /= 2;
        
        onBouncing?.Invoke(maxJumpPower);
        
        //実績解除 全合計カウンター取得＆累計更新
        CountTrampolineJumps();

        // Enters CoolDown right after the launch force is applied.
        ChangeState(TpInteractionState.CoolDown);
    }

    private void ResetTrampoline()
    {
        bouncePower = 0;
        
        // bouncePower is cleared even when no trampoline is held.
        if (nowLineTrampoline == null) { return; }
        
        nowLineTrampoline.ResetTrampoline();
        
        nowLineTrampoline = null;
    }

    private async UniTaskVoid StartCoolDown()
    {
        //リセットが終わりDefaultに戻る
        await UniTask.Delay(TimeSpan.FromSeconds(bounceCooldown));
        // Returning to None restores gravity and jumping and fires onTrampolineLeave.
        ChangeState(TpInteractionState.None);
    }

    private void CountTrampolineJumps()
    {
        // Counted before the manager check, so the total grows even without an AchievementManager.
        totalOnTrampolineCounts ++;
        if(AchievementManager.Instance == null){return;}
        AchievementManager.Instance.SyncAndSaveStat(SteamStatID.STAT_TOTAL_TRAMPOLINE_COUNTER, totalOnTrampolineCounts);


        //実績判定
        if (totalOnTrampolineCounts >= 10)
        {
            AchievementManager.Instance.TryUnlockAndSaveAchievement(SteamAchievementID.TOTAL_TRAMPOLINE_10);
        }
        
        if (totalOnTrampolineCounts >= 50)
        {
            AchievementManager.Instance.TryUnlockAndSaveAchievement(SteamAchievementID.TOTAL_TRAMPOLINE_100);
        }
        
    }
}
