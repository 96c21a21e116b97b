using UnityEngine;

/// <summary>
/// Base of the states of an arena net unit: keeps the Avatar_NetUnit it belongs to.
/// </summary>
public class AvatarState_NetUnit : AvatarState
{
	protected Avatar_NetUnit master = null;

	public override void InitializeAvatarState()
	{
		base.InitializeAvatarState();
		master = GetComponent<Avatar_NetUnit>();
	}

	/// <summary>
	/// Lets subclasses that override OnEnterState run the base entry alone.
	/// </summary>
	public void InitEnterState()
	{
		base.OnEnterState();
	}

	/// <summary>
	/// False when the state sits on no Avatar_NetUnit.
	/// </summary>
	protected bool IsNetLocal()
	{
		return null != master && master.IsNetLocal();
	}
}
