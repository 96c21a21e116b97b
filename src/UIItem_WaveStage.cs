/*
 * Shows one wave stage entry and starts the wave flow from it. Assigning WaveStageInfo only stores
 * the value, so UpdateStageInfo must be called afterwards to draw it. Joining with zero supporters
 * first asks for confirmation, and onWaveStart runs only on yes. With supporters, the wave starts
 * directly.
 */
using UnityEngine;

public class UIItem_WaveStage : cUIScrollListBase {

    [SerializeField]
    UITextureFromAssetBundle m_MapImage;
    public UILabel Label_Name;
    public UILabel Label_Reward_Title;
    public UILabel Label_RewardInfo;

    private WaveStageInfo m_StageInfo;
    public WaveStageInfo WaveStageInfo
    {
        get { return m_StageInfo; }
        set
        {
            m_StageInfo = value;
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        m_MapImage = null;
        Label_Name = null;
        Label_Reward_Title = null;
        Label_RewardInfo = null;
        m_StageInfo = null;
    }

    public void UpdateStageInfo()
    {
        // Requires m_StageInfo to be set first; this method does not check for null.
        m_MapImage.spriteName = m_StageInfo.SpriteFarmeName;

        Label_Name.text = m_StageInfo.strStageName;
        Label_Reward_Title.text = LocaleString.Find("Wave.Reward_Title");
        Label_RewardInfo.text = m_StageInfo.RewardInfo;
    }

    public void OnClick_Join()
    {
        if (!UITouchBlocker.TryLock(0.4f)) return;

        if (Player_Info.instance.GetModeSupportersCount() == 0)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Wave.NoSupporters"), onWaveStart, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
        {
            onWaveStart();
        }
         
    }

    /// <summary>
    /// Shows the buff shop panel in wave mode, then passes it this stage's map index. Get runs
    /// after Show, so it reaches the panel that was just shown.
    /// </summary>
    void onWaveStart()
    {
        PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_Wave;
        PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = m_StageInfo.MapIndex;
    }
}
