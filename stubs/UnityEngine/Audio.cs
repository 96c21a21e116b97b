// Stand-in of Unity's engine: AudioSource and AudioClip (values only; nothing is heard).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        /// <summary>
        /// Always 0 in this stub, unlike Unity, which gives the clip's length in seconds.
        /// </summary>
        public float length { get { return 0f; } }
    }

    public sealed class AudioSource : Behaviour
    {
        AudioClip m_clip;
        float m_volume = 1f;
        float m_pitch = 1f;
        bool m_loop;
        bool m_mute;
        bool m_playOnAwake = true;
        bool m_isPlaying;

        public AudioClip clip { get { return m_clip; } set { m_clip = value; } }
        public float volume { get { return m_volume; } set { m_volume = Mathf.Clamp01(value); } }
        public float pitch { get { return m_pitch; } set { m_pitch = value; } }
        public bool loop { get { return m_loop; } set { m_loop = value; } }
        public bool mute { get { return m_mute; } set { m_mute = value; } }
        /// <summary>
        /// The time here stays at whatever was last set; in Unity it advances as the clip plays.
        /// </summary>
        public float time { get; set; }

        /// <summary>A clip of no length ends at once; only a looping source keeps playing.</summary>
        public bool isPlaying { get { return m_isPlaying && m_loop && m_clip != null; } }

        public void Play() { m_isPlaying = true; }
        /// <summary>
        /// The delay is ignored here and play starts at once; Unity postpones the start by that
        /// many samples.
        /// </summary>
        public void Play(ulong delay) { m_isPlaying = true; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_isPlaying = false; }
        public void Pause() { m_isPlaying = false; }
    }
}
