/*
 * Popup with two tabs, vote ranking and ranking rewards, each shown in its own draggable list.
 * Opening it fetches ranking data through HallOfHeroesManager when the manager flags a refresh. It
 * then requests vote and image info for every listed user, sorts the entries by rank and builds
 * the ranking list. The reward tab fills its list from the reward table. CheckBox swaps the tab
 * sprites and the active list, and button handlers return early when UITouchBlocker.TryLock fails.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameStructs;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/HallofHeroes/Panel_VoteRanking", "Anchor_Center")]
public class UIPanel_VoteRanking : MonoBehaviour 
{
    public UILabel Label_EndTime;
    public UILabel Label_RemainTime;

    // 전체 랭킹
    public GameObject VoteRankingList;
    public UIPanel Panel_VoteRankingList;
    public UIDraggablePanel2 DragPanel_VoteRankingList;
    public UIGrid Grid_VoteRankingList;

    // 보상
    public GameObject VoteRewardList;
    public UIPanel Panel_VoteRewardList;
    public UIDraggablePanel2 DragPanel_VoteRewardList;
    public UIGrid Grid_VoteRewardList;
    public UIButton Button_GetReward;

    public UIItem_TotalRanking MyVoteRanking;

    // 탭메뉴 체크박스
    public UISprite Sprite_VoteTotalRank;
    public UISprite Sprite_VoteReward;

    // 팝업창 제목
    public UILabel Label_Title;
    public UISprite Sprite_Title_Right;


    /// <summary>
    /// Ranking entries copied from the manager's current ranker list and sorted by user_Ranking.
    /// The item callbacks index into this list.
    /// </summary>
    List<UserRankingInfo_Total> m_VoteUserInfoList = null;

    /// <summary>
    /// User numbers sent with the vote and image request. The list is cleared on each refresh so
    /// earlier numbers are not sent again.
    /// </summary>
    List<long> request_user_no = new List<long>();

    void Awake()
    {
        PanelRoot.Register<UIPanel_VoteRanking>(this);
        UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(OnClose));
    }

    void Start()
    {
        // Places the right title sprite at the label's x plus its scaled width plus 27. For
        // example, x 10, scale 20 and relative width 5 give 10 + 100 + 27 = 137.
        Sprite_Title_Right.transform.localPosition = new Vector3(Label_Title.transform.localPosition.x + (Label_Title.transform.localScale.x * Label_Title.relativeSize.x) + 27, Sprite_Title_Right.transform.localPosition.y, Sprite_Title_Right.transform.localPosition.z);

        Label_EndTime.text = HallOfHeroesManager.instance.EndTimeStr;
        Label_RemainTime.text = HallOfHeroesManager.instance.RemainTimeStr;

        StartCoroutine(Coroutine_RefreshVoteRankingList());
    }

    void OnClose()
    {
        PanelRoot.Hide<UIPanel_VoteRanking>();
    }

    void OnDestroy()
    {
        Label_EndTime = null;
        Label_RemainTime = null;
        VoteRankingList = null;
        Panel_VoteRankingList = null;
        DragPanel_VoteRankingList = null;
        Grid_VoteRankingList = null;
        VoteRewardList = null;
        Panel_VoteRewardList = null;
        DragPanel_VoteRewardList = null;
        Grid_VoteRewardList = null;
        Button_GetReward = null;
        MyVoteRanking = null;
        Sprite_VoteTotalRank = null;
        Sprite_VoteReward = null;
        Label_Title = null;
        Sprite_Title_Right = null;
    }

    void OnClick_Close()
    {
        // A false result from TryLock drops this tap.
        if (UITouchBlocker.TryLock(0.4f) == false)
        {
            return;
        }
        OnClose();
    }

    void OnClick_GetReward()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
        {
            return;
        }
    }

    // 전체랭킹 누르면
    void OnClick_VoteTotalRanking()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
        {
            return;
        }

        // Tapping the ranking tab while its list is already active does nothing, so the list is
        // not rebuilt.
        if (VoteRankingList.activeSelf == true)
        {
            return;
        }

        StartCoroutine(Coroutine_RefreshVoteRankingList());
    }

    /// <summary>
    /// Ascending by user_Ranking, so rank 1 comes first.
    /// </summary>
    int SortCompare(UserRankingInfo_Total lhs, UserRankingInfo_Total rhs)
    {
        return (lhs.user_Ranking.CompareTo(rhs.user_Ranking));
    }

    IEnumerator Coroutine_RefreshVoteRankingList()
    {
        // The manager is asked for ranking data only when IsNeedRefreshVoteRanking is true;
        // otherwise its current ranker list is used as it is.
        if (HallOfHeroesManager.instance.IsNeedRefreshVoteRanking == true)
        {
            // The locker's scope spans the awaited request, because using disposes it only when
            // the block is left after the coroutine ends.
            using (new UISyncLoadingLocker())
            {
                // 랭킹정보 요청
                yield return StartCoroutine(HallOfHeroesManager.instance.Coroutine_P_HALL_OF_HERO_RANK_INFO_R());
            }
        }       

        // Old items are removed before CheckBox activates the ranking list and before the new
        // entries are read.
        yield return StartCoroutine(Coroutine_DeleteTotalRankingList());

        CheckBox(true);

        // 요청이 완료된 정보로 랭킹 리스트를 만들어준다.
        m_VoteUserInfoList = new List<UserRankingInfo_Total>(HallOfHeroesManager.instance.CurrentRankerInfoList.Values);         

        // 내 랭킹
        if (HallOfHeroesManager.instance.SeasonMyRankingInfo != null)
        {
            // The own-rank row is set up only when the manager has season ranking info, and is
            // left untouched otherwise.
            MyVoteRanking.UseNewImage = true;
            MyVoteRanking.gameObject.SetActive(true);
            MyVoteRanking.UserRankingInfo = HallOfHeroesManager.instance.SeasonMyRankingInfo;
        }

        // 투표 정보 요청
        request_user_no.Clear();
        for (int i = 0; i < m_VoteUserInfoList.Count; i++)
        {
            request_user_no.Add(m_VoteUserInfoList[i].user_no);
        }

        using (new UISyncLoadingLocker())
        {
            yield return StartCoroutine(HallOfHeroesManager.instance.Coroutine_P_HALL_OF_HERO_VOTE_AND_IMG_INFO_R(request_user_no.ToArray()));
        }

        // Sorting comes after the request, so request_user_no keeps the manager's original order.
        m_VoteUserInfoList.Sort(SortCompare);

        yield return StartCoroutine(Coroutine_AddTotalRankingList());
    }

    #region Total Ranking List
    IEnumerator Coroutine_DeleteTotalRankingList()
    {
        DragPanel_VoteRankingList.RemoveAll();

        yield break;
    }

    IEnumerator Coroutine_AddTotalRankingList()
    {
        // widgetsAreStatic is switched off while items are created and positioned, then restored
        // to its earlier value at the end.
        bool widgetsAreStatic = Panel_VoteRankingList.widgetsAreStatic;
        Panel_VoteRankingList.widgetsAreStatic = false;

        #region Add Item Pcokets

        // Coroutine_Init receives the entry count and UpdateItem_VoteRankingList, which fills each
        // item by its index.
        yield return StartCoroutine(DragPanel_VoteRankingList.Coroutine_Init(m_VoteUserInfoList.Count, UpdateItem_VoteRankingList, new WaitForEndOfFrame()));

        // Keeps waiting one frame at a time until the drag panel reports InitComplete.
        while (DragPanel_VoteRankingList.InitComplete == false)
        {
            yield return new WaitForEndOfFrame();
        }

        DragPanel_VoteRankingList.ResetPosition();

        Grid_VoteRankingList.Reposition();
        Panel_VoteRankingList.Refresh();

        Panel_VoteRankingList.widgetsAreStatic = widgetsAreStatic;

        #endregion
    }

    void UpdateItem_VoteRankingList(UIListItem item, int index)
    {
        // Indices past the end of the list are ignored, and such an item keeps its current
        // content.
        if (index >= m_VoteUserInfoList.Count)
        {
            return;
        }

        UIItem_TotalRanking totalRanking = item.Target.GetComponent<UIItem_TotalRanking>();
        if (null != totalRanking)
        {
            totalRanking.UseNewImage = true;
            // UserRankingInfo is reassigned only when it is empty or holds a different user, so an
            // item already showing this user is left alone.
            if (totalRanking.UserRankingInfo != null)
            {
                if (totalRanking.UserRankingInfo.user_no != m_VoteUserInfoList[index].user_no)
                {
                    totalRanking.UserRankingInfo = m_VoteUserInfoList[index];
                }
            }
            else
            {
                totalRanking.UserRankingInfo = m_VoteUserInfoList[index];
            }
        }
    }

    #endregion

    void OnClick_RankingReward()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
        {
            return;
        }

        if (VoteRewardList.activeSelf == true)
        {
            return;
        }

        StartCoroutine(Coroutine_RefreshRewardList());
    }

    IEnumerator Coroutine_RefreshRewardList()
    {
        yield return StartCoroutine(Coroutine_DeleteRewardList());

        CheckBox(false);

        yield return StartCoroutine(Coroutine_AddRewardList());
    }

    #region VoteReward List
    IEnumerator Coroutine_DeleteRewardList()
    {
        DragPanel_VoteRewardList.RemoveAll();

        yield break;
    }

    IEnumerator Coroutine_AddRewardList()
    {
        bool widgetsAreStatic = Panel_VoteRewardList.widgetsAreStatic;
        Panel_VoteRewardList.widgetsAreStatic = false;

        // The reward list gets one item per record in Table_VoteRanking_Reward.
        TableBase rewardTable = GameDatabase.FindTable("Table_VoteRanking_Reward");

        #region Add Item Pcokets

        yield return StartCoroutine(DragPanel_VoteRewardList.Coroutine_Init(rewardTable.Values.Count, UpdateItem_VoteRanking_RewardList, new WaitForEndOfFrame()));

        while (DragPanel_VoteRewardList.InitComplete == false)
        {
            yield return new WaitForEndOfFrame();
        }

        DragPanel_VoteRewardList.ResetPosition();

        Grid_VoteRewardList.Reposition();
        Panel_VoteRewardList.Refresh();

        Panel_VoteRewardList.widgetsAreStatic = widgetsAreStatic;

        #endregion
    }

    void UpdateItem_VoteRanking_RewardList(UIListItem item, int index)
    {
        UIItem_VoteRanking_Reward voteReward = item.Target.GetComponent<UIItem_VoteRanking_Reward>();

        if (voteReward == null)
        {
            return;
        }

        // Records are looked up by the key index + 1, so item 0 shows key 1. A missing key leaves
        // the item unchanged.
        Record_VoteRanking_Reward record = GameDatabase.FindRecord("Table_VoteRanking_Reward", index + 1) as Record_VoteRanking_Reward;

        if (record == null)
        {
            return;
        }

        voteReward.VoteReward = record;
    }
    #endregion

    // 체크박스
    void CheckBox(bool IsTotalRanking)
    {
        // The selected tab gets the active sprite and color_latte, and the other tab gets the
        // disabled sprite and color_soba.
        if (IsTotalRanking == true)
        {
            Sprite_VoteTotalRank.spriteName = "tab_activation";
            Sprite_VoteTotalRank.color = ColorPackage.color_latte;
            Sprite_VoteReward.spriteName = "tab_disable";
            Sprite_VoteReward.color = ColorPackage.color_soba;
        }
        else if (IsTotalRanking == false)
        {
            Sprite_VoteTotalRank.spriteName = "tab_disable";
            Sprite_VoteTotalRank.color = ColorPackage.color_soba;
            Sprite_VoteReward.spriteName = "tab_activation";
            Sprite_VoteReward.color = ColorPackage.color_latte;
        }

        // After this call exactly one list object is active, which is the state the tab handlers'
        // activeSelf checks read.
        VoteRankingList.SetActive(IsTotalRanking);
        VoteRewardList.SetActive(!IsTotalRanking);
    }
}
