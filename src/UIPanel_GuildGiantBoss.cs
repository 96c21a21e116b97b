/*
 * Shows the guild giant boss screen: boss name and art, HP or regen countdown, reward text, party
 * and supporter slots, and a damage ranking or drop-reward list. When the panel begins to show,
 * Coroutine_Init may refetch boss data through GuildManager and show notice popups, then runs
 * Initialize, which takes GuildManager's boss info and ranking into fields and fills the widgets.
 * Update does nothing until m_isInit is set; after that it refreshes the play-coin label and, once
 * the boss is cleared and its regen time reaches zero, starts Coroutine_BossRegen, which m_isRegen
 * keeps to one run at a time. The admin regen and boss pass buttons reach GuildManager coroutines
 * only after a confirmation popup.
 */
using System.Collections;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/GuildGiantBoss/Panel_GuildGiantBoss", "Anchor_Center")]
public class UIPanel_GuildGiantBoss : MonoBehaviour
{
    /// <summary>
    /// Controls/Components
    /// </summary>
    public GameObject m_Refulse;
    /// <summary>
    /// m_Refulse and m_Fighting are opposite state roots: Initialize hides both, then shows
    /// m_Refulse when the boss is cleared and m_Fighting otherwise.
    /// </summary>
    public GameObject m_Fighting;
    public UILabel m_Label_BossName;
    public UILabel m_Label_BossHP;
    public UISlider m_Slider_BossHP;    
    public UILabel m_Label_RegenRemainTime;
    public UITextureFromAssetBundle m_Sprite_BossBG;    
    public UIButton m_Button_Regen;
    public UIButton m_Button_BattleReady;
    public UIButton m_Button_BossPass;
    public UILabel m_Label_RewardList;    
    /// <summary>
    /// Shown only while IsPass is false, the same condition under which Initialize fills the reward
    /// text.
    /// </summary>
    public GameObject m_RepulseMark;

    //Tab 보상/랭킹
    public UIPanel m_Panel_Ranking;
    public UIDraggablePanel2 m_DraggablePanel_Ranking;
    public UIGrid m_Grid_Ranking;

    public UIPanel m_Panel_Reward;
    public UIDraggablePanel2 m_DraggablePanel_Reward;
    public UIGrid m_Grid_Reward;
    //Tab End

    //초대된 파티원 정보
    public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
    /// <summary>
    /// Placeholders exist for party slots 1 and 2 only; UpdatePartyInfo shows each one when its
    /// slot has no hero, and slot 0 has no placeholder.
    /// </summary>
    public GameObject PartySlotEmpty1;
    public GameObject PartySlotEmpty2;


    //지원캐릭터 정보.
    public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();
    public UILabel m_Label_PlayCoin;
    public UILabel Label_ModePartyName;

	public UILabel m_Label_RegenPrice;
    /// <summary>
    /// Shown only when RegenPrice is below DEFAULT_REGEN_PRICE, e.g. a price of 2000 shows it and
    /// 3000 hides it.
    /// </summary>
    public GameObject m_Sprite_RegenPrice;
    

    /// <summary>
    /// Set at the end of Coroutine_Init, so Update never reads m_GuildGiantBossInfo or the widgets
    /// before Initialize has run.
    /// </summary>
    private bool m_isInit;
    /// <summary>
    /// True while Coroutine_BossRegen runs, so Update starts no second refresh while the remaining
    /// regen time stays at zero.
    /// </summary>
    private bool m_isRegen;

    /// <summary>
    /// Taken from GuildManager in Initialize; Update reads RegenRemainSec from it but checks
    /// IsClear on GuildManager's current info.
    /// </summary>
    private GuildGiantBossInfo m_GuildGiantBossInfo; //클랜거대보스
    private eTabMode m_eTabMode;
    /// <summary>
    /// Its Count sizes the ranking scroll list, and OnUpdateItem_Ranking reads entries from it by
    /// index.
    /// </summary>
    private List<GuildUserinfo> m_ClannerRanking = new List<GuildUserinfo>(); //클랜원 랭킹정보 - 딜량기준
    /// <summary>
    /// Compared with RegenPrice in Initialize to decide whether m_Sprite_RegenPrice is shown.
    /// </summary>
    public readonly ulong DEFAULT_REGEN_PRICE = 3000;

    public enum eTabMode
    {
        RANKING,
        REWARD
    }

    /// <summary>
    /// Functions
    /// </summary>
    private void Awake()
    {
        // OnClick_Close is pushed as this panel's undo command, so undo saves the party group,
        // hides this panel and opens the guild info panel.
        PanelRoot.Register<UIPanel_GuildGiantBoss>(this);
        UndoRoot.StackCommand(this, OnClick_Close);

        // Hooks Coroutine_Init to the panel's show-begin callback, so data loading and widget
        // filling run from the showing sequence rather than from Awake.
        GetComponent<ShowHidePanel>().onCoroutineShowBegin = Coroutine_Init; 


        // The text is joined by concatenation; string.Format gets no arguments here and fills no
        // placeholders.
        Label_ModePartyName.text = string.Format("(" + LocaleString.Find("Lobby.Competition.BigBoss") + LocaleString.Find("Lobby.TeamSetting.ModePartyInfo"));
        RootScript.Get<UIEventReceiver_SelectCharState>().SetDefalutModeParty(Player_Info.ePartyGroup.eGroup_Guild, GameOption.GameModePartyFlags.GuildBoss);
    }

    private void Update()
    {
        if (m_isInit)
        {
            //임시 코인 갱신 ... 
            PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildGiantBoss);
            // e.g. Current 3 and Max 5 give "3/5" followed by the localized number suffix.
            m_Label_PlayCoin.text = string.Format("{0}/{1}{2}", playCoin.Current, playCoin.Max, LocaleString.Find("Common.Number"));

            //클랜 거대보스 격파 했으면 리젠시간 체크
            if (GuildManager.instance.GuildGiantBossInfo.IsClear)
            {
                // The TimeSpan holds seconds only, e.g. RegenRemainSec 3725 gives TotalSeconds
                // 3725, which goes back to the formatter as an int.
                System.TimeSpan ts = new System.TimeSpan(0, 0, m_GuildGiantBossInfo.RegenRemainSec);
                m_Label_RegenRemainTime.text = string.Format(LocaleString.Find("Lobby.Guild.GuildGiantBoss.BossRemainMsg"), TimeHelper.StringFromSeconds2((int)ts.TotalSeconds));

                // Zero or negative remaining time with no regen under way starts the refresh and
                // clears the boss kill and pass flags in GuildActionReceiver.
                if ((int) ts.TotalSeconds <= 0 && !m_isRegen)
                {
                    StartCoroutine(Coroutine_BossRegen());

                    // StartCoroutine has already run Coroutine_BossRegen up to its first yield, so
                    // m_isRegen is true here and the next frame's check does not start it again.
                    GuildActionReceiver.instance.ResetBossKill();
                    GuildActionReceiver.instance.ResetBossPass();
                }
            }
        }  
    }
       
    /// <summary>
    /// Drops every widget and data reference held by this component when it is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        //Label
        m_Refulse = null;
        m_Fighting = null;
        m_Label_BossName = null;
        m_Label_BossHP = null;
        m_Slider_BossHP = null;
        m_Label_RegenRemainTime = null;
        m_Sprite_BossBG = null;        
        m_Button_Regen = null;
        m_Button_BattleReady = null;
        m_Button_BossPass = null;
        m_Label_RewardList = null;
        m_RepulseMark = null;

        //Tab
        m_Panel_Ranking = null;
        m_DraggablePanel_Ranking = null;
        m_Grid_Ranking = null;

        m_Panel_Reward = null;
        m_DraggablePanel_Reward = null;
        m_Grid_Reward = null;

        //Party
        m_PartySlotInfoList = null;
        PartySlotEmpty1 = null;
        PartySlotEmpty2 = null;

        //Supporters
        m_SupportersInfoList = null;

        m_Label_PlayCoin = null;
        Label_ModePartyName = null;


        m_GuildGiantBossInfo = null; //클랜거대보스
        m_ClannerRanking = null; //클랜원 랭킹정보 - 딜량기준   
    }
    private IEnumerator Coroutine_Init()
    {
        // A true ResetAction triggers a full refetch of boss info, participants and helper
        // records, each awaited in turn on the root runner before any widget is filled.
        if (GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanUIClanBossRRefresh))
        {
            yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_CLANNER_BOSS_INFO_R());
            yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_CLANNER_BOSS_PLAYERS_R());
            yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_BOSS_HELPER_RECORD_R());
        }

        //거대보스 업데이트 쇼!! 해야해~~
        if (GuildManager.instance.IsShowGuildShopOpen)
        {
            // The panel waits for the message coroutine to finish before it goes on.
            yield return StartCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Lobby.Guild.GuildGiantBoss.ShopOpen")));
        }


        //길드원 거대보스 지원 요청UI 쇼! 해야해~~
        //지원멤버 리스트가 있는 경우에만...
        if (GuildManager.instance.GuildGiantBossHelperRecords.Count > 0)
        {
            // The helpers panel opens without being awaited, and initialization continues at once.
            PanelRoot.Show<UIPanel_GuildGiantBossHelpers>();
        }

        yield return StartCoroutine(Initialize());

        // Set only after Initialize completes, even when it exits early, which turns on Update's
        // coin and regen checks.
        m_isInit = true;
        m_isRegen = false;
    }

    private IEnumerator Coroutine_BossRegen()
    {
        if (m_isRegen)
            yield break;

        m_isRegen = true;

        yield return StartCoroutine(Coroutine_Refresh());

        m_isRegen = false;
    }


    /// <summary>
    /// Refetches boss info and participants but not helper records, then rebuilds the widgets; the
    /// regen countdown and boss pass both use it.
    /// </summary>
    public IEnumerator Coroutine_Refresh()
    {
        yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_CLANNER_BOSS_INFO_R());
        yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_CLANNER_BOSS_PLAYERS_R());
        yield return StartCoroutine(Initialize());
    }

    public IEnumerator Initialize()
    {
        // Both state roots are hidden and the battle button is disabled first, so an early exit on
        // a missing record or stage leaves neither state shown and battle unavailable.
        m_Refulse.SetActive(false);
        m_Fighting.SetActive(false);
        m_Button_BattleReady.isEnabled = false;

        m_GuildGiantBossInfo = GuildManager.instance.GuildGiantBossInfo;
        m_ClannerRanking = GuildManager.instance.GetGuildGiantBossClannerInfoList();

        // Stage data comes from the level table row keyed by the guild giant boss group number,
        // and MissionIndex picks the stage inside that row.
        Record_Level_Info recordLevelInfo = GameKernel.GameDatabase.FindRecord("Table_Level_Info", GuildManager.GUILD_GIANTBOSS_GROUP_NO) as Record_Level_Info;
        if (recordLevelInfo == null)
            yield break;

        Stage_Info stageInfo = recordLevelInfo.FindStageInfo(m_GuildGiantBossInfo.MissionIndex);
        if(stageInfo == null)
        {
            Debug.LogError("m_GuildGiantBossInfo.MissionIndex is " + m_GuildGiantBossInfo.MissionIndex);
            yield break;
        }        

        m_Label_BossName.text = LocaleString.Find(stageInfo.BossName);
        // The background name is built from the stage index, e.g. stage 12 gives "boss_12".
        m_Sprite_BossBG.spriteName = "boss_" + stageInfo.Index;
        m_Label_RewardList.text = string.Empty;

        StringBuilder rewardNames = new StringBuilder();                
        if (!m_GuildGiantBossInfo.IsPass) //보스 패스 했으면, 보상 지급 안함!
        {
            // reward_count bounds the parallel arrays reward_shop_indices and reward_shop_counts,
            // and items missing from the "Special" shop are skipped.
            for (int i = 0; i < m_GuildGiantBossInfo.reward_count; i++)
            {
                GuildShopItem guildShopItem = GuildManager.instance.FindGuildShopItem("Special", m_GuildGiantBossInfo.reward_shop_indices[i]);
                if (guildShopItem == null)
                    continue;

                if(i != 0)
                    rewardNames.Append("\n");
                rewardNames.Append(LocaleString.Find(guildShopItem.TitleKey));
                // Each reward becomes one line of title, a space, the count and the localized
                // amount suffix, e.g. count 5 adds " 5" before the suffix.
                rewardNames.Append(string.Format(" {0}", m_GuildGiantBossInfo.reward_shop_counts[i]));
                rewardNames.Append(LocaleString.Find("Shop.Mail.ForAmount"));                        
            }
        }        
        m_Label_RewardList.text = rewardNames.ToString();


        if (GuildManager.instance.GuildGiantBossInfo.IsClear)
        {
            m_Refulse.SetActive(true);

            if (m_GuildGiantBossInfo.CanReward)
            {
            }

            // Only admins see the regen button, and OnClick_ForceBossRegen checks admin status
            // again.
            m_Button_Regen.gameObject.SetActive(GuildManager.instance.IsGuildAdmin());         
        }
        else
        {
            m_Fighting.SetActive(true);
            m_Button_BattleReady.isEnabled = true;

            // e.g. MaxHp 10000 and BossDamage 2500 give "HP : 7500/10000" and a slider value of
            // 0.75.
            int currentHP = (int)stageInfo.MaxHp - m_GuildGiantBossInfo.BossDamage;
            m_Label_BossHP.text = string.Format("HP : {0}/{1}", currentHP, stageInfo.MaxHp);
            m_Slider_BossHP.sliderValue = (float)currentHP / (float)stageInfo.MaxHp;                        
        }

        m_Button_BossPass.gameObject.SetActive(GuildManager.instance.IsGuildAdmin());
        m_RepulseMark.SetActive(!m_GuildGiantBossInfo.IsPass);

        // The price gets group separators and is wrapped in the label's color markup, e.g. 2500
        // becomes "2,500".
        m_Label_RegenPrice.text = string.Format("[FE9B00]{0}[-]", m_GuildGiantBossInfo.RegenPrice.ToString("#,0"));
        m_Sprite_RegenPrice.SetActive((m_GuildGiantBossInfo.RegenPrice < DEFAULT_REGEN_PRICE));

        UpdatePartyInfo();  //파티정보 업데이트
        UpdateSupportersInfo(); //지원정보 업데이트

        // Initialize finishes only after the ranking list has been rebuilt.
        yield return StartCoroutine(Coroutine_RefreshRanking());
    }
    
    private void UpdatePartyInfo()
    {
        // List position index maps straight to ePartySlot index within the current mode party
        // group.
        for(int index = 0 ; index < m_PartySlotInfoList.Count ; index++)
        {
            if(Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)index) != null)
            {
                m_PartySlotInfoList[index].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)index);

                if (index == 1) PartySlotEmpty1.SetActive(false);
                else if (index == 2) PartySlotEmpty2.SetActive(false);
            }
            else
            {
                m_PartySlotInfoList[index].gameObject.SetActive(false);

                if (index == 1) PartySlotEmpty1.SetActive(true);
                else if (index == 2) PartySlotEmpty2.SetActive(true);
            }
        }
    }

    public void UpdateSupportersInfo()
    {
        for (int supporterIndex = 0; supporterIndex < m_SupportersInfoList.Count; supporterIndex++)
        {
            // Supporter i maps to eSupporters_1 + i, and the method returns once that reaches
            // eMax, so list entries beyond the supporter slots are left untouched.
            Player_Info.ePartySlot targetPartySlot = Player_Info.ePartySlot.eSupporters_1 +  supporterIndex;
            if (Player_Info.ePartySlot.eMax <= targetPartySlot)
                return;

			if (Player_Info.instance.FindParty (Player_Info.instance.CurrentModePartyGroup, targetPartySlot) != null) 
            {                
                m_SupportersInfoList[supporterIndex].IsEmpty = false;
                m_SupportersInfoList[supporterIndex].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, targetPartySlot);
			} 
            else
            {
                m_SupportersInfoList[supporterIndex].IsEmpty = true;
                m_SupportersInfoList[supporterIndex].heroInfo = null;
			}
		}
	}


    private void OnTab_Ranking(bool isActive)
    {
        // Calls with isActive false are ignored, so only the tab being switched on acts.
        if (!isActive)
            return;

        m_eTabMode = eTabMode.RANKING;
        m_DraggablePanel_Reward.gameObject.SetActive(false);
        m_DraggablePanel_Ranking.gameObject.SetActive(true);
        StartCoroutine(Coroutine_RefreshScrollViewRankingOrReward());
    }

    private void OnTab_Reward(bool isActive)
    {
        if (!isActive)
            return;

        m_eTabMode = eTabMode.REWARD;
        StartCoroutine(Coroutine_RefreshScrollViewRankingOrReward());
    }

    private IEnumerator Coroutine_RefreshScrollViewRankingOrReward()
    {        
        switch (m_eTabMode)
        {
            case eTabMode.RANKING:
                yield return StartCoroutine(Coroutine_RefreshRanking());
                break;

            case eTabMode.REWARD:
                yield return StartCoroutine(Coroutine_RefreshReward());
                break;
        }        
    }

    /// <summary>
    /// widgetsAreStatic is turned off while the list is rebuilt and restored to its earlier value
    /// afterwards; InitComplete is polled once a frame in case filling is still running.
    /// </summary>
    private IEnumerator Coroutine_RefreshRanking()
    {
        m_DraggablePanel_Ranking.RemoveAll();

        bool tempA = m_Panel_Ranking.widgetsAreStatic;
        m_Panel_Ranking.widgetsAreStatic = false;

        yield return StartCoroutine(m_DraggablePanel_Ranking.Coroutine_Init(m_ClannerRanking.Count, OnUpdateItem_Ranking, new WaitForEndOfFrame()));
        while (!m_DraggablePanel_Ranking.InitComplete)
            yield return new WaitForEndOfFrame();

        m_Grid_Ranking.Reposition();
        m_DraggablePanel_Ranking.ResetPosition();
        m_Panel_Ranking.Refresh();

        m_Panel_Ranking.widgetsAreStatic = tempA;
    }

    private void OnUpdateItem_Ranking(UIListItem listItem, int index)
    {
        UIItem_GuildGiantBossDamageRanking item = listItem.Target.GetComponent<UIItem_GuildGiantBossDamageRanking>();
        // index runs over m_ClannerRanking, the count given to Coroutine_Init.
        item.GuildUserInfo = m_ClannerRanking[index];
    }

    private IEnumerator Coroutine_RefreshReward()
    {
        // The drop-reward record is keyed by MissionIndex, and its RecordReward length sizes the
        // list; a missing record logs and leaves both lists unchanged.
        Record_GuildGiantBossDropRewardGroup reward = GameKernel.GameDatabase.FindRecord("Table_GuildGiantBossDropReward_Info"
            , m_GuildGiantBossInfo.MissionIndex) as Record_GuildGiantBossDropRewardGroup;
        if(reward == null)
        {
            Debug.LogError("Invalid Table Index : Table_GuildGiantBossDropReward_Info - Index : " + m_GuildGiantBossInfo.MissionIndex);
            yield break;
        }

        // Switching to rewards hides the ranking list; the ranking tab switches it back
        // on.
        m_DraggablePanel_Ranking.gameObject.SetActive(false);
        m_DraggablePanel_Reward.gameObject.SetActive(true);

        m_DraggablePanel_Reward.RemoveAll();

        bool tempA = m_Panel_Reward.widgetsAreStatic;
        m_Panel_Reward.widgetsAreStatic = false;

        yield return StartCoroutine(m_DraggablePanel_Reward.Coroutine_Init(reward.RecordReward.Length, OnUpdateItem_Reward, new WaitForEndOfFrame()));
        while (!m_DraggablePanel_Reward.InitComplete)
            yield return new WaitForEndOfFrame();

        m_Grid_Reward.Reposition();
        m_DraggablePanel_Reward.ResetPosition();
        m_Panel_Reward.Refresh();

        m_Panel_Reward.widgetsAreStatic = tempA;
    }

    private void OnUpdateItem_Reward(UIListItem listItem, int index)
    {
        UIItem_GuildGiantBossDropReward item = listItem.Target.GetComponent<UIItem_GuildGiantBossDropReward>();
        if(item == null)
        {
            return;
        }

        // The record is looked up again for every item, and indices past its RecordReward array
        // are ignored.
        Record_GuildGiantBossDropRewardGroup reward = GameKernel.GameDatabase.FindRecord("Table_GuildGiantBossDropReward_Info"
            , m_GuildGiantBossInfo.MissionIndex) as Record_GuildGiantBossDropRewardGroup;
        if(reward == null)
        {
            Debug.LogError("Invalid Table Index : Table_GuildGiantBossDropReward_Info - Index : " + m_GuildGiantBossInfo.MissionIndex);
            return;
        }
        if (reward.RecordReward.Length <= index)
            return;

        item.ShopReward = reward.RecordReward[index];
    }

    /// <summary>
    /// Button Event from UnityEditor
    /// </summary>
    private void OnClick_Close()
    {
        // Stores the current mode party group in GameOption before the panel closes.
        GameOption.GuildBossParty = (int)Player_Info.instance.CurrentModePartyGroup;

        PanelRoot.Hide(this);
        PanelRoot.Show<UIPanel_Guild_Info>();
    }

    private void OnClick_GiantBossReady()
    {
        if (!UITouchBlocker.TryLock())
            return;

        PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildGiantBoss);
        // A null coin passes the check; only an existing empty coin shows the shortage message and
        // stops the battle setup.
        if(playCoin != null)
        {
            if(playCoin.isEmpty)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ShortageStaminaNumber"));
                return;
            }
        }

        // Opens the buff shop in guild boss mode and hands it the current mission index as its
        // stage.
        PanelRoot.Show<UIPanel_BuffShopNMultiSelect>().CurrentBattleState = UIPanel_BuffShopNMultiSelect.eBattleState.eBattleState_GuildGiantBoss;
        PanelRoot.Get<UIPanel_BuffShopNMultiSelect>().stageIndex = GuildManager.instance.GuildGiantBossInfo.MissionIndex;
    }

    private void OnClick_Reward()
    {
        if (!UITouchBlocker.TryLock())
            return;

        StartCoroutine(GuildManager.instance.Coroutine_CLANNER_BOSS_REWARD_INFO_U(() =>
        {
            if (m_GuildGiantBossInfo.CanReward)
            {
            }
        }));
    }

    private void OnClick_ForceBossRegen()
    {        
        if (!UITouchBlocker.TryLock())
            return;

        if (!GuildManager.instance.IsGuildAdmin())
            return;		//일반 길드원이면 동작하지 않음
		
		// Guild points below RegenPrice show the shortage error and never open the confirmation.
		if (GuildManager.instance.MyGuildInfo.guild_Point < m_GuildGiantBossInfo.RegenPrice)
        {
            //길드포인트 재화부족
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.Server.250070004");
            return;
        }

        string strMessage = string.Format(LocaleString.Find("Lobby.Guild.ForceBossRegen.Msg"), m_GuildGiantBossInfo.RegenPrice.ToString("#,0"));
        // The regen request starts only from the Yes callback; the price is passed as an int for
        // the goods display.
        PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(strMessage, (int)m_GuildGiantBossInfo.RegenPrice, UIPanel_Message_YesNo_UseGoods.Type.eGuildPoint, () => {
            StartCoroutine(GuildManager.instance.Coroutine_CLANNER_BOSS_REGEN());
        }, null);        
    }  

    private void OnClick_TeamSetting()
    {
        if (!UITouchBlocker.TryLock())
            return;

        // The flag is set first so it is already true when OnOpenTeamSetting and
        // OnCloseGuildGiantBoss run.
        RootScript.Get<UIEventReceiver_SelectCharState>().IsGuildGiantBossOpen = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildGiantBoss();
    }

    private void OnClick_BossPass()
    {
        if (!UITouchBlocker.TryLock())
            return;

        if (!GuildManager.instance.IsGuildAdmin())
            return;     //일반 길드원이면 동작하지 않음
        
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.GuildGiantBoss.Pass.MsgBox"), () => {
            // Runs on the root runner, so the pass request and the refresh after it do not depend
            // on this component's coroutines.
            RootScript.StartRootCoroutine(Coroutine_GuildGiantBossPass());
        });
    }

    private IEnumerator Coroutine_GuildGiantBossPass()
    {
        // The loading locker is held across the pass request and the refresh and is disposed when
        // the coroutine leaves the block.
        using (new UISyncLoadingLocker())
        {
            yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_GUILD_GIANTBOSS_PASS());
            yield return RootScript.StartRootCoroutine(Coroutine_Refresh());
        }
    }

    private void OnClick_GiantBossAppearInfo()
    {
        PanelRoot.Show<UIPanel_GuildGiantAppearInfo>();
    }       
}
