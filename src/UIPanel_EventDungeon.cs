/*
 * Drives the event dungeon lobby panel: when it is shown it fills the party and supporter icons
 * and picks the event or electro layout from the select-char back state. Afterwards Update
 * refreshes the coin and remaining-time labels about once per second. When the mode's remaining
 * seconds hit zero, or the server clock passes the next midnight after EventDungeonTime, it
 * freezes and shows a confirm popup. Each exit path closes the same set of open popups, tells
 * UIEventReceiver_SelectCharState the dungeon is closed and brings back either the shortcut menus
 * or the event mode list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/EventDungeon/Panel_EventDungeon", "Anchor_Center")]
public class UIPanel_EventDungeon : MonoBehaviour
{
	public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
	public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();
	public GameObject PartySlotEmpty1;
	public GameObject PartySlotEmpty2;
	public GameObject ElectroMode;
	public UILabel Label_Coin_val;
	public UILabel Label_RemainTime;
	public GameObject EventMode;
	public UILabel Label_ModeEnterCount;
	public UILabel Label_ModeRemainTime;
	public UILabel Label_Mesage;
	public UILabel Label_AllClearDungeon;
	public float m_RemainTime = 0;
	/// <summary>
	/// Starts above activeTime, so the first Update after enabling refreshes at once instead of
	/// waiting a second.
	/// </summary>
	float delaTime = 2f;
	float activeTime = 1f;

	System.TimeSpan remaintime = System.TimeSpan.MinValue;

	public int SelectedStageIndex
	{
		get{ return selectedStageIndex;}
		set{ selectedStageIndex = value;}
	}
	int selectedStageIndex = 0;

	/// <summary>
	/// Set once a reset popup has been shown; every later Update then returns early so the popup is
	/// not raised again each frame.
	/// </summary>
	bool TimeStop = false;

	void Awake()
	{
		PanelRoot.Register<UIPanel_EventDungeon>(this);
		// Registers OnClick_Exit with UndoRoot for this panel, so that stacked command is how the
		// panel is backed out of.
		UndoRoot.StackCommand(this, OnClick_Exit);
		// Party and labels are rebuilt on every show, not once in Awake, so they follow party or
		// mode changes made while hidden.
		this.GetComponent<ShowHidePanel>().onShowBegin = startUpdateInfo;
		selectedStageIndex = 0;
	}

	void OnDestroy()
	{
		m_PartySlotInfoList = null;
		PartySlotEmpty1 = null;
		PartySlotEmpty2 = null;
		Label_Coin_val = null;
		Label_RemainTime = null;
		m_SupportersInfoList = null;
		ElectroMode = null;
		EventMode = null;

		Label_ModeEnterCount = null;
		Label_ModeRemainTime = null;
		Label_Mesage = null;
		Label_AllClearDungeon = null;
	}

	/// <summary>
	/// Confirm callback for the daily reset in Update. Unlike OnExitUpdate it does not reread the
	/// event dungeon info, and it resets selectedStageIndex before closing.
	/// </summary>
	void onExit()
	{
		if(PanelRoot.Contains<UIPanel_BuffShopNFriends>())
		{
			PanelRoot.Get<UIPanel_BuffShopNFriends>().OnClick_Button_Close();
		}
		if(PanelRoot.Contains<UIPanel_HeroInfo_Simple_Popup>())
		{
			PanelRoot.Get<UIPanel_HeroInfo_Simple_Popup>().OnClick_Button_Close();
		}
		if(PanelRoot.Contains<UIPanel_Message_YesNo_UseGem>())
		{
			PanelRoot.Hide<UIPanel_Message_YesNo_UseGem>();
		}
		if(PanelRoot.Contains<UIPanel_Message_YesNo>())
		{
			PanelRoot.Hide<UIPanel_Message_YesNo>();
		}
		if(PanelRoot.Contains<UIPanel_Message_Confirm>())
		{
			PanelRoot.Hide<UIPanel_Message_Confirm>();
		}
		selectedStageIndex = 0;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseEventDungeon();

		// Returns to the shortcut popup's four panels when it was the entry point, otherwise to
		// the event mode list.
		if(RootScript.Get<UIEventReceiver_SelectCharState>().IsShortcutPopupOpen)
		{
			PanelRoot.Show<UIPanel_ShortcutEvents>();
			PanelRoot.Show<UIPanel_TopMenu>();
			PanelRoot.Show<UIPanel_LevelDifficulty>();
			PanelRoot.Show<UIPanel_BottomMenu>();
		}
		else
		{
			PanelRoot.Show<UIPanel_EventModeList>();
		}
	}
	void OnExitUpdate()
	{
		StartCoroutine(Coroutine_OnExitUpdate());
	}
	/// <summary>
	/// Confirm callback for an expired mode timer. It waits for Coroutine_ReadEventDungeonInfo to
	/// finish so that the panels shown next see fresh data, then runs the same closing steps as
	/// onExit.
	/// </summary>
	IEnumerator Coroutine_OnExitUpdate()
	{
		yield return StartCoroutine(Player_Info.instance.Coroutine_ReadEventDungeonInfo());
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseEventDungeon();

		if(PanelRoot.Contains<UIPanel_BuffShopNFriends>())
		{
			PanelRoot.Get<UIPanel_BuffShopNFriends>().OnClick_Button_Close();
		}
		if(PanelRoot.Contains<UIPanel_HeroInfo_Simple_Popup>())
		{
			PanelRoot.Get<UIPanel_HeroInfo_Simple_Popup>().OnClick_Button_Close();
		}
		if(PanelRoot.Contains<UIPanel_Message_YesNo_UseGem>())
		{
			PanelRoot.Hide<UIPanel_Message_YesNo_UseGem>();
		}
		if(PanelRoot.Contains<UIPanel_Message_YesNo>())
		{
			PanelRoot.Hide<UIPanel_Message_YesNo>();
		}
		if(PanelRoot.Contains<UIPanel_Message_Confirm>())
		{
			PanelRoot.Hide<UIPanel_Message_Confirm>();
		}
		if(RootScript.Get<UIEventReceiver_SelectCharState>().IsShortcutPopupOpen)
		{
			PanelRoot.Show<UIPanel_ShortcutEvents>();
			PanelRoot.Show<UIPanel_TopMenu>();
			PanelRoot.Show<UIPanel_LevelDifficulty>();
			PanelRoot.Show<UIPanel_BottomMenu>();
		}
		else
		{
			PanelRoot.Show<UIPanel_EventModeList>();
		}
	}

	void startUpdateInfo()
	{
		UpdateInfo();
	}

	void Start()
	{
		m_RemainTime = Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].remainSec;
	}


	void Update()
	{
		// Time is counted before the mode and TimeStop checks, and only reset after a refresh.
		// While either check returns early, every frame tests again.
		delaTime = delaTime + Time.deltaTime;
		if(delaTime<activeTime) return;

		if( Player_Info.instance.CurrentEventDungeonMode == Player_Info.eEventDungeonMode.eNone )
			return;

		if( TimeStop )
			return;

		// Whole seconds split for the label, e.g. remainSec 90061 gives 1 day, 1 hour, 1 minute, 1
		// second.
		remaintime = System.TimeSpan.FromSeconds(Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].remainSec);

		if(Player_Info.instance.CurrentEventDungeonMode == Player_Info.eEventDungeonMode.eElectro)
		{
			// "#,0" adds group separators, e.g. 12345 shows as "12,345" in cultures that use a
			// comma.
			Label_Coin_val.text = Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eElectro].coin.ToString("#,0");
			Label_RemainTime.text = LocaleString.Find("Lobby.EventDungeon.ElectroRemainTime");
		}
		else
		{
			Label_ModeRemainTime.text = string.Format(LocaleString.Find("Lobby.EventDungeon.RemainTime"), remaintime.Days, remaintime.Hours, remaintime.Minutes, remaintime.Seconds); 
		}
		delaTime = 0f;
		// Read only here, not decremented, so the countdown advances only as other code updates
		// remainSec.
		if(Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].remainSec <= 0)
		{
			TimeStop = true;
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EventDungeon.ResetDungeonInfo"), OnExitUpdate);
		}

		System.DateTime serverTime = Player_Info.instance.EventDungeonTime;

		// Midnight at the start of the day after EventDungeonTime, e.g. 15:30 on the 10th gives
		// 00:00 on the 11th. AddDays handles month and year rollover.
		System.DateTime resetTime =  new System.DateTime(serverTime.AddDays(1).Year, Player_Info.instance.EventDungeonTime.AddDays(1).Month, Player_Info.instance.EventDungeonTime.AddDays(1).Day, 0, 0, 0);

		if(Player_Info.instance._serverDateTime.GetServerDateTime() >= resetTime)
		{
			TimeStop = true;
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EventDungeon.ResetDungeonInfo"), onExit);
		}
	}

	/// <summary>
	/// Clears StartLevel_Info.eventDungeonMode first, then sets the mode layout, then fills party
	/// slot icons by index as ePartySlot, then supporters.
	/// </summary>
	void UpdateInfo()
	{
		StartLevel_Info.eventDungeonMode = false;

		Set_EventMode();
		selectedStageIndex = 0;

		for (int i = 0; i < m_PartySlotInfoList.Count; i++) 
		{
			if(Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i) != null)
			{
				m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);
				// Only slots 1 and 2 have an empty placeholder. Slot 0 just gets its icon hidden
				// when empty.
				if(i==1)
				{
					PartySlotEmpty1.SetActive(false);
				}
				else if(i==2)
				{
					PartySlotEmpty2.SetActive(false);
				}
			}
			else
			{
				m_PartySlotInfoList[i].gameObject.SetActive(false);
				if(i==1)
				{
					PartySlotEmpty1.SetActive(true);
				}
				else if(i==2)
				{
					PartySlotEmpty2.SetActive(true);
				}
			}
		}
		UpdateSupportersInfo();
	}

#region Update Supporters Info

	/// <summary>
	/// List entry i maps to slot eSupporters_1 + i.
	/// </summary>
	public void UpdateSupportersInfo()
	{
		for (int i = 0; i < this.m_SupportersInfoList.Count; ++i)
		{
			Player_Info.ePartySlot partySlot = (Player_Info.ePartySlot)(((int)Player_Info.ePartySlot.eSupporters_1) + i);
			// At most five supporter slots are filled, e.g. a sixth entry (i = 5) makes the method
			// return and leaves that icon unchanged.
			if ((int)Player_Info.ePartySlot.eSupporters_1 + 5 <= (int)partySlot)
			{
				return;
			}

			if(Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, partySlot) != null)
			{
				this.m_SupportersInfoList[i].IsEmpty = false;
				this.m_SupportersInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, partySlot);
			}
			else
			{
				this.m_SupportersInfoList[i].IsEmpty = true;
				// Cleared as well as flagged empty, so an icon never keeps a hero from an earlier
				// party.
				this.m_SupportersInfoList[i].heroInfo = null;
			}
		}
	}
#endregion

	/// <summary>
	/// Back path when the panel is exited. It closes the same popups as onExit, then shows the
	/// competition popup and the event mode list, and tells the select-char state last.
	/// </summary>
	void OnClick_Exit()
	{
		if(PanelRoot.Contains<UIPanel_BuffShopNFriends>())
		{
			PanelRoot.Get<UIPanel_BuffShopNFriends>().OnClick_Button_Close();
		}
		if(PanelRoot.Contains<UIPanel_HeroInfo_Simple_Popup>())
		{
			PanelRoot.Get<UIPanel_HeroInfo_Simple_Popup>().OnClick_Button_Close();
		}
		if(PanelRoot.Contains<UIPanel_Message_YesNo_UseGem>())
		{
			PanelRoot.Hide<UIPanel_Message_YesNo_UseGem>();
		}
		if(PanelRoot.Contains<UIPanel_Message_YesNo>())
		{
			PanelRoot.Hide<UIPanel_Message_YesNo>();
		}
		if(PanelRoot.Contains<UIPanel_Message_Confirm>())
		{
			PanelRoot.Hide<UIPanel_Message_Confirm>();
		}
		selectedStageIndex = 0;
		PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
		PanelRoot.Show<UIPanel_EventModeList>();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseEventDungeon();
	}

	public void OnClick_TeamSetting()
	{
		// TryLock fails while a previous lock is still active, so repeated taps within 0.4 seconds
		// do nothing.
		if (false == UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		
		// The flag is set before OnCloseEventDungeon and OnOpenTeamSetting run, in that order, so
		// both calls see it already true.
		RootScript.Get<UIEventReceiver_SelectCharState>().IsEventDungeonOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseEventDungeon();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
	}

	/// <summary>
	/// Same three steps as OnClick_TeamSetting but without the touch lock.
	/// </summary>
	public void OnMove_TeamSetting()
	{
		RootScript.Get<UIEventReceiver_SelectCharState>().IsEventDungeonOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseEventDungeon();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
	}

	void OnClick_Reward()
	{
		if (false == UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		PanelRoot.Show<UIPanel_EventDungeonReward>();
	}

	/// <summary>
	/// Chooses the layout from CurrentBackState, not from CurrentEventDungeonMode. Any other back
	/// state changes nothing, so labels keep their last values.
	/// </summary>
	void Set_EventMode()
	{
		switch(SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentBackState)
		{
		case UIEventReceiver_SelectCharState.eBackState.eState_EventWeaponDungeon:
			{
				ElectroMode.SetActive(false);
				EventMode.SetActive(true);
				Label_Mesage.text = LocaleString.Find("Lobby.EventDungeon.ClearReward"); 
				Label_AllClearDungeon.text = LocaleString.Find("Lobby.EventDungeon.AllClearReward.Weapon");
				int maxCount = Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eWeapon].maxCount;
				// The round text gets the mode's CurrentCount and maxCount as its two format
				// arguments.
				Label_ModeEnterCount.text = string.Format(LocaleString.Find("Lobby.EventDungeon.Round"), Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eWeapon].CurrentCount, maxCount);
			}
			break;
		case UIEventReceiver_SelectCharState.eBackState.eState_EventArmorDungeon:
			{
				ElectroMode.SetActive(false);
				EventMode.SetActive(true);
				Label_Mesage.text = LocaleString.Find("Lobby.EventDungeon.ClearReward"); 
				Label_AllClearDungeon.text = LocaleString.Find("Lobby.EventDungeon.AllClearReward.Armor");
				int maxCount = Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eArmor].maxCount;
				Label_ModeEnterCount.text = string.Format(LocaleString.Find("Lobby.EventDungeon.Round"), Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eArmor].CurrentCount, maxCount);
			}
			break;
		case UIEventReceiver_SelectCharState.eBackState.eState_EventAccDungeon:
			{
				ElectroMode.SetActive(false);
				EventMode.SetActive(true);
				Label_Mesage.text = LocaleString.Find("Lobby.EventDungeon.ClearReward"); 
				Label_AllClearDungeon.text = LocaleString.Find("Lobby.EventDungeon.AllClearReward.Acc");
				int maxCount = Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eAcc].maxCount;
				Label_ModeEnterCount.text = string.Format(LocaleString.Find("Lobby.EventDungeon.Round"), Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eAcc].CurrentCount, maxCount);
			}
			break;
		case UIEventReceiver_SelectCharState.eBackState.eState_EventHeroDungeon:
			{
				ElectroMode.SetActive(false);
				EventMode.SetActive(true);
				Label_Mesage.text = LocaleString.Find("Lobby.EventDungeon.ClearReward"); 
				Label_AllClearDungeon.text = LocaleString.Find("Lobby.EventDungeon.AllClearReward.Hero");
				int maxCount = Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eHero].maxCount;
				Label_ModeEnterCount.text = string.Format(LocaleString.Find("Lobby.EventDungeon.Round"), Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eHero].CurrentCount, maxCount);
			}
			break;
		case UIEventReceiver_SelectCharState.eBackState.eState_EventElectroDungeon:
			{
				ElectroMode.SetActive(true);
				EventMode.SetActive(false);
				// Plain ToString here, without the separators Update adds, until the next Update
				// refresh replaces it.
				Label_Coin_val.text = Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eElectro].coin.ToString();
			}
			break;
		}
	}
}
