/*
 * Displays one recommended guild in a larger layout that adds a member count and has only an info
 * button. Assigning RecommendGuildInfo redraws the item. Clicking info looks up the guild on the
 * server and opens the visit panel, and the visiting flag stops a second lookup while one is
 * pending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIItem_GuildInfo_Recommend_Big : cUIScrollListBase
{
	public UILabel 					Label_GuildLeaderName;
	public UILabel					Label_GuildName;
	public UILabel					Label_GuildLv;
	public UILabel					Label_CurrentCount;
	public GameObject 				FreeJoinTab;
	public UITextureFromAssetBundle	GuildMarkIcon;
	public UITextureFromAssetBundle	GuildMarkBack;
	public GameObject				Button_Info;
	
	
	private RecommendGuildInfo	m_RecommendGuildInfo	=	null;
	public RecommendGuildInfo RecommendGuildInfo
	{
		get{ return m_RecommendGuildInfo; }
		set 
		{ 
			m_RecommendGuildInfo	=	value; 
			UpdateInfo();
		}
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		Label_GuildLeaderName	=	null;
		Label_GuildName			=	null;
		Label_GuildLv			=	null;
		Label_CurrentCount		=	null;
		FreeJoinTab 			=	null;
		GuildMarkIcon 			=	null;
		GuildMarkBack 			=	null;
		Button_Info				=	null;
		m_RecommendGuildInfo	=	null;
	}
	
	void UpdateInfo()
	{
		if(m_RecommendGuildInfo == null)	return;
		
		GuildMarkIcon.spriteName					=	m_RecommendGuildInfo.mark_icon_index.ToString();
		GuildMarkBack.spriteName					=	m_RecommendGuildInfo.markBack_icon_index.ToString();
		
		Label_GuildName.text						=	m_RecommendGuildInfo.guild_name;
		Label_GuildLeaderName.text					=	m_RecommendGuildInfo.master_nickName;						
		Label_GuildLv.text							=	"Lv." + m_RecommendGuildInfo.Lv.ToString();
		
		// Builds members over capacity, so 8 of 20 becomes "8/20", and inserts it into the
		// localized count format.
		string	guild_user						=	m_RecommendGuildInfo.member_Count.ToString() + "/" + m_RecommendGuildInfo.member_CountMax.ToString();
		Label_CurrentCount.text						=	string.Format( LocaleString.Find("Lobby.Guild.CurrentCountValue"), guild_user );
		if(m_RecommendGuildInfo.free_Join == false)	FreeJoinTab.SetActive(false);
		else 										FreeJoinTab.SetActive(true);
		
		
		// The info button is disabled for the player's own guild and enabled for any other; with
		// no MyGuildInfo, its enabled state is left as it was.
		if( GuildManager.instance.MyGuildInfo != null )
		{
			if( GuildManager.instance.MyGuildInfo.guild_no == m_RecommendGuildInfo.guild_no)
			{
				Button_Info.GetComponent<UIButton>().isEnabled	=	false;
			}
			else
			{
				Button_Info.GetComponent<UIButton>().isEnabled	=	true;
			}
		}
	}
	
	bool	visiting	=	false;
	void OnClick_GuildInfo()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;
		if(visiting == true)	return;
		
		StartCoroutine( Coroutine_Clan_Visit() );
	}
	
	IEnumerator Coroutine_Clan_Visit()
	{
		visiting			=	true;
		// visiting is cleared after the lookup whether or not it succeeded, so a later click can
		// retry.
		yield return StartCoroutine( GuildManager.instance.Coroutine_Clan_Search_Visit( m_RecommendGuildInfo.guild_name ) );
		if( GuildManager.instance.ServerReadOK == true )
		{
			PanelRoot.Show<UIPanel_Guild_Visit_Info>();
			PanelRoot.Get<UIPanel_Guild_Visit_Info>().guildInfo	=	GuildManager.instance.VisitGuildInfo;
		}
		
		visiting			=	false;
	}
}
