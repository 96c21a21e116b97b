/*
 * Idle state that plays one animation, named by specialIdleAnimName, and marks itself complete
 * when that animation's completion callback fires.
 */
using UnityEngine;

internal class AvatarState_Unit_SpecialIdle : AvatarState
{
	/// <summary>
	/// Default clip name; it can be changed on the component before the state is entered.
	/// </summary>
	public string specialIdleAnimName = "IDLE003";
	//------------------------------------------------------------------------------------------
	public override string ToString(){return "SpecialIdle";}
	//------------------------------------------------------------------------------------------
	public override void OnEnterState(params object[] i_listParams)
	{
		// Parameters are ignored: the parameterless base entry is called, and both entries start
		// the same animation.
		base.OnEnterState();
		
		// 어차피 한번만 실행하면 끝
		m_avatar.StartAction( "Animation", OnCompleteSpecialIdleAnim, specialIdleAnimName ,1.0f, 0f, 0.3f, false );
	}
	//------------------------------------------------------------------------------------------
	public override void OnEnterState()
	{
		base.OnEnterState();
		
		// 어차피 한번만 실행하면 끝
		m_avatar.StartAction( "Animation", OnCompleteSpecialIdleAnim, specialIdleAnimName, 1.0f, 0f, 0.3f, false );
	}
	//------------------------------------------------------------------------------------------
	public override void OnExitState()
	{
		base.OnExitState();
	}
	//------------------------------------------------------------------------------------------
	void OnCompleteSpecialIdleAnim( AvatarAction i_avatarAction )
	{
		// Runs as the Animation action's completion callback.
		m_isComplete = true;
	}
}
