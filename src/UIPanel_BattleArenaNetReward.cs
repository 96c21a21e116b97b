/*
 * Runs the arena net reward panel. In ArenaNet mode it offers friend, weekly reward and limit
 * tabs. In ArenaNetLeague mode it offers total ranking, friend ranking and league reward tabs,
 * plus a claim button and a shop button. Awake chooses the visible tab root, buttons and texts
 * from ArenaNetManager's mode, and Start fetches block data and fills m_HeroLimit from the hero
 * book. Each radio handler shows one of six list roots and starts a coroutine that clears the
 * matching UIDraggablePanel2, rebuilds it from a row count and an item callback, then repositions
 * the grid and refreshes the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/ArenaNet/Panel_BattleArenaNetReward", "Anchor_Center")]
public class UIPanel_BattleArenaNetReward : MonoBehaviour
{
	#region SerializeFields
	
	/// <summary>
	/// Title and notice texts are set in Awake, and only for the two known modes; in any other mode
	/// they keep whatever the prefab holds.
	/// </summary>
	[SerializeField]
	private UILabel m_Label_Title;			// 타이틀 레이블
	[SerializeField]
	private UILabel m_Label_Notice;			// 알림 레이블

	/// <summary>
	/// The six list roots below are toggled together by the radio handlers, so exactly one is
	/// active after any tab is turned on.
	/// </summary>
	[SerializeField]
	private GameObject m_FriendList;		// 친구 목록 오브젝트
	[SerializeField]
	private GameObject m_RewardList;		// 보상 목록 오브젝트
	[SerializeField]
	private GameObject m_LimitList;			// 제한 목록 오브젝트
    /// <summary>
    /// The three league list roots belong to the ArenaNetLeague tabs, which sit under
    /// m_TabRoot_League.
    /// </summary>
    [SerializeField]
    private GameObject m_LeagueTotalRankingList;// 리그 전체 랭킹
    [SerializeField]
    private GameObject m_LeagueFriendRankingList;// 리그 친구 랭킹
    [SerializeField]
    private GameObject m_LeagueRewardList;  // 리그 보상
	/// <summary>
	/// m_TabRoot is active only in ArenaNet mode and m_TabRoot_League only in ArenaNetLeague mode;
	/// in any other mode both stay hidden.
	/// </summary>
	[SerializeField]
	private GameObject m_TabRoot;			// 탭 루트
    [SerializeField]
    private GameObject m_TabRoot_League;    // 리그 탭 루트

	/// <summary>
	/// Each list uses the same trio: a UIPanel whose widgetsAreStatic flag is lifted while rows are
	/// built, the UIDraggablePanel2 that creates and recycles rows, and the UIGrid that lays them
	/// out.
	/// </summary>
	[SerializeField]
	private UIPanel m_Panel_Friend;					// 친구 목록 패널
    [SerializeField]
    private UIDraggablePanel2 m_DragPanel_Friend;   // 친구 목록 리스트	
	[SerializeField]
	private UIGrid m_Grid_Friend;					// 친구 목록 그리드

	[SerializeField]
	private UIPanel m_Panel_Reward;					// 보상 목록 패널
    [SerializeField]
    private UIDraggablePanel2 m_DragPanel_Reward;   // 보상 목록 리스트
	[SerializeField]
	private UIGrid m_Grid_Reward;					// 보상 목록 그리드

	[SerializeField]
	private UIPanel m_Panel_Limit;					// 제한 목록 패널
    [SerializeField]
    private UIDraggablePanel2 m_DragPanel_Limit;    // 제한 목록 리스트
	[SerializeField]
	private UIGrid m_Grid_Limit;					// 제한 목록 그리드

    /// <summary>
    /// Shown only when RankingManager has the player's own league ranking; otherwise it keeps the
    /// active state it already has.
    /// </summary>
    [SerializeField]
    private UIItem_TotalRanking MyRanking;                  // 리그 전체랭킹 - 나의 순위 정보

    [SerializeField]
    private UIPanel m_Panel_LeagueTotalRanking;			// 전체 랭킹 목록 패널
    [SerializeField]
    private UIDraggablePanel2 m_DragPanel_LeagueTotalRanking; // 전체 랭킹 목록 리스트
    [SerializeField]
    private UIGrid m_Grid_LeagueTotalRanking;					// 전체 랭킹 목록 그리드

    [SerializeField]
    private UIPanel m_Panel_LeagueFriendRanking;			// 친구 랭킹 목록 패널
    [SerializeField]
    private UIDraggablePanel2 m_DragPanel_LeagueFriendRanking; // 친구 랭킹 목록 리스트
    [SerializeField]
    private UIGrid m_Grid_LeagueFriendRanking;					// 친구 랭킹 목록 그리드

    [SerializeField]
    private UIPanel m_Panel_LeagueReward;			// 보상 목록 패널
    [SerializeField]
    private UIDraggablePanel2 m_DragPanel_LeagueReward; // 보상 목록 리스트
    /// <summary>
    /// Shown only in league mode; Awake enables it only if the player earned points last season.
    /// </summary>
    [SerializeField]
    private UIButton Button_GetReward = null;

    [SerializeField]
    private UIButton Button_ArenaNetShop;
    #endregion


    #region Public Variables
    public UICheckbox Radio_LeagueTotalRanking;
    public UICheckbox Radio_LeagueFriendRanking;
    #endregion


    #region Private Variables
    /// <summary>
    /// 친구 정보 리스트
    /// </summary>
    private List<FriendInfo> m_FriendInfoList;

    /// <summary>
    /// 제한 카드 정보 리스트
    /// </summary>
    private List<HeroInfo> m_HeroLimit = new List<HeroInfo>();
    #endregion


    #region Built-in
	//=============================================================================================
	// Built-in
	//=============================================================================================
    public void Awake()
    {
		// Registers the panel first, before any mode-dependent setup runs.
		PanelRoot.Register<UIPanel_BattleArenaNetReward>(this);

        // Both flags are false when the mode is neither value, which hides both tab roots and both
        // league buttons.
        bool normal = (ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet);
        bool league = (ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNetLeague);

        m_TabRoot.SetActive(normal);
        m_TabRoot_League.SetActive(league);
        // The claim and shop buttons share the league flag, so they appear and disappear together.
        Button_GetReward.gameObject.SetActive(league);
        Button_ArenaNetShop.gameObject.SetActive(league);


        // Texts come from locale keys chosen by mode; other modes fall through the switch with no
        // change.
        switch (ArenaNetManager.instance.Mode)
        {
            case ArenaNetManager.eMode.ArenaNet:
                m_Label_Title.text = LocaleString.Find("Arena.Net.BattleArenaNet");
                m_Label_Notice.text = LocaleString.Find("Arena.Net.Notice");
                break;

            // In league mode the claim button was just activated above, so the activeSelf check
            // here passes unless the button's own object was already inactive in another way.
            case ArenaNetManager.eMode.ArenaNetLeague:
                m_Label_Title.text = LocaleString.Find("Arena.Net.BattleArenaNetLeague");
                m_Label_Notice.text = LocaleString.Find("Arena.Net.League.Notice");

                // 지난시즌 최종 랭킹 보상 활성화 여부
                // - 지난시즌에 순위를 1이라도 획득했다면
                if (Button_GetReward.gameObject.activeSelf)
                {
                    // The button is clickable if either previous-season point value is above zero;
                    // with both at 0 it stays visible but disabled.
                    if (Player_Info.instance.Pvp_League_Prev_Rank_Point > 0 ||
                        Player_Info.instance.Pvp_League_Prev_Rank_Point_MonthSub > 0)
                        Button_GetReward.isEnabled = true;
                    else
                        Button_GetReward.isEnabled = false;
                }
                break;
        }
    }

    /// <summary>
    /// Runs as a coroutine so the server request for blocked hero data finishes before the limit
    /// list is built from it.
    /// </summary>
    private IEnumerator Start()
    {
        // 보상 제외 카드 정보 받기
        yield return StartCoroutine(ArenaNetManager.instance.Coroutine_P_GET_PVP_BLOCK_CHAR_INFO());

        // The hero book lists are initialised only when empty, so a list that is already filled is
        // reused as it is.
        if (Player_Info.instance.HeroBookList.Count == 0)
        {
            Player_Info.instance.InitHeroBookNewList();
            Player_Info.instance.InitHeroBookList();
        }

        // Cleared first so a repeated build does not stack duplicate entries.
        m_HeroLimit.Clear();

        // 제한 카드 정보 가져오기
        for (int i = 0; i < Player_Info.instance.HeroBookList.Count; i++)
        {
            HeroInfo heroinfo = Player_Info.instance.HeroBookList[i];

            // A separate hero is created from the book entry's index and marked owned, so the
            // limit row shows it as held no matter the book entry's own state.
            HeroInfo limitHero = Player_Info.instance.CreateHero_ByIndex((int)heroinfo.index);
            limitHero.owned = true;

            // The check is made on the book entry, while the created copy is what gets stored.
            if (ArenaNetManager.instance.IsHeroLimit(heroinfo))
                m_HeroLimit.Add(limitHero);
        }
    }

    /// <summary>
    /// Drops every reference the panel holds so nothing keeps the scene objects or lists reachable
    /// through this component after it is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        m_Label_Title = null;
        m_Label_Notice = null;

        m_FriendList = null;
        m_RewardList = null;
        m_LimitList = null;
        m_LeagueTotalRankingList = null;
        m_LeagueFriendRankingList = null;
        m_LeagueRewardList = null;
        m_TabRoot = null;
        m_TabRoot_League = null;

        m_Panel_Friend = null;
        m_DragPanel_Friend = null;
        m_Grid_Friend = null;

        m_Panel_Reward = null;
        m_DragPanel_Reward = null;
        m_Grid_Reward = null;

        m_Panel_Limit = null;
        m_DragPanel_Limit = null;
        m_Grid_Limit = null;

        MyRanking = null;

        m_Panel_LeagueTotalRanking = null;
        m_DragPanel_LeagueTotalRanking = null;
        m_Grid_LeagueTotalRanking = null;

        m_Panel_LeagueFriendRanking = null;
        m_DragPanel_LeagueFriendRanking = null;
        m_Grid_LeagueFriendRanking = null;

        m_Panel_LeagueReward = null;
        m_DragPanel_LeagueReward = null;
        Button_GetReward = null;

        Radio_LeagueTotalRanking = null;
        Radio_LeagueFriendRanking = null;

        m_HeroLimit = null;
        m_FriendInfoList = null;
    }
	#endregion


    #region Coroutine
    //=============================================================================================
    // Coroutine
    //=============================================================================================

    #region Friend List
    /// <summary>
    /// 코루틴 - 친구 목록 리프레쉬 (삭제 후 / 추가)
    /// </summary>
    private IEnumerator Coroutine_RefreshFriendList()
    {
        // 친구 정렬 (로그인 타임 순으로)
        m_FriendInfoList = new List<FriendInfo>(CommunityManager.instance.FriendInfoList.Values);
        // Sorted by login time through FriendLoginTimeComparer before any row is bound, because
        // UpdateItem_FriendList indexes this sorted order.
        m_FriendInfoList.Sort(new FriendLoginTimeComparer());

        // Old rows are removed before new ones are created; both steps are awaited in order so the
        // list never mixes stale and fresh rows.
        yield return StartCoroutine(Coroutine_DeleteFriendList());
        yield return StartCoroutine(Coroutine_AddFriendList());
    }


    /// <summary>
    /// 코루틴 - 친구 목록 추가
    /// </summary>
    private IEnumerator Coroutine_AddFriendList()
    {
        // The panel's static-widgets setting is saved and turned off while rows are created and
        // positioned, then restored at the end so the panel returns to its prior mode.
        bool widgetsAreStatic = m_Panel_Friend.widgetsAreStatic;
        m_Panel_Friend.widgetsAreStatic = false;

        // The row count is read from the same dictionary the snapshot came from, so it matches
        // m_FriendInfoList unless the dictionary changes between the two reads.
        yield return StartCoroutine(m_DragPanel_Friend.Coroutine_Init(CommunityManager.instance.FriendInfoList.Values.Count,
                                                                                UpdateItem_FriendList, new WaitForEndOfFrame()));
        // Coroutine_Init may return before all rows exist, so this polls once per frame until the
        // drag panel reports it is done.
        while (!m_DragPanel_Friend.InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        // Scroll position is reset before the grid lays out rows and the panel redraws, so the
        // list opens at its start.
        m_DragPanel_Friend.ResetPosition();
        m_Grid_Friend.Reposition();
        m_Panel_Friend.Refresh();
        m_Panel_Friend.widgetsAreStatic = widgetsAreStatic;
    }


    /// <summary>
    /// 코루틴 - 친구 목록 삭제
    /// </summary>
    private IEnumerator Coroutine_DeleteFriendList()
    {
        // Clears every row in one call; the coroutine form only lets the refresh chain await it
        // like the add step.
        m_DragPanel_Friend.RemoveAll();

        yield break;
    }


    /// <summary>
    /// 목록 아이템 갱신 - 친구 목록
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void UpdateItem_FriendList(UIListItem item, int index)
    {
        // Rows without the friend component are skipped and keep their old data.
        UIItem_ArenaNet_Friend friend = item.Target.GetComponent<UIItem_ArenaNet_Friend>();
        if (friend == null)
            return;

        friend.friendInfo = m_FriendInfoList[index];
    }
    #endregion


    #region Reward List
    /// <summary>
    /// 코루틴 - 보상 목록 리프레쉬 (삭제 후 / 추가)
    /// </summary>
    private IEnumerator Coroutine_RefreshRewardList()
    {
        // Unlike the friend list, the rows here come from a database table, so no snapshot is
        // taken first.
        yield return StartCoroutine(Coroutine_DeleteRewardList());
        yield return StartCoroutine(Coroutine_AddRewardList());
    }


    /// <summary>
    /// 코루틴 - 보상 목록 추가
    /// </summary>
    private IEnumerator Coroutine_AddRewardList()
    {
        bool widgetsAreStatic = m_Panel_Reward.widgetsAreStatic;
        m_Panel_Reward.widgetsAreStatic = false;

        // If the table is missing the coroutine stops here, after the rows were already cleared,
        // so the tab stays empty.
        TableBase table = GameDatabase.FindTable("Table_Arena_Net_WeeklyReward");
        if (table == null)
            yield break;

        // One row per table record; for a table of 5 records, indices 0 to 4 are created.
        yield return StartCoroutine(m_DragPanel_Reward.Coroutine_Init(table.Values.Count,
                                                                                UpdateItem_RewardList, new WaitForEndOfFrame()));
        while (!m_DragPanel_Reward.InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        m_DragPanel_Reward.ResetPosition();
        m_Grid_Reward.Reposition();
        m_Panel_Reward.Refresh();
        m_Panel_Reward.widgetsAreStatic = widgetsAreStatic;
    }


    /// <summary>
    /// 코루틴 - 보상 목록 삭제
    /// </summary>
    private IEnumerator Coroutine_DeleteRewardList()
    {
        m_DragPanel_Reward.RemoveAll();

        yield break;
    }


    /// <summary>
    /// 목록 아이템 갱신 - 보상 목록
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void UpdateItem_RewardList(UIListItem item, int index)
    {
        UIItem_ArenaNet_Reward rewardItem = item.Target.GetComponent<UIItem_ArenaNet_Reward>();
        // Records are looked up by key index + 1, so row 0 reads key 1 and row 4 reads key 5; a
        // gap in the keys leaves that row's data unchanged.
        Record_ArenaNetWeeklyReward recordReward = GameDatabase.FindRecord("Table_Arena_Net_WeeklyReward", index + 1) as Record_ArenaNetWeeklyReward;
        if (recordReward == null)
            return;

        rewardItem.Reward = recordReward;
    }

    /// <summary>
    /// 보상가능, 보상완료 등 아이템들의 정보를 갱신
    /// </summary>
    public void RefreshRewardListItem()
    {
        if (!m_RewardList.activeSelf)
            return;

        // Walks every row the drag panel holds, skipping empty slots and rows without the reward
        // component.
        int count = m_DragPanel_Reward.GetItemCount();
        for (int i = 0; i < count; i++)
        {
            UIListItem listItem = m_DragPanel_Reward.GetItem(i);
            if (listItem == null)
                continue;

            UIItem_ArenaNet_Reward rewardItem = listItem.Target.GetComponent<UIItem_ArenaNet_Reward>();
            if (rewardItem != null)
                rewardItem.UpdateInfo();
        }
    }
    #endregion


    #region Limit List
    /// <summary>
    /// 코루틴 - 제한 목록 리프레쉬 (삭제 후 / 추가)
    /// </summary>
    private IEnumerator Coroutine_RefreshLimitList()
    {
        // The hero list is not rebuilt here; the rows reflect m_HeroLimit as Start left it.
        yield return StartCoroutine(Coroutine_DeleteLimitList());
        yield return StartCoroutine(Coroutine_AddLimitList());
    }


    /// <summary>
    /// 코루틴 - 제한 목록 추가
    /// </summary>
    private IEnumerator Coroutine_AddLimitList()
    {
        bool widgetsAreStatic = m_Panel_Limit.widgetsAreStatic;
        m_Panel_Limit.widgetsAreStatic = false;

        // Row count comes from m_HeroLimit, so a zero count yields an empty list.
        yield return StartCoroutine(m_DragPanel_Limit.Coroutine_Init(m_HeroLimit.Count,
                                                                                UpdateItem_LimitList, new WaitForEndOfFrame()));
        while (!m_DragPanel_Limit.InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        m_DragPanel_Limit.ResetPosition();
        m_Grid_Limit.Reposition();
        m_Panel_Limit.Refresh();
        m_Panel_Limit.widgetsAreStatic = widgetsAreStatic;
    }


    /// <summary>
    /// 코루틴 - 제한 목록 삭제
    /// </summary>
    private IEnumerator Coroutine_DeleteLimitList()
    {
        m_DragPanel_Limit.RemoveAll();

        yield break;
    }


    /// <summary>
    /// 목록 아이템 갱신 - 제한 목록
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void UpdateItem_LimitList(UIListItem item, int index)
    {
        UIItem_HeroLimit limit = item.Target.GetComponent<UIItem_HeroLimit>();
        if (limit == null)
            return;

        // The hero is assigned and the row redrawn at once, because every call may bind a recycled
        // row to a different hero.
        limit.herobookInfo = m_HeroLimit[index];
		limit.UpdateInfo();
    }
	#endregion


    #region LeagueTotalRanking List
    /// <summary>
    /// 코루틴 - 전체 랭킹 목록 리프레쉬
    /// </summary>
    private IEnumerator Coroutine_RefreshLeagueTotalRankingList()
    {
        // The player's own row is filled from RankingManager when that entry exists; with no entry
        // the row keeps the active state it already has.
        if (RankingManager.instance.MyRankingInfo_PvpLeague != null)
        {
            MyRanking.gameObject.SetActive(true);
            MyRanking.UserRankingInfo = RankingManager.instance.MyRankingInfo_PvpLeague;
        }

        // 랭킹정보 요청, Count > 0 : 리프레쉬하지 않고 기존 List사용
        if (RankingManager.instance.PvpLeagueRankingInfoTotalList.Count == 0)
        {
            // Requests the top 50 players of the weekly league period.
            yield return StartCoroutine(RankingManager.instance.Coroutine_GetTopRank(RankingManager.eRankingType.PvpLeague, 50, RankPeriod.WEEK));
            // On a failed request the coroutine stops before clearing, so the rows built earlier
            // stay on screen.
            if (!RankingManager.instance.GetTopRank_OK)
                yield break;
        }

        yield return StartCoroutine(Coroutine_DeleteLeagueTotalRankingList());
        yield return StartCoroutine(Coroutine_AddLeagueTotalRankingList());
    }


    /// <summary>
    /// 코루틴 - 전체 랭킹 목록 추가
    /// </summary>
    private IEnumerator Coroutine_AddLeagueTotalRankingList()
    {
        bool widgetsAreStatic = m_Panel_LeagueTotalRanking.widgetsAreStatic;
        m_Panel_LeagueTotalRanking.widgetsAreStatic = false;

        // Row count is the size of the cached total list, 50 at most after a fresh request of 50
        // entries.
        yield return StartCoroutine(m_DragPanel_LeagueTotalRanking.Coroutine_Init(RankingManager.instance.PvpLeagueRankingInfoTotalList.Count,
                                                                                UpdateItem_LeagueTotalRankingList, new WaitForEndOfFrame()));
        while (!m_DragPanel_LeagueTotalRanking.InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        m_DragPanel_LeagueTotalRanking.ResetPosition();
        m_Grid_LeagueTotalRanking.Reposition();
        m_Panel_LeagueTotalRanking.Refresh();
        m_Panel_LeagueTotalRanking.widgetsAreStatic = widgetsAreStatic;
    }


    /// <summary>
    /// 코루틴 - 전체 랭킹 목록 삭제
    /// </summary>
    private IEnumerator Coroutine_DeleteLeagueTotalRankingList()
    {
        m_DragPanel_LeagueTotalRanking.RemoveAll();

        yield break;
    }


    /// <summary>
    /// 목록 아이템 갱신 - 전체 랭킹 목록
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void UpdateItem_LeagueTotalRankingList(UIListItem item, int index)
    {
        // Indices past the end of the cached list are ignored, since the list may shrink while
        // rows still exist.
        if (index >= RankingManager.instance.PvpLeagueRankingInfoTotalList.Count)
            return;

        UIItem_TotalRanking rankingItem = item.Target.GetComponent<UIItem_TotalRanking>();
        if (null != rankingItem)
        {
            // 유저정보가 갱신되지 않았을 때만
            if (rankingItem.UserRankingInfo != null)
            {
                if (rankingItem.UserRankingInfo.user_no != RankingManager.instance.PvpLeagueRankingInfoTotalList[index].user_no)
                {
                    rankingItem.UserRankingInfo = RankingManager.instance.PvpLeagueRankingInfoTotalList[index];
                    rankingItem.UpdateUserRankingInfo(true);
                }
            }
            else
            {
                rankingItem.UserRankingInfo = RankingManager.instance.PvpLeagueRankingInfoTotalList[index];
                rankingItem.UpdateUserRankingInfo(true);
            }
        }
    }
    #endregion


    #region LeagueFriendRanking List
    /// <summary>
    /// 코루틴 - 친구 랭킹 목록 리프레쉬
    /// </summary>
    private IEnumerator Coroutine_RefreshLeagueFriendRankingList()
    {
        // 랭킹정보 요청, List Empty일때
        if (RankingManager.instance.PvpLeagueRankingInfoFriendsList.Count == 0)
        {
            yield return StartCoroutine(RankingManager.instance.Coroutine_GetMemberScore(RankingManager.eRankingType.PvpLeague, RankPeriod.WEEK));
            // A failed first fetch stops before the rows are cleared, leaving any old rows in
            // place.
            if (!RankingManager.instance.GetMemberScore_OK)
                yield break;
        }
        // 랭킹정보 버튼으로 갱신
        else
        {
            // The result of this update is not checked, so the rows are rebuilt from whatever the
            // list holds afterwards.
            yield return StartCoroutine(RankingManager.instance.Coroutine_UpdatePvpLeagueMyFriendsRankingInfo());
        }

        yield return StartCoroutine(Coroutine_DeleteLeagueFriendRankingList());
        yield return StartCoroutine(Coroutine_AddLeagueFriendRankingList());
    }


    /// <summary>
    /// 코루틴 - 친구 랭킹 목록 추가
    /// </summary>
    private IEnumerator Coroutine_AddLeagueFriendRankingList()
    {
        bool widgetsAreStatic = m_Panel_LeagueFriendRanking.widgetsAreStatic;
        m_Panel_LeagueFriendRanking.widgetsAreStatic = false;

        yield return StartCoroutine(m_DragPanel_LeagueFriendRanking.Coroutine_Init(RankingManager.instance.PvpLeagueRankingInfoFriendsList.Count,
                                                                                UpdateItem_LeagueFriendRankingList, new WaitForEndOfFrame()));
        while (!m_DragPanel_LeagueFriendRanking.InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        m_DragPanel_LeagueFriendRanking.ResetPosition();
        m_Grid_LeagueFriendRanking.Reposition();
        m_Panel_LeagueFriendRanking.Refresh();
        m_Panel_LeagueFriendRanking.widgetsAreStatic = widgetsAreStatic;
    }


    /// <summary>
    /// 코루틴 - 친구 랭킹 목록 삭제
    /// </summary>
    private IEnumerator Coroutine_DeleteLeagueFriendRankingList()
    {
        m_DragPanel_LeagueFriendRanking.RemoveAll();

        yield break;
    }


    /// <summary>
    /// 목록 아이템 갱신 - 친구 랭킹 목록
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void UpdateItem_LeagueFriendRankingList(UIListItem item, int index)
    {
        // Same reuse rule as the total ranking rows: a row is rebound only when empty or when its
        // user_no changed.
        if (index >= RankingManager.instance.PvpLeagueRankingInfoFriendsList.Count)
            return;

        UIItem_TotalRanking rankingItem = item.Target.GetComponent<UIItem_TotalRanking>();
        if (null != rankingItem)
        {
            // 유저정보가 갱신되지 않았을 때만
            if (rankingItem.UserRankingInfo != null)
            {
                if (rankingItem.UserRankingInfo.user_no != RankingManager.instance.PvpLeagueRankingInfoFriendsList[index].user_no)
                {
                    rankingItem.UserRankingInfo = RankingManager.instance.PvpLeagueRankingInfoFriendsList[index];
                    rankingItem.UpdateUserRankingInfo(false);
                }
            }
            else
            {
                rankingItem.UserRankingInfo = RankingManager.instance.PvpLeagueRankingInfoFriendsList[index];
                rankingItem.UpdateUserRankingInfo(false);
            }
        }
    }
    #endregion


    #region LeagueReward List
    /// <summary>
    /// 코루틴 - 보상 목록 리프레쉬
    /// </summary>
    private IEnumerator Coroutine_RefreshLeagueRewardList()
    {
        // The league reward list is built by RankingManager in a plain call, with no server
        // request, and only when it is empty, so later visits reuse it.
        if (RankingManager.instance.PvpLeagueRankingRewardList.Count == 0)
        {
            RankingManager.instance.CreatePvpLeagueRewardList();
        }

        yield return StartCoroutine(Coroutine_DeleteLeagueRewardList());
        yield return StartCoroutine(Coroutine_AddLeagueRewardList());
    }


    /// <summary>
    /// 코루틴 - 보상 목록 추가
    /// </summary>
    private IEnumerator Coroutine_AddLeagueRewardList()
    {
        bool widgetsAreStatic = m_Panel_LeagueReward.widgetsAreStatic;
        m_Panel_LeagueReward.widgetsAreStatic = false;

        // One row per entry in RankingManager's league reward list.
        yield return StartCoroutine(m_DragPanel_LeagueReward.Coroutine_Init(RankingManager.instance.PvpLeagueRankingRewardList.Count,
                                                                                UpdateItem_LeagueRewardList, new WaitForEndOfFrame()));
        while (!m_DragPanel_LeagueReward.InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        m_DragPanel_LeagueReward.ResetPosition();
        m_Grid_LeagueFriendRanking.Reposition();
        m_Panel_LeagueReward.Refresh();
        m_Panel_LeagueReward.widgetsAreStatic = widgetsAreStatic;
    }


    /// <summary>
    /// 코루틴 - 보상 목록 삭제
    /// </summary>
    private IEnumerator Coroutine_DeleteLeagueRewardList()
    {
        m_DragPanel_LeagueReward.RemoveAll();

        yield break;
    }


    /// <summary>
    /// 목록 아이템 갱신 - 보상 목록
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void UpdateItem_LeagueRewardList(UIListItem item, int index)
    {
        // Indices outside the reward list are ignored.
        if (index >= RankingManager.instance.PvpLeagueRankingRewardList.Count)
            return;

        UIItem_TotalRanking_Reward rewardItem = item.Target.GetComponent<UIItem_TotalRanking_Reward>();
        if (null != rewardItem)
        {
            // 보상정보가 갱신되지 않았을 때만
            if (rewardItem.Rank != (int)RankingManager.instance.PvpLeagueRankingRewardList[index].Index)
            {
                // Entry values are cast to int as they are copied; the medal sprite name and
                // description key are copied as they are.
                rewardItem.Rank = (int)RankingManager.instance.PvpLeagueRankingRewardList[index].Index;
                rewardItem.RankDescKey = RankingManager.instance.PvpLeagueRankingRewardList[index].DescKey;
                rewardItem.RewardCount = (int)RankingManager.instance.PvpLeagueRankingRewardList[index].RewardCount;
                rewardItem.RewardCountDimension = (int)RankingManager.instance.PvpLeagueRankingRewardList[index].RewardCountDimension;
                rewardItem.MedalRank = (int)RankingManager.instance.PvpLeagueRankingRewardList[index].MedalRank;
                rewardItem.MedalName = RankingManager.instance.PvpLeagueRankingRewardList[index].MedalSprite;

                // Called once after all six fields are set, so the row redraws with a complete set
                // of values.
                rewardItem.UpdateInfo(true);
            }
        }
    }

    #endregion

    #endregion


    #region Radio
    //=============================================================================================
    // Radio
    //=============================================================================================

    /// <summary>
    /// 친구 탭
    /// </summary>
    /// <param name="isCheck"></param>
    private void OnRadio_Friend(bool isCheck)
    {
        // Calls with false are ignored, so only the tab being turned on changes the view.
        if (!isCheck)
            return;

        // Every list root is set on each switch, so the previous tab is hidden whatever it was.
        m_FriendList.SetActive(true);
        m_RewardList.SetActive(false);
        m_LimitList.SetActive(false);
        m_LeagueTotalRankingList.SetActive(false);
        m_LeagueFriendRankingList.SetActive(false);
        m_LeagueRewardList.SetActive(false);

        // Each selection rebuilds the friend rows from a fresh snapshot of the friend dictionary.
        StartCoroutine(Coroutine_RefreshFriendList());
    }

    /// <summary>
    /// 주간 보상 탭
    /// </summary>
    /// <param name="isCheck"></param>
    private void OnRadio_Reward(bool isCheck)
    {
        if (!isCheck)
            return;

        m_FriendList.SetActive(false);
        m_RewardList.SetActive(true);
        m_LimitList.SetActive(false);
        m_LeagueTotalRankingList.SetActive(false);
        m_LeagueFriendRankingList.SetActive(false);
        m_LeagueRewardList.SetActive(false);

        // Each selection clears and rebuilds the weekly reward rows from the table.
        StartCoroutine(Coroutine_RefreshRewardList());
    }

    /// <summary>
    /// 제한정보 탭
    /// </summary>
    /// <param name="isCheck"></param>
    private void OnRadio_Limit(bool isCheck)
    {
        if (!isCheck)
            return;

        m_FriendList.SetActive(false);
        m_RewardList.SetActive(false);
        m_LimitList.SetActive(true);
        m_LeagueTotalRankingList.SetActive(false);
        m_LeagueFriendRankingList.SetActive(false);
        m_LeagueRewardList.SetActive(false);

        // Each selection rebuilds the limit rows from m_HeroLimit.
        StartCoroutine(Coroutine_RefreshLimitList());
    }

    /// <summary>
    /// 전체 랭킹 탭
    /// </summary>
    /// <param name="isCheck"></param>
    private void OnRadio_LeagueTotalRanking(bool isCheck)
    {
        if (!isCheck)
            return;

        m_FriendList.SetActive(false);
        m_RewardList.SetActive(false);
        m_LimitList.SetActive(false);
        m_LeagueTotalRankingList.SetActive(true);
        m_LeagueFriendRankingList.SetActive(false);
        m_LeagueRewardList.SetActive(false);

        // The total ranking fetch runs only on the first visit, when the cached list is empty.
        StartCoroutine(Coroutine_RefreshLeagueTotalRankingList());
    }

    /// <summary>
    /// 친구 랭킹 탭
    /// </summary>
    /// <param name="isCheck"></param>
    private void OnRadio_LeagueFriendRanking(bool isCheck)
    {
        if (!isCheck)
            return;

        m_FriendList.SetActive(false);
        m_RewardList.SetActive(false);
        m_LimitList.SetActive(false);
        m_LeagueTotalRankingList.SetActive(false);
        m_LeagueFriendRankingList.SetActive(true);
        m_LeagueRewardList.SetActive(false);

        // On later visits this update path refreshes the friend ranking before the rows are
        // rebuilt.
        StartCoroutine(Coroutine_RefreshLeagueFriendRankingList());
    }

    /// <summary>
    /// 보상 탭
    /// </summary>
    /// <param name="isCheck"></param>
    private void OnRadio_LeagueReward(bool isCheck)
    {
        if (!isCheck)
            return;

        m_FriendList.SetActive(false);
        m_RewardList.SetActive(false);
        m_LimitList.SetActive(false);
        m_LeagueTotalRankingList.SetActive(false);
        m_LeagueFriendRankingList.SetActive(false);
        m_LeagueRewardList.SetActive(true);

        // The reward list is created locally the first time and reused afterwards.
        StartCoroutine(Coroutine_RefreshLeagueRewardList());
    }

    /// <summary>
    /// 보상 리스트의 버튼을 활성화, 비활성화
    /// </summary>
    /// <param name="isActive"></param>
    public void RewardButtonActive(bool isActive)
    {
        int count = m_DragPanel_Reward.GetItemCount();
        for (int i = 0; i < count; i++)
        {
            UIListItem listItem = m_DragPanel_Reward.GetItem(i);
            if (listItem == null)
                continue;

            UIItem_ArenaNet_Reward rewardItem = listItem.Target.GetComponent<UIItem_ArenaNet_Reward>();
            if (rewardItem != null)
                rewardItem.RewardButtonActive(isActive);
        }
    }

    /// <summary>
    /// 보상 버튼 눌름.
    /// </summary>
    void OnClick_GetReward()
    {
        // TryLock returning false means input is already locked, so taps closer together than the
        // 0.4 second window are dropped.
        if (UITouchBlocker.TryLock(0.4f) == false) return; // 중복입력 방지

        // 보상 받기!
        StartCoroutine(RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C(RankingManager.eRankingType.PvpLeague, Button_GetReward));
    }

    /// <summary>
    /// Arena Net 상점 버튼 눌름
    /// </summary>
    void OnClick_ArenaNetShop()
    {
		// Uses the same 0.4 second input lock as the claim button.
		if( UITouchBlocker.TryLock ( 0.4f ) == false ) return; // 중복입력 방지

        // The shop flag is set on the state receiver first, and OnCloseArenaNet is called after
        // it, before the store panel opens.
        RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaNetOpen = true;	// 아레나넷 - 상점으로 이동했는지 여부
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArenaNet();        // 닫기전 보상 리스트의 버튼 활성화 처리

        // The store opens with its eDimension tab already selected, so the player lands on that
        // tab directly.
        var panelStore = PanelRoot.Show<UIPanel_Store>();
        panelStore.CurrentTabState = UIPanel_Store.eTabState.eDimension;		// 주화 탭으로 이동.
    }

    #endregion
}
