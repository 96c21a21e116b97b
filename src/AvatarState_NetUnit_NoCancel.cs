/*
 * Runs a skill's action list like the skill state, taking the skill index from parameter 0 and the
 * caster from parameter 1. It calls InitEnterState instead of the base entry, leaves skillDone and
 * localSkill as they were and never calls master.Immoveable.
 */
using UnityEngine;

public class AvatarState_NetUnit_NoCancel : AvatarState_NetUnit_Skill
{
	public AvatarState_NetUnit_NoCancel() : base()
	{
	}
	
	public override string ToString()
	{
		return "nocancel";
	}
	public override void OnEnterState(params object[] i_listParams)
	{
		InitEnterState();
		
		ParamReader paramReader = new ParamReader(i_listParams);
		int currentSkillIndex = paramReader.GetValue<int>(0, 0);
		
		m_recordSkillInfo = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", currentSkillIndex) as Record_Skill_Info;
		if(null == m_recordSkillInfo)
		{
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
			m_isComplete = true;
			return;
		}
		
		m_avatarCaster = (Avatar)(i_listParams.GetValue(1));
		
		StopAllCoroutines();
		
		StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
	}
}
