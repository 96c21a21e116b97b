/*
 * Runs a tabbed panel with five lists: stage rewards, total ranking, friend ranking, ranking
 * rewards and complete rewards. Each radio handler calls showTab to activate one container, sets
 * the notice text and starts that tab's refresh coroutine. A refresh coroutine gets or builds its
 * data if needed, empties the tab's UIDraggablePanel2 and then rebuilds it. The rebuild passes the
 * entry count and a bind callback, which fills recycled list items by index. Ranking and reward
 * data are read from RankingManager.instance. Stage entries are kept here in m_WaveStageList. The
 * stage tab is selected once the panel reports that its show has finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Wave/Panel_WaveRanking", "Anchor_Center")]
public class UIPanel_WaveRanking : MonoBehaviour
{
	public UICheckbox				Radio_TotalRankingList;									//!< 넌스탑모험 전체랭킹
	public UICheckbox				Radio_FriendRankingList;								//!< 넌스탑모험 친구랭킹
	public UICheckbox				Radio_RewardList;										//!< 넌스탑모험 전체보상
	/// <summary>
	/// startSelectStageList checks this radio when the panel finishes showing, which makes the
	/// stage tab the default.
	/// </summary>
	public UICheckbox				Radio_StageList;										//!< 넌스탑모험 보상

	/// <summary>
	/// Each list uses three objects: a container that showTab switches on or off, a Grid that is
	/// repositioned after filling, and a DragPanel whose UIDraggablePanel2 holds and rebuilds the
	/// items.
	/// </summary>
	public GameObject				TotalRanking;											//!< 넌스탑모험 전체랭킹
	public GameObject				TotalRankingGrid;										//!< 넌스탑모험 전체랭킹 Grid
	public GameObject				TotalRankingDragPanel;									//!< 넌스탑모험 전체랭킹 DragPanel
	public GameObject				FriendsRanking;											//!< 넌스탑모험 친구랭킹
	public GameObject				FriendsRankingGrid;										//!< 넌스탑모험 친구랭킹 Grid
	public GameObject				FriendsRankingDragPanel;								//!< 넌스탑모험 친구랭킹 DragPanel
	public GameObject				RewardList;												//!< 넌스탑모험 보상
	public GameObject				RewardListGrid;											//!< 넌스탑모험 전체보상 Grid
	public GameObject				RewardListDragPanel;									//!< 넌스탑모험 전체보상 DragPanel
	public GameObject				CompleteRewardList;										//!< 넌스탑모험 완전보상
	public GameObject				CompleteRewardListGrid;									//!< 넌스탑모험 완전보상 Grid
	public GameObject				CompleteRewardListDragPanel;							//!< 넌스탑모험 완전보상 DragPanel
	public GameObject				StageList;												//!< 넌스탑모험 챕터별 보상
	public GameObject				StageListGrid;											//!< 넌스탑모험 스테이지별 보상 Grid
	public GameObject				StageListDragPanel;										//!< 넌스탑모험 스테이지별 보상 DragPanel

	/// <summary>
	/// Start disables this button when Wave_pre_rank_point is zero or below. OnClick_GetReward
	/// passes it to the reward request coroutine.
	/// </summary>
	public UIButton					Button_GetReward;										//!< 넌스탑모험 지난주 보상 받기 선택 버튼
	public UILabel 					Label_Notice;											//!< 넌스탑모험 랭킹 설명

	/// <summary>
	/// This row is activated and filled only when RankingManager has the player's own wave ranking.
	/// Otherwise it keeps the state set in the prefab.
	/// </summary>
	public UIItem_TotalRanking		MyRanking;												//!< 넌스탑모험 내 전체랭킹

	/// <summary>
	/// There is one value per list container. showTab activates the container matching the value
	/// and deactivates the other four.
	/// </summary>
	enum eTabState
	{
		TotalRanking,
		FriendRanking,
		RewardList,
		CompleteRewardList,
		StageList,
	}
	/// <summary>
	/// Starts at StageList, the tab opened by default. showTab keeps it in step with the visible
	/// tab.
	/// </summary>
	private eTabState			currentTabState = eTabState.StageList;
	/// <summary>
	/// Stage entries for the stage tab, rebuilt on every stage refresh. OnDestroy clears this list
	/// and sets it to null, so WaveStageList returns null after that.
	/// </summary>
	private List<WaveStageInfo>	m_WaveStageList = new List<WaveStageInfo>();
	public List<WaveStageInfo>	WaveStageList { get { return ( this.m_WaveStageList ); } }

	void Awake()
	{
		PanelRoot.Register( this );

		// The stage radio is checked only after ShowHidePanel reports that the show has finished,
		// not during Awake.
		GetComponent<ShowHidePanel>().onShowFinished = startSelectStageList;
	}

	void Start()
	{
		// When the previous rank points are zero or negative, the reward button is disabled.
		// Otherwise it keeps its prefab state.
		if( Player_Info.instance.Wave_pre_rank_point <= 0 )
		{
			Button_GetReward.isEnabled = false;
		}
	}

	/// <summary>
	/// Drops the references to scene objects and empties the stage list when the panel is
	/// destroyed.
	/// </summary>
	void OnDestroy()
	{		
		Radio_TotalRankingList		= null;
		Radio_FriendRankingList		= null;
		Radio_RewardList			= null;
		Radio_StageList				= null;

		TotalRanking				= null;
		TotalRankingGrid			= null;
		TotalRankingDragPanel		= null;
		FriendsRanking				= null;
		FriendsRankingGrid			= null;
		FriendsRankingDragPanel		= null;
		RewardList					= null;
		RewardListGrid				= null;
		RewardListDragPanel			= null;
		CompleteRewardList			= null;
		CompleteRewardListGrid		= null;
		CompleteRewardListDragPanel	= null;
		StageList					= null;
		StageListGrid				= null;
		StageListDragPanel			= null;

		Button_GetReward			= null;
		Label_Notice				= null;

		MyRanking					= null;

		m_WaveStageList.Clear();
		m_WaveStageList				= null;
	}

	void startSelectStageList()
	{
		// Returns early if the radio is already checked, so showing the panel again does not set
		// the radio a second time.
		if( Radio_StageList.isChecked == true )
			return;

		Radio_StageList.isChecked = true;
	}

	void startSelectTotalRankingList()
	{
		if( Radio_FriendRankingList.isChecked == true )
			return;

		Radio_TotalRankingList.isChecked = true;
	}

	// 텝 보여주기
	void showTab( eTabState tabState )
	{
		// Each SetActive compares against the single requested state, so only one container is
		// active after this call.
		TotalRanking.SetActive( tabState == eTabState.TotalRanking );
		FriendsRanking.SetActive( tabState == eTabState.FriendRanking );
		RewardList.SetActive( tabState == eTabState.RewardList );
		CompleteRewardList.SetActive( tabState == eTabState.CompleteRewardList );
		StageList.SetActive( tabState == eTabState.StageList );

		currentTabState = tabState;
	}

	void OnClick_Radio_StageList( bool isActive )
	{	
		// The handler also runs with false when its radio is unchecked. Returning here means only
		// the newly checked tab is refreshed.
		if( !isActive )
			return;

		showTab( eTabState.StageList );

		// Every tab except the complete reward tab shows this same notice key.
		Label_Notice.text = LocaleString.Find( "Wave.RankinNotice" );

		// The stage list is rebuilt from the stage table each time this tab is selected.
		StartCoroutine( Coroutine_ReFreshStageList() );
	}

	void OnClick_Radio_TotalRankingList( bool isActive )
	{
		if( !isActive )
			return;

		showTab( eTabState.TotalRanking );

		Label_Notice.text = LocaleString.Find( "Wave.RankinNotice" );

		// Cached ranking data is reused. The coroutine sends a request only when the total list is
		// empty.
		StartCoroutine( Coroutine_ReFreshTotalRankingList() );
	}

	void OnClick_Radio_FriendRankingList( bool isActive )
	{
		if( !isActive )
			return;

		showTab( eTabState.FriendRanking );

		Label_Notice.text = LocaleString.Find( "Wave.RankinNotice" );

		StartCoroutine( Coroutine_ReFreshFriendsRankingList() );
	}

	void OnClick_Radio_RewardList( bool isActive )
	{
		if( !isActive )
			return;

		showTab( eTabState.RewardList );

		Label_Notice.text = LocaleString.Find( "Wave.RankinNotice" );

		// The reward list is built only once. Later selections stop early because the grid already
		// has children.
		StartCoroutine( Coroutine_ReFreshRankingRewardList() );
	}

	void OnClick_Radio_CompleteRewardList( bool isActive )
	{
		if( !isActive )
			return;

		showTab( eTabState.CompleteRewardList );

		// The complete reward tab uses its own notice key instead of the ranking notice.
		Label_Notice.text = LocaleString.Find( "Wave.CompleteReward" );

		StartCoroutine( Coroutine_ReFreshCompleteRewardList() );
	}

	// 챕터 리스트 입력
	void InsertWaveStageInfo( WaveStageInfo i_StageInfo )
	{
		// Null input is ignored, and Contains keeps the same entry from being added twice.
		if( i_StageInfo == null )
			return;

		if( m_WaveStageList.Contains( i_StageInfo ) == false )
		{
			m_WaveStageList.Add( i_StageInfo );
		}
	}
	
	IEnumerator Coroutine_ReFreshStageList()
	{
		// Cleared first so the list holds only the stages found in this pass.
		m_WaveStageList.Clear();

		// iIndex 0 to 3 looks up records 10000 to 10003. A missing record is skipped, so the list
		// can end up with fewer than four entries.
		for( int iIndex=0; iIndex<4; iIndex++ )
		{
			Stage_Info	stageInfo = WorldMapManager.instance.FindRecordStageInfo( 10000 + iIndex );	// 던전 난이도 테이블 시작값은 10000
			if( stageInfo == null )
				continue;

			WaveStageInfo	tInfo = new WaveStageInfo();
			tInfo.MapIndex = (int)stageInfo.Index;
			tInfo.strStageName = stageInfo.Name;
			
			InsertWaveStageInfo( tInfo );
		}

		// Existing items must be removed before the drag panel is rebuilt with the new count, so
		// the delete step runs before the add step.
		yield return StartCoroutine( Coroutine_DeleteStageList() );
		
		yield return StartCoroutine( Coroutine_AddStageList() );
	}

	/// <summary>
	/// Bind callback for the drag panel: it fills the list item at index from m_WaveStageList and
	/// ignores indexes past the end of the list. It rebinds only when the item is empty or shows a
	/// different MapIndex, so an item that already shows that stage skips UpdateStageInfo.
	/// </summary>
	void UpdateItemWaveStage( UIListItem item, int index )
	{
		if( index >= m_WaveStageList.Count )
			return;

		// List items without a UIItem_WaveStage component are left unchanged.
		UIItem_WaveStage	comp = item.Target.GetComponent<UIItem_WaveStage>();
		if( comp != null )
		{
			if( comp.WaveStageInfo != null )
			{
				if( comp.WaveStageInfo.MapIndex != m_WaveStageList[index].MapIndex )
				{
					comp.WaveStageInfo = m_WaveStageList[index];
					comp.UpdateStageInfo();	
				}
			}
			else
			{
				comp.WaveStageInfo = m_WaveStageList[index];
				comp.UpdateStageInfo();	
			}
		}
	}

	/// <summary>
	/// Sets widgetsAreStatic to false on the enclosing UIPanel while items are created and
	/// repositioned, then restores the saved value at the end.
	/// </summary>
	IEnumerator Coroutine_AddStageList()
	{
		UIPanel	panel = NGUITools.FindInParents<UIPanel>( StageListDragPanel );
		bool	bWidgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		// Coroutine_Init receives the entry count and the bind callback. The loop after it then
		// waits, one end of frame at a time, until the drag panel reports InitComplete.
		yield return StartCoroutine( StageListDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( m_WaveStageList.Count, UpdateItemWaveStage, new WaitForEndOfFrame() ) );

		while( StageListDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false )
		{
			yield return new WaitForEndOfFrame();
		}

		// After init, the grid is laid out, the scroll position is reset and the panel is
		// refreshed, all before the static flag is restored.
		StageListGrid.GetComponent<UIGrid>().Reposition ();

		StageListDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

		panel.Refresh();

		panel.widgetsAreStatic = bWidgetsAreStatic;
	}

	/// <summary>
	/// RemoveAll runs as soon as the coroutine starts, and the coroutine then ends without yielding
	/// a value.
	/// </summary>
	IEnumerator Coroutine_DeleteStageList()
	{
		StageListDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

		yield break;
	}

	/// <summary>
	/// Shows the player's own row if RankingManager has it. Requests the weekly top rank with a
	/// count of 50 only when the cached total list is empty. If GetTopRank_OK reports failure, it
	/// stops and leaves the list as it was.
	/// </summary>
	IEnumerator	Coroutine_ReFreshTotalRankingList()
	{
		if( RankingManager.instance.MyRankingInfo_Wave != null )
		{
			MyRanking.gameObject.SetActive( true );
			MyRanking.UserRankingInfo = RankingManager.instance.MyRankingInfo_Wave;
		}

		// A non-empty list is reused without a new request, so the rows keep the data from the
		// earlier fetch.
		if( RankingManager.instance.WaveRankingInfoTotalList.Count == 0 )
		{
			yield return StartCoroutine( RankingManager.instance.Coroutine_GetTopRank( RankingManager.eRankingType.Wave, 50, RankPeriod.WEEK ) );

			if( RankingManager.instance.GetTopRank_OK == false )
				yield break;
		}

		yield return StartCoroutine( Coroutine_DeleteAllTotalRankingList() );

		yield return StartCoroutine( Coroutine_AddTotalRankingList() );
	}

	/// <summary>
	/// Binds by index like the stage callback, but compares user_no instead, so an item that
	/// already shows that user is not redrawn.
	/// </summary>
	void UpdateItemTotalRanking( UIListItem item, int index )
	{
		if( index >= RankingManager.instance.WaveRankingInfoTotalList.Count )
			return;

		UIItem_TotalRanking	comp = item.Target.GetComponent<UIItem_TotalRanking>();
		if( comp != null )
		{
			if( comp.UserRankingInfo != null )
			{
				if( comp.UserRankingInfo.user_no != RankingManager.instance.WaveRankingInfoTotalList[index].user_no )
				{
					comp.UserRankingInfo = RankingManager.instance.WaveRankingInfoTotalList[index];

					comp.UpdateUserRankingInfo( false );
				}
			}
			else
			{
				comp.UserRankingInfo = RankingManager.instance.WaveRankingInfoTotalList[index];

				comp.UpdateUserRankingInfo( false );
			}
		}
	}

	/// <summary>
	/// Uses the same build sequence as the stage list, sized by WaveRankingInfoTotalList.Count.
	/// </summary>
	IEnumerator Coroutine_AddTotalRankingList()
	{
		UIPanel	panel = NGUITools.FindInParents<UIPanel>( TotalRankingDragPanel );
		bool	bWidgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		yield return StartCoroutine( TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( RankingManager.instance.WaveRankingInfoTotalList.Count, UpdateItemTotalRanking, new WaitForEndOfFrame() ) );

		while( TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false )
		{
			yield return new WaitForEndOfFrame();
		}

		TotalRankingGrid.GetComponent<UIGrid>().Reposition ();

		TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

		panel.Refresh();

		panel.widgetsAreStatic = bWidgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteAllTotalRankingList()
	{
		TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

		yield break;
	}

	/// <summary>
	/// When the friend list is empty, it requests member scores and stops on failure. When data is
	/// already there, it runs the manager's friend ranking update instead, so every visit refreshes
	/// through one of these two paths.
	/// </summary>
	IEnumerator	Coroutine_ReFreshFriendsRankingList()
	{
		if( RankingManager.instance.WaveRankingInfoFriendsList.Count == 0 )
		{
			yield return StartCoroutine( RankingManager.instance.Coroutine_GetMemberScore( RankingManager.eRankingType.Wave, RankPeriod.WEEK ) );

			if( RankingManager.instance.GetMemberScore_OK == false )
				yield break;
		}
		else
		{
			yield return StartCoroutine( RankingManager.instance.Coroutine_UpdateWaveMyFriendsRankingInfo() );
		}
	
		yield return StartCoroutine( Coroutine_DeleteAllFriendsRankingList() );

		yield return StartCoroutine( Coroutine_AddFriendsRankingList() );
	}

	/// <summary>
	/// Friend rows reuse UIItem_TotalRanking and the same user_no check as the total list.
	/// </summary>
	void UpdateItemFriendsRanking( UIListItem item, int index )
	{
		if( index >= RankingManager.instance.WaveRankingInfoFriendsList.Count )
			return;

		UIItem_TotalRanking	comp = item.Target.GetComponent<UIItem_TotalRanking>();
		if( comp != null )
		{
			if( comp.UserRankingInfo != null )
			{
				if( comp.UserRankingInfo.user_no != RankingManager.instance.WaveRankingInfoFriendsList[index].user_no )
				{
					comp.UserRankingInfo = RankingManager.instance.WaveRankingInfoFriendsList[index];

					comp.UpdateUserRankingInfo( false );
				}
			}
			else
			{
				comp.UserRankingInfo = RankingManager.instance.WaveRankingInfoFriendsList[index];

				comp.UpdateUserRankingInfo( false );
			}
		}
	}

	/// <summary>
	/// Uses the same build sequence as the other lists, sized by WaveRankingInfoFriendsList.Count.
	/// </summary>
	IEnumerator Coroutine_AddFriendsRankingList()
	{
		UIPanel	panel = NGUITools.FindInParents<UIPanel>( FriendsRankingDragPanel );
		bool	bWidgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		yield return StartCoroutine( FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( RankingManager.instance.WaveRankingInfoFriendsList.Count, UpdateItemFriendsRanking, new WaitForEndOfFrame() ) );

		while( FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false )
		{
			yield return new WaitForEndOfFrame();
		}

		FriendsRankingGrid.GetComponent<UIGrid>().Reposition ();

		FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

		panel.Refresh();

		panel.widgetsAreStatic = bWidgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteAllFriendsRankingList()
	{
		FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

		yield break;
	}

	/// <summary>
	/// Returns at once when the grid already has children, so this list is built only the first
	/// time the tab opens. An empty reward list is filled by a direct call to CreateWaveRewardList,
	/// with no coroutine awaited.
	/// </summary>
	IEnumerator	Coroutine_ReFreshRankingRewardList()
	{
		if( RewardListGrid.transform.childCount > 0 )
			yield break;

		if( RankingManager.instance.WaveRankingRewardList.Count == 0 )
		{
			RankingManager.instance.CreateWaveRewardList();
		}

		yield return StartCoroutine( Coroutine_DeleteAllRankingRewardList() );

		yield return StartCoroutine( Coroutine_AddRankingRewardList() );
	}

	/// <summary>
	/// The item's Rank, compared with the entry's Index, decides whether the item needs updating.
	/// For example, an item showing rank 3 that is bound to an entry with Index 3 is left as it is,
	/// with no copy and no UpdateInfo call.
	/// </summary>
	void UpdateItemRankingReward( UIListItem item, int index )
	{
		if( index >= RankingManager.instance.WaveRankingRewardList.Count )
			return;

		UIItem_TotalRanking_Reward	comp = item.Target.GetComponent<UIItem_TotalRanking_Reward>();
		if( comp != null )
		{
			if( comp.Rank != (int)RankingManager.instance.WaveRankingRewardList[index].Index )
			{
				comp.Rank			= (int)RankingManager.instance.WaveRankingRewardList[index].Index;
				comp.RankDescKey	= RankingManager.instance.WaveRankingRewardList[index].DescKey;
				comp.RewardCount	= (int)RankingManager.instance.WaveRankingRewardList[index].RewardCount;

				comp.UpdateInfo( false );	
			}
		}
	}

	IEnumerator Coroutine_AddRankingRewardList()
	{
		UIPanel	panel = NGUITools.FindInParents<UIPanel>( RewardListDragPanel );
		bool	bWidgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		yield return StartCoroutine( RewardListDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( RankingManager.instance.WaveRankingRewardList.Count, UpdateItemRankingReward, new WaitForEndOfFrame() ) );

		while( RewardListDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false )
		{
			yield return new WaitForEndOfFrame();
		}

		RewardListGrid.GetComponent<UIGrid>().Reposition ();

		RewardListDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

		panel.Refresh();

		panel.widgetsAreStatic = bWidgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteAllRankingRewardList()
	{
		RewardListDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

		yield break;
	}

	/// <summary>
	/// Uses the same once-only guard as the ranking reward list: children already in the grid mean
	/// the list is not rebuilt.
	/// </summary>
	IEnumerator Coroutine_ReFreshCompleteRewardList()
	{
		if( CompleteRewardListGrid.transform.childCount > 0 )
			yield break;

		if( RankingManager.instance.WaveCompleteRewardList.Count == 0 )
		{
			RankingManager.instance.CreateWaveCompleteRewardList();
		}

		yield return StartCoroutine( Coroutine_DeleteAllCompleteRewardList() );

		yield return StartCoroutine( Coroutine_AddCompleteRewardList() );
	}

	/// <summary>
	/// Rebinds when the reward Index differs. Unlike the other callbacks, it only assigns
	/// waveCompleteReward and calls no update method.
	/// </summary>
	void UpdateItemCompleteReward( UIListItem item, int index )
	{
		if( index >= RankingManager.instance.WaveCompleteRewardList.Count )
			return;

		UIItem_WaveCompleteReward	comp = item.Target.GetComponent<UIItem_WaveCompleteReward>();
		if( comp != null )
		{
			if( comp.waveCompleteReward != null )
			{
				if( comp.waveCompleteReward.Index != RankingManager.instance.WaveCompleteRewardList[index].Index )
				{
					comp.waveCompleteReward = RankingManager.instance.WaveCompleteRewardList[index];
				}
			}
			else
			{
				comp.waveCompleteReward = RankingManager.instance.WaveCompleteRewardList[index];
			}	
		}
	}

	IEnumerator Coroutine_AddCompleteRewardList()
	{
		UIPanel	panel = NGUITools.FindInParents<UIPanel>( CompleteRewardListDragPanel );
		bool	bWidgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		yield return StartCoroutine( CompleteRewardListDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( RankingManager.instance.WaveCompleteRewardList.Count, UpdateItemCompleteReward, new WaitForEndOfFrame() ) );

		while( CompleteRewardListDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false )
		{
			yield return new WaitForEndOfFrame();
		}

		CompleteRewardListGrid.GetComponent<UIGrid>().Reposition ();

		CompleteRewardListDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

		panel.Refresh();

		panel.widgetsAreStatic = bWidgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteAllCompleteRewardList()
	{
		CompleteRewardListDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

		yield break;
	}

	/// <summary>
	/// Passes the Wave ranking type and the reward button to RankingManager's reward request
	/// coroutine.
	/// </summary>
	void OnClick_GetReward()
	{
		StartCoroutine( RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C( RankingManager.eRankingType.Wave, Button_GetReward ) );
	}
}
