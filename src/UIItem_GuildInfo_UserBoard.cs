/*
 * Draws one guild message board entry: name, message, the month and day of the last message, and a
 * hero icon. The name is shifted right when the member has a vote ranking. Assigning GuildUserinfo
 * redraws at once, and the Visit click hands the member's user_no to VisitFriendManager.
 */
using UnityEngine;

public class UIItem_GuildInfo_UserBoard : cUIScrollListBase
{
	public UILabel Label_UserName;			//유저 이름
	public UILabel Label_UserMessage;		//유저 메시지
	public UILabel Label_MessageTime;		//메시지 작성일
	public UIHeroIcon_Small heroIcon;		//영웅 아이콘
	public UIVoteRankingIcon Vote_Reward_Icon;
	
	private Vector3 prevPos;
	
	private GuildUserinfo m_GuildUserinfo;
	
	private bool bIsFirstSet = true;
	
	public GuildUserinfo GuildUserinfo
	{
		get
		{
			return m_GuildUserinfo;
		}
		set
		{
			m_GuildUserinfo = value;
			UpdateInfo();
		}
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		Label_UserName = null;
		Label_UserMessage = null;
		Label_MessageTime = null;
		heroIcon = null;
		
		m_GuildUserinfo = null;
	}
	
	public void UpdateInfo()
	{
		if(m_GuildUserinfo == null)
		{
			return;
		}
		
		Label_UserName.text = m_GuildUserinfo.nick_name;
		Label_UserMessage.text = m_GuildUserinfo.message.ToString();
		// Builds month, localized month word, space, day, localized day word; e.g. March 14 gives
		// "3", the month word, " 14" and the day word.
		Label_MessageTime.text = string.Format("{0}{1} {2}{3}",m_GuildUserinfo.last_message_time.Month, 
																LocaleString.Find("Common.Month"),
																m_GuildUserinfo.last_message_time.Day,
																LocaleString.Find("Common.Day"));
		
		// Creates a level 1 display hero from char_index; the icon is left unchanged if creation
		// returns null.
		HeroInfo _HeroInfo = Player_Info.instance.CreateHero_ByIndex (m_GuildUserinfo.char_index, 1, 0, 0, 0, 0, 0);
		
		if (_HeroInfo != null) 
		{
			heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = _HeroInfo;
		}
		
		// Base position is taken once so repeated draws do not add up the vote-icon offset.
		if(bIsFirstSet)
		{
			prevPos = Label_UserName.transform.localPosition;
			bIsFirstSet = false;
		}
		
		if(null != Vote_Reward_Icon)
		{
			if(Vote_Reward_Icon.SetHeroVoteRanking(m_GuildUserinfo.user_no))
			{
				Label_UserName.transform.localPosition = prevPos + Vector3.right * Vote_Reward_Icon.IconSmallWith;
			}
			else
			{
				Label_UserName.transform.localPosition = prevPos;
			}
		}
	}
	
	void OnClick_Visit()
	{
		if (false == UITouchBlocker.TryLock()) return;
		VisitFriendManager.instance.OnVisit_GUildUser(m_GuildUserinfo.user_no);
	}
}
