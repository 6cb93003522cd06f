/*
 * Each frame, eases a left and a right 2D position toward the world positions of two anchor
 * transforms. Each result is written to its eye material's _BlackEyeWorldPos vector, so the
 * materials receive a lagging position.
 */
using UnityEngine;

public class ZakoGirlEye : MonoBehaviour
{
    [SerializeField]
    private Material eyeMaterialLeft;
    [SerializeField]
    private Material eyeMaterialRight;

    [SerializeField]
    private Transform blackEyeAnchorLeft;
    [SerializeField]
    private Transform blackEyeAnchorRight;

    [SerializeField]
    private float blackEyeFollowSmoothTime = 0.1f;

    /// <summary>
    /// Both positions start at (0, 0), so in the first frames the values glide from the world
    /// origin toward the anchors.
    /// </summary>
    Vector2 blackEyePosLeft;
    Vector2 blackEyeFollowVeloLeft;
    Vector2 blackEyePosRight;
    Vector2 blackEyeFollowVeloRight;

    private void Update()
    {
        var leftTargetPos = blackEyeAnchorLeft.position;
        // X and Y are damped separately with their own velocity components, and the anchor's Z is
        // dropped.
        blackEyePosLeft.x = Mathf.SmoothDamp(blackEyePosLeft.x, leftTargetPos.x, ref blackEyeFollowVeloLeft.x, blackEyeFollowSmoothTime);
        blackEyePosLeft.y = Mathf.SmoothDamp(blackEyePosLeft.y, leftTargetPos.y, ref blackEyeFollowVeloLeft.y, blackEyeFollowSmoothTime);

        // The Vector2 converts to a Vector4 with Z and W set to 0.
        eyeMaterialLeft.SetVector("_BlackEyeWorldPos", blackEyePosLeft);

        var rightTargetPos = blackEyeAnchorRight.position;
        blackEyePosRight.x = Mathf.SmoothDamp(blackEyePosRight.x, rightTargetPos.x, ref blackEyeFollowVeloRight.x, blackEyeFollowSmoothTime);
        blackEyePosRight.y = Mathf.SmoothDamp(blackEyePosRight.y, rightTargetPos.y, ref blackEyeFollowVeloRight.y, blackEyeFollowSmoothTime);

        eyeMaterialRight.SetVector("_BlackEyeWorldPos", blackEyePosRight);
    }
}
