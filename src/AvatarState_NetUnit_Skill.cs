/*
 * Plays a skill for a unit. OnEnterState takes the skill index, the caster Avatar and an optional
 * bool that selects local activation, looks up the Record_Skill_Info and starts Coroutine_Action
 * over its ActionList. For each action the coroutine stops the running actions, turns the avatar,
 * may thrust it, then plays the animation and waits for it to finish. Animation events reaching
 * OnFigureEvent_Animation drive movement, hit activation through FormulaManager, camera shake and
 * targeting flags. On exit, movement is released, and if no event ever arrived the skill is
 * registered as canceled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AvatarState_NetUnit_Skill : AvatarState_NetUnit
{
	public int currentSkillIndex{get; protected set;}

	protected Record_Skill_Info m_recordSkillInfo = null;

	protected Action_Info m_skillActionCurrent = null;
	
	protected Avatar	m_avatarCaster 					= null;
	
	/// <summary>
	/// When true, GetAnimationSpeed returns the formula's attackSpeed instead of 1.
	/// </summary>
	protected bool useFormulaAttackSpeed		= false;
	public bool UseFormulaAttackSpeed
	{
		get { return useFormulaAttackSpeed; }
		set { useFormulaAttackSpeed = value; }
	}
	
	public AvatarState_NetUnit_Skill() { }
	
	//
	// Inherited Method
	//
	public override string ToString()
	{
		return "Skill";
	}
	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState( i_listParams );

		ParamReader paramReader = new ParamReader(i_listParams);
		currentSkillIndex = paramReader.GetValue<int>(0, 0);

		m_recordSkillInfo = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", currentSkillIndex) as Record_Skill_Info;
		if(null == m_recordSkillInfo)
		{
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
			m_isComplete = true;
			return;
		}
		
		// Reset on each entry so that OnExitState can tell whether any animation event arrived
		// during this run.
		skillDone = false;
		
		localSkill = false;
		// The optional third parameter makes "activate" use Local_Action_Activate instead of
		// Action_Activate.
		if(i_listParams.Length > 2)
			localSkill = (bool)i_listParams.GetValue(2);

		m_avatarCaster = (Avatar)(i_listParams.GetValue(1));

		// Stops an action list left running from an earlier entry, so that only one list runs at a
		// time.
		StopAllCoroutines();
		StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));

		// Movement stays locked until OnComplete_Skill, OnCompleteSkillAnimation,
		// OnCancelSkillAnimation or OnExitState calls Moveable.
		master.Immoveable();
		
	}
	public override void OnExitState()
	{
		base.OnExitState();
		
		master.Moveable();

		// A skill left before any animation event set skillDone is handed to
		// RegistCancelSkillInfo.
		if(!skillDone)
		{
			master.RegistCancelSkillInfo(m_recordSkillInfo);
		}
		
	}
	
	/// <summary>
	/// First sets skillTouchPosition 2 units ahead, so an avatar at (0,0,0) facing +z gets (0,0,2).
	/// comboattacktarget always searches enemies and nearest searches the action's group, both
	/// within TargetSelectRadius. A found target is faced and becomes the touch position. caster
	/// turns without moving the touch position, and invtouchposition turns the avatar around.
	/// </summary>
	protected void LookAt(Action_Info.eLookAt i_eLookAt)
	{
		Avatar avatarLookAt = null;
		
		m_avatar.skillTouchPosition = m_avatar.transform.position + m_avatar.transform.forward.normalized * 2f;
		
		switch(i_eLookAt)
		{
			case Action_Info.eLookAt.comboattacktarget:
				avatarLookAt = m_avatar.SelectTargetAvatar(m_skillActionCurrent.TargetSelectRadius, Action_Info.eGroup.enemy);
				break;
			case Action_Info.eLookAt.nearest:
				avatarLookAt = m_avatar.SelectTargetAvatar(m_skillActionCurrent.TargetSelectRadius, m_skillActionCurrent.TargetSelectGroup);
				break;
			case Action_Info.eLookAt.caster:
				m_avatar.LookAt(m_avatarCaster);
				break;
			case Action_Info.eLookAt.invtouchposition:
				m_avatar.transform.forward = -m_avatar.transform.forward;
				break;
			default:
				if(i_eLookAt != Action_Info.eLookAt.none)
				{
					Debug.LogWarning("Skill : " + m_recordSkillInfo.Index + " Invalid LookAt : " + i_eLookAt);
				}
				break;
		}
		
		if(null != avatarLookAt)
		{
			m_avatar.LookAt(avatarLookAt);
			m_avatar.skillTouchPosition = avatarLookAt.transform.position;
		}
		
	}
	
	protected virtual float GetAnimationSpeed()
	{
		if(useFormulaAttackSpeed)
			return m_avatar.formula.currentStatus.attackSpeed;

		return 1f;
	}
	
	/// <summary>
	/// An action whose StartAction returns null moves on to the next action without waiting. An
	/// action with no animation name fires "activate" at once and then waits one frame.
	/// OnComplete_Skill runs only after the whole list has finished.
	/// </summary>
	protected virtual IEnumerator Coroutine_Action(Action_Info[] i_skillActionList)
	{
		for(int actionInfoIndex = 0; actionInfoIndex< i_skillActionList.Length; ++actionInfoIndex)
		{
			Action_Info skillAction = i_skillActionList[actionInfoIndex];
			
			m_skillActionCurrent = skillAction;
			
			// Clears the previous action's animation or thrust so that it does not overlap the
			// next one.
			m_avatar.StopActionAll();
			
			LookAt(m_skillActionCurrent.LookAt);
			
			if(skillAction.ImmediatelyStartMove == true)
			{
				ImmediatelyStartMove();
			}
			
			if(null != skillAction.AnimationName)
			{
				AvatarAction actionAnimation = m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteSkillAnimation), new AvatarAction.delegateOnCancel(OnCancelSkillAnimation), new object[]{skillAction.AnimationName, GetAnimationSpeed(), (float)skillAction.ExitTime, (float)0, true});
				
				if(null == actionAnimation)
					continue;
				
				// Polled at the end of each frame, and this is the only thing that moves the list
				// on to the next action.
				while(actionAnimation.isComplete == false)
				{
					yield return new WaitForEndOfFrame();
				}
			}
			else
			{
				this.OnFigureEvent_Animation("activate");
				yield return new WaitForEndOfFrame();
			}
		}

		OnComplete_Skill();
	}
	
	public virtual void OnComplete_Skill()
	{
		master.Moveable();
		
		m_isComplete = true;
	}
	/// <summary>
	/// Only releases movement; the state is not completed here, because the action list goes on
	/// once the polled isComplete flag flips.
	/// </summary>
	public virtual void OnCompleteSkillAnimation(AvatarAction action)
	{
		master.Moveable();
	}
	
	/// <summary>
	/// A canceled animation ends the whole state, not just the current action.
	/// </summary>
	public virtual void OnCancelSkillAnimation()
	{
		master.Moveable();
		
		m_isComplete = true;
	}
	
	/// <summary>
	/// Vibrates only for the player's hero, tag or leader skills, then runs the type-skill
	/// activation if the status flags a type-skill cast.
	/// </summary>
	protected virtual void OnActivate_Skill(List<Avatar> i_targetAvatarList)
	{
		if(AvatarManager.instance.IsPlayer(m_avatar))
		{
			if( m_avatar.IsHeroSkill((int)m_recordSkillInfo.Index) ||
				m_avatar.IsTagSkill((int)m_recordSkillInfo.Index) ||
				m_avatar.IsLeaderSkill((int)m_recordSkillInfo.Index) )
			{
				VibrateFacade.VibrateBattle(0.1f);
			}
		}
		
		if( m_avatar.formula.currentStatus.isTypeSkillCast )
		{
			FormulaManager.Action_ActivateForTypeSkill( m_avatar, m_skillActionCurrent, i_targetAvatarList, Action_Info.eLookAt.none );
		}
	}
	
	public virtual void ImmediatelyStartMove()
	{
		m_avatar.StartAction("ThrustToPosition", null, new object[]{m_skillActionCurrent.MoveDirection, m_skillActionCurrent.MoveTime, m_skillActionCurrent.MoveLength, m_skillActionCurrent.MoveFactor, m_skillActionCurrent.MovePassUnit});
		// The delay is MoveTime plus 0.1 s, so a MoveTime of 0.5 gives 0.6. MoveTime must have a
		// value, because .Value on an empty nullable throws.
		master.interpolationThrustDelay = m_skillActionCurrent.MoveTime.Value + 0.1f;
	}

	#region FigureEvent
	/// <summary>
	/// Set by any animation event, including names that match no case.
	/// </summary>
	protected bool skillDone = false;
	protected bool localSkill = false;
	/// <summary>
	/// The first element is the event name and later elements are its arguments, which are
	/// converted through TextConverter.
	/// </summary>
	public override void OnFigureEvent_Animation(string[] i_stringEvents)
	{
		skillDone = true;
		
		switch(i_stringEvents[0])
		{
			case "transition":
				m_isTransition = true;
				break;
			case "startmove":
				// Skipped when the thrust already started at the beginning of the action, so the
				// avatar does not thrust twice.
				if(m_skillActionCurrent.ImmediatelyStartMove == true)
				{
					return;
				}
				
				m_avatar.StartAction("ThrustToPosition", null, new object[]{m_skillActionCurrent.MoveDirection, m_skillActionCurrent.MoveTime, m_skillActionCurrent.MoveLength, m_skillActionCurrent.MoveFactor, m_skillActionCurrent.MovePassUnit});
				master.interpolationThrustDelay = m_skillActionCurrent.MoveTime.Value + 0.1f;
				break;
			case "stopmove":
				m_avatar.StopAction("ThrustToPosition");
				master.interpolationThrustDelay = 0;
				break;
				
			case "targetgoaround":
				m_avatar.StartAction("TargetGoAround", null, new object[]{m_skillActionCurrent.MoveLength, m_skillActionCurrent.MoveTime});
				master.interpolationThrustDelay = m_skillActionCurrent.MoveTime.Value + 0.1f;
				break;
			
			case "targetgoaroundstop":
				m_avatar.StopAction("TargetGoAround");
				master.interpolationThrustDelay = 0;
				break;
			
			case "rappeltotarget":
				m_avatar.StartAction("RappelToTarget", null, new object[]{m_skillActionCurrent.MoveLength, m_skillActionCurrent.MoveTime, m_skillActionCurrent.AnimationName});
				break;
				
			case "rappeltotargetstop":
				m_avatar.StopAction("RappelToTarget");
				break;
				
			case "activate":
				if(null != m_skillActionCurrent)
				{
					LookAt(m_skillActionCurrent.ActivateLookAt);
					
					List<Avatar> targetAvatarList = null;
					if(localSkill == true)
					{
						targetAvatarList = FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
					}
					else
					{
						targetAvatarList = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
					}
					
					// Compared by reference with the list's last action, so only the final action
					// sets m_isActivate and calls OnActivate_Skill.
					if(m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length-1])
					{
						m_isActivate = true;
						OnActivate_Skill(targetAvatarList);
					}
				}
				break;
			
			case "activate_remote":
				// The remote index comes from the second element, and an index past the end of
				// RemoteList is ignored.
				int iRemote = (int)(GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int)));
				if( (null != m_skillActionCurrent.RemoteList)
					&& (m_skillActionCurrent.RemoteList.Length > iRemote) )
				{
					FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[iRemote]);
				}
				break;
			
			case "activate_remote_random":
			{
				// Needs the name plus a min and a max; with fewer elements the event does nothing
				// beyond setting skillDone.
				if( i_stringEvents.Length <= 2 )
					return;
				
				int minVal = (int)(GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int)));
				int maxVal = (int)(GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int)))+1;		// 큰값을 포함시키기 위해
				// Arguments "1" and "3" become Range(1, 4), which picks 1, 2 or 3.
				int iRandomRemote = UnityEngine.Random.Range( minVal, maxVal );
	
				if( (null != m_skillActionCurrent.RemoteList)
					&& (m_skillActionCurrent.RemoteList.Length > iRandomRemote) )
				{
					FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[iRandomRemote]);
				}
			}
			
			break;
			
			case "shakecamera":
			{
				// The second and third elements are the shake time and the shake power.
				float shakeTime = (float)(GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float)));
				float shakePower = (float)(GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float)));
				
				SceneState_Level.instance.mainCameraController.Shake(shakeTime, shakePower);
			}
			break;
			
			case "targetsearch_on":
				// "on" clears the exclusion flag and "off" sets it.
				m_avatar.excludingTargetBySearch = false;
				break;
			
			case "targetsearch_off":
				m_avatar.excludingTargetBySearch = true;
				break;
			
			case "rotation_lock":
				m_avatar.rotationLock = true;
				break;

			case "rotation_unlock":
				m_avatar.rotationLock = false;
				break;

			case "rotain_zeroLock":
				m_avatar.rotationLock = true;
				// Locks rotation and sets lastTargetPosition 10 units along world -z from the
				// avatar, so (3,0,5) becomes (3,0,-5).
				m_avatar.lastTargetPosition = (m_avatar.transform.position + (Vector3.forward * -10.0f));
				break;
		}
	}
	/// <summary>
	/// Single-name form handling a subset of the array form's events: no go-around, rappel, remote
	/// activation or camera shake.
	/// </summary>
	public override void OnFigureEvent_Animation(string i_stringEvent)
	{
		skillDone = true;
		switch(i_stringEvent)
		{
			case "transition":
				m_isTransition = true;
				break;
			
			case "startmove":
				if(m_skillActionCurrent.ImmediatelyStartMove == true)
				{
					return;
				}
				
				m_avatar.StartAction("ThrustToPosition", null, new object[]{m_skillActionCurrent.MoveDirection, m_skillActionCurrent.MoveTime, m_skillActionCurrent.MoveLength, m_skillActionCurrent.MoveFactor, m_skillActionCurrent.MovePassUnit});
				master.interpolationThrustDelay = m_skillActionCurrent.MoveTime.Value + 0.1f;

				break;
			
			case "stopmove":
				m_avatar.StopAction("ThrustToPosition");
				master.interpolationThrustDelay = 0;
				break;
			
			case "activate":
				if(null != m_skillActionCurrent)
				{
					LookAt(m_skillActionCurrent.ActivateLookAt);
					
					List<Avatar> targetAvatarList = null;
					if(localSkill)
					{
						targetAvatarList = FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
					}
					else
					{
						targetAvatarList = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
					}
					
					if(m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length-1])
					{
						m_isActivate = true;
						OnActivate_Skill(targetAvatarList);
					}
				}
				break;
				
			case "targetsearch_on":
				m_avatar.excludingTargetBySearch = false;
				break;
			
			case "targetsearch_off":
				m_avatar.excludingTargetBySearch = true;
				break;
			
			case "rotation_lock":
				m_avatar.rotationLock = true;
				break;

			case "rotation_unlock":
				m_avatar.rotationLock = false;
				break;

			case "rotaoin_zeroLock":
				m_avatar.rotationLock = true;
				m_avatar.lastTargetPosition = (m_avatar.transform.position + (Vector3.forward * -10.0f));
				break;
		}
	}
	#endregion
}
