/*
 * Two NGUI lobby panels for guild siege battles. The main panel has four radio tabs: the castle's
 * stage list, the guild ranking, the battle condition board, and the member condition list. Each
 * tab toggles its own GameObject, then rebuilds its scrolling list. Rebuilds clear the list, call
 * UIDraggablePanel2.Coroutine_Init with a per-row callback, wait for InitComplete, then reposition
 * the grid. The stage list can also auto-join a stage when auto game is on, using the
 * StartLevel_Info statics. The second panel builds one castle's ranking list from
 * GuildRankingManager after it has been read.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Protocol;
using ClientCommon;

[UIPanelPrefab("Prefabs/UI/Guild_SiegeBattle/Panel_Guild_SiegeBattle", "Anchor_Center")]
public class UIPanel_Guild_SiegeBattle : MonoBehaviour {

	/// <summary>
	/// Map (page) name and castle name, filled in by RefreshCastleInfo.
	/// </summary>
	public UILabel	m_MapName;
	public UILabel	m_CastleName;

	public UICheckbox Radio_StageList;
	public UICheckbox Radio_GuildRankingList;
	public UICheckbox Radio_Notice;					 
	public UICheckbox Radio_UserCondition;			//구성원현황
	
	public GameObject StageList;
	public GameObject StageListGrid;
	public GameObject StageListDragPanel;
	public GameObject GuildRankingList;
	public GameObject GuildRankingGrid;
	public GameObject GuildRankingDragPanel;
	public GameObject GuildBattleCondition;
	public GameObject GuildUserCondition;
	public GameObject GuildUserConditionGrid;
	public GameObject GuildUserConditionDragPanel;
	/// <summary>
	/// Shows how many members reached the try count treated as complete, out of the member total.
	/// </summary>
	public UILabel Label_ApplySiegePlayCount;		//구성원현황 유저 준비완료 카운터

	/// <summary>
	/// Stages of the castle's level group that are not the under type; shown to guilds that are not
	/// a castellan.
	/// </summary>
	private List<Guild_Siege_DungeonInfo>	m_SiegeDungeonInfoList	 = new List<Guild_Siege_DungeonInfo>();
	/// <summary>
	/// Stages of the under dungeon type; shown only to castellan guilds.
	/// </summary>
	private List<Guild_Siege_DungeonInfo>	m_UnderDungeonInfoList	 = new List<Guild_Siege_DungeonInfo>();

	enum eTab
	{
		eStageList	= 0,
		eGuildRanking,
		eBattleCondition,
		eUserCondition,
	}

	/// <summary>
	/// Current tab, set only by showTab; refresh coroutines check it so they don't draw into a
	/// hidden tab.
	/// </summary>
	private eTab	eCurTab;

	/// <summary>
	/// Castle number from GuildSiegeBattleInfo; passed to every stage row.
	/// </summary>
	private int m_iCastleNo;
	/// <summary>
	/// Page 1..10 derived from the castle number; picks the map name and the level group record.
	/// </summary>
	private int m_iPage;

	/// <summary>
	/// False until the member condition tab has requested siege info once from this panel instance,
	/// so the first visit always requests it.
	/// </summary>
	private bool b_ConditionCheck = false;

	[SerializeField]
	private UILabel m_Label_GuildBoard;
	
	public UILabel Label_Notice;

	public UIButton m_Button_Reward;

	public UIPanel_Guild_SiegeBattle()
	{
	}

	void Awake()
	{
		// The panel is registered on wake, and the list refresh starts from the show animation's
		// finish callback rather than from Start.
		PanelRoot.Register( this );
		
		GetComponent<ShowHidePanel>().onShowFinished = startSelectStageList;

		// Kept disabled until RefreshCastleInfo finds an unclaimed winner reward.
		m_Button_Reward.isEnabled = false;
	}

	private void Start()
	{
		// Clears the cached ranking, so the first ranking tab visit on this instance fetches fresh
		// data.
		GuildRankingManager.instance.ClearCurCastleRankingList();
		b_ConditionCheck = false;
	}

	void OnDestroy() 
	{
		// Drops every inspector reference and both dungeon lists when the panel is destroyed.
		m_MapName = null;
		m_CastleName = null;

		Radio_StageList = null;
		Radio_GuildRankingList = null;
		Radio_Notice = null;
		Radio_UserCondition = null;
		
		StageList = null;
		StageListGrid = null;
		StageListDragPanel = null;
		GuildRankingList = null;
		GuildRankingGrid = null;
		GuildRankingDragPanel = null;
		GuildBattleCondition = null;
		GuildUserCondition = null;
		GuildUserConditionGrid = null;
		GuildUserConditionDragPanel = null;
		Label_ApplySiegePlayCount = null;

		m_Label_GuildBoard = null;

		Label_Notice = null;
		m_Button_Reward = null;

		m_SiegeDungeonInfoList = null;
		m_UnderDungeonInfoList = null;
	}
	
	
	
	
	/// <summary>
	/// Reads the castle number and sets the page, labels and reward button from it.
	/// </summary>
	public void RefreshCastleInfo()
	{
		m_iCastleNo = GuildManager.instance.GuildSiegeBattleInfo.iCastleNo;
		int iPage = GuildManager.instance.GuildSiegeBattleInfo.iCastleNo;

		// Ten castles per page, rounded up: castle 23 gives (23+9)/10 = 3 and castle 10 gives 1.
		// Castle 0 gives 0, so the clamp below raises it to 1, and anything past 100 is capped at
		// page 10.
		m_iPage = (iPage + 9) / 10;

		if( 1 > m_iPage )
			m_iPage = 1;
		
		else if( 10 < m_iPage )
			m_iPage = 10;

		m_MapName.text		= LocaleString.Find( "Lobby.Guild.Castle.Page." + m_iPage.ToString() );
		m_CastleName.text		= m_iCastleNo.ToString() + LocaleString.Find( "Lobby.Guild.CastleName" );


		// The button is enabled only while the winner reward flag is set.
		if( GuildManager.instance.GuildSiegeBattleInfo.IsWinnerReward )				m_Button_Reward.isEnabled = true;
		else																		m_Button_Reward.isEnabled = false;

	}

	/// <summary>
	/// Updates the reward button, but rebuilds the stage list only when the stage tab is showing.
	/// </summary>
	public void ReFreshStageList()
	{
		if( GuildManager.instance.GuildSiegeBattleInfo.IsWinnerReward )				m_Button_Reward.isEnabled = true;
		else																		m_Button_Reward.isEnabled = false;

		if( eTab.eStageList == eCurTab )
			StartCoroutine( Coroutine_ReFreshDungeonList() );
	}


	/// <summary>
	/// Exactly one tab object is active after this call, and the current tab is recorded for the
	/// refresh guards.
	/// </summary>
	void showTab( eTab tabState )
	{
		StageList.SetActive( eTab.eStageList == tabState );
		GuildRankingList.SetActive( eTab.eGuildRanking == tabState );
		GuildBattleCondition.SetActive( eTab.eBattleCondition == tabState );
		GuildUserCondition.SetActive( eTab.eUserCondition == tabState );
		eCurTab = tabState;
	}

	private void OnClick_Radio_StageList( bool isActive)
	{	
		// Only the checkbox turning on does anything; an off event is ignored.
		if( false == isActive )
			return;

		showTab( eTab.eStageList );
		Label_Notice.text = LocaleString.Find( "Lobby.Guild.SiegeBattle.Notice" );
		StartCoroutine( Coroutine_ReFreshDungeonList() );
	}

	private void OnClick_Radio_RankingList( bool isActive)
	{	
		if( false == isActive )
			return;
	
		showTab( eTab.eGuildRanking );
		Label_Notice.text = LocaleString.Find( "Lobby.Guild.SiegeBattle.Notice" );
		StartCoroutine( Coroutine_ReFreshGuildRankingList() );

	}

	private void OnClick_Radio_BattleCondition( bool isActive)
	{	
		if( false == isActive )
			return;

		showTab( eTab.eBattleCondition );
		Label_Notice.text = LocaleString.Find( "Lobby.Guild.SiegeBattle.Notice" );
		StartCoroutine( Coroutine_RefreshSiegeBattleCondition() );

	}

	private void OnClick_Radio_UserCondition( bool isActive)
	{	
		if( false == isActive )
			return;

		showTab( eTab.eUserCondition );
		// This tab uses its own notice text; the other three share the same key.
		Label_Notice.text = LocaleString.Find( "Lobby.Guild.SiegeBattle.UserConditionNotice" );
		StartCoroutine( Coroutine_RefreshUserCondition() );
	}



	/// <summary>
	/// Runs when the show animation ends. If the stage radio is already checked, nothing is done,
	/// so a repeat show skips the castle refresh.
	/// </summary>
	void startSelectStageList()
	{
		if( true == Radio_StageList.isChecked )
			return;
		
		RefreshCastleInfo();

		Radio_StageList.isChecked = true;
	}

	//던젼 리스트
	private void InsertSiegeDungeonInfo( Guild_Siege_DungeonInfo i_DungeonInfo )
	{
		// Null entries are skipped, and an entry already in the list is not added twice.
		if( null == i_DungeonInfo )
			return;

		if( false == m_SiegeDungeonInfoList.Contains( i_DungeonInfo ) )
			m_SiegeDungeonInfoList.Add( i_DungeonInfo );

	}

	private void InsertUnderDungeonInfo( Guild_Siege_DungeonInfo i_DungeonInfo )
	{
		if( null == i_DungeonInfo )
			return;
		
		if( false == m_UnderDungeonInfoList.Contains( i_DungeonInfo ) )
			m_UnderDungeonInfoList.Add( i_DungeonInfo );
		
	}
	
	/// <summary>
	/// Fills both dungeon lists from the level record for the current page, clears the stage grid,
	/// then builds the list that matches the player's role. The same step also drives the auto-game
	/// join.
	/// </summary>
	public IEnumerator Coroutine_ReFreshDungeonList()
	{
		m_SiegeDungeonInfoList.Clear();
		m_UnderDungeonInfoList.Clear();

		// Level groups for siege pages start at index 50: page 1 reads record 50, page 3 reads 52.
		int iGrupIndex = 50 + m_iPage - 1;

		Record_Level_Info recordLevelInfo = GameKernel.GameDatabase.FindRecord( "Table_Level_Info", iGrupIndex ) as Record_Level_Info;
		
		// With no record, both lists stay empty and the old grid rows are not removed.
		if( null == recordLevelInfo )
			yield break;

		for(int iIndex = 0; iIndex < recordLevelInfo.StageList.Length; ++iIndex)
		{
			Guild_Siege_DungeonInfo SiegeStageInfo = new Guild_Siege_DungeonInfo();
			SiegeStageInfo.iGrupIndex = (int)recordLevelInfo.Index;
			SiegeStageInfo.StageInfo = recordLevelInfo.StageList[iIndex];
			
			// Each stage goes into exactly one list, chosen by its dungeon type.
			if( SiegeStageInfo.GetDungeonType() == Guild_Siege_DungeonInfo.eDungeonType.eDungeon_Under)
				InsertUnderDungeonInfo( SiegeStageInfo );
			else
				InsertSiegeDungeonInfo( SiegeStageInfo );

		}

		yield return StartCoroutine( Coroutine_DeleteStageList() );


		//수성길드 - 
		if( GuildManager.instance.GuildSiegeBattleInfo.iCastellanGuildNo == GuildManager.instance.MyGuildInfo.guild_no || 
			GuildManager.instance.GuildSiegeBattleInfo.iCastellanGuildNo2 == GuildManager.instance.MyGuildInfo.guild_no || 
			GuildManager.instance.GuildSiegeBattleInfo.iCastellanGuildNo3 == GuildManager.instance.MyGuildInfo.guild_no )
		{
			yield return StartCoroutine( Coroutine_AddUnderDungeonList() );

			if( GameOption.enableAutoGame && StartLevel_Info.moveStageIndex != 0 )
			{
				// When the auto-game mode flag is set, auto game ends here and the move target is
				// cleared instead of joining. In this branch auto game is left as is when it is
				// off.
				if( StartLevel_Info.getSiegeAutoGameMode == true ) //공성전 입장시 빠저나감.
				{
					GameOption.enableAutoGame = false;
					StartLevel_Info.moveStageIndex = 0;
					StartLevel_Info.getSiegeAutoGameMode = false;
					yield break;
				}

				// The stage is looked up by index in the data list, and that same position is used
				// to fetch the grid row. This works because rows are created in list order.
				for(int i = 0; i < m_UnderDungeonInfoList.Count; ++i)
				{	
					if(StartLevel_Info.moveStageIndex == (int)m_UnderDungeonInfoList[i].StageInfo.Index)
					{
						UIListItem item = StageListDragPanel.GetComponent<UIDraggablePanel2>().GetItem(i);

						if(item != null)
						{
							UIItem_SiegeBattle_Stage info = item.Target.GetComponent<UIItem_SiegeBattle_Stage>();

							if ( null != info )
							{
								info.OnClick_Join();
							}
						}
						// Stops at the first match whether or not a row or its component was
						// found.
						break;
					}
				}			
			}
		}
		else
		{
			yield return StartCoroutine( Coroutine_AddSiegeDungeonList() );

			if( GameOption.enableAutoGame && StartLevel_Info.moveStageIndex != 0 )
			{
				// This branch ends auto game when the flag is false, and sets the flag to true as
				// it exits.
				if( StartLevel_Info.getSiegeAutoGameMode == false ) //사냥터 입장
				{
					GameOption.enableAutoGame = false;
					StartLevel_Info.moveStageIndex = 0;
					StartLevel_Info.getSiegeAutoGameMode = true;
					yield break;
				}

				for(int i = 0; i < m_SiegeDungeonInfoList.Count; ++i)
				{	
					if(StartLevel_Info.moveStageIndex == (int)m_SiegeDungeonInfoList[i].StageInfo.Index)
					{
						UIListItem item = StageListDragPanel.GetComponent<UIDraggablePanel2>().GetItem(i);
						
						if(item != null)
						{
							UIItem_SiegeBattle_Stage info = item.Target.GetComponent<UIItem_SiegeBattle_Stage>();
							
							if ( null != info )
							{
								info.OnClick_Join();
							}
						}
						break;
					}
				}
			}
			else
			{
				// With auto game off or no move target, auto game is switched off and the target
				// cleared on every refresh of this branch.
				GameOption.enableAutoGame = false;
				StartLevel_Info.moveStageIndex = 0;
			}
		}
	}


	IEnumerator Coroutine_AddSiegeDungeonList()
	{
		// The parent panel's static-widget flag is turned off while rows are built and moved, then
		// restored to its saved value at the end.
		UIPanel panel = NGUITools.FindInParents<UIPanel>( StageListDragPanel );
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		yield return StartCoroutine( StageListDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_SiegeDungeonInfoList.Count, UpdateItem_SiegeDungeon, new WaitForEndOfFrame()) );

		// Waits frame by frame until the draggable panel reports its rows are built, before the
		// grid is repositioned.
		while( false == StageListDragPanel.GetComponent<UIDraggablePanel2>().InitComplete )
			yield return new WaitForEndOfFrame();


		StageListGrid.GetComponent<UIGrid>().Reposition();

		StageListDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

		// Dragging is turned off on the stage list after every rebuild, and the panel is refreshed
		// so the new positions are drawn.
		StageListDragPanel.GetComponent<UIDraggablePanel2>().enabled = false;		//지진 처방
		StageListDragPanel.GetComponent<UIDraggablePanel2>().panel.Refresh();

		panel.widgetsAreStatic = widgetsAreStatic;
	}


	/// <summary>
	/// Same build steps as the siege list, but it binds the under list with the under row callback.
	/// </summary>
	IEnumerator Coroutine_AddUnderDungeonList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>( StageListDragPanel );
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		yield return StartCoroutine( StageListDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_UnderDungeonInfoList.Count, UpdateItem_UnderDungeon, new WaitForEndOfFrame()) );
		
		while( false == StageListDragPanel.GetComponent<UIDraggablePanel2>().InitComplete )
			yield return new WaitForEndOfFrame();
		
		
		StageListGrid.GetComponent<UIGrid>().Reposition();
		
		StageListDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		
		StageListDragPanel.GetComponent<UIDraggablePanel2>().enabled = false;		//지진 처방
		StageListDragPanel.GetComponent<UIDraggablePanel2>().panel.Refresh();																	

		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	/// <summary>
	/// Removes all rows synchronously; the coroutine form lets callers yield on it in sequence.
	/// </summary>
	IEnumerator Coroutine_DeleteStageList()
	{
		StageListDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

		yield break;
	}



	/// <summary>
	/// Row callback for the siege list. Indexes past the list are ignored, and a row is rebound
	/// only when it is empty or shows a different map. A recycled row that already shows stage X is
	/// therefore not refreshed again.
	/// </summary>
	void UpdateItem_SiegeDungeon(UIListItem item, int index)
	{
		if(item == null)
		{
			Debug.LogError("UpdateItem_Siege() item = null");
			return;
		}
		
		if(index >= m_SiegeDungeonInfoList.Count)
		{
			return;
		}

		UIItem_SiegeBattle_Stage info = item.Target.GetComponent<UIItem_SiegeBattle_Stage>();

		if ( null != info )
		{
			if ( false == info.IsNull() )
			{
				if( info.GetMapIndex() != (int)m_SiegeDungeonInfoList[index].StageInfo.Index )
				{
					info.SetCastleNo( m_iCastleNo );
					info.SetDungeonInfo( m_SiegeDungeonInfoList[index] );
					info.UpdateSiegeStageInfo();

				}
			}
			else
			{
				info.SetCastleNo( m_iCastleNo );
				info.SetDungeonInfo( m_SiegeDungeonInfoList[index] );
				info.UpdateSiegeStageInfo();
			}

		}
	}

	/// <summary>
	/// Under-list twin of the callback above; it fills the row through the under-stage update
	/// method.
	/// </summary>
	void UpdateItem_UnderDungeon(UIListItem item, int index)
	{
		if(index >= m_UnderDungeonInfoList.Count)
		{
			return;
		}
		
		UIItem_SiegeBattle_Stage info = item.Target.GetComponent<UIItem_SiegeBattle_Stage>();
		
		if ( null != info )
		{
			if ( false == info.IsNull() )
			{
				if( info.GetMapIndex() != (int)m_UnderDungeonInfoList[index].StageInfo.Index )
				{
					info.SetCastleNo( m_iCastleNo );
					info.SetDungeonInfo( m_UnderDungeonInfoList[index] );
					info.UpdateeUnderStageInfo();

				}
			}
			else
			{
				info.SetCastleNo( m_iCastleNo );
				info.SetDungeonInfo( m_UnderDungeonInfoList[index] );
				info.UpdateeUnderStageInfo();
			}
			
		}
	}

	/// <summary>
	/// The ranking is fetched only when the cached list is empty, so returning to the tab reuses
	/// the last fetch.
	/// </summary>
	private IEnumerator Coroutine_ReFreshGuildRankingList()
	{
		if( 0 == GuildRankingManager.instance.CurSiegeRankingList.Count )
			yield return StartCoroutine( GuildRankingManager.instance.Coroutine_RefreshSiegeRanking_CurCastle() );

		yield return StartCoroutine( Coroutine_DeleteAllGuildRankingList() );
		yield return StartCoroutine( Coroutine_AddGuildRankingList() );


	}
	
	/// <summary>
	/// Binds a ranking row by index, and rebinds only when the row is empty or shows a different
	/// guild number.
	/// </summary>
	void UpdateItemGuildRanking(UIListItem item, int index)
	{
		if(index >= GuildRankingManager.instance.CurSiegeRankingList.Count)
		{
			return;
		}
		
		UIItem_GuildRanking	info = item.Target.GetComponent<UIItem_GuildRanking>();
		
		if ( null != info )
		{
			
			if ( null != info.GuildRankingInfo )
			{
				if( info.GuildRankingInfo.iGuildNo != GuildRankingManager.instance.CurSiegeRankingList[index].iGuildNo )
				{
					info.GuildRankingInfo = GuildRankingManager.instance.CurSiegeRankingList[index];
					info.UpdateRankingInfo();
				}
			}
			else
			{
				info.GuildRankingInfo = GuildRankingManager.instance.CurSiegeRankingList[index];
				info.UpdateRankingInfo();
			}
		}
	}


	IEnumerator Coroutine_AddGuildRankingList()
	{		
		UIPanel panel = NGUITools.FindInParents<UIPanel>( GuildRankingDragPanel );
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		yield return StartCoroutine( GuildRankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(GuildRankingManager.instance.CurSiegeRankingList.Count, UpdateItemGuildRanking, new WaitForEndOfFrame()) );
		
		while( false == GuildRankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete )
			yield return new WaitForEndOfFrame();
		
		GuildRankingGrid.GetComponent<UIGrid>().Reposition();
		
		GuildRankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();

		panel.widgetsAreStatic = widgetsAreStatic;
	}

	
	IEnumerator Coroutine_DeleteAllGuildRankingList()
	{
		GuildRankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		
		yield break;
	}
	

	/// <summary>
	/// Returns without drawing unless the condition tab is current, so an outside call can't fill a
	/// hidden tab.
	/// </summary>
	public IEnumerator Coroutine_RefreshSiegeBattleCondition() 
	{
		if( false == (eTab.eBattleCondition == eCurTab) )
			yield break;


		System.Text.StringBuilder sb = new System.Text.StringBuilder();

		// The board text is built entirely by GuildManager; this only places it in the label.
		sb.Append( GuildManager.instance.Parse_GuildBoardItem_Siege() );

		m_Label_GuildBoard.text = sb.ToString();

		yield break;
	}

	IEnumerator Coroutine_AddGuildUserConditionList()
	{		
		UIPanel panel = NGUITools.FindInParents<UIPanel>( GuildUserConditionDragPanel );
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		// Members are sorted with the siege-count comparer before the rows are created, and the
		// count passed to Coroutine_Init comes from this list.
		List<GuildUserinfo>	sortList = GuildManager.instance.GuildUserinfoList;
		sortList.Sort( new GuildUserInfoComparer_CountSiege() );
		
		yield return StartCoroutine( GuildUserConditionDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( sortList.Count, UpdateItemUserCondition, new WaitForEndOfFrame()) );
		
		while( false == GuildUserConditionDragPanel.GetComponent<UIDraggablePanel2>().InitComplete )
			yield return new WaitForEndOfFrame();
		
		GuildUserConditionGrid.GetComponent<UIGrid>().Reposition();
		
		GuildUserConditionDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();


		// Both the drag panel's own UIPanel and the parent panel are refreshed, and both get the
		// saved static flag back.
		GuildUserConditionDragPanel.GetComponent<UIPanel>().Refresh();
		GuildUserConditionDragPanel.GetComponent<UIPanel>().widgetsAreStatic = widgetsAreStatic;
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	
	IEnumerator Coroutine_DeleteAllUserConditionList()
	{
		GuildUserConditionDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		
		yield break;
	}

	/// <summary>
	/// Shows ready counts and rebuilds the member list, re-requesting siege info at most once per
	/// 15 minutes.
	/// </summary>
	public IEnumerator Coroutine_RefreshUserCondition()
	{
		if( false == (eTab.eUserCondition == eCurTab) )
			yield break;	

		int iCompleteCount = 0;

		// A new request goes out on the first visit or 15 minutes after the last one. For example,
		// a request at 10:00 means the next visit before 10:15 reuses the data already held.
		if( ((GuildManager.instance.ByButtonRefreshTime.AddMinutes( 15 )) <= DateTime.Now ) || !b_ConditionCheck )
		{	
			// The timestamp is stored before the request is made, so it lives on GuildManager and
			// throttles every panel instance.
			GuildManager.instance.ByButtonRefreshTime = DateTime.Now;

			yield return StartCoroutine( GuildManager.instance.Coroutine_CLAN_SIEGE_INFO_R() );

			b_ConditionCheck = true;
		}


		for( int i = 0; i < GuildManager.instance.GuildSiegeBattleInfo.list_Siege_Play_Info.Count; ++i )
		{
			// A member counts as complete at ten or more tries: tries of 12, 9 and 10 give a count
			// of 2.
			if( GuildManager.instance.GuildSiegeBattleInfo.list_Siege_Play_Info[i].try_cnt >= 10 )
				iCompleteCount ++;
		}

		Label_ApplySiegePlayCount.text = string.Format( LocaleString.Find( "Lobby.Guild.SiegeBattle.PlayerCount" ), iCompleteCount, GuildManager.instance.GuildUserinfoList.Count );

		yield return StartCoroutine( Coroutine_DeleteAllUserConditionList() );
		yield return StartCoroutine( Coroutine_AddGuildUserConditionList() );

	}

	void UpdateItemUserCondition( UIListItem item, int index )
	{
		// Each row always shows the siege status view; the user is bound by index with no
		// same-user check.
		if(index >= GuildManager.instance.GuildUserinfoList.Count)
		{
			return;
		}
		
		UIItem_GuildUserCondition	info = item.Target.GetComponent<UIItem_GuildUserCondition>();
		
		if ( null != info )
		{
			info.eStatus = UIItem_GuildUserCondition.eStatus_Condition.Siege;
			info.UserInfo = GuildManager.instance.GuildUserinfoList[index];
		}
	}

	private void OnClick_Button_Reward()
	{
		// Touch input is locked for 0.4 seconds; a click during an active lock is dropped.
		if ( false == UITouchBlocker.TryLock(0.4f) )
			return;

		if( true == GuildManager.instance.GuildSiegeBattleInfo.IsWinnerReward )
		{
			StartCoroutine( GuildRankingManager.instance.Coroutine_P_CLAN_SIEGE_WINNER_REWARD( m_Button_Reward ) );

			// The flag is cleared once the request coroutine has been started, so a second click
			// sends nothing. The button is passed to the coroutine.
			GuildManager.instance.GuildSiegeBattleInfo.IsWinnerReward = false;
		}
	}

}


/// <summary>
/// Ranking popup for one castle, filled by SetCastleRankingInfo.
/// </summary>
[UIPanelPrefab("Prefabs/UI/Guild_SiegeBattle/Panel_SiegeBattle_Ranking_Castle", "Anchor_Center")]
public class UIPanel_SiegeBattle_Ranking_Castle : MonoBehaviour
{
	public UILabel		m_Label_Title;			//성번호 
	public UILabel		m_Label_RemainTime;		//남은시간
	public GameObject	m_Label_ListEmpty;
	
	public GameObject	m_RankingDragPanel;
	public GameObject	m_RankingGrid;

	private int			m_iCastleNo;
	/// <summary>
	/// Holds the manager's list for this castle; it may be null after a refresh.
	/// </summary>
	private List<Guild_RankingInfo>	m_RankingList = new List<Guild_RankingInfo>();
	

	/// <summary>
	/// Write-only setter; SetCastleRankingInfo also sets this value and then draws the popup.
	/// </summary>
	public int CastleNo
	{
		set { m_iCastleNo = value; }
	}

	private void Awake()
	{
		PanelRoot.Register<UIPanel_SiegeBattle_Ranking_Castle>(this);
	}

	void OnDestroy() 
	{
		m_Label_Title = null;
		m_Label_RemainTime = null;
		m_Label_ListEmpty = null;
		m_RankingDragPanel = null;
		m_RankingGrid = null;
		m_RankingList = null;

	}

	/// <summary>
	/// Sets the title and remaining time, hides the empty label, and starts loading the list.
	/// </summary>
	public void  SetCastleRankingInfo( int i_iCastleNo )
	{
		m_iCastleNo = i_iCastleNo;

		m_Label_Title.text = string.Format( LocaleString.Find( "Lobby.Guild.SiegeBattle.Ranking.Title" ), m_iCastleNo );

		TimeSpan RemainTimeSpan = GuildManager.instance.GuildSiegeBattleInfo.stRemainTimeInfo.GetRemainTime();
		// Whole hours come from the truncated total, and minutes are shown one higher: 2h 30m 10s
		// displays as 2 and 31.
		int iRemainHour = (int)RemainTimeSpan.TotalHours;
		int iRemainMinute = RemainTimeSpan.Minutes + 1;

		// A negative span gives negative minutes, which are shown as 0; for example, -5 minutes
		// plus 1 is -4, which becomes 0.
		if (iRemainMinute < 0)
		{
			iRemainMinute = 0;
		}
		m_Label_RemainTime.text = string.Format( LocaleString.Find( "Lobby.Guild.SiegeBattle.Ranking.RemainTime" ), iRemainHour, iRemainMinute );

		m_Label_ListEmpty.SetActive( false );
		StartCoroutine( Coroutine_ReFreshGuildRankingList() );
	}

	private IEnumerator Coroutine_ReFreshGuildRankingList()
	{
		// After the request coroutine finishes, this keeps waiting each frame until the manager
		// reports the castle ranking as read.
		yield return StartCoroutine( GuildRankingManager.instance.Coroutine_RefreshCastleRankingList( m_iCastleNo ) );

		while( false == GuildRankingManager.instance.IsCastleRankingRead )
			yield return new WaitForEndOfFrame();

		yield return StartCoroutine( Coroutine_DeleteAllGuildRankingList() );
		yield return StartCoroutine( Coroutine_AddGuildRankingList() );

		// The empty label is shown when the list is null or has no entries.
		if( null == m_RankingList || 0 == m_RankingList.Count )
			m_Label_ListEmpty.SetActive( true );
		else
			m_Label_ListEmpty.SetActive( false );
	}
	
	/// <summary>
	/// Same rebind rule as the main panel's ranking rows, but reads this popup's own list.
	/// </summary>
	void UpdateItemGuildRanking(UIListItem item, int index)
	{
		if(index >= m_RankingList.Count)
		{
			return;
		}

		UIItem_GuildRanking	info = item.Target.GetComponent<UIItem_GuildRanking>();
		
		if ( null != info )
		{
			
			if ( null != info.GuildRankingInfo )
			{
				if( info.GuildRankingInfo.iGuildNo != m_RankingList[index].iGuildNo )
				{
					info.GuildRankingInfo = m_RankingList[index];
					info.UpdateRankingInfo();
				}
			}
			else
			{
				info.GuildRankingInfo = m_RankingList[index];
				info.UpdateRankingInfo();
			}
		}
	}
	
	
	IEnumerator Coroutine_AddGuildRankingList()
	{		
		// The list is replaced with whatever the manager returns for this castle. If that result
		// is null, the method exits before the grid is built.
		m_RankingList = GuildRankingManager.instance.GetCurCastleRankingList( m_iCastleNo );

		if(m_RankingList == null)
			yield break;

		UIPanel panel = NGUITools.FindInParents<UIPanel>( m_RankingDragPanel );
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		yield return StartCoroutine( m_RankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_RankingList.Count, UpdateItemGuildRanking, new WaitForEndOfFrame()) );
		
		while( false == m_RankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete )
			yield return new WaitForEndOfFrame();
		
		m_RankingGrid.GetComponent<UIGrid>().Reposition();
		
		m_RankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	
	/// <summary>
	/// Removes all ranking rows synchronously before the list is rebuilt.
	/// </summary>
	IEnumerator Coroutine_DeleteAllGuildRankingList()
	{
		m_RankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		
		yield break;
	}

}
