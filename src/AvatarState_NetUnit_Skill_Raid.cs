/*
 * Runs a skill as a networked raid avatar state. On entry it loads the skill record by index and
 * plays that record's actions, each usually as an animation whose figure events ("activate",
 * "startmove" and others) drive targeting, movement and effects. When IsNetLocal() is true, it
 * plays the single action the caller names at a given touch position and keeps the owner immobile
 * until the skill ends. Otherwise it plays every action in order and sends a cast-start message
 * through the owner for each one. The state ends by setting m_isComplete: after the sequence, on
 * an animation cancel, or when the record is missing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AvatarState_NetUnit_Skill_Raid : AvatarState_NetUnit_Raid {
	/// <summary>
	/// Loaded again on each entry; while it is null the state has already been marked complete.
	/// </summary>
	protected Record_Skill_Info		m_recordSkillInfo = null;
	/// <summary>
	/// Taken from parameter 1 on entry and read only by the "caster" look-at case.
	/// </summary>
	protected Avatar		m_avatarCaster = null;
	/// <summary>
	/// The action being played. Figure-event handlers read it, and AnimationEvne_Activate compares
	/// it by reference with the record's last action.
	/// </summary>
	protected Action_Info	m_skillActionCurrent	= null;
	/// <summary>
	/// Chooses the speed returned by GetAnimationSpeed: the status attack speed when true, a fixed
	/// 1 when false.
	/// </summary>
	protected bool			useFormulaAttackSpeed	= false;
	/// <summary>
	/// Set from parameter 0 on entry and sent with every action start on the non-local path.
	/// </summary>
	protected int			CurrentSkillIndex;
	
	public bool UseFormulaAttackSpeed {
		get {
			return useFormulaAttackSpeed;
		}
		set {
			useFormulaAttackSpeed	= value;
		}
	}

	public override string ToString() {
		return "Skill";
	}

	/// <summary>
	/// Looks up the index in "Table_Skill_Info". On a miss it marks the state complete and returns
	/// false, so the caller stops before touching the record.
	/// </summary>
	protected bool	SetRecordSkillInfo(int skillIndex) {
		m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", skillIndex);
		if (m_recordSkillInfo == null) {
			m_isComplete = true;
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Parameter layout: [0] skill index (ParamReader falls back to 0), [1] caster Avatar, and on
	/// the local path [2] action index and [3] touch position. Parameter 1 is cast without a length
	/// check, so callers pass at least two entries.
	/// </summary>
	public override void OnEnterState(params object[] i_listParams) {
		base.OnEnterState(i_listParams);
		
		ParamReader paramReader = new ParamReader(i_listParams);
		CurrentSkillIndex = paramReader.GetValue<int>(0, 0);

		if (!SetRecordSkillInfo(CurrentSkillIndex)) {
			return;
		}

		m_avatarCaster = (Avatar)i_listParams[1];
		// Ends any sequence from an earlier entry, so an old coroutine cannot overwrite
		// m_skillActionCurrent or complete this run.
		StopAllCoroutines();

		if(IsNetLocal())
		{
			// Only an exact four-entry call carries an action index and position; any other count
			// ends the local skill at once.
			if (i_listParams.Length == 4) {
				int index = (int)i_listParams[2];
				Vector3 skillPos = (Vector3)i_listParams[3];
				StartCoroutine(Coroutine_LocalAction(m_recordSkillInfo.ActionList, index, skillPos));	
			}
			else
			{
				OnComplete_Skill();	
			}
		}
		else
		{
			StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
		}
	}
			
	/// <summary>
	/// Plays one action. If actionIndex is not below the list length, nothing plays and the skill
	/// completes straight away: with 3 actions, index 3 goes directly to OnComplete_Skill.
	/// </summary>
	protected virtual IEnumerator Coroutine_LocalAction(Action_Info[] i_skillActionList, int actionIndex, Vector3 skillTouchPosition)
	{
		if(IsNetLocal() == false)
		{
			yield break;
		}
		
		if(OwnerNetAvatar != null)
		{
			// Pairs with LocalMoveable in OnComplete_Skill, the animation callbacks and
			// OnExitState, which release the owner again.
			OwnerNetAvatar.LocalImmoveable();
		}
		
		
		if (i_skillActionList.Length > actionIndex)
		{
			Action_Info	skillAction = i_skillActionList[actionIndex];
			
			m_skillActionCurrent = skillAction;
			
			m_avatar.StopActionAll();
			
			// LookAt resets skillTouchPosition, so the caller's position must be assigned after it
			// to take effect.
			LookAt(m_skillActionCurrent.LookAt);
			
			m_avatar.skillTouchPosition = skillTouchPosition;

			//바로 무브 
			if(skillAction.ImmediatelyStartMove) {
				// When this flag is false, the thrust instead starts later on a "startmove"
				// animation event.
				ImmediatelyStartMove();			
			}					
				
			if (skillAction.AnimationName != null) {
				// Plays the action's clip with the complete and cancel callbacks, using
				// GetAnimationSpeed for speed and the record's ExitTime. A null result ends the
				// skill immediately.
				AvatarAction	avatarActionAnimation = m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteSkillAnimation), new AvatarAction.delegateOnCancel(OnCancelSkillAnimation), skillAction.AnimationName, GetAnimationSpeed(), (float)skillAction.ExitTime, 0.0f, true);
				if (avatarActionAnimation == null) {
					OnComplete_Skill();
					yield break;
				}
				// Polls once per frame end until the animation reports completion.
				while (avatarActionAnimation.isComplete == false) {
					yield return new WaitForEndOfFrame();
				}
			} else {
				// With no clip, the "activate" event is fired directly, followed by a single
				// frame's wait.
				OnFigureEvent_Animation("activate");
				yield return new WaitForEndOfFrame();
			}
		}

		OnComplete_Skill();
	}
	
	/// <summary>
	/// Reports the state name from ToString(), the skill and action indices and the touch position
	/// through the owner. Does nothing when there is no owner.
	/// </summary>
	protected virtual void SendActionStart(int skillIndex, int actionIndex, Vector3 skillTouchPosition)
	{	
		if(OwnerNetAvatar != null)
		{
			OwnerNetAvatar.SendCastSkillStart(ToString(), skillIndex, actionIndex, skillTouchPosition);	
		}
		
	}

	/// <summary>
	/// Plays the record's actions in order. If an action's animation cannot start, the loop moves
	/// on to the next action instead of ending the skill. OnComplete_Skill runs once, after the
	/// last action.
	/// </summary>
	protected virtual IEnumerator	Coroutine_Action(Action_Info[] i_skillActionList) {
		if(IsNetLocal())
		{
			yield break;	
		}

		for (int actionInfoIndex = 0; actionInfoIndex < i_skillActionList.Length; ++actionInfoIndex) {
			Action_Info	skillAction = i_skillActionList[actionInfoIndex];
			
			m_skillActionCurrent = skillAction;

			m_avatar.StopActionAll();
			
			// Faces the target before the start message is sent, so the message carries the touch
			// position LookAt just computed.
			LookAt(m_skillActionCurrent.LookAt);
			
			//스킬 시전 하면서 명령 내림
			SendActionStart(CurrentSkillIndex, actionInfoIndex, m_avatar.skillTouchPosition);
			//바로 무브 
			if(skillAction.ImmediatelyStartMove) {
				ImmediatelyStartMove();			
			}					
				
			if (skillAction.AnimationName != null) {
				AvatarAction	avatarActionAnimation = m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteSkillAnimation), new AvatarAction.delegateOnCancel(OnCancelSkillAnimation), skillAction.AnimationName, GetAnimationSpeed(), (float)skillAction.ExitTime, 0.0f, true);
				if (avatarActionAnimation == null) {
					// Skips the wait so the next action starts in the same frame.
					continue;
				}
				while (avatarActionAnimation.isComplete == false) {
					yield return new WaitForEndOfFrame();
				}
			} else {
				OnFigureEvent_Animation("activate");
				yield return new WaitForEndOfFrame();
			}
		}

		OnComplete_Skill();
	}

	/// <summary>
	/// Besides releasing the local owner, this turns target search back on in case a
	/// "targetsearch_off" event never met its "targetsearch_on".
	/// </summary>
	public override void OnExitState() {
		base.OnExitState();
		if(IsNetLocal())
		{
			if(OwnerNetAvatar != null)
			{
				OwnerNetAvatar.LocalMoveable();	
			}
		}
		
		AnimationEvne_TargetSearchOn();
	}
	
	/// <summary>
	/// First resets the touch position to 2 units ahead of the avatar: at (0,0,0) facing +Z it
	/// becomes (0,0,2). The two target cases search within the action's TargetSelectRadius;
	/// comboattacktarget always searches enemies, while nearest uses the action's group. If a
	/// target is found, the avatar faces it and the touch position moves onto it. The "caster" case
	/// faces the caster but keeps the default position. "invtouchposition" reverses the current
	/// facing. "none" does nothing, and any other value only logs a warning.
	/// </summary>
	protected void	LookAt(Action_Info.eLookAt i_eLookAt) {
		Avatar	targetAvatar = null;
		m_avatar.skillTouchPosition = m_avatar.transform.position + m_avatar.transform.forward.normalized * 2;
		
		switch (i_eLookAt) {
			case Action_Info.eLookAt.comboattacktarget:
				targetAvatar = m_avatar.SelectTargetAvatar((float)m_skillActionCurrent.TargetSelectRadius, Action_Info.eGroup.enemy);
				break;
			case Action_Info.eLookAt.nearest:
				targetAvatar = m_avatar.SelectTargetAvatar((float)m_skillActionCurrent.TargetSelectRadius, m_skillActionCurrent.TargetSelectGroup);
				break;
			case Action_Info.eLookAt.caster:				
				m_avatar.LookAt(m_avatarCaster);
				break;
			case Action_Info.eLookAt.invtouchposition:
				m_avatar.transform.forward = -m_avatar.transform.forward;
				break;
			default :
				if (i_eLookAt != Action_Info.eLookAt.none) {
					UnityEngine.Debug.LogWarning("Skill : " + m_recordSkillInfo.Index + " Invalid LookAt : " + i_eLookAt);
				}
				break;
		}
		if (null != targetAvatar) {
			m_avatar.LookAt(targetAvatar);
			m_avatar.skillTouchPosition = targetAvatar.transform.position;
		}
	}

	/// <summary>
	/// Overridable so subclasses can choose another animation speed.
	/// </summary>
	protected virtual float	GetAnimationSpeed() {
		if (useFormulaAttackSpeed) {
			return m_avatar.formula.currentStatus.attackSpeed;
		} 
		else {
			//최초 스킬 셋팅값과 상관없이 평타 1로 셋팅해버려서 return 1로 함
			return 1.0f;
		}
	}
	
	/// <summary>
	/// Ending point of a played sequence. Subclasses that must outlive the animations override it.
	/// </summary>
	public virtual void OnComplete_Skill() {
		if(IsNetLocal())
		{
			if(OwnerNetAvatar != null)
			{
				OwnerNetAvatar.LocalMoveable();	
			}
		}		
		m_isComplete = true;		
	}
	
	/// <summary>
	/// Only releases the local owner. Completion comes afterwards from the coroutine that polls
	/// isComplete.
	/// </summary>
	public virtual void OnCompleteSkillAnimation(AvatarAction action) {
		if(IsNetLocal())
		{
			if(OwnerNetAvatar != null)
			{
				OwnerNetAvatar.LocalMoveable();	
			}
		}		
	}
	
	/// <summary>
	/// A cancelled animation ends the whole skill, unlike a completed one.
	/// </summary>
	public virtual void OnCancelSkillAnimation() {
		if(IsNetLocal())
		{
			if(OwnerNetAvatar != null)
			{
				OwnerNetAvatar.LocalMoveable();	
			}
		}
		
		m_isComplete = true;		
	}

	/// <summary>
	/// Runs once per skill, from the last action's activation. It vibrates for 0.1 only for the
	/// player's avatar when the skill is its hero, tag or leader skill. It then applies the
	/// type-skill formula if the status flag is set.
	/// </summary>
	protected virtual void	OnActivate_Skill(List<Avatar_NetRaid> i_targetAvatarList) {
		//이때 유저 진동
		if (AvatarManager.instance.IsPlayer(m_avatar)) {
			if (    m_avatar.IsHeroSkill((int)m_recordSkillInfo.Index) || 
					m_avatar.IsTagSkill((int)m_recordSkillInfo.Index) || 
					m_avatar.IsLeaderSkill((int)m_recordSkillInfo.Index)) {
				VibrateFacade.VibrateBattle(0.1f);
			}
		}

		if (m_avatar.formula.currentStatus.isTypeSkillCast) {
			FormulaManager.NetAction_ActivateForTypeSkill(m_avatar, m_skillActionCurrent, i_targetAvatarList);			
		}
	}

	/// <summary>
	/// Starts a ThrustToPosition action from the current action's direction, time, length, factor
	/// and pass-unit setting, so m_skillActionCurrent must be set.
	/// </summary>
	public virtual void ImmediatelyStartMove() {
		m_avatar.StartAction(
			"ThrustToPosition", null,
			m_skillActionCurrent.MoveDirection, (float)m_skillActionCurrent.MoveTime, (float)m_skillActionCurrent.MoveLength, 
			(float)m_skillActionCurrent.MoveFactor, m_skillActionCurrent.MovePassUnit
			);
	}
	
	void	AnimationEvne_Transition() {
		m_isTransition	= true;
	}

	/// <summary>
	/// Skips the thrust when it already began at action start, so one action never thrusts twice.
	/// </summary>
	void	AnimationEvne_StartMove() {
		if (null != m_skillActionCurrent) {
			if (!m_skillActionCurrent.ImmediatelyStartMove) {
				ImmediatelyStartMove();
			}
		} else {
			Debug.LogError("m_skillActionCurrent == null" + m_recordSkillInfo.Index);
		}
	}

	void	AnimationEvne_StopMove() {
		m_avatar.StopAction("ThrustToPosition");
	}

	/// <summary>
	/// Every action's activation applies its effect through FormulaManager. Only the record's final
	/// action also sets m_isActivate and calls OnActivate_Skill: with 3 actions, only the third
	/// does.
	/// </summary>
	void	AnimationEvne_Activate() {
		if (m_skillActionCurrent != null) {
			LookAt(m_skillActionCurrent.ActivateLookAt);
			
			List<Avatar_NetRaid> targetAvatarList =	FormulaManager.NetAction_Activate(this.OwnerNetAvatar, m_skillActionCurrent);
			
			if (m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1]) {
				m_isActivate = true;
				OnActivate_Skill(targetAvatarList);	
			}
		}
	}
	
	/// <summary>
	/// An index outside RemoteList, or a null list, does nothing.
	/// </summary>
	void	AnimationEvne_ActivateRemote(int remoteIndex) {
		if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > remoteIndex)
		{
			FormulaManager.NetRemote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[remoteIndex]);
		}
	}
	
	void	AnimationEvne_ActivateRemoteRandom(int remoteIndex1, int remoteIndex2) {
		AnimationEvne_ActivateRemote(remoteIndex1);
	}

	void	AnimationEvne_ShakeCamera(float fAmount, float fTime) {
		SceneState_Level.instance.mainCameraController.Shake(fAmount, fTime);
	}

	void	AnimationEvne_TargetSearchOn() {
		m_avatar.excludingTargetBySearch = false;
	}

	void	AnimationEvne_TargetSearchOff() {
		m_avatar.excludingTargetBySearch = true;
	}

	void	AnimationEvne_RotationLock() {
		m_avatar.rotationLock	= true;
	}

	void	AnimationEvne_RotationUnlock() {
		m_avatar.rotationLock	= false;
	}

	/// <summary>
	/// Locks rotation and sets the last target 10 units along world -Z from the avatar: from
	/// (5,0,5) it becomes (5,0,-5).
	/// </summary>
	void	AnimationEvne_RotaoinZeroLock() {
		m_avatar.rotationLock	= true;
		m_avatar.lastTargetPosition = m_avatar.transform.position + -Vector3.forward * 10.0f;
	}

	/// <summary>
	/// Passes the current action's MoveLength and MoveTime in that order.
	/// </summary>
	void	AnimationEvne_TargetGoaround() {
		m_avatar.StartAction("TargetGoAround", null, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveTime);
	}

	void	AnimationEvne_TargetGoaroundStop() {
		m_avatar.StopAction("TargetGoAround");
	}

	void	AnimationEvne_RappelToTarget() {
		m_avatar.StartAction("RappelToTarget", null, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveTime, m_skillActionCurrent.AnimationName);
	}

	void	AnimationEvne_RappelToTargetStop() {
		m_avatar.StopAction("RappelToTarget");
	}
	
	
/// <summary>
/// Element 0 names the event; later elements are arguments converted by TextConverter.
/// "activate_remote" reads element 1, "shakecamera" reads elements 1 and 2 as amount and time, and
/// "activate_remote_random" returns unless at least three elements exist. Unrecognised names are
/// ignored.
/// </summary>
public override void OnFigureEvent_Animation(string[] i_stringEvents)
{
	switch (i_stringEvents[0]) {
		case	"transition":
			AnimationEvne_Transition();
			break;
		case	"startmove":
			AnimationEvne_StartMove();
			break;
		case	"stopmove":
			AnimationEvne_StopMove();
			break;
		case	"activate":
			AnimationEvne_Activate();
			break;
		case	"activate_remote":
			AnimationEvne_ActivateRemote((int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int)));
			break;
		case	"activate_remote_random":
			if (i_stringEvents.Length <= 2) {
				return;
			}
			AnimationEvne_ActivateRemoteRandom((int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int)), (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int)));
			break;
		case	"shakecamera":
			float	shakeAmount	= (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));
			float	shakeTime	= (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));
			AnimationEvne_ShakeCamera(shakeAmount, shakeTime);
			break;
		case	"targetsearch_on":
			AnimationEvne_TargetSearchOn();
			break;
		case	"targetsearch_off":
			AnimationEvne_TargetSearchOff();
			break;
		case	"rotation_lock":
			AnimationEvne_RotationLock();
			break;
		case	"rotation_unlock":
			AnimationEvne_RotationUnlock();
			break;
		case	"rotaoin_zeroLock":
			AnimationEvne_RotaoinZeroLock();
			break;
		case	"targetgoaround":
			AnimationEvne_TargetGoaround();
			break;
		case	"targetgoaroundstop":
			AnimationEvne_TargetGoaroundStop();
			break;
		case	"rappeltotarget":
			AnimationEvne_RappelToTarget();
			break;
		case	"rappeltotargetstop":
			AnimationEvne_RappelToTargetStop();
			break;
	}
}

/// <summary>
/// Handles only events that take no arguments; remote, camera-shake, go-around and rappel names are
/// ignored here.
/// </summary>
public override void OnFigureEvent_Animation(string i_stringEvent)
{
	switch (i_stringEvent) {
		case	"transition":
			AnimationEvne_Transition();
			break;
		case	"startmove":
			AnimationEvne_StartMove();
			break;
		case	"stopmove":
			AnimationEvne_StopMove();
			break;
		case	"activate":
			AnimationEvne_Activate();
			break;
		case	"targetsearch_on":
			AnimationEvne_TargetSearchOn();
			break;
		case	"targetsearch_off":
			AnimationEvne_TargetSearchOff();
			break;
		case	"rotation_lock":
			AnimationEvne_RotationLock();
			break;
		case	"rotation_unlock":
			AnimationEvne_RotationUnlock();
			break;
		case	"rotaoin_zeroLock":
			AnimationEvne_RotaoinZeroLock();
			break;
	}
}

}
