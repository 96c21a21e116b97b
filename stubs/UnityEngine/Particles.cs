// Stand-in of Unity's engine: ParticleSystem and the legacy ParticleEmitter (values only; nothing is drawn).
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        bool m_isPlaying;
        bool m_enableEmission = true;
        bool m_loop = true;
        float m_duration = 5f;
        float m_startDelay;
        float m_playbackSpeed = 1f;
        float m_startSize = 1f;
        Color m_startColor = Color.white;

        public bool isPlaying { get { return m_isPlaying; } }
        public bool enableEmission { get { return m_enableEmission; } set { m_enableEmission = value; } }
        public bool loop { get { return m_loop; } set { m_loop = value; } }
        public float duration { get { return m_duration; } }
        /// <summary>
        /// Always 0 in this stub, because no particles are emitted; Unity reports the number of
        /// live particles.
        /// </summary>
        public int particleCount { get { return 0; } }
        public float time { get; set; }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { m_isPlaying = true; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) if (p != this) p.m_isPlaying = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { m_isPlaying = false; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) if (p != this) p.m_isPlaying = false; }
        public void Pause() { m_isPlaying = false; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        /// <summary>
        /// Simulate only records the time in this stub and advances no particles, while Unity steps
        /// the system forward by t seconds.
        /// </summary>
        public void Simulate(float t) { time = t; }
        public void Simulate(float t, bool withChildren) { time = t; }
        public void Simulate(float t, bool withChildren, bool restart) { time = t; }
    }

    public struct Particle
    {
        public Vector3 position { get; set; }
        public Vector3 velocity { get; set; }
        public float energy { get; set; }
        public float startEnergy { get; set; }
        public float size { get; set; }
        public float rotation { get; set; }
        public Color color { get; set; }
    }

    public class ParticleEmitter : Component
    {
        bool m_emit = true;
        bool m_enabled = true;
        bool m_useWorldSpace;
        Particle[] m_particles = new Particle[0];

        public bool emit { get { return m_emit; } set { m_emit = value; } }
        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
        public bool useWorldSpace { get { return m_useWorldSpace; } set { m_useWorldSpace = value; } }
        public int particleCount { get { return m_particles.Length; } }
        public Particle[] particles { get { return (Particle[])m_particles.Clone(); } set { m_particles = value ?? new Particle[0]; } }
    }
}
