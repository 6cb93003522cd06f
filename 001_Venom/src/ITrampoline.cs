/*
 * Read-only description of a trampoline: its transform, reference points, jump power range and
 * charge tuning. It also gives the vertical travel limits, the left, right and upper boundaries,
 * the maximum displacement and half the collider width, plus a reset call.
 */
using UnityEngine;

public interface ITrampoline
{
    public Transform TrampolineTransform { get; }
    public Vector3 ColliderCenterTopPoint { get; }
    public Vector3 BetweenPoint { get; }
    /// <summary>
    /// Together with MinJumpPower, sets the range of launch strength.
    /// </summary>
    public float MaxJumpPower { get; }
    public float MinJumpPower { get; }
    public float JumpChargeThreshold { get; }
    public float ChargeMomentumReduction { get; }
    public float MinTrampolineY { get; }
    public float MaxTrampolineY { get; }
    public float LeftXBoundary { get; }
    public float RightXBoundary { get; }
    public float UpYBoundary { get; }
    public float MaxDisplacement { get; }
    /// <summary>
    /// colliderのx軸の長さの半分 collider.size.x / 2
    /// </summary>
    public float HalfWidth { get; }

    void ResetTrampoline();
}
