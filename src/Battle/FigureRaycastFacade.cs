using UnityEngine;

/// <summary>
/// Picks what a touch on the screen points at among the figures in the world.
/// </summary>
public static class FigureRaycastFacade
{
	/// <summary>
	/// The T on the object the ray through the screen point hits, or on the nearest of its parents
	/// that has one; null when the ray hits nothing or no such T is above the hit.
	/// </summary>
	public static T RaycastParent<T>(Camera i_camera, Vector2 i_vScreenPosition) where T : Component
	{
		if (null == i_camera) return null;

		RaycastHit hit;
		if (false == Physics.Raycast(i_camera.ScreenPointToRay(i_vScreenPosition), out hit)) return null;

		for (Transform t = hit.transform; null != t; t = t.parent)
		{
			T found = t.GetComponent<T>();
			if (null != found) return found;
		}
		return null;
	}
}
