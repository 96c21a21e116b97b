/*
 * Advances the particle system by unscaled real time each frame, so its playback does not depend
 * on Time.timeScale.
 */
using UnityEngine;

class RealTimeParticle : MonoBehaviour
{
	public ParticleSystem Particle;

    private float m_startTime;
    
    void Awake()
    {
        if (null == Particle)
        {
            Particle = GetComponentInChildren<ParticleSystem>();
        }
    }

    void Start()
    {
        m_startTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        float tempTime = Time.realtimeSinceStartup - m_startTime;

        // Restart is false, so each call adds about one frame, e.g. 0.016 s, to the current state.
        Particle.Simulate(tempTime, true, false);

        m_startTime = Time.realtimeSinceStartup;
    }
}
