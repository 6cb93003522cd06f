using Cysharp.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Read-only view of the player: rigidbody velocity one axis per call, landing and death state,
/// the water gauge and the counts kept for achievements.
/// </summary>
public interface IReadOnlyPlayerManager
{
    float PlayerRbVelocityX();
    float PlayerRbVelocityY();
    bool IsLand { get; }
    PlayerWaterGage PlayerWaterGage { get; }
    int TotalJumpCount { get; }
    int TotalWaterRecoverCounts { get; }
    int TotalOnTrampolineCounts { get; }
    bool IsDeath { get; }
    bool HasFiveJump { get; }
}
