/*
 * Plays the clip named by the first parameter once and completes when it finishes. With no
 * parameters, or through the parameterless entry, the state completes immediately.
 */
using UnityEngine;

internal class AvatarState_Unit_Animation : AvatarState {
	public override string ToString() {
		return "Animation";
	}
	
	public override void OnEnterState(params object[] i_listParams) {
		base.OnEnterState();

		if(i_listParams.Length > 0)
		{
			// Parameter 0 is passed to StartAction as the clip name.
			m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteAnimation), i_listParams[0], 1.0f, 0.0f, 0.3f, false);
		}
		else
		{
			m_isComplete	= true;
		}

	}
	
	public override void OnEnterState() {
		base.OnEnterState();
		
		m_isComplete	= true;
	}
	
	public override void OnExitState() {
		base.OnExitState();
	}
	
	void	OnCompleteAnimation(AvatarAction i_avatarAction) {
		m_isComplete	= true;
	}
}
