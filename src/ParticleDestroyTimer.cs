using UnityEngine;

public class ParticleDestroyTimer : MonoBehaviour
{
	[SerializeField]
	private float duration = 2.0f; // total time to work
	[SerializeField]
	private float stopEmit = 2.0f; // particle emitter work time before stop emit
	/// <summary>
	/// Counted down in Update and reset on Recycle.
	/// </summary>
	private float termAcc = 0.0f; // real time before stop emit
	private bool dontUpdate;
	private float liftTime; //time before despawn
	
	// Use this for initialization
	void Start ()
	{
		termAcc = stopEmit;
		liftTime = duration;
	}
	
	// Update is called once per frame
	void Update ()
	{
		liftTime -= Time.deltaTime;
		
		// The lifetime check runs before the emit check, so despawn happens even while emission is
		// still running.
		if (liftTime <= 0)
		{
			PoolManager.Despawn(gameObject);
			return;
		}
		
		if (dontUpdate)
			return;
		
		if (termAcc>0 )
		{
		    termAcc -= Time.deltaTime;
			return;
		}
		
		// Emission is switched off once, then dontUpdate skips this search on later frames.
		foreach (ParticleEmitter p in transform.GetComponentsInChildren<ParticleEmitter>())
        {
			p.emit = false;
		}
		
		dontUpdate = true;
	}
	
	void Spawn()
	{
	}
	
	/// <summary>
	/// This resets both timers, dontUpdate and emission for reuse from the pool.
	/// </summary>
	void Recycle()
	{
		termAcc = stopEmit;
		liftTime = duration;
		dontUpdate = false;
		foreach (ParticleEmitter p in transform.GetComponentsInChildren<ParticleEmitter>(true))
		{
			p.emit = true;
		}
	}
}
