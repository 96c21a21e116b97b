/*
 * Plays the configurable cheer clip (by default "CHEER001") once through either entry overload.
 * The state is marked complete when that animation's completion callback fires.
 */
using UnityEngine;

internal class AvatarState_Unit_Cheer : AvatarState {
	public string	cheerAnimName = "CHEER001";

	public override string ToString() {
		return "Cheer";
	}
	
	public override void OnEnterState(params object[] i_listParams) {
		base.OnEnterState();
		
		m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteCheerAnim), cheerAnimName, 1.0f, 0.0f, 0.3f, false);
	}
	
	public override void OnEnterState() {
		base.OnEnterState();
		
		m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteCheerAnim), cheerAnimName, 1.0f, 0.0f, 0.3f, false);
	}
	
	public override void OnExitState() {
		base.OnExitState();
	}
	
	private	void	OnCompleteCheerAnim(AvatarAction i_avatarAction) {
		m_isComplete	= true;
	}
}
