/*
 * Drives real-time PvP matchmaking for two modes, normal and league, chosen by
 * ArenaNetManager.instance.Mode. Awake shows the matching half of the UI and wires the undo
 * handler and show callback for that mode. Update refreshes the stamina labels each frame and
 * counts down the restart cooldown. Ready goes through client checks, an optional gem prompt and
 * then Coroutine_Ready, which connects to the match server, waits for a match, switches to the
 * play server and enters a room. Cancel, close and undo all go through MatchCancel, and the flags
 * IsReady, IsPlayConnecting and CoroutineReadyStop coordinate these paths with the running
 * coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/////////////////////////////////////////////////////////
#region 대전(대결) Panel_BattleArenaNet

[UIPanelPrefab("Prefabs/UI/ArenaNet/Panel_BattleArenaNet", "Anchor_Center")]
public class UIPanel_BattleArenaNet : MonoBehaviour
{
	#region Define
	/// <summary>
	/// Gem cost offered in normal mode when the Pvp coins are empty;
	/// OnUseGem_InstedStamina_ArenaNet compares the player's gems against this value in either
	/// mode.
	/// </summary>
	public static readonly int PRICE_GEM = 5;
	#endregion

	#region Variables

	/// <summary>
	/// Awake activates m_Normal only in ArenaNet mode and m_League only in ArenaNetLeague mode, so
	/// every normal-only or league-only field below belongs under one of these roots.
	/// </summary>
	[SerializeField] GameObject m_Normal = null;
	[SerializeField] GameObject m_League = null;

	[SerializeField]
	private UIButton_About m_Button_About = null;

	[SerializeField]
	private UILabel m_Label_Strikerate_Value = null;
	[SerializeField]
	private UILabel m_Label_WinCount_Value = null;
	[SerializeField]
	private UILabel m_Label_DefeatCount_Value = null;
	[SerializeField]
	private UILabel m_Label_WeekWinCount_Value = null;
	[SerializeField]
	private UILabel m_Label_WeekDefeatCount_Value = null;
	/// <summary>
	/// Icons indexed by list position, which is cast to Player_Info.ePartySlot; slots 1 and 2 have
	/// the placeholder objects below, slot 0 has none.
	/// </summary>
	[SerializeField]
	private List<UIHero_Icon> m_PartySlotInfoList = null;
	[SerializeField]
	private GameObject m_PartySlotEmpty1;
	[SerializeField]
	private GameObject m_PartySlotEmpty2;

	[SerializeField]
	private List<UIHero_Icon> m_PartySlotInfoList_League = null;
	[SerializeField]
	private GameObject m_PartySlotEmpty1_League;
	[SerializeField]
	private GameObject m_PartySlotEmpty2_League;

	/// <summary>
	/// Ready and Cancel are swapped by the code: Cancel is visible only while a match is being
	/// searched, and the undo handler uses its activeSelf to tell matching from idle.
	/// </summary>
	[SerializeField]
	private GameObject m_Button_Ready = null;
	[SerializeField]
	private GameObject m_Button_Cancel = null;
	[SerializeField]
	private UIButton m_Button_TeamSetting = null;
	[SerializeField]
	private UILabel m_Label_JoinCount = null;
	[SerializeField]
	private UILabel m_Label_JoinRecharge = null;

	[SerializeField]
	private UISprite m_Sprite_MyRank_League = null;
	[SerializeField]
	private UILabel m_Label_MyRank_Type_League = null;
	[SerializeField]
	private UILabel m_Label_MyRank_Point_League = null;
	[SerializeField]
	private UILabel m_Label_MyRank_SubRank = null;
	[SerializeField]
	private UILabel m_Label_MyRank_League_Value = null;
	[SerializeField]
	private UILabel m_Label_Strikerate_League_Value = null;
	[SerializeField]
	private UILabel m_Label_WinCount_League_Value = null;
	[SerializeField]
	private UILabel m_Label_DefeatCount_League_Value = null;
	[SerializeField]
	private GameObject m_Button_Ready_League = null;
	[SerializeField]
	private GameObject m_Button_Cancel_League = null;

	/// <summary>
	/// Shown in league mode as the negative PvpLeagueStamina cost, rewritten every frame in Update.
	/// </summary>
	[SerializeField]
	private UILabel UseStaminaLabel = null;

	[SerializeField]
	private UILabel m_Label_JoinCount_League = null;
	[SerializeField]
	private UILabel m_Label_JoinOk_League = null;

	/// <summary>
	/// Set true when Coroutine_Ready begins and checked by OnReady and the coroutine to block a
	/// second start; the failure and cancel paths set it back to false.
	/// </summary>
	public bool IsReady { get; set; }
	/// <summary>
	/// True once a match is complete and the play-server connection starts; OnCancel ignores clicks
	/// while it is set, and MatchCancel then shuts the connection down instead of sending a match
	/// cancel.
	/// </summary>
	public bool IsPlayConnecting { get; set; }
	/// <summary>
	/// Set by MatchCancel; Coroutine_Ready tests it after each yield and exits without touching the
	/// UI, leaving that to the caller that cancelled.
	/// </summary>
	public bool CoroutineReadyStop { get; set; }

	/// <summary>
	/// Seconds left before Ready may be pressed again; OnReady sets it to 10 and Update lowers it
	/// by unscaled time, so a changed Time.timeScale does not stretch it, and clamps it at 0.
	/// </summary>
	float m_RestartTimer;
	#endregion

	#region Unity event functions
	void Awake()
	{
		// Registered so other code can reach this panel through PanelRoot.Get.
		PanelRoot.Register<UIPanel_BattleArenaNet>(this);

		m_Normal.SetActive( ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet );
		m_League.SetActive( ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNetLeague );
		
		// League mode points CurrentModePartyGroup at eGroup_ArenaNet, which is the group
		// UpdateBattleArenaNetLeague reads; normal mode reads CurrentPartyGroup instead.
		// onShowBegin makes the stats refresh each time the panel is shown.
		switch( ArenaNetManager.instance.Mode )
		{
		case ArenaNetManager.eMode.ArenaNet:
			m_Button_About.aboutIndex = (int)AttentionGuideTextFetcher.LocaleIndex.ArenaNet;
			// The undo handler is pushed once here; each handler pushes itself again on every path
			// that keeps the panel open, so the next back press is still caught.
			UndoRoot.StackCommand( this, OnCallback_UndoCommand, false );
			GetComponent<ShowHidePanel>().onShowBegin = UpdateBattleArenaNet;
			break;
		case ArenaNetManager.eMode.ArenaNetLeague:
			Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_ArenaNet;
			m_Button_About.aboutIndex = (int)AttentionGuideTextFetcher.LocaleIndex.ArenaNetLeague;
			UndoRoot.StackCommand( this, OnCallback_UndoCommand_League, false );
			GetComponent<ShowHidePanel>().onShowBegin = UpdateBattleArenaNetLeague;
			break;
		}

		// 리그 스태미너 초기화
		if ( Player_Info.instance._serverDateTime.Check_LoginTime_MidNight() )
		{
			// When the login-time midnight check passes, the league stamina estimate is recomputed
			// from the current server time.
			Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.PvpLeague ).UpdateEstimate( Player_Info.instance._serverDateTime.GetServerDateTime(), true );
		}
	}

	void Start()
	{
		// Any previous network session is shut down and the manager state cleared before this
		// panel starts its own matching.
		Swift.Infra.Manager.INSTANCE.ShutDown();
		ArenaNetManager.instance.Clear();

		// Auto-Refresh
		StartCoroutine( ArenaNetManager.instance.Coroutine_P_ARENA_PVP_RECORD_RESET_U() );

		// Only the day-of-month of the manager's time and the local clock are compared; for
		// example day 14 against day 15 starts the ranking reset coroutine, while the same day
		// number in different months does not.
		DateTime rankingResetTime = ArenaNetManager.instance.CurDateTime;

		if ( rankingResetTime.Day != DateTime.Now.Day )
		{
			StartCoroutine( RankingManager.instance.Coroutine_P_GAME_RECORD_RANK_RESET_U() );
		}
	}

	void Update()
	{
		// The Swift network manager is ticked from here every frame while the panel exists; the
		// UIFLOW states polled by Coroutine_Ready are read from its entity.
		Swift.Infra.Manager.INSTANCE.Update();

		switch ( ArenaNetManager.instance.Mode )
		{
		case ArenaNetManager.eMode.ArenaNet:
			PlayCoin playCoin = Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.Pvp );
			// Shown as Current/Max plus a localized suffix, for example 3 of 5 coins gives "3/5"
			// followed by the Common.Number text.
			m_Label_JoinCount.text = playCoin.Current + "/" + playCoin.Max + LocaleString.Find( "Common.Number" );
			m_Label_JoinRecharge.text = playCoin.SecondsToChargeText;	
			break;
		case ArenaNetManager.eMode.ArenaNetLeague:
			PlayCoin playCoin2 = Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.PvpLeague );
			m_Label_JoinCount_League.text = playCoin2.Current + "/" + playCoin2.Max + LocaleString.Find( "Common.Number" );
			UseStaminaLabel.text = "-" + ConsoleValue.Find( "PvpLeagueStamina" );
			// The join window is re-evaluated every frame, so the label flips between the cyan OK
			// text and the red text as the server time crosses a window edge.
			if ( bCheck_JoinDate() == true )
			{
				m_Label_JoinOk_League.text = LocaleString.Find( "Lobby.PvpLeague.OKEnter" );
				m_Label_JoinOk_League.color = Color.cyan;
			}
			else
			{
				m_Label_JoinOk_League.text = LocaleString.Find( "Lobby.PvpLeague.NOEnter" );
				m_Label_JoinOk_League.color = Color.red;
			}
			break;
		}

		// Clamped at zero so OnReady's "> 0" test ends exactly when the cooldown runs out.
		m_RestartTimer = Mathf.Max( 0, m_RestartTimer - Time.unscaledDeltaTime );
	}

	void OnDestroy()
	{
		m_Normal = null;
		m_League = null;

		m_Button_About = null;

		m_Label_Strikerate_Value = null;
		m_Label_WinCount_Value = null;
		m_Label_DefeatCount_Value = null;
		m_Label_WeekWinCount_Value = null;
		m_Label_WeekDefeatCount_Value = null;
		m_PartySlotInfoList = null;
		m_PartySlotEmpty1 = null;
		m_PartySlotEmpty2 = null;
		m_Button_Ready = null;
		m_Button_Cancel = null;
		m_Button_TeamSetting = null;
		m_Label_JoinCount = null;
		m_Label_JoinRecharge = null;

		m_Sprite_MyRank_League = null;
		m_Label_MyRank_Type_League = null;
		m_Label_MyRank_Point_League = null;
		m_Label_MyRank_SubRank = null;
		m_Label_MyRank_League_Value = null;
		m_Label_Strikerate_League_Value = null;
		m_Label_WinCount_League_Value = null;
		m_Label_DefeatCount_League_Value = null;
		m_Button_Ready_League = null;
		m_Button_Cancel_League = null;

		m_Label_JoinCount_League = null;
		m_Label_JoinOk_League = null;
	}

	/// <summary>
	/// Back handler for normal mode. While the Swift entity is paused locally or by another user,
	/// the press is swallowed and the handler re-stacked. While matching, it restores the idle
	/// buttons and stays open; otherwise it cancels and returns to the competition-mode popup.
	/// </summary>
	void OnCallback_UndoCommand()
	{
		if ( Swift.Infra.Manager.INSTANCE.Entity != null )
		{
			if ( Swift.Infra.Manager.INSTANCE.Entity.Logic.LocalPaused || Swift.Infra.Manager.INSTANCE.Entity.Logic.PausedUserNo != 0 )
			{
				UndoRoot.StackCommand( this, OnCallback_UndoCommand, false );
				return;
			}
		}

		if ( m_Button_Cancel.activeSelf == true )
		{
			m_Button_Cancel.SetActive( false );
			m_Button_Ready.SetActive( true );
			m_Button_TeamSetting.isEnabled = true;
			PanelRoot.Get<UIPanel_BattleArenaNetReward>().RewardButtonActive( true );
			IsReady = false;
			UndoRoot.StackCommand( this, OnCallback_UndoCommand, false );
			MatchCancel();
			return;
		}

		MatchCancel();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArenaNet();
		PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
	}

	/// <summary>
	/// Back handler for league mode; same order of checks as the normal handler but without the
	/// team-setting and reward buttons, which league mode does not toggle.
	/// </summary>
	void OnCallback_UndoCommand_League()
	{
		if ( Swift.Infra.Manager.INSTANCE.Entity != null )
		{
			if ( Swift.Infra.Manager.INSTANCE.Entity.Logic.LocalPaused || Swift.Infra.Manager.INSTANCE.Entity.Logic.PausedUserNo != 0 )
			{
				UndoRoot.StackCommand( this, OnCallback_UndoCommand_League, false );
				return;
			}
		}

		if ( m_Button_Cancel_League.activeSelf == true )
		{
			m_Button_Cancel_League.SetActive( false );
			m_Button_Ready_League.SetActive( true );
			IsReady = false;
			UndoRoot.StackCommand( this, OnCallback_UndoCommand_League, false );
			MatchCancel();
			return;
		}

		MatchCancel();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArenaNet();
		PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
	}
	#endregion

	#region 네트워크 연결 및 매칭 메시지 처리
	private void CheckSession()
	{
	}
	#endregion

	/// <summary>
	/// Fills the normal-mode stats and party icons; called from ShowHidePanel.onShowBegin each time
	/// the panel opens.
	/// </summary>
	void UpdateBattleArenaNet()
	{
		// Counts are summed as floats so the division below is floating-point; with no games at
		// all the rate is shown as "0%" instead of dividing by zero.
		float total_game_cnt = (float)Player_Info.instance.Pvp_total_win_cnt + (float)Player_Info.instance.Pvp_total_lose_cnt;

		// 승률
		if ( total_game_cnt == 0.0f )
		{
			m_Label_Strikerate_Value.text = "0%";
		}
		else
		{
			// For example 7 wins and 3 losses give 7 / 10 * 100 = 70, shown as "70.00%".
			float winrate = (float)Player_Info.instance.Pvp_total_win_cnt / total_game_cnt * 100.0f;

			m_Label_Strikerate_Value.text = winrate.ToString( "0.00" ) + "%";
		}

		// 승,패
		m_Label_WinCount_Value.text = Player_Info.instance.Pvp_total_win_cnt.ToString() + LocaleString.Find( "Arena.Win" );
		m_Label_DefeatCount_Value.text = Player_Info.instance.Pvp_total_lose_cnt.ToString() + LocaleString.Find( "Arena.Lose" );

		// 주간 승 패
		m_Label_WeekWinCount_Value.text = Player_Info.instance.Pvp_win_cnt.ToString() + LocaleString.Find( "Arena.Win" );
		m_Label_WeekDefeatCount_Value.text = Player_Info.instance.Pvp_lose_cnt.ToString() + LocaleString.Find( "Arena.Lose" );


		// 파티

		// 1. 싱글 게임 파티
		for ( int i = 0; i < m_PartySlotInfoList.Count; i++ )
		{
			// A found hero is assigned to the icon and hides the slot's placeholder; a missing
			// hero hides the icon and shows the placeholder, for slots 1 and 2 only.
			if ( Player_Info.instance.FindParty( Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i ) != null )
			{
				m_PartySlotInfoList[ i ].heroInfo = (Player_Info.instance.FindParty( Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i ));

				if ( i == 1 )
				{
					m_PartySlotEmpty1.SetActive( false );
				}
				else if ( i == 2 )
				{
					m_PartySlotEmpty2.SetActive( false );
				}
			}
			else
			{
				( m_PartySlotInfoList[ i ] as UIHero_Icon ).gameObject.SetActive( false );

				if ( i == 1 )
				{
					m_PartySlotEmpty1.SetActive( true );
				}
				else if ( i == 2 )
				{
					m_PartySlotEmpty2.SetActive( true );
				}
			}
		}
	}

	/// <summary>
	/// Fills the league rank, stats and party icons; if no rank record matches the truncated point
	/// value it returns before updating any label or icon.
	/// </summary>
	void UpdateBattleArenaNetLeague()
	{
		var rankRecord = Record_ArenaNetLeagueRankInfo.FindRankInfo( (int)Player_Info.instance.Pvp_League_Rank_Point );
		if ( rankRecord == null )
		{
			return;
		}

		// The player's real ranking picks a medal: 1, then 2 to 10, then 11 to 30, each using a
		// sprite named "medal_" plus a console value. Any other result, such as 0 or 31 and above,
		// uses the tier record's sprite and sub-rank; for example rank 7 takes PvpLeagueRank2.
		int realRank = RankingManager.instance.GetPvpLeagueRealRankingFriend( Player_Info.instance.User_no );
		if ( realRank == 1 )
		{
			m_Sprite_MyRank_League.spriteName = (string.Format( "medal_" + ConsoleValue.Find( "PvpLeagueRank1" ).ToString() ));
			m_Label_MyRank_SubRank.text = string.Empty;
			m_Label_MyRank_Type_League.text = (string.Format( realRank + LocaleString.Find( "Lobby.PvpLeague.RealRank" ) ));
		}
		else if ( realRank > 1 && realRank <= 10 )
		{
			m_Sprite_MyRank_League.spriteName = (string.Format( "medal_" + ConsoleValue.Find( "PvpLeagueRank2" ).ToString() ));
			m_Label_MyRank_SubRank.text = string.Empty;
			m_Label_MyRank_Type_League.text = (string.Format( realRank + LocaleString.Find( "Lobby.PvpLeague.RealRank" ) ));
		}
		else if ( realRank > 10 && realRank <= 30 )
		{
			m_Sprite_MyRank_League.spriteName = (string.Format( "medal_" + ConsoleValue.Find( "PvpLeagueRank3" ).ToString() ));
			m_Label_MyRank_SubRank.text = string.Empty;
			m_Label_MyRank_Type_League.text = (string.Format( realRank + LocaleString.Find( "Lobby.PvpLeague.RealRank" ) ));
		}
		else
		{
			m_Sprite_MyRank_League.spriteName = rankRecord.SpriteName;
			m_Label_MyRank_SubRank.text = rankRecord.SubRank;
			m_Label_MyRank_Type_League.text = rankRecord.RankType + rankRecord.SubRank + LocaleString.Find( "Arena.Net.League.Rank" );
		}

		// League points and the player's league rank are shown whatever medal branch was taken
		// above.
		m_Label_MyRank_Point_League.text = Player_Info.instance.Pvp_League_Rank_Point.ToString() + LocaleString.Find( "Arena.Net.League.Rank.Point" );
		m_Label_MyRank_League_Value.text = RankingManager.instance.MyPvpLeagueRank + LocaleString.Find( "Arena.rank" );

		// 승패
		float total_game_cnt = (float)Player_Info.instance.Pvp_League_Win_Cnt + (float)Player_Info.instance.Pvp_League_Lose_Cnt;

		// 승률
		if ( total_game_cnt == 0.0f )
		{
			m_Label_Strikerate_League_Value.text = "0%";
		}
		else
		{
			float winrate = (float)Player_Info.instance.Pvp_League_Win_Cnt / total_game_cnt * 100.0f;
			m_Label_Strikerate_League_Value.text = winrate.ToString( "0.00" ) + "%";
		}

		// 승,패
		m_Label_WinCount_League_Value.text = Player_Info.instance.Pvp_League_Win_Cnt + LocaleString.Find( "Arena.Win" );
		m_Label_DefeatCount_League_Value.text = Player_Info.instance.Pvp_League_Lose_Cnt + LocaleString.Find( "Arena.Lose" );

		// 파티
		// 2. 연맹 파티
		for ( int i = 0; i < m_PartySlotInfoList_League.Count; i++ )
		{
			// Same slot rule as normal mode, but reading CurrentModePartyGroup, which Awake set
			// for league mode.
			if ( Player_Info.instance.FindParty( Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i ) != null )
			{
				m_PartySlotInfoList_League[ i ].heroInfo = (Player_Info.instance.FindParty( Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i ));

				if ( i == 1 )
				{
					m_PartySlotEmpty1_League.SetActive( false );
				}
				else if ( i == 2 )
				{
					m_PartySlotEmpty2_League.SetActive( false );
				}
			}
			else
			{
				( m_PartySlotInfoList_League[ i ] as UIHero_Icon ).gameObject.SetActive( false );

				if ( i == 1 )
				{
					m_PartySlotEmpty1_League.SetActive( true );
				}
				else if ( i == 2 )
				{
					m_PartySlotEmpty2_League.SetActive( true );
				}
			}
		}
	}

	/// <summary>
	/// TryLock(0.4f) returning false means input is currently blocked, so the click is dropped; the
	/// other click handlers use the same guard.
	/// </summary>
	void OnClick_Close()
	{
		if ( UITouchBlocker.TryLock( 0.4f ) == false )
		{
			return;
		}

		MatchCancel();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArenaNet();
		PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
	}

	/// <summary>
	/// IsArenaNetOpen is set before the arena panel is closed and team setting opened; the three
	/// calls run in this order.
	/// </summary>
	void OnClick_TeamSetting()
	{
		if ( UITouchBlocker.TryLock( 0.4f ) == false )
		{
			return;
		}

		RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaNetOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArenaNet();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
	}

	/// <summary>
	/// Normal mode adds no checks here. League mode refuses the first empty slot or hero-limited
	/// hero, a time outside every open window, or zero league coins, each with its own message;
	/// OnReady then runs the checks shared by both modes.
	/// </summary>
	void OnClick_Ready()
	{
		if ( UITouchBlocker.TryLock( 0.4f ) == false )
		{
			return;
		}

		if ( ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet )
		{
		}
		else
		{
			//캐릭터별 제한 적용

			for( int i = 0 ; i < m_PartySlotInfoList_League.Count ; i++ )
			{
				if( m_PartySlotInfoList_League[ i ].heroInfo == null )
				{
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "Lobby.PvpLeague.NoSetParty" ), null );
					return;
				}

				if (ArenaNetManager.instance.IsHeroLimit(m_PartySlotInfoList_League[i].heroInfo))
				{
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.PvpLeague.NoEnterCharacter"), null);
					return;
				}
			}

			if( bCheck_JoinDate() == false )
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Lobby.PvpLeague.NoEnterTime"), null );
				return;
			}

			if( Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.PvpLeague ).Current <= 0 )
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Lobby.ShortageStaminaNumber"), null );
				return;
			}
		}

		OnReady();
	}

	/// <summary>
	/// Order matters: party validity, already-ready, cooldown, then stamina. The 10-second cooldown
	/// is started before the stamina check, so opening a gem prompt also starts it, and a second
	/// Ready within 10 seconds shows the limit message.
	/// </summary>
	public void OnReady()
	{
		if( ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet )
		{
			if( ArenaNetManager.instance.IsCanStart() == false )
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Arena.Net.Party.Error"), null );
				return;
			}
		}
		else
		{
			if( ArenaNetManager.instance.IsCanStartLeague() == false )
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Arena.Net.Party.Error2"), null );
				return;
			}
		}

		if( IsReady == true )
		{
			return;
		}


		if( m_RestartTimer > 0.0f )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Arena.Net.Ready.Limit"), null );
			return;
		}
		m_RestartTimer = 10.0f;

		// Reset so the manager sees 0 gems unless one of the stamina prompts below sets a cost.
		ArenaNetManager.instance.UseGem = 0;
		PlayCoin.PlayCoinType playCoinType = ( ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet ) ? PlayCoin.PlayCoinType.Pvp : PlayCoin.PlayCoinType.PvpLeague;

		if( ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet )
		{
			// Normal mode prompts only when the Pvp coins are empty, offering PRICE_GEM gems;
			// accepting calls OnUseGem_InstedStamina_ArenaNet.
			if ( Player_Info.instance.GetPlayCoin( playCoinType ).isEmpty )
			{
				string messageFormat = string.Format( LocaleString.Find("Shop.ModeStaminaShortageUseGem"), PRICE_GEM );

				ArenaNetManager.instance.UseGem = (byte)PRICE_GEM;
				PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage( messageFormat, ArenaNetManager.instance.UseGem, OnUseGem_InstedStamina_ArenaNet, null, string.Empty, string.Empty );
				return;
			}
		}
		else
		{
			// League mode prompts when coins are below the PvpLeagueStamina cost; for example 2
			// coins against a cost of 3 prompts. Because OnClick_Ready already refuses 0 coins,
			// this is reached with at least 1 coin. The cost is stored as a byte in UseGem.
			if ( Player_Info.instance.GetPlayCoin( playCoinType ).Current < ConsoleValue.Find( "PvpLeagueStamina" ) )
			{
				string messageFormat = string.Format( LocaleString.Find( "Shop.ModeStaminaShortageUseGem" ), ConsoleValue.Find( "PvpLeagueStamina" ) );

				ArenaNetManager.instance.UseGem = (byte)ConsoleValue.Find( "PvpLeagueStamina" );
				PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage( messageFormat, ArenaNetManager.instance.UseGem, OnUseGem_InstedStamina_ArenaNet, null, string.Empty, string.Empty );
				return;
			}
		}
		
		StartCoroutine( Coroutine_Ready() );
	}

	/// <summary>
	/// Keeps only the hour and minute of the server time and of each PvpLeagueOpen window, on a
	/// fixed date, so windows repeat daily. A window matches from start inclusive to end exclusive,
	/// e.g. 20:00-22:00 matches 21:59 but not 22:00; a window whose end is earlier than its start
	/// matches no time. A null or empty list gives false.
	/// </summary>
	bool bCheck_JoinDate()
	{
		// 리그 오픈 시간 리스트를 받는다
		List<BuffInfo> list = Player_Info.instance.Buff_UI_Mgr.FindBuffEventInfoList( BuffInfo.FunctionType.PvpLeagueOpen );
		DateTime now = new DateTime( 1, 1, 1, Player_Info.instance._serverDateTime.GetServerDateTime().Hour, Player_Info.instance._serverDateTime.GetServerDateTime().Minute, 0 );	//현재 시간

		if( list != null && list.Count > 0 )
		{
			bool IsBuff = false;

			for( int i = 0; i < list.Count; i++ )
			{
				DateTime start = new DateTime( 1, 1, 1, list[ i ].start_time.Hour, list[ i ].start_time.Minute, 0 );	//시작 시간
				DateTime end = new DateTime( 1, 1, 1, list[ i ].end_time.Hour, list[ i ].end_time.Minute, 0 );	//종료 시간

				if( start <= now && end > now )
				{
					IsBuff = true;
				}
			}

			return IsBuff;
		}

		return false;
	}

	void OnClick_Cancel()
	{
		if ( UITouchBlocker.TryLock( 0.4f ) == false )
		{
			return;
		}
		
		OnCancel();
	}

	/// <summary>
	/// Also used as the waiting popup's cancel callback. Ignored once the play-server connection
	/// has begun; otherwise it restores the idle buttons, sets ArenaNetMode back to Normal and
	/// clears IsReady before cancelling the match.
	/// </summary>
	void OnCancel()
	{
		if( IsPlayConnecting == true )
		{
			return;
		}

		switch ( ArenaNetManager.instance.Mode )
		{
		case ArenaNetManager.eMode.ArenaNet:
			m_Button_Cancel.SetActive( false );
			m_Button_Ready.SetActive( true );
			m_Button_TeamSetting.isEnabled = true;
			PanelRoot.Get<UIPanel_BattleArenaNetReward>().RewardButtonActive( true );
			break;
		case ArenaNetManager.eMode.ArenaNetLeague:
			m_Button_Cancel_League.SetActive( false );
			m_Button_Ready_League.SetActive( true );
			break;
		}

		ArenaNetManager.instance.ArenaNetMode = ArenaNetManager.eArenaNetMode.Normal;
		IsReady = false;

		MatchCancel();
	}

	#region Coroutine functions
	/// <summary>
	/// Two-phase connection: match server, then play server. Every failure shows a message, hides
	/// the waiting popup and clears IsReady; a CoroutineReadyStop exit leaves the UI to whoever
	/// cancelled. The outer loop repeats only on MatchRetry.
	/// </summary>
	IEnumerator Coroutine_Ready()
	{
		// Cleared here so a stop left over from an earlier cancel does not end this run.
		CoroutineReadyStop = false;

		if ( IsReady == true )
		{
			yield break;
		}
		
		IsReady = true;
		IsPlayConnecting = false;

		// Cleared before the IP request; the request is expected to set it when it succeeds, so a
		// false value afterwards means the server could not be reached.
		ArenaNetManager.instance.ProcedureCallSuccess = false;
		
		// protocol
		yield return StartCoroutine( ArenaNetManager.instance.Coroutine_P_GET_PVP_IP() );

		if ( CoroutineReadyStop == true )
		{
			yield break;
		}
		
		if ( ArenaNetManager.instance.ProcedureCallSuccess == false )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "System.Patch.State.CannotConnectServer" ), null );
			IsReady = false;
			yield break;
		}

		// Friend matches in normal mode get their own waiting text; both versions pass OnCancel so
		// the popup can cancel matching.
		if ( ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet &&
		    ArenaNetManager.instance.ArenaNetMode == ArenaNetManager.eArenaNetMode.Friend )
		{
			PanelRoot.Show<UIPanel_Message_Wating>().ShowMessage( LocaleString.Find("Lobby.RealTimeArana.WaitingMsg.Friend"), OnCancel, true, true);
		}
		else
		{
			PanelRoot.Show<UIPanel_Message_Wating>().ShowMessage( LocaleString.Find( "Lobby.RealTimeArana.WaitingMsg" ), OnCancel, true, true );
		}

		while( true )
		{
			try
			{
				// Not reconnectable for the match server; set true before the play-server
				// connection further down.
				ArenaNetManager.instance.IsReconnectable = false;

				// Start throwing is caught below; break then leaves the outer loop, ending the
				// coroutine after the error message.
				Swift.Infra.Manager.INSTANCE.Start( 
				                                  ArenaNetManager.instance.MatchServerIP,
				                                  ArenaNetManager.instance.MatchServerPort,
				                                  (ulong)Player_Info.instance.User_no,
				                                  ( 5 << 16 ) + 3 );
			}
			catch
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "System.Patch.State.CannotConnectServer" ), null );
				PanelRoot.Hide<UIPanel_Message_Wating>();
				IsReady = false;
				break;
			}

			// UIFLOW is set to Connecting here and polled once per frame until it reaches Online
			// or Disconnected, or the entity disappears.
			Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.Connecting;
			Swift.Infra.Manager.INSTANCE.Entity.UserId = Player_Info.instance.User_no;
			
			while( true )
			{
				if ( Swift.Infra.Manager.INSTANCE.Entity == null )
				{
					break;
				}
				
				if ( Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected )
				{
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "System.Patch.State.CannotConnectServer" ), null );
					PanelRoot.Hide<UIPanel_Message_Wating>();
					IsReady = false;
					yield break;
				}
				
				if ( Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Online )
				{
					break;
				}
				
				yield return new WaitForEndOfFrame();
				
				if ( CoroutineReadyStop == true )
				{
					yield break;
				}
			}
			
			// A missing entity after the wait is reported as a connection failure.
			if ( Swift.Infra.Manager.INSTANCE.Entity == null )
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "System.Patch.State.CannotConnectServer" ), null );
				PanelRoot.Hide<UIPanel_Message_Wating>();
				IsReady = false;
				yield break;
			}
			
			// The buttons switch to the matching state only after the connection is Online, so a
			// failed connect leaves the idle buttons visible.
			switch ( ArenaNetManager.instance.Mode )
			{
			case ArenaNetManager.eMode.ArenaNet:
				m_Button_TeamSetting.isEnabled = false;
				m_Button_Cancel.SetActive( true );
				m_Button_Ready.SetActive( false );
				PanelRoot.Get<UIPanel_BattleArenaNetReward>().RewardButtonActive( false );
				break;
			case ArenaNetManager.eMode.ArenaNetLeague:
				m_Button_Cancel_League.SetActive( true );
				m_Button_Ready_League.SetActive( false );
				break;
			}
			
			Swift.Infra.Manager.INSTANCE.Entity.SendMatchStart();
			
			bool bBreak = false;
			// Waits for MatchComplete. A sync timeout or disconnect resets UIFLOW to None, shows
			// its message through a root coroutine, restores the Ready button, shuts the
			// connection down and ends the run.
			while( bBreak == false )
			{
				yield return new WaitForEndOfFrame();
				
				if ( CoroutineReadyStop == true )
				{
					yield break;
				}
				
				if ( Swift.Infra.Manager.INSTANCE.Entity == null )
				{
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "System.Patch.State.CannotConnectServer" ), null );
					PanelRoot.Hide<UIPanel_Message_Wating>();
					IsReady = false;
					yield break;
				}
				
				LevelArenaNetReceiver_Swift.UIFlow uiflow = Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW;
				
				if ( uiflow == LevelArenaNetReceiver_Swift.UIFlow.MatchSyncTimeOut )
				{
					Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
					RootScript.StartRootCoroutine( PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage( LocaleString.Find( "Arena.Net.MatchSyncTimeOut" ), null ) );

					switch ( ArenaNetManager.instance.Mode )
					{
					case ArenaNetManager.eMode.ArenaNet:
						m_Button_Cancel.SetActive( false );
						m_Button_Ready.SetActive( true );
						break;
					case ArenaNetManager.eMode.ArenaNetLeague:
						m_Button_Cancel_League.SetActive( false );
						m_Button_Ready_League.SetActive( true );
						break;
					}
					Swift.Infra.Manager.INSTANCE.ShutDown();
					
					if ( PanelRoot.Contains<UIPanel_Message_Wating>() )
					{
						PanelRoot.Hide<UIPanel_Message_Wating>();
					}
					
					IsReady = false;
					yield break;
				}
				
				if ( uiflow == LevelArenaNetReceiver_Swift.UIFlow.MatchComplete )
				{
					bBreak = true;
				}
				else if ( uiflow == LevelArenaNetReceiver_Swift.UIFlow.Disconnected )
				{
					Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
					RootScript.StartRootCoroutine( PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage( LocaleString.Find( "Arena.Net.NetworkDisconnected" ), null ) );

					switch ( ArenaNetManager.instance.Mode )
					{
					case ArenaNetManager.eMode.ArenaNet:
						m_Button_Cancel.SetActive( false );
						m_Button_Ready.SetActive( true );
						break;
					case ArenaNetManager.eMode.ArenaNetLeague:
						m_Button_Cancel_League.SetActive( false );
						m_Button_Ready_League.SetActive( true );
						break;
					}
					Swift.Infra.Manager.INSTANCE.ShutDown();
					
					if ( PanelRoot.Contains<UIPanel_Message_Wating>() )
					{
						PanelRoot.Hide<UIPanel_Message_Wating>();
					}
					
					IsReady = false;
					yield break;
				}
			}

			// The match-server connection is closed before the play-server one is opened, since
			// both go through the same Swift manager.
			Swift.Infra.Manager.INSTANCE.ShutDown();

			// From here OnCancel is ignored and MatchCancel shuts the connection down instead of
			// sending a match cancel.
			IsPlayConnecting = true;

			// Stops if IsReady was cleared during matching, for example by the undo handler.
			if ( IsReady == false )
			{
				yield break;
			}
			
			try
			{
				ArenaNetManager.instance.IsReconnectable = true;

				// Same pattern as the match-server connection, with the play server's address and
				// a different last argument.
				Swift.Infra.Manager.INSTANCE.Start( 
				                                  ArenaNetManager.instance.PlayServerIP,
				                                  ArenaNetManager.instance.PlayServerPort,
				                                  (ulong)Player_Info.instance.User_no,
				                                  ( 6 << 16 ) + 3 );
			}
			catch
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "System.Patch.State.CannotConnectServer" ), null );
				PanelRoot.Hide<UIPanel_Message_Wating>();
				IsReady = false;
				IsPlayConnecting = false;
				break;
			}

			Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.Connecting;
			Swift.Infra.Manager.INSTANCE.Entity.UserId = Player_Info.instance.User_no;
			
			while(true)
			{
				if ( Swift.Infra.Manager.INSTANCE.Entity == null )
				{
					break;
				}
				
				if ( Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected )
				{
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "System.Patch.State.CannotConnectServer" ), null );
					PanelRoot.Hide<UIPanel_Message_Wating>();
					IsReady = false;
					IsPlayConnecting = false;
					yield break;
				}
				
				if ( Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Online )
				{
					break;
				}
				
				yield return new WaitForEndOfFrame();
				
				if ( CoroutineReadyStop == true )
				{
					yield break;
				}
			}
			
			if ( Swift.Infra.Manager.INSTANCE.Entity == null )
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "System.Patch.State.CannotConnectServer" ), null );
				PanelRoot.Hide<UIPanel_Message_Wating>();
				IsReady = false;
				IsPlayConnecting = false;
				yield break;
			}
			
			// After entering the room, CharacterSelect ends the coroutine successfully, leaving
			// IsReady and IsPlayConnecting true. MatchRetry shuts down and restarts the outer loop
			// against the same match server without requesting a new IP.
			Swift.Infra.Manager.INSTANCE.Entity.SendEnterRoom();
			
			bool bRetry = false;
			
			while( true )
			{
				if ( Swift.Infra.Manager.INSTANCE.Entity == null )
				{
					break;
				}
				
				if ( Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected )
				{
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "System.Patch.State.CannotConnectServer" ), null );
					PanelRoot.Hide<UIPanel_Message_Wating>();
					IsReady = false;
					IsPlayConnecting = false;
					yield break;
				}
				
				if ( Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.CharacterSelect )
				{
					break;
				}
				
				if ( Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.MatchRetry )
				{
					bRetry = true;
					IsPlayConnecting = false;
					Swift.Infra.Manager.INSTANCE.ShutDown();
					break;
				}
				
				yield return new WaitForEndOfFrame();
				
				if ( CoroutineReadyStop == true )
				{
					yield break;
				}
			}
			
			if ( bRetry == true )
			{
				continue;
			}
			
			if ( Swift.Infra.Manager.INSTANCE.Entity == null )
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "System.Patch.State.CannotConnectServer" ), null );
				PanelRoot.Hide<UIPanel_Message_Wating>();
				IsReady = false;
				IsPlayConnecting = false;
				yield break;
			}
			
			break;
		}
	}

	/// <summary>
	/// Reached from the gem prompt. With too few gems it offers the gem shop; otherwise it starts
	/// Coroutine_Ready directly, keeping the UseGem value set by OnReady.
	/// </summary>
	void OnUseGem_InstedStamina_ArenaNet()
	{
		if ( Player_Info.instance.Gem < PRICE_GEM )
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find( "Shop.GemShortageBuyGem" ), OnOpenGemShop, null, LocaleString.Find( "Common.Yes" ), LocaleString.Find( "Common.No" ) );
			return;
		}

		StartCoroutine( Coroutine_Ready() );
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	#endregion

	/// <summary>
	/// With no Swift entity it returns before setting CoroutineReadyStop or hiding the waiting
	/// popup. Otherwise it stops the coroutine, then either shuts down the play connection or sends
	/// a match cancel and marks the flow as MatchCanceling.
	/// </summary>
	void MatchCancel()
	{
		if ( Swift.Infra.Manager.INSTANCE.Entity == null )
		{
			return;
		}
		
		CoroutineReadyStop = true;
		PanelRoot.Hide<UIPanel_Message_Wating>();
		
		if ( IsPlayConnecting == true )
		{
			Swift.Infra.Manager.INSTANCE.ShutDown();
			return;
		}
		
		Swift.Infra.Manager.INSTANCE.Entity.SendMatchCancel();
		Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.MatchCanceling;
	}
	
	/// <summary>
	/// Pause and resume are forwarded to the entity only while a connection exists.
	/// </summary>
	void OnApplicationPause( bool i_isPause )
	{
		if ( Swift.Infra.Manager.INSTANCE.Entity == null )
		{
			return;
		}
		
		if ( i_isPause == true )
		{
			Swift.Infra.Manager.INSTANCE.Entity.ApplicationPause();
		}
		else
		{
			Swift.Infra.Manager.INSTANCE.Entity.ApplicationResume();
		}
	}
	
	/// <summary>
	/// Disconnects an open entity when the application quits.
	/// </summary>
	void OnApplicationQuit()
	{
		if ( Swift.Infra.Manager.INSTANCE.Entity != null )
		{
			Swift.Infra.Manager.INSTANCE.Entity.Disconnect( false );
		}
	}
}
#endregion
