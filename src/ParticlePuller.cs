/*
 * Pulls an emitter's particles toward this object and swirls them around it on each physics step.
 * Awake finds the emitter and seeds the twist speed. FixedUpdate reads the particle array, changes
 * every particle's velocity and position, then assigns the array back to the emitter.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticlePuller : MonoBehaviour
{
	[SerializeField]
	ParticleEmitter emitter;
	[SerializeField]
	float pullForce = 1f;
	[SerializeField]
	float twistForce = 1f;
	float twistSpeed;
	[SerializeField]
	float twistAcceleration = 0.2f;
	
	void Awake()
	{
		// The twist speed starts at twistForce and then changes by twistAcceleration per second.
		twistSpeed = twistForce;
		
		// A serialized emitter takes precedence; otherwise this object is searched, then its
		// children.
		if (emitter != null)
			return;
		
		emitter = GetComponent<ParticleEmitter>();
		
		if (emitter == null)
			emitter = transform.GetComponentInChildren<ParticleEmitter>();
	}
	
	void FixedUpdate()
	{
		if (emitter == null)
			return;
		
		Particle[] realParticles = emitter.particles;
		
		if (realParticles.Length <= 0)
			return;
		
		Vector3 originPoint = transform.position;
		// The same center expressed in the emitter's local space, used when its particles are not
		// in world space.
		Vector3 localPoint = emitter.transform.InverseTransformPoint(originPoint);
		
		twistSpeed += twistAcceleration * Time.fixedDeltaTime;
		// This is the Z rotation for one step. A twistSpeed of 1 with a 0.02 step turns about 1.15
		// degrees.
		Quaternion rot = Quaternion.Euler( new Vector3(0f, 0f, twistSpeed * Mathf.Rad2Deg * Time.fixedDeltaTime));
		
		for (int i = 0; i < realParticles.Length; i++)
		{	
			Vector3 pullDir;
			
			if (!emitter.useWorldSpace)
				pullDir = (realParticles[i].position - localPoint);
			else
				pullDir = (realParticles[i].position - originPoint);
			
			pullDir.Normalize();

			// Velocity loses a fixedDeltaTime fraction each step and gains pullForce per second
			// toward the center. pullDir points outward, hence the minus.
			realParticles[i].velocity = realParticles[i].velocity * (1 - Time.fixedDeltaTime) - pullDir * Time.fixedDeltaTime * pullForce;
			
			Vector3 nextPosition = realParticles[i].position + (realParticles[i].velocity * Time.fixedDeltaTime);
			
			Vector3 center = emitter.useWorldSpace ? originPoint : localPoint;
			realParticles[i].position = center + rot * (nextPosition - center);
		}
		emitter.particles = realParticles;
	}
}
