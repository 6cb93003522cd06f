using Lean.Gui;
using UnityEngine;

/// <summary>
/// Attach this script to a GameObject that also has a LeanPolygon component.
/// It will initialize the polygon to a 4-point anchored box at runtime (unless disabled)
/// and wobble each corner with independent random speed and amplitude.
/// </summary>
public class TextBoxPolygonAnimator : MonoBehaviour
{
    [SerializeField]
    private LeanPolygon polygon;

    [SerializeField]
    private bool forceAnchoredBox = true;

    [Header("Wobble Settings")]
    [SerializeField]
    private Vector2 strengthRange = new Vector2(2f, 8f);

    [SerializeField]
    private Vector2 periodRange = new Vector2(1f, 2.5f);

    private readonly Vector2[] amplitudes = new Vector2[4];
    private readonly float[] angularFrequencies = new float[4];
    private readonly float[] phases = new float[4];

    private void Awake()
    {
        if (polygon == null)
        {
            polygon = GetComponent<LeanPolygon>();
        }
    }

    private void Start()
    {
        if (polygon != null)
        {
            // A polygon with other than four points is always rebuilt, because Update indexes
            // corners 0 to 3.
            if (forceAnchoredBox || polygon.Points.Count != 4)
            {
                SetAnchoredBox(polygon);
            }

            InitializeCornerParams();
        }
    }

    private void Update()
    {
        if (polygon == null || polygon.Points.Count < 4)
        {
            return;
        }

        float time = Time.time;
        for (int i = 0; i < 4; i++)
        {
            Vector4 point = polygon.Points[i];

            float wave = Mathf.Sin(angularFrequencies[i] * time + phases[i]);
            Vector2 offset = amplitudes[i] * wave;

            // The x and y components are pixel offsets from the anchor held in z and w, so the
            // wobble is absolute around each corner rather than added up over frames.
            point.x = offset.x;
            point.y = offset.y;
            polygon.Points[i] = point;
        }

        polygon.SetVerticesDirty();
    }

    /// <summary>
    /// Populates the polygon with its relative corners (0–1 range).
    /// </summary>
    private void SetAnchoredBox(LeanPolygon target)
    {
        var points = target.Points;
        points.Clear();

        // The corners run counter-clockwise in anchor space: bottom-left, top-left, top-right,
        // bottom-right.
        points.Add(new Vector4(0f, 0f, 0f, 0f));
        points.Add(new Vector4(0f, 0f, 0f, 1f));
        points.Add(new Vector4(0f, 0f, 1f, 1f));
        points.Add(new Vector4(0f, 0f, 1f, 0f));

        target.SetVerticesDirty();
    }

    /// <summary>
    /// Randomizes amplitude direction, magnitude, frequency, and phase for each corner.
    /// </summary>
    private void InitializeCornerParams()
    {
        for (int i = 0; i < 4; i++)
        {
            float magnitude = Random.Range(strengthRange.x, strengthRange.y);
            float angle = Random.Range(0f, Mathf.PI * 2f);
            amplitudes[i] = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * magnitude;

            float period = Random.Range(periodRange.x, periodRange.y);
            // A zero or negative period gives zero frequency, so that corner keeps a fixed offset
            // of amplitude × sin(phase).
            angularFrequencies[i] = period > 0f ? (Mathf.PI * 2f) / period : 0f;

            phases[i] = Random.Range(0f, Mathf.PI * 2f);
        }
    }
}
