/*
 * Captures the world rotation and position at Start. In every LateUpdate where the matching flag
 * is set, it writes them back, undoing any movement made earlier that frame, such as by a moving
 * parent.
 */
using UnityEngine;

class FreezeTransform : MonoBehaviour
{
	protected Transform objectTransform;
	public bool freezeRotation;
	public bool freezePosition;

	private Quaternion m_rotation = Quaternion.identity;
	private Vector3 m_position = Vector3.zero;

	void Awake()
	{
		objectTransform = this.gameObject.transform;
	}

	void Start()
	{
		m_rotation = objectTransform.rotation;
		m_position = objectTransform.position;
	}

	void LateUpdate()
	{
		if (freezeRotation)
			objectTransform.rotation = m_rotation;
		if (freezePosition)
			objectTransform.position = m_position;
	}
}
