/*
 * Plays the animation named by specialIdleAnimName once on entry and marks the state complete when
 * that animation's complete callback fires.
 */
using UnityEngine;

internal class AvatarState_NetUnit_SpecialIdle : AvatarState_NetUnit
{
	public string specialIdleAnimName = "IDLE003";
	
	public AvatarState_NetUnit_SpecialIdle() { }
	
	public override string ToString()
	{
		return "SpecialIdle";
	}
	
	/// <summary>
	/// Calls the parameterless base entry, so any parameters passed in are ignored, and both
	/// overloads behave the same.
	/// </summary>
	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState();
		
		m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(this.OnCompleteSpecialIdleAnim), new object[]{specialIdleAnimName, 1f, 0f, 0.3f, false});
	}
	public override void OnEnterState()
	{
		base.OnEnterState();
		
		m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(this.OnCompleteSpecialIdleAnim), new object[]{specialIdleAnimName, 1f, 0f, 0.3f, false});
	}
	
	public override void OnExitState()
	{
		base.OnExitState();
	}
	
	private void OnCompleteSpecialIdleAnim(AvatarAction i_avatarAction)
	{
		m_isComplete = true;
	}
}
