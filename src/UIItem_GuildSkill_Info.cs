/*
 * Draws one guild buff chosen for purchase: description, icon by buff type, level, total cost and
 * total duration. Cost and duration are scaled by buyCount, e.g. a price of 100 with buyCount 3
 * shows 300. The delete click unselects the buff, zeroes its count and asks
 * UIPanel_Guild_Skill_Info to remove it.
 */
using UnityEngine;

public class UIItem_GuildSkill_Info : cUIScrollListBase
{
	public int Index;
	
	public UILabel Label_Desc;
	public UILabel Label_Lv;
	public UILabel Label_Time;
	public UILabel Label_Cost;
	
	public UISprite Skill_icon;
	
	private GuildSkill_Tree_BuffInfo m_SkillBuffInfo;

	public GuildSkill_Tree_BuffInfo SkillBuffInfo
	{
		get
		{
			return m_SkillBuffInfo;
		}
		set
		{
			m_SkillBuffInfo = value;
			UpdateInfo();
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		
		Label_Desc = null;
		Label_Lv = null;
		Label_Time = null;
		Label_Cost = null;
		
		Skill_icon = null;
		
		m_SkillBuffInfo = null;
	}
	
	public void UpdateInfo()
	{
		if(m_SkillBuffInfo == null)
		{
			return;
		}
		
		Label_Desc.text = LocaleString.Find(m_SkillBuffInfo.BuffSkill.DescKey);
		
		// Buff types not listed here keep the previous sprite.
		switch(m_SkillBuffInfo.BuffSkill.Type)
		{
		case Clan_Buff.eType.GoldPotion :
			Skill_icon.spriteName = "icon_buff_gold_guild";
			break;
		case Clan_Buff.eType.ExpPotion :
			Skill_icon.spriteName = "icon_buff_exp_guild";
			break;
		case Clan_Buff.eType.HonorPotion :
			Skill_icon.spriteName = "icon_buff_honor_guild";
			break;
		case Clan_Buff.eType.StaminaChargePotion :
			Skill_icon.spriteName = "icon_buff_s_guild";
			break;
		}
		
		Label_Lv.text = "Lv." + m_SkillBuffInfo.SkillLv.ToString();
		Label_Cost.text = string.Format(LocaleString.Find("Lobby.Guild.SelectSkill.Cost"), 
												m_SkillBuffInfo.BuffSkill.ClanPointPrice.Value * m_SkillBuffInfo.buyCount);
		
		// Period times buyCount is turned into text by TimeHelper; with buyCount 0 the total is 0.
		string _total_time = TimeHelper.ConvertPeriod((int)m_SkillBuffInfo.BuffSkill.Period * m_SkillBuffInfo.buyCount);
		
		Label_Time.text = string.Format(LocaleString.Find("Lobby.Guild.SelectSkill.UsingTime"), _total_time);
	}
	
	void OnClick_Delete()
	{	
		if (false == UITouchBlocker.TryLock()) return;
		
		AudioManager.instance.PlayOneShot(AudioType.UI, "rune_release");
		
		// The shared buff info is reset before the panel removes it, so other views reading it see
		// it unselected.
		m_SkillBuffInfo.IsSelected = false;
		m_SkillBuffInfo.buyCount = 0;
		
		PanelRoot.Get<UIPanel_Guild_Skill_Info>().RomoveSkill_Invtory(m_SkillBuffInfo);
	}
	
}
