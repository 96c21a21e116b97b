/*
 * Starts an idle animation on entry through either overload. It uses the battle clip ("IDLE002")
 * while Level.instance exists and the plain idle clip ("IDLE001") otherwise. No completion
 * callback is registered, so the state does not mark itself complete.
 */
using UnityEngine;

internal class AvatarState_Unit_Idle : AvatarState {
	public string idleAnimName = "IDLE001";
	public string battleAnimName = "IDLE002";
	public float battleAnimTime = 3.0f;

	public override string ToString() {
		return "Idle";
	}

	public override void OnEnterState(params object[] i_listParams) {
		base.OnEnterState();
		
		if (null != Level.instance) {
			m_avatar.StartAction("Animation", null, battleAnimName, 1.0f, 0.0f, 0.2f, false);
		} else {
			m_avatar.StartAction("Animation", null, idleAnimName, 1.0f, 0.0f, 0.2f, false);
		}
	}

	public override void OnEnterState() {
		base.OnEnterState();
		
		if (null != Level.instance) {
			m_avatar.StartAction("Animation", null, battleAnimName, 1.0f, 0.0f, 0.2f, false);
		} else {
			m_avatar.StartAction("Animation", null, idleAnimName, 1.0f, 0.0f, 0.2f, false);
		}
	}

	public override void OnExitState() {
		base.OnExitState();
	}

	/// <summary>
	/// Cross-fades to the plain idle clip over 0.5 seconds and stops every other clip.
	/// </summary>
	void	OnCompleteBattleAnim(AvatarAction i_avatarAction) {
		m_avatar.figure.animation.CrossFade(idleAnimName, 0.5f, PlayMode.StopAll);
	}
}
