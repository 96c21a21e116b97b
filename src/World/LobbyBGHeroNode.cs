using UnityEngine;

/// <summary>
/// Where one party hero stands in the lobby: the avatar is created under this transform, and the
/// node puts its own ground shadow under it while it stands here.
/// </summary>
public class LobbyBGHeroNode : MonoBehaviour
{
	public GameObject shadowPrefab = null;

	private Avatar m_avatar = null;
	private GameObject shadowObject = null;

	public Avatar Avatar
	{
		get { return m_avatar; }
	}

	public void SetAvatar(Avatar i_avatar)
	{
		m_avatar = i_avatar;
		if (null == i_avatar)
			return;

		// The lobby draws the node's shadow instead of the avatar's battle shadow.
		i_avatar.ShowShadow(false);

		if (null == shadowObject && null != shadowPrefab)
		{
			shadowObject = GameObject.Instantiate(shadowPrefab, transform.position, Quaternion.identity) as GameObject;
			shadowObject.transform.parent = transform;
		}
	}

	/// <summary>
	/// Ends the node's shadow when its avatar leaves; the avatar itself is ended by its owner.
	/// </summary>
	public void DestroyshadowObject()
	{
		if (null != shadowObject)
		{
			GameObject.Destroy(shadowObject);
			shadowObject = null;
		}
		m_avatar = null;
	}
}
