/*
 * Tower mode lobby panel that shows the tower party and supporters, the tower play coins and the
 * last reward floor, and starts a tower run. Awake registers the panel, pushes the undo handler
 * and switches to the tower party group before Start fills the slots. The start button and
 * autoStartTower run the same checks and then open the buff shop panel with the chosen stage.
 * recordStageInfo carries the chosen stage between these steps and startNow.
 */
using GameKernel;
using System;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Tower/Panel_TowerMenu", "Anchor_Center")]
class UIPanel_TowerMenu : MonoBehaviour
{
    /// <summary>
    /// Icon views for the main party; entry i shows party slot i.
    /// </summary>
    public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
    public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();

    /// <summary>
    /// Placeholders shown instead of party slots 1 and 2 when those slots hold no hero.
    /// </summary>
    public GameObject PartySlotEmpty1;
    public GameObject PartySlotEmpty2;

    public UILabel Label_ModePartyName;
    void Awake()
    {
        PanelRoot.Register<UIPanel_TowerMenu>(this);
        // The last reward widgets stay hidden until SetLastReward finds a reward record.
        labelLastFloorName.enabled = false;
        labelLastRewardText.enabled = false;
        spriteLastRewardIcon.enabled = false;
        
        UndoRoot.StackCommand(this, TowerExit);
        // Must happen before Start, since UpdatePartyInfo and UpdateSupportersInfo read slots from
        // the current mode group.
        Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_Tower;
        // The format string has no placeholders, so the label is the opening parenthesis, the
        // tower party name and the localized suffix joined together.
        Label_ModePartyName.text = string.Format("(" + Player_Info.instance.GetCurrentPartyName(Player_Info.ePartyGroup.eGroup_Tower) + LocaleString.Find("Lobby.TeamSetting.ModePartyInfo")); ;
    }

    [SerializeField]
    UILabel labelLastFloorName;
    [SerializeField]
    UISprite spriteLastRewardIcon;

    /// <summary>
    /// Shows the reward for the given floor; if no reward record matches, all three widgets are
    /// hidden.
    /// </summary>
    public void SetLastReward(int floorNumber)
	{
        int missionIndex = Record_TowerReward_Info.MissionIndex(floorNumber);
        Record_TowerReward_Info lastTowerRewardInfo = GameKernel.GameDatabase.FindRecord("Table_TowerReward", missionIndex) as Record_TowerReward_Info;
		if (lastTowerRewardInfo == null) {
            labelLastFloorName.enabled = false;
            labelLastRewardText.enabled = false;
            spriteLastRewardIcon.enabled = false;
			return;
		}
		int index = 0;

		// Reward group entry 2 is used in even server months and entry 0 in odd ones, e.g. month 4
		// reads TowerRewardGroup[2] and month 5 reads TowerRewardGroup[0].
		if (Player_Info.instance._serverDateTime.GetServerDateTime().Month % 2 == 0) {//짝수월
			index = 2; 
		} else {
			index = 0;
		}

        labelLastFloorName.enabled = true;
        labelLastRewardText.enabled = true;
        spriteLastRewardIcon.enabled = true;
        labelLastFloorName.text = lastTowerRewardInfo.FloorName;
		labelLastRewardText.text = LocaleString.Find (lastTowerRewardInfo.TowerRewardGroup[index].RewardTextKey);
		spriteLastRewardIcon.spriteName = lastTowerRewardInfo.TowerRewardGroup[index].RewardIcon;
	}

    /// <summary>
    /// Drops references to the widgets, lists and chosen stage when the panel is destroyed.
    /// </summary>
    void OnDestroy()
    {
        m_PartySlotInfoList = null;
        PartySlotEmpty1 = null;
        PartySlotEmpty2 = null;
        
        Label_ModePartyName = null;
        m_SupportersInfoList = null;
        labelLastFloorName = null;
        spriteLastRewardIcon = null;
        labelLastRewardText = null;
        labelTowerPlayCount = null;
        labelTowerPlayCountRecharge = null;
        recordStageInfo = null;
    }

    /// <summary>
    /// Undo handler; the same steps as OnClick_TowerExit but without the touch lock.
    /// </summary>
    private void TowerExit()
    {
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTower();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }

    public void OnClick_TeamSetting()
    {
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }

        RootScript.Get<UIEventReceiver_SelectCharState>().IsTowerOpen = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTower();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }

    /// <summary>
    /// Same calls as OnClick_TeamSetting without the touch lock check.
    /// </summary>
    public void OnMove_TeamSetting()
    {
        RootScript.Get<UIEventReceiver_SelectCharState>().IsTowerOpen = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTower();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }

    void Start()
    {
        UpdatePartyInfo();
        UpdateSupportersInfo();

    }

    [SerializeField]
    UILabel labelTowerPlayCount;
    [SerializeField]
    UILabel labelTowerPlayCountRecharge;

    /// <summary>
    /// Refreshes every frame, e.g. 3 of 5 coins shows as 3/5 followed by the localized number
    /// suffix.
    /// </summary>
    void Update()
    {
        PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Tower);
        labelTowerPlayCount.text = string.Format("{0}/{1}{2}", playCoin.Current, playCoin.Max, LocaleString.Find("Common.Number"));
        labelTowerPlayCountRecharge.text = playCoin.SecondsToChargeText;
    }


    [SerializeField]
    UILabel labelLastRewardText;

    /// <summary>
    /// Each check shows a message and returns on failure; only when all pass does the start go on.
    /// </summary>
    void OnClick_TowerStart()
    {
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }

        DateTime serverDateTime = Player_Info.instance._serverDateTime.GetServerDateTime();

        // Year*12+month makes any later calendar month count: a login in month 12 of year Y gives
        // 12Y+12, and server time in month 1 of Y+1 gives 12Y+13. Unless TowerNextMonthFlag is
        // set, this shows a notice whose confirm reopens the tower.
        if ((serverDateTime.Year * 12 + serverDateTime.Month) > (Player_Info.instance.LoginRealTime.Year * 12 + Player_Info.instance.LoginRealTime.Month) &&
            Player_Info.instance.TowerNextMonthFlag == false)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>()
                .ShowMessage(LocaleString.Find("Lobby.TowerNextMonth"),
                delegate
                {
                    SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenTower();
                }
                );

            return;
        }

        // The floor comes from the tower info panel's selected record.
        Record_TowerReward_Info record = PanelRoot.Get<UIPanel_TowerInfo>().Record;
        if (record == null)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ClearSelectFloor"), null);
            return;
        }

        // Stage Index - 1 is checked as the previous floor, e.g. record 12 checks stage 11; an
        // existing uncleared stage blocks the start, a missing one does not.
        StageManager.Stage stage = StageManager.instance.FindStage(record.Index - 1);
        if (stage != null && stage.isClear == false)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ClearLastFloorFirst"), null);
            return;
        }

        // Kept in the field so confirmTowerStart and startNow can use the chosen stage later.
        recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(record.Index);
        if (recordStageInfo == null)
        {
            Debug.LogError("cannot find tower mission " + record.Index);
            return;
        }




        // With no supporters the player gets a yes/no prompt, and only Yes continues to
        // confirmTowerStart.
        if (0 >= Player_Info.instance.GetModeSupportersCount())
        {
            PanelRoot.Show<UIPanel_Message_YesNo>()
                .ShowMessage(LocaleString.Find("Wave.NoSupporters"),
                confirmTowerStart,
                null,
                LocaleString.Find("Common.Yes"),
                LocaleString.Find("Common.No"));

            return;
        }

        confirmTowerStart();
    }

    /// <summary>
    /// Opens the buff shop panel in tower battle state with the chosen stage index; recordStageInfo
    /// must already be set by a passed check.
    /// </summary>
    void confirmTowerStart()
    {
        PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState =UIPanel_BuffShopNFriends.eBattleState.eBattleState_Tower;

        PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = (int)recordStageInfo.Index;
    }

    Stage_Info recordStageInfo;

    /// <summary>
    /// Same steps as TowerExit, guarded by the touch lock.
    /// </summary>
    void OnClick_TowerExit()
    {
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTower();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }

    void OnClick_About()
    {
    }

    /// <summary>
    /// Resets level start, reward, level end and story state, then fills the start info from the
    /// mode party and begins the tower round request.
    /// </summary>
    void startNow()
    {
        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        EndLevel_Info.Clear();
        StoryManager.instance.Clear();
        StartLevel_Info.recordStageInfo = recordStageInfo;

        // Slots below 3 go into this fixed array; higher slots go into the deck list, ordered by
        // slot number.
        Play_Hero_Info[] party = new Play_Hero_Info[4];
        List<Play_Hero_Info> deckParty = new List<Play_Hero_Info>();
        SortedDictionary<int, Play_Hero_Info> sortedParty = new SortedDictionary<int, Play_Hero_Info>();

        List<SecureInt> SelectSkillIndex = Player_Info.instance.CurrentModeTeamDeckEffectList_SkillIndex;

        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.ModePartyList)
        {
            int nEventBuffIndex = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);

            int ShopBuffValue = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);

            Play_Hero_Info play_Hero_Info = Builder_Play_Hero_Info.Build((int)item.Value.index, item.Value.lv, item.Value.enchant_lv, item.Value.transcend_Step, (int)item.Value.exp, item.Value.char_no, item.Value.Runes(),
            nEventBuffIndex, SelectSkillIndex, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, item.Value.EssenceStempList, ShopBuffValue, item.Value.EquipItemInfoList);
            play_Hero_Info.recordHeroInfo = item.Value.recordHeroInfo;
            // E.g. slots 0 to 2 fill party[0] to party[2]; slot 3 and above go to sortedParty, and
            // the loop stops once it holds five heroes.
            if ((int)item.Key < 3)
            {
                party[(int)item.Key] = play_Hero_Info;
            }
            else
            {
                sortedParty.Add((int)item.Key, play_Hero_Info);

                if (sortedParty.Count >= 5)
                {
                    break;
                }
            }
        }

        // With no deck heroes deckParty stays the empty list, so deckHeroList becomes an empty
        // array rather than null.
        if (0 < sortedParty.Count)
        {
            deckParty = new List<Play_Hero_Info>(sortedParty.Values);
        }

        StartLevel_Info.partyList = party;
        StartLevel_Info.deckHeroList = deckParty.ToArray();
        StartLevel_Info.startSkillList.Clear();

        TowerManager towerManager = GameKernel.Document.GetClass<TowerManager>();
        Record_TowerReward_Info towerRewardInfo = PanelRoot.Get<UIPanel_TowerInfo>().Record;
        // Started on this panel, so Unity stops the round start coroutine if the panel's object is
        // destroyed first.
        StartCoroutine(towerManager.Coroutine_P_GAME_TOWER_ROUND_START(recordStageInfo,towerRewardInfo, false));
    }

    /// <summary>
    /// An empty slot hides its icon and, for slots 1 and 2, shows the matching placeholder; a
    /// filled slot hides it.
    /// </summary>
    private void UpdatePartyInfo()
    {
        for (int i = 0; i < m_PartySlotInfoList.Count; ++i)
        {
            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i) != null)
            {
                m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i);


                if (i == 1)
                {
                    PartySlotEmpty1.SetActive(false);
                }
                else if (i == 2)
                {
                    PartySlotEmpty2.SetActive(false);
                }
            }
            else
            {
                m_PartySlotInfoList[i].gameObject.SetActive(false);

                if (i == 1)
                {
                    PartySlotEmpty1.SetActive(true);
                }
                else if (i == 2)
                {
                    PartySlotEmpty2.SetActive(true);
                }
            }

        }
    }

    /// <summary>
    /// Entry i maps to slot eSupporters_1 + i, and a slot numbered 8 or more ends the loop, leaving
    /// later entries untouched; e.g. if eSupporters_1 were 5, entries 0 to 2 map to slots 5 to 7.
    /// </summary>
    public void UpdateSupportersInfo()
    {
        for (int i = 0; i < m_SupportersInfoList.Count; ++i)
        {
            Player_Info.ePartySlot partySlot = (Player_Info.ePartySlot)((int)Player_Info.ePartySlot.eSupporters_1 + i);
            if (8 <= (int)partySlot)
            {
                return;
            }

            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, partySlot) != null)
            {
                m_SupportersInfoList[i].IsEmpty = false;
                m_SupportersInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, partySlot);
            }
            else
            {
                m_SupportersInfoList[i].IsEmpty = true;
                m_SupportersInfoList[i].heroInfo = null;
            }
        }
    }

    /// <summary>
    /// Automatic version of OnClick_TowerStart with no touch lock and no supporter prompt, plus a
    /// check that tower play coins are not empty. Every failure turns automatic play off before
    /// returning.
    /// </summary>
    public void autoStartTower()
    {
        DateTime serverDateTime = Player_Info.instance._serverDateTime.GetServerDateTime();

        if ((serverDateTime.Year * 12 + serverDateTime.Month) > (Player_Info.instance.LoginRealTime.Year * 12 + Player_Info.instance.LoginRealTime.Month) &&
            Player_Info.instance.TowerNextMonthFlag == false)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>()
                .ShowMessage(LocaleString.Find("Lobby.TowerNextMonth"),
                delegate
                {
                    SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenTower();
                }
                );
            GameOption.enableAutoGame = false;
            return;
        }

        Record_TowerReward_Info record = PanelRoot.Get<UIPanel_TowerInfo>().Record;
        if (record == null)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ClearSelectFloor"), null);
            GameOption.enableAutoGame = false;
            return;
        }

        StageManager.Stage stage = StageManager.instance.FindStage(record.Index - 1);
        if (stage != null && stage.isClear == false)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ClearLastFloorFirst"), null);
            GameOption.enableAutoGame = false;
            return;
        }

        recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(record.Index);
        if (recordStageInfo == null)
        {
            Debug.LogError("cannot find tower mission " + record.Index);
            GameOption.enableAutoGame = false;
            return;
        }

        if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Tower).isEmpty)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage("참여 가능 횟수가 부족하여 연속전투를 진행할 수 없습니다.", null);
            GameOption.enableAutoGame = false;
            return;
        }

        // Goes straight to confirmTowerStart even with no supporters, unlike the manual path.
        confirmTowerStart();
    }
}
