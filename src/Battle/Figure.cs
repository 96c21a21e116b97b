using UnityEngine;

/// <summary>
/// The model of an avatar's current hero, a child of the avatar. It carries the animations, the
/// pivot that targeting measures to, the sockets that remotes start from and the blocker that
/// keeps other units' paths off it, and it hands the clips' animation events to its avatar.
/// </summary>
public class Figure : MonoBehaviour
{
	[System.NonSerialized] public Avatar avatar;
	public Transform targetingPivotTransform;
	public GameObject[] attackSockets = new GameObject[0];
	public GameObject gridBlocker;
	public float radius = 0.5f;

	/// <summary>
	/// The socket of that number, or null when the figure has none.
	/// </summary>
	public GameObject GetAttackSocket(int i_iSocketIndex)
	{
		if (null == attackSockets || i_iSocketIndex < 0 || i_iSocketIndex >= attackSockets.Length)
		{
			return null;
		}
		return attackSockets[i_iSocketIndex];
	}

	public void EnableGridBlocker(bool i_isEnable)
	{
		if (null != gridBlocker)
		{
			gridBlocker.SetActive(i_isEnable);
		}
	}

	/// <summary>
	/// Called by the clips' animation events.
	/// </summary>
	public void OnFigureEvent_Animation(string i_stringEvent)
	{
		if (null != avatar)
		{
			avatar.OnFigureEvent_Animation(i_stringEvent);
		}
	}
}
