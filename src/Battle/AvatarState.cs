using UnityEngine;

/// <summary>
/// One behaviour state of an avatar, a component on the avatar's object. The avatar registers its
/// states under their ToString text, keeps only the current one enabled and hands it the figure's
/// animation events.
/// </summary>
public class AvatarState : MonoBehaviour
{
	protected Avatar m_avatar = null;
	protected bool m_isComplete = false;
	protected bool m_isTransition = false;
	protected bool m_isActivate = false;

	public Avatar avatar { get { return m_avatar; } }

	/// <summary>
	/// Set when the state has run to its end; the avatar then leaves it on its next update.
	/// </summary>
	public bool isComplete { get { return m_isComplete; } }

	/// <summary>
	/// Set by a "transition" animation event: from there on the state may be replaced.
	/// </summary>
	public bool isTransition { get { return m_isTransition; } }

	public bool isActivate { get { return m_isActivate; } }

	public virtual void InitializeAvatarState()
	{
		m_avatar = GetComponent<Avatar>();
	}

	public virtual void OnEnterState()
	{
		m_isComplete = false;
		m_isTransition = false;
		m_isActivate = false;
	}

	public virtual void OnEnterState(params object[] i_listParams)
	{
		OnEnterState();
	}

	public virtual void OnExitState()
	{
		StopAllCoroutines();
	}

	public virtual void OnFigureEvent_Animation(string i_stringEvent)
	{
	}

	public virtual void OnFigureEvent_Animation(string[] i_stringEvents)
	{
		if (null != i_stringEvents && i_stringEvents.Length > 0)
		{
			OnFigureEvent_Animation(i_stringEvents[0]);
		}
	}
}
