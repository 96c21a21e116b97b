/*
 * Shows the total battle season ranking and its reward table on two radio tabs, and lets the
 * player claim the previous season's reward. Start sets the claim button and the end and remaining
 * time labels once from TotalBattleManager. Each radio handler activates its own list GameObject
 * and rebuilds that list: rankings come from RankingManager's TotalBattleRankingInfoTotalList, the
 * player's own row from TotalBattleManager.SeasonMyRankingInfo, and rewards from the
 * "Table_TotalBattle_Reward" table. Both lists follow the same order of steps: clear the drag
 * panel, init it with a row count and a fill callback, wait for InitComplete, then reset position,
 * reposition the grid and refresh the panel.
 */
using UnityEngine;  
using System;  
using System.Collections.Generic;  

[UIPanelPrefab("Prefabs/UI/TotalBattle/Panel_TotalBattleRanking", "Anchor_Center")]
public class UIPanel_TotalBattleRanking : MonoBehaviour  
{  
    [SerializeField] private UILabel m_Label_EndTime;  
    [SerializeField] private UILabel m_Label_RemainTime;  
    [SerializeField] private UIItem_TotalRanking MyRanking;  

    [SerializeField] private GameObject m_TotalRankingList;  
    [SerializeField] private UIPanel m_Panel_TotalRankingList;  
    [SerializeField] private UIDraggablePanel2 m_DragPanel_TotalRankingList;  
    [SerializeField] private UIGrid m_Grid_TotalRankingList;  

    [SerializeField] private GameObject m_RewardList;  
    [SerializeField] private UIPanel m_Panel_RewardList;  
    [SerializeField] private UIDraggablePanel2 m_DragPanel_RewardList;  
    [SerializeField] private UIGrid m_Grid_RewardList;  

    [SerializeField] private UIButton m_Button_GetReward;  

    void Awake()  
    {  
        PanelRoot.Register<UIPanel_TotalBattleRanking>(this, null);  
        UndoRoot.StackCommand(this, OnClose, false);  
    }  

    void Start()  
    {  
        // Any nonzero CanPrevSeasonReward enables the claim button; only 0 disables it.
        m_Button_GetReward.isEnabled = (TotalBattleManager.instance.CanPrevSeasonReward == 0) ? false : true;  
        m_Label_EndTime.text = TotalBattleManager.instance.EndTimeStr;  
        // Time labels are set once here and are not refreshed while the panel stays open.
        m_Label_RemainTime.text = TotalBattleManager.instance.RemainTimeStr;  
    }  

    void OnDestroy()  
    {  
        m_Label_EndTime = null;  
        m_Label_RemainTime = null;  
        MyRanking = null;  

        m_TotalRankingList = null;  
        m_Panel_TotalRankingList = null;  
        m_DragPanel_TotalRankingList = null;  
        m_Grid_TotalRankingList = null;  

        m_RewardList = null;  
        m_Panel_RewardList = null;  
        m_DragPanel_RewardList = null;  
        m_Grid_RewardList = null;  
        m_Button_GetReward = null;  
    }  

    void OnClose()  
    {  
        PanelRoot.Hide(this);  
    }  


    void OnClick_Close()  
    {  
        if (!UITouchBlocker.TryLock(0.4f)) return;  
        OnClose();  
    }  

    void OnClick_GetReward()  
    {  
        if (!UITouchBlocker.TryLock(0.4f)) return;  
        // The button is handed to RankingManager's coroutine together with the ranking type; this
        // panel doesn't change its state after the click.
        StartCoroutine(RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C(  
            RankingManager.eRankingType.TotalBattle, m_Button_GetReward));  
    }  

    void OnRadio_TotalRanking(bool isActive)  
    {  
        // Radio handlers also fire for the tab being switched off; only the newly active tab acts,
        // and each activation rebuilds its list from scratch.
        if (!isActive)  
            return;  

        m_TotalRankingList.SetActive(true);  
        m_RewardList.SetActive(false);  

        StartCoroutine(Coroutine_RefreshTotalRankingList());  
    }  

    void OnRadio_RankingReward(bool isActive)  
    {  
        if (!isActive)  
            return;  

        m_TotalRankingList.SetActive(false);  
        m_RewardList.SetActive(true);  

        StartCoroutine(Coroutine_RefreshRewardList());  
    }  

    System.Collections.IEnumerator Coroutine_RefreshTotalRankingList()  
    {  
        // The player's own row is filled only when season info exists; otherwise MyRanking keeps
        // whatever active state it already had.
        if (TotalBattleManager.instance.SeasonMyRankingInfo != null) {  
            MyRanking.gameObject.SetActive(true);  
            MyRanking.UserRankingInfo = TotalBattleManager.instance.SeasonMyRankingInfo;  
        }  

        yield return StartCoroutine(Coroutine_DeleteTotalRankingList());  
        yield return StartCoroutine(Coroutine_AddTotalRankingList());  
    }  

    System.Collections.IEnumerator Coroutine_AddTotalRankingList()  
    {  
        // Static widgets are switched off during the build so the new rows are tracked, then
        // restored.
        bool widgetsAreStatic = m_Panel_TotalRankingList.widgetsAreStatic;  
        m_Panel_TotalRankingList.widgetsAreStatic = false;  

        // The row count is read once at init, so entries added to the list later don't get rows
        // until the next rebuild.
        yield return StartCoroutine(m_DragPanel_TotalRankingList.Coroutine_Init(RankingManager.instance.TotalBattleRankingInfoTotalList.Count,  
            UpdateItem_TotalRankingList, new WaitForEndOfFrame()));  

        while (!m_DragPanel_TotalRankingList.InitComplete) {  
            yield return new WaitForEndOfFrame();  
        }  

        m_DragPanel_TotalRankingList.ResetPosition();  
        m_Grid_TotalRankingList.Reposition();  
        m_Panel_TotalRankingList.Refresh();  
        m_Panel_TotalRankingList.widgetsAreStatic = widgetsAreStatic;  
        yield break;  
    }  

    System.Collections.IEnumerator Coroutine_DeleteTotalRankingList()  
    {  
        m_DragPanel_TotalRankingList.RemoveAll();  
        yield break;  
    }  

    void UpdateItem_TotalRankingList(UIListItem item, int index)  
    {  
        // Guards against indexes past the current list length, which leaves such a row unchanged.
        if (index >= RankingManager.instance.TotalBattleRankingInfoTotalList.Count)  
            return;  

        UIItem_TotalRanking uiTotalRankingItem = item.Target.GetComponent<UIItem_TotalRanking>();  
        if (null != uiTotalRankingItem) {  
            // A row already showing the same user_no is not redrawn; a recycled row showing
            // another user is reassigned. For example, a row showing user 42 asked for an index
            // whose entry is user 42 is left as is.
            if (uiTotalRankingItem.UserRankingInfo != null) {  
                if (uiTotalRankingItem.UserRankingInfo.user_no != RankingManager.instance.TotalBattleRankingInfoTotalList[index].user_no) {  
                    uiTotalRankingItem.UserRankingInfo = RankingManager.instance.TotalBattleRankingInfoTotalList[index];  
                    uiTotalRankingItem.UpdateUserRankingInfo(false);  
                }  
            }  
            else {  
                uiTotalRankingItem.UserRankingInfo = RankingManager.instance.TotalBattleRankingInfoTotalList[index];  
                uiTotalRankingItem.UpdateUserRankingInfo(false);  
            }  
        }  
    }  

    /// <summary>
    /// Same delete-then-add order as the ranking list, so a tab switch never stacks old reward
    /// rows.
    /// </summary>
    System.Collections.IEnumerator Coroutine_RefreshRewardList()  
    {  
        yield return StartCoroutine(Coroutine_DeleteRewardList());  
        yield return StartCoroutine(Coroutine_AddRewardList());  
    }  

    System.Collections.IEnumerator Coroutine_AddRewardList()  
    {  
        bool widgetsAreStatic = m_Panel_RewardList.widgetsAreStatic;  
        m_Panel_RewardList.widgetsAreStatic = false;  

        // One row per value in the reward table.
        GameKernel.TableBase rewardTable = GameKernel.GameDatabase.FindTable("Table_TotalBattle_Reward");  
        yield return StartCoroutine(m_DragPanel_RewardList.Coroutine_Init(rewardTable.Values.Count,  
            UpdateItem_RewardList, new WaitForEndOfFrame()));  

        while (!m_DragPanel_RewardList.InitComplete) {  
            yield return new WaitForEndOfFrame();  
        }  

        m_DragPanel_RewardList.ResetPosition();  
        m_Grid_RewardList.Reposition();  
        m_Panel_RewardList.Refresh();  
        m_Panel_RewardList.widgetsAreStatic = widgetsAreStatic;  
        yield break;  
    }  

    System.Collections.IEnumerator Coroutine_DeleteRewardList()  
    {  
        m_DragPanel_RewardList.RemoveAll();  
        yield break;  
    }  

    void UpdateItem_RewardList(UIListItem item, int index)  
    {  
        UIItem_TotalBattle_Reward uiRewardItem = item.Target.GetComponent<UIItem_TotalBattle_Reward>();  
        if (uiRewardItem == null)  
            return;  

        // Records are looked up by key index + 1, so row 0 shows record 1; with 5 records keyed 1
        // to 5 the rows map one-to-one, while a missing key leaves that row unset.
        Record_TotalBattle_Reward reward = GameKernel.GameDatabase.FindRecord("Table_TotalBattle_Reward", index + 1) as Record_TotalBattle_Reward;  
        if (reward == null)  
            return;  

        uiRewardItem.Reward = reward;  
    }  
}
