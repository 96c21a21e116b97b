/*
 * Shows the guild battle panel. Start fills the season and today record labels and the party
 * slots, claims a pending day reward and opens the day-win panel, then waits in a coroutine until
 * the battle ends. Update redraws the guild battle play coin count and recharge text every frame.
 * The close button and the undo stack both go through OnCallback_Close, which hides this panel and
 * the ranking panel and shows the guild info panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/GuildBattle/Panel_GuildBattle", "Anchor_Center")]
public class UIPanel_GuildBattle : MonoBehaviour
{
    /// <summary>
    /// Cached in Awake from GuildManager, so it is set before Start reads it. Start clears
    /// IsDayReward through this reference.
    /// </summary>
    private GuildBattleInfo m_GuildBattleInfo                       = null;

    [SerializeField] private UILabel m_Label_SeasonRank             = null;
    [SerializeField] private UILabel m_Label_SeasonWinPoint         = null;
    [SerializeField] private UILabel m_Label_TodayMemberWinCount    = null;
    [SerializeField] private UILabel m_Label_TodayMemberLoseCount   = null;
    public UILabel Label_ModePartyName;
    /// <summary>
    /// Index i is cast to Player_Info.ePartySlot. Indexes 1 and 2 pair with PartySlotEmpty1 and
    /// PartySlotEmpty2, and index 0 has no placeholder.
    /// </summary>
    public List<UIHero_Icon> m_PartySlotInfoList                    = new List<UIHero_Icon>();
    public GameObject PartySlotEmpty1;							    
    public GameObject PartySlotEmpty2;
    [SerializeField] private UILabel m_Label_PlayCoinCount          = null;
    [SerializeField] private UILabel m_Label_PlayCoinRecharge       = null;

    private void Awake()
    {
        PanelRoot.Register(this);
        // The back action calls OnCallback_Close directly, so it skips the touch lock that
        // OnClick_Close takes.
        UndoRoot.StackCommand(this, OnCallback_Close);
        m_GuildBattleInfo                                           = GuildManager.instance.guildBattleInfo;
    }

    private IEnumerator Start()
    {
        Update_BattleRecord();
        Update_PartyInfo();

        // The format string is built by concatenation and gets no arguments, so the text is "("
        // followed by the two localized strings.
        Label_ModePartyName.text = string.Format( "(" + LocaleString.Find("About.GuildBattle.Name") + LocaleString.Find( "Lobby.TeamSetting.ModePartyInfo" ) );

		// The reward request runs to completion before the day-win panel opens. The flag is
		// cleared afterwards, so reopening this panel in the same session does not claim it again.
		if (m_GuildBattleInfo.IsDayReward)
		{
            yield return RootScript.StartRootCoroutine( GuildManager.instance.Coroutine_P_CLAN_WAR_DAY_REWARD_U());
            PanelRoot.Show<UIPanel_GuildBattleDayWin>();
            m_GuildBattleInfo.IsDayReward = false;
        }

        // Starts only after the reward step, so the end-of-battle message can't appear on top of
        // the day-win panel before the reward is claimed.
        StartCoroutine( Coroutine_UpdateRemainTime() );
    }
    
    private void Update()
    {
        // Runs every frame so the recharge countdown text keeps moving while the panel is open.
        Update_PlayCoin();
    }

	void OnDestroy()
	{
        m_Label_SeasonRank                      = null;
        m_Label_SeasonWinPoint                  = null;
        m_Label_TodayMemberWinCount             = null;
        m_Label_TodayMemberLoseCount            = null;
        m_PartySlotInfoList                     = null;
        PartySlotEmpty1                         = null;
        PartySlotEmpty2                         = null;
        m_Label_PlayCoinCount                   = null;
        m_Label_PlayCoinRecharge                = null;
        m_GuildBattleInfo                       = null;
    }

    private void Update_BattleRecord()
    {
        // The rank comes from GuildRankingManager, while the other three labels read the cached
        // battle info.
        m_Label_SeasonRank.text                 = string.Format("{0}{1}",    GuildRankingManager.instance.MyGuildBattleRankingInfo.iRanking, LocaleString.Find("Arena.rank"));
        m_Label_SeasonWinPoint.text             = string.Format("{0}{1}",    m_GuildBattleInfo.SeasonWinPoint, LocaleString.Find("Arena.point"));
        m_Label_TodayMemberWinCount.text        = string.Format("{0}{1}",    m_GuildBattleInfo.TodayWinCount, LocaleString.Find("Arena.Win"));
        m_Label_TodayMemberLoseCount.text       = string.Format("{0}{1}",    m_GuildBattleInfo.TodayLoseCount, LocaleString.Find("Arena.Lose"));
    }
    private void Update_PlayCoin()
    {
        PlayCoin playCoin             = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildBattle);
        // Current 3 and Max 5 give "3/5" followed by the localized unit.
        m_Label_PlayCoinCount.text    = playCoin.Current + "/" + playCoin.Max + LocaleString.Find("Common.Number");
        m_Label_PlayCoinRecharge.text = playCoin.SecondsToChargeText;
    }

    private IEnumerator Coroutine_UpdateRemainTime()
    {
        // Polls GuildManager's current info rather than the cached field, checking once per frame.
        while ( !GuildManager.instance.guildBattleInfo.IsEndOfBattle )
        {
            yield return new WaitForEndOfFrame();
        }

        // Set before the message is shown, so it is already true while the player is reading it.
        GuildManager.instance.NeedGuildBattleRead = true;
        // Waits until the confirm message coroutine finishes before closing the battle and opening
        // guild info.
        yield return StartCoroutine( PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage( LocaleString.Find( "Lobby.Guild.Battle.EndBattle" ), null ) );

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildBattle();
        PanelRoot.Show<UIPanel_Guild_Info>();
    }
	
    private void Update_PartyInfo()
    {
		for (int i = 0; i < m_PartySlotInfoList.Count; ++i)
        {
            // A filled slot gets its hero and hides its placeholder. The loop continues so the
            // empty-slot code below is skipped.
            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i) != null)
            {
                m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i);
                if (i == 1) // Party slot 2 = 1
                {
                    PartySlotEmpty1.SetActive(false);
                }
                else if (i == 2) // Party slot 3 = 2
                {
                    PartySlotEmpty2.SetActive(false);
                }
                continue;
            }

            // An empty slot hides its icon. For indexes 1 and 2 the matching placeholder is shown
            // instead.
            m_PartySlotInfoList[i].gameObject.SetActive(false);
            if (i == 1) // Party slot 2 = 1
            {
                PartySlotEmpty1.SetActive(true);
            }
            else if (i == 2) // Party slot 3 = 2
            {
                PartySlotEmpty2.SetActive(true);
            }
        }
    }

    private void OnClick_Close()
    {
        // If the touch lock can't be taken, the click is ignored, so a quick second tap does
        // nothing.
        if ( !UITouchBlocker.TryLock( 0.4f ) )
        {
            return;
        }

        OnCallback_Close();
    }

    private void OnCallback_Close()
    {
        // The ranking panel is hidden as well, so it does not stay open over the guild info panel.
        PanelRoot.Hide<UIPanel_GuildBattle>();
        PanelRoot.Hide<UIPanel_GuildBattleRanking>();
        PanelRoot.Show<UIPanel_Guild_Info>();
    }

    private void OnClick_TeamSetting()
    {
        if ( !UITouchBlocker.TryLock( 0.4f ) )
        {
            return;
        }

        // The flag is set before OnCloseGuildBattle and OnOpenTeamSetting run, and this order is
        // kept.
        RootScript.Get<UIEventReceiver_SelectCharState>().IsGuildBattleOpen = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildBattle();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }
}
