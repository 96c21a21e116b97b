/*
 * Extension helpers for Unity transforms and GameObjects: single-axis edits of world position,
 * local position and local scale, turning toward target directions, component lookups on an
 * object, its children or its ancestors, and destroying or hiding children in bulk. Each setter
 * builds a whole new Vector3 because position and scale come back as copies whose fields can't be
 * set in place.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public static class NorvariaExtension
{
	/// <summary>
	/// Keeps world y and z, and the new x is a world coordinate, whatever the parent's transform.
	/// </summary>
	public static void SetX(this Transform transform, float x)
	{
		Vector3 newPosition = new Vector3(x, transform.position.y, transform.position.z);
		transform.position = newPosition;
	}
	
	public static void SetY(this Transform transform, float y)
	{
		Vector3 newPosition = new Vector3(transform.position.x, y, transform.position.z);
		transform.position = newPosition;
	}

	/// <summary>
	/// Unlike SetY, this works in the parent's space through localPosition.
	/// </summary>
	public static void SetLocalY(this Transform transform, float y)
	{
		Vector3 newPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
		transform.localPosition = newPosition;
	}

	/// <summary>
	/// Turns forward by at most maxRadianDeltaForward radians toward targetForward; LookRotation
	/// with no up vector uses world up, so any roll is dropped.
	/// </summary>
	public static void RotateTowards(this Transform transform, Vector3 targetForward, float maxRadianDeltaForward, float maxMagnitudeDeltaForward)
	{
		Vector3 newForward = Vector3.RotateTowards(transform.forward, targetForward, maxRadianDeltaForward, maxMagnitudeDeltaForward);
		transform.rotation = Quaternion.LookRotation(newForward);
	}

	/// <summary>
	/// Turns forward and up each toward its own target within its own limits, then builds the
	/// rotation from the pair; LookRotation keeps the forward exact and bends the up to fit.
	/// </summary>
	public static void RotateTowards(this Transform transform, Vector3 targetForward, float maxRadianDeltaForward, float maxMagnitudeDeltaForward, Vector3 targetUpward, float maxRadianDeltaUpward, float maxMagnitudeDeltaUpward)
	{
		Vector3 newUpward = Vector3.RotateTowards(transform.forward, targetForward, maxRadianDeltaForward, maxMagnitudeDeltaForward);
		Vector3 newRight = Vector3.RotateTowards(transform.up, targetUpward, maxRadianDeltaUpward, maxMagnitudeDeltaUpward);
		transform.rotation = Quaternion.LookRotation(newUpward, newRight);
	}

	public static void LookTowards(this Transform transform, Vector3 targetForward, Vector3 targetUpward)
	{
		transform.rotation = Quaternion.LookRotation(targetForward, targetUpward);
	}

	public static T GetComponentFromThisAndChildren<T>(this Transform transform) where T : UnityEngine.Component
	{
		T cmp = transform.GetComponent<T>();
		if(cmp != null)
			return cmp;
		// Only reached when this transform has no T; this search skips inactive children.
		return transform.GetComponentInChildren<T>();
	}

	public static T[] GetComponentsFromThisAndChildren<T>(this Transform transform) where T : UnityEngine.Component
	{
		// GetComponentsInChildren also searches this transform itself, so the own component is
		// left out of the children part when merging.
		T[] cmpChildren = transform.GetComponentsInChildren<T>();
		T cmp = transform.GetComponent<T>();
		if(cmpChildren.Length <= 0 && cmp == null)
			return new T[0];
		else if( cmp == null )
			return cmpChildren;
		else if( cmpChildren.Length <= 0 )
			return new T[] {cmp};

		// Example: a T on this object and on two children gives [own, child1, child2], and the
		// filter keeps the own entry from appearing twice.
		List<T> cmpResult = new List<T>( cmpChildren.Length + 1 );
		cmpResult.Add( cmp );
		cmpResult.AddRange( cmpChildren.Where( c => c != cmp ) );
		return cmpResult.ToArray();
	}

	public static T GetComponentFromParents<T>(this Transform transform) where T : UnityEngine.Component
	{
		// Starts at the parent, so a T on this transform is never returned; yields the nearest
		// ancestor's T, or null at the root.
		Transform parent = transform.parent;
		while(parent != null) {
			T cmp = parent.GetComponent<T>();
			if(cmp != null)
				return cmp;
			else
				parent = parent.parent;
		}
		
		return null;
	}

	public static T GetComponentFromParent<T>(this Transform transform) where T : UnityEngine.Component
	{
		if(null == transform.parent)
			return null;

		return transform.parent.GetComponent<T>();
	}

	public static void DeleteAllChildren(this Transform transform)
	{
		// Destroy is deferred to the end of the frame, so childCount stays constant and every
		// index is visited.
		for(int i=0; i<transform.childCount; i++)
			GameObject.Destroy( transform.GetChild(i).gameObject );
	}

	public static void DestroyAllChilds(this GameObject gameObject)
	{
		gameObject.transform.DeleteAllChildren();
	}

	/// <summary>
	/// Turns off every renderer of the object and its children, inactive ones too; the object
	/// keeps running.
	/// </summary>
	public static void InvisibleRecursivly(this GameObject gameObject)
	{
		foreach( Renderer renderer in gameObject.GetComponentsInChildren<Renderer>(true) )
			renderer.enabled = false;
	}

	public static void VisibleRecursivly(this GameObject gameObject)
	{
		// Passing true also reaches renderers on inactive children, as in InvisibleRecursivly.
		foreach( Renderer renderer in gameObject.GetComponentsInChildren<Renderer>(true) )
			renderer.enabled = true;
	}

	public static void DeleteAllChildrenWith<T>(this Transform transform) where T : UnityEngine.Component
	{
		// This search includes this transform, so a T on it is skipped to keep its own GameObject.
		T[] cmps = transform.GetComponentsInChildren<T>();
		foreach( T cmp in cmps )
			if( cmp.transform != transform )
				GameObject.Destroy( cmp.gameObject );
	}

	public static void SetScaleX(this Transform transform, float x)
	{
		// Sets localScale, so the world scale also depends on every ancestor's scale.
		transform.localScale = new Vector3(x, transform.localScale.y, transform.localScale.z);
	}

	public static void SetScaleY(this Transform transform, float y)
	{
		transform.localScale = new Vector3(transform.localScale.x, y, transform.localScale.z);
	}

	public static void SetScaleZ(this Transform transform, float z)
	{
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, z);
	}
}
