using Cysharp.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Exposes only the player's rigidbody velocity, one axis per call.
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
