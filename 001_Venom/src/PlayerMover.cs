/*
 * Turns the horizontal part of the move input into torque on a 2D rigidbody once per physics step.
 * onMove stores the latest x value, and FixedUpdate picks ending, slow or normal rolling from
 * flags set by other code. It can also start a two-stage climbing jump. ProhibitMove stops all of
 * this until CancelProhibitMove is called. The swimming-sound and jump-possibility callbacks let
 * listeners follow the player's state.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerMover : MonoBehaviour
{
    /// <summary>
    /// Caps on angular velocity in degrees per second: normal rolling stops pushing past 600 in a
    /// direction, slow rolling past 200.
    /// </summary>
    private float maxRotateSpeed = 600f;
    private float slowMaxRotateSpeed = 200f;
    private float rotateSpeed = 8f;

    private float endingMaxRotateSpeed = 400f;
    private float endingRotateSpeed = 3f;
    /// <summary>
    /// Dead zone for normal and ending rolling: input with magnitude 0.5 or less adds no torque.
    /// </summary>
    private float rollingCorrectionValue = 0.5f;

    //スライド
    private float rollingSlideSpeed = 0.1f;
    private float maxSlideValue = 240f;

    Rigidbody2D rb;
    private bool isLand;

    private bool isAbsorbingWater;
    private float inputValue;

    /// <summary>
    /// Sign of the side impulse in Landing, where 1 pushes toward +x; Landing also refuses to fire
    /// when the input points the other way.
    /// </summary>
    public float direction = 1f;
    /// <summary>
    /// The input magnitude must exceed this before a climb is tried.
    /// </summary>
    private float climbValue = 0.001f;

    [Header("水中からの崖のぼり")]
    public bool canClimbing = false;

    [Header("崖を上がるジャンプ力")]
    public float upperJumpPower = 3f;
    private float sideJumpPower = 3f;
    private bool prohibitedMove;
    private bool inEndingSelection;

    //0.1s後に横方向のジャンプが始められる
    private int jumpDelayMilliSeconds = 100;

    //音を制御するフラグ
    public System.Action<bool> onSwimmingSound;
    public System.Action<bool> onJumpPossibility;

    public Rigidbody2D Rb { get => rb; set => rb = value; }
    public bool IsLand { get => isLand; set => isLand = value; }
    public bool IsAbsorbingWater { get => isAbsorbingWater; set => isAbsorbingWater = value; }
    public bool InEndingSelection { get => inEndingSelection; set => inEndingSelection = value; }

    private void FixedUpdate()
    {
        // Checked first, so a prohibited player gets neither torque nor swimming-sound updates.
        if (prohibitedMove){ return;}
        if (inEndingSelection)
        {
            EndingRolling(inputValue);
            return;
        }
        //水に入ったときの音を制御
        if (isAbsorbingWater)
        {
            // While in water this fires on every physics step, false when the stick is idle and
            // true otherwise, so the listener gets repeated values, not only changes.
            if (inputValue == 0)
            {
                this.onSwimmingSound?.Invoke(false);
            }
            else
            {
                this.onSwimmingSound?.Invoke(true);    
            }
        }

        //崖を登るかを判定
        if (canClimbing && Mathf.Abs(inputValue) > this.climbValue)
        {
            // Landing clears canClimbing when it fires, so the jump happens once per enabling,
            // unless the input points against direction.
            this.Landing();
        }

        //たたきつけられてたらスローで移動
        if (isAbsorbingWater)
        {
            // Water and land both use the slower 200 cap, and water is checked first.
            SlowRolling(inputValue);
            return;
        }

        if (IsLand)
        {
            SlowRolling(inputValue);
            return;
        }

        Rolling(inputValue);
    }

    /// <summary> 入力取得 </summary>
    public void onMove(InputAction.CallbackContext context)
    {
        // The started phase is skipped; performed and canceled both update inputValue, and
        // canceled reads zero, so releasing the stick stops the torque.
        if (context.started)
        {
            return;
        }
        inputValue = context.ReadValue<Vector2>().x;
    }

    /// <summary> 通常の回転 </summary>
    void Rolling(float val)
    {
        // Negative torque for positive input spins the body clockwise. Each direction is blocked
        // only when the spin in that direction is at the cap, so input against the current spin
        // always applies. Example: at -700 deg/s, input 1 adds nothing, but input -1 still adds
        // +8.
        if (inputValue > rollingCorrectionValue && Rb.angularVelocity > -maxRotateSpeed)
        {
            Rb.AddTorque(-rotateSpeed * val);
        }

        if (inputValue < -rollingCorrectionValue && Rb.angularVelocity < maxRotateSpeed)
        {
            Rb.AddTorque(-rotateSpeed * val);
        }
    }

    /// <summary> 水に落ちた時の回転 </summary>
    void SlowRolling(float val)
    {
        // Unlike Rolling, there is no dead zone, and both directions are blocked once the spin
        // reaches 200 either way, even when the input would slow it.
        if (Rb.angularVelocity > -slowMaxRotateSpeed && Rb.angularVelocity < slowMaxRotateSpeed)
        {
            Rb.AddTorque(-rotateSpeed * val);
        }
    }

    /// <summary> エンディング選択肢の時の回転 </summary>
    void EndingRolling(float val)
    {
        // Same scheme as Rolling, with a 400 cap and torque of 3 per unit of input.
        if (inputValue > rollingCorrectionValue && Rb.angularVelocity > -endingMaxRotateSpeed)
        {
            Rb.AddTorque(-endingRotateSpeed * val);
        }

        if (inputValue < -rollingCorrectionValue && Rb.angularVelocity < endingMaxRotateSpeed)
        {
            Rb.AddTorque(-endingRotateSpeed * val);
        }
    }

    /// <summary> スライドの挙動 </summary>
    void Slide(float val)
    {
        // Adds a sideways impulse of 0.1 times the input only while the spin is above 240 deg/s in
        // either direction.
        if (Rb.angularVelocity < -maxSlideValue || Rb.angularVelocity > maxSlideValue)
        {
            Rb.AddForce(Vector2.right * rollingSlideSpeed * val, ForceMode2D.Impulse);
        }
    }
    //プレイヤーを止める
    public void ProhibitMove()
    {
        this.prohibitedMove = true;
    }

    //プレイヤーを動かす
    public void CancelProhibitMove()
    {
        this.prohibitedMove = false;
    }

    //陸に上がるジャンプ
    public async void Landing()
    {
        // Mathf.Sign returns 1 for zero, so a zero input counts as matching a positive direction.
        if (Mathf.Sign(inputValue) * direction < 0){return;}
        this.canClimbing = false;
        // The upward impulse comes first and the side impulse 100 ms later, so the body rises
        // before moving over the edge; jump-possibility listeners get false for that interval.
        rb.AddForce(Vector2.up * upperJumpPower, ForceMode2D.Impulse);
        this.onJumpPossibility?.Invoke(false);
        await UniTask.Delay(this.jumpDelayMilliSeconds);
        rb.AddForce(Vector2.right * sideJumpPower * direction, ForceMode2D.Impulse);
        this.onJumpPossibility?.Invoke(true);
    }
}
