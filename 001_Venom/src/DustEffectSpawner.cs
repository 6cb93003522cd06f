/*
 * Spawns a dust effect at the first contact point of any 2D collision faster than triggerVelocity.
 * The effect is scaled by the collision speed and destroyed after destroyTime seconds.
 */
using UnityEngine;

public class DustEffectSpawner : MonoBehaviour
{
    [Header("発火する最低限の衝突速度")]
    [SerializeField] float triggerVelocity = 8f;
    [Header("エフェクトのスケール=1となる基準の衝突速度")]
    [SerializeField] float baseVelocity = 10f;
    [Header("エフェクトのスケールの上限")]
    [SerializeField] float maxScale = 2f;

    [SerializeField] GameObject dustEffectPrefab;
    [SerializeField] float spawnPosZOffset;
    [SerializeField] float destroyTime = 1f;

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.relativeVelocity.magnitude > triggerVelocity)
        {
            // The contact point is 2D, so Z is taken from this object's position plus
            // spawnPosZOffset.
            Vector3 collisionPoint = new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y,transform.position.z+spawnPosZOffset);
            GameObject dustEffect = Instantiate(dustEffectPrefab, collisionPoint, Quaternion.identity);

            // With the defaults, a speed of 15 gives 1.5 and 25 gives 2.5, which is clamped to 2.
            // A speed just over 8 gives about 0.8, so weak hits shrink the effect below 1.
            float scaleSize = collision.relativeVelocity.magnitude / baseVelocity;
            scaleSize = Mathf.Clamp(scaleSize, 0, maxScale);
            dustEffect.transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);

            Destroy(dustEffect, destroyTime);
        }
    }
}
