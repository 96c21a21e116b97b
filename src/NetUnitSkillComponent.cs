/*
 * Remembers skills cancelled on this network unit, keyed by skill index, for one second each. If
 * the matching skill is reported done within that window, it replays that skill's actions.
 * DoneSkill runs every action through LookAt and FormulaManager.Action_Activate, while Update
 * drops entries whose deadline has passed. Initialize must be called first; until master is set,
 * or while the unit is dead, Update prunes nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class NetUnitSkillComponent : MonoBehaviour
{

    /// <summary>
    /// 내 소유자(아바타)
    /// </summary>
    protected Avatar_NetUnit master;

    /// <summary>
    /// key : 스킬인덱스, value : 취소된 스킬 내용
    /// </summary>
    protected Dictionary<int, CanceledSkillInfo> canceledSkillInfos = new Dictionary<int, CanceledSkillInfo>(10);

    /// <summary>
    /// Update중에 취소된 스킬을 보간할 때 해당 스킬을 취소된 스킬 리스트에서 지울때 제거 리스트
    /// </summary>
    protected List<int> removeCancelSkill = new List<int>(10);

    /// <summary>
    /// 보간중 취소될 수 있는 스킬 정보
    /// </summary>
    protected struct CanceledSkillInfo
    {
        /// <summary>
        /// 애니메이션 길이와 상관없이 보간할 시간 1000밀리 세컨드 단위
        /// </summary>
        public const int interpolationDurationTick = 1000;

        /// <summary>
        /// 보간 한계시간
        /// </summary>
        public int interpolationLimitTickCount;
        
        /// <summary>
        /// 취소된 스킬 정보
        /// </summary>
        public Record_Skill_Info canceldSkillInfo;

        public CanceledSkillInfo(Record_Skill_Info skillInfo)
        {
            // Deadline in Environment.TickCount milliseconds: registered at tick 50000, the entry
            // is dropped by the first Update after tick 51000.
            interpolationLimitTickCount = System.Environment.TickCount + interpolationDurationTick;
            canceldSkillInfo = skillInfo;
        }
    }

    public void Initialize(Avatar_NetUnit avatar)
    {
        master = avatar;
    }

    public void RegistCanceledSkillInfo(Record_Skill_Info skillInfo)
    {
        if(skillInfo == null)
            return;

        // A skill already waiting keeps its first deadline; registering it again does not extend
        // it.
        if(canceledSkillInfos.ContainsKey(skillInfo.Index.Value))
            return;

        canceledSkillInfos.Add(skillInfo.Index.Value, new CanceledSkillInfo(skillInfo));
    }

    public void DoneSkill(int skillIndex)
    {
        CanceledSkillInfo target;
        // The entry is not removed here, so a second call within the window replays the actions
        // again.
        bool isHave = canceledSkillInfos.TryGetValue(skillIndex, out target);
        if(!isHave)
            return;

        InterpolationSkill(target);
    }

    private void Update()
    {
        if(null == master)
            return;

        if(master.formula == null)
            return;

        if(master.formula.isDead)
            return;
         

        // Expired keys are gathered first and removed after the loop, because a Dictionary cannot
        // be changed while it is being enumerated.
        removeCancelSkill.Clear();

        int currentTickCount = System.Environment.TickCount;
        
        // 보간 시간이 지난 것을 제거한다.
        var iter = canceledSkillInfos.GetEnumerator();
        while(iter.MoveNext())
        {
            var kv = iter.Current;
            if(kv.Value.interpolationLimitTickCount < currentTickCount)
                removeCancelSkill.Add(iter.Current.Key);
        }

        // 제거 스킬 대상을 지운다.
        for(int i = 0; i < removeCancelSkill.Count; i++)
            canceledSkillInfos.Remove(removeCancelSkill[i]);         
    }

    /// <summary>
    /// 중단된 스킬 액션을 재생한다.
    /// </summary>
    protected void InterpolationSkill(CanceledSkillInfo canceledSkillInfo)
    {       
        if (canceledSkillInfo.canceldSkillInfo.ActionList.Length == 0)
            return;

        for (int i = 0; i < canceledSkillInfo.canceldSkillInfo.ActionList.Length; i++)
        {
            Action_Info actionInfo = canceledSkillInfo.canceldSkillInfo.ActionList[i];
            InterpolationCanceledSkill(actionInfo);  
        }
    }

    protected void LookAt(Action_Info actionInfo)
    {
        Avatar targetAvatar = null;

        // The touch position defaults to two units in front of the unit and is replaced only when
        // a target is selected.
        master.skillTouchPosition = master.transform.position + (master.transform.forward.normalized * 2);

        switch (actionInfo.LookAt)
        {
            case Action_Info.eLookAt.comboattacktarget:
                // comboattacktarget always searches enemies, while nearest uses the action's
                // group; caster and invtouchposition only change facing and pick no target.
                targetAvatar = master.SelectTargetAvatar((float)actionInfo.TargetSelectRadius, Action_Info.eGroup.enemy);
                break;

            case Action_Info.eLookAt.nearest:
                targetAvatar =  master.SelectTargetAvatar((float)actionInfo.TargetSelectRadius, actionInfo.TargetSelectGroup);
                break;

            case Action_Info.eLookAt.caster:
                master.LookAt(master);
                break;

            case Action_Info.eLookAt.invtouchposition:
                master.transform.forward = -master.transform.forward;
                break;
        }

        if (null != targetAvatar)
        {
            master.LookAt(targetAvatar);

            master.skillTouchPosition = targetAvatar.transform.position;
        }
    }

    /// <summary>
    /// 액션을 재생 하지만 리시브 처리는 하지 않는다.
    /// </summary>    
    protected void InterpolationCanceledSkill(Action_Info actionInfo)
    {
        LookAt(actionInfo);

        // Activation uses the facing and touch position set by LookAt, so LookAt must run first.
        FormulaManager.Action_Activate(master, actionInfo);
    }


}
