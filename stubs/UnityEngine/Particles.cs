// Stand-in for ParticleSystem: Play/Stop state and the module settings as data, with no particles.
// The modules are handles, as in Unity: a module struct copied into a local still writes through to
// its ParticleSystem.
using System;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        [SerializeField] int m_MaxParticles = 1000;
        [SerializeField] MinMaxCurve m_StartLifetime = new MinMaxCurve(5f);
        [SerializeField] Burst[] m_Bursts = new Burst[0];
        [SerializeField] float m_ShapeAngle = 25f;
        [SerializeField] MinMaxCurve m_Bounce = new MinMaxCurve(1f);
        [SerializeField] bool m_LimitVelocityEnabled;
        [SerializeField] MinMaxCurve m_LimitX = new MinMaxCurve(1f);
        [SerializeField] MinMaxCurve m_LimitY = new MinMaxCurve(1f);
        [SerializeField] MinMaxCurve m_LimitZ = new MinMaxCurve(1f);
        [NonSerialized] bool playing;

        public bool isPlaying => playing;

        /// <summary>Plays this system and the ones below it.</summary>
        public void Play()
        {
            foreach (var ps in GetComponentsInChildren<ParticleSystem>()) ps.playing = true;
        }

        public void Stop()
        {
            foreach (var ps in GetComponentsInChildren<ParticleSystem>()) ps.playing = false;
        }

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        public ShapeModule shape => new ShapeModule(this);
        public CollisionModule collision => new CollisionModule(this);
        public LimitVelocityOverLifetimeModule limitVelocityOverLifetime => new LimitVelocityOverLifetimeModule(this);

        /// <summary>No particles are simulated: the set is always empty.</summary>
        public int GetParticles(Particle[] particles) => 0;

        /// <summary>
        /// Does nothing in this stub, so the particles passed in are dropped; Unity writes the
        /// first size of them back into the system.
        /// </summary>
        public void SetParticles(Particle[] particles, int size) { }

        [Serializable]
        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant) : this(constant, constant) { }

            public MinMaxCurve(float min, float max)
            {
                constantMin = min;
                constantMax = max;
            }

            public float constantMin { get; set; }
            public float constantMax { get; set; }
        }

        [Serializable]
        public struct Burst
        {
            public MinMaxCurve count { get; set; }
        }

        public struct Particle
        {
            public float remainingLifetime { get; set; }
        }

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }

            public int maxParticles { get => ps.m_MaxParticles; set => ps.m_MaxParticles = value; }
            public MinMaxCurve startLifetime { get => ps.m_StartLifetime; set => ps.m_StartLifetime = value; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }

            public Burst GetBurst(int index) => ps.m_Bursts[index];
            public void SetBurst(int index, Burst burst) => ps.m_Bursts[index] = burst;
            public void SetBursts(Burst[] bursts) => ps.m_Bursts = (Burst[])bursts.Clone();
        }

        public struct ShapeModule
        {
            readonly ParticleSystem ps;
            internal ShapeModule(ParticleSystem ps) { this.ps = ps; }

            public float angle { get => ps.m_ShapeAngle; set => ps.m_ShapeAngle = value; }
        }

        public struct CollisionModule
        {
            readonly ParticleSystem ps;
            internal CollisionModule(ParticleSystem ps) { this.ps = ps; }

            public MinMaxCurve bounce { get => ps.m_Bounce; set => ps.m_Bounce = value; }
        }

        public struct LimitVelocityOverLifetimeModule
        {
            readonly ParticleSystem ps;
            internal LimitVelocityOverLifetimeModule(ParticleSystem ps) { this.ps = ps; }

            public bool enabled { get => ps.m_LimitVelocityEnabled; set => ps.m_LimitVelocityEnabled = value; }
            public MinMaxCurve limitX { get => ps.m_LimitX; set => ps.m_LimitX = value; }
            public MinMaxCurve limitY { get => ps.m_LimitY; set => ps.m_LimitY = value; }
            public MinMaxCurve limitZ { get => ps.m_LimitZ; set => ps.m_LimitZ = value; }
        }
    }
}
