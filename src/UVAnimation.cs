/*
 * Scrolls the renderer's main texture offset at speed units per second once delay runs out. Start
 * applies startOffset right away.
 */
using UnityEngine;

public class UVAnimation : MonoBehaviour
{
	public float delay = 0.0f;
	public Vector2 startOffset = Vector2.zero;
	public Vector2 direction = Vector2.zero;
	public float speed = 0.1f;
	
	protected Vector2 offset = Vector3.zero;
	protected Material material;
	
	void Start()
	{
		material = gameObject.renderer.material;
		material.SetTextureOffset ("_MainTex", startOffset);
		offset = startOffset;
	}
	
	void Update ()
	{	
		if (delay > 0) {
			delay -= Time.deltaTime;
			return;
		}
		
		// Only the heading of direction matters; a zero direction stays zero, so nothing scrolls.
		offset += (direction.normalized * speed * Time.deltaTime);
		// Wrapping keeps each component in 0..1. At speed 0.1 along one axis, a full cycle takes
		// 10 seconds.
		offset.x = Mathf.Repeat(offset.x, 1);
		offset.y = Mathf.Repeat(offset.y, 1);
		material.SetTextureOffset ("_MainTex", offset);
	}
}
