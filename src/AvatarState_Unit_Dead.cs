/*
 * Plays "DIE001" once on entry through either overload, with both completion and cancel callbacks.
 * Completion, cancel and exit each destroy the avatar's GameObject through AvatarManager, but only
 * when isDestroyAvatarOnDead is set. So whether the body is removed after dying depends entirely
 * on that flag.
 */
using UnityEngine;

internal class AvatarState_Unit_Dead : AvatarState {
	public override string ToString() {
		return "Dead";
	}
	
	public override void OnEnterState(params object[] i_listParams) {
		base.OnEnterState();
		
		m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteAction), new AvatarAction.delegateOnCancel(OnCancel), "DIE001", 1.0f, 3.0f, 0.0f, false);
	}
	
	public override void OnEnterState() {
		base.OnEnterState();
		
		m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteAction), new AvatarAction.delegateOnCancel(OnCancel), "DIE001", 1.0f, 3.0f, 0.0f, false);
	}
	
	public override void OnExitState() {
		if (m_avatar.isDestroyAvatarOnDead) {
		AvatarManager.instance.DestroyAvatar(gameObject);
		}
	}
	
	protected void OnCompleteAction(AvatarAction i_avatarAction) {
		if (m_avatar.isDestroyAvatarOnDead) {
		AvatarManager.instance.DestroyAvatar(gameObject);
		}
	}

	protected void OnCancel() {
		if (m_avatar.isDestroyAvatarOnDead) {
		AvatarManager.instance.DestroyAvatar(gameObject);
		}
	}
}
