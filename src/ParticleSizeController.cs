/*
 * Multiplies each live particle's size by a growth rate that decays with the particle's age,
 * capped at sizeLimit. Update drives it during play. OnDrawGizmosSelected also drives it whenever
 * the object is selected.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticleSizeController : MonoBehaviour
{
	private ParticleEmitter emitter;
	[SerializeField]
	private float sizeGrow;
	[SerializeField]
	private float sizeLimit = 1f;
	[SerializeField]
	private float sizeGrowDamping = 1f;
	
	void Awake()
	{
		emitter = transform.GetComponentFromThisAndChildren<ParticleEmitter>();
	}
	
	void OnDrawGizmosSelected()
	{
		if (emitter == null)
			return;
		
		updateParticles(Time.deltaTime);	
	}
	
	void Update()
	{
		if (Application.isPlaying == false )
			return;
		
		if (emitter == null)
			return;
		
		// A zero rate would multiply sizes by 0^dt and collapse them, so Update skips it.
		if(sizeGrow == 0f)
			return;
		
		updateParticles(Time.deltaTime);	
	}
	
	private void updateParticles(float timeDelta)
	{
		Particle[] realParticles = emitter.particles;
		
		// grow
		for (int i = 0; i < emitter.particleCount; i++)
		{
			if (sizeGrowDamping == 0.0f)
			{
				// Zero damping sets sizes to 0 directly instead of raising 0 to the particle's
				// age.
				realParticles[i].size = 0f;
			}
			else
			{
				float elapsedTime = realParticles[i].startEnergy - realParticles[i].energy;
				
				// sizeGrow is a per-second size multiplier, scaled by the damping once per second
				// of age. With sizeGrow 2, damping 1 and a 0.5 s frame, the size grows by 2^0.5 ≈
				// 1.41.
				float sizeGrowN = sizeGrow * Mathf.Pow(sizeGrowDamping, elapsedTime);
				
				float minSize = realParticles[i].size * Mathf.Pow(sizeGrowN, timeDelta );
				
				realParticles[i].size = Mathf.Max( 0, Mathf.Min(sizeLimit, minSize) );
			}
		}
		
		emitter.particles = realParticles;	
	}
}
