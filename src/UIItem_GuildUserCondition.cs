/*
 * Draws one member status row for either guild battle or siege, chosen by eStatus. Set eStatus
 * before assigning UserInfo, since the assignment redraws and m_UserInfo is used without a null
 * check. Battle shows total applications and contribution; siege shows a count out of 10 and
 * personal score. Both show name, level, dates, rank icon, attendance mark and hero icon, and
 * shift the name when a vote ranking exists.
 */
using UnityEngine;

public class UIItem_GuildUserCondition : cUIScrollListBase {

	public enum eStatus_Condition
	{
		GuildBattle,
		Siege
	}

	public UILabel Label_Name;
	public UILabel Label_Lv;
	public UILabel Label_Contribution;
	public UILabel Label_LoginDate;
	public UILabel Label_ApplyCount;
	public UILabel Label_Score;
	public UILabel Label_AttendDate;
	
	public UISprite sprite_Back;
	public UIHeroIcon_Small heroIcon;

	public GameObject sprite_GuildMaster;
	public GameObject sprite_AttendMark;
	public GameObject complete_Object;

	public eStatus_Condition eStatus;

	public UIVoteRankingIcon Vote_Reward_Icon;

	private Vector3 prevPos;
	
	private GuildUserinfo m_UserInfo;
	
	private bool bIsFirstSet = true;
	public GuildUserinfo UserInfo
	{
		get
		{
			return m_UserInfo;
		}
		set
		{
			m_UserInfo = value;
			UpdateInfo();
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		
		Label_Name = null;
		Label_Lv = null;
		Label_Contribution = null;
		Label_LoginDate = null;
		Label_ApplyCount = null;
		Label_Score = null;
		Label_AttendDate = null;
		
		sprite_Back = null;
		heroIcon = null;
		
		sprite_GuildMaster = null;
		sprite_AttendMark = null;
		complete_Object = null;
		
		m_UserInfo = null;
		Vote_Reward_Icon = null;
	}
	
	public void UpdateInfo()
	{
		switch(eStatus)
		{
		case eStatus_Condition.GuildBattle:
			complete_Object.SetActive(false);
			Label_ApplyCount.text = string.Format(LocaleString.Find("Lobby.Guild.GuildBattle.PlayerTotalCount"),m_UserInfo.guildBattleTotalCount);
			Label_Score.gameObject.SetActive(false);
			Label_Contribution.text = string.Format(LocaleString.Find("Lobby.Guild.Contribution"),m_UserInfo.score);
			break;
		case eStatus_Condition.Siege:
			// The completion mark appears once the siege count reaches 10, e.g. 7 leaves it hidden
			// and shows 7 with 10 as the second format argument.
			complete_Object.SetActive(10 <= m_UserInfo.siegeBattleTotalCount ? true : false);
			Label_ApplyCount.text = string.Format(LocaleString.Find("Lobby.Guild.SiegeBattle.PlayerTotalCount"),m_UserInfo.siegeBattleTotalCount,10);
			Label_Contribution.text = string.Format(LocaleString.Find("Lobby.Guild.ContributionSiege"), m_UserInfo.privateScore);
			Label_Score.gameObject.SetActive(false);
			break;
		default:
			complete_Object.SetActive(false);
			Label_Score.gameObject.SetActive(false);
			break;
		}

		// This first sets the member's own hero; it is replaced below whenever CreateHero_ByIndex
		// returns a hero.
		heroIcon.heroInfo = m_UserInfo.Hero;
		
		Label_Name.text = m_UserInfo.nick_name;
		// The level number is appended to the localized prefix.
		Label_Lv.text = string.Format(LocaleString.Find("Common.Lv") + m_UserInfo.user_level.ToString());
		Label_LoginDate.text = m_UserInfo.Login_Date;
		Label_AttendDate.text = string.Format(LocaleString.Find("Lobby.Guild.UserCondition.AttendDate"), m_UserInfo.Attend_Date);
		
		// Master and sub-master share one sprite object with different sprite names; other members
		// hide it.
		if(m_UserInfo.IsGuildMaster)
		{
			sprite_GuildMaster.SetActive(true);
			sprite_GuildMaster.GetComponent<UISprite>().spriteName = "icon_guildmaster";	
		}
		else if(m_UserInfo.IsGuildSubMaster)
		{	
			sprite_GuildMaster.SetActive(true);
			sprite_GuildMaster.GetComponent<UISprite>().spriteName = "icon_guildmaster_lt";
		}
		else
		{
			sprite_GuildMaster.SetActive(false);
		};
			
		if(m_UserInfo.IsAttend_Today())
		{
			sprite_AttendMark.SetActive(true);
		}
		else
		{
			sprite_AttendMark.SetActive(false);
		}

		HeroInfo _HeroInfo = Player_Info.instance.CreateHero_ByIndex (m_UserInfo.char_index, 1, 0, 0, 0, 0, 0);
		if (_HeroInfo != null) 
		{
			if (m_UserInfo.Hero!=null&&m_UserInfo.Hero.EssenceStempList!=null)
			{
				_HeroInfo.SetEssenceStempInfo(m_UserInfo.Hero.ultimate_dataField);
			}

			heroIcon.GetComponent<UIHeroIcon_Small> ().heroInfo = _HeroInfo;
		}
		
		// Base name position is captured once so the vote-icon offset never accumulates across
		// redraws.
		if(bIsFirstSet)
		{
			prevPos = Label_Name.transform.localPosition;
			bIsFirstSet = false;
		}
		
		if(null != Vote_Reward_Icon)
		{
			if(Vote_Reward_Icon.SetHeroVoteRanking(m_UserInfo.user_no))
			{
				Label_Name.transform.localPosition = prevPos + Vector3.right * Vote_Reward_Icon.IconSmallWith;
			}
			else
			{
				Label_Name.transform.localPosition = prevPos;
			}
		}
	}
}
