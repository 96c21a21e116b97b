using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Touches on the level's main panel: a tap (a press released without dragging) on the ground
/// sends the player's avatar there, on the next update.
/// </summary>
public class InputManager
{
	/// <summary>
	/// A press dragged farther than this, in screen points, is no tap.
	/// </summary>
	public const float TapDragLimit = 20.0f;

	protected Dictionary<int, float> m_dictionaryDrag = new Dictionary<int, float>();
	protected bool m_isTap = false;
	protected Vector2 m_vTapPosition;

	public void OnTouchFromDevice(int i_iTouchID, bool i_isPress, Vector2 i_vPosition)
	{
		if (i_isPress)
		{
			m_dictionaryDrag[i_iTouchID] = 0.0f;
			return;
		}

		float drag = 0.0f;
		if (false == m_dictionaryDrag.TryGetValue(i_iTouchID, out drag)) return;
		m_dictionaryDrag.Remove(i_iTouchID);

		if (drag <= TapDragLimit)
		{
			m_isTap = true;
			m_vTapPosition = i_vPosition;
		}
	}

	public void OnDragFromDevice(int i_iTouchID, Vector2 i_vDelta)
	{
		float drag = 0.0f;
		if (m_dictionaryDrag.TryGetValue(i_iTouchID, out drag))
		{
			m_dictionaryDrag[i_iTouchID] = drag + i_vDelta.magnitude;
		}
	}

	public void Update()
	{
		if (false == m_isTap) return;
		m_isTap = false;

		Avatar player = AvatarManager.instance.avatarPlayer;
		if (null == player || null == player.formula || player.formula.isDead || player.pause) return;
		if (null == player.avatarController || null == Camera.main) return;

		// The ray meets the ground at the player's height, in front of the camera.
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(m_vTapPosition.x, m_vTapPosition.y, 0.0f));
		if (Mathf.Abs(ray.direction.y) < Utils.Epsilon) return;
		float distance = (player.transform.position.y - ray.origin.y) / ray.direction.y;
		if (distance < 0.0f) return;
		player.avatarController.Move(ray.origin + ray.direction * distance);
	}
}
