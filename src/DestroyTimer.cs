using UnityEngine;

public class DestroyTimer : MonoBehaviour
{
	/// <summary>
	/// accTime is only read as the starting value, 0, that the lifetime is reset to.
	/// </summary>
	private float accTime = 0.0f;
	private float liftTime = 0.0f;
	// Start is called before the first frame update
	void Start ()
	{
		liftTime = accTime;
	}

	// Update is called once per frame
	void Update ()
	{
		// The lifetime grows by the fixed step each frame, and the object returns to the pool once
		// it passes 0.1.
		liftTime += Time.fixedDeltaTime;

		if (liftTime > 0.1f) {
			PoolManager.Despawn (gameObject);
		}
	}

	void Spawn ()
	{
	}

	/// <summary>
	/// Resets the lifetime so a pooled object can be reused.
	/// </summary>
	void Recycle ()
	{
		liftTime = accTime;
	}
}
