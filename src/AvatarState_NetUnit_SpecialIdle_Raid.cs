/*
 * Plays the special idle clip (by default "IDLE003") once on entry through either overload. The
 * state is marked complete when that animation's completion callback fires.
 */
using UnityEngine;

internal class AvatarState_NetUnit_SpecialIdle_Raid : AvatarState_NetUnit_Raid {
	public string	specialIdleAnimName = "IDLE003";

	public override string ToString() {
		return "SpecialIdle";
	}
	
	public override void OnEnterState(params object[] i_listParams) {
		// Parameters passed to this overload are not used.
		base.OnEnterState();
		
		m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteSpecialIdleAnim), specialIdleAnimName, 1.0f, 0.0f, 0.3f, false);
	}
	
	public override void OnEnterState() {
		base.OnEnterState();

		m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteSpecialIdleAnim), specialIdleAnimName, 1.0f, 0.0f, 0.3f, false);
	}
	
	public override void OnExitState() {
		base.OnExitState();
	}
	
	void	OnCompleteSpecialIdleAnim(AvatarAction i_avatarAction) {
		m_isComplete	= true;
	}
}
