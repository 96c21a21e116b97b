/*
 * Runs the guild dungeon lobby menu: party and supporter icons, the play coin count, and the
 * start, team setting and exit buttons. Starting reads the floor selected in
 * UIPanel_GuildDungeonInfo, checks play coins and the stage record, and asks for confirmation when
 * no supporters are set. It then opens the buff shop panel in guild dungeon mode for that stage.
 * Exit, whether by button or by the undo stack, closes the dungeon and shows the guild info panel.
 */
using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/GuildDungeon/Panel_GuildDungeonMenu", "Anchor_Center")]
class UIPanel_GuildDungeonMenu : MonoBehaviour
{
	Stage_Info recordStageInfo = null;
	public UILabel Label_ModePartyName;
	public GameObject PartySlotEmpty1;	//	first
	public GameObject PartySlotEmpty2;	//	second
	public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
	public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();

	[SerializeField]
	UILabel labelTowerPlayCount;
	[SerializeField]
	UILabel labelTowerPlayCountRecharge;

	void Awake()
	{
		PanelRoot.Register(this);

		// TowerExit is stacked on UndoRoot for this panel. It does the same as OnClick_TowerExit
		// but without the touch lock.
		UndoRoot.StackCommand(this, TowerExit);
	}

	void TowerExit()
	{
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildDungeon();
		// UI 보여줌.
		PanelRoot.Show<UIPanel_Guild_Info>();
	}

	void Start()
	{
		UpdatePartyInfo();
		UpdateSupportersInfo();
		// The text is an opening parenthesis followed by two localized strings, and Format
		// receives no arguments.
		Label_ModePartyName.text = string.Format("(" + LocaleString.Find("About.GuildDungeon.Name") + LocaleString.Find("Lobby.TeamSetting.ModePartyInfo"));
	}

	void Update()
	{
		// Refreshed every frame so the coin count and the recharge timer stay current.
		PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildDungeon);

		labelTowerPlayCount.text = playCoin.Current + "/" + playCoin.Max + LocaleString.Find("Common.Number");
		labelTowerPlayCountRecharge.text = playCoin.SecondsToChargeText;
	}

	void OnDestroy()
	{
		m_PartySlotInfoList = null;

		PartySlotEmpty1 = null;
		PartySlotEmpty2 = null;
		m_SupportersInfoList = null;

		labelTowerPlayCount = null;
		labelTowerPlayCountRecharge = null;

		recordStageInfo = null;
		Label_ModePartyName = null;
	}

	public void OnClick_TeamSetting()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		RootScript.Get<UIEventReceiver_SelectCharState>().IsGuildDungeonOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildDungeon();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
	}

	void OnClick_TowerStart()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		// Checks run in order: a selected floor record, an available play coin, then the stage
		// record for the floor's mission index. Any failure stops the start.
		Record_GuildDungeonReward_Info reward = PanelRoot.Get<UIPanel_GuildDungeonInfo>().Record;
		if (reward == null)
		{
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ClearSelectFloor"));
			return;
		}

        if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildDungeon).isEmpty)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.ShortageStaminaNumber");
            return;
        }

		recordStageInfo = WorldMapManager.instance.FindRecordStageInfo((int)reward.Index);
		if (recordStageInfo == null)
		{
			Debug.LogError("cannot find tower mission " + reward.Index);
			return;
		}

		// With zero supporters, a yes/no prompt appears and only Yes is wired to
		// confirmTowerStart; No is given a null callback.
		if (0 >= Player_Info.instance.GetModeSupportersCount())
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Wave.NoSupporters"), confirmTowerStart, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}

		confirmTowerStart();
	}

	void confirmTowerStart()
	{
		{
			// Relies on recordStageInfo having been set by OnClick_TowerStart, and the stage index
			// is taken from it after the panel is shown.
			PanelRoot.Show<UIPanel_BuffShopNMultiSelect>().CurrentBattleState = UIPanel_BuffShopNMultiSelect.eBattleState.eBattleState_GuildDungeon;
			PanelRoot.Get<UIPanel_BuffShopNMultiSelect>().stageIndex = (int)(recordStageInfo.Index);
		}
	}

	void OnClick_TowerExit()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildDungeon();
		// UI 보여줌.
		PanelRoot.Show<UIPanel_Guild_Info>();
	}
	/**	파티 정보 갱신함수. */
	void UpdatePartyInfo()
	{
		// Slot i maps directly to ePartySlot i. Only slots 1 and 2 have empty placeholders, so
		// slot 0 toggles none. An empty slot hides its icon, while a filled slot only receives the
		// hero.
		for (int i = 0; i < m_PartySlotInfoList.Count; i++)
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
	/**	서포터 정보 갱신함수. */
	public void UpdateSupportersInfo()
	{
		for (int i = 0; i < m_SupportersInfoList.Count; i++)
		{
			//	index 첫번째가 3이다.
			Player_Info.ePartySlot loopEnum = Player_Info.ePartySlot.eSupporters_1 + i;

			// Stops at eMax, so list entries beyond the enum are left untouched.
			if (Player_Info.ePartySlot.eMax <= loopEnum)
				return;

			// A missing supporter marks the icon empty and clears its hero instead of hiding it.
			if (Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, loopEnum) != null)
			{
				m_SupportersInfoList[i].IsEmpty = false;
				m_SupportersInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, loopEnum);
			}
			else
			{
				m_SupportersInfoList[i].IsEmpty = true;
				m_SupportersInfoList[i].heroInfo = null;
			}
		}
	}
}
