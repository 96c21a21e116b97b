/*
 * Waits delay seconds after Start, then on every physics step turns the object about axis at speed
 * degrees per second, without end.
 */
using System.Collections.Generic;

using UnityEngine;

public class RotateDelay : MonoBehaviour
{
	void Start()
	{
		StartCoroutine(Coroutine_RotateAround());	
	}
	
	public float delay = 0;
	public float speed = 1f;
	public Vector3 axis = Vector3.zero;
	
	System.Collections.IEnumerator Coroutine_RotateAround()
	{
		yield return new WaitForSeconds(delay);
		
		while (true)
		{
			transform.Rotate(axis, speed * Time.fixedDeltaTime); 
			yield return new WaitForFixedUpdate();
		}
	}
}
