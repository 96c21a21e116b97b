/*
 * Drives the guild join screen. It shows the guild the player has applied to (or a label saying
 * there is none), a recommended-guild list and a search grid that holds one result. initialize
 * starts Coroutine_initialize, which reads GuildManager.instance state, looks up the applied guild
 * on the server when needed, then fetches and sorts the recommendations. The cancel, visit and
 * search coroutines set the shared serverWaiting flag while they wait, and their click handlers
 * return early while it is set. Server results come back through GuildManager.instance fields,
 * which the coroutines read after yielding.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGuild_Join : MonoBehaviour 
{
	public enum eRECOMMEND_TAB_TYPE
	{
		Level,
		FreeJoin,
	}
	
	public GameObject Guild_Info;
	public GameObject Label_JoinNone;
	public UILabel Label_GuildLeaderName;
	public UILabel Label_GuildName;
	public UILabel Label_GuildLv;
	public UILabel Label_GuildUserCount_Value;
	public UIInput Input_GuildSearch;
	public GameObject FreeJoinTab;
	public UITextureFromAssetBundle GuildMarkIcon;
	public UITextureFromAssetBundle GuildMarkBack;
	public UILabel Label_SearchComment;
	public GameObject GridSearch;
	public GameObject SearchPrefab;
	
	/// <summary>
	/// Chooses the comparer used to sort the shared recommendation list; only the two tab check
	/// handlers change it.
	/// </summary>
	private eRECOMMEND_TAB_TYPE		m_eRecommendTabType	=	eRECOMMEND_TAB_TYPE.Level;
	
	public UICheckbox[]				m_Tab_Recommend		=	null;
	public UIDraggablePanel2		m_DraggablePanel_Recommend	=	null;
	public	UIPanel 				m_Panel_Recommend		=	null;
	public UIGrid					m_Grid_Recommend		=	null;
	
	void OnDestroy()
	{
		Guild_Info			=	null;
		Label_JoinNone		=	null;
		Label_GuildLeaderName	=	null;
		Label_GuildName		=	null;
		Label_GuildLv		=	null;	
		Label_GuildUserCount_Value	=	null;
		Input_GuildSearch	=	null;
		FreeJoinTab 		=	null;
		GuildMarkIcon 		=	null;
		GuildMarkBack 		=	null;
		Label_SearchComment	=	null;
		GridSearch			=	null;
		SearchPrefab		=	null;
		
		m_Tab_Recommend			=	null;
		m_DraggablePanel_Recommend	=	null;
		m_Panel_Recommend		=	null;
		m_Grid_Recommend		=	null;
	}
	
	public void initialize()
	{
		StartCoroutine( Coroutine_initialize() );
	}
	
	/// <summary>
	/// True while a cancel, visit or search request is pending. It is reset at the start of every
	/// initialize run.
	/// </summary>
	private bool serverWaiting = false;
	IEnumerator Coroutine_initialize()
	{
		serverWaiting	=	false;
		// Without base guild info the coroutine stops here, so neither the applied-guild block nor
		// the recommendation list is updated.
		if(GuildManager.instance.guildBaseInfo == null)	yield break;
		
		if( GuildManager.instance.guildBaseInfo.submmitted_Guild == true )
		{
			Guild_Info.SetActive(false);
			Label_JoinNone.SetActive(false);
			// Looks up the applied guild by name. Leader, level, member counts and free-join come
			// from SearchGuildInfo, while the marks and name come from guildBaseInfo. A null
			// result ends the coroutine with Guild_Info still hidden and the recommendations not
			// refreshed.
			yield return StartCoroutine( GuildManager.instance.Coroutine_Clan_Search( GuildManager.instance.guildBaseInfo.guild_name ) );
			if(GuildManager.instance.SearchGuildInfo == null)	yield break;
			
			GuildMarkIcon.spriteName					=	GuildManager.instance.guildBaseInfo.mark_icon_index.ToString();
			GuildMarkBack.spriteName					=	GuildManager.instance.guildBaseInfo.markBack_icon_index.ToString();
			
			Label_GuildName.text						=	GuildManager.instance.guildBaseInfo.guild_name;
			Label_GuildLeaderName.text					=	GuildManager.instance.SearchGuildInfo.master_nickName;						
			Label_GuildLv.text							=	"Lv." + GuildManager.instance.SearchGuildInfo.Lv.ToString();
			// Shows members over capacity: 12 members of 30 gives "12/30".
			Label_GuildUserCount_Value.text				=	GuildManager.instance.SearchGuildInfo.member_Count.ToString() + "/" + GuildManager.instance.SearchGuildInfo.member_CountMax.ToString();
			
			if(GuildManager.instance.SearchGuildInfo.free_Join == false)	FreeJoinTab.SetActive(false);
			else 															FreeJoinTab.SetActive(true);
			Guild_Info.SetActive(true);
		}
		else
		{
			Guild_Info.SetActive(false);
			Label_JoinNone.SetActive(true);
		}
		
		// Waits for the recommendation fetch and list rebuild before ticking the first tab, so
		// m_Tab_Recommend must hold at least one checkbox.
		yield return StartCoroutine( Coroutine_RefreshRecommend() );
		m_Tab_Recommend[0].isChecked	=	true;
		
		// The search hint appears only while the search grid has no result items.
		if(GridSearch.transform.childCount <= 0)	Label_SearchComment.gameObject.SetActive( true );
	}
	
	void UpdateInfo()
	{
	}
		
	void OnClick_Join_Cancel()
	{
		// The click is ignored unless UITouchBlocker.TryLock(0.4f) succeeds, and also while
		// another request is pending.
		if (UITouchBlocker.TryLock(0.4f) == false) return;
		if(serverWaiting == true)	return;
		
		// OnJoinCancel runs only if the player confirms; the message joins two localized strings
		// with a blank line between them.
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find("Lobby.Guild.CancelWanning") + "\n\n" + LocaleString.Find("Lobby.Guild.JoinCancel.msg"), OnJoinCancel, null, string.Empty, string.Empty );
	}
	
	void OnJoinCancel()
	{
		StartCoroutine( Coroutine_Cancel_Application() );
	}
	
	IEnumerator Coroutine_Cancel_Application()
	{
		serverWaiting	=	true;
		yield return StartCoroutine( GuildManager.instance.Coroutine_Cancel_Application() );
		
		// On success, initialize rebuilds the whole screen so the applied-guild block reflects the
		// cancelled application; on failure only the wait flag is cleared.
		if(GuildManager.instance.ServerReadOK == true)
		{
			serverWaiting	=	false;
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Lobby.Guild.JoinCancel.OK"), null );
			initialize();
		}
		else
		{
			serverWaiting	=	false;
		}
	}
	
	void OnClick_Guild_Info()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;
		if(serverWaiting == true)	return;
		
		StartCoroutine( Coroutine_Clan_Visit() );
	}
	
	IEnumerator Coroutine_Clan_Visit()
	{
		serverWaiting			=	true;
		// The visit panel opens only when the lookup succeeded, and it receives the VisitGuildInfo
		// that the lookup stored; the flag is cleared either way.
		yield return StartCoroutine( GuildManager.instance.Coroutine_Clan_Search_Visit( GuildManager.instance.guildBaseInfo.guild_name ) );
		if( GuildManager.instance.ServerReadOK == true )
		{
			PanelRoot.Show<UIPanel_Guild_Visit_Info>();
			PanelRoot.Get<UIPanel_Guild_Visit_Info>().guildInfo	=	GuildManager.instance.VisitGuildInfo;
		}
		
		serverWaiting			=	false;
	}
	
	void OnClick_Guild_Recommand_Refresh()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;
		
		// The refresh-time check runs before the wait check, so the not-yet message can appear
		// even while a request is pending. This path does not set serverWaiting itself.
		if(GuildManager.instance.CheckRecommandGuildRefresh() == false)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Lobby.Community.NotYetRefreshTime"), null );
			return;
		}
		if(serverWaiting == true)	return;
		
		StartCoroutine( Coroutine_RefreshRecommend() );
	}
	IEnumerator Coroutine_Guild_Recommand_Refresh()
	{
		serverWaiting			=	true;
		
		yield return StartCoroutine( GuildManager.instance.Coroutine_Clan_Recommand_Search() );
		Refresh_RecommandGuildList();
		
		serverWaiting			=	false;
	}
	
	void OnClick_Guild_Search()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;
		
		// Empty input shows a prompt instead of querying the server.
		if(string.IsNullOrEmpty( Input_GuildSearch.text ) == true)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Lobby.Guild.Name.Input"), null );
			return;
		}
		if(serverWaiting == true)	return;
		
		StartCoroutine( Coroutine_Guild_Search() );
	}
	
	IEnumerator Coroutine_Guild_Search()
	{
		serverWaiting			=	true;
		
		yield return StartCoroutine( GuildManager.instance.Coroutine_Clan_Recommand_Search_One( Input_GuildSearch.text ) );
		// When nothing matches, the input is cleared and the previous search results stay in
		// place.
		if(GuildManager.instance.SearchRecommendGuildInfo == null)
		{
			serverWaiting		=	false;
			Input_GuildSearch.text	=	string.Empty;
			yield break;
		}
		
		Label_SearchComment.gameObject.SetActive( false );
		// The grid is emptied first so that it holds only the one guild that was found.
		DeleteAllRecommandGuildList();
		AddSearchGuildList();

		serverWaiting			=	false;
	}
	
	void AddSearchGuildList()
	{
		if(GuildManager.instance.SearchRecommendGuildInfo == null)	return;
		
		// widgetsAreStatic is switched off while the child is added and laid out, then restored to
		// its earlier value.
		UIPanel panel	=	NGUITools.FindInParents<UIPanel>( GridSearch );
		bool	permission	=	panel.widgetsAreStatic;
		panel.widgetsAreStatic	=	false;
		
		GameObject ItemObject	=	NGUITools.AddChild( GridSearch, SearchPrefab );
		UIItem_GuildInfo_Recommend item = ItemObject.GetComponent<UIItem_GuildInfo_Recommend>();
		// Assigning RecommendGuildInfo makes the item fill its own labels.
		item.RecommendGuildInfo		=	GuildManager.instance.SearchRecommendGuildInfo;
		
		panel.GetComponent<UIDraggablePanel>().ResetPosition();
		GridSearch.GetComponent<UIGrid>().Reposition();
		
		panel.Refresh();
		panel.widgetsAreStatic	=	permission;
	}
	
	void OnSubmit_Guild_Search( string i_inputString )
	{
		if(string.IsNullOrEmpty(i_inputString))	return;
		
		// Names longer than nine characters are rejected with a warning and the field is left
		// unchanged; a nine-character name passes.
		if(i_inputString.Length > 9)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Wanning"), null);
			return;
		}
		Input_GuildSearch.text = i_inputString;
	}
	
	public void Refresh_RecommandGuildList()
	{
		DeleteAllRecommandGuildList();
		AddRecommandGuildList();
	}
	
	void AddRecommandGuildList()
	{
	}
	
	void DeleteAllRecommandGuildList()
	{
		// Clears the search grid (GridSearch). An empty grid returns before the panel is touched.
		int childCount	=	GridSearch.transform.childCount;
		if(childCount <= 0)	return;
		
		UIPanel panel	=	NGUITools.FindInParents<UIPanel>( GridSearch );
		bool	permission	=	panel.widgetsAreStatic;
		panel.widgetsAreStatic	=	false;
		// Walks down from the last child because DestroyImmediate removes each child at once,
		// which would shift later indices in a forward loop.
		for(int i = childCount - 1; i >= 0; --i)
		{
			Transform child		=	GridSearch.transform.GetChild( i );
			if( child == null )	continue;
			GameObject go		=	child.gameObject;
			
			if( go == null ) continue;
			NGUITools.DestroyImmediate( go );
        }
		
        // Unparents any children still attached after the loop.
        GridSearch.transform.DetachChildren();
		
		panel.widgetsAreStatic	=	permission;
	}
	
	IEnumerator Coroutine_RefreshRecommend()
	{
		// Fetches fresh recommendations from the server, then rebuilds the list from
		// GuildManager.instance.RecommendGuildInfoList.
		yield return StartCoroutine( GuildManager.instance.Coroutine_Clan_Recommand_Search() );
		yield return StartCoroutine( Coroutine_RefreshRecommendGuildList() );
	}
	
	void OnCheck_RecommendGuild_LevelSort( bool isCheck )
	{
		// The handler also fires on uncheck; only the newly checked tab changes the sort and
		// rebuilds the list.
		if(isCheck == false)	return;
		
		m_eRecommendTabType	=	eRECOMMEND_TAB_TYPE.Level;
		StartCoroutine( Coroutine_RefreshRecommendGuildList() );
	}
	
	void OnCheck_RecommendGuild_FreeJoinSort( bool isCheck )
	{
		if(isCheck == false)	return;
		
		m_eRecommendTabType	=	eRECOMMEND_TAB_TYPE.FreeJoin;
		StartCoroutine( Coroutine_RefreshRecommendGuildList() );
	}
	
	IEnumerator Coroutine_RefreshRecommendGuildList()
	{
		PanelRoot.Show<UIPanel_SyncLoading>();
		bool panel_AreStaticPermission	=	m_Panel_Recommend.widgetsAreStatic;
		m_Panel_Recommend.widgetsAreStatic	=	false;
		
		m_DraggablePanel_Recommend.RemoveAll();
		switch( m_eRecommendTabType )
		{
		case eRECOMMEND_TAB_TYPE.Level:
			// Sorts GuildManager's shared list in place, so the indices passed to
			// OnUpdateItem_RecommendGuild follow the chosen order.
			GuildManager.instance.RecommendGuildInfoList.Sort( new RecommendGuildComparer_Level() );
			break;
		case eRECOMMEND_TAB_TYPE.FreeJoin:
			GuildManager.instance.RecommendGuildInfoList.Sort( new RecommendGuildComparer_FreeJoin() );
			break;
		}
		
		// The init coroutine is started but not awaited, so Reposition, the panel refresh and
		// hiding the loading panel all run in this same step.
		StartCoroutine( m_DraggablePanel_Recommend.Coroutine_Init( GuildManager.instance.RecommendGuildInfoList.Count, OnUpdateItem_RecommendGuild, new WaitForEndOfFrame() ) );
		
		m_Grid_Recommend.Reposition();		
	    m_DraggablePanel_Recommend.ResetPosition();
		
		m_Panel_Recommend.Refresh();
		m_Panel_Recommend.widgetsAreStatic	=	panel_AreStaticPermission;
		PanelRoot.Hide<UIPanel_SyncLoading>();
		yield break;
	}
	
	void OnUpdateItem_RecommendGuild( UIListItem listItem, int index )
	{
		// The draggable panel calls this for each item it fills. index points into the sorted
		// RecommendGuildInfoList, and targets without UIItem_GuildInfo_Recommend are skipped.
		UIItem_GuildInfo_Recommend item = listItem.Target.GetComponent<UIItem_GuildInfo_Recommend>();
        if (item == null) return;
		item.RecommendGuildInfo	=	GuildManager.instance.RecommendGuildInfoList[index];
    }
}
