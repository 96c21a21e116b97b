/*
 * Drives the lobby's screen flow. The component registers itself with RootScript, keeps the active
 * sub-screen in currentState, and shows or hides PanelRoot panels for team setting, hero upgrades,
 * arenas, dungeons, guild modes, the world map, visits and the hall of heroes. Start reopens the
 * mode the player came back from, chosen by StartLevel_Info flags. Update polls the managers every
 * 1.5 seconds to switch notification icons. The is...Open flags name the mode to reopen once team
 * setting closes, and currentBackState does the same after a visit. Transition coroutines fade
 * SceneState_SelectChar.blackSprite under forced touch locks counted in thisTouchLock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameKernel;

/// <summary>
/// RootScript.Register and UnRegster are keyed only by this type. Other code, including the static
/// showGameExitPanel below, therefore reaches the component through
/// RootScript.Get&lt;UIEventReceiver_SelectCharState&gt;().
/// </summary>
internal class UIEventReceiver_SelectCharState : MonoBehaviour
{
	/// <summary>
	/// Sub-screen the lobby is showing, numbered from 1. Most Open paths set it and the Close paths
	/// return it to eState_ShowWindow. The two inventory close buttons and Coroutine_OnOpenQuest
	/// switch on it to decide which panels to tear down.
	/// </summary>
	public enum eState
	{
		eState_ShowWindow = 1,
		eState_TeamSetting,
		eState_Strengthen,
		eState_Evolution,
		eState_RuneConvert,
		eState_Visit,
		eState_Transcend,
		eState_EssenceStemp,
		eState_OpenItemInventory,
		eState_TotalBattleTeamSetting,
		eState_HallOfHeroes,
		eState_Practise,
	}

	/// <summary>
	/// Screen to reopen after a visit ends. Coroutine_CloseVisit compares currentBackState against
	/// these values one after another, opens the matching screen and resets it to eState_None.
	/// Start sets the event dungeon values from StartLevel_Info.
	/// </summary>
	public enum eBackState : int
	{
		eState_None,
		eState_Arena,
		eState_Arena_Firends,
		eState_Arena_Revenge,
		eState_Wave,
		eState_Wave_Firends,
		eState_KaKaoFriends,
		eState_Friends,
		eState_Friends_Request,
		eState_Friends_Sended_Request,
		eState_Guild_Join_Visit,
		eState_Guild_MyGulid,
		eState_Guild_Search_Visit,
		eState_Monster,
		eState_MonsterFriend,
		eState_Guild_GiantBoss,
		eState_ArenaNet,
		eState_ArenaNetFriend,
		eState_ArenaNetLeague,
		eState_ArenaNetLeagueFriend,
		eState_GuildBattle,
		eState_TotalBattle,
		eState_HallOfHeroes,
		eState_EventWeaponDungeon,
		eState_EventArmorDungeon,
		eState_EventAccDungeon,
		eState_EventHeroDungeon,
		eState_EventElectroDungeon,
		eState_BossRaid,
		eState_BossRaid_Firends,
	}

	/// <summary>
	/// The notice popups beside the lobby's menu buttons, as indexes of MenuPopup (ePopup numbers).
	/// </summary>
	public enum eMenuPopup
	{
		BUTTON_LABEL_SHOP = (int)NoticeManager.ePopup.Shop,
		BUTTON_LABEL_EVENT = (int)NoticeManager.ePopup.SpecialEvent,
		BUTTON_LABEL_EXCHANGE = (int)NoticeManager.ePopup.EventStore,
		BUTTON_LABEL_TOWERCHALLENGE = (int)NoticeManager.ePopup.ChallengeMode,
		BUTTON_LABEL_COLLECTION = (int)NoticeManager.ePopup.Book,
		BUTTON_LABEL_SUMMON = (int)NoticeManager.ePopup.LuckyBoxShop,
	}

	/// <summary>
	/// One lobby popup per notice type, indexed by the int value of NoticeManager.NOTICE_TYPE.
	/// Start and SetPopup loop over all MAX slots and call into each element, so every slot needs
	/// an assigned popup. OnDestroy drops the array.
	/// </summary>
	public UIItem_LobbyPopup[] MenuPopup = new UIItem_LobbyPopup[(int)NoticeManager.NOTICE_TYPE.MAX];

	public string popup_Open = string.Empty;
	public string popup_Close = string.Empty;

	public GameObject panelShowWindowMain;
	public GameObject Mail_Icon;
	public UILabel label_Mail_Count;
	public GameObject Quest_New_Icon;
	public GameObject Common_Quest_Count_Icon;
	public GameObject Aphrodite_Quest_Count_Icon;
	public UILabel label_Common_Quest_Count;
	public GameObject Community_Icon;
	public UILabel label_Community_Count;
	public GameObject TeamNew_Icon;
	public GameObject RuneNew_Icon;
	public GameObject BookNew_Icon;
	public GameObject GuildNew_Icon;
	public GameObject RuneBookNew_Icon;
	public GameObject HeroBookNew_Icon;
	public GameObject ItemNew_Icon;
	public GameObject LuckyBox_Icon;
	public GameObject StoreNew_Icon;
	public GameObject FridayShopNew_Icon;
	public GameObject Practise_NewIcon;
	public GameObject Practise_ReadyState;
	public GameObject Practise_OnGoingState;
	
	/// <summary>
	/// Cap on free gold gacha draws, read from ConsoleValue "FreeGachaMax" at the end of Start.
	/// Until then it is 0, so in Update any non-negative draw count switches the store marker off.
	/// </summary>
	private int freeChanceGoldCountMax = 0;

	/// <summary>
	/// Start keeps an eState_Visit value that was set before it resumes; any other value is reset
	/// to eState_ShowWindow there.
	/// </summary>
	private eState currentState = eState.eState_ShowWindow;

	/// <summary>
	/// Results of the last quest poll in Update. Quest_New_Icon is shown when either of these is
	/// true.
	/// </summary>
	private bool ShowQuestCommonIcon = false;
	private bool bNeedGetRewardAphroditeQuest = false;

	/// <summary>
	/// Count of UITouchBlocker.ForcedtLock calls made by this component's coroutines and not yet
	/// matched by ForcedUnlock. Each transition coroutine increments it when it locks and
	/// decrements it when it unlocks. A coroutine stopped between the two leaves a positive count,
	/// which OnDestroy and Start unlock one lock at a time.
	/// </summary>
	private int thisTouchLock=0;

	public UnityEngine.Camera UIcamera;

	/// <summary>
	/// Seconds since Update last ran its polling body. It is reset to 0 whenever it reaches
	/// activeTime.
	/// </summary>
	private float delaTime;
	private float activeTime = 1.5f;
	/// <summary>
	/// Countdown in seconds to the next hero event dungeon check in Update. It starts at 5 and is
	/// then set to 300 or 86400, depending on how close the dungeon's start time is.
	/// </summary>
	private float dungeonOpenTime = 5f;
	/// <summary>
	/// Seconds since the arena lobby data was last requested. Coroutine_OnOpenArena requests only
	/// when this is above 300 and then sets it to zero.
	/// </summary>
	private float CheckArenaOpenTime = 310f;

	public GameObject panel_WorldMap2D;
	public GameObject panel_WorldMapTitle;
	public GameObject panel_WorldMapReward;

	/// <summary>
	/// Smaller of the two free gacha waits, in ticks, computed in Update. Zero or below means a
	/// free draw is available.
	/// </summary>
	private double remainTime = 0f;

	/// <summary>
	/// Exposed through IsTeamSettingPanelHiding. It is true for the whole of
	/// Coroutine_OnCloseTeamSetting, including the awaited server save and party rebuild.
	/// </summary>
	private	bool m_bTeamSettingPanelHiding = false;	// TeamSettingPanel가 hide 되는 중

	public bool IsTeamSettingPanelHiding
	{
		get { return m_bTeamSettingPanelHiding; }
	}

	/// <summary>
	/// Mode flags naming the screen to return to after team setting. Coroutine_OnCloseTeamSetting
	/// keeps the lobby menus hidden while most of them are set, then clears each set flag and
	/// reopens its mode. Start and Coroutine_OnOpenQuest reset most of them.
	/// </summary>
	private bool isArenaOpen = false;
	private bool isArenaNetOpen = false;
	private bool isWaveOpen = false;
	private bool isTowerOpen = false;
	private bool isPikunMountain = false;
	private bool isGuildDungeonOpen = false;
	private bool isEventDungeonOpen = false;	
	private bool isAttributeDungeonOpen = false;
	private bool isShortcutPopupOpen = false;
	private bool isMonsterOpen = false;
	private bool isGuildGiantBossOpen = false;
	private bool isGuildBattleOpen = false;
	private bool isGuildCastleMapOpen = false;
	private bool isSiegeBattleOpen = false;
	private bool isFreeGachaOpen = false;
	private bool isBossRaidOpen = false;
	/// <summary>
	/// True while the 2D world map replaces the lobby background. Coroutine_OpenWorldMap sets it
	/// after its fade-out, and Coroutine_CloseWorldMap clears it before its fade. Many close paths
	/// check it to skip rebuilding the lobby party or showing UIPanel_LevelDifficulty.
	/// </summary>
	private bool isWorldMapOpen = false;

	public bool IsArenaOpen
	{
		get {return isArenaOpen;}
		set {isArenaOpen = value;}
	}

	public bool IsArenaNetOpen
	{
		get {return isArenaNetOpen;}
		set {isArenaNetOpen = value;}
	}

	public bool IsWaveOpen
	{
		get {return isWaveOpen;}
		set {isWaveOpen = value;}
	}

	public bool IsTowerOpen
	{
		get {return isTowerOpen;}
		set {isTowerOpen = value;}
	}

	public bool IsPikunMountain
	{
		get {return isPikunMountain;}
		set {isPikunMountain = value;}
	}

	public bool IsGuildDungeonOpen
	{
		get {return isGuildDungeonOpen;}
		set {isGuildDungeonOpen = value;}
	}

	public bool IsEventDungeonOpen
	{
		get {return isEventDungeonOpen;}
		set {isEventDungeonOpen = value;}
	}

	public bool IsAttributeDungeonOpen
	{
		get {return isAttributeDungeonOpen;}
		set {isAttributeDungeonOpen = value;}
	}

	public bool IsShortcutPopupOpen
	{
		get {return isShortcutPopupOpen;}
		set {isShortcutPopupOpen = value;}
	}
	public bool IsMonsterOpen
	{
		get {return isMonsterOpen;}
		set {isMonsterOpen = value;}
	}

	public bool IsGuildGiantBossOpen
	{
		get {return isGuildGiantBossOpen;}
		set {isGuildGiantBossOpen = value;}
	}

	public bool IsGuildBattleOpen
	{
		get {return isGuildBattleOpen;}
		set {isGuildBattleOpen = value;}
	}

	public bool IsGuildCastleMapOpen
	{
		get {return isGuildCastleMapOpen;}
		set {isGuildCastleMapOpen = value;}
	}

	public bool IsSiegeBattleOpen
	{
		get {return isSiegeBattleOpen;}
		set {isSiegeBattleOpen = value;}
	}

	public bool IsFreeGachaOpen
	{
		get { return isFreeGachaOpen; }
		set { isFreeGachaOpen = value; }
	}

	public bool IsBossRaidOpen
	{
		get { return isBossRaidOpen; }
		set { isBossRaidOpen = value; }
	}

	public bool IsWorldMapOpen
	{
		get {return isWorldMapOpen;}
		set {isWorldMapOpen = value;}
	}

	/// <summary>
	/// Hero last chosen while UIPanel_HeroBook_Preview was open. ChangeRenderTargetModel updates it
	/// only in that case, and OnDestroy clears it.
	/// </summary>
	private HeroInfo lastSelectHeroFromBook = null;
	public HeroInfo LastSelectHeroFromBook
	{
		get { return lastSelectHeroFromBook; }
	}

	public eState CurrentState
	{
		get { return currentState; }
	}

	/// <summary>
	/// Read and reset by Coroutine_CloseVisit. The public setter lets other code choose the return
	/// screen before a visit starts.
	/// </summary>
	private eBackState currentBackState = eBackState.eState_None;
	public eBackState CurrentBackState
	{
		get { return currentBackState; }
		set { currentBackState = value; }
	}

	private Player_Info.ePartySlot currentSelecedSlot;
	public Player_Info.ePartySlot CurrentSelecedSlot
	{
		get { return currentSelecedSlot; }
	}

	/// <summary>
	/// Registering in Awake makes the instance reachable through RootScript.Get before this
	/// component's own Start, which waits for the scene state anyway.
	/// </summary>
	void Awake()
	{
		RootScript.Register<UIEventReceiver_SelectCharState>(this);
	}
		
	/// <summary>
	/// Releases every forced touch lock still counted in thisTouchLock, drops scene references and
	/// unregisters the instance. After that, RootScript.Get no longer returns it.
	/// </summary>
	void OnDestroy()
	{	
		for(int i = 0; i < thisTouchLock; ++i)
		{
			UITouchBlocker.ForcedUnlock();
		}
		thisTouchLock = 0;

		panelShowWindowMain = null;
		Mail_Icon = null;
		label_Mail_Count = null;
		Quest_New_Icon = null;
		Common_Quest_Count_Icon = null;
		Aphrodite_Quest_Count_Icon = null;
		label_Common_Quest_Count = null;
		Community_Icon = null;
		label_Community_Count = null;
		TeamNew_Icon = null;
		RuneNew_Icon = null;
		BookNew_Icon = null;
		GuildNew_Icon = null;
		RuneBookNew_Icon = null;
		HeroBookNew_Icon = null;
		ItemNew_Icon = null;
		LuckyBox_Icon = null;
		StoreNew_Icon = null;
		FridayShopNew_Icon = null;
        UIcamera = null;
		panel_WorldMap2D = null;
		panel_WorldMapTitle = null;
		panel_WorldMapReward = null;
		MenuPopup = null;
		
		lastSelectHeroFromBook = null;
		
		RootScript.UnRegster<UIEventReceiver_SelectCharState>();
	}

	/// <summary>
	/// Back-key handler registered with UndoRoot in Start. Each call acts on the first case that
	/// applies and returns: close an event/notice panel, close a system notice, the tutorial
	/// question, leave a visit, close the world map. Only when none applies does it show
	/// UIPanel_GameExit. Because the method is static, it reaches the lobby instance through
	/// RootScript.Get.
	/// </summary>
	static void showGameExitPanel()
	{
		//이벤트 페널이 열려 있으면 닫기
		if(PanelRoot.Contains<UIPanel_EventAndNotice>())
		{
			PanelRoot.Get<UIPanel_EventAndNotice>().gameObject.SendMessage("OnClickClose", SendMessageOptions.DontRequireReceiver);

			return;
		}

		if(PanelRoot.Contains<UIPanel_SystemNotice>())
		{
			PanelRoot.Get<UIPanel_SystemNotice>().gameObject.SendMessage("OnClickClose", SendMessageOptions.DontRequireReceiver);
			
			return;
		}

		// Without a registered EventManager the tutorial check is skipped, and the back key goes
		// on to the visit and world map cases.
		EventManager eventManager = GameKernel.Document.GetClass<EventManager>();
		if(eventManager != null)
		{
			// The tutorial guard applies only while the EndTutorial history key is missing and the
			// stage record from FindStageInfoClearInfo(1, 4) exists and is not cleared.
			if(eventManager.HasHistory("EndTutorial") == false)
			{
				var stage = WorldMapManager.instance.FindStageInfoClearInfo( 1, 4 );
				if(stage != null && stage.isClear == false)
				{
					// The question is open only while it is shown (a hidden one is gone).
					var panel = PanelRoot.Get<UIPanel_Message_YesNo>();
					// A missing panel or animation component counts as not shown, so the next back
					// press asks the question. A press while it is showing hides it instead and
					// resumes an open tutorial dialog.
					var animation = panel != null ? panel.GetComponent<UIShowHidePanelAlphaScale>() : null;

					if(animation == null || animation.NowShowState != UIShowHidePanelAlphaScale.ShowState.Showing)
					{
						string strMessage = string.Empty;
						// The wording depends on whether EndRuneSetting is in the history. Yes
						// runs exitTutorial, and No passes null.
						if(eventManager.HasHistory("EndRuneSetting") == true)
							strMessage = LocaleString.Find("Tutorial.Exit.Message_End");
						else
							strMessage = LocaleString.Find("Tutorial.Exit.Message");
						PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(strMessage, exitTutorial, null, LocaleString.Find("Tutorial.Exit.Button.Yes"), LocaleString.Find("Tutorial.Exit.Button.No"));
					}
					else
					{
						PanelRoot.Hide<UIPanel_Message_YesNo>();

						if(PanelRoot.Contains<UIPanel_TutorialDialog>() == true)
							PanelRoot.Get<UIPanel_TutorialDialog>().continueTutorial();
					}
					// While the tutorial condition holds, the back key never falls through to the
					// exit dialog.
					return;
				}
			}
		}

		//방문페널 열려 있으면 닫기
		if(RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState == eState.eState_Visit)
		{
			RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseVisit();
			return;
		}

		//월드맵 오픈 시 월드맵 닫기
		if(RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen)
		{
			RootScript.Get<UIEventReceiver_SelectCharState>().CloseWorldMap();
			return;
		}

		PanelRoot.Show<UIPanel_GameExit>();
	}

	/// <summary>
	/// Runs as a coroutine. It registers the back-key handler, releases leftover locks and resets
	/// mode flags, then waits frame by frame until SceneState_SelectChar reports isStarted. Only
	/// then does it restore a mode, so no mode panel opens before the scene state has started.
	/// </summary>
	IEnumerator Start()
	{
		UndoRoot.RegisterExitCommand(new UndoRoot.UndoCommand(showGameExitPanel));

		for (int i = 0; i < thisTouchLock; ++i)
		{
			UITouchBlocker.ForcedUnlock();
		}
		thisTouchLock = 0;

		// Reset so that closing team setting does not reopen a mode from an earlier lobby stay.
		// isArenaOpen, isArenaNetOpen, isGuildDungeonOpen and isWorldMapOpen are not reset here.
		isWaveOpen = false;
		isTowerOpen = false;
		isPikunMountain = false;
		isEventDungeonOpen = false;
		isAttributeDungeonOpen = false;
		isMonsterOpen = false;
		isGuildGiantBossOpen = false;
		isGuildBattleOpen = false;
		isSiegeBattleOpen = false;
		isGuildCastleMapOpen = false;
		// 300 plus the first frame's delta exceeds the threshold in Coroutine_OnOpenArena. The
		// first arena opening after Start therefore requests fresh lobby data, for example 300 +
		// 0.016 = 300.016.
		CheckArenaOpenTime = 300f;
		isBossRaidOpen = false;
		
		while ( !SceneState_SelectChar.instance.isStarted)
		{
			yield return new WaitForEndOfFrame();
		}

		// A visit state set before Start resumed is kept, and in that case no mode is restored at
		// all.
		if(currentState != eState.eState_Visit)
		{
			currentState = eState.eState_ShowWindow;
			
			// Only the first StartLevel_Info flag in this chain takes effect. For example, with
			// both waveMode and towerMode set, only OnOpenWave runs.
			if(Player_Info.instance.LoginOK)
			{			
				//soccer멀티 경기 끝난 후 진입 경우
				if(StartLevel_Info.friendMatchMode) PanelRoot.Show<UIPanel_Community>();  
				else if((StartLevel_Info.arenaMode)||(StartLevel_Info.revengeMode)) OnOpenArena();
				else if(StartLevel_Info.waveMode) OnOpenWave();
				else if(StartLevel_Info.towerMode)
				{
					// Returning to the tower forces the lobby layout of the bottom menu: arena and
					// start buttons on, time attack button off.
					var panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
					panelBottomMenu.arenaButton.SetActive(true);
					panelBottomMenu.startButton.SetActive(true);
					panelBottomMenu.timeAttackButton.SetActive(false);

					OnOpenTower();
				}
                else if (StartLevel_Info.guildDungeonMode)
                {
                    OnOpenGuildDungeon();
                    // Cleared here, so later checks of guildDungeonMode, such as the default
                    // branch of Coroutine_OnOpenQuest, no longer see it.
                    StartLevel_Info.guildDungeonMode = false;
                }
				else if(StartLevel_Info.pigMode)
				{
					// The mountain reopens only while the Pig play coin is not empty. Otherwise
					// the competition mode popup is shown instead.
					if(!Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).isEmpty)
						OnOpenPikunMountain();	
					else
						PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
				}
				else if(StartLevel_Info.arenaRestart) OnOpenArena();
				else if(StartLevel_Info.attributeDungeonMode) OnOpenAttributeDungeon();
                else if (StartLevel_Info.eventDungeonMode || StartLevel_Info.eventArmorDungeon || StartLevel_Info.eventWeaponDungeon || StartLevel_Info.eventAccDungeon || StartLevel_Info.eventHeroDungeon || StartLevel_Info.eventElectroDungeon)
				{
					// The first specific event dungeon flag that is set picks currentBackState.
					// With only eventDungeonMode set, currentBackState keeps whatever value it
					// had.
					if(StartLevel_Info.eventWeaponDungeon)
						currentBackState = eBackState.eState_EventWeaponDungeon;
					else if(StartLevel_Info.eventArmorDungeon)
						currentBackState = eBackState.eState_EventArmorDungeon;
					else if(StartLevel_Info.eventAccDungeon)
						currentBackState = eBackState.eState_EventAccDungeon;					
					else if(StartLevel_Info.eventHeroDungeon)
						currentBackState = eBackState.eState_EventHeroDungeon;	
					else if(StartLevel_Info.eventElectroDungeon)
						currentBackState = eBackState.eState_EventElectroDungeon;										

                    OnOpenEventDungeon();
				}
                else if (StartLevel_Info.monsterArenaMode) OnOpenMonsterBattle();
                else if (StartLevel_Info.monsterArenaRestart) StartCoroutine(Coroutine_RestartMonsterBattleArenaReady());
				else if (StartLevel_Info.guildGiantBossMode) OnOpenGuildGiantBoss();
				else if(StartLevel_Info.arenaNetMode) OnOpenArenaNet();
				else if(StartLevel_Info.guildSiegeBattleMode)
				{
					// Set before opening, so Coroutine_OnCloseTeamSetting sees the castle map as
					// the screen in use.
					isGuildCastleMapOpen = true;
					OnOpenSiegeBattle_CastleMap();
					// With castle number 0 only the castle map opens. Otherwise the siege info
					// also opens in three cases: outside siege time with guildUnderDungeonOpen
					// set, or during siege time with guildUnderDungeonOpen clear, under either
					// auto-game value. The other two combinations instead turn auto game off and
					// clear moveStageIndex.
					if(GuildManager.instance.GuildSiegeBattleInfo.iCastleNo != 0)
					{
						if(!GuildManager.instance.GuildSiegeBattleInfo.IsSiegeTime() && StartLevel_Info.guildUnderDungeonOpen)
						{	
							IsSiegeBattleOpen = false;		
							OnOpenSiegeBattleInfo();			 
						}
						else if(GuildManager.instance.GuildSiegeBattleInfo.IsSiegeTime() && StartLevel_Info.guildUnderDungeonOpen == false && GameOption.enableAutoGame == false)
						{
							IsSiegeBattleOpen = false;		
							OnOpenSiegeBattleInfo();			 
						}
						else if(GuildManager.instance.GuildSiegeBattleInfo.IsSiegeTime() && StartLevel_Info.guildUnderDungeonOpen == false && GameOption.enableAutoGame == true)
						{
							IsSiegeBattleOpen = false;		
							OnOpenSiegeBattleInfo();	
						}
						else
						{
							GameOption.enableAutoGame = false;
							StartLevel_Info.moveStageIndex = 0;							
						}
					}
					
					StartLevel_Info.guildSiegeBattleMode = false;
				}
				else if(StartLevel_Info.guildBattleMode) OnOpenGuildBattle();
				else if(StartLevel_Info.totalBattleMode) OnOpenTotalBattle();
				else if(StartLevel_Info.netRaidMode) OnOpenBossRaid(); // 레이드 참가후 입장한 경우
				

				// A pending moveStageIndex opens that stage's info only while the world map is
				// open. It is then zeroed, so it is used once.
				if(IsWorldMapOpen && StartLevel_Info.moveStageIndex != 0)
				{
					OnSelectStage(StartLevel_Info.moveStageIndex);
					StartLevel_Info.moveStageIndex = 0;
				}
			}
		}

		// 혈맹 관련 추가 갱신
		if(GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnLobbyClanReadRefresh))
		{
			// Both clan refreshes run through RootScript.StartRootCoroutine rather than on this
			// component, and Start does not wait for them.
			RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_Clan_Read());
		}

		if(GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnLobbyClanBuffRRefresh))
		{
			RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_GuildBuff_Read());
		}

		// 공지사항 갱신 주기가 되었으면 갱신
		if( Player_Info.instance.NoticeUpdateTime <= Player_Info.instance._serverDateTime.GetServerDateTime() )
		{
			// Start waits for the notice rebuild, so SetPopup below sees the new messages. The
			// next rebuild is scheduled 11 minutes after the current server time.
			yield return StartCoroutine( NoticeManager.instance.Coroutine_CreateNoticeMessage() );

			Player_Info.instance.NoticeUpdateTime = Player_Info.instance._serverDateTime.GetServerDateTime().AddMinutes(11);
		}

		// Menu notice popups appear only in the lobby view. With the world map open every slot is
		// switched off.
		if(isWorldMapOpen == false)
			SetPopup( true );
		else
		{
			for(int i=0; i<(int)NoticeManager.NOTICE_TYPE.MAX ; ++i)
			{
				MenuPopup[i].Set_SelfActiveOnOff(false);
			}
		}

		// Read last, so until Start reaches this line, Update compares the gold draw count against
		// 0.
		freeChanceGoldCountMax = (int)ConsoleValue.Find("FreeGachaMax");
	}

	void Update()
	{
		// Every frame advances delaTime, dungeonOpenTime, CheckArenaOpenTime and
		// ArenaManager.refreshTime. The rest of Update runs only when delaTime reaches activeTime,
		// so at 60 frames per second it runs roughly every 90th frame.
		delaTime += Time.deltaTime;

		dungeonOpenTime -= Time.deltaTime;
		
		CheckArenaOpenTime += Time.deltaTime;
		ArenaManager.instance.refreshTime -= Time.deltaTime;
		
		if(delaTime < activeTime) return;			
		delaTime = 0;

		//============================================메일 아이콘====		
		if(null != Mail_Icon)
		{
			// The icon and count label follow MailManager.MailCount. activeSelf is checked first,
			// so SetActive is called only when the state changes.
			if(0 < MailManager.instance.MailCount)
			{
				if(Mail_Icon.activeSelf == false)
					Mail_Icon.SetActive(true);
				
				if(null != label_Mail_Count)
				{   
					label_Mail_Count.text = MailManager.instance.MailCount.ToString();
				}
			}
			else
			{
				if(Mail_Icon.activeSelf == true)
					Mail_Icon.SetActive(false);
			}
		}
		
		//============================================친구신청 아이콘====		
		if(null != Community_Icon)
		{
			// Same pattern as the mail icon, driven by the number of pending friend requests.
			if(0 < CommunityManager.instance.FriendRequestList.Count)
			{
				if(Community_Icon.activeSelf == false)
					Community_Icon.SetActive(true);
				
				if(null != label_Community_Count)
				{   
					label_Community_Count.text = CommunityManager.instance.FriendRequestList.Count.ToString();
				}
			}
			else
			{
				if(Community_Icon.activeSelf == true)
					Community_Icon.SetActive(false);
			}
		}

		//============================================new 아이콘====		
		if(null != TeamNew_Icon)
		{
			if (Player_Info.instance.IsNewHero())
			{
				if(TeamNew_Icon.activeSelf == false)
					TeamNew_Icon.SetActive(true);
			}
			else
			{
				if(TeamNew_Icon.activeSelf == true)
					TeamNew_Icon.SetActive(false);
			}
		}
		
		if(null != RuneNew_Icon)
		{
			if (Player_Info.instance.IsNewRune())
			{
				if(RuneNew_Icon.activeSelf == false)
					RuneNew_Icon.SetActive(true);
			}
			else
			{
				if(RuneNew_Icon.activeSelf == true)
					RuneNew_Icon.SetActive(false);
			}
		}
		
		// HeroBookNew_Icon is switched together with BookNew_Icon, and only when BookNew_Icon's
		// state changes.
		if(null != BookNew_Icon)
		{
			if (Player_Info.instance.IsNewHeroBook())
			{
				if(BookNew_Icon.activeSelf == false)
				{
					BookNew_Icon.SetActive(true);
					HeroBookNew_Icon.SetActive(true);
				}
			}
			else
			{
				if(BookNew_Icon.activeSelf == true)
				{
					BookNew_Icon.SetActive(false);
					HeroBookNew_Icon.SetActive(false);
				}
			}
		}
		// The item button marker is on when the rune, lucky box or practise marker is active.
		// RuneNew_Icon was updated earlier in this tick, but Practise_NewIcon is set further down,
		// so its change reaches this marker one tick, 1.5 s, later. LuckyBox_Icon is not switched
		// in this class.
		if (null != ItemNew_Icon)
		{
			if(RuneNew_Icon.activeSelf || LuckyBox_Icon.activeSelf || Practise_NewIcon.activeSelf)
			{
				ItemNew_Icon.SetActive(true);
			}
			else
			{
				ItemNew_Icon.SetActive(false);
			}
		}
		if (null != StoreNew_Icon)
		{
			// Each value is a free-chance time minus the current server time, in ticks, and the
			// smaller one decides. Example: gem free time passed 100 ticks ago (-100) and gold is
			// due in 5000 ticks (5000). remainTime is then -100, so the store marker shows and
			// isFreeGachaOpen becomes true.
			double tempHG = (Player_Info.instance.HeroGacha_GemFreeChanceTime) - Player_Info.instance._serverDateTime.GetServerDateTime().Ticks;
			double tempRG = (Player_Info.instance.HeroGacha_GoldFreeChanceTime) - Player_Info.instance._serverDateTime.GetServerDateTime().Ticks;

			remainTime = tempHG <= tempRG ? tempHG : tempRG;

			if (remainTime <= 0)
			{
				isFreeGachaOpen = true;
				StoreNew_Icon.SetActive(true);
			}
			else
			{
				isFreeGachaOpen = false;
				StoreNew_Icon.SetActive(false);
			}

			// Reaching the gold free draw cap overrides the result above and hides the marker.
			if(Player_Info.instance.FreeChanceGachaGoldCount >= freeChanceGoldCountMax)
			{
				isFreeGachaOpen = false;
				StoreNew_Icon.SetActive(false);
			}
		}

		if (null != GuildNew_Icon)
		{
			// Only a guild master sees the marker, and only while GuildManager reports new
			// applicants. For anyone else it is switched off on every tick.
			if (GuildManager.instance.IsGuildMaster())
			{
				if (GuildManager.instance.IsExistNewApplicationUser())
				{
					if (GuildNew_Icon.activeSelf == false)
						GuildNew_Icon.SetActive(true);
				}
				else
				{
					if (GuildNew_Icon.activeSelf == true)
						GuildNew_Icon.SetActive(false);
				}
			}
			else
			{
				GuildNew_Icon.SetActive(false);
			}
		}
				
		// Pending guild actions are processed on the same 1.5 s tick as the icons.
		GuildActionReceiver.instance.ProcessAction();

		// A completed practise takes priority over ongoing ones. Any complete entry shows the
		// ongoing state object and the new marker. Ongoing entries with none complete show the
		// ongoing object without the marker. Otherwise the ready object shows. An empty list
		// leaves all three objects as they were.
		if(Player_Info.instance.PractiseInfoList.Count > 0)
		{
			IDictionaryEnumerator e = Player_Info.instance.PractiseInfoList.GetEnumerator();
				
			bool isOnGoing  = false;
			bool isCompleted = false;

			while(e.MoveNext())
			{
				// The non-generic enumerator yields boxed KeyValuePair entries, unboxed here.
				// Practise states other than eOnGoing and eComplete leave both flags unchanged.
				KeyValuePair<int, PractiseInfo> info = (KeyValuePair<int, PractiseInfo>)e.Current;
				
				switch(info.Value.CheckPractiseState())
				{
				case PractiseInfo.E_PractiseMode.eOnGoing:
					isOnGoing = true;
					break;
				case PractiseInfo.E_PractiseMode.eComplete:
					isCompleted = true;
					break;
				}
			}

			if(isCompleted)
			{
				Practise_ReadyState.SetActive(false);
				Practise_OnGoingState.SetActive(true);

				Practise_NewIcon.SetActive(true);
			}
			else if(isOnGoing)
			{
				Practise_ReadyState.SetActive(false);
				Practise_OnGoingState.SetActive(true);

				Practise_NewIcon.SetActive(false);
			}
			else
			{	
				Practise_OnGoingState.SetActive(false);
				Practise_ReadyState.SetActive(true);

				Practise_NewIcon.SetActive(false);
			}
		}

		//필드보스 오픈 체크
		if(dungeonOpenTime < 0f)
		{
			// Checks the hero event dungeon, with start time S. If now is within the 10 minutes
			// before S, it rechecks in 300 s. From S up to S+1h it posts a DungeonOpen chat
			// message and waits 86400 s. After S+1h it waits 86400 s. Earlier than S-10min it
			// rechecks in 300 s. A missing entry or a MinValue start waits 86400 s.
			if(Player_Info.instance.EventDungeonMap.ContainsKey(Player_Info.eEventDungeonMode.eHero) &&
				Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eHero].startTime != System.DateTime.MinValue)
			{
				if(Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eHero].startTime.AddMinutes(-10) < Player_Info.instance._serverDateTime.GetServerDateTime()
					&& Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eHero].startTime > Player_Info.instance._serverDateTime.GetServerDateTime())
				{
					dungeonOpenTime = 300f; //5분마다 체크
				}
				else if(Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eHero].startTime <= Player_Info.instance._serverDateTime.GetServerDateTime()
					&& Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eHero].startTime.AddHours(1) > Player_Info.instance._serverDateTime.GetServerDateTime())
				{
					ChattingManager.chat_msg msg = new ChattingManager.chat_msg();
					msg.type = "DungeonOpen";
					ChattingManager.instance.AddMessage(msg);

					dungeonOpenTime = 86400f; //1일동안 아예체크 안함
				}
				else if(Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eHero].startTime.AddHours(1) <= Player_Info.instance._serverDateTime.GetServerDateTime())
				{
					dungeonOpenTime = 86400f; 
				}
				else
				{
					dungeonOpenTime = 300f; //5분마다 체크
				}
			}
			else
			{
				dungeonOpenTime = 86400f;
			}
		}

		//============================================퀘스트 아이콘====		
		if(null != Quest_New_Icon)
		{		

			if(null != Aphrodite_Quest_Count_Icon)
			{
				bNeedGetRewardAphroditeQuest = QuestManager.instance.NeedGetRewardAphroditeQuest;
				
				Aphrodite_Quest_Count_Icon.SetActive(bNeedGetRewardAphroditeQuest);
			}
			else
				Aphrodite_Quest_Count_Icon.SetActive(bNeedGetRewardAphroditeQuest);
			
			if(null != Common_Quest_Count_Icon)
			{
				// The completed quest count drives the count badge and label. ShowQuestCommonIcon
				// records whether the count is positive, for the Quest_New_Icon decision at the
				// end.
				int iQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

				if(0 < iQuestCompleteCount)
				{ 
					ShowQuestCommonIcon = true;
					
					if(Common_Quest_Count_Icon.activeSelf == false)
						Common_Quest_Count_Icon.SetActive(true);
					
					if(null != label_Common_Quest_Count)
					{   
						label_Common_Quest_Count.text = iQuestCompleteCount.ToString();
					}
				}
				else
				{
					ShowQuestCommonIcon = false;

					if(Common_Quest_Count_Icon.activeSelf == true)
						Common_Quest_Count_Icon.SetActive(false);
				}

				// A pending completion notice uses the short message panel whenever the lobby is
				// busy: a listed panel open, tutorial unfinished, a battle or restart flag set,
				// auto game on, arena net open, or twoYearItem set. Otherwise it uses the advice
				// panel, but only once no strengthen result popup is open, stamina sending has
				// finished and showAdvice is false. If neither applies, the flag stays set and is
				// retried next tick.
				if(QuestManager.instance.QuestCompleteNotice)
				{
					if(PanelRoot.Contains<UIPanel_Quest>() || PanelRoot.Contains<Panel_PopupShop>() || PanelRoot.Contains<UIPanel_AttendRewardLoginEvent>() || 
		                 GameKernel.Document.GetClass<EventManager>().HasHistory("EndTutorial") == false || PanelRoot.Contains<UIPanel_BattleArenaReady_RW>() || 
		                 PanelRoot.Contains<UIPanel_Guild_SelectCastle>() ||
		                 StartLevel_Info.arenaMode || StartLevel_Info.arenaRestart || StartLevel_Info.arenaRestart_ByGem || StartLevel_Info.arenaNetMode ||
		                 StartLevel_Info.friendMatchMode || StartLevel_Info.revengeMode || StartLevel_Info.guildBattleMode || StartLevel_Info.monsterArenaMode ||
		                 StartLevel_Info.monsterArenaRestart || StartLevel_Info.monsterArenaRestart_ByGem || StartLevel_Info.eventDungeonMode || GameOption.enableAutoGame ||
		                 StartLevel_Info.totalBattleMode || PanelRoot.Contains<UIPanel_HallOfHeroes>() || IsArenaNetOpen ||
		                 MailManager.instance.twoYearItem)
						
					{
						PanelRoot.Show<UIPanel_Message_QuestCompleteNotice>().ShowMessage(LocaleString.Find("Lobby.QuestCompleteNotice"), null, true);
						QuestManager.instance.QuestCompleteNotice = false;

						// twoYearItem is one of the conditions above, so clearing it stops it from
						// steering later notices to the short message panel.
						if(MailManager.instance.twoYearItem) 
							MailManager.instance.twoYearItem = false;
					}
					else if(PanelRoot.Contains<UIPanel_Strengthen_Result_Popup>() == false && CommunityManager.instance.SendAllStamanaCoroutineFinish 
						&& StartLevel_Info.showAdvice == false)
					{					
						PanelRoot.Show<UIPanel_Advice>().ShowQuest();
						QuestManager.instance.QuestCompleteNotice = false;	
					}

				}
			}

			if(bNeedGetRewardAphroditeQuest || ShowQuestCommonIcon)
				Quest_New_Icon.SetActive(true);
			else
				Quest_New_Icon.SetActive(false);
		}
	}

	/// <summary>
	/// Shows or hides the three world map panels together. Callers in this class pair it with
	/// LobbyBGRoot Show or Hide.
	/// </summary>
	private void WorldMapActive(bool i_Active)
	{
		panel_WorldMap2D.SetActive(i_Active);
		panel_WorldMapTitle.SetActive(i_Active);
		panel_WorldMapReward.SetActive(i_Active);
	}
	//=================== Click Event Function =======================
	
	void OnClick_ShowWindowMain()
	{
		// A tap on the lobby casts a ray from the main camera through the current touch position.
		// If it hits an Avatar, that avatar plays its special idle. Without a current touch
		// nothing happens.
		if(UICamera.currentTouch == null)
			return;

		Avatar avatarModel = FigureRaycastFacade.RaycastParent<Avatar>(Camera.main, UICamera.currentTouch.pos);
		if (avatarModel != null) 
		{
			avatarModel.SpecialIdle ();
		}	
	}

	/// <summary>
	/// A click is ignored when UITouchBlocker.TryLock(0.4f) returns false. Team setting also hides
	/// the inventory panel, and every state ends back in eState_ShowWindow with the hero name
	/// refreshed.
	/// </summary>
	void OnClick_Button_Back()
	{
		if(!UITouchBlocker.TryLock(0.4f)) return;

		PanelRoot.Show<UIPanel_BottomMenu>();

		switch(currentState)
		{
		case eState.eState_TeamSetting :
			PanelRoot.Hide<UIPanel_Inventory>();
			break;			
		}

		currentState = eState.eState_ShowWindow;
		
		PanelRoot.Get<UIPanel_ShowWindowMain>().UpdateHeroName();
	}

	/// <summary>
	/// Multiplies local scales from the avatar upward and stops at the first ancestor that carries
	/// a LobbyBG, whose own scale is left out. Without such an ancestor it includes the root.
	/// Example: avatar scale 2 under a parent of 0.5 under the LobbyBG object gives (1, 1, 1).
	/// </summary>
	Vector3 getAvatarScale(Avatar i_avatar)
	{
		Transform parent = i_avatar.transform;
		Vector3 scale = Vector3.one;
		do
		{
			var localScale = parent.localScale;
			scale.x *= localScale.x;
			scale.y *= localScale.y;
			scale.z *= localScale.z;

			parent = parent.parent;
		} while(parent != null && parent.GetComponent<LobbyBG>() == null);

		return scale;
	}

	/// <summary>
	/// Swaps the avatar rendered for preview. The hero is also handed to whichever of the book
	/// preview and the visit hero info panels is open.
	/// </summary>
	public void ChangeRenderTargetModel(HeroInfo i_heroInfo)
	{
		gameObject.GetComponent<SceneState_SelectChar>().ChangeRenderTargetAvatar( i_heroInfo );

		if(PanelRoot.Contains<UIPanel_HeroBook_Preview>())
		{
			PanelRoot.Get<UIPanel_HeroBook_Preview>().heroInfo = i_heroInfo;
			lastSelectHeroFromBook = i_heroInfo;
		}
		if(PanelRoot.Contains<UIPanel_VisitHeroInfo>())
		{
			PanelRoot.Get<UIPanel_VisitHeroInfo>().heroInfo = i_heroInfo;
		}
	}

	/// <summary>
	/// Close button of the shared material inventory. It routes to the close method of the current
	/// upgrade or practise screen and does nothing in any other state.
	/// </summary>
	public void OnClick_Button_Close_MaterialInventory()
	{
		switch(currentState)
		{
		case eState.eState_Strengthen:
			OnCloseStrengthen();
			break;
		case eState.eState_Evolution:
			OnCloseEvolution();
			break;
		case eState.eState_Transcend:
			OnCloseTranscend();
			break;
		case eState.eState_Practise:
			OnClosePractiseSetting();
			break;
		}
	}

	/// <summary>
	/// Close button of the item inventory. From team setting it leaves team setting entirely; from
	/// the essence stamp screen it returns to team setting.
	/// </summary>
	public void OnClick_Button_Close_ItemInventory()
	{
		switch(currentState)
		{
		case eState.eState_TeamSetting:
			OnCloseItemInventory();
			break;
        case eState.eState_EssenceStemp:
            OnCloseFinalityStrengthen();
            break;
		}
	}
	/// <summary>
	/// Upgrade screens share one pattern: state set first, team setting and inventory hidden, the
	/// upgrade panel shown with the target hero, then the material inventory. The matching Close
	/// hides both panels and goes back through OnOpenTeamSetting, whose coroutine sets
	/// eState_TeamSetting again only after its wait.
	/// </summary>
	public void OnOpenEvolution(HeroInfo i_TargetHeroInfo)
	{
		currentState = eState.eState_Evolution;
		 
		PanelRoot.Hide<UIPanel_TeamSetting>();
		PanelRoot.Hide<UIPanel_Inventory>();

		PanelRoot.Show<UIPanel_Evolution>().TargetHeroInfo = i_TargetHeroInfo;
		PanelRoot.Show<UIPanel_MaterialInventory>();
	}

	public void OnCloseEvolution()
	{
		PanelRoot.Hide<UIPanel_MaterialInventory>();
		PanelRoot.Hide<UIPanel_Evolution>();

		OnOpenTeamSetting();
	}

	public void OnOpenStrengthen(HeroInfo i_TargetHeroInfo)
	{
		currentState = eState.eState_Strengthen;

		PanelRoot.Hide<UIPanel_TeamSetting>();
		PanelRoot.Hide<UIPanel_Inventory>();

		PanelRoot.Show<UIPanel_Strengthen>().TargetHeroInfo = i_TargetHeroInfo;
		PanelRoot.Show<UIPanel_MaterialInventory>();
	}

	public void OnCloseStrengthen()
	{
		// EventManager receives the CloseStrengthen key before the panels hide.
		// Coroutine_OnOpenQuest does the same when it leaves a strengthen screen.
		GameKernel.Document.GetClass<EventManager>().TryExecute("CloseStrengthen", false);
		PanelRoot.Hide<UIPanel_Strengthen>();
		PanelRoot.Hide<UIPanel_MaterialInventory>();

		OnOpenTeamSetting();
	}

	public void OnOpenTranscend(HeroInfo i_TargetHeroInfo)
	{
		currentState = eState.eState_Transcend;
		
		PanelRoot.Hide<UIPanel_TeamSetting>();
		PanelRoot.Hide<UIPanel_Inventory>();
		
		PanelRoot.Show<UIPanel_Transcend>().TargetHeroInfo = i_TargetHeroInfo;
		PanelRoot.Show<UIPanel_MaterialInventory>();
	}

	public void OnCloseTranscend()
	{
		PanelRoot.Hide<UIPanel_MaterialInventory>();
		PanelRoot.Hide<UIPanel_Transcend>();
		
		OnOpenTeamSetting();
	}
	
	/// <summary>
	/// Swaps the hero inventory for the item inventory. OnMoveInventory swaps back and restores
	/// eState_TeamSetting, while OnCloseItemInventory leaves team setting altogether.
	/// </summary>
	public void OnOpenItemInventory()
	{
		PanelRoot.Hide<UIPanel_Inventory>();
		currentState = eState.eState_OpenItemInventory;
		
		PanelRoot.Show<UIPanel_ItemInventory>();
	}

	public void OnMoveInventory()
	{
		PanelRoot.Hide<UIPanel_ItemInventory>();
		currentState = eState.eState_TeamSetting;
		PanelRoot.Show<UIPanel_Inventory>();
	}

	public void OnCloseItemInventory()
	{
		PanelRoot.Hide<UIPanel_ItemInventory>();
		OnCloseTeamSetting();
	}

	public void OnOpenTeamSetting()
	{
		StartCoroutine( Coroutine_OnOpenTeamSetting() );
	}

	/// <summary>
	/// Essence stamp screen. It follows the same pattern as the other upgrade screens but pairs
	/// with the item inventory instead of the material inventory.
	/// </summary>
	public void OnOpenFinalityStrengthen(HeroInfo i_TargetHeroInfo)
	{
		currentState = eState.eState_EssenceStemp;

		PanelRoot.Hide<UIPanel_TeamSetting>();
		PanelRoot.Hide<UIPanel_Inventory>();

		PanelRoot.Show<UIPanel_FinalityStrengthen>().TargetHeroInfo = i_TargetHeroInfo;
		PanelRoot.Show<UIPanel_ItemInventory>();
	}

	public void OnCloseFinalityStrengthen()
	{
		PanelRoot.Hide<UIPanel_FinalityStrengthen>();
		PanelRoot.Hide<UIPanel_ItemInventory>();

		OnOpenTeamSetting();
	}
	
	/// <summary>
	/// The lobby party is destroyed first, except on the world map, where Coroutine_OpenWorldMap
	/// has already destroyed it. Panels change only after that destroy finishes, so currentState
	/// still names the previous screen during the wait.
	/// </summary>
	IEnumerator Coroutine_OnOpenTeamSetting()
	{		

		// (2015-05-27 상용테스트) 팀설정 화면시 로비 캐릭터 파괴
		if(!isWorldMapOpen)
			yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_DestroyHeroParty() );


		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( true );
		
		PanelRoot.Hide<UIPanel_TopMenu>();
		if(PanelRoot.Contains<UIPanel_LevelDifficulty>())
		{
			PanelRoot.Hide<UIPanel_LevelDifficulty>();
		}
		PanelRoot.Hide<UIPanel_BottomMenu>();

		currentState = eState.eState_TeamSetting;
		PanelRoot.Show<UIPanel_TeamSetting>();
		PanelRoot.Show<UIPanel_Inventory>();
	}
	
	public void OnCloseTeamSetting()
	{
		StartCoroutine( Coroutine_OnCloseTeamSetting() );
	}

	IEnumerator Coroutine_OnCloseTeamSetting()
	{
		// Set first and cleared only at the very end, so IsTeamSettingPanelHiding stays true
		// across every yield below.
		m_bTeamSettingPanelHiding = true;

		//메인팀, 시련 팀 구성원 무조껀 서버 저장
		yield return StartCoroutine(Player_Info.instance.Coroutine_SaveCurrentPartyGroup());

		// The server save is awaited before RestorePrevPartyGroup runs and before the lobby party
		// is rebuilt.
		Player_Info.instance.RestorePrevPartyGroup();
		
		if(!isWorldMapOpen)
		{
			yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_CreateHeroParty() );

			// UIPanel_LevelDifficulty, and further down the top and bottom menus, return only when
			// no listed mode flag is set. A set flag means its mode screen reopens instead.
			// isGuildDungeonOpen, isGuildGiantBossOpen and isGuildBattleOpen are not in these
			// lists, so those modes reopen with the menus shown.
			if(!isTowerOpen && !isWaveOpen && !isPikunMountain && !isArenaOpen && !isEventDungeonOpen && !isAttributeDungeonOpen && !isMonsterOpen && !isArenaNetOpen &&
                !isGuildCastleMapOpen && !isSiegeBattleOpen && !isBossRaidOpen)
			{
				PanelRoot.Show<UIPanel_LevelDifficulty>();
			}
		}

		currentState = eState.eState_ShowWindow;
		
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( false );
		
		if(PanelRoot.Contains<UIPanel_TeamSetting>())
		{
			PanelRoot.Get<UIPanel_TeamSetting>().ClearSelectedHero();
			PanelRoot.Hide<UIPanel_TeamSetting>();
		}
		if(PanelRoot.Contains<UIPanel_Inventory>())
		{
			PanelRoot.Hide<UIPanel_Inventory>();
		}
		if(PanelRoot.Contains<UIPanel_ItemInventory>())
		{
			PanelRoot.Hide<UIPanel_ItemInventory>();
		}
		
		if(!isTowerOpen && !isWaveOpen && !isPikunMountain && !isArenaOpen && !isEventDungeonOpen && !isAttributeDungeonOpen && !isMonsterOpen  && !isArenaNetOpen && 
            !isGuildCastleMapOpen && !isSiegeBattleOpen && !IsBossRaidOpen)
		{
			PanelRoot.Show<UIPanel_TopMenu>();
			PanelRoot.Show<UIPanel_BottomMenu>();
		}
		
		// Each set flag is cleared before its Open method runs, so it cannot trigger a second
		// reopen on a later close. Example: team setting entered with isArenaOpen true keeps the
		// menus hidden, clears the flag and calls OnOpenArena.
		if(isArenaOpen)
		{
			isArenaOpen = false;
			OnOpenArena();
		}

		if(IsArenaNetOpen)
		{
			isArenaNetOpen = false;
			OnOpenArenaNet();
		}
		
		if(isWaveOpen)
		{
			isWaveOpen = false;
			OnOpenWave();
		}
		
		if(isTowerOpen)
		{
			isTowerOpen = false;
			OnOpenTower();
		}
		
		if(isPikunMountain)
		{
			isPikunMountain = false;
			OnOpenPikunMountain();
		}
		
		if(isGuildDungeonOpen)
		{
			isGuildDungeonOpen = false;
			// Guild dungeon, giant boss and siege store the party group chosen during team setting
			// in GameOption before reopening.
			GameOption.GuildDungeonParty = (int)Player_Info.instance.CurrentModePartyGroup;
			OnOpenGuildDungeon();
		}
		
		if(isEventDungeonOpen)
		{
			isEventDungeonOpen = false;
			OnOpenEventDungeon();
		}
		
		if(isAttributeDungeonOpen)
		{
			isAttributeDungeonOpen = false;
			OnOpenAttributeDungeon();
		}
		
		if(isMonsterOpen)
		{
			isMonsterOpen = false;
			OnOpenMonsterBattle();
		}
		
		if(isGuildGiantBossOpen)
		{
			isGuildGiantBossOpen = false;
			GameOption.GuildBossParty = (int)Player_Info.instance.CurrentModePartyGroup;
			OnOpenGuildGiantBoss();
		}
		
		if(isGuildBattleOpen)
		{
			isGuildBattleOpen = false;
			OnOpenGuildBattle();
		}
		
		if(isSiegeBattleOpen)
		{
			isSiegeBattleOpen = false;
			GameOption.GuildSiegeParty = (int)Player_Info.instance.CurrentModePartyGroup;		
			OnOpenSiegeBattle_CastleMap();
			OnOpenSiegeBattleInfo();
		}
		
		// The castle map flag is only cleared here; no screen is reopened for it.
		if(isGuildCastleMapOpen)
		{
			isGuildCastleMapOpen = false;
		}

		if(isBossRaidOpen)
		{
			isBossRaidOpen = false;
			OnOpenBossRaid();
		}

		// Cleared after every reopen call has been started. Coroutine reopens such as OnOpenArena
		// may still be running at this point.
		m_bTeamSettingPanelHiding = false;
	}
	
	public void OnOpenTotalBattleTeamSetting()
	{
		currentState = eState.eState_TotalBattleTeamSetting;
		PanelRoot.Show<UIPanel_TotalBattleTeamSetting>();
	}
	
	public void OnCloseTotalBattleTeamSetting()
	{
		currentState = eState.eState_ShowWindow;
		PanelRoot.Hide<UIPanel_TotalBattleTeamSetting>();
	}

	/// <summary>
	/// Rune convert hides the lobby menus and LevelDifficulty but leaves the lobby party in place.
	/// Closing shows LevelDifficulty again only off the world map.
	/// </summary>
	public void OnOpenRuneConvert()
	{
		PanelRoot.Hide<UIPanel_TopMenu>();
		PanelRoot.Hide<UIPanel_LevelDifficulty>();
		PanelRoot.Hide<UIPanel_BottomMenu>();
		currentState = eState.eState_RuneConvert;
		PanelRoot.Show<UIPanel_RuneConvert>();
		PanelRoot.Show<UIPanel_RuneConvertInventory>();
	}

	public void OnCloseRuneConvert()
	{
		currentState = eState.eState_ShowWindow;
		PanelRoot.Hide<UIPanel_RuneConvert>();
		PanelRoot.Hide<UIPanel_RuneConvertInventory>();
		PanelRoot.Show<UIPanel_TopMenu>();
		PanelRoot.Show<UIPanel_BottomMenu>();
		if(!isWorldMapOpen)
			PanelRoot.Show<UIPanel_LevelDifficulty>();
	}

	public void OnOpenPractiseSetting()
	{
		StartCoroutine(Coroutine_OnOpenPractiseSetting());
	}

	/// <summary>
	/// Same entry sequence as team setting: party destroyed unless on the world map, preview lights
	/// on, menus hidden. It then shows the practise panel with the material inventory.
	/// </summary>
	IEnumerator Coroutine_OnOpenPractiseSetting()
	{
		if(!isWorldMapOpen)
			yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_DestroyHeroParty() );

		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( true );
		
		PanelRoot.Hide<UIPanel_TopMenu>();
		PanelRoot.Hide<UIPanel_LevelDifficulty>();
		PanelRoot.Hide<UIPanel_BottomMenu>();

		currentState = eState.eState_Practise;
		PanelRoot.Show<UIPanel_PractiseSetting>();
		PanelRoot.Show<UIPanel_MaterialInventory>();
	}

	public void OnClosePractiseSetting()
	{
		StartCoroutine(Coroutine_OnClosePractiseSetting());
	}

	IEnumerator Coroutine_OnClosePractiseSetting()
	{
		

		// Off the world map, the lobby party is rebuilt before LevelDifficulty returns. On the
		// world map both steps are skipped.
		if(!isWorldMapOpen)
		{
			yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_CreateHeroParty() );

			PanelRoot.Show<UIPanel_LevelDifficulty>();
		}

		currentState = eState.eState_ShowWindow;
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( false );

		PanelRoot.Hide<UIPanel_PractiseSetting>();
		PanelRoot.Hide<UIPanel_MaterialInventory>();

		PanelRoot.Show<UIPanel_TopMenu>();
		PanelRoot.Show<UIPanel_BottomMenu>();
	}

	public void OnOpenHeroBook()
	{
		StartCoroutine(Coroutine_OnOpenHeroBook());
	}
	
	/// <summary>
	/// Unlike team setting, the hero book destroys the lobby party even while the world map is
	/// open. The preview panel shows the hero chosen through ChangeRenderTargetModel.
	/// </summary>
	IEnumerator Coroutine_OnOpenHeroBook()
	{
		yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_DestroyHeroParty() );
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( true );
		
		PanelRoot.Hide<UIPanel_TopMenu>();
		PanelRoot.Hide<UIPanel_LevelDifficulty>();
		PanelRoot.Hide<UIPanel_BottomMenu>();

		PanelRoot.Show<UIPanel_HeroBook>();

		PanelRoot.Show<UIPanel_HeroBook_Preview>();
	}
	
	public void OnCloseHeroBook()
	{
		StartCoroutine(Coroutine_OnCloseHeroBook());
	}
	
	/// <summary>
	/// Removes the preview avatar created for the book and restores the menus. The lobby party and
	/// LevelDifficulty return only off the world map.
	/// </summary>
	IEnumerator Coroutine_OnCloseHeroBook()
	{
		if(!isWorldMapOpen)
			yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_CreateHeroParty() );
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( false );

		gameObject.GetComponent<SceneState_SelectChar>().DestroyRenderTargetAvatar();
		PanelRoot.Hide<UIPanel_HeroBook>();
		PanelRoot.Hide<UIPanel_HeroBook_Preview>();
		PanelRoot.Show<UIPanel_TopMenu>();
		PanelRoot.Show<UIPanel_BottomMenu>();
		if(!isWorldMapOpen)
			PanelRoot.Show<UIPanel_LevelDifficulty>();
		
		currentState = eState.eState_ShowWindow;

	}

	public void OnCloseBook_Synopsis()
	{
        StartCoroutine(Coroutine_OnCloseBook_Synopsis());
	}
	
	/// <summary>
	/// Same teardown as closing the hero book, but it hides the synopsis panel and leaves
	/// currentState unchanged.
	/// </summary>
	IEnumerator Coroutine_OnCloseBook_Synopsis()
	{
		if(!isWorldMapOpen)
			yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_CreateHeroParty() );
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( false );
		
		gameObject.GetComponent<SceneState_SelectChar>().DestroyRenderTargetAvatar();
		PanelRoot.Hide<UIPanel_HeroBook_Preview>();
		PanelRoot.Hide<UIPanel_HeroSynopsis>();
		
		PanelRoot.Show<UIPanel_TopMenu>();
		PanelRoot.Show<UIPanel_BottomMenu>();
		if(!isWorldMapOpen)
			PanelRoot.Show<UIPanel_LevelDifficulty>();
	}

	public void OnOpen_Store_AfterNotice()
	{
		StartCoroutine( Coroutine_OnOpen_Store_AfterNotice() );
	}

	/// <summary>
	/// Runs only after the tutorial has ended. It waits for SceneState_SelectChar's after-notice
	/// step, shows the top hero message if applicable, waits until no UIPanel_Message_Confirm is
	/// open, then shows the reward message. Any other confirm panel open at that time also delays
	/// the reward message.
	/// </summary>
	IEnumerator Coroutine_OnOpen_Store_AfterNotice()
	{
		if(!GameKernel.Document.GetClass<EventManager>().HasHistory("EndTutorial"))
		{
			yield break;
		}

		while(!SceneState_SelectChar.instance.isAfterNoticeEnded)
		{
			yield return new WaitForEndOfFrame();
		}

		if(HallOfHeroesManager.instance.AmITopHero == true)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(HallOfHeroesManager.instance.strImTopHero);
		}

		while(PanelRoot.Contains<UIPanel_Message_Confirm>() == true)
		{
			yield return new WaitForEndOfFrame();
		}

		if(HallOfHeroesManager.instance.GetReward == true)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(HallOfHeroesManager.instance.strINeedGetReward);
		}
	}
	
	/// <summary>
	/// The arena party group is selected before the coroutine starts. OnOpenArenaNet, OnOpenWave,
	/// OnOpenTower and OnOpenGuildBattle do the same for their groups.
	/// </summary>
	public void OnOpenArena()
	{
		SetDefalutModeParty(Player_Info.ePartyGroup.eGroup_Arena);
		StartCoroutine(Coroutine_OnOpenArena());
	}
	
	public IEnumerator Coroutine_OnOpenArena()
	{
		// The lobby request runs at most once per 300 seconds counted by Update.
		if( CheckArenaOpenTime > 300f )
		{
			yield return StartCoroutine( ArenaManager.instance.Coroutine_P_ARENA_LOBBY_R() );
			CheckArenaOpenTime = 0f;		
		}

		yield return StartCoroutine(HallOfHeroesManager.instance.Coroutine_P_HALL_OF_HERO_PARTY_INFO_U(RankingManager.eRankingType.Arena));

		// A restart goes straight to battle ready only when the arena coin is not empty,
		// FindRecordStageInfo(9000) returns a stage, and the mission coin covers that stage's
		// UseStamina. A coin shortfall shows the arena panels instead, and a missing stage shows
		// nothing.
		if(StartLevel_Info.arenaRestart)
		{
			if(Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Arena).isEmpty)
			{
				PanelRoot.Show<UIPanel_BattleArena>();
				PanelRoot.Show<UIPanel_BattleRanking>();
				
				yield break;
			}

			Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(9000);
			if(recordStageInfo == null)
				yield break;
			
			if(Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).isEmpty || Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < (int)recordStageInfo.UseStamina)
			{
				
				PanelRoot.Show<UIPanel_BattleArena>();
				PanelRoot.Show<UIPanel_BattleRanking>();
				
				yield break;
			}
			
			yield return StartCoroutine(Coroutine_RestartBattleReady());
			
		}
		else
		{
			PanelRoot.Show<UIPanel_BattleArena>();
			PanelRoot.Show<UIPanel_BattleRanking>();	
		}
	}
	
	public void OnCloseArena()
	{
		PanelRoot.Hide<UIPanel_BattleArena>();
		PanelRoot.Hide<UIPanel_BattleRanking>();
	}

	public void OnOpenArenaNet()
	{	
		SetDefalutModeParty(Player_Info.ePartyGroup.eGroup_ArenaNet);
		
		StartCoroutine(Coroutine_OnOpenArenaNet());
	}	
	
	public IEnumerator Coroutine_OnOpenArenaNet()
	{
		yield return StartCoroutine(RankingManager.instance.Coroutine_GetMyRank( RankingManager.eRankingType.PvpLeague,RankPeriod.WEEK));
		yield return StartCoroutine(HallOfHeroesManager.instance.Coroutine_P_HALL_OF_HERO_PARTY_INFO_U(RankingManager.eRankingType.PvpLeague));
		
		if(RankingManager.instance.PvpLeagueRankingInfoTotalList.Count == 0)
		{
			// The weekly top 50 league ranks are fetched only when the total list is empty. If
			// that read fails, the coroutine stops before any arena net panel is shown.
			yield return StartCoroutine (RankingManager.instance.Coroutine_GetTopRank(RankingManager.eRankingType.PvpLeague, 50, RankPeriod.WEEK));
			if(!RankingManager.instance.GetTopRank_OK)
				yield break;
		}
		
		// 이미 UIPanel_BattleArenaNetReady가 열려진 상태면 닫는다.
		if(PanelRoot.Contains<UIPanel_BattleArenaNetReady>())
			PanelRoot.Hide<UIPanel_BattleArenaNetReady>();
		
		// 이미 UIPanel_BattleArenaNetLeagueReady가 열려진 상태면 닫는다.
		if(PanelRoot.Contains<UIPanel_BattleArenaNetLeagueReady>())
			PanelRoot.Hide<UIPanel_BattleArenaNetLeagueReady>();

		PanelRoot.Show<UIPanel_BattleArenaNet>();
		PanelRoot.Show<UIPanel_BattleArenaNetReward>();
	}
	
	/// <summary>
	/// Closes every popup that can be open over the arena net screen before hiding its two main
	/// panels.
	/// </summary>
	public void OnCloseArenaNet()
	{
		//영웅을 클릭해서 뜨는 팝업창들이 있다면 모두 닫는다(WaveRanking에서 확인가능).
		if(PanelRoot.Contains<UIPanel_SkillDesc_Simple_Popup>())
			PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();
		//친구코드 복사시 뜨는 팝업창이 있다면 닫는다.
		if(PanelRoot.Contains<UIPanel_Message_Confirm>())
			PanelRoot.Hide<UIPanel_Message_Confirm>();
		//랭킹미터리얼아이템클릭시 뜨는 팝업창이 있다면 닫는다.
		if(PanelRoot.Contains<UIPanel_Detail>())
			PanelRoot.Hide<UIPanel_Detail>();
		//명예아이템클릭시 뜨는 팝업창이 있다면 닫는다
		if(PanelRoot.Contains<UIPanel_About>())
			PanelRoot.Hide<UIPanel_About>();
		//상대팀영웅 2초롱 누를시 나오는 팝업창이 있다면 닫는다.
		if(PanelRoot.Contains<UIPanel_HeroInfo_Simple_Popup>())
			PanelRoot.Hide<UIPanel_HeroInfo_Simple_Popup>();
		//내팀새로설정 팝업창이 있다면 닫는다.
		if(PanelRoot.Contains<UIPanel_Message_Wating>())
			PanelRoot.Hide<UIPanel_Message_Wating>();

		PanelRoot.Hide<UIPanel_BattleArenaNet>();
		PanelRoot.Hide<UIPanel_BattleArenaNetReward>();
	}

	public void OnOpenWave()
	{
		SetDefalutModeParty(Player_Info.ePartyGroup.eGroup_InfiniteWave);
		
		StartCoroutine(Coroutine_OnOpenWave());
	}	
	
	public IEnumerator Coroutine_OnOpenWave()
	{
		yield return StartCoroutine(RankingManager.instance.Coroutine_GetMyRank( RankingManager.eRankingType.Wave, RankPeriod.WEEK));
		yield return StartCoroutine(HallOfHeroesManager.instance.Coroutine_P_HALL_OF_HERO_PARTY_INFO_U(RankingManager.eRankingType.Wave));

		PanelRoot.Show<UIPanel_Wave>();		
		PanelRoot.Show<UIPanel_WaveRanking>();
	}
	
	public void OnCloseWave()
	{
		PanelRoot.Hide<UIPanel_WaveRanking>();
		PanelRoot.Hide<UIPanel_Wave>();
	}

	/// <summary>
	/// Restores the lobby menus, with the top sub-buttons, after leaving a challenge mode screen.
	/// </summary>
	private void ChallengeModeShowLobby()
	{
		PanelRoot.Show<UIPanel_TopMenu>().SetShowTopSubButtons( true );
		PanelRoot.Show<UIPanel_LevelDifficulty>();
		PanelRoot.Show<UIPanel_BottomMenu>();
	}

	public void OnOpenQuest()
	{		
		StartCoroutine( Coroutine_OnOpenQuest() );
	}
		
	/// <summary>
	/// Leaves the active screen before showing the quest panel. Mode flags are cleared first, then
	/// the switch tears down currentState, and finally the open lobby panels are closed.
	/// isArenaOpen, isArenaNetOpen, isGuildDungeonOpen and isBossRaidOpen are not cleared, so
	/// Coroutine_OnCloseTeamSetting still reopens those modes.
	/// </summary>
	public IEnumerator Coroutine_OnOpenQuest()
	{
		isWaveOpen = false;
		isTowerOpen = false;
		isPikunMountain = false;
		isEventDungeonOpen = false;
		isAttributeDungeonOpen = false;
		isMonsterOpen = false;
		isGuildGiantBossOpen = false;
		isGuildBattleOpen = false;
		isSiegeBattleOpen = false;
		isGuildCastleMapOpen = false;
		
		switch(currentState)
		{
		// From the item inventory the coroutine returns to team setting rather than closing it,
		// and waits for that reopen.
		case eState.eState_OpenItemInventory:
			PanelRoot.Hide<UIPanel_ItemInventory>();
			yield return StartCoroutine( Coroutine_OnOpenTeamSetting() );
			break;
		case eState.eState_RuneConvert:
			OnCloseRuneConvert();

			if(PanelRoot.Contains<UIPanel_Rooting_Item_Popup>())
				PanelRoot.Hide<UIPanel_Rooting_Item_Popup>();
			
			if(PanelRoot.Contains<UIPanel_Strengthen_Result_Popup>())
				PanelRoot.Hide<UIPanel_Strengthen_Result_Popup>();
			
			break;
		case eState.eState_TeamSetting:

			if(PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>())
				PanelRoot.Hide<UIPanel_EquipItemInfo_Popup>();
			if(PanelRoot.Contains<UIPanel_EquipItemChangeInfo_Popup>())
				PanelRoot.Hide<UIPanel_EquipItemChangeInfo_Popup>();
			if(PanelRoot.Contains<UIPanel_EquipItemInventory>())
				PanelRoot.Hide<UIPanel_EquipItemInventory>();
			if(PanelRoot.Contains<UIPanel_EquipItemSetting>())
				PanelRoot.Hide<UIPanel_EquipItemSetting>();

			yield return StartCoroutine( Coroutine_OnCloseTeamSetting() );
			break;
		// Resetting currentBackState first makes Coroutine_CloseVisit reopen no earlier screen.
		case eState.eState_Visit:
			currentBackState = eBackState.eState_None;
			yield return StartCoroutine( Coroutine_CloseVisit() );
			break;
		case eState.eState_Strengthen:
			if(PanelRoot.Contains<UIPanel_Strengthen_Result_Popup>())
				PanelRoot.Hide<UIPanel_Strengthen_Result_Popup>();
			GameKernel.Document.GetClass<EventManager>().TryExecute("CloseStrengthen", false);
			PanelRoot.Hide<UIPanel_Strengthen>();
			PanelRoot.Hide<UIPanel_MaterialInventory>();
			
			yield return StartCoroutine( Coroutine_OnCloseTeamSetting() );
			break;
		case eState.eState_Evolution:
			if(PanelRoot.Contains<UIPanel_Evolution_Result_Popup>())
				PanelRoot.Hide<UIPanel_Evolution_Result_Popup>();
			if(PanelRoot.Contains<UIPanel_Evolution_Result_Select_Popup>())
				PanelRoot.Hide<UIPanel_Evolution_Result_Select_Popup>();
			
			PanelRoot.Hide<UIPanel_MaterialInventory>();
			PanelRoot.Hide<UIPanel_Evolution>();
			yield return StartCoroutine( Coroutine_OnCloseTeamSetting() );
			break;
		case eState.eState_Transcend:
			if(PanelRoot.Contains<UIPanel_Transcend_Result_Popup>())
				PanelRoot.Hide<UIPanel_Transcend_Result_Popup>();
			PanelRoot.Hide<UIPanel_MaterialInventory>();
			PanelRoot.Hide<UIPanel_Transcend>();
			yield return StartCoroutine( Coroutine_OnCloseTeamSetting() );
			break;
        case eState.eState_EssenceStemp:
            PanelRoot.Hide<UIPanel_FinalityStrengthen>();
            PanelRoot.Hide<UIPanel_ItemInventory>();
            yield return StartCoroutine(Coroutine_OnCloseTeamSetting());
            break;
		// Practise closes through its own coroutine, which is started without waiting.
		case eState.eState_Practise:
			OnClosePractiseSetting();
			break;
		// Outside the listed states, the open mode screen is closed by the first StartLevel_Info
		// flag that matches. Wave, tower, pig and attribute modes also restore the lobby menus.
		// StartLevel_Info is cleared whichever mode was set.
		default:
			if(StartLevel_Info.waveMode)
			{
				OnCloseWave();
				ChallengeModeShowLobby();
			}
			else if(StartLevel_Info.towerMode)
			{
				OnCloseTower();
				ChallengeModeShowLobby();
			}
			else if(StartLevel_Info.guildDungeonMode)
			{
				OnCloseGuildDungeon();
			}
			else if(StartLevel_Info.pigMode) 
			{
				OnClosePikunMountain();
				ChallengeModeShowLobby();
			}
			else if(StartLevel_Info.attributeDungeonMode) 
			{
				OnCloseAttributeDungeon();
				ChallengeModeShowLobby();
			}
			else if(StartLevel_Info.eventDungeonMode)
			{
				OnCloseEventDungeon();
			}
			else if(StartLevel_Info.guildGiantBossMode)
			{
				OnCloseGuildGiantBoss();
			}

			StartLevel_Info.Clear();	//모드에 상관없이 초기화해줌
			break;
		}
		
		
		if(PanelRoot.Contains<UIPanel_Guild_SelectCastle>())
		{
			OnCloseSiegeBattle_CastleMap();
		}
		
		// Only the first open panel in this chain is closed. For example, with both
		// UIPanel_StageInfo and UIPanel_Mail open, only the stage info is hidden. The checks after
		// the chain run independently.
		if(PanelRoot.Contains<UIPanel_StageInfo>())
		{
			PanelRoot.Hide<UIPanel_StageInfo>();
		}
		else if(PanelRoot.Contains<UIPanel_Community>())
		{
			PanelRoot.Hide<UIPanel_Community>();
		}
		else if(PanelRoot.Contains<UIPanel_CompetitionMode_Popup>())
		{
			PanelRoot.Show<UIPanel_TopMenu>().SetShowTopSubButtons( true );
			PanelRoot.Show<UIPanel_LevelDifficulty>();
			PanelRoot.Show<UIPanel_BottomMenu>();
			
			PanelRoot.Hide<UIPanel_CompetitionMode_Popup>();
		}
		else if(PanelRoot.Contains<UIPanel_Mail>())
		{
			if(PanelRoot.Contains<UIPanel_Mail_Character_Popup>())
				PanelRoot.Hide<UIPanel_Mail_Character_Popup>();	
			else if(PanelRoot.Contains<UIPanel_Rooting_Hero_Popup>())
				PanelRoot.Hide<UIPanel_Rooting_Hero_Popup>();
			else if(PanelRoot.Contains<UIPanel_Rooting_Heroes_Popup>())
				PanelRoot.Hide<UIPanel_Rooting_Heroes_Popup>();
			else if(PanelRoot.Contains<UIPanel_Rooting_Item_Popup>())
				PanelRoot.Hide<UIPanel_Rooting_Item_Popup>();
			
			PanelRoot.Hide<UIPanel_Mail>();
		}
		else if(PanelRoot.Contains<UIPanel_Store>())
		{
			PanelRoot.Hide<UIPanel_Store>();
			
			if(PanelRoot.Contains<UIPanel_Rooting_Hero_Popup>())
				PanelRoot.Hide<UIPanel_Rooting_Hero_Popup>();
			else if(PanelRoot.Contains<UIPanel_Rooting_Heroes_Popup>())
				PanelRoot.Hide<UIPanel_Rooting_Heroes_Popup>();
			else if(PanelRoot.Contains<UIPanel_Rooting_Item_Popup>())
				PanelRoot.Hide<UIPanel_Rooting_Item_Popup>();
		}else if(PanelRoot.Contains<UIPanel_PremiumShop>())
		{
			PanelRoot.Hide<UIPanel_PremiumShop>();
		}
		else if(PanelRoot.Contains<UIPanel_Mileage>())
		{
			PanelRoot.Hide<UIPanel_Mileage>();
		}
		else if(PanelRoot.Contains<UIPanel_EventStore>())
		{
			PanelRoot.Hide<UIPanel_EventStore>();
		}
		else if(PanelRoot.Contains<UIPanel_GrowthPocket>())
		{
			PanelRoot.Hide<UIPanel_GrowthPocket>();
		}
		
		if(PanelRoot.Contains<UIPanel_Guild>())
		{
			PanelRoot.Hide<UIPanel_Guild>();
		}
		
		// 혈맹 정보 패널
		if(PanelRoot.Contains<UIPanel_Guild_Info>())
		{
			PanelRoot.Hide<UIPanel_Guild_Info>();
		}
		
		
		
		if(PanelRoot.Contains<UIPanel_HeroInfo_Popup>())
		{
			if(PanelRoot.Contains<UIPanel_RandomLvUp_Result_Popup>())
				PanelRoot.Hide<UIPanel_RandomLvUp_Result_Popup>();
			
			PanelRoot.Hide<UIPanel_HeroInfo_Popup>();
		}
		
		if(PanelRoot.Contains<UIPanel_GuildDungeonBack>())
		{
			PanelRoot.Hide<UIPanel_GuildDungeonBack>();
			PanelRoot.Hide<UIPanel_GuildDungeonFloors>();
			PanelRoot.Hide<UIPanel_GuildDungeonBackChains>();
			PanelRoot.Hide<UIPanel_GuildDungeonInfo>();
			PanelRoot.Hide<UIPanel_GuildDungeonMenu>();
		}
		
		if(PanelRoot.Contains<UIPanel_BuffShopNFriends>())
			PanelRoot.Hide<UIPanel_BuffShopNFriends>();
		
		
		if(PanelRoot.Contains<Panel_PopupShop>())
			PanelRoot.Hide<Panel_PopupShop>();
		
		if(PanelRoot.Contains<UIPanel_AttendRewardLoginEvent>())
		{
			if(PanelRoot.Contains<UIPanel_AttendRewardConfirm>())
				PanelRoot.Hide<UIPanel_AttendRewardConfirm>();
			
			PanelRoot.Hide<UIPanel_AttendRewardLoginEvent>();
		}
		
		if(PanelRoot.Contains<UIPanel_Practise_Item_Popup>())
			PanelRoot.Hide<UIPanel_Practise_Item_Popup>();
		
		if(PanelRoot.Contains<UIPanel_TimeAttack>())
		{
			if(PanelRoot.Contains<UIPanel_TimeAttackRanking>())
				PanelRoot.Hide<UIPanel_TimeAttackRanking>();
			
			PanelRoot.Hide<UIPanel_TimeAttack>();
		}
		
		if(PanelRoot.Contains<UIPanel_QuestOfAphrodite>())
			PanelRoot.Hide<UIPanel_QuestOfAphrodite>();
		
		if(PanelRoot.Contains<UIPanel_Message_Confirm>())
			PanelRoot.Hide<UIPanel_Message_Confirm>();

		// [신규 : 6월] 보스 레이드(네트워크 플레이)
		if(PanelRoot.Contains<UIPanel_NetPlay>())
			PanelRoot.Hide<UIPanel_NetPlay>();

		if(PanelRoot.Contains<UIPanel_NetPlayRanking>())
			PanelRoot.Hide<UIPanel_NetPlayRanking>();

		if(PanelRoot.Contains<UIPanel_NetPlayWaitRoom>())
			PanelRoot.Hide<UIPanel_NetPlayWaitRoom>();
		
		// Whichever teardown ran, the coroutine ends with both lobby menus and the quest panel
		// shown.
		PanelRoot.Show<UIPanel_TopMenu>();
		PanelRoot.Show<UIPanel_BottomMenu>();
		PanelRoot.Show<UIPanel_Quest>();
	}
	
	public void OnCloseQuest()
	{
		StartCoroutine( Coroutine_OnCloseQuest() );
	}
	
	/// <summary>
	/// Closing the quest panel always returns to eState_ShowWindow and turns the preview lights
	/// off. It does not rebuild the lobby party.
	/// </summary>
	IEnumerator Coroutine_OnCloseQuest()
	{	
		currentState = eState.eState_ShowWindow;

		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( false );

		PanelRoot.Hide<UIPanel_Quest>();
		
		if(!isWorldMapOpen)
			PanelRoot.Show<UIPanel_LevelDifficulty>();
		yield break;
	}

	// [신규 : 6월] 보스 레이드(네트워크 플레이)
	public void OnOpenBossRaid()
	{
		StartCoroutine(Coroutine_OnOpenNetPlay());
	}
	
	// [신규 : 6월] 보스 레이드(네트워크 플레이)
	public IEnumerator Coroutine_OnOpenNetPlay()
	{
		yield return StartCoroutine(RankingManager.instance.Coroutine_GetMyRank( RankingManager.eRankingType.BossRaid ,RankPeriod.WEEK));

		// The raid period is read only when the boss raid game mode returns a game. The raid
		// panels show either way.
		NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		if(null != netplaybossraid)
		{
			yield return StartCoroutine(netplaybossraid.WebBossRaidPeriod());
		}

		PanelRoot.Show<UIPanel_NetPlay>();
		PanelRoot.Show<UIPanel_NetPlayRanking>();
		
		yield break;
	}

	public void OnCloseNetPlay()
	{
		PanelRoot.Hide<UIPanel_NetPlayRanking>();
		PanelRoot.Hide<UIPanel_NetPlay>();		
	}

	public void OnCloseNetPlayWaitRoom()
	{
		PanelRoot.Hide<UIPanel_NetPlayWaitRoom>();

		PanelRoot.Show<UIPanel_NetPlayRanking>();
		PanelRoot.Show<UIPanel_NetPlay>();		
	}

	public void OnOpenTower()
	{
		SetDefalutModeParty(Player_Info.ePartyGroup.eGroup_Tower);

        // When the server month number is above the month of LoginRealTime, for example login in
        // month 3 and server now in month 4, StageClearGroup(91, 0) runs. TowerNextMonthFlag stops
        // it from repeating.
        System.DateTime t_sysDate = Player_Info.instance._serverDateTime.GetServerDateTime();

        //로그인 시점 갱신대기
        if (t_sysDate.Month > Player_Info.instance.LoginRealTime.Month && !Player_Info.instance.TowerNextMonthFlag)
        {
            Player_Info.instance.TowerNextMonthFlag = true;
            StageManager.instance.StageClearGroup(91, 0);
        }
        
		PanelRoot.Show<UIPanel_TowerBack>();
		
		// An already open floors panel is refreshed instead of being shown again.
		if(PanelRoot.Contains<UIPanel_TowerFloors>())
			PanelRoot.Get<UIPanel_TowerFloors>().Refresh(true);
		else
			PanelRoot.Show<UIPanel_TowerFloors>();
		
		PanelRoot.Show<UIPanel_TowerBackChains>();
		PanelRoot.Show<UIPanel_TowerInfo>();
		PanelRoot.Show<UIPanel_TowerMenu>();
	}
	
	public void OnCloseTower()
	{
		PanelRoot.Hide<UIPanel_TowerBack>();
		PanelRoot.Hide<UIPanel_TowerFloors>();
		PanelRoot.Hide<UIPanel_TowerBackChains>();
		PanelRoot.Hide<UIPanel_TowerInfo>();
		PanelRoot.Hide<UIPanel_TowerMenu>();
	}

	public void OnOpenEventModeList()
	{
		PanelRoot.Show<UIPanel_EventModeList>();
	}
	
	public void OpCloseEventModeList()
	{
		PanelRoot.Hide<UIPanel_EventModeList>();
	}

	public void SetEventModeDungeon()
	{
	}

	/// <summary>
	/// Opening the event dungeon also hides a competition mode popup if one is open.
	/// </summary>
	public void OnOpenEventDungeon()
	{
		PanelRoot.Show<UIPanel_EventDungeon>();
		PanelRoot.Show<UIPanel_EventDungeonList>();
		
		if(PanelRoot.Contains<UIPanel_CompetitionMode_Popup>())
		{
			PanelRoot.Hide<UIPanel_CompetitionMode_Popup>();
		}
	}
	
	public void OnCloseEventDungeon()
	{
		PanelRoot.Hide<UIPanel_EventDungeon>();
		PanelRoot.Hide<UIPanel_EventDungeonList>();
	}

	public void OnOpenAttributeDungeon()
	{	
		PanelRoot.Show<UIPanel_AttributeDungeon>();
		PanelRoot.Show<UIPanel_AttributeDungeonList>();
	}
	
	public void OnCloseAttributeDungeon()
	{
		PanelRoot.Hide<UIPanel_AttributeDungeon>();
		PanelRoot.Hide<UIPanel_AttributeDungeonList>();
	}

	public void OnOpenPikunMountain()
	{	
		PanelRoot.Show<UIPanel_PikunMountain>();
		PanelRoot.Show<UIPanel_PikunMountainList>();
	}

	public void OnClosePikunMountain()
	{	
		PanelRoot.Hide<UIPanel_PikunMountain>();
		PanelRoot.Hide<UIPanel_PikunMountainList>();
	}

	public void OnOpenRuneSetting(HeroInfo i_TargetHeroInfo)
	{
		PanelRoot.Show<UIPanel_RuneSetting>().targetHeroInfo = i_TargetHeroInfo;
		PanelRoot.Show<UIPanel_RuneInventory>();
	}
	public void OnOpenEquipItemSetting(HeroInfo i_TargetHeroInfo)
	{
		PanelRoot.Show<UIPanel_EquipItemSetting>().targetHeroInfo = i_TargetHeroInfo;
		PanelRoot.Show<UIPanel_EquipItemInventory>();
	}

	/// <summary>
	/// After enchanting, the equip setting reopens for the hero of the open hero info popup, if
	/// there is one.
	/// </summary>
	public void OnCloseEquipItemEnchant()
	{
		PanelRoot.Hide<UIPanel_EquipItemEnchant>();
		PanelRoot.Hide<UIPanel_ItemInventory>();
		
		if(PanelRoot.Contains<UIPanel_HeroInfo_Popup>())
		{
			OnOpenEquipItemSetting(PanelRoot.Get<UIPanel_HeroInfo_Popup>().heroInfo);
		}
	}

	/// <summary>
	/// Closing manufacture re-sorts the equip item list if its inventory panel is open.
	/// </summary>
	public void OnCloseEquipItemManufacture()
	{
		PanelRoot.Hide<UIPanel_EquipItemManufacture>();
		PanelRoot.Hide<UIPanel_EquipItemManufactureInventory>();

		if(PanelRoot.Contains<UIPanel_EquipItemInventory>()==true)
			PanelRoot.Get<UIPanel_EquipItemInventory>().ReFreshEquipItemList_Sort();
	}
	
	public void OnCloseRuneSetting()
	{
	}

	public void OnOpenGuildDungeon()
	{
        // Passing a mode flag makes SetDefalutModeParty map the guild group through
        // GameOption.GetModeParty. OnOpenSiegeBattle_CastleMap does the same with the siege flag.
        SetDefalutModeParty(Player_Info.ePartyGroup.eGroup_Guild, GameOption.GameModePartyFlags.GuildDungeon);
		
		PanelRoot.Show<UIPanel_GuildDungeonBack>();
		PanelRoot.Show<UIPanel_GuildDungeonFloors>();
		PanelRoot.Show<UIPanel_GuildDungeonBackChains>();
		PanelRoot.Show<UIPanel_GuildDungeonInfo>();
        PanelRoot.Show<UIPanel_GuildDungeonMenu>();
	}

	public void OnCloseGuildDungeon()
	{
		PanelRoot.Hide<UIPanel_GuildDungeonBack>();
		PanelRoot.Hide<UIPanel_GuildDungeonFloors>();
		PanelRoot.Hide<UIPanel_GuildDungeonBackChains>();
		PanelRoot.Hide<UIPanel_GuildDungeonInfo>();
		PanelRoot.Hide<UIPanel_GuildDungeonMenu>();
	}
	
	public void OnOpenMonsterBattle()
	{
		StartCoroutine( Coroutine_OnOpenMonsterBattle() );
	}
	
	public void OnCloseMonsterBattle()
	{
		PanelRoot.Hide<UIPanel_MonsterBattle>();
		PanelRoot.Hide<UIPanel_MonsterRanking>();
	}

	public IEnumerator Coroutine_OnOpenMonsterBattle()
	{
		yield return StartCoroutine(RankingManager.instance.Coroutine_GetMyRank( RankingManager.eRankingType.Monster, RankPeriod.WEEK));

		PanelRoot.Show<UIPanel_MonsterBattle>();
		PanelRoot.Show<UIPanel_MonsterRanking>();
	}

	public void OnOpenGuildGiantBoss()
	{
		PanelRoot.Show<UIPanel_GuildGiantBoss>();
	}
	
	public void OnCloseGuildGiantBoss()
	{
		PanelRoot.Hide<UIPanel_GuildGiantBoss>();
	}
	
	public void OnOpenGuildBattle()
	{
		SetDefalutModeParty(Player_Info.ePartyGroup.eGroup_Guild);
		
		StartCoroutine(Coroutine_OnOpenGuildBattle());
	}

	/// <summary>
	/// Opens the guild battle after checks and two server reads. It stops early when the player has
	/// not joined a guild or when a read fails.
	/// </summary>
	public IEnumerator Coroutine_OnOpenGuildBattle()
	{
		// The UISyncLoadingLocker is disposed when the using block ends, including at each yield
		// break inside it.
		using(new UISyncLoadingLocker())
		{
			// 혈맹에 가입하지 않은 상태이면 돌아온다.
			if(GuildManager.instance.guildBaseInfo.joined_Guild == false)
			{
				// 에러메시지(혈맹에 가입하지않은상태 입니다.)
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.Server.250290002");
				yield break;
			}

			// On a day change the lose message is shown, and the coroutine waits until the
			// callback passed with that message clears IsDayChange.
			if(GuildManager.instance.guildBattleInfo.IsDayChange)
			{
				RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Lobby.Guild.Battle.EndGuildBattle.Lose"), 
				                                                                                              ()=>{GuildManager.instance.guildBattleInfo.IsDayChange = false;}));

				while(GuildManager.instance.guildBattleInfo.IsDayChange)
					yield return new WaitForEndOfFrame();
			}

			if(GuildManager.instance.guildBattleInfo.IsEndOfBattle)
			{
				// 종료 메시지가 떴다. 종료메시지 OK 눌렀을 때 호출 하도록..
				GuildManager.instance.NeedGuildBattleRead = true;
			}

			// 혈맹 정보 갱신
			yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_P_CLAN_WAR_R());
			// Each read is awaited through RootScript. A false ServerReadOK stops the coroutine
			// before the guild battle panels open.
			if(GuildManager.instance.ServerReadOK == false)
				yield break;

			// 길드전 준비 보드 정보 읽기
			yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_P_CLAN_WAR_BOARD_R());
			if(GuildManager.instance.ServerReadOK == false)
				yield break;

			PanelRoot.Hide<UIPanel_Guild_Info>();
			PanelRoot.Show<UIPanel_GuildBattle>();
			PanelRoot.Show<UIPanel_GuildBattleRanking>();
		}
	}
	
	public void OnCloseGuildBattle()
	{
		PanelRoot.Hide<UIPanel_GuildBattle>();
		PanelRoot.Hide<UIPanel_GuildBattleRanking>();
		
		if(PanelRoot.Contains<UIPanel_GuildBattleDetailRecord>() == true)
			PanelRoot.Hide<UIPanel_GuildBattleDetailRecord>();
		
		// 영웅 팝업을 띄운채로 창을 나가면 팝업을 지운다
		if(PanelRoot.Contains<UIPanel_HeroInfo_Simple_Popup>() == true)
			PanelRoot.Hide<UIPanel_HeroInfo_Simple_Popup>();
		
		// 혈맹보상창 나가면서 안지워져서 추가함
		if(PanelRoot.Contains<UIPanel_Detail>() == true)
			PanelRoot.Hide<UIPanel_Detail>();
		
		if(PanelRoot.Contains<UIPanel_Guild_Visit_Info>())
			PanelRoot.Hide<UIPanel_Guild_Visit_Info>();

		if(PanelRoot.Contains<UIPanel_About>())
			PanelRoot.Hide<UIPanel_About>();

		if(PanelRoot.Contains<UIPanel_Guild_AttendanceReward>())
			PanelRoot.Hide<UIPanel_Guild_AttendanceReward>();
	} 
	

	public void OnOpenSiegeBattle_CastleMap()
	{
		SetDefalutModeParty(Player_Info.ePartyGroup.eGroup_Guild, GameOption.GameModePartyFlags.GuildSiege);

		StartCoroutine(Coroutine_OnOpenSiegeBattle_CastleMap());
	}

	/// <summary>
	/// Fade pattern shared by the transition coroutines. It locks touches and counts the lock, sets
	/// the black sprite to 0.6, then raises it through the factors of Loops.LinearFactor(0.2f, 1f),
	/// one per frame. Panels are swapped while dark, then alpha drops with 1 - factor over
	/// LinearFactor(0.3f, 1f) before unlocking. Here the fade back waits for the siege refresh and
	/// for IsLoading to turn false.
	/// </summary>
	public IEnumerator Coroutine_OnOpenSiegeBattle_CastleMap()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		SceneState_SelectChar.instance.blackSprite.alpha = 0.6f;
		
		foreach(float factor in Loops.LinearFactor(0.2f, 1f))
		{
			SceneState_SelectChar.instance.blackSprite.alpha = factor;
			yield return new WaitForEndOfFrame();
		}
		
		PanelRoot.Hide<UIPanel_TopMenu>();
		PanelRoot.Hide<UIPanel_LevelDifficulty>();
		PanelRoot.Hide<UIPanel_BottomMenu>();
		
		PanelRoot.Show<UIPanel_Guild_SelectCastle>();

		yield return StartCoroutine(PanelRoot.Get<UIPanel_Guild_SelectCastle>().Coroutine_RefreshSiegeInfo());

		while(PanelRoot.Get<UIPanel_Guild_SelectCastle>().IsLoading)
			yield return new WaitForEndOfFrame();
		
		foreach(float factor in Loops.LinearFactor(0.3f, 1f))
		{
			SceneState_SelectChar.instance.blackSprite.alpha = 1f - factor;
			yield return new WaitForEndOfFrame();
		}
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}

	/// <summary>
	/// Also clears the castle flag and the castle ranking list, and shows LevelDifficulty only off
	/// the world map.
	/// </summary>
	public void OnCloseSiegeBattle_CastleMap()
	{
		PanelRoot.Hide<UIPanel_Guild_SelectCastle>();
		PanelRoot.Show<UIPanel_TopMenu>();
		PanelRoot.Show<UIPanel_BottomMenu>();
		
		if(!isWorldMapOpen)
			PanelRoot.Show<UIPanel_LevelDifficulty>();
		
		isGuildCastleMapOpen = false;
		GuildRankingManager.instance.CastleRankingListClear();
	}

	public void OnOpenSiegeBattle_CastleInfo()
	{
		PanelRoot.Show<UIPanel_SiegeBattle_Ranking_Castle>();
		PanelRoot.Show<UIPanel_UnderDungeon_Reward_Info>();
	}

	public void OnCloseSiegeBattle_CastleInfo()
	{
		PanelRoot.Hide<UIPanel_SiegeBattle_Ranking_Castle>();
		PanelRoot.Hide<UIPanel_UnderDungeon_Reward_Info>();
	}

	public void OnOpenSiegeBattleInfo()
	{
		PanelRoot.Show<UIPanel_Guild_SiegeBattle>();
		PanelRoot.Show<UIPanel_GuildSiegeBattle_Info>();
	}

	public void OnCloseSiegeBattleInfo()
	{
		PanelRoot.Hide<UIPanel_GuildSiegeBattle_Info>();
		PanelRoot.Hide<UIPanel_Guild_SiegeBattle>();
	}

	public void OnOpenTotalBattle()
	{
		StartCoroutine(Coroutine_OpenTotalBattle());
	}

	/// <summary>
	/// Same fade as the other transitions but without a touch lock. The panel's
	/// Coroutine_Initialize finishes while the screen is dark.
	/// </summary>
	public IEnumerator Coroutine_OpenTotalBattle()
	{
		SceneState_SelectChar.instance.blackSprite.alpha = 0.6f;
		
		foreach(float factor in Loops.LinearFactor(0.2f, 1f))
		{
			SceneState_SelectChar.instance.blackSprite.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		yield return StartCoroutine(PanelRoot.Show<UIPanel_TotalBattle>().Coroutine_Initialize());
		
		foreach(float factor in Loops.LinearFactor(0.3f, 1f))
		{
			SceneState_SelectChar.instance.blackSprite.alpha = 1f - factor;
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Closes the total battle side panels and popups, each only if present, along with the main
	/// panel.
	/// </summary>
	public void OnCloseTotalBattle()
	{
		if(PanelRoot.Contains<UIPanel_TotalBattleTeamSetting>())
			PanelRoot.Hide<UIPanel_TotalBattleTeamSetting>();

		if(PanelRoot.Contains<UIPanel_TotalBattleStageDetail>())
			PanelRoot.Hide<UIPanel_TotalBattleStageDetail>();

		if(PanelRoot.Contains<UIPanel_TotalBattleRanking>())
			PanelRoot.Hide<UIPanel_TotalBattleRanking>();

		if(PanelRoot.Contains<UIPanel_TotalBattleHeroReuse>())
			PanelRoot.Hide<UIPanel_TotalBattleHeroReuse>();

		if(PanelRoot.Contains<UIPanel_TotalBattle>())
			PanelRoot.Hide<UIPanel_TotalBattle>();

		if(PanelRoot.Contains<UIPanel_About>())
			PanelRoot.Hide<UIPanel_About>();

		if(PanelRoot.Contains<UIPanel_GemShop>())
			PanelRoot.Hide<UIPanel_GemShop>();

		if(PanelRoot.Contains<UIPanel_TeamDeckEffect>())
			PanelRoot.Hide<UIPanel_TeamDeckEffect>();

		if(PanelRoot.Contains<UIPanel_HeroInfo_Simple_Popup>())
			PanelRoot.Hide<UIPanel_HeroInfo_Simple_Popup>();

		if(PanelRoot.Contains<UIPanel_Detail>())
			PanelRoot.Hide<UIPanel_Detail>();

		if(PanelRoot.Contains<UIPanel_SkillDesc_Simple_Popup>())
			PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();

		if(PanelRoot.Contains<UIPanel_TotalBattle>())
			PanelRoot.Hide<UIPanel_TotalBattle>();
	}

	public void OnOpenVisit()
	{
		StartCoroutine(Coroutine_OpenVisit(false, false));
	}

	public void OnCloseVisit()
	{
		StartCoroutine(Coroutine_CloseVisit());
	}

	/// <summary>
	/// i_noFadeOut skips darkening. i_noFadeIn skips both the visit menus and the fade back,
	/// leaving the black sprite at its current alpha. On the world map, the map is hidden and the
	/// lobby background and main window return. Otherwise the lobby party is destroyed before the
	/// visited player's party is created.
	/// </summary>
	public IEnumerator Coroutine_OpenVisit(bool i_noFadeOut = false, bool i_noFadeIn = false)
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		if(!i_noFadeOut)
		{
			SceneState_SelectChar.instance.blackSprite.alpha = 0.6f;
			
			foreach(float factor in Loops.LinearFactor(0.2f, 1f))
			{
				SceneState_SelectChar.instance.blackSprite.alpha = factor;
				yield return new WaitForEndOfFrame();
			}
		}
		if(isWorldMapOpen)
		{
			WorldMapActive(false);
			RootScript.Get<LobbyBGRoot>().Show();
			PanelRoot.Show<UIPanel_ShowWindowMain>();
		}
		else
		{
			yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_DestroyHeroParty() );
		}
		yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_CreateVisitHeroParty() );

		PanelRoot.Hide<UIPanel_TopMenu>();
		PanelRoot.Hide<UIPanel_TopMenu_HallOfHeroes>();
		PanelRoot.Hide<UIPanel_BottomMenu>();
		if(!isWorldMapOpen)
			PanelRoot.Hide<UIPanel_LevelDifficulty>();
		
		currentState = eState.eState_Visit;
		if(!i_noFadeIn)
		{
			PanelRoot.Show<UIPanel_TopMenu_Visit>().Refresh();
			PanelRoot.Show<UIPanel_BottomMenu_Visit>().begineVisit();
			yield return new WaitForSeconds(0.3f);
			foreach(float factor in Loops.LinearFactor(0.3f, 1f))
			{
				SceneState_SelectChar.instance.blackSprite.alpha = 1f - factor;
				yield return new WaitForEndOfFrame();
			}
		}
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}

	public IEnumerator Coroutine_CloseVisit()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		SceneState_SelectChar.instance.blackSprite.alpha = 0.6f;
		
		foreach(float factor in Loops.LinearFactor(0.2f, 1f))
		{
			SceneState_SelectChar.instance.blackSprite.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		// After the visited party is removed, the world map view is rebuilt if it was open: lobby
		// background hidden, lobby party destroyed, map buttons shown, map reloaded. Otherwise the
		// lobby party is recreated.
		yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_DestroyVisitParty() );

		PanelRoot.Hide<UIPanel_TopMenu_Visit>();
		PanelRoot.Hide<UIPanel_BottomMenu_Visit>();
		
		if(isWorldMapOpen)
		{
			RootScript.Get<LobbyBGRoot>().Hide();
			if(PanelRoot.Contains<UIPanel_LevelDifficulty>())
				PanelRoot.Hide<UIPanel_LevelDifficulty>();
			PanelRoot.Hide<UIPanel_ShowWindowMain>();
			yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_DestroyHeroParty() );
			
			var panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
			panelBottomMenu.startButton.SetActive(false);
			panelBottomMenu.arenaButton.SetActive(false);
			panelBottomMenu.moveLobby.SetActive(true);
			panelBottomMenu.timeAttackButton.SetActive(true);
			
			WorldMapActive(true);
			panel_WorldMap2D.GetComponent<UIPanel_WorldMap2D>().CalClearBossNextMap();
			yield return StartCoroutine(panel_WorldMap2D.GetComponent<UIPanel_WorldMap2D>().Coroutine_LoadWorldMap(false));
		}
		else
		{
			yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_CreateHeroParty() );
		}
		
		currentState = eState.eState_ShowWindow;
		foreach(float factor in Loops.LinearFactor(0.3f, 1f))
		{
			SceneState_SelectChar.instance.blackSprite.alpha = 1f - factor;
			yield return new WaitForEndOfFrame();
		}

		// After the fade back, currentBackState picks the return screen. Each block resets it to
		// eState_None, so at most one block runs. Blocks that open a full mode screen set showMenu
		// false, while community and guild blocks keep the menus. Example: eState_Arena_Revenge
		// sets revengeMode, opens the arena and leaves the menus hidden.
		bool showMenu = true;
		
		if(!isWorldMapOpen) PanelRoot.Show<UIPanel_LevelDifficulty>();
		
		if(currentBackState == eBackState.eState_Arena)
		{
			showMenu = false;
			OnOpenArena();
			currentBackState = eBackState.eState_None;
		}

		if(currentBackState == eBackState.eState_Arena_Firends)
		{
			showMenu = false;
			OnOpenArena();
			currentBackState = eBackState.eState_None;
		}
		if(currentBackState == eBackState.eState_Arena_Revenge)
		{
			showMenu = false;
			StartLevel_Info.revengeMode = true;
			OnOpenArena();
			currentBackState = eBackState.eState_None;
		}
		if(currentBackState == eBackState.eState_Wave)
		{
			showMenu = false;
			OnOpenWave();
			currentBackState = eBackState.eState_None;
		}
		if(currentBackState == eBackState.eState_Wave_Firends)
		{
			showMenu = false;
			OnOpenWave();
			currentBackState = eBackState.eState_None;
		}
		if(currentBackState == eBackState.eState_KaKaoFriends)
		{
			// 카카오 친구 탭 열기
			var panel = PanelRoot.Show<UIPanel_Community>();
			panel.Button_kakaoFriends.isChecked = true;
			
			currentBackState = eBackState.eState_None;
		}
		
		if(currentBackState == eBackState.eState_Friends)
		{
			// 캐릭터 친구 탭 열기
			var panel = PanelRoot.Show<UIPanel_Community>();
			panel.Button_GameFriends.isChecked = true;
			
			currentBackState = eBackState.eState_None;
		}

		if(currentBackState == eBackState.eState_Friends_Sended_Request)
		{
			// 캐릭터 친구 보낸 신청 탭 열기
			var panel = PanelRoot.Show<UIPanel_Community>();
			panel.Button_GameFriendsRequest.isChecked = true;
			
			PanelRoot.Show<UIPanel_FriendSendedRequestList>();
			
			currentBackState = eBackState.eState_None;
		}
		
		if(currentBackState == eBackState.eState_Friends_Request)
		{
			// 캐릭터 친구 요청 탭 열기
			var panel = PanelRoot.Show<UIPanel_Community>();
			panel.Button_GameFriendsRequest.isChecked = true;
			
			currentBackState = eBackState.eState_None;
		}
		
		if(currentBackState == eBackState.eState_Guild_Join_Visit)
		{
			// 혈맹 정보창으로 돌아간다
			PanelRoot.Show<UIPanel_Guild>();
			
			if(GuildManager.instance.VisitGuildInfo != null)
			{
				PanelRoot.Show<UIPanel_Guild_Visit_Info>();
				PanelRoot.Get<UIPanel_Guild_Visit_Info>().guildInfo = GuildManager.instance.VisitGuildInfo;
			}
			currentBackState = eBackState.eState_None;
		}
		
		if(currentBackState == eBackState.eState_Guild_MyGulid)
		{
			// 혈맹 정보창으로 돌아간다
			if(GuildManager.instance.guildBaseInfo.joined_Guild)
				PanelRoot.Show<UIPanel_Guild_Info>();
			
			currentBackState = eBackState.eState_None;
		}
		
		if(currentBackState == eBackState.eState_Guild_Search_Visit)
		{
			if(GuildManager.instance.guildBaseInfo.joined_Guild && GuildManager.instance.VisitGuildInfo != null)
			{
				PanelRoot.Show<UIPanel_Guild_Visit_Info>();
				PanelRoot.Get<UIPanel_Guild_Visit_Info>().guildInfo = GuildManager.instance.VisitGuildInfo;
			}
			currentBackState = eBackState.eState_None;
		}
		
		if(currentBackState == eBackState.eState_Monster)
		{
			showMenu = false;
			OnOpenMonsterBattle();
			currentBackState = eBackState.eState_None;
		}
		if(currentBackState == eBackState.eState_MonsterFriend)
		{
			showMenu = false;
			OnOpenMonsterBattle();
			currentBackState = eBackState.eState_None;
		}
		if(currentBackState == eBackState.eState_Guild_GiantBoss)
		{
			PanelRoot.Show<UIPanel_GuildGiantBoss>();
			currentBackState = eBackState.eState_None;
		}
		/////////////////////////////////////////////////////////////////////		
		if(currentBackState == eBackState.eState_ArenaNet)
		{
			// All four arena net back states reopen the same screen, here through RootScript.Get.
			// showMenu stays true for them.
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
			currentBackState = eBackState.eState_None;
		}
		if(currentBackState == eBackState.eState_ArenaNetFriend)
		{
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
			currentBackState = eBackState.eState_None;
		}
		if(currentBackState == eBackState.eState_ArenaNetLeague)
		{
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
			currentBackState = eBackState.eState_None;
		}		
		if(currentBackState == eBackState.eState_ArenaNetLeagueFriend)
		{
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
			currentBackState = eBackState.eState_None;
		}
		/////////////////////////////////////////////////////////////////////
		
		if(currentBackState == eBackState.eState_GuildBattle)
		{
			OnOpenGuildBattle();
			currentBackState = eBackState.eState_None;
		}
		if(currentBackState == eBackState.eState_TotalBattle)
		{
			OnOpenTotalBattle();
			currentBackState = eBackState.eState_None;
		}
		if(currentBackState == eBackState.eState_HallOfHeroes)
		{
			showMenu = false;
			PanelRoot.Show<UIPanel_HallOfHeroes>();
			currentBackState = eBackState.eState_None;
		}
		if(currentBackState == eBackState.eState_BossRaid)
		{
			showMenu = false;
			OnOpenBossRaid();
			currentBackState = eBackState.eState_None;
		}
		if(currentBackState == eBackState.eState_BossRaid_Firends)
		{
			showMenu = false;
			OnOpenBossRaid();
			currentBackState = eBackState.eState_None;
		}

		if(showMenu){
			PanelRoot.Show<UIPanel_TopMenu>();			
			PanelRoot.Show<UIPanel_BottomMenu>();
		}
		UITouchBlocker.ForcedUnlock();

		thisTouchLock--;
	}

	public void OnOpenVisitHeroInfo()
	{	
		StartCoroutine ( Coroutine_OnOpenVisitHeroInfo() );
	}
	
	/// <summary>
	/// Opening hero info from a visit removes the visited party and its menus. Closing removes the
	/// preview avatar and recreates the visited party before the visit menus return.
	/// </summary>
	public IEnumerator Coroutine_OnOpenVisitHeroInfo()
	{
		yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_DestroyVisitParty() );
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( true );

		PanelRoot.Hide<UIPanel_TopMenu_Visit>();
		PanelRoot.Hide<UIPanel_BottomMenu_Visit>();
		
		PanelRoot.Show<UIPanel_VisitHeroInfo>();
		PanelRoot.Show<UIPanel_VisitHeroInventory>();
	}
	
	public void OnCloseVisitHeroInfo()
	{
		StartCoroutine ( Coroutine_OnCloseVisitHeroInfo() );
	}
	
	public IEnumerator Coroutine_OnCloseVisitHeroInfo()
	{
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( false );
		gameObject.GetComponent<SceneState_SelectChar>().DestroyRenderTargetAvatar();
		yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_CreateVisitHeroParty() );

		PanelRoot.Hide<UIPanel_VisitHeroInfo>();
		PanelRoot.Hide<UIPanel_VisitHeroInventory>();
		
		PanelRoot.Show<UIPanel_TopMenu_Visit>().Refresh();
		PanelRoot.Show<UIPanel_BottomMenu_Visit>();
	}

	public void OnOpenHallOfHeroes()
	{
		StartCoroutine( Coroutine_OnOpenHallOfHeroes() );
	}

	/// <summary>
	/// Opens the hall of heroes behind the shared fade and touch lock. It sets eState_HallOfHeroes
	/// and calls Player_Info.ChangeHallOfHeroes before the hall's top menu initializes, then waits
	/// 0.3 s before fading back.
	/// </summary>
	IEnumerator Coroutine_OnOpenHallOfHeroes()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		SceneState_SelectChar.instance.blackSprite.alpha = 0.6f;
		
		foreach(float factor in Loops.LinearFactor(0.2f, 1f))
		{
			SceneState_SelectChar.instance.blackSprite.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		// Visit menus and an already open hall panel are hidden if present.
		if(PanelRoot.Contains<UIPanel_TopMenu_Visit>())
			PanelRoot.Hide<UIPanel_TopMenu_Visit>();
		if(PanelRoot.Contains<UIPanel_BottomMenu_Visit>())
			PanelRoot.Hide<UIPanel_BottomMenu_Visit>();
		if(PanelRoot.Contains<UIPanel_HallOfHeroes>())
			PanelRoot.Hide<UIPanel_HallOfHeroes>();

		if(!isWorldMapOpen)
		{
			yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_DestroyHeroParty() );
			
			if(PanelRoot.Contains<UIPanel_LevelDifficulty>())
				PanelRoot.Hide<UIPanel_LevelDifficulty>();
		}
		else
		{
			// On the world map, the map panels are hidden, the lobby background and main window
			// return, and the bottom menu switches to its lobby buttons.
			WorldMapActive(false);
			RootScript.Get<LobbyBGRoot>().Show();
			PanelRoot.Show<UIPanel_ShowWindowMain>();
			
			var panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
			panelBottomMenu.moveLobby.SetActive(false);
			panelBottomMenu.arenaButton.SetActive(true);
			panelBottomMenu.startButton.SetActive(true);
			panelBottomMenu.timeAttackButton.SetActive(false);
		}
		
		currentState = eState.eState_HallOfHeroes;
		Player_Info.instance.ChangeHallOfHeroes();
		PanelRoot.Show<UIPanel_TopMenu_HallOfHeroes>().Initialize();

		yield return new WaitForSeconds(0.3f);
		
		foreach(float factor in Loops.LinearFactor(0.3f, 1f))
		{
			SceneState_SelectChar.instance.blackSprite.alpha = 1f - factor;
			yield return new WaitForEndOfFrame();
		}
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}

	public void OnCloseHallOfHeroes()
	{
		StartCoroutine(Coroutine_OnCloseHallOfHeroes());
	}
	
	private IEnumerator Coroutine_OnCloseHallOfHeroes()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		SceneState_SelectChar.instance.blackSprite.alpha = 0.6f;
		
		foreach(float factor in Loops.LinearFactor(0.2f, 1f))
		{
			SceneState_SelectChar.instance.blackSprite.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		PanelRoot.Hide<UIPanel_TopMenu_HallOfHeroes>();

		// The hall's top three heroes are destroyed first. Then either the lobby party is
		// recreated or, on the world map, the map view is rebuilt the same way
		// Coroutine_OpenWorldMap does it.
		yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_DestroyHallOfHeroesTopThree() );

		if(!isWorldMapOpen)
		{
			yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_CreateHeroParty() );
		}
		else
		{
			RootScript.Get<LobbyBGRoot>().Hide();
			if(PanelRoot.Contains<UIPanel_LevelDifficulty>())
				PanelRoot.Get<UIPanel_LevelDifficulty>().ShowNodes(false);
			PanelRoot.Hide<UIPanel_ShowWindowMain>();
			yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_DestroyHeroParty() );
			
			var panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
			panelBottomMenu.startButton.SetActive(false);
			panelBottomMenu.arenaButton.SetActive(false);
			panelBottomMenu.moveLobby.SetActive(true);
			panelBottomMenu.timeAttackButton.SetActive(true);
			
			WorldMapActive(true);
			panel_WorldMap2D.GetComponent<UIPanel_WorldMap2D>().CalClearBossNextMap();
			yield return StartCoroutine(panel_WorldMap2D.GetComponent<UIPanel_WorldMap2D>().Coroutine_LoadWorldMap(false));

			PanelRoot.Get<UIPanel_TopMenu>().SetShowTopSubButtons(false);
			SetPopup(false);
		}

		// In both cases the lobby background is reset to the player's difficulty before the state
		// returns to eState_ShowWindow.
		RootScript.Get<LobbyBGRoot>().SetBG(Player_Info.instance.difficulty, false);
		currentState = eState.eState_ShowWindow;

		yield return new WaitForSeconds(0.3f);
		
		foreach(float factor in Loops.LinearFactor(0.3f, 1f))
		{
			SceneState_SelectChar.instance.blackSprite.alpha = 1f - factor;
			yield return new WaitForEndOfFrame();
		}
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}

	public void OnOpen_Event()
	{
		SceneState_SelectChar.instance.OnStartCheckEventAndNotice();
	}

	/// <summary>
	/// With i_bFade false the screen is never darkened, but touches stay locked for the whole
	/// switch. The lobby party is destroyed before the map panels load.
	/// </summary>
	public IEnumerator Coroutine_OpenWorldMap(bool i_bFade = true)
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		if(i_bFade)
		{
			SceneState_SelectChar.instance.blackSprite.alpha = 0.6f;
			foreach(float factor in Loops.LinearFactor(0.2f, 1f))
			{
				SceneState_SelectChar.instance.blackSprite.alpha = factor;
				yield return new WaitForEndOfFrame();
			}
		}
		// Set after the fade-out and before the party is destroyed, so code running during the
		// later waits already sees the map as open.
		isWorldMapOpen = true;
		RootScript.Get<LobbyBGRoot>().Hide();
		if(PanelRoot.Contains<UIPanel_LevelDifficulty>())
			PanelRoot.Get<UIPanel_LevelDifficulty>().ShowNodes(false);
		PanelRoot.Hide<UIPanel_ShowWindowMain>();
		if (SceneState.LoadingLog)
		{
			UnityEngine.Debug.Log("-------- before destroy party");
		}
		yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_DestroyHeroParty() );
		if (SceneState.LoadingLog)
		{
			UnityEngine.Debug.Log("-------- after destroy party");
		}
		var panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
		panelBottomMenu.startButton.SetActive(false);
		panelBottomMenu.arenaButton.SetActive(false);
		panelBottomMenu.moveLobby.SetActive(true);
		panelBottomMenu.timeAttackButton.SetActive(true);

		WorldMapActive(true);

		panel_WorldMap2D.GetComponent<UIPanel_WorldMap2D>().CalClearBossNextMap();
		if (SceneState.LoadingLog)
		{
			UnityEngine.Debug.Log("-------- before load worldmap");
		}
		yield return StartCoroutine(panel_WorldMap2D.GetComponent<UIPanel_WorldMap2D>().Coroutine_LoadWorldMap(false));
		if (SceneState.LoadingLog)
		{
			UnityEngine.Debug.Log("-------- after load worldmap");
		}
		// Top sub-buttons and all menu notice popups are turned off while the map is shown.
		PanelRoot.Get<UIPanel_TopMenu>().SetShowTopSubButtons(false);
		SetPopup(false);

		if(i_bFade)
		{
			foreach(float factor in Loops.LinearFactor(0.3f, 1f))
			{
				SceneState_SelectChar.instance.blackSprite.alpha = 1f - factor;
				yield return new WaitForEndOfFrame();
			}
		}
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}

	public IEnumerator Coroutine_CloseWorldMap(bool i_bFade = true)
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		// Unlike opening, the flag is cleared before the fade. LevelDifficulty gets its nodes back
		// if the panel exists; otherwise the panel is shown.
		isWorldMapOpen = false;
		if(i_bFade)
		{
			SceneState_SelectChar.instance.blackSprite.alpha = 0.6f;
			foreach(float factor in Loops.LinearFactor(0.2f, 1f))
			{
				SceneState_SelectChar.instance.blackSprite.alpha = factor;
				yield return new WaitForEndOfFrame();
			}
		}
		WorldMapActive(false);
		
		RootScript.Get<LobbyBGRoot>().Show();
		PanelRoot.Show<UIPanel_ShowWindowMain>();
		yield return StartCoroutine( gameObject.GetComponent<SceneState_SelectChar>().Coroutine_CreateHeroParty() );
		
		var panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
		panelBottomMenu.moveLobby.SetActive(false);
		panelBottomMenu.arenaButton.SetActive(true);
		panelBottomMenu.startButton.SetActive(true);
		panelBottomMenu.timeAttackButton.SetActive(false);

		if(PanelRoot.Contains<UIPanel_LevelDifficulty>())
			PanelRoot.Get<UIPanel_LevelDifficulty>().ShowNodes(true);
		else
			PanelRoot.Show<UIPanel_LevelDifficulty>();
		PanelRoot.Get<UIPanel_TopMenu>().SetShowTopSubButtons(true);
		SetPopup(true);

		if(i_bFade)
		{
			foreach(float factor in Loops.LinearFactor(0.3f, 1f))
			{
				SceneState_SelectChar.instance.blackSprite.alpha = 1f - factor;
				yield return new WaitForEndOfFrame();
			}
		}
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}

	public void OpenWorldMap()
	{
		StartCoroutine(Coroutine_OpenWorldMap());
	}

	public void CloseWorldMap()
	{
		StartCoroutine(Coroutine_CloseWorldMap());
	}

	public void OnClick_Button_Mail()
	{
		if(!UITouchBlocker.TryLock(0.4f)) return;

		PanelRoot.Show<UIPanel_Mail>();
	}

	/// <summary>
	/// Opens stage info only for a stage found in any group whose prerequisite index is 0 or whose
	/// prerequisite stage is cleared. For example, a stage with PreClearStageIndex 5 opens only
	/// after stage 5 is cleared. Otherwise nothing happens, and StageID is left unchanged.
	/// </summary>
	public void OnSelectStage(int stageIndex)
	{	
		StageManager.Stage stage = StageManager.instance.FinedStageAllGroup(stageIndex);
		if(stage == null) return;

		if(stage.stageInfo.PreClearStageIndex == 0)
		{
			Player_Info.instance.CurrentLevelInfo.StageID = stageIndex;
			PanelRoot.Show<UIPanel_StageInfo>().stageIndex = stageIndex;	
		}
		else
		{
			StageManager.Stage preStage = StageManager.instance.FinedStageAllGroup(stage.stageInfo.PreClearStageIndex);
			if(preStage.isClear)
			{				
				Player_Info.instance.CurrentLevelInfo.StageID = stageIndex;
				PanelRoot.Show<UIPanel_StageInfo>().stageIndex = stageIndex;					
			}
		}
	}

	IEnumerator Coroutine_RestartBattleReady()
	{
		yield return StartCoroutine( ArenaManager.instance.Coroutine_P_ARENA_OPPONENTS_R() );

		// Clearing StartLevel_Info also clears arenaRestart. The fallback OnOpenArena call below
		// therefore shows the arena panels instead of restarting again.
		StartLevel_Info.Clear();

		Reward_Info.instance.RewardItemList.Clear();

		if(!ArenaManager.instance.arenaopponents)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Arena.PlayerPool.No") );
			OnOpenArena();
			yield break;
		}
		
		PanelRoot.Show<UIPanel_BattleArenaReady_RW>();
		// The arena screen is closed through the registered instance once the ready panel is up.
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArena();
	}

	/// <summary>
	/// Restarts the monster arena. The round request and the battle user request are each awaited,
	/// and any nonzero result fades the screen in, releases the lock and stops. On success the
	/// ready popup is shown before the fade-in.
	/// </summary>
	public IEnumerator Coroutine_RestartMonsterBattleArenaReady()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;

		// The gem flag is captured before StartLevel_Info.Clear resets it together with the other
		// flags.
		bool useGem = StartLevel_Info.monsterArenaRestart_ByGem;
		
		// 초기화.
		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();

		// 몬스터 배틀 아레나 라운드 정보 얻어 오기
		CoroutineExention.Coroutine<int> readROUND_C = CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(this, ArenaManager.instance.Coroutine_P_MINOR_ARENA_ROUND_C(useGem));
		// CoroutineExention carries the int result of the server call. It is read only after the
		// coroutine finishes.
		yield return readROUND_C.coroutine;
		int readROUND_CResult = readROUND_C.Value;
		if(readROUND_CResult != 0)
		{
			yield return StartCoroutine( SceneState_SelectChar.instance.Coroutine_Fadein(0.3f) );
			UITouchBlocker.ForcedUnlock();
			thisTouchLock--;
			yield break;
		}

		// Battle Ready 정보 얻어오기
		byte currencyType = useGem ? (byte)ArenaManager.CURRENCY_TYPE.GEM : (byte)ArenaManager.CURRENCY_TYPE.FREE;
		// The currency type follows the captured gem flag. A failure here also restores both lobby
		// menus.
		CoroutineExention.Coroutine<int> readBattleUser = CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(this, ArenaManager.instance.Coroutine_P_MINOR_ARENA_BATTLE_USER_R(currencyType));
		yield return readBattleUser.coroutine;
		int resultValue = readBattleUser.Value;
		if(resultValue != 0)
		{
			yield return StartCoroutine( SceneState_SelectChar.instance.Coroutine_Fadein(0.3f) );

			PanelRoot.Show<UIPanel_TopMenu>();
			PanelRoot.Show<UIPanel_BottomMenu>();
			UITouchBlocker.ForcedUnlock();
			thisTouchLock--;
			yield break;
		}

		// 몬스터 배틀아레나 준비 PopUp 생성
		PanelRoot.Show<UIPanel_MonsterBattleReady>();

		yield return StartCoroutine( SceneState_SelectChar.instance.Coroutine_Fadein(0.3f) );
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}

	/// <summary>
	/// Marks the tutorial as finished. Every CheckTrue and CheckFalse key in Table_TutorialStep,
	/// plus CloseStrengthenResult and EndTutorial, is saved as an event key. Pending reservations
	/// are cleared and running events cancelled before the tutorial overlay panels hide.
	/// showGameExitPanel passes it as the Yes action.
	/// </summary>
	public static void exitTutorial()
	{
		// The HashSet drops duplicates. For example, a key used as CheckTrue by two records is
		// saved once.
		HashSet<string> finishedEvents = new HashSet<string>();
		GameKernel.TableBase table = GameKernel.GameDatabase.FindTable("Table_TutorialStep");
		foreach (IRecord record in table.Values)
		{
			Record_TutorialStep stepRecord = record as Record_TutorialStep;
			if (!string.IsNullOrEmpty(stepRecord.CheckTrue))
				finishedEvents.Add(stepRecord.CheckTrue);
			if (!string.IsNullOrEmpty(stepRecord.CheckFalse))
				finishedEvents.Add(stepRecord.CheckFalse);
		}

		finishedEvents.Add("CloseStrengthenResult"); //강화 결과창도 넣어준다...
		finishedEvents.Add("EndTutorial");

		List<string> events = new List<string>();
		foreach (string key in finishedEvents)
		{
			events.Add(key);
		}
		GameKernel.Document.GetClass<EventManager>().SaveEventKey(events.ToArray());
		GameKernel.Document.GetClass<EventManager>().ClearReservations();
		GameKernel.Document.GetClass<EventManager>().CancelAll();

		PanelRoot.Hide<UIPanel_TutorialDialog>();
		PanelRoot.Hide<UIPanel_UIEventBlocker>();
		PanelRoot.Hide<UIPanel_PointerCover>();
	}

	/// <summary>
	/// true switches every slot off, then turns on one slot per notice message that passes its
	/// checks. false only switches every slot off.
	/// </summary>
	public void SetPopup(bool bSetOn)
	{
		if(bSetOn)
		{
			for(int i=0; i<(int)NoticeManager.NOTICE_TYPE.MAX ; ++i)
			{
				MenuPopup[i].Set_SelfActiveOnOff(false);
			}
			for(int i=0; i<NoticeManager.instance.NoticeMessage.Count ; ++i)
			{
				// Friday shop, event store and mileage notices are skipped while their feature
				// flag is off.
				var noticeType = (int)NoticeManager.instance.NoticeMessage[i].notice_typeField;
				switch(noticeType)
				{
				case (int)NoticeManager.NOTICE_TYPE.FRIDAYSHOP:
					if(GameOption.openfridayshop == false) continue;
					break;
				case (int)NoticeManager.NOTICE_TYPE.EVENTSTORE:
					if(Player_Info.instance.EventStoreOpen == false) continue;
					break;
				case (int)NoticeManager.NOTICE_TYPE.MILEAGE:
					if(Player_Info.instance.MileageUpdateTime == false) continue;
					break;
				}
				
				if( noticeType == (int)NoticeManager.NOTICE_TYPE.FRIDAYSHOP && GameOption.openfridayshop == false) continue;
				
				// 설정된 수명이 아닐 때
				if(NoticeManager.instance.NoticeMessage[i].use_periodField == 1 &&
				   (NoticeManager.instance.NoticeMessage[i].start_timeField > System.DateTime.Now || 
				    NoticeManager.instance.NoticeMessage[i].end_timeField < System.DateTime.Now) ) continue;
				
				// Messages with use_periodField 1 show only between their start and end times,
				// compared against the local clock System.DateTime.Now rather than server time.
				// Types past the array are skipped. When two messages share a type, the later one
				// overwrites the earlier in the same slot.
				if(MenuPopup.Length <= noticeType) continue;
				
				MenuPopup[noticeType].Set_SelfActiveOnOff(true);
				MenuPopup[noticeType].NoticeMessage = NoticeManager.instance.NoticeMessage[i];
				MenuPopup[noticeType].ShowLabelMessage();
			}
		}
		else
		{
			for(int i=0; i<(int)NoticeManager.NOTICE_TYPE.MAX ; ++i)
			{
				MenuPopup[i].Set_SelfActiveOnOff(false);
			}
		}	
	}

	/// <summary>
	/// Chooses the party group that the current mode plays with and makes sure it has a leader.
	/// </summary>
	public void SetDefalutModeParty(Player_Info.ePartyGroup partyGroup, GameOption.GameModePartyFlags Mode = GameOption.GameModePartyFlags.eMax)
	{
		// The default eMax means no mode mapping, and the group is used as given. With a mode
		// flag, GameOption.GetModeParty chooses the group.
		if((int)Mode == (int)GameOption.GameModePartyFlags.eMax)
		{
			Player_Info.instance.CurrentModePartyGroup = partyGroup;
		}
		else
		{
			Player_Info.instance.CurrentModePartyGroup = (Player_Info.ePartyGroup)GameOption.GetModeParty(partyGroup, Mode);
		}

		// If the chosen party has no leader, every filled slot is removed and the leader from
		// FindCurrentParty is inserted as leader. The insert coroutine is started without waiting,
		// and a confirm message is shown.
		if(!Player_Info.instance.HasCurrentModePartyLeader())
		{
			for(int i = 0; i < (int)Player_Info.ePartySlot.eMax; i++)
			{
				if(Player_Info.instance.FindCurrentModeParty((Player_Info.ePartySlot)i) != null)
					Player_Info.instance.RemovePartyList(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i);
			}

			StartCoroutine( Player_Info.instance.Coroutine_InsertPartyList(Player_Info.instance.CurrentModePartyGroup, Player_Info.ePartySlot.eLeader, Player_Info.instance.FindCurrentParty(Player_Info.ePartySlot.eLeader), true) );
			
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Lobby.TeamSetting.AutoModePartySet") );
		}
	}
}
