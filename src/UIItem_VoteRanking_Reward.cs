/*
 * Holds two UI scripts: a vote-ranking reward row and the hall-of-heroes panel. The reward row
 * copies a Record_VoteRanking_Reward into its labels and sprite whenever VoteReward is assigned.
 * The panel registers with PanelRoot and the undo stack in Awake, then in Start refreshes
 * hall-of-heroes data and loads the TimeAttack tab. Each tab button clears the list and runs
 * Coroutine_RefreshRankingList. That coroutine loads the mode's own rank and top list, requests
 * vote and image info for the listed users, and rebuilds the scroll list. Update watches the
 * server clock and runs the season-end sequence once. Close is ignored until initialization and
 * the list load have both finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataStructureTable;

public class UIItem_VoteRanking_Reward : cUIScrollListBase
{
	public UILabel label_Rank;
	public UILabel label_RankDesc;
	public UILabel label_Reward;

	public UISprite sprite_Reward;
	
	private Record_VoteRanking_Reward record_Reward;

	/// <summary>
	/// Write-only. Each assignment refreshes the row straight away, so the labels and sprite must
	/// already be wired.
	/// </summary>
	public Record_VoteRanking_Reward VoteReward
	{
		set 
		{
			record_Reward = value;
			UpdateInfo();
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		label_Rank = null;
		label_RankDesc = null;
		label_Reward = null;
		sprite_Reward = null;
	}

	public void UpdateInfo()
	{
		label_Rank.text = record_Reward.Index.Value.ToString();
		label_RankDesc.text = record_Reward.RankDesc;
		label_Reward.text = record_Reward.RewardDesc;
		// The record's RewardType string is used directly as the sprite name, so it must match a
		// sprite name in the atlas.
		sprite_Reward.spriteName = record_Reward.RewardType;
	}


}

[UIPanelPrefab("Prefabs/UI/HallofHeroes/Panel_HallofHeroes", "Anchor_Center")]
public class UIPanel_HallOfHeroes : MonoBehaviour
{
	/// <summary>
	/// Only entries whose user_Ranking is at most this value are counted as rows to display.
	/// </summary>
	const int i_ViewCount = 30;

	//==============================================================
	public UILabel Label_Title;
	public UILabel Label_StoryMode;
	public UILabel Label_TotalWar;
	public UILabel Label_Arena;
	public UILabel Label_RealTimeArena;
	public UILabel Label_Wave;

	public UISprite Sprtie_StoryMode;
	public UISprite Sprtie_TotalWar;
	public UISprite Sprtie_Arena;
	public UISprite Sprtie_RealTimeArena;
	public UISprite Sprtie_Wave;

	public GameObject Arrow_Button;
	public GameObject sprite_User_Image;
	public UIGrid Grid_Ranking;
	public UIPanel Panel_RankingList;
	public UIDraggablePanel2 DragPanel_Ranking;
	public UIItem_HallOfHeroes_Ranking MyRanking;

	/// <summary>
	/// Holds the list taken from the manager for the current tab. It is set to null while a tab
	/// switch loads, and the list building skips null.
	/// </summary>
	List<UserRankingInfo_Total> RankingInfoTotalList = new List<UserRankingInfo_Total>();

	/// <summary>
	/// User numbers sent in the vote-and-image info request for the current list.
	/// </summary>
	private List<long> request_user_no = new List<long>();
	private UserRankingInfo_Total MyRankingInfo = null;

	/// <summary>
	/// Stays eNone when the requested tab matches no case, and then nothing is loaded.
	/// </summary>
	HallOfHeroesManager.eVoteType	 m_eRankingType = HallOfHeroesManager.eVoteType.eNone;

	/// <summary>
	/// Set once the season-end sequence starts, so Update triggers it only once.
	/// </summary>
	bool m_isSeasonEnd = false;
	/// <summary>
	/// Together with m_FinishListLoad, this gates Close, so the panel cannot close mid-load.
	/// </summary>
	bool m_isInitEnd = false;
    bool m_FinishListLoad = false;
	/// <summary>
	/// Set when moving to the other hall panel. It stops Update from starting season end and
	/// changes how Coroutine_SeasonEnd hides panels.
	/// </summary>
	bool m_bGotoHallofRoyal = false;

	//==============================================================


	int i_Count = 0;

	void Awake()
	{
		PanelRoot.Register<UIPanel_HallOfHeroes>(this);

		// UndoRoot에 Close() command 등록
		UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(Close));
	}

	// Use this for initialization
	void Start ()
	{
		StartCoroutine(Coroutine_Initialize());
	}

	void Update ()
	{
		// Polled every frame after initialization. Once the server time reaches the manager's
		// EndTime, season end starts a single time.
		if(m_isSeasonEnd == false && m_isInitEnd &&
			HallOfHeroesManager.instance.EndTime <= Player_Info.instance._serverDateTime.GetServerDateTime() &&
			false == m_bGotoHallofRoyal )
		{
			m_isSeasonEnd = true;
            // Started on RootScript rather than on this panel, because the sequence hides this
            // panel partway through.
            RootScript.StartRootCoroutine( Coroutine_SeasonEnd() );
		}
	}

	void OnDestroy()
	{
		Label_Title = null;
		Label_StoryMode = null;
		Label_TotalWar = null;
		Label_Arena = null;
		Label_RealTimeArena = null;
		Label_Wave = null;
		
		Grid_Ranking = null;
		Panel_RankingList = null;
		DragPanel_Ranking = null;
		MyRanking = null;

		RankingInfoTotalList = null;
		MyRankingInfo = null;
	}

	/// <summary>
	/// 초기화
	/// </summary>
	public IEnumerator Coroutine_Initialize()
	{
		m_isInitEnd = false;

		// After a season end, the data is refreshed under a loading lock and then polled each
		// frame until the top-and-my-rank data is ready. If that flag never becomes true,
		// initialization does not finish and Close stays blocked.
		if( HallOfHeroesManager.instance.IsSeasonEnd )
        {
            using( new UISyncLoadingLocker() )
            {
                yield return RootScript.StartRootCoroutine(HallOfHeroesManager.instance.Coroutine_RefreshInfo());
            }
            
            while( HallOfHeroesManager.instance.GetTopAndMyRank_OK == false )
            {
                yield return new WaitForEndOfFrame();
            }
		}
		else if(HallOfHeroesManager.instance.IsNeedRefreshVoteRanking)
		{
			yield return base.StartCoroutine(HallOfHeroesManager.instance.Coroutine_P_HALL_OF_HERO_RANK_INFO_R());
		}

		// The server month number is placed into the localized title format, for example 3 for
		// March.
		Label_Title.text = string.Format(LocaleString.Find("HallOfHeroes.Title"), Player_Info.instance._serverDateTime.GetServerDateTime().Month);

		// Started without waiting, so m_isInitEnd becomes true before the list is built. Close
		// still waits for m_FinishListLoad.
		StartCoroutine(Coroutine_RefreshRankingList(RankingManager.eRankingType.TimeAttack));
		InitVoteCount();
		m_isInitEnd = true;
		m_bGotoHallofRoyal = false;
	}

	/// <summary>
	/// 시즌 종료
	/// </summary>
	/// <returns>The season end.</returns>
	IEnumerator Coroutine_SeasonEnd()
	{
        using( new UISyncLoadingLocker() )
        {
            yield return RootScript.StartRootCoroutine(HallOfHeroesManager.instance.Coroutine_RefreshInfo());
        }

		// Normally closes the panel. When moving to the other hall panel, it only hides the vote
		// panel and this panel.
		if( m_bGotoHallofRoyal == false )
		{
			Close();
		}
		else
		{
			if(PanelRoot.Contains<UIPanel_VoteRanking>() == true)
				PanelRoot.Hide<UIPanel_VoteRanking>();
			
			PanelRoot.Hide(this);
		}

		// Up to three messages appear in order: season end, top hero, then pending reward. Each
		// later one waits until the previous confirm panel is gone.
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("HallofManager.SeasonEnd");
		while(PanelRoot.Contains<UIPanel_Message_Confirm>() == true)
		{
			yield return new WaitForEndOfFrame();
		}

		if(HallOfHeroesManager.instance.AmITopHero == true)
		{
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(HallOfHeroesManager.instance.strImTopHero);
		}

		while(PanelRoot.Contains<UIPanel_Message_Confirm>() == true)
		{
			yield return new WaitForEndOfFrame();
		}

		if (HallOfHeroesManager.instance.GetReward == true)
		{
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(HallOfHeroesManager.instance.strINeedGetReward);
		}
	}

	/// <summary>
	/// hall of heroes panel 닫기
	/// </summary>
	public void Close()
	{
		if( m_isInitEnd == false )
			return;

        if( m_FinishListLoad == false )
            return;
		
		if(PanelRoot.Contains<UIPanel_VoteRanking>() == true)
			PanelRoot.Hide<UIPanel_VoteRanking>();

        // The level difficulty panel is shown again only when the world map is not open.
        if( false == RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen )
        {
		    PanelRoot.Show<UIPanel_LevelDifficulty>();
        }
		PanelRoot.Show<UIPanel_TopMenu>();
        PanelRoot.Show<UIPanel_BottomMenu>();

		PanelRoot.Hide(this);
	}

	void OnClick_Button_Close()
	{
		if( false == UITouchBlocker.TryLock( 0.4f ) )
			return;

		Close();
	}

	void OnClick_Button_HallofHeroes()
	{
		if( false == UITouchBlocker.TryLock( 0.4f ) )
			return;

		// Set before opening the other hall panel, so Update stops watching for season end.
		m_bGotoHallofRoyal = true;

		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenHallOfHeroes();
	}

	void OnClick_Button_VoteRanking()
	{
		if( false == UITouchBlocker.TryLock( 0.4f ) )
			return;

		PanelRoot.Show<UIPanel_VoteRanking>();
	}

	public void InitVoteCount()
	{
		// Each label shows "(used/max)", so 2 votes out of 5 reads "(2/5)". A null label is
		// skipped.
		int MaxCount = HallOfHeroesManager.instance.Vote_Max_Count;

		if(Label_StoryMode != null)
			Label_StoryMode.text = string.Format("({0}/{1})", HallOfHeroesManager.instance.StoryMode_Vote_Count, MaxCount);

		if(Label_TotalWar != null)
			Label_TotalWar.text = string.Format("({0}/{1})", HallOfHeroesManager.instance.TotalBattle_Vote_Count, MaxCount);

		if(Label_Arena != null)
			Label_Arena.text = string.Format("({0}/{1})", HallOfHeroesManager.instance.Arena_Vote_Count, MaxCount);

		if(Label_RealTimeArena != null)
			Label_RealTimeArena.text = string.Format("({0}/{1})", HallOfHeroesManager.instance.RealTime_Arena_Vote_Count, MaxCount);

		if(Label_Wave != null)
			Label_Wave.text = string.Format("({0}/{1})", HallOfHeroesManager.instance.Wave_Vote_Count, MaxCount);
	}

	private void SettingRankingList(RankingManager.eRankingType RankingType)
	{
		// Hides the own-rank row and drops the list so nothing stale shows while the new tab
		// loads.
		MyRankingInfo = null;
		MyRanking.gameObject.SetActive(false);
		RankingInfoTotalList = null;
		StartCoroutine(Coroutine_RefreshRankingList(RankingType));
	}
	
	private IEnumerator Coroutine_RefreshRankingList(RankingManager.eRankingType RankingType)
	{
        using( new UISyncLoadingLocker() )
        {
            // All tab sprites are reset to one color, then the chosen tab is recolored and the
            // arrow is moved to that tab's y position.
            Sprtie_StoryMode.color = ColorPackage.color_soba;
            Sprtie_TotalWar.color = ColorPackage.color_soba;
            Sprtie_Arena.color = ColorPackage.color_soba;
            Sprtie_RealTimeArena.color = ColorPackage.color_soba;
            Sprtie_Wave.color = ColorPackage.color_soba;

            m_eRankingType = HallOfHeroesManager.eVoteType.eNone;
            switch (RankingType)
            {
            case RankingManager.eRankingType.TimeAttack:
                {
                    m_eRankingType = HallOfHeroesManager.eVoteType.eTimeAttack;
                    Sprtie_StoryMode.color = ColorPackage.color_latte;
                    Arrow_Button.transform.localPosition = new Vector3(Arrow_Button.transform.localPosition.x, 196, Arrow_Button.transform.localPosition.z);

                    yield return StartCoroutine(RankingManager.instance.Coroutine_GetMyRank(RankingType, RankPeriod.WEEK));
                    MyRankingInfo = RankingManager.instance.MyRankingInfo_TimeAttack;
                    RankingInfoTotalList = RankingManager.instance.TimeAttackRankingInfoTotalList;
                }
                break;
            case RankingManager.eRankingType.TotalBattle:
                {
                    m_eRankingType = HallOfHeroesManager.eVoteType.eTotalBattle;
                    Sprtie_TotalWar.color = ColorPackage.color_latte;
                    Arrow_Button.transform.localPosition = new Vector3(Arrow_Button.transform.localPosition.x, 107, Arrow_Button.transform.localPosition.z);

                    // After the total-battle season ends, its info is refreshed. If the server
                    // read fails, the list is rebuilt from whatever RankingInfoTotalList holds,
                    // and loading stops.
                    if( TotalBattleManager.instance.EndTime <= Player_Info.instance._serverDateTime.GetServerDateTime() )
                    {
                        yield return RootScript.StartRootCoroutine( TotalBattleManager.instance.Coroutine_RefreshInfo() );
                        if( TotalBattleManager.instance.ServerReadOK == false )
                        {
                            yield return StartCoroutine(Coroutine_RefreshList());
                            yield break;
                        }
                    }
                    else if( TotalBattleManager.instance.IsNeedRefresh ) //  소탕전 시즌 시작 이후에는 서버에서 정보 새로 받아옴 (캐쉬하면 안됨!)
                    {
                        yield return RootScript.StartRootCoroutine( TotalBattleManager.instance.Coroutine_P_GAME_ALL_OUT_WAR_RANKING_INFO_R() );
                    }

                    MyRankingInfo = TotalBattleManager.instance.SeasonMyRankingInfo;
                    RankingInfoTotalList = RankingManager.instance.TotalBattleRankingInfoTotalList;
                }
                break;
            case RankingManager.eRankingType.Arena:
                {
                    m_eRankingType = HallOfHeroesManager.eVoteType.eArena;
                    Sprtie_Arena.color = ColorPackage.color_latte;
                    Arrow_Button.transform.localPosition = new Vector3(Arrow_Button.transform.localPosition.x, 18, Arrow_Button.transform.localPosition.z);

                    yield return StartCoroutine(RankingManager.instance.Coroutine_GetArenaTopRank());
                    MyRankingInfo = RankingManager.instance.MyRankingInfo_Arena;
                    RankingInfoTotalList = RankingManager.instance.ArenaRankingInfoTotalList;
                }
                break;
            case RankingManager.eRankingType.PvpLeague:
                {
                    m_eRankingType = HallOfHeroesManager.eVoteType.ePvpLeague;
                    Sprtie_RealTimeArena.color = ColorPackage.color_latte;
                    Arrow_Button.transform.localPosition = new Vector3(Arrow_Button.transform.localPosition.x, -69, Arrow_Button.transform.localPosition.z);

                    yield return StartCoroutine(RankingManager.instance.Coroutine_GetMyRank(RankingType, RankPeriod.WEEK));
                    MyRankingInfo = RankingManager.instance.MyRankingInfo_PvpLeague;
                    RankingInfoTotalList = RankingManager.instance.PvpLeagueRankingInfoTotalList;
                }
                break;
            case RankingManager.eRankingType.Wave:
                {
                    m_eRankingType = HallOfHeroesManager.eVoteType.eWave;
                    Sprtie_Wave.color = ColorPackage.color_latte;
                    Arrow_Button.transform.localPosition = new Vector3(Arrow_Button.transform.localPosition.x, -157, Arrow_Button.transform.localPosition.z);

                    yield return base.StartCoroutine(RankingManager.instance.Coroutine_GetMyRank(RankingType, RankPeriod.WEEK));
                    MyRankingInfo = RankingManager.instance.MyRankingInfo_Wave;
                    RankingInfoTotalList = RankingManager.instance.WaveRankingInfoTotalList;
                }
                break;
            }

            if ((int)m_eRankingType != 0)
            {
                if (MyRankingInfo != null)
                {
                    MyRanking.gameObject.SetActive(true);
                    request_user_no.Add(MyRankingInfo.user_no);
                    // Type is set before the info, because the info setter refreshes the row right
                    // away.
                    MyRanking.RankingType = m_eRankingType;
                    MyRanking.UserRankingInfo = MyRankingInfo;
                }

                if (RankingInfoTotalList == null)
                    yield break;


                switch (RankingType)
                {
                case RankingManager.eRankingType.Arena:
                case RankingManager.eRankingType.Wave:
                case RankingManager.eRankingType.PvpLeague:
                case RankingManager.eRankingType.TimeAttack:
                    {
                        // For these four modes, an empty cached list triggers a top-50 fetch for
                        // the week, and loading stops if the fetch fails. TotalBattle relies on
                        // the data loaded above.
                        if (RankingInfoTotalList.Count == 0)
                        {
                            yield return StartCoroutine(RankingManager.instance.Coroutine_GetTopRank(RankingType, 50, RankPeriod.WEEK));
                            if (!RankingManager.instance.GetTopRank_OK)
                                yield break;
                        }
                    }
                    break;
                case RankingManager.eRankingType.TotalBattle:
                    break;
                }

                // Rebuilt from the current list, skipping null entries. The request is sent only
                // when at least one user number was collected.
                request_user_no.Clear();
                if (RankingInfoTotalList != null)
                {
                    for (int i = 0; i < RankingInfoTotalList.Count; i++)
                    {
                        // null Check 필요.
                        if (RankingInfoTotalList[i] != null)
                            request_user_no.Add(RankingInfoTotalList[i].user_no);
                    }
                }
                if(request_user_no.Count != 0)
                    yield return StartCoroutine(HallOfHeroesManager.instance.Coroutine_P_HALL_OF_HERO_VOTE_AND_IMG_INFO_R(request_user_no.ToArray()));

                yield return StartCoroutine(Coroutine_RefreshList());
            }
        }
	}

	private IEnumerator Coroutine_DeleteRankingList()
	{
		DragPanel_Ranking.RemoveAll();
		yield break;
	}

	private IEnumerator Coroutine_AddRankingList()
	{
		// Static widgets are switched off while rows are created, so new widgets update; the
		// previous setting is restored at the end.
		bool widgetsAreStatic = Panel_RankingList.widgetsAreStatic;
		Panel_RankingList.widgetsAreStatic = false;


		i_Count = 0;
		if (RankingInfoTotalList != null)
		{
			// Counts entries ranked 1 to 30: a list of 50 entries ranked 1 to 50 gives i_Count 30.
			// A rank of 0 is also counted.
			for (int i = 0; i < RankingInfoTotalList.Count; i++)
			{
				if (i_ViewCount >= RankingInfoTotalList[i].user_Ranking)
					i_Count++;
			}

			// The scroll panel creates i_Count rows and fills each one through
			// UpdateItem_RankingList; the loop then waits until it reports completion.
			yield return StartCoroutine(DragPanel_Ranking.Coroutine_Init(i_Count, UpdateItem_RankingList, new WaitForEndOfFrame()));

			while (DragPanel_Ranking.InitComplete == false)
				yield return new WaitForEndOfFrame();
		}

		Grid_Ranking.Reposition();
		DragPanel_Ranking.ResetPosition();
		Panel_RankingList.Refresh();
		Panel_RankingList.widgetsAreStatic = widgetsAreStatic;
	}

	public void RefreshVoteList()
	{
		StartCoroutine(Coroutine_RefreshList());
	}

	private IEnumerator Coroutine_RefreshList()
	{
		// Cleared during the rebuild so Close is ignored until the new rows exist.
		m_FinishListLoad = false;
		yield return base.StartCoroutine(Coroutine_DeleteRankingList());
		yield return base.StartCoroutine(Coroutine_AddRankingList());
		m_FinishListLoad = true;
	}

	/// <summary>
	/// Callback from the scroll panel for each row index. A row is reassigned only when it is empty
	/// or shows a different user, so a row already showing the same user is not refreshed again.
	/// </summary>
	private void UpdateItem_RankingList(UIListItem item, int index)
	{
		if (index >= i_Count)
			return;

		UIItem_HallOfHeroes_Ranking script = item.Target.GetComponent<UIItem_HallOfHeroes_Ranking>();
		if (RankingInfoTotalList[index] != null)
		{
			if (null != script)
			{
				if (script.UserRankingInfo != null)
				{
					if (script.UserRankingInfo.user_no != RankingInfoTotalList[index].user_no)
					{
						script.RankingType = m_eRankingType;
						script.UserRankingInfo = RankingInfoTotalList[index];
					}
				}
				else
				{
					script.RankingType = m_eRankingType;
					script.UserRankingInfo = RankingInfoTotalList[index];
				}
			}
		}
	}

	void OnClick_Button_StoryMode()
	{
		// Each tab button follows the same pattern: it honors the touch lock, then reloads the
		// list for its mode.
		if( false == UITouchBlocker.TryLock( 0.4f ) )
			return;

		SettingRankingList(RankingManager.eRankingType.TimeAttack);
	}

	void OnClick_Button_TotalWar()
	{
		if( false == UITouchBlocker.TryLock( 0.4f ) )
			return;

		SettingRankingList(RankingManager.eRankingType.TotalBattle);
	}

	void OnClick_Button_Arena()
	{
		if( false == UITouchBlocker.TryLock( 0.4f ) )
			return;

		SettingRankingList(RankingManager.eRankingType.Arena);
	}

	void OnClick_Button_RealTimeArena()
	{
		if( false == UITouchBlocker.TryLock( 0.4f ) )
			return;

		SettingRankingList(RankingManager.eRankingType.PvpLeague);
	}

	void OnClick_Button_Wave()
	{
		if( false == UITouchBlocker.TryLock( 0.4f ) )
			return;

		SettingRankingList(RankingManager.eRankingType.Wave);
	}
}
