/*
 * Debug overlay that copies live player values into TextMeshPro labels. It shows the landing,
 * water absorption and death flags from PlayerManager, the gauge value from PlayerWaterGage,
 * velocity, position and speed from the Rigidbody2D, and jump power, count, jumping flag and jump
 * time from PlayerJumper. Start gives every label the same font size once, and FixedUpdate then
 * rewrites all eleven labels at each physics step. Every reference is serialized and used without
 * null checks, so each one must be assigned in the Inspector.
 */
using TMPro;
using UnityEngine;

public class DebugCanvas : MonoBehaviour
{
    [SerializeField]
    private PlayerManager PM;

    [SerializeField]
    private PlayerJumper PJ;

    [SerializeField]
    private PlayerWaterGage PWG;

    [SerializeField]
    private Rigidbody2D RB;

    /// <summary>
    /// This value is read only in Start, so changing it during play does not resize the labels.
    /// </summary>
    [SerializeField]
    private int fontSize = 15;

    // PM の値
    public bool isLand;
    [SerializeField]
    private TextMeshProUGUI isLandText;

    public bool isAbsorbingWater;
    [SerializeField]
    private TextMeshProUGUI isAbsorbingWaterText;

    public bool isDeath;
    [SerializeField]
    private TextMeshProUGUI isDeathText;

    // PWG の値
    public float waterGageValue;
    [SerializeField]
    private TextMeshProUGUI waterGageValueText;

    // RB の値
    public Vector3 velocity;
    [SerializeField]
    private TextMeshProUGUI velocityText;

    public Vector3 position;
    [SerializeField]
    private TextMeshProUGUI positionText;

    public float magnitude;
    [SerializeField]
    private TextMeshProUGUI magnitudeText;

    // PJ の値
    public float jumpPower;
    [SerializeField]
    private TextMeshProUGUI jumpPowerText;

    public int jumpNums;
    [SerializeField]
    private TextMeshProUGUI jumpNumsText;

    public bool canJump;
    [SerializeField]
    private TextMeshProUGUI canJumpText;

    public float hasJumpTime;
    [SerializeField]
    private TextMeshProUGUI hasJumpTimeText;

    // Start is called before the first frame update
    void Start()
    {
        // フォントサイズを統一
        isLandText.fontSize = fontSize;
        isAbsorbingWaterText.fontSize = fontSize;
        isDeathText.fontSize = fontSize;
        waterGageValueText.fontSize = fontSize;
        velocityText.fontSize = fontSize;
        positionText.fontSize = fontSize;
        magnitudeText.fontSize = fontSize;
        jumpPowerText.fontSize = fontSize;
        jumpNumsText.fontSize = fontSize;
        canJumpText.fontSize = fontSize;
        hasJumpTimeText.fontSize = fontSize;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Because this runs at the physics rate, the labels show the state as of the last physics step
    /// rather than updating on every rendered frame.
    /// </summary>
    void FixedUpdate()
    {
        // PM の値
        isLandText.text = PM.IsLand.ToString();
        isAbsorbingWaterText.text = PM.IsAbsorbingWater.ToString();
        isDeathText.text = PM.IsDeath.ToString();

        // PWG の値
        waterGageValueText.text = PWG.WaterGageValue.ToString();

        // RB の値
        velocityText.text = RB.linearVelocity.ToString();
        positionText.text = RB.position.ToString();
        // Magnitude is the speed; for example, a velocity of (3, 4) shows 5.
        magnitudeText.text = RB.linearVelocity.magnitude.ToString();

        // PJ の値
        jumpPowerText.text = PJ.NowJumpPower.ToString();
        jumpNumsText.text = PJ.JumpCounter.ToString();
        canJumpText.text = PJ.jumping.ToString();
        hasJumpTimeText.text = PJ.hasJumpedTime.ToString();
    }
}
