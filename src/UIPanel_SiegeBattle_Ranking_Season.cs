/*
 * Drives the season ranking window of the siege battle. One view lists every guild's season
 * standing plus the player's own guild, the other lists the season reward tiers from the game
 * database, and a pair of checkboxes switches between them. When the show animation ends,
 * startSelectRankingList selects the ranking tab, enables the claim button from the guild's season
 * reward flag and fills the end date and remaining time. Each tab handler starts a coroutine that
 * loads data if needed, clears the draggable list and rebuilds it with a per-row fill callback.
 * The ranking is downloaded once per showing, and the reward list is built only while its grid has
 * no children.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;



[UIPanelPrefab("Prefabs/UI/Guild_SiegeBattle/Panel_SiegeBattle_Ranking_Season", "Anchor_Center")]
public class UIPanel_SiegeBattle_Ranking_Season : MonoBehaviour
{
	private enum eTab
	{
		eTab_Ranking,
		eTab_RewardInfo,
	}

	public UIItem_GuildRanking			m_MyGuildRank;

	public UICheckbox					Radio_RankingList;
	public UICheckbox					Radio_RewardList;

	public GameObject					m_View_Ranking;
	public GameObject					m_RankingDragPanel;
	public GameObject					m_RankingGrid;

	public GameObject					m_View_Reward;
	public GameObject					m_RewardListPanel;
	public GameObject					m_RewardListGrid;

	public GameObject					m_Lavel_RankingEmpty;

	public UILabel						m_Label_EndDate;
	public UILabel						m_Label_RemainTime;

	public UILabel						Label_Notice;

	public UIButton						m_Radio_RewardReceive;

	/// <summary>
	/// Season reward records copied from the database table; filled the first time the reward tab
	/// finds it empty.
	/// </summary>
	List<Record_Siege_SeasonReward> m_RankingRewardList			= new List<Record_Siege_SeasonReward>();

	/// <summary>
	/// Reset to false on each showing, so the first visit to the ranking tab fetches from the
	/// server and later tab switches reuse GuildRankingManager's list.
	/// </summary>
	bool								m_isSeasonRankingLoadComplete = false;


	void Awake()
	{
		PanelRoot.Register<UIPanel_SiegeBattle_Ranking_Season>(this);
		// The back/undo stack calls OnExit, which hides the panel without the touch lock the exit
		// button goes through.
		UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(OnExit), false);

		// Stays disabled until startSelectRankingList reads the guild's season reward flag.
		m_Radio_RewardReceive.isEnabled = false;

		// Tab setup waits until the show animation has finished.
		GetComponent<ShowHidePanel>().onShowFinished = startSelectRankingList;
	}

	void OnDestroy()
	{
		// Drops the inspector references and the reward list when the panel is destroyed.
		m_MyGuildRank					= null;
		Radio_RankingList				= null;
		Radio_RewardList				= null;
		m_View_Ranking					= null;
		m_RankingDragPanel				= null;
		m_RankingGrid					= null;

		m_View_Reward					= null;
		m_RewardListPanel				= null;
		m_RewardListGrid				= null;

		m_Lavel_RankingEmpty			= null;
		m_Label_EndDate					= null;
		m_Label_RemainTime          	= null;

		Label_Notice					= null;

		m_Radio_RewardReceive			= null;

		m_RankingRewardList				= null;
	}

	void OnExit()
	{
		PanelRoot.Hide(this);
	}

    /// <summary>
    /// Only the view matching tabState stays active, so switching tabs never shows both lists.
    /// </summary>
    void showTab(eTab tabState)
	{
		m_View_Ranking.SetActive(eTab.eTab_Ranking == tabState);
		m_View_Reward.SetActive(eTab.eTab_RewardInfo == tabState);
	}

	void startSelectRankingList()
	{
		// If the reward tab is left checked, that tab is kept and the method returns before the
		// claim button and time labels are refreshed.
		if(Radio_RewardList.isChecked)
			return;

		m_isSeasonRankingLoadComplete	= false;

		Radio_RankingList.isChecked		= true;

		if(GuildManager.instance.GuildSiegeBattleInfo.IsSeasonReward == true)
		{
			m_Radio_RewardReceive.isEnabled = true;
		}
		else
		{
			m_Radio_RewardReceive.isEnabled = false;
		}

		RefreshSeasonRemainTime();
	}

	/// <summary>
	/// Steps run in sequence: fetch the season ranking once per showing, refresh the own-guild row,
	/// toggle the empty label, then clear and rebuild the scroll list. Each step is awaited so the
	/// rebuild sees the downloaded list.
	/// </summary>
	IEnumerator Coroutine_ReFreshGuildRankingList()
	{
		if( !m_isSeasonRankingLoadComplete )
		{
			yield return StartCoroutine( GuildRankingManager.instance.Coroutine_RefreshSiegeRanking_Season() );

			m_isSeasonRankingLoadComplete = true;
		}

		yield return StartCoroutine( UpdateMyGuildRank() );

		if( 0 == GuildRankingManager.instance.SiegeSeasonRankingList.Count )
		{
			m_Lavel_RankingEmpty.SetActive( true );
		}
		else
		{
			m_Lavel_RankingEmpty.SetActive( false );
		}

		yield return StartCoroutine( Coroutine_DeleteAllGuildRankingList() );

		yield return StartCoroutine( Coroutine_AddGuildRankingList() );
	}

	/// <summary>
	/// Fill callback for the list row at index; indexes past the ranking list are ignored. A
	/// recycled row that already shows the same guild number is left unchanged, so scrolling back
	/// and forth does not redo its labels.
	/// </summary>
	void UpdateItemGuildRanking( UIListItem item, int index )
	{
		if (index >= GuildRankingManager.instance.SiegeSeasonRankingList.Count)
		{
			return;
		}

		UIItem_GuildRanking itemGuildRanking = item.Target.GetComponent<UIItem_GuildRanking>();

		if (null != itemGuildRanking)
		{
			if( null != itemGuildRanking.GuildRankingInfo )
			{
				if( itemGuildRanking.GuildRankingInfo.iGuildNo != GuildRankingManager.instance.SiegeSeasonRankingList[index].iGuildNo )
				{
					itemGuildRanking.GuildRankingInfo.iGuildLevel			= GuildRankingManager.instance.SiegeSeasonRankingList[index].iGuildLevel;
					itemGuildRanking.GuildRankingInfo.guild_name				= GuildRankingManager.instance.SiegeSeasonRankingList[index].guild_name;
					itemGuildRanking.GuildRankingInfo.iRanking				= GuildRankingManager.instance.SiegeSeasonRankingList[index].iRanking;
					itemGuildRanking.GuildRankingInfo.iSiegePoint			= GuildRankingManager.instance.SiegeSeasonRankingList[index].iSiegePoint;
					itemGuildRanking.GuildRankingInfo.mark_icon_index		= GuildRankingManager.instance.SiegeSeasonRankingList[index].mark_icon_index;
					itemGuildRanking.GuildRankingInfo.markBack_icon_index	= GuildRankingManager.instance.SiegeSeasonRankingList[index].markBack_icon_index;

					itemGuildRanking.UpdateRankingInfo();
				}
			}
			else
			{
				itemGuildRanking.GuildRankingInfo.iGuildLevel			= GuildRankingManager.instance.SiegeSeasonRankingList[index].iGuildLevel;
				itemGuildRanking.GuildRankingInfo.guild_name			= GuildRankingManager.instance.SiegeSeasonRankingList[index].guild_name;
				itemGuildRanking.GuildRankingInfo.iRanking				= GuildRankingManager.instance.SiegeSeasonRankingList[index].iRanking;
				itemGuildRanking.GuildRankingInfo.iSiegePoint			= GuildRankingManager.instance.SiegeSeasonRankingList[index].iSiegePoint;
				itemGuildRanking.GuildRankingInfo.mark_icon_index		= GuildRankingManager.instance.SiegeSeasonRankingList[index].mark_icon_index;
				itemGuildRanking.GuildRankingInfo.markBack_icon_index	= GuildRankingManager.instance.SiegeSeasonRankingList[index].markBack_icon_index;

				itemGuildRanking.UpdateRankingInfo();
			}
		}
	}

	/// <summary>
	/// Level, name and marks come from the player's guild info, while points and rank come from the
	/// season ranking info, so the download must be done first. The row is activated on its first
	/// fill.
	/// </summary>
	IEnumerator UpdateMyGuildRank()
	{
		if( null == m_MyGuildRank )
			yield break;

		m_MyGuildRank.GuildRankingInfo.iGuildLevel			= GuildManager.instance.MyGuildInfo.Lv;
		m_MyGuildRank.GuildRankingInfo.guild_name				= GuildManager.instance.MyGuildInfo.guild_name;
		m_MyGuildRank.GuildRankingInfo.iSiegePoint			= GuildRankingManager.instance.MyGuildSiegeSeasonRankingInfo.iSiegePoint;
		m_MyGuildRank.GuildRankingInfo.iRanking				= GuildRankingManager.instance.MyGuildSiegeSeasonRankingInfo.iRanking;
		m_MyGuildRank.GuildRankingInfo.mark_icon_index		= GuildManager.instance.MyGuildInfo.mark_icon_index;
		m_MyGuildRank.GuildRankingInfo.markBack_icon_index	= GuildManager.instance.MyGuildInfo.markBack_icon_index;
		m_MyGuildRank.UpdateRankingInfo();

		if( !m_MyGuildRank.gameObject.activeSelf )
		{
			m_MyGuildRank.gameObject.SetActive( true );
		}
	}

	/// <summary>
	/// Builds the ranking rows through UIDraggablePanel2, using the ranking count and
	/// UpdateItemGuildRanking as the filler. widgetsAreStatic is turned off during the build so the
	/// panel picks up moved widgets. It is restored to its saved value after Reposition,
	/// ResetPosition and Refresh.
	/// </summary>
	IEnumerator Coroutine_AddGuildRankingList()
	{
		UIPanel panel					= NGUITools.FindInParents<UIPanel>( m_RankingDragPanel );
		
		bool widgetsAreStatic			= panel.widgetsAreStatic;

		panel.widgetsAreStatic			= false;

		yield return StartCoroutine( m_RankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( GuildRankingManager.instance.SiegeSeasonRankingList.Count, UpdateItemGuildRanking, new WaitForEndOfFrame() ) );

		// Polls every frame until InitComplete is set, so the grid is not repositioned before the
		// rows exist.
		while( !m_RankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete )
		{
			yield return new WaitForEndOfFrame();
		}

		m_RankingGrid.GetComponent<UIGrid>().Reposition();

		m_RankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

		panel.Refresh();
		panel.widgetsAreStatic			= widgetsAreStatic;
	}

    IEnumerator Coroutine_DeleteAllGuildRankingList()
    {
        m_RankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

	/// <summary>
	/// Rebuilds m_RankingRewardList from every record of the season reward table, in the order
	/// table.Values yields them. A record that is not a Record_Siege_SeasonReward is added as null
	/// by the as cast.
	/// </summary>
	public void CreateRewardList()
	{
		m_RankingRewardList.Clear();

		Record_Siege_SeasonReward tRecord = null;
		var table = GameKernel.GameDatabase.FindTable( "Table_Siege_SeasonReward" );

		foreach( GameKernel.IRecord record in table.Values )
		{
			tRecord = record as Record_Siege_SeasonReward;

			m_RankingRewardList.Add( tRecord );
		}
	}

	IEnumerator Coroutine_ReFreshRankingRewardList()
    {
		// Once the grid has children, the reward list counts as built and later tab switches redo
		// nothing.
		if( 0 < m_RewardListGrid.transform.childCount )
			yield break;

		if( 0 == m_RankingRewardList.Count )
		{
			CreateRewardList();
		}

        yield return StartCoroutine( Coroutine_DeleteAllRankingRewardList() );

		yield return StartCoroutine( Coroutine_AddRankingRewardList() );
	}

	/// <summary>
	/// Follows the ranking fill pattern: an index guard, then a recycled row with the same reward
	/// Index keeps its content.
	/// </summary>
	void UpdateItemRankingReward( UIListItem item, int index )
	{
		if (index >= m_RankingRewardList.Count)
		{
			return;
		}

		UIItem_Siege_SeasonRanking_Reward itemGuildRanking = item.Target.GetComponent<UIItem_Siege_SeasonRanking_Reward>();

		if (null != itemGuildRanking)
		{
			if( itemGuildRanking.Index != (int)m_RankingRewardList[index].Index )
			{
				itemGuildRanking.Index			= (int)m_RankingRewardList[index].Index;
				itemGuildRanking.Rank			= m_RankingRewardList[index].Rank;
				itemGuildRanking.RankDescKey	= m_RankingRewardList[index].RankDesc;
				itemGuildRanking.RewardCount	= (int)m_RankingRewardList[index].RewardCount;

				itemGuildRanking.UpdateInfo();
			}
		}
	}

    /// <summary>
    /// Same build sequence as the ranking list, sized to m_RankingRewardList.Count.
    /// </summary>
    IEnumerator Coroutine_AddRankingRewardList()
    {
        UIPanel panel					= NGUITools.FindInParents<UIPanel>(m_RewardListPanel);
        bool widgetsAreStatic			= panel.widgetsAreStatic;

        panel.widgetsAreStatic			= false;

		yield return StartCoroutine( m_RewardListPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( m_RankingRewardList.Count, UpdateItemRankingReward, new WaitForEndOfFrame() ) );

		while( !m_RewardListPanel.GetComponent<UIDraggablePanel2>().InitComplete )
		{
			yield return new WaitForEndOfFrame();
		}

		m_RewardListGrid.GetComponent<UIGrid>().Reposition();

		m_RewardListPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllRankingRewardList()
    {
        m_RewardListPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

	/// <summary>
	/// Reacts only when the checkbox turns on, so the off event of the tab being left is ignored.
	/// Both tabs use the same notice key.
	/// </summary>
	void OnClick_Radio_RankingList( bool isActive )
	{
		if( isActive == false )
			return;

		showTab( eTab.eTab_Ranking );

		Label_Notice.text = LocaleString.Find("Lobby.SiegeBattle.SeasonRanking.Notice");

		StartCoroutine( Coroutine_ReFreshGuildRankingList() );
	}

	void OnClick_Radio_RewardInfo( bool isActive )
	{
		if( isActive == false )
			return;

		// The empty label belongs to the ranking view, so it is hidden before the reward view is
		// shown.
		m_Lavel_RankingEmpty.SetActive( false );

		showTab( eTab.eTab_RewardInfo );

		Label_Notice.text = LocaleString.Find("Lobby.SiegeBattle.SeasonRanking.Notice");

		StartCoroutine( Coroutine_ReFreshRankingRewardList() );
	}

	void OnClick_Button_RewardReceive()
	{
		// When TryLock fails the tap is dropped, so a quick double tap cannot start two claim
		// requests.
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		if(GuildManager.instance.GuildSiegeBattleInfo.IsSeasonReward == true)
		{
			StartCoroutine( RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C( RankingManager.eRankingType.Siege_Season, null ) );	
			// The flag is cleared right after the claim coroutine starts, without waiting for its
			// result. The button is disabled either way.
			GuildManager.instance.GuildSiegeBattleInfo.IsSeasonReward = false;
		}

		m_Radio_RewardReceive.isEnabled = false;
	}

	void OnClick_Exit()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		PanelRoot.Hide(this);
	}

	/// <summary>
	/// Shows the end month and day, and the remaining days, hours and minutes. A nonzero minute
	/// count is bumped by one and carries into hours and days. Example: 2 d 23 h 59 m gives 60
	/// minutes, which carries to 24 hours and then to 3 d 0 h 0 m.
	/// </summary>
	public void RefreshSeasonRemainTime()
	{
		DateTime dtRemainTime		= GuildManager.instance.GuildSiegeBattleInfo.stRemainTimeInfo_Season.Remain_Date;

		m_Label_EndDate.text		= string.Format( LocaleString.Find("siege.Season.EndDate"), dtRemainTime.Month, dtRemainTime.Day );

		TimeSpan remainTime			= GuildManager.instance.GuildSiegeBattleInfo.stRemainTimeInfo_Season.GetRemainTime();
		// TotalDays is truncated, so Hours and Minutes hold the rest of the span.
		int iDate					= (int)remainTime.TotalDays;
		int iHour					= remainTime.Hours;
		int iMinute					= remainTime.Minutes;

		if( 0 < iMinute ) // 1분에 1분씩 내려가도록 하드코딩
		{
			iMinute++;
		}

		if( 60 <= iMinute )
		{
			iHour++;
			iMinute = 0;
		}

		if( 24 <= iHour )
		{
			iDate++;
			iHour = 0;
		}

		// A span under one minute would show all zeros, so it is shown as 1 minute instead. For
		// example, 40 seconds left gives 0 d 0 h 1 m.
		if( 0 == iDate && 0 == iHour && 0 == iMinute )
		{
			iMinute = 1;
		}

		m_Label_RemainTime.text		= string.Format( LocaleString.Find("siege.RemainTime.Season"), iDate, iHour, iMinute );
	}
}
