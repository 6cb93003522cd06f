/*
 * Spawns a one-off explosion particle effect at this object's position, using the prefab's own
 * rotation, and keeps a list of the spawned systems.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExplosionSpawner : MonoBehaviour
{
    private List<ParticleSystem> explosionParticles;
    [SerializeField]
    private ParticleSystem explosionParticlePrefab;

    public void Start()
    {
        // Explosion adds to this list, so Start must have run before the first explosion.
        explosionParticles = new List<ParticleSystem>();
    }

    public void Explosion()
    {
        ParticleSystem _explosionParticles = Instantiate(explosionParticlePrefab, transform.position, explosionParticlePrefab.transform.rotation);
        _explosionParticles.Play();
        explosionParticles.Add(_explosionParticles);
        // Each spawned effect is destroyed 10 seconds after spawning, whatever its own duration.
        Destroy(_explosionParticles.gameObject,10f);
    } 
}
