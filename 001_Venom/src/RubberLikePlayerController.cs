/*
 * Drives a soft-bodied player made of its child Rigidbody2D bodies. Update turns keyboard input
 * into held, just-pressed and just-released flags, and FixedUpdate turns those flags into rolling
 * force, jumps and extra rolling pushes. Each jump spends water gauge from an escalating per-jump
 * cost table, and landings and trigger entries can reset the jump count. Water triggers refill the
 * gauge, magma triggers drain it, and hitting ground with an empty gauge outside any trigger
 * starts a death-and-respawn sequence. Many timed effects are fire-and-forget UniTask delays that
 * flip shared flags such as canJump, canBounding and isLand, so their outcome depends on timing.
 */
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using KanKikuchi.AudioManager;
using UnityEngine;
using DG.Tweening;

public class RubberLikePlayerController : MonoBehaviour
{

    /// <summary>
    /// Keeps isRMove equal to isRight when written through the property; Update writes the isRight
    /// field directly and bypasses this.
    /// </summary>
    public bool IsRight
    {
        get => isRight;
        set
        {
            if (isRMove != value)
            {
                isRMove = value;
            }

            isRight = value;
        }
    }

    /// <summary>
    /// Keeps isLMove equal to isLeft when written through the property; Update writes the field
    /// directly.
    /// </summary>
    public bool IsLeft
    {
        get => isLeft;
        set
        {
            if (isLMove != value)
            {
                isLMove = value;
            }

            isLeft = value;
        }
    }
    private bool isRight;
    private bool isRMove;
    private bool isLeft;
    private bool isLMove;
    /// <summary>
    /// True while any jump key (Space or keypad 1–4) is held; it also stops the water refill loop
    /// early.
    /// </summary>
    private bool isUMove;
    /// <summary>
    /// Set when a jump key is released and kept for uMoveKeyReleasedDuration Update frames (default
    /// 5), so FixedUpdate has a short window to see the release.
    /// </summary>
    private bool isUMoveKeyReleased;
    /// <summary>
    /// Set on the frame a jump key goes down and kept for momentaryUMoveDuration Update frames
    /// (default 5); FixedUpdate clears it as soon as it uses it for a jump.
    /// </summary>
    private bool isMomentaryUMove = false;
    [SerializeField]
    private int momentaryUMoveDuration = 5;
    private int momentaryUMoveCounter = 0;

    [SerializeField]
    private int uMoveKeyReleasedDuration = 5;
    private int uMoveKeyReleasedCounter = 0;

    /// <summary>
    /// Amount of gauge the current balloon refill has added so far; watarRecoverByBallon resets it
    /// to 0.
    /// </summary>
    private float recoverGageValue = 0;
    /// <summary>
    /// Index into the per-jump tables; jumps are only allowed while it is below maxJumpCounter, so
    /// with the default 6 it runs 0–5 before a jump.
    /// </summary>
    private int jumpCounter;
    private bool isJumpCounting;
    /// <summary>
    /// Bounding判定になるまでの値
    /// </summary>
    public bool canBounding;

    ///<summary>
    /// true:死んだ false:生き返った
    /// </summary>
    public System.Action<bool> onPlayerDied;
    /// <summary>
    /// Guards PlayerDeath so a second fatal landing does not restart the sequence while one is
    /// running.
    /// </summary>
    private bool isDeath = false;


    /// <summary>
    /// Set by a steep-enough contact with anything but a BallonWall; cleared 1.5 s after a
    /// collision ends unless another landing cancels that.
    /// </summary>
    private bool isLand = false;
    private bool isAbsorbingWater = false;
    private bool canRoll = false;
    private Color Defaultcolor;
    private bool isFallenFromHigh = false;
    private float inAirWaittingTimer = 0f;

    [Header("音関連")]
    [SerializeField]
    private string[] duckSounds;

    /// <summary>
    /// Pushes rbs[1] along its local left by JumpPowerValues[jumpCounter] × 40, charges
    /// jumpFuelRates[jumpCounter] to the gauge, starts the re-arm and bounce timers, and clears
    /// canJump until ReSuperJumpManage restores it. Example: the third jump (index 2) costs 0.045
    /// gauge and adds a random radial push of up to ±2.6 × 10 = ±26. jumpCounter rises last, so
    /// every lookup above uses the same index; the tables need at least maxJumpCounter entries and
    /// rbs at least two bodies.
    /// </summary>
    private void Jump()
    {
    rbs[1].AddRelativeForce(Vector3.left * JumpPowerValues[jumpCounter] * 40);

    if (stopMoveonJumping)
    {
        isLeft = false;
        isRight = false;
   }

   WaterGageValue -= jumpFuelRates[jumpCounter];

   ReSuperJumpManage();
   BoundingJumpManage();
   canJump = false;

   SEManager.Instance.Play("SE/Water/splash");
   SEManager.Instance.Play(duckSounds[Random.Range(0, duckSounds.Length)]);

   AddTorqueToSoftbody(jumpWaverPowerValues[jumpCounter] * (Random.Range(-10f, 10f)));

   SplashParticle();
   GameObject physicsObject = Instantiate(splash, transform.position + new Vector3(0f, 0f, 0f), Quaternion.Euler(transform.rotation.eulerAngles));
   Quaternion.Euler(transform.rotation.eulerAngles);
   physicsObject.transform.Rotate(0, 0, 90);
   // A jump ends any running magma drain.
   StopWaterDecrease();


   Debug.Log(jumpCounter);
   jumpCounter++;
}

/// <summary>
/// Restarts the tables at the cheapest jump and re-arms canJump; because the counter is zeroed
/// first, JumpCharger skips its color flash.
/// </summary>
public void ResetJumpCounter()
{
   jumpCounter = 0;
   JumpCharger();
}

/// <summary>
/// Acts only on a change of state: turns drag on when it is off, and turning it off also starts the
/// two-second fall color flash.
/// </summary>
private async void Drag(bool isActive)
{
   if (isActive)
   {
       if (isDragging)
       {

       }
       else
       {
           DragChanger(true);
       }
   }
   else
   {
       if (isDragging)
       {
           DragChanger(false);
           FallingFromHigh();
       }
   }
}

/// <summary>
/// Sets every body's linear damping to 0.5 while dragging and 2.0 otherwise, and reports
/// changedCameraSpeed (0.08) or defaultCameraSpeed to the camera listener.
/// </summary>
private void DragChanger(bool isActive)
{
   if (isActive)
   {
       foreach (var rb in rbs)
       {
           rb.linearDamping = 0.5f;
       }

       isDragging = true;
       onCameraSpeedChanged?.Invoke(changedCameraSpeed);
   }
   else
   {
       foreach (var rb in rbs)
       {
           rb.linearDamping = 2.0f;
       }

       isDragging = false;
       onCameraSpeedChanged?.Invoke(defaultCameraSpeed);
   }
}

/// <summary>
/// Shows the drag color and holds isFallenFromHigh for 2000 ms, then restores the color read in
/// Start.
/// </summary>
private async void  FallingFromHigh(){
   isFallenFromHigh = true;
   ChangeColorforDrag(true);
   await UniTask.Delay(2000);
   isFallenFromHigh = false;
   ChangeColorforDrag(false);
}

/// <summary>
/// Every collision stops a magma drain and may play a contact sound. Only the first contact decides
/// landing: a normal with y above 0.7, within roughly 45° of straight up, counts as ground. Every
/// contact is then passed to Reflection for bouncing.
/// </summary>
private void OnCollisionEnter2D(Collision2D other)
{

   StopWaterDecrease();
   MakeContactSound();

   if (other.contacts[0].normal.y > 0.7)
   {

       if (other.gameObject.tag != "BallonWall")
       {
           isLand = true;
           // Cancels a pending LeaveLandAfterDelay, and gives the next one a fresh token.
           isLand_cts.Cancel();
           isLand_cts = new CancellationTokenSource();
       }

       // Landing resets the count only while it is below maxJumpCounter; once all jumps are spent,
       // only a trigger entry resets it.
       if (jumpCounter < maxJumpCounter && !isJumpCounting)
       {
           ResetJumpCounter();
       }

       // 水膜が0なら就活でなくデス
       if (!isAbsorbingWater && waterGageValue <= 0 && !isDeath)
       {
           // Death needs an empty gauge while not inside a trigger and no death sequence already
           // running.
           PlayerDeath();
           Debug.Log("PlayerDied");
       }
   }

   // Bounding処理
   foreach (var contact in other.contacts)
   {
       Reflection(contact.normal, other.gameObject);
   }
}

/// <summary>
/// Shared by every pending LeaveLandAfterDelay, so one cancel stops all of them at once.
/// </summary>
private CancellationTokenSource isLand_cts = new CancellationTokenSource();
/// <summary>
/// Clears isLand 1.5 s after leaving a collider unless a landing cancels the token first; a
/// cancelled wait returns without touching isLand.
/// </summary>
private async void LeaveLandAfterDelay()
{
   try
   {
       await UniTask.Delay(1500, cancellationToken: isLand_cts.Token);
   }
   catch (System.OperationCanceledException)
   {
       return;
   }
   isLand = false;
}

private void OnCollisionExit2D(Collision2D other)
{
   LeaveLandAfterDelay();
}

/// <summary>
/// Any trigger entry resets the jump count. Only an entry while not already absorbing starts gauge
/// work: Water refills and records the respawn point from the trigger's x and y with the player's
/// own z, and Magma starts a fresh drain loop. isAbsorbingWater stays true until any trigger exit.
/// </summary>
private void OnTriggerEnter2D(Collider2D other)
{
   ResetJumpCounter();

   if (!isAbsorbingWater)
   {
       isAbsorbingWater = true;
       StopWaterDecrease();

       if (other.gameObject.tag == "Water")
       {
           VolumeofWaterRises();

           // 最後の入水点
           nowPlayerRespawnPoint = new Vector3(other.gameObject.transform.position.x, other.gameObject.transform.position.y, transform.position.z);

       }
       else if (other.gameObject.tag == "Magma")
       {
           // Cancels and disposes the previous token before replacing it so only one drain loop
           // runs at a time.
           decrease_cts?.Cancel();
           decrease_cts?.Dispose();
           decrease_cts = new CancellationTokenSource();
           VolumeofWaterDecrease(decrease_cts.Token).Forget();
       }
   }
   if (jumpCounter < maxJumpCounter)
   {
       ResetJumpCounter();
   }
}

private void OnTriggerExit2D(Collider2D other)
{
   isAbsorbingWater = false;
}

/// <summary>
/// Set for 0.02 s after a bounce; StartCoroutine sets it before returning, so of the many contacts
/// in one collision only the first pushes.
/// </summary>
private bool isPlayedReflection = false;
private bool isPlayedDragChanger = false;

/// <summary>
/// With canBounding on, gives every body an impulse of boundingPower along the contact normal; a
/// flat floor with normal (0,1) pushes each body straight up by 10.
/// </summary>
private void Reflection(Vector3 normal, GameObject _otherObj = null)
{

   if (!isPlayedReflection)
   {
       StartCoroutine(PlayReflectionEffectTemporarily());
       normal = normal.normalized;
       if (canBounding)
       {
           foreach (var rb in rbs)
           {
               rb.AddForce(normal * boundingPower, ForceMode2D.Impulse);
           }
       }
   }
}

private System.Collections.IEnumerator PlayReflectionEffectTemporarily()
{
   isPlayedReflection = true;
   yield return new WaitForSeconds(0.02f); // 少し待機
   isPlayedReflection = false;
}

/// <summary>
/// After 300 ms adds jumpFuelRecoverRate every 10 ms; from empty with 0.08 that takes 13 steps (12
/// × 0.08 = 0.96, the 13th clamps to 1). Holding a jump key breaks the loop, but the gauge is still
/// set full and canJump restored either way.
/// </summary>
private async void VolumeofWaterRises()
{
   await UniTask.Delay(300);
   MakeWaterSound();
   while (WaterGageValue < 1f)
   {
       if (isUMove)
       {
           break;
       }

       await UniTask.Delay(10);
       WaterGageValue += jumpFuelRecoverRate;
   }

   WaterGageValue = 1;
   canJump = true;
}

/// <summary>
/// Cancels any earlier balloon refill so only one adds to the gauge.
/// </summary>
public void watarRecoverByBallon(float recoverRate)
{
   // The earlier balloon refill is cancelled, so only the new one runs.
   ballon_cts?.Cancel();
   ballon_cts = new CancellationTokenSource();
   recoverGageValue = 0;
   VolumeofWaterIncreaseByBallon(ballon_cts.Token, recoverRate);
}

/// <summary>
/// After 200 ms adds increaseSpeed × deltaTime per FixedUpdate until recoverRate has been given,
/// the gauge exceeds 1, or the token is cancelled. The overshoot step keeps the total equal to
/// recoverRate: with rate 0.3 and the counter reaching 0.32, 0.02 is taken back.
/// </summary>
private async UniTaskVoid VolumeofWaterIncreaseByBallon(CancellationToken token, float recoverRate)
{
   await UniTask.Delay(200);
   while (!token.IsCancellationRequested && WaterGageValue <= 1f && recoverGageValue < recoverRate)
   {
       recoverGageValue += increaseSpeed * Time.deltaTime;
       WaterGageValue += increaseSpeed * Time.deltaTime;

       // 超えてたら引く
       if (recoverGageValue > recoverRate)
       {
           WaterGageValue -= recoverGageValue - recoverRate;
       }

       // 水量が1を超えないように補正
       WaterGageValue = Mathf.Min(WaterGageValue, 1f);
       await UniTask.Yield(PlayerLoopTiming.FixedUpdate, token);
   }
}

/// <summary>
/// Drains decreaseSpeed × deltaTime per FixedUpdate but never below 0.1, so magma alone cannot
/// empty the gauge; the loop ends at 0.1 or when the token is cancelled.
/// </summary>
private async UniTaskVoid VolumeofWaterDecrease(CancellationToken token)
{
   while (!token.IsCancellationRequested && WaterGageValue > 0.1f)
   {
       WaterGageValue -= decreaseSpeed * Time.deltaTime;

       // 水量が0.1を下回らないように補正
       WaterGageValue = Mathf.Max(WaterGageValue, 0.1f);
       await UniTask.Yield(PlayerLoopTiming.FixedUpdate, token);
   }
}

private void StopWaterDecrease()
{
   decrease_cts?.Cancel();
}

/// <summary>
/// Re-arms jumping jumpWaitSeconds milliseconds (700 by default) after a jump.
/// </summary>
private async void ReSuperJumpManage()
{
   await UniTask.Delay(jumpWaitSeconds);
   JumpCharger();
}

/// <summary>
/// Opens a bounce window 10 ms after a jump that lasts boundingLimitSeconds milliseconds (1200 by
/// default); an earlier jump's timer can close a later jump's window.
/// </summary>
private async void BoundingJumpManage()
{
   // バウンドジャンプ可能時
   await UniTask.Delay(10);
   canBounding = true;
   await UniTask.Delay(boundingLimitSeconds);
   canBounding = false;
}

/// <summary>
/// Waits 800 ms, signals death, waits 2000 ms, warps to the respawn point and clears isDeath, then
/// waits another 2000 ms.
/// </summary>
private async void PlayerDeath()
{
   isDeath = true;
   await UniTask.Delay(dyingWaitMilliSeconds);
   onPlayerDied?.Invoke(true);

   await UniTask.Delay(diedWaitMilliSeconds / 2);
   PlayerDeathWarp();
   isDeath = false;
   await UniTask.Delay(diedWaitMilliSeconds / 2);
}

/// <summary>
/// Moves to the last water entry point at z 0 and zeroes every body's velocity and spin so no
/// momentum carries over.
/// </summary>
private void PlayerDeathWarp()
{
   this.transform.position = new Vector3(nowPlayerRespawnPoint.x, nowPlayerRespawnPoint.y, 0);

   foreach (var rb in rbs)
   {
       rb.linearVelocity = new Vector2(0, 0);
       rb.angularVelocity = 0;

   }
}
/// <summary>
/// Re-arms jumping, and flashes the ready color for 100 ms only when some jumps have been used.
/// </summary>
private async void JumpCharger()
{
   canJump = true;

   if (jumpCounter != 0)
   {
       ChangeColorforCanJamp(true);

       // サウンドと同時に鳴らしたいため
       await UniTask.Delay(100);

       ChangeColorforCanJamp(false);
   }
}

private void SplashParticle()
{
   if (waterParticles == null)
   {
       return;
   }
   foreach (var temp in splashParticles)
   {
       temp.Play();
   }
}



private void ChangeColorforCanJamp(bool isActive) { 
    if (isActive) {
        GetComponent<Renderer>().material.color = new Color(0, 201 / 255f, 1);
    }
    else {
        GetComponent<Renderer>().material.color = Defaultcolor;
    }
}


private void ChangeColorforDrag(bool isActive) { 
    if (isActive) {
        GetComponent<Renderer>().material.color = new Color(201 / 255f, 0, 1);
    }
    else {
        GetComponent<Renderer>().material.color = Defaultcolor;
    }
}


private void MakeWaterSound()
{
   SEManager.Instance.Play("SE/Water/recover_water");
}

private void MakeContactSound()
{
   // Plays a contact sound only when rbs[1] moves faster than makeSoundsMagnitude (15 by default).
   if (rbs[1].linearVelocity.magnitude > makeSoundsMagnitude)
   {
       SEManager.Instance.Play(duckSounds[Random.Range(0, duckSounds.Length)]);
   }
}

[Header("Jump関連")]
[SerializeField]
private float[] JumpPowerValues = { 13.0f, 13.0f, 13.0f, 13.0f, 13.0f, 13.0f };

/// <summary>
/// Each cost is three times the one before; the sixth costs a whole gauge, and because the setter
/// clamps at 0 it always empties whatever is left.
/// </summary>
[SerializeField]
private float[] jumpFuelRates = { 0.005f, 0.015f, 0.045f, 0.135f, 0.405f, 1f };

[SerializeField]
private float jumpFuelRecoverRate = 0.08f;

[SerializeField]
private float[] jumpWaverPowerValues = { 0.0f, 0.8f, 2.6f, 8.0f, 15.0f, 30.0f };

[SerializeField]
private int jumpWaitSeconds = 700;

/// <summary>
/// Must not exceed the length of the per-jump arrays, which Jump indexes by jumpCounter.
/// </summary>
[SerializeField]
private int maxJumpCounter = 6;

private bool canJump = true;

[SerializeField]
private float rotateResistPower = 0.3f;

[Header("Bounding関連")]
[SerializeField]
private int boundingLimitSeconds = 1200;

[SerializeField]
private float boundingPower = 10.0f;

[Header("回転関係")]
[SerializeField]
private float maxRotateSpeed = 800.0f;

[SerializeField]
private float slowMaxRotateSpeed = 200.0f;

[SerializeField]
private float rotateSpeed = 65.0f;

[SerializeField]
private float rollingSpeed = 0.1f;

private int dyingWaitMilliSeconds = 800;
private int diedWaitMilliSeconds = 4000;

/// <summary>
/// Stays (0,0) until the first Water trigger entry sets it.
/// </summary>
private Vector2 nowPlayerRespawnPoint = new Vector2(0, 0);

[SerializeField]
private float inAirWaittingTimeLimit = 2f;

[Header("物理関係")]
[SerializeField]
private Vector2 centerOfMass = new Vector2(0.01f, -0.292f);
/// <summary>
/// Every Rigidbody2D under this object; rbs[1] is the body used for speed and spin checks.
/// </summary>
private Rigidbody2D[] rbs;
private bool isDragging = false;

private float waterGageValue = 1;
private float recoverWaterGageValue;
/// <summary>
/// Every write clamps to [0,1] and notifies listeners even when the value is unchanged; writing
/// 1.04 stores and reports 1.
/// </summary>
public float WaterGageValue
{
   get => waterGageValue;
   set
   {
       onWaterGageChanged?.Invoke(Mathf.Clamp(value, 0f, 1f));
       waterGageValue = Mathf.Clamp(value, 0f, 1f);
   }
}

[Header("水量関連")]
[SerializeField]
private float increaseSpeed = 1f;
[SerializeField]
private float decreaseSpeed = 1f;
private CancellationTokenSource ballon_cts = null;
private CancellationTokenSource decrease_cts = null;

public System.Action<float> onWaterGageChanged;
public System.Action<float> onCameraSpeedChanged;

[HideInInspector]
public float defaultCameraSpeed;
private float changedCameraSpeed = 0.08f;

// パーティクル再生リスト
[Header("Particle関連")]
[SerializeField]
private ParticleSystem[] waterParticles;

[SerializeField]
private ParticleSystem[] splashParticles;

[Header("SplashObject関連")]
[SerializeField]
private GameObject splash;

[Header("Debug関連")]
[SerializeField]
private bool isDebug;

[SerializeField]
private GameObject debugCicle;

[SerializeField]
private float makeSoundsMagnitude = 15.0f;

private void Awake()
{
   rbs = transform.GetComponentsInChildren<Rigidbody2D>();
   jumpCounter = 0;

}

private void Start()
{
   Defaultcolor = GetComponent<Renderer>().material.color;
}

private void Update()
{
   if (Input.GetKeyDown(KeyCode.D))
   {
       isRight = true;
       Debug.Log("Right");
   }

   if (Input.GetKeyUp(KeyCode.D))
   {
       isRight = false;
   }

   if (Input.GetKeyDown(KeyCode.A))
   {
       isLeft = true;
   }

   if (Input.GetKeyUp(KeyCode.A))
   {
       isLeft = false;
   }

   if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Keypad1) ||
       Input.GetKeyDown(KeyCode.Keypad2) || Input.GetKeyDown(KeyCode.Keypad3) || Input.GetKeyDown(KeyCode.Keypad4))
   {
       isMomentaryUMove = true;
       momentaryUMoveCounter = 0;
   }

   if (Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.Keypad1) || Input.GetKey(KeyCode.Keypad2) ||
       Input.GetKey(KeyCode.Keypad3) || Input.GetKey(KeyCode.Keypad4))
   {
       isUMove = true;
   }
   else
   {
       isUMove = false;
   }

   if (Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.Keypad1) || Input.GetKeyUp(KeyCode.Keypad2) ||
       Input.GetKeyUp(KeyCode.Keypad3) || Input.GetKeyUp(KeyCode.Keypad4))
   {
       isUMoveKeyReleased = true;
       uMoveKeyReleasedCounter = 0;
   }

   if (isMomentaryUMove)
   {
       momentaryUMoveCounter++;
       if (momentaryUMoveCounter >= momentaryUMoveDuration)
       {
           isMomentaryUMove = false; // Reset for next time
       }
   }

   if (isUMoveKeyReleased)
   {
       uMoveKeyReleasedCounter++;
       if (uMoveKeyReleasedCounter >= uMoveKeyReleasedDuration)
       {
           isUMoveKeyReleased = false; // Reset for next time

           Debug.Log("KeyReleased");
       }
   }
}

/// <summary>
/// Each physics step picks slow or normal rolling, then runs the jump rules for the current mode,
/// then the extra rolling push, then the fall-drag check.
/// </summary>
private void FixedUpdate()
{
   // Counts time spent falling fast; beyond inAirWaittingTimeLimit (2 s by default) it turns drag
   // on and starts counting again.
   void Waiting()
   {
       inAirWaittingTimer += Time.deltaTime;
       if (isLand)
       {
           inAirWaittingTimer = 0f;
       }
       if (inAirWaittingTimer > inAirWaittingTimeLimit)
       {
           Drag(true);
           inAirWaittingTimer = 0f;
       }
   }
   // slowRolling caps spin at slowMaxRotateSpeed while on the ground; ChargeJumpMode caps it while
   // a charge is held.
   if(slowRolling == true){
       if (isLand){
           SlowRolling();
       } else {
           Rolling();
       }
   } else if(ChargeJumpMode == true){
       if(charging){
           SlowRolling();
       }else{
           Rolling();
       }
   }
   else{
      Rolling();
   }


   // In charge mode on the ground, holding starts a charge and a release jumps only if
   // canChargeJump was set by a full charge; in the air a release jumps at once. Outside charge
   // mode the press window triggers the jump.
   if(ChargeJumpMode == true){
       if(isLand){
           if (canJump && isUMove && jumpCounter < maxJumpCounter && WaterGageValue > 0){
               charging = true;
               ChargeJumpManage();
           }

           if (canJump && isUMoveKeyReleased && jumpCounter < maxJumpCounter && WaterGageValue > 0)
           {
               charging = false;
               if(canChargeJump){
                   Jump();
               }
               isUMoveKeyReleased = false;
           }
       }
       else
       {
           if (canJump && isUMoveKeyReleased && jumpCounter < maxJumpCounter && WaterGageValue > 0)
           {
               Jump();
               isUMoveKeyReleased = false;
           }
       }
   }
   else
   {
       if (canJump && isMomentaryUMove && jumpCounter < maxJumpCounter && WaterGageValue > 0)
       {
           Jump();
           isMomentaryUMove = false;
       }
   }


   // ジャンプ後即接水対応
   if (isLand || isAbsorbingWater)
   {
       // Above 320 deg/s with the defaults, the held direction adds an extra push that way.
       if (rbs[1].angularVelocity < -maxRotateSpeed / 2.5f || rbs[1].angularVelocity > maxRotateSpeed / 2.5f)
       {
           if (isLeft)
           {
               foreach (var rb in rbs)
               {
                   rb.AddForce(Vector2.left * rollingSpeed, ForceMode2D.Impulse);
               }
           }

           if (isRight)
           {
               foreach (var rb in rbs)
               {
                   rb.AddForce(Vector2.right * rollingSpeed, ForceMode2D.Impulse);
               }
           }
       }
   }

   // Falling faster than 15 units/s while not landed feeds Waiting; any other state ends drag.
   if (rbs[1].linearVelocity.y < -15.0f && !isLand)
   {
       if (!isLand && !isDragging)
       {
           Waiting();
       }
   }
   else
   {
       if (isDragging)
       {
           Drag(false);
       }
   }
}

/// <summary>
/// Rigidbody2D分散由来の回転処理
/// </summary>
/// <param name="torque"></param>
private void AddTorqueToSoftbody(float torque)
{
   // Pushes each body along its direction from the bodies' average position, so a positive value
   // spreads them outward and a negative one draws them in.
   Vector2 centerOfMass = Vector2.zero;
   foreach (var rb in rbs)
   {
       centerOfMass += rb.position;
   }

   centerOfMass /= rbs.Length;

   foreach (var rb in rbs)
   {
       Vector2 direction = (rb.position - centerOfMass).normalized;
       rb.AddForce(direction * torque);
   }
}

/// <summary>
/// Adds force in the held direction only while rbs[1] spins slower than maxRotateSpeed that way;
/// right uses the negative value.
/// </summary>
private void Rolling()
{
   if (isRight && rbs[1].angularVelocity > -maxRotateSpeed)
   {
       AddTorqueToSoftbody(-rotateSpeed);
   }

   if (isLeft && rbs[1].angularVelocity < maxRotateSpeed)
   {
       AddTorqueToSoftbody(rotateSpeed);
   }
}

/// <summary>
/// Same as Rolling but capped at slowMaxRotateSpeed (200 by default).
/// </summary>
private void SlowRolling()
{
   if (isRight && rbs[1].angularVelocity > -1 * slowMaxRotateSpeed)
   {
       AddTorqueToSoftbody(-rotateSpeed);
   }

   if (isLeft && rbs[1].angularVelocity < slowMaxRotateSpeed)
   {
       AddTorqueToSoftbody(rotateSpeed);
   }
}


[SerializeField]
private bool ChargeJumpMode;
private bool charging;
bool canChargeJump;
[SerializeField]
private bool slowRolling = false;

[SerializeField]
private bool stoppingonJump;

[SerializeField]
private bool minusAccelerateonJump = false;
[SerializeField]
private float minusAccelerateonJumpPowerPercent = 1f;

[SerializeField]
private bool stopMoveonJumping = false;

/// <summary>
/// Polls every 5 ms for 40 steps (200 ms); reaching the last step without a release sets
/// canChargeJump. FixedUpdate starts one of these on every step while the key is held, and each
/// start clears canChargeJump again.
/// </summary>
private async void ChargeJumpManage()
{
   canChargeJump = false;
   int autoReleaseJumpMillsecondsDuration = 200;
   int UnitTime = 5; //5ms
   int max = autoReleaseJumpMillsecondsDuration / UnitTime;

   for(var i =0; i < max; i++ ){
       await UniTask.Delay(UnitTime);
       if(isUMoveKeyReleased) {
           break;
       }
       if(i==max-1){
           canChargeJump = true;
       }
   }
}
}
