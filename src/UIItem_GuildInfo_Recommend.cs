/*
 * Displays one recommended guild in a scroll list with request and info buttons. Assigning
 * RecommendGuildInfo redraws the item through UpdateInfo. The request button asks for confirmation
 * and then calls GuildManager.ApplyGuild. The info button looks up the guild and opens the visit
 * panel, and the visiting flag stops a second lookup from starting while one is pending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIItem_GuildInfo_Recommend : cUIScrollListBase 
{
	public UILabel 					Label_GuildLeaderName;
	public UILabel					Label_GuildName;
	public UILabel					Label_GuildLv;
	public GameObject 				FreeJoinTab;
	public UITextureFromAssetBundle	GuildMarkIcon;
	public UITextureFromAssetBundle	GuildMarkBack;
	public GameObject				Button_Request;
	public GameObject				Button_Info;
	public GameObject				Button_Requesting;
	
	
	private RecommendGuildInfo	m_RecommendGuildInfo	=	null;
	/// <summary>
	/// The setter redraws at once; a null value leaves the current display unchanged.
	/// </summary>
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
		FreeJoinTab 			=	null;
		GuildMarkIcon 			=	null;
		GuildMarkBack 			=	null;
		Button_Request			=	null;
		Button_Info				=	null;
		Button_Requesting		=	null;
		m_RecommendGuildInfo	=	null;
	}
	
	bool	serverWaiting	=	false;
	/// <summary>
	/// Resets the request guard, then copies marks, name, leader and level to the widgets. Request
	/// and Info are shown by default. If the player has a submitted application to this same
	/// guild_no, both are hidden and Requesting is shown instead.
	/// </summary>
	void UpdateInfo()
	{
		serverWaiting			=	false;
		if(m_RecommendGuildInfo == null)	return;
		
		GuildMarkIcon.spriteName					=	m_RecommendGuildInfo.mark_icon_index.ToString();
		GuildMarkBack.spriteName					=	m_RecommendGuildInfo.markBack_icon_index.ToString();
		
		Label_GuildName.text						=	m_RecommendGuildInfo.guild_name;
		Label_GuildLeaderName.text					=	m_RecommendGuildInfo.master_nickName;						
		Label_GuildLv.text							=	"Lv." + m_RecommendGuildInfo.Lv.ToString();
		
		if(m_RecommendGuildInfo.free_Join == false)	FreeJoinTab.SetActive(false);
		else 										FreeJoinTab.SetActive(true);
		Button_Request.SetActive( true );
		Button_Info.SetActive( true );
		Button_Requesting.SetActive( false );
		
		if(GuildManager.instance.guildBaseInfo != null)
		{
			if( (GuildManager.instance.guildBaseInfo.submmitted_Guild == true)
			    && (GuildManager.instance.guildBaseInfo.guild_no == m_RecommendGuildInfo.guild_no))
			{
				Button_Request.SetActive( false );
				Button_Info.SetActive( false );
				Button_Requesting.SetActive( true );
			}
		}
	}
	
	void OnClick_Request()
	{		
		if (UITouchBlocker.TryLock(0.4f) == false) return;
		
		if(serverWaiting == true)	return;
		
		// The localized text is a format string that receives the guild name; OnApplyGuild runs
		// only if the player presses the request button.
		string message			=	string.Format(LocaleString.Find("Lobby.Guild.RequestJoin"), m_RecommendGuildInfo.guild_name);
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( message, OnApplyGuild, null, LocaleString.Find("Common.Request"), LocaleString.Find("Common.Cancel") );
	}
	
	void OnApplyGuild()
    {
		GuildManager.instance.ApplyGuild(m_RecommendGuildInfo.guild_no);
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
		// The visit panel opens only on a successful lookup, and its guildInfo is set after Show.
		yield return StartCoroutine( GuildManager.instance.Coroutine_Clan_Search_Visit( m_RecommendGuildInfo.guild_name ) );
		if( GuildManager.instance.ServerReadOK == true )
		{
			PanelRoot.Show<UIPanel_Guild_Visit_Info>();
			PanelRoot.Get<UIPanel_Guild_Visit_Info>().guildInfo	=	GuildManager.instance.VisitGuildInfo;
		}
		
		visiting			=	false;
	}
}
