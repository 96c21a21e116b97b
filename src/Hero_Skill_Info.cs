/*
 * Links a hero to one skill by index and answers heal, effect-removal and description queries. It
 * does this through the Record_Skill_Info looked up lazily from Table_Skill_Info and cached. Each
 * query gives a neutral answer, false or an empty string, when no record is found.
 */
using GameKernel;
using UnityEngine;

public class Hero_Skill_Info 
{
    private Record_Skill_Info m_recordSKillInfo = null;

    public readonly SecureInt SkillIndex = 0;
    public readonly SecureInt AutoCastWeight = 100;

    public Hero_Skill_Info()
    {

    }

    public Hero_Skill_Info(int i_iSkillIndex)
    {
        SkillIndex = i_iSkillIndex;
    }

    public Record_Skill_Info recordSkillInfo
    {
        get
        {
            // Index 0 means no skill and is never looked up. A failed lookup stays uncached, so
            // each later read searches and warns again.
            if (null == this.m_recordSKillInfo && 0 != this.SkillIndex)
            {
                m_recordSKillInfo = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", this.SkillIndex) as Record_Skill_Info;
                if (null == m_recordSKillInfo)
                {
                    Debug.LogWarning("Find fail skill index : " + this.SkillIndex);
                }
            }

            return m_recordSKillInfo;
        }
    }

    public bool isHealSkill
    {
        get
        {
            if (null == recordSkillInfo)
            {
                return false;
            }

            return recordSkillInfo.isHealSkill;
        }
    }

    public bool IsRemoveEffectSKill(int i_iEffectGroupIndex)
    {
        if (null == recordSkillInfo)
        {
            return false;
        }

        return recordSkillInfo.IsRemoveSkillEffect(i_iEffectGroupIndex);
    }

    public string GetDescription(float SkillRate=0)
    {
        if (null != recordSkillInfo)
        {
            return recordSkillInfo.GetDescription(SkillRate);
        }

        return "";
    }
}
