/*
 * Drives a three-tab ranking window for the Monster ranking type: a total ranking, a friends
 * ranking and a reward table, each in its own recycled drag-panel list. When the show animation
 * finishes, the total tab's checkbox is checked. Each checkbox handler then activates its tab and
 * starts a refresh coroutine. A refresh fills the RankingManager cache only when it needs to,
 * clears the drag panel, and rebuilds it from the cached count with a per-row callback that copies
 * one cached entry into a row. The reward and revenge buttons hand off to RankingManager and
 * UIPanel_Revenge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab( "Prefabs/UI/MonsterBattle/Panel_MonsterRanking", RootScript.Anchor_Center )]
public class UIPanel_MonsterRanking : MonoBehaviour
{
    public UICheckbox Radio_TotalRankingList;
    public UICheckbox Radio_FriendRankingList;
    public UICheckbox Radio_RewardList;

    public GameObject TotalRanking;
    public GameObject TotalRankingGrid;
    public GameObject TotalRankingDragPanel;

    public GameObject FriendsRanking;
    public GameObject FriendsRankingGrid;
    public GameObject FriendsRankingDragPanel;

    public GameObject RewardList;
    public GameObject RewardListGrid;
    public GameObject RewardListDragPanel;

	public UIButton Button_GetReward;

    private enum eTabState
    {
        TotalRanking,
        FriendRanking,
        RewardList,
    }

    private eTabState currentTabState;

    void Awake()
    {
        PanelRoot.Register<UIPanel_MonsterRanking>( this );

        GetComponent<ShowHidePanel>().onShowFinished = OnCallbackShowFinished;
    }

    void Start()
    {
		// When Monster_pre_rank_point is zero or negative the reward button starts disabled, e.g.
		// 0 disables it and 1 leaves it as the prefab set it.
		if ( Player_Info.instance.Monster_pre_rank_point <= 0 )
		{
			Button_GetReward.isEnabled = false;
		}
    }

    void OnDestroy()
    {
        Radio_TotalRankingList = null;
        Radio_FriendRankingList = null;
        Radio_RewardList = null;

        TotalRanking = null;
        TotalRankingGrid = null;
        TotalRankingDragPanel = null;

        FriendsRanking = null;
        FriendsRankingGrid = null;
        FriendsRankingDragPanel = null;

        RewardList = null;
        RewardListGrid = null;
        RewardListDragPanel = null;

        Button_GetReward = null;
    }

    void OnCallbackShowFinished()
    {
        Radio_TotalRankingList.isChecked = true;
    }

    /// <summary>
    /// Each SetActive compares against the requested state, so exactly one tab root stays active:
    /// switching to FriendRanking hides the total and reward roots in the same call.
    /// </summary>
    void _ShowTab( eTabState tabState )
    {
        TotalRanking.SetActive( tabState == eTabState.TotalRanking );
        FriendsRanking.SetActive( tabState == eTabState.FriendRanking );
        RewardList.SetActive( tabState == eTabState.RewardList );

        currentTabState = tabState;
    }

    void OnClick_Radio_TotalRankingList( bool isActive )
    {
        // Only a call with isActive true switches tabs and refreshes; a false call, such as for a
        // box being unchecked, does nothing.
        if ( !isActive )
            return;

        _ShowTab( eTabState.TotalRanking );

        StartCoroutine( Coroutine_ReFreshTotalRankingList() );
    }

    void OnClick_Radio_FriendRankingList( bool isActive )
    {
        if ( !isActive )
            return;

        _ShowTab( eTabState.FriendRanking );

        StartCoroutine( Coroutine_ReFreshFriendsRankingList() );
    }

    void OnClick_Radio_RewardList( bool isActive )
    {
        if ( !isActive )
            return;

        _ShowTab( eTabState.RewardList );

        StartCoroutine( Coroutine_ReFreshRankingRewardList() );
    }

    /// <summary>
    /// The cached total list is used as is when it has entries. Only an empty cache triggers a
    /// fetch of the top 50 weekly entries, and a failed fetch ends the coroutine before any rows
    /// are removed, so the previous list stays on screen.
    /// </summary>
    IEnumerator Coroutine_ReFreshTotalRankingList()
    {
        if ( RankingManager.instance.MonsterRankingInfoTotalList.Count == 0 )
        {
            yield return StartCoroutine( RankingManager.instance.Coroutine_GetTopRank( RankingManager.eRankingType.Monster, 50, RankPeriod.WEEK ) );

            if ( RankingManager.instance.GetTopRank_OK == false )
                yield break;
        }        

        yield return StartCoroutine( Coroutine_DeleteAllTotalRankingList() );

        yield return StartCoroutine( Coroutine_AddTotalRankingList() );
    }

    /// <summary>
    /// Rebuilds the total list view from the cached entries. The enclosing UIPanel's
    /// widgetsAreStatic is turned off while rows are created and positioned, then restored to its
    /// earlier value.
    /// </summary>
    IEnumerator Coroutine_AddTotalRankingList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>( TotalRankingDragPanel );
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        // UpdateItem_TotalRanking is passed as the row fill callback. The loop below waits
        // end-of-frame by end-of-frame until the panel reports InitComplete, in case
        // Coroutine_Init returns before that.
        yield return StartCoroutine( TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( RankingManager.instance.MonsterRankingInfoTotalList.Count, UpdateItem_TotalRanking, new WaitForEndOfFrame() ) );
        while ( TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false )
        {
            yield return new WaitForEndOfFrame();
        }

        // The grid is laid out before ResetPosition, so scrolling resets against the final row
        // positions; the panel is refreshed before widgetsAreStatic is restored.
        TotalRankingGrid.GetComponent<UIGrid>().Reposition();
        TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllTotalRankingList()
    {
        TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

    /// <summary>
    /// Fills one recycled row from MonsterRankingInfoTotalList[index]. Indices at or past the count
    /// are ignored, e.g. index 50 with 50 cached entries. A row already showing the same user_no is
    /// left untouched, so a row is redrawn only when it is reused for another user or has no info
    /// yet.
    /// </summary>
    void UpdateItem_TotalRanking( UIListItem item, int index )
    {
        if ( index >= RankingManager.instance.MonsterRankingInfoTotalList.Count )
            return;

        UIItem_TotalRanking info = item.Target.GetComponent<UIItem_TotalRanking>();
        if ( null != info )
        {
            if ( info.UserRankingInfo != null )
            {
                if ( info.UserRankingInfo.user_no != RankingManager.instance.MonsterRankingInfoTotalList[index].user_no )
                {
                    info.UserRankingInfo = RankingManager.instance.MonsterRankingInfoTotalList[index];
                    info.UpdateUserRankingInfo( false );
                }
            }
            else
            {
                info.UserRankingInfo = RankingManager.instance.MonsterRankingInfoTotalList[index];
                info.UpdateUserRankingInfo( false );
            }
        }        
    }

    /// <summary>
    /// A non-empty friends cache is not used as is: the manager's
    /// Coroutine_UpdateMonsterMyFriendsRankingInfo runs first. A failed member-score fetch stops
    /// before the old rows are cleared.
    /// </summary>
    IEnumerator Coroutine_ReFreshFriendsRankingList()
    {
        // 캐싱된 정보가 없으면 업데이트
        if ( RankingManager.instance.MonsterRankingInfoFriendsList.Count == 0 )
        {
            yield return StartCoroutine( RankingManager.instance.Coroutine_GetMemberScore( RankingManager.eRankingType.Monster, RankPeriod.WEEK ) );

            if ( RankingManager.instance.GetMemberScore_OK == false )
                yield break;
        }
        else
        {
            yield return StartCoroutine( RankingManager.instance.Coroutine_UpdateMonsterMyFriendsRankingInfo() );
        }

        yield return StartCoroutine( Coroutine_DeleteAllFriendsRankingList() );

        yield return StartCoroutine( Coroutine_AddFriendsRankingList() );
    }

    IEnumerator Coroutine_AddFriendsRankingList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>( FriendsRankingDragPanel );
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        yield return StartCoroutine( FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( RankingManager.instance.MonsterRankingInfoFriendsList.Count, UpdateItem_FriendsRanking, new WaitForEndOfFrame() ) );
        while ( FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false )
        {
            yield return new WaitForEndOfFrame();
        }

        FriendsRankingGrid.GetComponent<UIGrid>().Reposition();
        FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllFriendsRankingList()
    {
        FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

    /// <summary>
    /// Friend rows use the same UIItem_TotalRanking component and the same user_no check as the
    /// total rows, reading MonsterRankingInfoFriendsList instead.
    /// </summary>
    void UpdateItem_FriendsRanking( UIListItem item, int index )
    {
        if ( index >= RankingManager.instance.MonsterRankingInfoFriendsList.Count )
            return;

        UIItem_TotalRanking info = item.Target.GetComponent<UIItem_TotalRanking>();
        if ( null != info )
        {
            if ( info.UserRankingInfo != null )
            {
                if ( info.UserRankingInfo.user_no != RankingManager.instance.MonsterRankingInfoFriendsList[index].user_no )
                {
                    info.UserRankingInfo = RankingManager.instance.MonsterRankingInfoFriendsList[index];
                    info.UpdateUserRankingInfo( false );
                }
            }
            else
            {
                info.UserRankingInfo = RankingManager.instance.MonsterRankingInfoFriendsList[index];
                info.UpdateUserRankingInfo( false );
            }
        }
    }

    /// <summary>
    /// The reward table is built locally by CreateMonsterRewardList when empty, with no fetch and
    /// no failure check, so this view is always cleared and rebuilt.
    /// </summary>
    IEnumerator Coroutine_ReFreshRankingRewardList()
    {        
        if ( RankingManager.instance.MonsterRankingRewardList.Count == 0 )
        {
            RankingManager.instance.CreateMonsterRewardList();
        }

        yield return StartCoroutine( Coroutine_DeleteAllRankingRewardList() );

        yield return StartCoroutine( Coroutine_AddRankingRewardList() );
    }

    IEnumerator Coroutine_AddRankingRewardList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>( RewardListDragPanel );
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        yield return StartCoroutine( RewardListDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( RankingManager.instance.MonsterRankingRewardList.Count, UpdateItem_RankingReward, new WaitForEndOfFrame() ) );
        while ( RewardListDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false )
        {
            yield return new WaitForEndOfFrame();
        }

        RewardListGrid.GetComponent<UIGrid>().Reposition();
        RewardListDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllRankingRewardList()
    {
        RewardListDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

    /// <summary>
    /// A reward row is keyed by rank. If info.Rank already equals the entry's Index cast to int,
    /// the row is left as is; otherwise rank, description key and reward count are copied and
    /// UpdateInfo redraws it. For example, a row showing rank 3 asked for an entry with Index 3
    /// returns at once.
    /// </summary>
    void UpdateItem_RankingReward( UIListItem item, int index )
    {
        if ( index >= RankingManager.instance.MonsterRankingRewardList.Count )
            return;

        UIItem_TotalRanking_Reward info = item.Target.GetComponent<UIItem_TotalRanking_Reward>();
        if ( null != info )
        {
            if ( info.Rank == ( int )RankingManager.instance.MonsterRankingRewardList[index].Index )
                return;

            info.Rank = ( int )RankingManager.instance.MonsterRankingRewardList[index].Index;
            info.RankDescKey = RankingManager.instance.MonsterRankingRewardList[index].DescKey;
            info.RewardCount = ( int )RankingManager.instance.MonsterRankingRewardList[index].RewardCount;
            info.UpdateInfo( false );
        }
    }

	void OnButtonClick_GetReward()
	{
		// If TryLock(0.4f) fails the tap is dropped; otherwise the button itself is passed to the
		// claim coroutine.
		if ( false == UITouchBlocker.TryLock( 0.4f ) )
			return;

		StartCoroutine( RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C( RankingManager.eRankingType.Monster, Button_GetReward));
	}

	void OnButtonClick_Revenge()
	{
		PanelRoot.Show<UIPanel_Revenge>();
		// The revenge refresh runs as a coroutine on this panel, not on UIPanel_Revenge, so it
		// stops if this panel's object is deactivated or destroyed first.
		StartCoroutine( PanelRoot.Get<UIPanel_Revenge>().Coroutine_ReFreshList() );
	}
}
