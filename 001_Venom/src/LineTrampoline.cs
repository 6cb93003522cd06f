/*
 * Draws a trampoline as a seven-point line along the top of its box collider and bends that line
 * under the player. Start reads the collider to fix the three top points and the bounds the
 * player's bouncer can query, then lays a flat line. While a player that entered through the top
 * collider is stored, Update bends the five inner points around the player's position.
 * ResetTrampoline drops the player and plays a decaying wobble before the flat line returns. The
 * jump settings are only exposed through properties.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;

public class LineTrampoline : MonoBehaviour, ITrampoline
{
    #region Trampoline Settings
    /// <summary>
    /// Offsets of the inner line points, relative to the player. They are replaced with five
    /// defaults when the array is empty, and at most five fit into UpdateTrampolineLineWithPlayer's
    /// offset array.
    /// </summary>
    [SerializeField] Vector3[] bounceLocalPoints = new Vector3[5];
    /// <summary>
    /// Divides the player's depth below the top. Because it is negative, a player below the top
    /// gives a positive scale and the negative default Y offsets sink the line. Example: a depth of
    /// -0.45 gives a scale of 0.5, so an offset of -0.07 becomes -0.035.
    /// </summary>
    [SerializeField] float playerLineYInfluence = -0.9f;
    /// <summary>
    /// Scales the player's last offset from the top centre into the wobble's starting amplitudes.
    /// </summary>
    [SerializeField] float bounceAmplitudeMultiplier = 6f;
    [SerializeField] float bounceAttenuation = 0.65f;
    #endregion

    #region Jump Settings
    [Header("Jump Settings")]
    [SerializeField] float maxJumpPower = 500f;
    [SerializeField] float minJumpPower = 100f;
    [SerializeField] float jumpChargeThreshold = 9f;
    [SerializeField] float chargeMomentumReduction = 0.9f;
    #endregion

    [Header("Trampoline Settings")]
    [SerializeField] Collider2D topCollider;

    // Constants
    const int trampolineLinePointCount = 7;
    /// <summary>
    /// Milliseconds between wobble frames.
    /// </summary>
    const float bounceResetDelayMs = 10f;
    /// <summary>
    /// Per-frame decay. The wobble stops once the Y amplitude is 0.2 or below. Example: from 3, 3 ×
    /// 0.96^n drops below 0.2 after 67 frames.
    /// </summary>
    const float bounceAmplitudeXDecay = 0.95f;
    const float bounceAmplitudeYDecay = 0.96f;
    const float minBounceAmplitude = 0.2f;

    // Internal Components
    LineRenderer lineRenderer;
    BoxCollider2D boxCollider;
    Vector3 originPoint;
    Vector3 betweenPoint;
    Vector3 finishPoint;
    PlayerTrampolineBouncer player;
    Vector3 colliderCenterTopPoint;
    float leftXBoundary;
    float rightXBoundary;
    float upYBoundary;
    float minTrampolineY;
    float maxTrampolineY;
    float maxDisplacement;
    float halfWidth;

    // Public Accessors
    public Transform TrampolineTransform => transform;
    public Vector3 ColliderCenterTopPoint => colliderCenterTopPoint;
    public Vector3 BetweenPoint => betweenPoint;
    public float MaxJumpPower => maxJumpPower;
    public float MinJumpPower => minJumpPower;
    public float JumpChargeThreshold => jumpChargeThreshold;
    public float ChargeMomentumReduction => chargeMomentumReduction;
    public float MinTrampolineY => minTrampolineY;
    public float MaxTrampolineY => maxTrampolineY;
    public float LeftXBoundary => leftXBoundary;
    public float RightXBoundary => rightXBoundary;
    public float UpYBoundary => upYBoundary;
    public float MaxDisplacement => maxDisplacement;
    public float HalfWidth => halfWidth;

    void Start()
    {
        InitializeComponents();
        CalculateTrampolineBounds();
        SetDefaultLine();
        InitializeBouncePoints();
    }

    void Update()
    {
        if (player == null) return;

        UpdateTrampolineLineWithPlayer();
    }

    /// <summary>
    /// Reacts only to colliders touching the top collider. Kinematic players are ignored and not
    /// stored, so Update does not bend the line for them.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (!IsTopCollider(other)) return;

        player = other.GetComponent<PlayerTrampolineBouncer>();
        if (player == null) return;

        if (other.gameObject.GetComponent<PlayerManager>().isKinematic) { player = null; return; }

        player.OnTrampolineEnter(this);
    }

    void InitializeComponents()
    {
        lineRenderer = GetComponent<LineRenderer>();
        boxCollider = GetComponent<BoxCollider2D>();
        lineRenderer.positionCount = trampolineLinePointCount;
    }

    void CalculateTrampolineBounds()
    {
        // The three top points are converted to world space. The boundaries, top centre and
        // min/max Y stay in the collider's local space.
        Vector3 offset = boxCollider.offset;
        Vector3 size = boxCollider.size;

        Vector3[] topPoints = new Vector3[3];
        topPoints[0] = offset + new Vector3(-size.x, size.y, 0f) * 0.5f;
        topPoints[1] = offset + new Vector3(0f, size.y, 0f) * 0.5f;
        topPoints[2] = offset + new Vector3(size.x, size.y, 0f) * 0.5f;

        originPoint = transform.TransformPoint(topPoints[0]);
        betweenPoint = transform.TransformPoint(topPoints[1]);
        finishPoint = transform.TransformPoint(topPoints[2]);

        // Reaches 0.7 of the size from the centre, which is 0.2 of the size beyond each edge.
        // Example: with size.x = 2, the bounds are ±1.4 around offset.x.
        leftXBoundary = offset.x - size.x * 0.7f;
        rightXBoundary = offset.x + size.x * 0.7f;
        upYBoundary = offset.y + size.y * 0.7f;

        colliderCenterTopPoint = offset + new Vector3(0f, size.y, 0f) * 0.5f;
        minTrampolineY = offset.y - size.y * 0.5f;
        maxTrampolineY = offset.y + size.y * 0.5f;

        // Uses the absolute lossy scale so that a flipped object still gives positive world-unit
        // distances.
        Vector3 scale = boxCollider.transform.lossyScale;
        maxDisplacement = size.y * Mathf.Abs(scale.y);
        halfWidth = size.x * Mathf.Abs(scale.x) / 2f;
    }

    void SetDefaultLine()
    {
        // The end points sit on the top corners. All inner points share the top centre, so the
        // line looks straight.
        lineRenderer.SetPosition(0, originPoint);
        for (int i = 1; i < trampolineLinePointCount - 1; i++)
        {
            lineRenderer.SetPosition(i, betweenPoint);
        }
        lineRenderer.SetPosition(trampolineLinePointCount - 1, finishPoint);
    }

    void InitializeBouncePoints()
    {
        if (bounceLocalPoints == null || bounceLocalPoints.Length == 0)
        {
            bounceLocalPoints = new Vector3[5];
            bounceLocalPoints[0] = new Vector3(-0.08f, 0f);
            bounceLocalPoints[1] = new Vector3(-0.05f, -0.05f);
            bounceLocalPoints[2] = new Vector3(0f, -0.07f);
            bounceLocalPoints[3] = new Vector3(0.05f, -0.05f);
            bounceLocalPoints[4] = new Vector3(0.08f, 0f);
        }
    }

    /// <summary>
    /// The Y offsets grow with the player's depth below the top of the collider.
    /// </summary>
    void UpdateTrampolineLineWithPlayer()
    {
        Vector3[] offsets = new Vector3[5];
        for (int i = 0; i < bounceLocalPoints.Length; i++)
        {
            Vector3 playerLocal = transform.InverseTransformPoint(player.transform.position);
            offsets[i] = new Vector3(bounceLocalPoints[i].x, bounceLocalPoints[i].y * (playerLocal.y - colliderCenterTopPoint.y) / playerLineYInfluence);
        }

        // Each inner point is the player's position plus its offset, so the line follows the
        // player while the end points stay on the corners.
        for (int i = 0; i < offsets.Length; i++)
        {
            Vector3 linePoint = transform.TransformPoint(transform.InverseTransformPoint(player.transform.position) + offsets[i]);
            lineRenderer.SetPosition(i + 1, linePoint);
        }
    }

    public async void ResetTrampoline()
    {
        // Clearing player first stops Update from bending the line during the wobble. Nothing
        // happens when no player is stored.
        if (player == null) return;

        Vector3 lastPlayerPosition = player.transform.position;
        player = null;
        await ResetBounceLine(lastPlayerPosition);
    }

    async UniTask ResetBounceLine(Vector3 playerPosition)
    {
        Vector3 playerLocal = transform.InverseTransformPoint(playerPosition);
        Vector3 betweenLocal = transform.InverseTransformPoint(betweenPoint);

        // The starting amplitudes are the player's local offset from the top centre, times the
        // multiplier. Example: 0.5 below it gives a Y amplitude of -3.
        float bounceAmplitudeX = (playerLocal.x - betweenLocal.x) * bounceAmplitudeMultiplier;
        float bounceAmplitudeY = (playerLocal.y - betweenLocal.y) * bounceAmplitudeMultiplier;

        // Only the Y amplitude ends the loop. X decays alongside it.
        for (float i = 0f; Mathf.Abs(bounceAmplitudeY) > minBounceAmplitude; i++)
        {
            await UniTask.Delay(TimeSpan.FromMilliseconds(bounceResetDelayMs));
            bounceAmplitudeX *= bounceAmplitudeXDecay;
            bounceAmplitudeY *= bounceAmplitudeYDecay;
            UpdateBounceLine(i, bounceAmplitudeX, bounceAmplitudeY);
        }

        SetDefaultLine();
    }

    void UpdateBounceLine(float animationProgress, float bounceAmplitudeX, float bounceAmplitudeY)
    {
        int pointCount = bounceLocalPoints.Length;
        for (int i = 0; i < pointCount; i++)
        {
            // Weight is highest at the middle point. With 5 points and 0.65 attenuation: i=0 gives
            // 5 - 2 x 0.65 = 3.7.
            float weight = pointCount - Mathf.Abs(i - (pointCount - 1) / 2f) * bounceAttenuation;
            // sin·cos equals half of sin(2t), so as the frame counter t grows the points swing up
            // and down while the amplitude decays.
            float offsetY = Mathf.Sin(animationProgress) * Mathf.Cos(animationProgress) * bounceAmplitudeY * weight;
            // The points are spread evenly between the two ends of the line, centred on the
            // middle point.
            float offsetX = (i - (pointCount - 1) / 2f) * 2f * halfWidth / (pointCount + 1);
            Vector3 localOffset = new Vector3(offsetX, offsetY);
            // The offset is rotated by the object's Z angle and added to the world-space top
            // centre.
            Vector3 linePoint = Quaternion.Euler(0f, 0f, transform.eulerAngles.z) * localOffset + betweenPoint;
            lineRenderer.SetPosition(i + 1, linePoint);
        }
    }

    /// <summary>
    /// True only when the entering collider touches the top collider, so contacts from the sides or
    /// below are ignored.
    /// </summary>
    bool IsTopCollider(Collider2D col)
    {
        return col.IsTouching(topCollider);
    }
}
