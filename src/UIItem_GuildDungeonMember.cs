/*
 * Shows one guild member in the multi-select list of UIPanel_BuffShopNMultiSelect. UpdateInfo
 * fills hero icon, hero name, nickname, level and guild rank. It shifts the nickname right when a
 * vote-ranking icon is shown, and sets select or clear buttons from whether the panel already
 * holds this member. The select and clear handlers change the same four widgets and report to that
 * panel; select changes them only when the panel accepts the member.
 */
using UnityEngine;
using GameDB;
using GameEnum;

public class UIItem_GuildDungeonMember : cUIScrollListBase
{
	public UILabel label_Friend;
	public UILabel label_HeroName;
	public UILabel label_Lv;
	public UILabel Label_Nic;
	public UIHero_Icon Hero_Icon;
	public GameObject button_Clear;
	public GameObject button_Select;
	public GameObject Select;
	public GameObject Remind_Time;
	public GameObject KakaoIcon;
	public UILabel label_Time;
	public UIVoteRankingIcon Vote_Reward_Icon;
	
	/// <summary>
	/// The nickname label's starting position, captured once, so the vote-icon offset is always
	/// measured from it and never builds up over repeated refreshes.
	/// </summary>
	Vector3 prevPos;
	
	
	private GuildUserinfo m_GuildMemberInfo = null;
	public GuildUserinfo guildMemberInfo { 
		get { return m_GuildMemberInfo; }
		set { m_GuildMemberInfo = value; 	} 
	}
	
	private bool bIsFirstSet = true;
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		label_Friend = null;
		label_HeroName = null;
		label_Lv = null;
		Label_Nic = null;
		Hero_Icon = null;
		button_Clear = null;
		button_Select = null;
		Select = null;
		Remind_Time = null;
		KakaoIcon = null;
		label_Time = null;
		m_GuildMemberInfo = null;
		Vote_Reward_Icon = null;
	}
	
	public void UpdateInfo()
	{
		if(m_GuildMemberInfo == null) return;

		// Without a hero the row shows a placeholder and returns early, leaving nickname, rank and
		// buttons as they were.
		if(m_GuildMemberInfo.Hero == null)
		{
			label_HeroName.text = "Not Found Hero";
			DebugEditor.Log("Not Found Hero   " + m_GuildMemberInfo.user_no);
			return;
		}
		
		Hero_Icon.heroInfo = m_GuildMemberInfo.Hero;
		label_HeroName.text = m_GuildMemberInfo.Hero.Name;
		Label_Nic.text = m_GuildMemberInfo.nick_name;
		label_Lv.text = "Lv. " + m_GuildMemberInfo.user_level.ToString();
		// Master is checked before sub-master, so a member flagged as both shows as master.
		if( m_GuildMemberInfo.IsGuildMaster)
		{
			label_Friend.text = LocaleString.Find("Lobby.Guild.Master");
		}
		else if(m_GuildMemberInfo.IsGuildSubMaster)
		{
			label_Friend.text = LocaleString.Find("Lobby.Guild.SubMaster");
		}
		else
		{
			label_Friend.text = LocaleString.Find("Lobby.Guild.User");
		}
		
		if(bIsFirstSet)
		{
			prevPos = Label_Nic.transform.localPosition;
			bIsFirstSet = false;
		}
		
		if(null != Vote_Reward_Icon)
		{
			// When the ranking icon shows, the nickname moves right by IconWith; prevPos x 40 with
			// IconWith 30 gives x 70, otherwise it goes back to 40.
			if(Vote_Reward_Icon.SetHeroVoteRanking(m_GuildMemberInfo.user_no))
			{
				Label_Nic.transform.localPosition = prevPos + Vector3.right * Vote_Reward_Icon.IconWith;
			}
			else 
			{
				Label_Nic.transform.localPosition = prevPos;
			}
		}

		
		// The panel's list decides whether the row starts selected; a selected row shows Clear, an
		// unselected one shows Select, and Remind_Time is hidden either way.
		if(PanelRoot.Get<UIPanel_BuffShopNMultiSelect>().GetMember(m_GuildMemberInfo.user_no))
		{
			button_Select.SetActive(false);
			Remind_Time.SetActive(false);
			button_Clear.SetActive(true);
			Select.SetActive(true); 	
		}
		else 
		{
			Select.SetActive(false);	
			button_Clear.SetActive(false);		
			Remind_Time.SetActive(false);
			button_Select.SetActive(true);
		}
		KakaoIcon.SetActive(false);
	}
	
	void OnClick_Button_Select()
	{
		if(UITouchBlocker.TryLock(0.4f) == false) return ;
		
		// Widgets change only when the panel accepts the member, so a refused selection leaves the
		// row unselected.
		bool bSuccess = PanelRoot.Get<UIPanel_BuffShopNMultiSelect>().SelectMember(m_GuildMemberInfo);
		if(!bSuccess)
			return;
		
		button_Select.SetActive(false);
		Remind_Time.SetActive(false);
		button_Clear.SetActive(true);
		Select.SetActive(true); 
	}
	
	void OnClick_Button_Clear()
	{
		if(UITouchBlocker.TryLock(0.4f) == false) return ;
		
		// Widgets are reset before the panel is told, and ClearMember's result is not checked.
		Select.SetActive(false);	
		button_Clear.SetActive(false);		
		Remind_Time.SetActive(false);
		button_Select.SetActive(true);
		PanelRoot.Get<UIPanel_BuffShopNMultiSelect>().ClearMember(m_GuildMemberInfo);
	}
}
