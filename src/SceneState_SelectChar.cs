/*
 * Runs the lobby (character-select) scene. Start preloads the common bundles and either builds the
 * player's own party on the lobby nodes or starts a friend visit, then calls ShowEventAndNotice.
 * That call shows queued notices one at a time and, once the queue is empty, starts
 * Coroutine_AfterNotice. Coroutine_AfterNotice fades in, refreshes community, quest, shop and
 * attendance data, then waits on each popup in turn before setting m_isAfterNoticeEnded. Every
 * fade and party coroutine takes a forced UITouchBlocker lock and counts it in thisTouchLock, so
 * Start, OnDestroy and the notice retry can release locks left by stopped coroutines. Avatars come
 * from AvatarManager and are counted per hero in AvatarBundleRefList, so a bundle is unloaded only
 * when its last avatar goes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using GameKernel;

internal class SceneState_SelectChar : SceneState {
	/// <summary>
	/// Parent for the single preview avatar that ChangeRenderTargetAvatar creates, separate from
	/// the party avatars placed on lobby nodes.
	/// </summary>
	public GameObject RenderTargetTrans;
	public GameObject AvatarTempTrans;
	
	/// <summary>
	/// Full-screen black overlay driven by the black fade coroutines. Awake sets it opaque, and
	/// Coroutine_AfterNotice clears it with Coroutine_Fadein.
	/// </summary>
	public UISprite blackSprite;
	/// <summary>
	/// White overlay used only by the white flash and fade coroutines.
	/// </summary>
	public UISprite whiteSprite;
	
	public Camera mainCamera;
	
	private Avatar renderTargetAvatar = null;
	/// <summary>
	/// Number of UITouchBlocker.ForcedtLock calls this component has made and not yet matched with
	/// ForcedUnlock. Each coroutine increments it right after locking and decrements it after
	/// unlocking, including on its early yield break paths. If a coroutine is stopped mid-way,
	/// OnDestroy, Start or the notice retry can call ForcedUnlock exactly this many times.
	/// </summary>
	private int thisTouchLock = 0;
	
	// Avatar Bundle Ref Count
	private Dictionary<int, int> AvatarBundleRefList = new Dictionary<int, int>();

	/// <summary>
	/// Update adds frame time to delaTime and calls Player_Info.Update only once delaTime reaches
	/// activeTime.
	/// </summary>
	private float activeTime = 1.0f;		//1초
	private float delaTime = 0;			//1초마다 실행(체력)

	/// <summary>
	/// Starts at 1, above activeCoinTime (0.2), so the very first Update refreshes the coin count
	/// at once instead of waiting 0.2 seconds.
	/// </summary>
	private float delaTimeCoin = 1f;		//코인개수업데이트
	private float activeCoinTime = 0.2f;

	/// <summary>
	/// Queue of notice popups, taken from GameKernel.Document in Start and refilled by
	/// Coroutine_CreateEventAndNotice. ShowEventAndNotice pops one entry per call. A null list is
	/// treated the same as an empty one.
	/// </summary>
	private List<NoticeTokenBase> m_NoticeList = null;

	/// <summary>
	/// Ensures Coroutine_AfterNotice is started at most once. Only Awake resets it, so later calls
	/// to ShowEventAndNotice on an empty queue do nothing.
	/// </summary>
	private bool m_isShowEventAndNotice = false;
	/// <summary>
	/// Set to false at the start of Start and to true in Coroutine_AfterNotice once data refresh is
	/// done, before the menus and attendance popups.
	/// </summary>
	private bool m_isStarted = false;
	/// <summary>
	/// Set to true when the post-notice chain finishes, either on the early exit for an unfinished
	/// tutorial or at the very end.
	/// </summary>
	private bool m_isAfterNoticeEnded = false;
	
	public bool isStarted { get { return m_isStarted; } }
	public bool isAfterNoticeEnded { get { return m_isAfterNoticeEnded; } }
	
	/////////////////////////////////////////////////////////////
	#region singleton
	private SceneState_SelectChar()
	{
		// The singleton reference is assigned when the component object is constructed and cleared
		// in OnDestroy, so instance is null before the scene loads and after it is torn down.
		_instance = this;
		
	}
	
	private static SceneState_SelectChar _instance = null;
	public static SceneState_SelectChar instance
	{
		get 
		{
			return _instance;
		}
	}
	#endregion
	
	/////////////////////////////////////////////////////////////
	#region StaticPrefabList
	private static StaticPrefabList staticHeroPrefabList = new StaticPrefabList();
	#endregion	
	
	/////////////////////////////////////////////////////////////
	#region Render target avatar
	public Avatar RenderTargetAvatar
	{
		get { return renderTargetAvatar; }
	}
	#endregion
	
	/////////////////////////////////////////////////////////////
	#region legacy
	void Awake()
	{
		// Registration lets other code reach this state through RootScript.Get; OnDestroy removes
		// it again.
		RootScript.Register<SceneState_SelectChar>(this);
		
		// Starts the scene fully covered so nothing shows until the fade-in in
		// Coroutine_AfterNotice.
		blackSprite.alpha = 1.0f;
		
		m_isShowEventAndNotice = false;
		
		
		// AvatarManager must be initialised here, before Start creates any party avatar.
		AvatarManager.instance.InitializeAvatarManager();
		
		if (LoadingLog)
			Debug.Log("------- Awake selectChar");
		
		PushManager.instance.Wakeup();
	}
	
	void OnDestroy()
	{
		// Releases locks still held by fade or party coroutines that were cut off when the object
		// was destroyed, then zeroes the counter.
		for (int i = 0; i < thisTouchLock; i++)
		{
			UITouchBlocker.ForcedUnlock();
		}
		thisTouchLock = 0;
		
		AvatarManager.instance.ReleaseLevelAvatar();
		
		RootScript.UnRegster<SceneState_SelectChar>();
		
		_instance = null;
	}
	#endregion

	/////////////////////////////////////////////////////////////
	#region Ending protocol
	void LateUpdate()
	{		
			// Network polling runs every frame in LateUpdate, after all Update calls for that
			// frame.
			NetPlayManager.instance.NetUpdate();
	}
	#endregion
	
	/////////////////////////////////////////////////////////////
	#region SceneState override
	protected override void Update()
	{
		base.Update();


		// Coin refresh timer: with frames of about 0.016 s, delaTimeCoin exceeds 0.2 after about
		// 13 frames, UpdatePlayCoin runs, and the timer restarts from 0.
		delaTimeCoin += Time.deltaTime;

		if (delaTimeCoin > activeCoinTime)
		{
			Player_Info.instance.UpdatePlayCoin();
			delaTimeCoin = 0;
		}

		//체력업데이트
		delaTime += Time.deltaTime;
		
		// Returns until a full second has built up. Resetting to 0 on the next line discards any
		// overshoot, so the interval is at least activeTime rather than exactly activeTime.
		if (delaTime < activeTime)
		{         
			return;
		}

		delaTime = 0;

		if(Player_Info.instance != null)
			Player_Info.instance.Update();
	}
	#endregion
	
	/////////////////////////////////////////////////////////////
	#region Notice popup
	public void ShowEventAndNotice()
	{
		// Each call shows the head of the notice queue and removes it. Once the queue is null or
		// empty, the call starts Coroutine_AfterNotice instead, and only the first time.
		if (LoadingLog)
			Debug.Log("------- show notice");
		
		if (null == m_NoticeList)
		{
			if (false == m_isShowEventAndNotice)
			{
				m_isShowEventAndNotice = true;
				StartCoroutine(Coroutine_AfterNotice());
			}
			return;
		}
		
		if (m_NoticeList.Count <= 0)
		{
			if (false == m_isShowEventAndNotice)
			{
				m_isShowEventAndNotice = true;
				StartCoroutine(Coroutine_AfterNotice());
			}
			return;
		}
		
		// Show is called before RemoveAt, so the queue shrinks by exactly one per call and the
		// next call shows the following notice.
		m_NoticeList[0].Show();
		m_NoticeList.RemoveAt(0);
	}
	#endregion	
	
	/////////////////////////////////////////////////////////////
	#region Start
	IEnumerator Start()
	{		
		// Clears both flags so any code polling isStarted or isAfterNoticeEnded waits for this new
		// entry to finish.
		m_isStarted = false;
		m_isAfterNoticeEnded = false;
		
		// Drops any touch locks this component still counts before new coroutines take their own.
		for (int i = 0; i < thisTouchLock; i++)
		{
			UITouchBlocker.ForcedUnlock();
		}
		thisTouchLock = 0;
		
		// Fires the "BeforeLobbyEnter" hook before loading starts. Its counterpart,
		// "AfterLobbyEnter", fires near the end of Coroutine_AfterNotice.
		GameKernel.Document.GetClass<EventManager>().TryCheck("BeforeLobbyEnter");
		
		if (LoadingLog)
			Debug.Log("------- Start selectChar");
		
		PanelRoot.Show<UIPanel_UIEventBlocker>();
		
		// May be null if the document holds no list; ShowEventAndNotice handles that case.
		m_NoticeList = GameKernel.Document.GetClass<List<NoticeTokenBase>>();
		
		if (LoadingLog)
			Debug.Log("------- before preload common");

		yield return StartCoroutine(Coroutine_PreloadCommonAssetBundle());
		
		if (LoadingLog)
			Debug.Log("------- after preload common");

		// Clears any party friend or join friend chosen earlier, before the lobby is rebuilt.
		Player_Info.instance.PartyFriend = null;
		CommunityManager.instance.JoinFriend = null;

		RootScript.Get<LobbyBGRoot>().SetBG(Player_Info.instance.difficulty, true);


		PanelRoot.Hide<UIPanel_UIEventBlocker>();
		
		// A nonzero visit user number means the lobby opens in friend-visit mode rather than on
		// the player's own party.
		if (StartLevel_Info.visitUesr_no != 0)
		{
			// Forced to false before the visit request, so after a failed request the fallback
			// below normally builds the player's own party and shows the difficulty panel.
			StartLevel_Info.worldmapOpenMode = false;
			
			UIPanel_BottomMenu panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
			panelBottomMenu.moveLobby.SetActive(false);
			panelBottomMenu.arenaButton.SetActive(true);
			panelBottomMenu.startButton.SetActive(true);
			panelBottomMenu.timeAttackButton.SetActive(false);

			yield return StartCoroutine(VisitFriendManager.instance.Coroutine_RequestVisiter(StartLevel_Info.visitUesr_no, true));
			
			// Only a failed visit request builds anything here. On success, Coroutine_AfterNotice
			// later opens the visit view through Coroutine_OpenVisit.
			if(VisitFriendManager.instance.RequestVisiterOK == false)
			{
				if (false == StartLevel_Info.worldmapOpenMode)
				{
					yield return StartCoroutine(Coroutine_CreateHeroParty());
					
				} 
				
				if (true == StartLevel_Info.worldmapOpenMode)
				{
					yield return StartCoroutine(RootScript.Get<UIEventReceiver_SelectCharState>().Coroutine_OpenWorldMap(false));
					StartLevel_Info.worldmapOpenMode = false;
				}
				else
				{
					PanelRoot.Show<UIPanel_LevelDifficulty>();			
					StartLevel_Info.worldmapOpenMode = false;

					panelBottomMenu.moveLobby.SetActive(false);
					panelBottomMenu.arenaButton.SetActive(true);
					panelBottomMenu.startButton.SetActive(true);
					panelBottomMenu.timeAttackButton.SetActive(false);
				}
				
			}
			
		}
		else
		{
			// Normal entry. The event blocker panel covers party creation and is hidden at the end
			// of this branch.
			PanelRoot.Show<UIPanel_UIEventBlocker>();
			
			// The player's party is built first unless the scene is returning to the world map.
			if (false == StartLevel_Info.worldmapOpenMode)
			{
				if (LoadingLog)
					Debug.Log("------- before create hero");
				
				yield return StartCoroutine(Coroutine_CreateHeroParty());
				
				if (LoadingLog)
					Debug.Log("------- after create hero");
			} 
			
			if (true == StartLevel_Info.worldmapOpenMode)
			{
				// Guild dungeon or siege modes go straight back to the world map. So does a false
				// result from FristClearDifficulty. In any other world-map return, the difficulty
				// panel is shown and the party is built here instead.
				if( StartLevel_Info.guildDungeonMode == true || StartLevel_Info.guildSiegeBattleMode == true )
				{
					yield return StartCoroutine(RootScript.Get<UIEventReceiver_SelectCharState>().Coroutine_OpenWorldMap(false));
					StartLevel_Info.worldmapOpenMode = false;
				}
				else if (StageManager.instance.FristClearDifficulty() == false)
				{
					yield return StartCoroutine(RootScript.Get<UIEventReceiver_SelectCharState>().Coroutine_OpenWorldMap(false));
					StartLevel_Info.worldmapOpenMode = false;
				}
				
				else
				{
					PanelRoot.Show<UIPanel_LevelDifficulty>();			
				
					if (LoadingLog)
						Debug.Log("------- before create hero 2");
				
					yield return StartCoroutine(Coroutine_CreateHeroParty());
				
					if (LoadingLog)
						Debug.Log("------- after create hero2 ");
				
					StartLevel_Info.worldmapOpenMode = false;

					UIPanel_BottomMenu panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
					panelBottomMenu.moveLobby.SetActive(false);
					panelBottomMenu.arenaButton.SetActive(true);
					panelBottomMenu.startButton.SetActive(true);
					panelBottomMenu.timeAttackButton.SetActive(false);
				}
				
			}
			else
			{
				// Plain entry: difficulty panel shown and bottom menu set with lobby-move hidden,
				// arena and start shown, and time attack hidden.
				PanelRoot.Show<UIPanel_LevelDifficulty>();			
				StartLevel_Info.worldmapOpenMode = false;

				UIPanel_BottomMenu panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
				panelBottomMenu.moveLobby.SetActive(false);
				panelBottomMenu.arenaButton.SetActive(true);
				panelBottomMenu.startButton.SetActive(true);
				panelBottomMenu.timeAttackButton.SetActive(false);
			}
			
			PanelRoot.Hide<UIPanel_UIEventBlocker>();
		}



		
		// Quest view and party formula are refreshed before the notice chain begins, so popups see
		// current data.
		QuestManager.instance.RefreshDaliyQuestView();
		yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
		
		yield return StartCoroutine(Player_Info.instance.Coroutine_Refresh_CurrentPartyFormula());
		
		// Either shows the first queued notice or, with none queued, moves straight to
		// Coroutine_AfterNotice.
		ShowEventAndNotice();

	}
	
	IEnumerator Coroutine_ReservePanels()
	{
		yield break;
	}
	
	IEnumerator Coroutine_AfterNotice()
	{
		// The web main page opens at most once, tracked by the static GameOption flag rather than
		// by this scene.
		if(GameOption.showedWebMainPage == false)
		{
			UIPanel_WebEvent pageWeb = PanelRoot.Show<UIPanel_WebEvent>() as UIPanel_WebEvent;
			pageWeb.PageURL = Protocol_beldetix_WebMain.GetUrl();
			GameOption.showedWebMainPage = true;
		}
		
		// Blocks input during the data refresh below; it is hidden again just after m_isStarted is
		// set.
		PanelRoot.Show<UIPanel_UIEventBlocker>();
		PanelRoot.Hide<UIPanel_TopMenu_Visit>();
		PanelRoot.Hide<UIPanel_BottomMenu_Visit>();
		PanelRoot.Hide<UIPanel_TopMenu_HallOfHeroes>();

		// The fade-in runs only on the player's own lobby. In visit mode the overlay is left as it
		// is.
		if (StartLevel_Info.visitUesr_no == 0)
		{ 
			if (LoadingLog)
				Debug.Log("------- before fadein");

			yield return StartCoroutine(Coroutine_Fadein(0.5f));
		
			if (LoadingLog)
				Debug.Log("------- after fadein");
		}

		
		// Community, ranking, guild and game event data are refreshed only when RefreshTimeCheck
		// allows it, not on every lobby entry.
		if (CommunityManager.instance.RefreshTimeCheck())
		{
			if (LoadingLog)
				Debug.LogWarning("Community RefreshTimeCheck");
			
			RankingManager.instance.RefreshTotalRanking();
			GuildManager.instance.NeedGuildBattleRead = true;

			if (LoadingLog)
				Debug.Log("------- before community");
			
			yield return StartCoroutine(CommunityManager.instance.Coroutine_CommunityRefresh());
			yield return StartCoroutine(GuildManager.instance.Coroutine_RefreshGuildInfo());
			yield return StartCoroutine(Player_Info.instance.Coroutine_GAME_EVENT_R());
			
			if (LoadingLog)
				Debug.Log("------- after community");
		}
		
		
		RootScript.Get<LobbyBGRoot>().PlayBGMForCurrentDifficuty();

		// Only element 0 is filled, with the player level; element 1 stays 0 for the account-level
		// quest check.
		int[] valuePlayerLV = new int[2];
		valuePlayerLV[0] = (int)Player_Info.instance.Lv;
		
		if (LoadingLog)
			Debug.Log("------- before quest");
		
		QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.account_lv_achieve, valuePlayerLV);

		if (LoadingLog)
			Debug.Log("------- after quest progress");

		QuestManager.instance.RefreshDaliyQuestView();

	
		yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

		if (LoadingLog)
			Debug.Log("------- after quest update");


		if (LoadingLog)
			Debug.Log("------- before EventStore & MileageShop");

		yield return StartCoroutine(ShopManager.instance.Coroutine_EventStore_Period());		
		yield return StartCoroutine(Player_Info.instance.Coroutine_ReadEventMileageShop());

		if (LoadingLog)
			Debug.Log("------- after EventStore update & MileageShop");

		// m_isStarted becomes true before the event reservations run, so reservations executed on
		// the next lines see the lobby as started.
		m_isStarted = true;
		PanelRoot.Hide<UIPanel_UIEventBlocker>();

		GameKernel.Document.GetClass<EventManager>().TryCheck("AfterLobbyEnter");
		GameKernel.Document.GetClass<EventManager>().ExecuteAllReservation();
		
		// In world-map mode the difficulty panel shown earlier in Start is hidden again.
		if (true == StartLevel_Info.worldmapOpenMode)
		{
			PanelRoot.Hide<UIPanel_LevelDifficulty>();
		}
		
		// Visit mode picks the first set mode flag, in the order arena, net arena, monster arena,
		// guild battle, total battle, hall of heroes. It sets that flag as the back state, clears
		// it, and opens the visit view. visitUesr_no is then reset so the next entry is a normal
		// one.
		if ( StartLevel_Info.visitUesr_no != 0 )
		{
			if (StartLevel_Info.arenaMode)
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Arena;
				StartLevel_Info.arenaMode = false;
			}
			else if (StartLevel_Info.arenaNetMode)
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_ArenaNet;
				StartLevel_Info.arenaNetMode = false;
			}
			else if (StartLevel_Info.monsterArenaMode == true)
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Monster;
				StartLevel_Info.monsterArenaMode = false;
			}
			else if (StartLevel_Info.guildBattleMode == true)
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_GuildBattle;
				StartLevel_Info.guildBattleMode = false;
			}
			else if (StartLevel_Info.totalBattleMode == true)
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_TotalBattle;
				StartLevel_Info.totalBattleMode = false;
			}
			else if (StartLevel_Info.hallOfHeroes == true)
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_HallOfHeroes;
				StartLevel_Info.hallOfHeroes = false;
			}
			
			yield return StartCoroutine(RootScript.Get<UIEventReceiver_SelectCharState>().Coroutine_OpenVisit(true, false));
			StartLevel_Info.visitUesr_no = 0;
			
		}
		else
		{
			
			// If any battle or dungeon mode flag is set, both menus are hidden. Otherwise the top
			// menu shows its sub buttons only while the world map is closed, and the bottom menu
			// is shown.
			if (true == StartLevel_Info.arenaMode || true == StartLevel_Info.revengeMode || true == StartLevel_Info.waveMode || true == StartLevel_Info.towerMode ||
				true == StartLevel_Info.pigMode || true == StartLevel_Info.arenaRestart || true == StartLevel_Info.monsterArenaMode || true == StartLevel_Info.monsterArenaRestart ||
				true == StartLevel_Info.attributeDungeonMode || true ==  StartLevel_Info.eventDungeonMode || true == StartLevel_Info.arenaNetMode || true == StartLevel_Info.totalBattleMode ||
				true == StartLevel_Info.hallOfHeroes || true == StartLevel_Info.eventWeaponDungeon || true == StartLevel_Info.eventArmorDungeon ||
				true == StartLevel_Info.eventAccDungeon || true == StartLevel_Info.eventHeroDungeon || true == StartLevel_Info.eventElectroDungeon ||
				true == StartLevel_Info.netRaidMode)
			{
				PanelRoot.Hide<UIPanel_TopMenu>();
				PanelRoot.Hide<UIPanel_BottomMenu>();
			}
			else
			{
				if (RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen == true)
				{
					UIPanel_TopMenu topMenu = PanelRoot.Show<UIPanel_TopMenu>() as UIPanel_TopMenu;
					topMenu.SetShowTopSubButtons(false);
				}
				else
				{
					UIPanel_TopMenu topMenu = PanelRoot.Show<UIPanel_TopMenu>() as UIPanel_TopMenu;
					topMenu.SetShowTopSubButtons(true);
				}
				
				PanelRoot.Show<UIPanel_BottomMenu>();
			}
		

			// Each attendance request is followed by a loop that waits while its reward panel is
			// open, so the popups appear one at a time in this fixed order.
			yield return StartCoroutine(AttendRewardManager.instance.Coroutine_ReadAttendEventTable());
			
			//9일출석
			yield return StartCoroutine(AttendRewardManager.instance.Coroutine_NewUserAttendEventRequest());
			
			while (true == PanelRoot.Contains<UIPanel_NewUserAttendEventReward>())
			{
				yield return new WaitForEndOfFrame();
			}
			
			//펜시 출석 체크
			yield return StartCoroutine(AttendRewardManager.instance.Coroutine_SpecialAttendEventRequest());
			
			while (true == PanelRoot.Contains<UIPanel_SpecialAttendEventReward>())
			{
				yield return new WaitForEndOfFrame();
			}
			
			//출석 이벤트
			yield return StartCoroutine(AttendRewardManager.instance.Coroutine_AttendEventRequest_DD());
			
			while (true == PanelRoot.Contains<UIPanel_AttendEventReward>())
			{
				yield return new WaitForEndOfFrame();
			}
			
			//마일리지이벤트 체크
			yield return StartCoroutine(AttendRewardManager.instance.Coroutine_AttendRewardCheck());
			
			while (true == PanelRoot.Contains<UIPanel_AttendRewardLoginEvent>())
			{
				yield return new WaitForEndOfFrame();
			}
			
			EventManager eventManager = GameKernel.Document.GetClass<EventManager>();
			// Without the "EndTutorial" history the chain stops here. Advice, story, shop and
			// epilogue popups are skipped, and so are the illustration update and the transcend
			// popup at the end.
			if (eventManager.HasHistory("EndTutorial") == false)
			{
				StartLevel_Info.showAdvice = false;
				
				m_isAfterNoticeEnded = true;
				
				yield break;
			}
			
			// Waits for the next-stage advice panel and the lobby background display to close
			// before the story runs.
			while (PanelRoot.Contains<UIPanel_Advice_NextStage>() == true)
			{
				yield return new WaitForEndOfFrame();
			}
			
			while (RootScript.Get<LobbyBGRoot>().isShowed == true)
			{
				yield return new WaitForEndOfFrame();
			}
			
			yield return StartCoroutine(StoryManager.instance.Coroutine_RunStory());

			
			if (CommunityManager.instance.CheckFriendShipReward())
			{
				yield return RootScript.StartRootCoroutine(
					(PanelRoot.Show<UIPanel_FriendShipNotice>() as UIPanel_FriendShipNotice).Coroutine_Open());
				
				while (PanelRoot.Contains<UIPanel_FriendShipNotice>())
				{
					yield return new WaitForEndOfFrame();
				}
			}

			// The comeback shop opens only when enabled, but the wait loop below runs either way,
			// covering a popup shop opened by anything else.
			if (GameOption.enablepopupshop)
			{
				yield return RootScript.StartRootCoroutine(CRMManager.instance.Coroutine_ShowPopupShop_ComeBack());
			}

			while (PanelRoot.Contains<Panel_PopupShop>())
			{
				yield return new WaitForEndOfFrame();
			}

			// The && order means the sync request is skipped when the shop is disabled or already
			// opened. openedfridayshop is set before the sold-out check, so a sold-out shop also
			// counts as opened and is not retried.
			if (GameOption.enablefridayshop && !GameOption.openedfridayshop && Player_Info.instance.ReadEventDayOfWeekShopSync_Request())
			{
				GameOption.openedfridayshop = true;
				
				if (!ShopManager.instance.IsFridayShopSoldOut())
				{
					PanelRoot.Show<UIPanel_FridayShop>();

					while (PanelRoot.Contains<UIPanel_FridayShop>())
					{
						yield return new WaitForEndOfFrame();
					}
				}
			}

			// The prompt text depends on the review event option. The message is not awaited, so
			// the chain continues while it is open. OK calls OnEpilogueOk and Cancel calls
			// OnEpilogueCancel.
			if (Player_Info.instance.Epilogue)
			{
				if(GameOption.enableReviewEvent)
				{
					PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
						LocaleString.Find("Lobby.Epilogue.Msg.Reward"), OnEpilogueOk, OnEpilogueCancel, LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
				}
				else
				{
					PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
						LocaleString.Find("Lobby.Epilogue.Msg.NotReward"), OnEpilogueOk, OnEpilogueCancel, LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
				}
			}

			// Advice shows only below level 16. It waits for any advice already open, shows a new
			// one, clears showAdvice when autoStart is set so the next entry skips it, and waits
			// until it closes.
			if (StartLevel_Info.showAdvice && Player_Info.instance.Lv < 16)
			{			
				while (PanelRoot.Contains<UIPanel_Advice>())
				{
					yield return new WaitForEndOfFrame();
				}
				
				PanelRoot.Show<UIPanel_Advice>().ShowAdvice();
				
				if(StartLevel_Info.autoStart == true)
				{
					StartLevel_Info.showAdvice = false;			
				}
				
				while (PanelRoot.Contains<UIPanel_Advice>())
				{
					yield return new WaitForEndOfFrame();
				}
			}
		}

			// Illustrations are updated for every owned hero in HeroList, not only the party, on
			// both the visit and normal paths.
			List<int> heroIndexList = new List<int>();
			foreach ( HeroInfo hero in Player_Info.instance.HeroList.Values )
			{
				heroIndexList.Add( (int)hero.index );
			}
			yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndexList.ToArray()));

		StoryManager.instance.ShowTranscendPopup_Reserved();
		
		m_isAfterNoticeEnded = true;
	}
	#endregion
	
	/////////////////////////////////////////////////////////////
	#region review event


	void OnEpilogueOk()
	{
		Application.OpenURL(SystemValue.epilogue_url);
	}

	void OnEpilogueCancel()
	{
		Player_Info.instance.Epilogue = false;
	}

	void OnApplicationPause(bool i_isPause)
	{
		// Unity passes false when the app returns to the foreground; only that resume is handled.
		if(!i_isPause)
		{
			if (Player_Info.instance.Epilogue)
			{
				Player_Info.instance.Epilogue = false;

				if(GameOption.enableReviewEvent)
				{
						StartCoroutine(MailManager.instance.Coroutine_P_MAILBOX_REVIEW_REWARD_C());
				}
			}
		}
	}
	#endregion

	/////////////////////////////////////////////////////////////
	#region Fadeout, FadeIn... coroutines
	public IEnumerator Coroutine_Fadein(float i_fTime = 0.5f)
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		
		foreach (float factor in Loops.LinearFactor(i_fTime))
		{
			blackSprite.alpha = 1.0f - factor;
			yield return new WaitForEndOfFrame();
		}
		
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}
	
	/// <summary>
	/// Starts the overlay at 0.6, then sets alpha straight to each factor, darkening the screen
	/// over i_fTime while touch is blocked.
	/// </summary>
	public IEnumerator Coroutine_FadeOut(float i_fTime = 0.5f)
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		
		blackSprite.alpha = 0.6f;
		
		foreach (float factor in Loops.LinearFactor(i_fTime))
		{
			blackSprite.alpha = factor;
			yield return new WaitForEndOfFrame();
		}
		
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}
	
	/// <summary>
	/// Same clearing curve as Coroutine_Fadein, but on the white overlay and with a fixed 0.7
	/// second length.
	/// </summary>
	public IEnumerator Coroutine_WhiteFadein()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;

		foreach (float factor in Loops.LinearFactor(0.7f))
		{
			whiteSprite.alpha = 1.0f - factor;
			yield return new WaitForEndOfFrame();
		}
		
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}	
	
	/// <summary>
	/// Two SinFactor passes of 0.2 each: the first sets alpha to the factor, the second to 1 -
	/// factor, giving a short white flash.
	/// </summary>
	public IEnumerator Coroutine_WhiteFadeInOut()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		
		whiteSprite.alpha = 0.6f;
		
		foreach (float factor in Loops.SinFactor(0.2f))
		{
			whiteSprite.alpha = factor;
			yield return new WaitForEndOfFrame();
		}
		
		foreach (float factor in Loops.SinFactor(0.2f))
		{
			whiteSprite.alpha = 1.0f - factor;
			yield return new WaitForEndOfFrame();
		}
		
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}
	
	/// <summary>
	/// Same flash as Coroutine_WhiteFadeInOut, with a hold of i_fTime seconds between the two
	/// passes.
	/// </summary>
	public IEnumerator Coroutine_WhiteFadeInDelayOut(float i_fTime = 0.5f)
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		
		whiteSprite.alpha = 0.6f;
		
		foreach (float factor in Loops.SinFactor(0.2f))
		{
			whiteSprite.alpha = factor;
			yield return new WaitForEndOfFrame();
		}
		
		yield return new WaitForSeconds(i_fTime);
		
		foreach (float factor in Loops.SinFactor(0.2f))
		{
			whiteSprite.alpha = 1.0f - factor;
			yield return new WaitForEndOfFrame();
		}
		
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}
	
	/// <summary>
	/// Darkens the screen, hides any of the listed panels that are present, waits 0.5 seconds, then
	/// loads the level. Touch stays blocked until LoadLevel has been called.
	/// </summary>
	public IEnumerator Coroutine_FadeOut_LoadLevel(string i_level)
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		
		blackSprite.alpha = 0.6f;
		
		foreach (float factor in Loops.LinearFactor(0.5f))
		{
			blackSprite.alpha = factor;
			yield return new WaitForEndOfFrame();
		}
		
		if( PanelRoot.Contains<UIPanel_TotalBattleTeamSetting>( ) )
			PanelRoot.Hide<UIPanel_TotalBattleTeamSetting>( );
		
		if( PanelRoot.Contains<UIPanel_TotalBattle>( ) ) 			
			PanelRoot.Hide<UIPanel_TotalBattle>( ); 
		
		if ( PanelRoot.Contains<UIPanel_StageInfo>() )
			PanelRoot.Hide<UIPanel_StageInfo>();	
		
		if( PanelRoot.Contains<UIPanel_Wave>())
			PanelRoot.Hide<UIPanel_Wave>();	

		if( PanelRoot.Contains<UIPanel_WaveRanking>())
			PanelRoot.Hide<UIPanel_WaveRanking>();	
		
		yield return new WaitForSeconds(0.5f);
		
		LevelFacade.LoadLevel(i_level);
		
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}

	/// <summary>
	/// Starts the fade-and-load coroutine without waiting on it, for callers that cannot yield.
	/// </summary>
	public void FadeOutLoadLevel(string i_level)
	{
		StartCoroutine(Coroutine_FadeOut_LoadLevel(i_level));
	}
	#endregion
	
	/////////////////////////////////////////////////////////////
	#region hero party
	public IEnumerator Coroutine_CreateHeroParty()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		
		HashSet<string> heroPrefabs = new HashSet<string>();
		
		foreach(KeyValuePair<Player_Info.ePartySlot, HeroInfo> currentPartyHeroPair in Player_Info.instance.CurrentPartyList)
		{
			// Only the first three slots (up to ePartySlot.eParty_2) are shown on the lobby nodes.
			// Any higher slot is ignored here and in every party method below.
			if(currentPartyHeroPair.Key > Player_Info.ePartySlot.eParty_2)
				continue;
			
			Record_Hero_Info baseRecordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", 
				(int)currentPartyHeroPair.Value.index
				) as Record_Hero_Info;
						
			// A missing table record only skips prefab collection for that hero; the second pass
			// still tries to build its avatar.
			if (null == baseRecordHeroInfo)
			{
				Debug.LogError("Builder_Play_Hero_Info - Find failed!! Record_Hero_Info :" + (int)currentPartyHeroPair.Value.index);
				continue;
			}
			
			if (false == heroPrefabs.Contains(baseRecordHeroInfo.BasePrefabName))
			{
				heroPrefabs.Add(baseRecordHeroInfo.BasePrefabName);
			}
			
			if (false == heroPrefabs.Contains(baseRecordHeroInfo.FigurePrefabName))
			{
				heroPrefabs.Add(baseRecordHeroInfo.FigurePrefabName);
			}
			
			if (false == heroPrefabs.Contains(baseRecordHeroInfo.AnimationPrefabName))
			{
				heroPrefabs.Add(baseRecordHeroInfo.AnimationPrefabName);
			}
		}
		
		staticHeroPrefabList.UpdateList(heroPrefabs);
		
		foreach(KeyValuePair<Player_Info.ePartySlot, HeroInfo> currentPartyHeroPair in Player_Info.instance.CurrentPartyList)
		{ 
			if(currentPartyHeroPair.Key > Player_Info.ePartySlot.eParty_2)
				continue;

			// The previous avatar is released before a new one is created, so each live avatar
			// holds exactly one reference count.
			if( null != currentPartyHeroPair.Value.heroAvatar )
			{
				RemoveAvatarRef( currentPartyHeroPair.Value.heroAvatar.Index );
				currentPartyHeroPair.Value.heroAvatar = null;
			}
			
			LobbyBGHeroNode node = RootScript.Get<LobbyBGRoot>().GetNode(currentPartyHeroPair.Key);
			
			if (null == node)
			{
				Debug.Log("CreateHeroParty : node is  null");
				
				UITouchBlocker.ForcedUnlock();
				thisTouchLock--;
				yield break;
			}
			
			Avatar newAvatar = AvatarManager.instance.CreateUnit(
				Builder_Play_Hero_Info.Build((int)currentPartyHeroPair.Value.index, 
				                             currentPartyHeroPair.Value.lv, 
				                             currentPartyHeroPair.Value.enchant_lv, 
				                             currentPartyHeroPair.Value.transcend_Step,
				                             (int)currentPartyHeroPair.Value.exp, 
				                             currentPartyHeroPair.Value.char_no,
				                             null,
				                             null,
				                             null,
				                             null,
				                             currentPartyHeroPair.Value.EssenceStempList,
				                             null,
				                            null
				                            ),
				Avatar.eGroup.Party,
				new AvatarController_HeroInfo(),
				node.transform,
				true
				);		
			
			if(null == newAvatar)
			{
				Debug.LogError("CreateHeroParty avatar is null heroIndex : " + currentPartyHeroPair.Value.ToString());
				
				UITouchBlocker.ForcedUnlock();
				thisTouchLock--;
				yield break;
			}
			
			// Counted only after creation succeeds, so a failed build leaves the count unchanged.
			IncrementAvatarRef( (int)currentPartyHeroPair.Value.index );
			
			node.SetAvatar(newAvatar);
			
			currentPartyHeroPair.Value.heroAvatar = newAvatar;
		}

		// Name labels are refreshed once, after every slot has its avatar.
		PanelRoot.Get<UIPanel_ShowWindowMain>().UpdateHeroName();
		
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}
	
	/// <summary>
	/// Hides the name labels, then for each shown slot releases its avatar reference and destroys
	/// the node's shadow object. A missing node stops the loop with the lock released.
	/// </summary>
	public IEnumerator Coroutine_DestroyHeroParty()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		
		PanelRoot.Get<UIPanel_ShowWindowMain>().HideAllNames();
																 
		foreach(KeyValuePair<Player_Info.ePartySlot, HeroInfo> currentPartyHeroPair in Player_Info.instance.CurrentPartyList)
		{ 
			if(currentPartyHeroPair.Key > Player_Info.ePartySlot.eParty_2)
				continue;

			if( null != currentPartyHeroPair.Value.heroAvatar )
			{
				RemoveAvatarRef( currentPartyHeroPair.Value.heroAvatar.Index );
				currentPartyHeroPair.Value.heroAvatar = null;
			}
			
			LobbyBGHeroNode node = RootScript.Get<LobbyBGRoot>().GetNode(currentPartyHeroPair.Key);
			
			if (null == node)
			{
				Debug.Log("DestroyHeroParty : node is  null");
				
				UITouchBlocker.ForcedUnlock();
				thisTouchLock--;
				yield break;
			}
			
			node.DestroyshadowObject();
			
		}
		
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}
	#endregion	
	
	/////////////////////////////////////////////////////////////
	#region Visiter party
	public IEnumerator Coroutine_CreateVisitHeroParty()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		
		
		foreach(KeyValuePair<Player_Info.ePartySlot, HeroInfo> currentPartyHeroPair in VisitFriendManager.instance.VisitPartyList)
		{ 
			if(currentPartyHeroPair.Key > Player_Info.ePartySlot.eParty_2)
				continue;
			
			if( null != currentPartyHeroPair.Value.heroAvatar )
			{
				RemoveAvatarRef( currentPartyHeroPair.Value.heroAvatar.Index );
				currentPartyHeroPair.Value.heroAvatar = null;
			}
			
			LobbyBGHeroNode node = RootScript.Get<LobbyBGRoot>().GetNode(currentPartyHeroPair.Key);
			
			if (null == node)
			{
				Debug.Log("CreateHeroParty : node is  null");
				
				UITouchBlocker.ForcedUnlock();
				thisTouchLock--;
				yield break;
			}
			
			Avatar newAvatar = AvatarManager.instance.CreateUnit(
				Builder_Play_Hero_Info.Build((int)currentPartyHeroPair.Value.index,
				                             currentPartyHeroPair.Value.lv, 
				                             currentPartyHeroPair.Value.enchant_lv, 
				                             currentPartyHeroPair.Value.transcend_Step,
				                             (int)currentPartyHeroPair.Value.exp, 
				                             currentPartyHeroPair.Value.char_no,
				                             null,
				                             null,
				                             null,
				                             null,
				                             currentPartyHeroPair.Value.EssenceStempList,
				                             null,
				                             null
				                             ),
				Avatar.eGroup.Party,
				new AvatarController_HeroInfo(),
				node.transform,
				true
				);		
			
			if(null == newAvatar)
			{
				Debug.LogError("CreateHeroParty avatar is null heroIndex : " + currentPartyHeroPair.Value.ToString());
				
				UITouchBlocker.ForcedUnlock();
				thisTouchLock--;
				yield break;
			}
			
			IncrementAvatarRef( (int)currentPartyHeroPair.Value.index );
			
			node.SetAvatar(newAvatar);
			currentPartyHeroPair.Value.heroAvatar = newAvatar;
		}
		
		PanelRoot.Get<UIPanel_ShowWindowMain>().UpdateVisitHeroName();
		
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}
	
	/// <summary>
	/// Undoes Coroutine_CreateVisitHeroParty: hides the names, releases each visit avatar's
	/// reference, and removes each node's shadow.
	/// </summary>
	public IEnumerator Coroutine_DestroyVisitParty()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		
		PanelRoot.Get<UIPanel_ShowWindowMain>().HideAllNames();
		
		foreach(KeyValuePair<Player_Info.ePartySlot, HeroInfo> currentPartyHeroPair in VisitFriendManager.instance.VisitPartyList)
		{ 
			if(currentPartyHeroPair.Key > Player_Info.ePartySlot.eParty_2)
				continue;
			
			if( null != currentPartyHeroPair.Value.heroAvatar )
			{
				RemoveAvatarRef( currentPartyHeroPair.Value.heroAvatar.Index );
				currentPartyHeroPair.Value.heroAvatar = null;
			}
			
			LobbyBGHeroNode node = RootScript.Get<LobbyBGRoot>().GetNode(currentPartyHeroPair.Key);
			
			if (null == node)
			{
				Debug.Log("DestroyVisitParty : node is  null");
				
				UITouchBlocker.ForcedUnlock();
				thisTouchLock--;
				yield break;
			}
			
			node.DestroyshadowObject();
			
		}
		
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}	
	#endregion

	#region Hall of heroes top three party
	/// <summary>
	/// Builds the hall of heroes top-three party onto the lobby nodes the same way as the player's
	/// party. It also removes each node's shadow right after placing the avatar and shows player
	/// names instead of hero names.
	/// </summary>
	public IEnumerator Coroutine_CreateHallOfHeroesTopThree()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		
		PanelRoot.Get<UIPanel_ShowWindowMain>().HideAllNames();
		
		foreach(KeyValuePair<Player_Info.ePartySlot, HeroInfo> currentPartyHeroPair in HallOfHeroesManager.instance.TopThreePartyList.heroInfo)
		{ 
			if(currentPartyHeroPair.Key > Player_Info.ePartySlot.eParty_2)
				continue;
			
			if( null != currentPartyHeroPair.Value.heroAvatar )
			{
				RemoveAvatarRef( currentPartyHeroPair.Value.heroAvatar.Index );
				currentPartyHeroPair.Value.heroAvatar = null;
			}
			
			LobbyBGHeroNode node = RootScript.Get<LobbyBGRoot>().GetNode(currentPartyHeroPair.Key);
			
			if (null == node)
			{
				Debug.Log("CreateHeroParty : node is  null");
				
				UITouchBlocker.ForcedUnlock();
				thisTouchLock--;
				yield break;
			}
			
			Avatar newAvatar = AvatarManager.instance.CreateUnit(
				Builder_Play_Hero_Info.Build((int)currentPartyHeroPair.Value.index,
				                             currentPartyHeroPair.Value.lv, 
				                             currentPartyHeroPair.Value.enchant_lv, 
				                             currentPartyHeroPair.Value.transcend_Step,
				                             (int)currentPartyHeroPair.Value.exp, 
				                             currentPartyHeroPair.Value.char_no,
				                             null,
				                             null,
				                             null,
				                             null,
				                             currentPartyHeroPair.Value.EssenceStempList,
				                             null,
				                             null
				                             ),
				Avatar.eGroup.Party,
				new AvatarController_HeroInfo(),
				node.transform,
				true
				);		
			
			if(null == newAvatar)
			{
				Debug.LogError("CreateHeroParty avatar is null heroIndex : " + currentPartyHeroPair.Value.ToString());
				
				UITouchBlocker.ForcedUnlock();
				thisTouchLock--;
				yield break;
			}
			
			IncrementAvatarRef( (int)currentPartyHeroPair.Value.index );
			
			node.SetAvatar(newAvatar);
			currentPartyHeroPair.Value.heroAvatar = newAvatar;
			node.DestroyshadowObject();
		}
		
		PanelRoot.Get<UIPanel_ShowWindowMain>().UpdateHallOfHeroesPlayerName();
		
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}

	/// <summary>
	/// Releases the top-three avatars and hides the player names. Unlike the other destroy
	/// coroutines, it leaves node shadows alone.
	/// </summary>
	public IEnumerator Coroutine_DestroyHallOfHeroesTopThree()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		
		PanelRoot.Get<UIPanel_ShowWindowMain>().HideAllPlayerName();
		
		foreach(KeyValuePair<Player_Info.ePartySlot, HeroInfo> currentPartyHeroPair in HallOfHeroesManager.instance.TopThreePartyList.heroInfo)
		{ 
			if(currentPartyHeroPair.Key > Player_Info.ePartySlot.eParty_2)
				continue;
			
			if( null != currentPartyHeroPair.Value.heroAvatar )
			{
				RemoveAvatarRef( currentPartyHeroPair.Value.heroAvatar.Index );
				currentPartyHeroPair.Value.heroAvatar = null;
			}
			
			LobbyBGHeroNode node = RootScript.Get<LobbyBGRoot>().GetNode(currentPartyHeroPair.Key);
			
			if (null == node)
			{
				Debug.Log("DestroyVisitParty : node is  null");
				
				UITouchBlocker.ForcedUnlock();
				thisTouchLock--;
				yield break;
			}			
		}
		
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
	}
	#endregion
	
	/////////////////////////////////////////////////////////////
	#region Render target avatar
	public void ChangeRenderTargetAvatar(HeroInfo i_heroInfo)
	{
		if (null != i_heroInfo)
		{
			DestroyRenderTargetAvatar();
			
			renderTargetAvatar = AvatarManager.instance.CreateUnit(Builder_Play_Hero_Info.Build((int)i_heroInfo.index, 
			                                                                                    i_heroInfo.lv,
			                                                                                    i_heroInfo.enchant_lv,
			                                                                                    i_heroInfo.transcend_Step, 
			                                                                                    (int)i_heroInfo.exp,
				i_heroInfo.char_no,
				null,
				null,
				null,
				null,
				null,
				null,
				null
				), 
				Avatar.eGroup.Party,
				new AvatarController_HeroInfo(), 
				RenderTargetTrans.transform,
				true);
			
			IncrementAvatarRef( (int)i_heroInfo.index );
			
			if (null != renderTargetAvatar)
			{
				renderTargetAvatar.SpecialIdle();
			}
			
			// The preview camera is reset on every change, so the new hero is framed from the
			// default view.
			RootScript.Get<HeroPreviewCameraControl>().ResetToDefault();
		}
	}
	
	
	
	/// <summary>
	/// Releases the preview avatar through the shared reference count rather than destroying it
	/// directly, so a hero also shown in the party keeps its bundle loaded.
	/// </summary>
	public void DestroyRenderTargetAvatar()
	{
		if (null != renderTargetAvatar)
		{
			RemoveAvatarRef( renderTargetAvatar.Index );
			renderTargetAvatar = null;
		}
	}
	
	#endregion

	/////////////////////////////////////////////////////////////
	#region Avatar Count
	private void IncrementAvatarRef( int avatarIndex )
	{
		if( AvatarBundleRefList.ContainsKey( avatarIndex )  == false )
		{
			AvatarBundleRefList.Add( avatarIndex , 0 );
		}
		
		AvatarBundleRefList[ avatarIndex ] ++; 
	}
	
	/// <summary>
	/// Takes the avatar's runtime index, looks up the avatar, and reads its hero record index to
	/// find the count. If the avatar or its formula chain is missing, it logs and returns without
	/// destroying anything.
	/// </summary>
	private void RemoveAvatarRef( int avatarIndex )
	{
		Avatar avatar = AvatarManager.instance.FindAvatar(avatarIndex);
		
		if (avatar == null || avatar.formula == null || avatar.formula.currentStatus == null || avatar.formula.currentStatus.playHeroInfo == null)
		{
			Debug.LogError("Error! invalid avatar index : " + avatarIndex);
			return;
		}
		
		int avatarIndex_record = (int)avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.Index;
		if( AvatarBundleRefList.ContainsKey( avatarIndex_record ) == false )
		{
			Debug.LogError("Error! invalid avatar index(record) : " + avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.Index);
		}
		
		AvatarBundleRefList[ avatarIndex_record ] --;
		
		//------ free resource
		if( AvatarBundleRefList[ avatarIndex_record ] <= 0 )
		{
			AvatarBundleRefList[ avatarIndex_record ] = 0; 

			AvatarManager.instance.DestroyAvatarAndUnload(avatarIndex);
		}
		else
		{
			AvatarManager.instance.DestroyAvatar(avatarIndex);
		}
	}
	#endregion

	/////////////////////////////////////////////////////////////
	#region Rotate target avatar
	public void RotateRenderTargetAvatar(Vector2 delta)
	{
		if (UICamera.currentTouch == null)
		{
			return;
		}
		
		float limitAngle = 1.0f;
		
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
		
		if (null != renderTargetAvatar)
		{
			// Rotates about the vertical axis by -0.5 × delta.x degrees, applied before the
			// current rotation. A drag of delta.x 40 turns the avatar by -20 degrees.
			renderTargetAvatar.transform.localRotation = Quaternion.Euler(0.0f, -0.5f * delta.x * limitAngle, 0.0f) * renderTargetAvatar.transform.localRotation;
		}
	}
	#endregion
	
	/////////////////////////////////////////////////////////////
	#region Event and Notice
	public void OnStartCheckEventAndNotice()
	{
		// Starts the notice download from outside; it is not awaited.
		StartCoroutine(Coroutine_CheckEventAndNotice());
	}
	
	/// <summary>
	/// Empties the queue and downloads the event and notice list. On a download error it disposes
	/// the request, releases every counted touch lock, and stops all coroutines on this component,
	/// including running fades or party builds. It then starts itself again, retrying until a
	/// download succeeds.
	/// </summary>
	IEnumerator Coroutine_CheckEventAndNotice()
	{
		m_NoticeList.Clear();
		
		WWW www = new WWW( Protocol_beldetix_EventAndNotice.GetUrl());
		yield return www;
		
		while (false == www.isDone)
		{
			yield return new WaitForEndOfFrame();
		}
		
		if (false == string.IsNullOrEmpty(www.error))
		{
			if (LoadingLog)
				Debug.Log ("Coroutine_CheckEventAndNotice");
			
			www.Dispose();
			www = null;
			
			for (int i = 0; i < thisTouchLock; i++)
			{
				UITouchBlocker.ForcedUnlock();
			}
			
			thisTouchLock = 0;
			StopAllCoroutines();
			
			StartCoroutine(Coroutine_CheckEventAndNotice());
			yield break;
		}
		
		// Parsed with LitJson; a null result ends the coroutine without showing anything.
		Protocol_beldetix_EventAndNotice eventAndNotice = JsonMapper.ToObject<Protocol_beldetix_EventAndNotice>(www.text);
		
		if (null != eventAndNotice)
		{
			yield return StartCoroutine(Coroutine_CreateEventAndNotice(eventAndNotice));
		}
	}
	
	/// <summary>
	/// Events are queued before system notices. Events get a 1-based Index (first event 1, second
	/// 2), while system notices get none. An empty result shows the "Lobby.NoEvent" message and
	/// does not call ShowEventAndNotice; otherwise the first entry is shown at once.
	/// </summary>
	IEnumerator Coroutine_CreateEventAndNotice(Protocol_beldetix_EventAndNotice i_eventAndNotice)
	{
		int i = 0;
		foreach (Protocol_beldetix_EventAndNotice.Event_beldetix.Event_Info eventInfo in i_eventAndNotice.Event.List)
		{
			int popupIndex = i + 1;
			
			m_NoticeList.Add(
				new NoticeTokenEvent
				{
					Index = popupIndex,
					PageURL = eventInfo.URL,
					LinkURL = eventInfo.Link,
				}
			);
			
			++i;
		}
		
		foreach (Protocol_beldetix_EventAndNotice.Notice_beldetix.Notice_Info noticeInfo in i_eventAndNotice.Notice.List)
		{
			m_NoticeList.Add(
				new NoticeTokenSystem
				{
					PageURL = noticeInfo.URL,
					LinkURL = noticeInfo.Link,
				}
				);
		}
		
		if (0 == m_NoticeList.Count)
		{
			m_NoticeList.Clear();
			
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.NoEvent");
			yield break;
		}
		
		ShowEventAndNotice();
		yield break;
	}
	#endregion
}
