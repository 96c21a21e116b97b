/*
 * Shows one total battle stage's details: the stage's top ranker, the player's season rank and
 * points, the player's points on this stage, and its two rewards, plus a ready button gated by
 * stage progress. Nothing is drawn until a caller assigns StageInfo, whose setter runs UpdateInfo.
 * The ready button hides this panel and opens team setting through
 * UIEventReceiver_SelectCharState.
 */
using UnityEngine;  
using System;  

[UIPanelPrefab("Prefabs/UI/TotalBattle/Panel_TotalBattleStageDetail", "Anchor_Center")]
public class UIPanel_TotalBattleStageDetail : MonoBehaviour  
{  
    private TotalBattle_StageInfo m_StageInfo;  

    [SerializeField] private UILabel m_Label_TopRank;  
    [SerializeField] private UILabel m_Label_TopRankerName;  
    [SerializeField] private UILabel m_Label_TopRankerPoint;  
    [SerializeField] private UILabel m_Label_MyRank;  
    [SerializeField] private UILabel m_Label_MyRankPoint;  
    [SerializeField] private UILabel m_Label_MyStageRankPoint;  

    [SerializeField] private UILabel m_Label_Title;  
    [SerializeField] private UIItem_TotalBattleRewardItem m_Reward;  
    [SerializeField] private UILabel m_Label_Reward;  
    [SerializeField] private UIItem_TotalBattleRewardItem m_RepeatReward;  
    [SerializeField] private UILabel m_Label_RepeatReward;  

    [SerializeField] private UIButton m_Button_Ready;  

    /// <summary>
    /// Write-only; assigning null stores it but skips UpdateInfo, so labels keep their previous
    /// text.
    /// </summary>
    public TotalBattle_StageInfo StageInfo  
    {  
        set {  
            m_StageInfo = value;  
            if (m_StageInfo != null)  
                UpdateInfo();  
        }  
    }  

    void Awake()  
    {  
        PanelRoot.Register<UIPanel_TotalBattleStageDetail>(this, null);  
        UndoRoot.StackCommand(this, OnClose, false);  
    }  

    void OnDestroy()  
    {  
        m_StageInfo = null;  

        m_Label_TopRank = null;  
        m_Label_TopRankerName = null;  
        m_Label_TopRankerPoint = null;  
        m_Label_MyRank = null;  
        m_Label_MyRankPoint = null;  
        m_Label_MyStageRankPoint = null;  

        m_Label_Title = null;  
        m_Reward = null;  
        m_Label_Reward = null;  
        m_RepeatReward = null;  
        m_Label_RepeatReward = null;  

        m_Button_Ready = null;  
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

    void OnClick_BattleReady()  
    {  
        if (!UITouchBlocker.TryLock(0.4f)) return;  
        PanelRoot.Hide(this);  
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTotalBattleTeamSetting();  
    }  

    void UpdateInfo()  
    {  
        m_Label_Title.text = string.Format(LocaleString.Find("TotalBattle.TotalBattleStageNo"), m_StageInfo.Index);  
        m_Label_TopRank.text = string.Format(LocaleString.Find("TotalBattle.StageRanking"), m_StageInfo.Index);  
        // Stage Index is cast to int for every manager lookup; with no top ranker both top ranker
        // labels are cleared.
        stage_ranking_info stageRankingInfo = TotalBattleManager.instance.FindStageTopRankUser((int)m_StageInfo.Index);  
        if (stageRankingInfo != null) {  
            m_Label_TopRankerName.text = string.Format(LocaleString.Find("TotalBattle.StageTopRankerName"), stageRankingInfo.nick_name);  
            m_Label_TopRankerPoint.text = string.Format(LocaleString.Find("TotalBattle.RankScore"), stageRankingInfo.score);  
        }  
        else {  
            m_Label_TopRankerName.text = string.Empty;  
            m_Label_TopRankerPoint.text = string.Empty;  
        }  

        m_Label_MyRank.text = string.Format(LocaleString.Find("TotalBattle.MyTotalRank"), TotalBattleManager.instance.SeasonMyRankingInfo.user_Ranking);  
        m_Label_MyRankPoint.text = string.Format(LocaleString.Find("TotalBattle.MyTotalRankPoint"), TotalBattleManager.instance.SeasonMyRankingInfo.user_RankingPoint);  
        m_Label_MyStageRankPoint.text = string.Format(LocaleString.Find("TotalBattle.MyStageRankPoint"), TotalBattleManager.instance.GetMyStageRankPoint((int)m_StageInfo.Index));  

        // Rewards must hold at least two entries: index 0 fills the reward slot and index 1 the
        // repeat reward slot.
        m_Reward.RewardType = m_StageInfo.Rewards[0].RewardType;  
        m_Label_Reward.text = m_StageInfo.Rewards[0].RewardName;  
        m_RepeatReward.RewardType = m_StageInfo.Rewards[1].RewardType;  
        m_Label_RepeatReward.text = m_StageInfo.Rewards[1].RewardName;  

        m_Button_Ready.isEnabled = IsStageButtonEnable();  
    }  

    /// <summary>
    /// Stage 1 is always open; any other stage is open when the player has points on it or on the
    /// stage before it. Stage 3 with 0 points there and 120 on stage 2 is enabled; with 0 on both
    /// it is disabled.
    /// </summary>
    bool IsStageButtonEnable()  
    {  
        if ((int)m_StageInfo.Index == 1)  
            return true;  

        int myStageRankPoint = TotalBattleManager.instance.GetMyStageRankPoint((int)m_StageInfo.Index);  
        if (myStageRankPoint > 0)  
            return true;  

        int prevMyStageRankPoint = TotalBattleManager.instance.GetMyStageRankPoint((int)m_StageInfo.Index - 1);  
        if (prevMyStageRankPoint > 0)  
            return true;  

        return false;  
    }  
}
