using UnityEngine;

/// <summary>
/// A running piece of an avatar's behaviour (an animation, a thrust, ...). The avatar keeps one
/// instance per kind, keyed by ToString, starts it with parameters and ticks it until complete.
/// </summary>
public class AvatarAction
{
	public delegate void delegateOnComplete(AvatarAction i_avatarAction);
	public delegate void delegateOnCancel();

	protected Avatar m_avatar = null;
	protected bool m_isComplete = true;
	protected delegateOnComplete m_delegateOnComplete = null;
	protected delegateOnCancel m_delegateOnCancel = null;

	public Avatar avatar { get { return m_avatar; } }

	public bool isComplete { get { return m_isComplete; } }

	public virtual void InitializeAvatarAction(Avatar i_avatar)
	{
		m_avatar = i_avatar;
	}

	public virtual void OnStartAction(delegateOnComplete i_delegateOnComplete, params object[] i_listParams)
	{
		m_isComplete = false;
		m_delegateOnComplete = i_delegateOnComplete;
		m_delegateOnCancel = null;
	}

	public virtual void OnStartAction(delegateOnComplete i_delegateOnComplete, delegateOnCancel i_delegateOnCancel, params object[] i_listParams)
	{
		m_isComplete = false;
		m_delegateOnComplete = i_delegateOnComplete;
		m_delegateOnCancel = i_delegateOnCancel;
	}

	/// <summary>
	/// Called when the avatar stops the action or it completes; an action stopped before its end
	/// counts as done from then on.
	/// </summary>
	public virtual void OnEndAction()
	{
		m_isComplete = true;
	}

	public virtual void Update()
	{
	}
}
