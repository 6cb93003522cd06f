/*
 * On each particle collision, reads this object's live particles and ends every one with under one
 * second of life left, then writes the set back.
 */
using UnityEngine;

public class ParticleCollisionHandler : MonoBehaviour // このスクリプトはボトル交換できちゃったとしても外さないで
{
    private ParticleSystem localParticleSystem;

    void Start()
    {
        localParticleSystem = GetComponent<ParticleSystem>();
    }

    void OnParticleCollision(GameObject other)
    {
        // The buffer is sized to maxParticles and allocated again on every collision call.
        ParticleSystem.Particle[] particles = new ParticleSystem.Particle[localParticleSystem.main.maxParticles];
        int numParticlesAlive = localParticleSystem.GetParticles(particles);

        for (int i = 0; i < numParticlesAlive; i++)
        {
            if (particles[i].remainingLifetime < 1f)
            {
                particles[i].remainingLifetime = 0f;
            }
        }

        localParticleSystem.SetParticles(particles, numParticlesAlive);
    }
}
