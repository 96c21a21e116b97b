/*
 * A reward table row. Setting Reward copies the rank index, rank text and reward text into labels.
 * It also passes the reward type string to the reward item, which shows the icon whose field name
 * matches.
 */
using UnityEngine;

public class UIItem_TotalBattle_Reward : cUIScrollListBase {
    [SerializeField] UILabel m_Label_Rank = null;
    [SerializeField] UILabel m_Label_RankDesc = null;
    [SerializeField]UIItem_TotalBattleRewardItem m_Reward = null;
    [SerializeField] UILabel m_Label_Reward_Count = null;

    private Record_TotalBattle_Reward m_Record_Reward;
    public Record_TotalBattle_Reward Reward { set { m_Record_Reward = value; UpdateInfo();  } }

    public override void OnDestroy() {
        base.OnDestroy();
        m_Label_Rank = null;
        m_Label_RankDesc = null;
        m_Reward = null;
        m_Label_Reward_Count = null;
        m_Record_Reward = null;
    }

    void UpdateInfo() {
        // The setter does not check for null, so a null record fails here.
        m_Label_Rank.text = m_Record_Reward.Index.Value.ToString();
        m_Label_RankDesc.text = m_Record_Reward.RankDesc;
        m_Label_Reward_Count.text = m_Record_Reward.RewardDesc;
        m_Reward.RewardType = m_Record_Reward.RewardType;
    }
}
