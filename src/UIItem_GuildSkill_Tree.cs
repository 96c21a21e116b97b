/*
 * Draws one level row of the guild skill tree. It shows the level and hands each skill in
 * SkillList to the tree icon at the same position, so GuildSkill_TreeIconList needs at least as
 * many entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIItem_GuildSkill_Tree : MonoBehaviour
{
	public int Guild_Lv;

	public UILabel Label_GuildLV;
	
	private GuildSkill_TreeInfo m_SkillTreeInfo;
	
	public List<UIGuildSkill_TreeIcon> GuildSkill_TreeIconList = new List<UIGuildSkill_TreeIcon>();

	public GuildSkill_TreeInfo SkillTreeInfo
	{
		get
		{
			return m_SkillTreeInfo;
		}
		set
		{
			m_SkillTreeInfo = value;
			UpdateInfo();
		}
	}

	private void OnDestroy()
	{
		Label_GuildLV = null;
		GuildSkill_TreeIconList = null;
		m_SkillTreeInfo = null;
	}
	
	private void UpdateInfo()
	{
		if(m_SkillTreeInfo == null)
			return;
		
		Label_GuildLV.text = "Lv." + m_SkillTreeInfo.SkillLv.ToString();
		
		for(int i = 0 ; i < m_SkillTreeInfo.SkillList.Count ; ++i)
		{
			GuildSkill_TreeIconList[i].SkillBuffInfo = m_SkillTreeInfo.SkillList[i];
		}
	}
}
