/*
 * Death driven by a skill record. It loads the record named by parameter 0 and plays each action's
 * animation in order, facing targets as the actions specify. It does no movement and sends no
 * network message. A cancelled animation schedules destruction after a 3-second wait, and exit
 * destroys the avatar at once; both happen only when isDestroyAvatarOnDead is set.
 */
using UnityEngine;
using System.Collections;

internal class AvatarState_Unit_DemageDead : AvatarState_Unit_Skill {
	public override string ToString() {
		return "DemageDead";
	}
	
	public override void OnEnterState(params object[] i_listParams) {
		base.OnEnterState(i_listParams);
		
		ParamReader paramReader = new ParamReader(i_listParams);
		
		int skillInfoIndex = paramReader.GetValue<int>(0, 0);
		
		m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", skillInfoIndex);
		if(m_recordSkillInfo == null) {
			// A missing record logs the index and state name, then ends the state.
			UnityEngine.Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams[0] + " "+ToString());
			m_isComplete = true;
			return;
		}
		m_avatarCaster = (Avatar)i_listParams[1];

		// Stops any coroutine already running on this component, including one started during the
		// base entry, so only this sequence plays.
		StopAllCoroutines();
		StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
	}
	
	/// <summary>
	/// Without parameters there is no skill to play, so the state ends at once.
	/// </summary>
	public override void OnEnterState() {
		base.OnEnterState();
		m_isComplete = true;
	}
	
	protected override IEnumerator	Coroutine_Action(Action_Info[] i_skillActionList) {
		Action_Info	skillAction = null;

		for (int skillActionIndex = 0; skillActionIndex < i_skillActionList.Length; ++skillActionIndex) {
			skillAction = i_skillActionList[skillActionIndex];

			m_skillActionCurrent = skillAction;

			m_avatar.StopActionAll();
			
			LookAt(m_skillActionCurrent.LookAt);
			
			if (skillAction.AnimationName != null) {
				// Registers only a cancel callback. A null result moves on to the next action.
				AvatarAction	avatarActionAnimation = m_avatar.StartAction("Animation", null, new AvatarAction.delegateOnCancel(OnCancel_Skill), skillAction.AnimationName, GetAnimationSpeed(), (float)skillAction.ExitTime, 0.0f, true);
				if (avatarActionAnimation == null) {
					continue;
				}
				while (avatarActionAnimation.isComplete == false) {
					yield return new WaitForEndOfFrame();
				}
			} else {
				OnFigureEvent_Animation("activate");
				// 다음 스킬 이펙트로 넘어가기 전에 한프레임을 쉬어 준다
				yield return new WaitForEndOfFrame();
			}
		}

		OnComplete_Skill();
	}
	
	public override void OnExitState() {
		if (m_avatar.isDestroyAvatarOnDead) {
		AvatarManager.instance.DestroyAvatar(gameObject);
		}
	}
	
	public virtual void OnCancel_Skill() {
		StartCoroutine(Coroutine_WaitDestroy());
	}
	
	/// <summary>
	/// Takes an AvatarAction, so the parameterless OnComplete_Skill() call at the end of
	/// Coroutine_Action does not reach it.
	/// </summary>
	public virtual void OnComplete_Skill(AvatarAction i_avatarAction) {
		StartCoroutine(Coroutine_WaitDestroy());
	}
	
	/// <summary>
	/// The flag is checked after the 3-second wait, so clearing it during the wait keeps the
	/// avatar.
	/// </summary>
	IEnumerator Coroutine_WaitDestroy() {
		yield return new WaitForSeconds(3.0f);
		
		if (m_avatar.isDestroyAvatarOnDead) {
		AvatarManager.instance.DestroyAvatar(gameObject);
		}
	}
}
