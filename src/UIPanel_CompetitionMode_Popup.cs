/*
 * Shows the competition-mode popup: an entry button per game mode, each with cover objects that
 * lock it or mark it as coming, closed or beta. Awake registers the panel, ties the back action to
 * OnClose, builds the countdown format and assigns sprite names. Start then runs UpdateInfo once
 * to set every cover from player level, ConsoleValue switches, the raid table and the boss raid
 * schedule. Update keeps the pig coin countdown and the boss raid label current each frame. The
 * click handlers repeat the level gates, show a confirm message when blocked, and otherwise ask
 * UIEventReceiver_SelectCharState to open the mode, mostly hiding this popup afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/CompetitionMode/Panel_CompetitionMode_Popup", "Anchor_Center")]
public class UIPanel_CompetitionMode_Popup : MonoBehaviour
{
	public GameObject arenaCover;
	public GameObject realtime_arenaCover;
	public GameObject waveCover;
	public GameObject towerCover;
	public GameObject pikunCover;
	public GameObject pikunCover_Comming;
	public GameObject pikunCover_Clear;
	public GameObject attributeCover;
	public GameObject eventCover;
	public GameObject eventCover_Comming;
	public GameObject totalBattleCover;
	public GameObject bigbossCover;
	public GameObject RenewArenaCover;
	public GameObject realtime_beta;
	public GameObject raid_beta;
	[SerializeField]
	private UILabel label_pikunRemainTime;
	public GameObject NetPlay_Button;
	public GameObject bigbossCover_Close;
	public UILabel label_bossraidTimeEvent;

	/// <summary>
	/// Built once in Awake as a composite format with slots {0}, {1} and {2}, each followed by a
	/// localized unit word; OnUpdate_PikunRefreshTime fills it with hours, minutes and seconds.
	/// </summary>
	private StringBuilder format_pikunRefreshTime;

	/// <summary>
	/// Awake writes indexes 0 through 9, so the inspector list needs at least ten entries or Awake
	/// throws ArgumentOutOfRangeException.
	/// </summary>
	public List<UITextureFromAssetBundle> m_textureList = new List<UITextureFromAssetBundle>();

	private void Awake()
	{
		PanelRoot.Register<UIPanel_CompetitionMode_Popup>(this, null);
		// Pushing OnClose onto the undo stack makes the back action close the popup the same way
		// as the close button.
		UndoRoot.StackCommand(this, OnClose);
		this.format_pikunRefreshTime = new StringBuilder();
		// With 2 hours, 5 minutes and 9 seconds the finished text reads 2, hour word, 5, minute
		// word, 9, second word.
		this.format_pikunRefreshTime.Append("{0}").Append(LocaleString.Find("Common.Hour"));
		this.format_pikunRefreshTime.Append("{1}").Append(LocaleString.Find("Common.Minute"));
		this.format_pikunRefreshTime.Append("{2}").Append(LocaleString.Find("Common.Second"));

		// Each index must match the button order in the prefab's list, since only the position
		// ties a texture to its mode.
		m_textureList[0].spriteName = "realtimepvp";
		m_textureList[1].spriteName = "pvp";
		m_textureList[2].spriteName = "wave";
		m_textureList[3].spriteName = "tower";
		m_textureList[4].spriteName = "pikunRoom";
		m_textureList[5].spriteName = "Attribute";
		m_textureList[6].spriteName = "event";
		m_textureList[7].spriteName = "monster";
		m_textureList[8].spriteName = "totalbattle";
		m_textureList[9].spriteName = "raidboss";
	}

	private void OnDestroy()
	{
		this.arenaCover = null;
		this.RenewArenaCover = null;
		this.realtime_arenaCover = null;
		this.waveCover = null;
		this.towerCover = null;
		this.pikunCover = null;
		this.pikunCover_Comming = null;
		this.pikunCover_Clear = null;
		this.attributeCover = null;
		this.eventCover = null;
		this.eventCover_Comming = null;
		this.totalBattleCover = null;
		this.raid_beta = null;
		this.realtime_beta = null;
		this.label_pikunRemainTime = null;
		this.format_pikunRefreshTime = null;

		m_textureList.Clear();
		m_textureList = null;
	}

	private void OnClose()
	{
		// With the world map open only the top menu returns; otherwise the top sub buttons and the
		// level difficulty panel come back too, and the bottom menu returns in both cases.
		if (RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen)
		{
			PanelRoot.Show<UIPanel_TopMenu>();
		}
		else
		{
			PanelRoot.Show<UIPanel_TopMenu>().SetShowTopSubButtons(true);
			PanelRoot.Show<UIPanel_LevelDifficulty>();
		}

		PanelRoot.Show<UIPanel_BottomMenu>();
		PanelRoot.Hide(this);
	}

	private void Start()
	{
		// The covers are computed here only; Update does not recompute them, so level or switch
		// changes made while the popup is open are not reflected.
		UpdateInfo();
	}

	private void Update()
	{
		OnUpdate_PikunRefreshTime();
		BossRaidTimeEvent();
	}

	/// <summary>
	/// Every cover is first hidden and then re-enabled by level band (below 5, below 7, below 9,
	/// otherwise). Level 6, for example, gets the wave and tower covers plus either the pikun cover
	/// or its coming cover.
	/// </summary>
	private void UpdateInfo()
	{
		
		//디폴트 상태를 만든다.
		this.arenaCover.SetActive(false);
		this.RenewArenaCover.SetActive(false);

		this.realtime_arenaCover.SetActive(false);

		this.waveCover.SetActive(false);
		this.towerCover.SetActive(false);
		this.pikunCover.SetActive(false);
		this.pikunCover_Comming.SetActive(false);
		this.pikunCover_Clear.SetActive(false);
		this.attributeCover.SetActive(false);
		this.eventCover.SetActive(false);
		this.eventCover_Comming.SetActive(false);
		this.totalBattleCover.SetActive(false);
		this.raid_beta.SetActive(false);
		this.realtime_beta.SetActive(false);
		this.bigbossCover.SetActive(false);
		this.bigbossCover_Close.SetActive(false);

        this.NetPlay_Button.SetActive(true);

		//=========================================
		if (Player_Info.instance.Lv < 30) totalBattleCover.SetActive(true);

		if (0 < ConsoleValue.Find("realTimeArenaBeta"))
			this.realtime_beta.SetActive(true);

		if (0 < ConsoleValue.Find("raidBeta"))
			this.raid_beta.SetActive(true);

		// A value of 0 shows RenewArenaCover; a value of 1 can show arenaCover, but only below
		// level 5; any other value shows neither.
		this.RenewArenaCover.SetActive(0 == ConsoleValue.Find("ReNewArenaOpen"));

		// In these lower bands attributeCover and eventCover are left hidden.
		if (Player_Info.instance.Lv < 5)
		{
			this.arenaCover.SetActive(1 == ConsoleValue.Find("ReNewArenaOpen"));
			this.realtime_arenaCover.SetActive(true);
			this.waveCover.SetActive(true);
			this.towerCover.SetActive(true);
			this.bigbossCover.SetActive(true);
			if (ConsoleValue.Find("Mode.PiKun.Open") == 1)
			{
				this.pikunCover.SetActive(true);
			}
			else
			{
				pikunCover_Comming.SetActive(true);
			}
		}
		else if (Player_Info.instance.Lv < 7)
		{
			this.waveCover.SetActive(true);
			this.towerCover.SetActive(true);
			if (ConsoleValue.Find("Mode.PiKun.Open") == 1)
			{
				this.pikunCover.SetActive(true);
			}
			else
			{
				pikunCover_Comming.SetActive(true);
			}
		}
		else if (Player_Info.instance.Lv < 9)
		{
			this.towerCover.SetActive(true);
			if (ConsoleValue.Find("Mode.PiKun.Open") == 1)
			{
				this.pikunCover.SetActive(true);
			}
			else
			{
				pikunCover_Comming.SetActive(true);
			}
		}
		else
		{
			// Record 1 of Table_RaidInfo supplies LimitLevel; when the record is missing, both
			// boss covers stay hidden.
			Record_RaidInfo raidInfo = GameKernel.GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;

			if (raidInfo != null)
			{
				if (Player_Info.instance.Lv < raidInfo.LimitLevel)
				{
					this.bigbossCover.SetActive(true);
					this.bigbossCover_Close.SetActive(false);
				}
				else
				{
					NetPlay_BossRaidGame boss = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();

					// The schedule is filled from BossRaidPeriodlist only when a boss raid game
					// exists; during a current raid event both covers are hidden, otherwise the
					// closed cover appears.
					TimeEventBossRaid event_time = new TimeEventBossRaid();
                    if (null != boss)
                    {
                        event_time.ClearAll();
                        event_time.GetRaidList(boss.BossRaidPeriodlist);
                    }

                    if (null != event_time && null != event_time.FindBossRaidCurrentEventInfo())
					{
						this.bigbossCover.SetActive(false);
						this.bigbossCover_Close.SetActive(false);
					}
					else if (Player_Info.instance.Lv >= raidInfo.LimitLevel)
					{this.bigbossCover.SetActive(false);
						this.bigbossCover_Close.SetActive(true);}
                }
			}
			// The pikun covers first; the attribute and total battle lock below holds either way.
			if (ConsoleValue.Find("Mode.PiKun.Open") == 1)
			{
				// Below level 10 the mode is locked. From level 10 up, the clear cover appears
				// while the Pig coin is empty, and Update then writes the countdown into it.
				if (Player_Info.instance.Lv < 10)
				{
					this.pikunCover.SetActive(true);
				}
				else
				{
					this.pikunCover_Clear.SetActive(Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).isEmpty);
				}
			}
			else
			{
				pikunCover_Comming.SetActive(true);
			}

			// Levels 9 through 29 reach this branch, so they get the attribute and total battle
			// locks here.
			if (Player_Info.instance.Lv < 30)
			{
				this.attributeCover.SetActive(true);
				this.totalBattleCover.SetActive(true);
			}
		}
	}

	private void OnClick_Button_Enter_Arena()
	{
		// TryLock failing means another tap took the 0.4 lock just before, so repeated taps inside
		// that window are ignored.
		if (!UITouchBlocker.TryLock(0.4f)) return;

		// The open switch is checked before the level, so a closed arena shows its own message
		// even to low-level players.
		if (0 == ConsoleValue.Find("ReNewArenaOpen"))
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.NotOpenRenewArena"));
			return;
		}

		if (Player_Info.instance.Lv < 5)
		{
			string message = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 5);
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
			return;
		}

		// The mode opens only when logged in, but the popup hides either way.
		if (true == Player_Info.instance.LoginOK) SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenArena();

		PanelRoot.Hide(this);
	}

	private void OnClick_Button_Enter_Wave()
	{
		if (!UITouchBlocker.TryLock(0.4f)) return;

		if (Player_Info.instance.Lv < 7)
		{
			string message = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 7);
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
			return;
		}

		if (true == Player_Info.instance.LoginOK) SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenWave();

		PanelRoot.Hide(this);
	}

	private void OnClick_Button_Enter_Tower()
	{
		if (!UITouchBlocker.TryLock(0.4f)) return;

		if (Player_Info.instance.Lv < 9)
		{
			string message = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 9);
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
			return;
		}

		if (true == Player_Info.instance.LoginOK) SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenTower();

		PanelRoot.Hide(this);
	}

	private void OnClick_Button_Enter_PikunMountain()
	{
		if (!UITouchBlocker.TryLock(0.4f)) return;

		// Order of checks: mode switch, then level 10, then login, then a non-empty Pig coin. An
		// empty coin shows a limit message and keeps the popup open.
		if (ConsoleValue.Find("Mode.PiKun.Open") == 1)
		{
			if (Player_Info.instance.Lv < 10)
			{
				string message = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 10);
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
				return;
			}

			if (true == Player_Info.instance.LoginOK)
			{
				if (!Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).isEmpty)
				{
					SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenPikunMountain();
				}
				else
				{
					// With PigMaxCoin 3 the event message is formatted with 3; with 1 or less the
					// plain limit message is shown.
					int pigValue = (int)ConsoleValue.Find("PigMaxCoin");
					if (pigValue > 1)
					{
						string message = string.Format(LocaleString.Find("Lobby.Competition.Pikun.Limit.Event"), pigValue);
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
					}
					else
					{
						string message = string.Format(LocaleString.Find("Lobby.Competition.Pikun.Limit"));
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
					}
					return;
				}
			}

			PanelRoot.Hide(this); 
		}
		else
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Ready");
			return;
		}

	}

	private void OnClick_Button_Enter_Event()
	{
		if (!UITouchBlocker.TryLock(0.4f)) return;
		// Opens the event list with no level check and leaves this popup shown.
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenEventModeList();
	}

	private void OnClick_Button_Enter_Attribute()
	{
		if (!UITouchBlocker.TryLock(0.4f)) return;

		StartCoroutine(Coroutine_Enter_Attribute());
	}

	private IEnumerator Coroutine_Enter_Attribute()
	{
		// Waits until the attribute data request run on RootScript finishes, so the dungeon opens
		// with fresh data.
		yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_P_GET_GAME_ATTRIBUTE_DATA());

		if (true == Player_Info.instance.LoginOK) SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenAttributeDungeon();
		PanelRoot.Hide(this);
	}

	private void OnClick_Button_Enter_BigBoss()
	{
		if (!UITouchBlocker.TryLock(0.4f)) return;
		// This button only reports the mode as not ready.
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Ready");
	}

	private void OnClick_Button_Enter_Raid()
	{
		if (!UITouchBlocker.TryLock(0.4f)) return;
		// Uses the same raid record and schedule checks as UpdateInfo, so the button's result
		// matches the covers shown.
		Record_RaidInfo raidInfo = GameKernel.GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;
		if (raidInfo == null)
		{
			Debug.LogError("[Fatal Error] Invalid Table (Table_RaidInfo)");
			return;
		}

		if (Player_Info.instance.Lv < raidInfo.LimitLevel)
		{
			string message = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), raidInfo.LimitLevel);
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
			return;
		}

        NetPlay_BossRaidGame boss = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();

        TimeEventBossRaid event_time = new TimeEventBossRaid();
        if (null != boss)
        {
            event_time.ClearAll();
            event_time.GetRaidList(boss.BossRaidPeriodlist);
        }

        // Outside a current raid period the player gets the invalid-time message and the popup
        // stays open.
        if (null == event_time || null == event_time.FindBossRaidCurrentEventInfo())
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("NetPlay.BossRaid.InvalidTime");
            return;
        }

        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenBossRaid();
        PanelRoot.Hide(this);
	}

	private void OnClick_Button_Enter_MonsterBattle()
	{
	}

	private void OnClick_Button_Enter_RealTimeArana()
	{
		if (!UITouchBlocker.TryLock(0.4f)) return;
		if (Player_Info.instance.Lv < 5)
		{
			string message = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 5);
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
			return;
		}
		// Opens the real-time PVP entry panel on top without hiding this popup.
		PanelRoot.Show<UIPanel_RealTimePVPEnter>();
	}
	private void OnClick_Button_Enter_TotalBattle()
	{
		if (!UITouchBlocker.TryLock(0.4f)) return;

		if (Player_Info.instance.Lv < 30)
		{
			string message = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 30);
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
			return;
		}

		// Hides by type rather than by instance, then asks the receiver to open total battle.
		PanelRoot.Hide<UIPanel_CompetitionMode_Popup>();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTotalBattle();
	}

	public void OnClick_Button_Close()
	{
		if (!UITouchBlocker.TryLock(0.4f)) return;
		OnClose();
	}

	void OnUpdate_PikunRefreshTime()
	{
		if (pikunCover_Clear.activeSelf)
		{
			PlayCoin pigCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig);
			if (true == pigCoin.isEmpty)
			{
				// TotalHours is cast to int so counts past a day do not wrap: 93784 seconds gives
				// 26, 3 and 4, while 3725 gives 1, 2 and 5.
				TimeSpan timeSpan = new TimeSpan(0, 0, pigCoin.SecondsToCharge);
				this.label_pikunRemainTime.text = string.Format(this.format_pikunRefreshTime.ToString(), (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
			}
			else
			{
				this.label_pikunRemainTime.text = string.Empty;
			}
		}
	}

	void BossRaidTimeEvent()
	{
        // Runs every frame with a fresh schedule object, which is why no ClearAll is needed here.
        NetPlay_BossRaidGame boss = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();

        TimeEventBossRaid event_time = new TimeEventBossRaid();
        if (null != boss)
        {
            event_time.GetRaidList(boss.BossRaidPeriodlist);
        }

        if (null != event_time && null != event_time.FindBossRaidCurrentEventInfo())
        {
            // The bracketed prefix is an NGUI color tag. The text is only set during a current
            // event and is not cleared afterwards here.
            this.label_bossraidTimeEvent.text = string.Format("[29D3FE]" + LocaleString.Find("Lobby.Competition.BigBoss.Message3"));
            
        }
	}


}
