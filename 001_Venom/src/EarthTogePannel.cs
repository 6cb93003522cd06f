/*
 * Scales this object every frame by its distance to the player, from maxScale when close to
 * minScale when far, and eases the current scale toward that target.
 */
using UnityEngine;

public class EarthTogePannel : MonoBehaviour
{
    [SerializeField] Transform player;
    [SerializeField] float maxDistance     = 20;
    [SerializeField] float minDistance     = 8;
    [SerializeField] float maxScale        = 1.5f;
    [SerializeField] float minScale        = 0.5f;

    [SerializeField] float smoothingFactor = 0.1f;

    private Vector3 baseScale;

    private Vector3 currentScale;

    void Start()
    {
        baseScale = transform.localScale;
        currentScale = baseScale;
    }

    void Update()
    {
        float distance = Vector3.Distance(player.position, transform.position);  // プレイヤーとの距離を計算

        // Lerp clamps t to 0..1. With the defaults, distance 0 gives 1.5, 10 gives 1.0, and 20 or
        // more gives 0.5.
        float targetScale = Mathf.Lerp(maxScale, minScale, distance / maxDistance);

        Vector3 newScale = baseScale * targetScale;

        // Each frame closes smoothingFactor (10% by default) of the gap that remains.
        currentScale = Vector3.Lerp(currentScale, newScale, smoothingFactor);  // スムージング処理

        transform.localScale = currentScale;  // スケールを反映
    }
}
