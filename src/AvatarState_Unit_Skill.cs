/*
 * Plays a skill record as an avatar state: entry looks up the record by index, then a coroutine
 * runs its actions in order, turning the avatar, optionally starting a thrust and waiting on each
 * action's animation. Animation events come back through the two OnFigureEvent_Animation
 * overloads, which start and stop movement, activate effects and remote effects, shake the camera
 * and toggle targeting and rotation locks. m_skillActionCurrent is the state shared by the
 * coroutine and the event handlers, so an event acts on whichever action is playing. The state
 * reports completion through m_isComplete, which OnComplete_Skill sets once the last action ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AvatarState_Unit_Skill : AvatarState
{
    /// <summary>
    /// Found from the first entry parameter; if the index has no record the state completes without
    /// running anything.
    /// </summary>
    protected Record_Skill_Info m_recordSkillInfo = null;
    /// <summary>
    /// Set by the coroutine before each action and read by LookAt, ImmediatelyStartMove and the
    /// animation events.
    /// </summary>
    protected Action_Info m_skillActionCurrent = null;
    protected Avatar m_avatarCaster = null;
    /// <summary>
    /// When true, animations play at the avatar's current attack speed instead of 1.
    /// </summary>
    protected bool useFormulaAttackSpeed = false;
    public bool UseFormulaAttackSpeed
    {
        get { return useFormulaAttackSpeed; }
        set { useFormulaAttackSpeed = value; }
    }

    public override string ToString() { return "Skill"; }
    //------------------------------------------------------------------------------------------
    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState(i_listParams);
        // The base hands on to the parameterless entry, which finishes a skill given none.
        m_isComplete = false;

        // Element 0 is the skill index (0 if missing); element 1 is the caster, used by the caster
        // LookAt.
        ParamReader pr = new ParamReader(i_listParams);
        m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", pr.GetValue<int>(0, 0));
        // An unknown index logs and finishes the state at once, before any coroutine is touched.
        if (m_recordSkillInfo == null)
        {
            Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
            m_isComplete = true;
            return;
        }

        m_avatarCaster = (Avatar)i_listParams.GetValue(1);

        // Stopping older coroutines keeps a re-entered skill from running two action lists against
        // the shared m_skillActionCurrent.
        StopAllCoroutines();
        // Unity runs a coroutine up to its first yield inside this call, so an empty action list
        // completes before OnEnterState returns.
        StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
    }
    //------------------------------------------------------------------------------------------
    public override void OnEnterState()
    {
        base.OnEnterState();
        // Entered with no parameters there is no skill to play.
        m_isComplete = true;
    }
    //------------------------------------------------------------------------------------------
    public override void OnExitState()
    {
        base.OnExitState();
    }
    //------------------------------------------------------------------------------------------
    protected void LookAt(Action_Info.eLookAt i_eLookAt)
    {
        // Sets skillTouchPosition 2 units ahead of the current facing, then moves it onto the
        // chosen target if one is found.
        Avatar avatarTarget = null;
        //default : on touch position
        m_avatar.skillTouchPosition = m_avatar.transform.position + (m_avatar.transform.forward.normalized * 2.0f);

        switch (i_eLookAt)
        {
            // The combo case always searches enemies, while nearest uses the action's own group;
            // both search within TargetSelectRadius.
            case Action_Info.eLookAt.comboattacktarget: //look at combo attack target
                avatarTarget = m_avatar.SelectTargetAvatar(m_skillActionCurrent.TargetSelectRadius, Action_Info.eGroup.enemy);
                break;
            case Action_Info.eLookAt.nearest: //look at nearest target
                avatarTarget = m_avatar.SelectTargetAvatar(m_skillActionCurrent.TargetSelectRadius, m_skillActionCurrent.TargetSelectGroup);
                break;
            // Facing the caster leaves the touch position at its default.
            case Action_Info.eLookAt.caster:
                m_avatar.LookAt(m_avatarCaster);
                break;
            case Action_Info.eLookAt.invtouchposition: //180도 돌려라
                // The touch position was set before this flip, so it ends 2 units behind the new
                // facing.
                m_avatar.transform.forward = -m_avatar.transform.forward;
                break;
            default:
                // Unknown values only warn; none is the quiet no-turn case.
                if (i_eLookAt != Action_Info.eLookAt.none) Debug.LogWarning("Skill : " + m_recordSkillInfo.Index + " Invalid LookAt : " + i_eLookAt);
                break;
        }

        // No target in range leaves the facing unchanged.
        if (null != avatarTarget)
        {
            m_avatar.LookAt(avatarTarget);
            m_avatar.skillTouchPosition = avatarTarget.transform.position;
        }
    }
    //------------------------------------------------------------------------------------------
    protected virtual float GetAnimationSpeed()
    {
        if (useFormulaAttackSpeed)
        {
            // For example an attackSpeed of 1.5 is returned as-is and passed to the Animation
            // action.
            return m_avatar.formula.currentStatus.attackSpeed;
        }

        return 1f;
    }
    //------------------------------------------------------------------------------------------
    protected virtual IEnumerator Coroutine_Action(Action_Info[] i_skillActionList)
    {
        // Actions run strictly in list order.
        for (int actionInfoIndex = 0; actionInfoIndex < i_skillActionList.Length; ++actionInfoIndex)
        {
            Action_Info skillAction = i_skillActionList[actionInfoIndex];
            m_skillActionCurrent = skillAction;

            // Stopping all actions first cuts off any thrust or animation left from the previous
            // action.
            m_avatar.StopActionAll();

            LookAt(m_skillActionCurrent.LookAt);

            // A thrust started here makes the later startmove event return early, so movement is
            // not started twice.
            if (skillAction.ImmediatelyStartMove)
            {
                ImmediatelyStartMove();
            }

            if (skillAction.AnimationName != null)
            {
                // The action's ExitTime is passed on; the Animation action's isComplete decides
                // when the next skill action begins.
                AvatarAction action = m_avatar.StartAction("Animation", null, skillAction.AnimationName, GetAnimationSpeed(), (float)skillAction.ExitTime, 0f, true);
                // If the animation cannot start, the loop moves on to the next action without
                // waiting.
                if (action == null) continue;

                while (!action.isComplete)
                {
                    yield return new WaitForEndOfFrame();
                }
            }
            else
            {
                // Actions with no animation activate directly through the single-string handler,
                // then wait one frame.
                OnFigureEvent_Animation("activate");
                yield return new WaitForEndOfFrame();
            }
        }
        // Subclasses can override this to keep the state open; the stun state does, ending on its
        // timer instead.
        OnComplete_Skill();
    }
    //------------------------------------------------------------------------------------------
    public virtual void OnComplete_Skill()
    {
        m_isComplete = true;
    }
    //------------------------------------------------------------------------------------------
    protected virtual void OnActivate_Skill(List<Avatar> i_targetAvatarList)
    {
        // Vibration only for the player's avatar and only for hero, tag or leader skills.
        if (AvatarManager.instance.IsPlayer(m_avatar))
        {
            if (m_avatar.IsHeroSkill((int)m_recordSkillInfo.Index) || m_avatar.IsTagSkill((int)m_recordSkillInfo.Index) || m_avatar.IsLeaderSkill((int)m_recordSkillInfo.Index))
            {
                VibrateFacade.VibrateBattle(0.1f);
            }
        }

        // Passes the last action and the targets its activation returned to the type-skill
        // formula.
        if (m_avatar.formula.currentStatus.isTypeSkillCast)
        {
            FormulaManager.Action_ActivateForTypeSkill(m_avatar, m_skillActionCurrent, i_targetAvatarList, Action_Info.eLookAt.none);
        }
    }
    //------------------------------------------------------------------------------------------
    public override void OnFigureEvent_Animation(string[] i_stringEvents)
    {
        // Element 0 is the event name; some events read later elements as arguments, parsed with
        // the kernel's text converter.
        string eventType = i_stringEvents[0];
        switch (eventType)
        {
            case "transition":
                m_isTransition = true;
                break;
            case "startmove":

                // The thrust was already started by ImmediatelyStartMove when the action began.
                if (m_skillActionCurrent.ImmediatelyStartMove)
                {
                    return;
                }

                // Uses the current action's direction, time, length, factor and pass-unit
                // settings.
                m_avatar.StartAction("ThrustToPosition", null, m_skillActionCurrent.MoveDirection, (float)m_skillActionCurrent.MoveTime, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveFactor, m_skillActionCurrent.MovePassUnit);
                break;
            case "stopmove":
                m_avatar.StopAction("ThrustToPosition");
                break;
            case "targetgoaround":
                // Arguments go in the order length, then time.
                m_avatar.StartAction("TargetGoAround", null, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveTime);
                break;
            case "targetgoaroundstop":
                m_avatar.StopAction("TargetGoAround");
                break;
            case "rappeltotarget":
                // Rappel also receives the action's animation name.
                m_avatar.StartAction("RappelToTarget", null, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveTime, m_skillActionCurrent.AnimationName);
                break;
            case "rappeltotargetstop":
                m_avatar.StopAction("RappelToTarget");
                break;
            case "activate":
                // Guards against an activate event arriving before the coroutine has set an
                // action.
                if (m_skillActionCurrent != null)
                {
                    LookAt(m_skillActionCurrent.ActivateLookAt);
                    // Every action's activation applies its effects, but m_isActivate and
                    // OnActivate_Skill fire only for the record's last action, matched by
                    // reference.
                    List<Avatar> targetAvatarList = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
                    if (m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
                    {
                        m_isActivate = true;
                        OnActivate_Skill(targetAvatarList);
                    }
                }
                break;
            case "activate_remote":

                // Element 1 is the remote index; indexes at or past the end of RemoteList are
                // ignored.
                int remoteID = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));

                if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > remoteID)
                {
                    FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[remoteID]);
                }
                break;
            case "activate_remote_random":

                // Needs a start and an end index in elements 1 and 2.
                if (i_stringEvents.Length <= 2) return;

                int startIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
                // The +1 makes the end inclusive, since Random.Range on ints excludes its maximum:
                // "0","2" picks 0, 1 or 2.
                int lastIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int)) + 1;
                int randomIndex = UnityEngine.Random.Range(startIndex, lastIndex);

                if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > randomIndex)
                {
                    FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[randomIndex]);
                }
                break;
            case "shakecamera":
                // Elements 1 and 2 give the shake duration in seconds and a speed rate.
                float shakeDurationSec = (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));
                float shakeSpeedRate = (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));
                SceneState_Level.instance.mainCameraController.Shake(shakeDurationSec, shakeSpeedRate);
                break;
            case "targetsearch_on":
                // Turning search on clears the exclusion flag; turning it off sets it.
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
                // Locks rotation and aims the last target point 10 units toward world -Z, e.g.
                // from (0,0,5) to (0,0,-5).
                m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10f);
                break;
            default:
                // Unlisted events are ignored.
                break;
        }
    }
    //------------------------------------------------------------------------------------------
    public virtual void ImmediatelyStartMove()
    {
        // The same thrust the startmove event would start, begun when the action begins instead.
        m_avatar.StartAction("ThrustToPosition", null, m_skillActionCurrent.MoveDirection, (float)m_skillActionCurrent.MoveTime, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveFactor, m_skillActionCurrent.MovePassUnit);
    }
    //------------------------------------------------------------------------------------------
    public override void OnFigureEvent_Animation(string i_stringEvent)
    {
        // Single-string form for events without arguments; it has no go-around, rappel, remote or
        // camera-shake cases, and other names fall through silently.
        switch (i_stringEvent)
        {
            case "transition":
                m_isTransition = true;
                break;
            case "startmove":

                if (m_skillActionCurrent.ImmediatelyStartMove)
                {
                    return;
                }

                m_avatar.StartAction("ThrustToPosition", null, m_skillActionCurrent.MoveDirection, (float)m_skillActionCurrent.MoveTime, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveFactor, m_skillActionCurrent.MovePassUnit);
                break;
            case "stopmove":
                m_avatar.StopAction("ThrustToPosition");
                break;
            case "activate":
                if (m_skillActionCurrent != null)
                {
                    LookAt(m_skillActionCurrent.ActivateLookAt);
                    List<Avatar> targetAvatarList = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
                    // As in the array form, only the last action triggers OnActivate_Skill.
                    if (m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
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
                m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10f);
                break;
        }
    }
}
