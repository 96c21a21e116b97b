/*
 * Shows one weekly arena reward row: the win count needed, an icon chosen by reward type, the
 * amount, and a claim button whose visibility, enabled state and caption follow from the player's
 * win count and claimed win count. Setting Reward redraws the row at once. OnClick_Reward rechecks
 * the reach and claimed thresholds before starting the claim coroutine with the row's WinCount,
 * and RewardButtonActive can toggle the button afterwards, but only for a reached, unclaimed row.
 */
using UnityEngine;

public class UIItem_ArenaNet_Reward : cUIScrollListBase
{
    [SerializeField]
    private UILabel m_Lable_WinCount;
    [SerializeField]
    private UISprite m_Sprite_Gem;
    [SerializeField]
    private UISprite m_Sprite_Honor;
    [SerializeField]
    private UISprite m_Sprite_Hero;
    [SerializeField]
    private UILabel m_Label_RewardCount;
    [SerializeField]
    private UIButton m_Button_Reward;
    [SerializeField]
    private UILabel m_Label_RewardButton;

    private Record_ArenaNetWeeklyReward m_Reward;
    public Record_ArenaNetWeeklyReward Reward
    {
        set
        {
            m_Reward = value;
            // UpdateInfo reads m_Reward without a null check, so assigning null throws during this
            // redraw.
            UpdateInfo();
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        m_Lable_WinCount = null;
        m_Sprite_Gem = null;
        m_Sprite_Honor = null;
        m_Sprite_Hero = null;
        m_Label_RewardCount = null;
        m_Button_Reward = null;
        m_Label_RewardButton = null;
	
	    m_Reward = null;
    }

    public void UpdateInfo()
    {
        m_Lable_WinCount.text = string.Format(LocaleString.Find("Arena.Net.WinCount"), m_Reward.WinCount);

        // At most one icon is shown: the one whose enum value matches RewardType. Any other value
        // hides all three.
        m_Sprite_Gem.gameObject.SetActive(m_Reward.RewardType == (byte)eARENANET_REWARD_TYPE.E_AN_RTYPE_GEM);
        m_Sprite_Honor.gameObject.SetActive(m_Reward.RewardType == (byte)eARENANET_REWARD_TYPE.E_AN_RTYPE_TOKEN);
        m_Sprite_Hero.gameObject.SetActive(m_Reward.RewardType == (byte)eARENANET_REWARD_TYPE.E_AN_RTYPE_HERO);

        // A hero reward shows a fixed localized text in place of an "xN" count.
        if (m_Reward.RewardType == ((byte)eARENANET_REWARD_TYPE.E_AN_RTYPE_HERO))
        {
            m_Label_RewardCount.text = LocaleString.Find("Mail.Gacha.Hero.6");
        }
        else
        {
            m_Label_RewardCount.text = string.Format("x{0}", m_Reward.RewardCount);
        }

        // There are three button states. Wins below WinCount hide the button. A claimed count at
        // or above WinCount shows it disabled with the complete caption. Otherwise it shows the
        // receive caption and is enabled only when the arena panel is not ready and the previous
        // row is claimed. Example: 12 wins, claimed 5, this row 10, previous row 5 gives 5 > 5
        // false, so the button is enabled.
        if (Player_Info.instance.Pvp_win_cnt >= m_Reward.WinCount)
        {
            m_Button_Reward.gameObject.SetActive(true);

            if (Player_Info.instance.Pvp_reward_win_cnt >= m_Reward.WinCount)
            {
                m_Button_Reward.isEnabled = false;
                m_Label_RewardButton.text = LocaleString.Find("Arena.Net.Reward.Complete");
            }
            else
            {
                // While the arena panel reports IsReady, claiming is blocked whatever the row
                // order.
                if (PanelRoot.Get<UIPanel_BattleArenaNet>().IsReady)
                {
                    m_Button_Reward.isEnabled = false;
                }
                else
                {
                    // Looks up the previous row by Index - 1; when that record's WinCount is above the
                    // claimed count, this row is disabled. For example, claimed 3, this row 10,
                    // previous row 5: 5 > 3 disables it.
                    Record_ArenaNetWeeklyReward prev = GameKernel.GameDatabase.FindRecord("Table_Arena_Net_WeeklyReward", m_Reward.Index - 1) as Record_ArenaNetWeeklyReward;

                    // The first row has no previous record, so it is enabled whenever it is reached and
                    // unclaimed.
                    if (prev == null)
                    {
                        m_Button_Reward.isEnabled = true;
                    }
                    else if (prev.WinCount > Player_Info.instance.Pvp_reward_win_cnt)
                    {
                        m_Button_Reward.isEnabled = false;
                    }
                    else
                    {
                        m_Button_Reward.isEnabled = true;
                    }
                }
                m_Label_RewardButton.text = LocaleString.Find("Arena.Net.Reward.Recv");
            }
        }
        else
        {
            m_Button_Reward.gameObject.SetActive(false);
        }
    }

    public void OnClick_Reward()
    {
        // When TryLock fails, the tap is ignored; UIItem_HeroLimit guards its click with the same
        // 0.4f lock.
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }

        // These two checks repeat UpdateInfo's reach and claimed tests, so a tap on an unreached
        // or already claimed row sends no request.
        if (Player_Info.instance.Pvp_win_cnt < m_Reward.WinCount)
        {
            return;
        }

        if (Player_Info.instance.Pvp_reward_win_cnt >= m_Reward.WinCount)
        {
            return;
        }

        // The claim runs as a coroutine on the root object with this row's WinCount. The row is
        // not redrawn here.
        RootScript.StartRootCoroutine(ArenaNetManager.instance.Coroutine_P_ARENA_PVP_REWARD_U(m_Reward.WinCount));
    }

    /// <summary>
    /// 다음 승.완료되지 않은 보상이 있으면 활성화
    /// </summary>
    public void RewardButtonActive(bool isActive)
    {
        // isActive applies only to a reached, unclaimed row. Rows in other states keep what
        // UpdateInfo set, and the previous-row check is not repeated.
        if (Player_Info.instance.Pvp_win_cnt >= m_Reward.WinCount)
        {
            if (Player_Info.instance.Pvp_reward_win_cnt < m_Reward.WinCount)
            {
                m_Button_Reward.isEnabled = isActive;
            }
        }
    }
}
