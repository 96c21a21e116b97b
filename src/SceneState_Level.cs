/*
 * Drives the battle-level scene from loading to play. On Start it clears asset bundles except a
 * kept list, then builds the player, enemy, deck and guild hero lists from test builders or from
 * StartLevel_Info and fills the two party infos. Next it preloads every hero, skill, effect and
 * sound those heroes reach, and finally loads the stage scene additively behind a loading panel
 * and a fade. One m_fLoadingProgress value is written by Start and coroutine_Preload and polled by
 * a separate coroutine that feeds the panel; the preload fills 0 to 0.5 and the level load fills
 * 0.5 to 1. While the level runs, Update rescales the GUI camera, drives input and every
 * activeTime seconds copies hero HP into end-level records, and LateUpdate ticks the network
 * managers. The public hero preload and unload helpers, in plain and coroutine forms, walk the
 * same record tree for one hero and can be called outside the Start sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GameKernel;
using Swift;
using Swift.Infra;



/// <summary>
/// Scene-level singleton reached through instance: Awake sets it and OnDestroy clears it, so
/// instance is null before Awake and after destruction.
/// </summary>
public class SceneState_Level : SceneState
{

#region fields

	public GameObject uiHudRoot;
	
	public CommentManager_Level				commentManagerLevel;
	public UIPanel_Level_Main				mainPanel;
	public CameraController					mainCameraController;
	public CameraController					subCameraController;
	/// <summary>
	/// Must be assigned before Awake runs, because Awake calls UpdateScreen, which writes its
	/// orthographicSize on the first call once the screen size differs from the stored 0x0.
	/// </summary>
	public Camera							GUICamera		= null;
	/// <summary>
	/// Reference resolution for the GUI; Ratio is recomputed as Width / Height on every screen-size
	/// change, 1280 / 720 ≈ 1.778 with the defaults.
	/// </summary>
	public float							Width			= 1280f;
	public float							Height			= 720f;
	private float							Ratio			= 0.0f;
	/// <summary>
	/// Cache the screen size last handled by UpdateScreen so the camera math is redone only when
	/// the window size changes.
	/// </summary>
	private float							lastWidth		= 0.0f;
	private float							lastHeight		= 0.0f;
	/// <summary>
	/// When nonzero, Start looks this index up through WorldMapManager instead of using
	/// StartLevel_Info.recordStageInfo.
	/// </summary>
	public int								testLevelIndex	= 0;
	/// <summary>
	/// Can only turn StartLevel_Info.monsterArenaMode on; leaving it false keeps whatever mode
	/// StartLevel_Info already holds.
	/// </summary>
	public bool								testLevelMonsterArena = false;
	/// <summary>
	/// Read only when no test party is given, StartLevel_Info.partyList is null and the recorded
	/// stage index is 100000.
	/// </summary>
	public List<Builder_Play_Hero_Info>		tutorialHeroList = new List<Builder_Play_Hero_Info>();
	/// <summary>
	/// Written to Time.timeScale at every Start, so 1 keeps normal speed and 2 doubles it.
	/// </summary>
	public float							testTimeScale	= 1f;
	public int								testLevelDifficulty = 1;
	/// <summary>
	/// Each test builder list here replaces its StartLevel_Info counterpart in Start when it has at
	/// least one entry; an empty list falls through to StartLevel_Info.
	/// </summary>
	public List<Builder_Play_Hero_Info>		testPlayerHeroList = new List<Builder_Play_Hero_Info>();
	public List<Builder_Play_Hero_Info>		testEnemyHeroList = new List<Builder_Play_Hero_Info>();
	/// <summary>
	/// Placed in the Friend_1 slot only outside monster-arena mode and only when
	/// heroInfoRecordIndex is nonzero.
	/// </summary>
	public Builder_Play_Hero_Info			testFriendHero = new Builder_Play_Hero_Info();
	public List<Builder_Play_Hero_Info>		testDeckHero = new List<Builder_Play_Hero_Info>();
	public List<Builder_Play_Hero_Info>		testEnemyDeckHero = new List<Builder_Play_Hero_Info>();
	public List<Builder_Play_Hero_Info>		testGuildMemberList = new List<Builder_Play_Hero_Info>();


	/// <summary>
	/// Filled slot by slot in Start before coroutine_Preload walks their playHeroInfos, so filling
	/// must come before the preload.
	/// </summary>
	public GameData_Party_Info				playerPartyInfo	= new GameData_Party_Info();
	public GameData_Party_Info				enemyPartyInfo	= new GameData_Party_Info();
	public Stage_Info						stageInfo		= null;
	/// <summary>
	/// Raised once the additive level load finishes; isProgressEnd follows after the fade-in and
	/// isLevelStart after Level.instance.Preload_LevelData, and Start resets all three to false
	/// first.
	/// </summary>
	public bool								isDone			{ get; private set; }
	public bool								isLevelStart	{ get; private set; }						// sound 때문에 추가
	public bool								isProgressEnd { get; private set; }
	private InputManager					m_inputManager = new InputManager( );

#region recv hero info
	
	/// <summary>
	/// Copied from the local lists built in Start and null until then, which is why OnDestroy
	/// checks them before clearing.
	/// </summary>
	public List<Play_Hero_Info>				deckHeroList { get; protected set; }
	public List<Play_Hero_Info>				enemyDeckHeroList { get; protected set; }
	public List<Play_Hero_Info>				guildMemberList { get; protected set; }

#endregion

#region same team chatacter boost

	public List<Builder_Formula_Value>		testPlayerFormulaRuneValueList_0 = new List<Builder_Formula_Value>( );
	public List<Builder_Formula_Value>		testPlayerFormulaRuneValueList_1 = new List<Builder_Formula_Value>( );
	public List<Builder_Formula_Value>		testPlayerFormulaRuneValueList_2 = new List<Builder_Formula_Value>( );
	public List<Builder_Formula_Value>		testPlayerFormulaRuneValueList_3 = new List<Builder_Formula_Value>( );
	public List<Builder_Formula_Value>		testPlayerFormulaRuneValueList_4 = new List<Builder_Formula_Value>( );

	public List<Builder_Formula_Value>		testEnemyFormulaRuneValueList_0 = new List<Builder_Formula_Value>( );
	public List<Builder_Formula_Value>		testEnemyFormulaRuneValueList_1 = new List<Builder_Formula_Value>( );
	public List<Builder_Formula_Value>		testEnemyFormulaRuneValueList_2 = new List<Builder_Formula_Value>( );
	public List<Builder_Formula_Value>		testEnemyFormulaRuneValueList_3 = new List<Builder_Formula_Value>( );
	public List<Builder_Formula_Value>		testEnemyFormulaRuneValueList_4 = new List<Builder_Formula_Value>( );

#endregion

#region private field

	/// <summary>
	/// Bundle names that the clear in Start leaves loaded; filled in Awake and exposed through
	/// GameClearExcludingBundleList.
	/// </summary>
	protected List< string>					gameClearExcludingBundleList	= new List< string >( );
	private static SceneState_Level			_instance						= null;
	/// <summary>
	/// Static, so its contents outlive this scene object; coroutine_Preload hands it the set of
	/// deck-hero figure and animation prefab names on each load.
	/// </summary>
	private static StaticPrefabList			staticSupporterPrefabList		= new StaticPrefabList( );
	/// <summary>
	/// Interval in seconds for the throttled part of Update.
	/// </summary>
	private float							activeTime						= 5.0f;
	/// <summary>
	/// Loading value from 0 to 1, written by Start and coroutine_Preload and read each frame by
	/// Corutine_UpdateLoadingProgress.
	/// </summary>
	private float							m_fLoadingProgress				= 0.0f;
	
	// 다음 레벨 같은 Hero를 기억하기 위한 객체, unloading에 따른 race condition & data container로 extend가능성 고려
	protected Dictionary< int, bool >		preloadedHeroDictionary			= new Dictionary< int, bool >( );

	/// <summary>
	/// Each flag goes false while its hero coroutine runs and back to true when it ends, including
	/// the early end for a missing hero record, so callers can poll SuccessUnloadHero or
	/// SuccessPreloadHero to wait.
	/// </summary>
	private bool _successUnloadHero = true;
	private bool _successPreloadHero = true;

	/// <summary>
	/// Sums Time.deltaTime until it reaches activeTime.
	/// </summary>
	private float delaTime = 0.0f;

#endregion

#region property

	public static SceneState_Level			instance						{ get { return _instance; } }
	public InputManager						inputManager					{ get { return m_inputManager; } }
	/// <summary>
	/// Returns the live list, not a copy, so names a caller adds before Start are also kept by the
	/// clear.
	/// </summary>
	public List< string >					GameClearExcludingBundleList	{ get { return gameClearExcludingBundleList; } }
	
#endregion

#endregion

	/// <summary>
	/// A private constructor keeps other code from creating the component with new; Unity still
	/// creates it itself.
	/// </summary>
	private SceneState_Level( )
	{
	}

	/// <summary>
	/// Registers the singleton and fills the bundle keep-list before Start needs it, then sizes the
	/// GUI camera once.
	/// </summary>
	void Awake( )
	{
		_instance = this;
		gameClearExcludingBundleList.Add( "Fx" );
		gameClearExcludingBundleList.Add( "Remotes" );
		gameClearExcludingBundleList.Add( "GameDatabase" );
		gameClearExcludingBundleList.Add( "Sound/UI" );
		gameClearExcludingBundleList.Add( "Sound/Battle" );
		gameClearExcludingBundleList.Add( "WorldMap/WorldPart2DPart" );

		UpdateScreen();
	}
	
	/// <summary>
	/// Undoes what Start set up: the resolution reduced in Start goes back to the full screen_width
	/// × screen_height from Document, every list is emptied and dropped, and the singleton
	/// reference is cleared.
	/// </summary>
	void OnDestroy( )
	{
		gameClearExcludingBundleList.Clear( );
		gameClearExcludingBundleList = null;

		Screen.SetResolution( Document.GetINT( "screen_width" ), Document.GetINT( "screen_height" ), false );

		testPlayerHeroList.Clear( );
		testPlayerHeroList = null;

		testEnemyHeroList.Clear( );
		testEnemyHeroList = null;

		testFriendHero = null;

		testDeckHero.Clear( );
		testDeckHero = null;

		testEnemyDeckHero.Clear( );
		testEnemyDeckHero = null;

		testGuildMemberList.Clear( );
		testGuildMemberList = null;

		playerPartyInfo = null;
		enemyPartyInfo = null;
		
		// These lists are assigned only partway through Start, so they can still be null here if
		// the object is destroyed earlier.
		if ( deckHeroList != null )
		{
			deckHeroList.Clear( );
			deckHeroList = null;
		}

		if ( enemyDeckHeroList != null )
		{
			enemyDeckHeroList.Clear( );
			enemyDeckHeroList = null;
		}

		if ( guildMemberList != null )
		{
			guildMemberList.Clear( );
			guildMemberList = null;
		}

	#region clear same team character value list

		testPlayerFormulaRuneValueList_0.Clear( );
		testPlayerFormulaRuneValueList_0 = null;

		testPlayerFormulaRuneValueList_1.Clear( );
		testPlayerFormulaRuneValueList_1 = null;

		testPlayerFormulaRuneValueList_2.Clear( );
		testPlayerFormulaRuneValueList_2 = null;

		testPlayerFormulaRuneValueList_3.Clear( );
		testPlayerFormulaRuneValueList_3 = null;

		testPlayerFormulaRuneValueList_4.Clear( );
		testPlayerFormulaRuneValueList_4 = null;

		testEnemyFormulaRuneValueList_0.Clear( );
		testEnemyFormulaRuneValueList_0 = null;

		testEnemyFormulaRuneValueList_1.Clear( );
		testEnemyFormulaRuneValueList_1 = null;

		testEnemyFormulaRuneValueList_2.Clear( );
		testEnemyFormulaRuneValueList_2 = null;

		testEnemyFormulaRuneValueList_3.Clear( );
		testEnemyFormulaRuneValueList_3 = null;

		testEnemyFormulaRuneValueList_4.Clear( );
		testEnemyFormulaRuneValueList_4 = null;

	#endregion

		stageInfo = null;
		_instance = null;
	}
	
	/// <summary>
	/// Copies m_fLoadingProgress to the loading panel once per frame. The loop ends only when the
	/// value is exactly 1.0, which Start writes after the additive level load; the panel is then
	/// pinned at 1.0 for one more frame.
	/// </summary>
	private IEnumerator Corutine_UpdateLoadingProgress( )
	{
		while ( true )
		{
			PanelRoot.Get< UIPanel_Level_Loding >( ).loadingValue = m_fLoadingProgress;
			yield return new WaitForEndOfFrame( );
			if ( m_fLoadingProgress == 1.0f )
				break;
		}

		PanelRoot.Get< UIPanel_Level_Loding >( ).loadingValue = 1.0f;

		yield return new WaitForEndOfFrame( );
	}
	
	/// <summary>
	/// Registered as the exit command at the end of Start; it opens the pause panel only while a
	/// Level exists and is in the InLevel state, so an exit at any other time does nothing.
	/// </summary>
	private static void	showPausePanel( ) {
		if ( null != Level.instance
			  && Level.eState.InLevel == Level.instance.state ) {
			PanelRoot.Show< UIPanel_Level_Pause >( );
		}
	}
	
	/// <summary>
	/// Loading sequence that Unity runs once as a coroutine. The order matters: bundles are cleared
	/// first, then the hero lists and party infos are built, then coroutine_Preload reads those
	/// party infos and deck lists, and only then is the stage scene loaded and the screen faded
	/// back in.
	/// </summary>
	private IEnumerator Start( )
	{
		// Shows the loading panel and waits a frame so it is drawn before the bundle clear begins.
		PanelRoot.Show< UIPanel_Level_Loding >( );
		yield return new WaitForEndOfFrame( );
		// Clears every asset bundle except the names in gameClearExcludingBundleList.
		yield return StartCoroutine( ResourceManager.instance.Coroutine_ClearAllAssetBundle( true, gameClearExcludingBundleList ) );

		// The three flags and the progress value start over at false and 0 for this load.
		isDone = false;
		isLevelStart = false;
		isProgressEnd = false;
		m_fLoadingProgress = 0.0f;

		// Pools are set up only if a PoolManager instance exists; Preload_Fx checks the same
		// instance before asking PoolExists.
		if ( PoolManager.Instance != null )
		{
			PoolManager.Instance.InitPools( );
		}

		Time.timeScale = testTimeScale;

		// 게임 레벨 잠깐 실행해 보기.
		if ( testLevelIndex != 0 )
		{
			// A nonzero testLevelIndex overrides the stage chosen by the caller.
			stageInfo = WorldMapManager.instance.FindRecordStageInfo( testLevelIndex );
		}
		else
		{
			stageInfo = StartLevel_Info.recordStageInfo;
		}

		List<Play_Hero_Info> listParty = new List<Play_Hero_Info>( );
		List<Play_Hero_Info> listEnemy = new List<Play_Hero_Info>( );
		List<Play_Hero_Info> listDeckHero = new List<Play_Hero_Info>( );
		List<Play_Hero_Info> listEnemyDeckHero = new List<Play_Hero_Info>( );
		List<Play_Hero_Info> listGuildMember = new List<Play_Hero_Info>( );

		if ( true == testLevelMonsterArena )
		{
			StartLevel_Info.monsterArenaMode = true;
		}

		// Player party sources, in priority order: non-empty test builders (null Build results
		// skipped), then StartLevel_Info.partyList, then the tutorial builders for stage index
		// 100000, otherwise Refresh_PartyInfo rebuilds partyList from Player_Info.
		if ( 0 < testPlayerHeroList.Count )
		{
			foreach ( Builder_Play_Hero_Info builder in testPlayerHeroList )
			{
				Play_Hero_Info buildedInfo = builder.Build( );
				if ( null != buildedInfo )
				{
					listParty.Add( buildedInfo );
				}
			}
		}
		else if ( null == StartLevel_Info.partyList )
		{
			// Reads StartLevel_Info.recordStageInfo even when testLevelIndex picked the stage, so
			// this choice follows the caller's stage rather than stageInfo.
			if ( StartLevel_Info.recordStageInfo.Index == 100000 )
			{
				// 튜토리얼 메뉴에서 시작 했을 때는 하드 코딩된 파티 정보 입력
				foreach ( Builder_Play_Hero_Info builder in tutorialHeroList )
					listParty.Add( builder.Build( ) );
			}
			else
			{
				// Logs the missing list and then rebuilds it; Refresh_PartyInfo also writes
				// StartLevel_Info.deckHeroList, which the deck step below reads.
				Debug.LogError( string.Format( "StartLevel_Info.partyList is NULL(TotalBattleMode is {0}", StartLevel_Info.totalBattleMode ) );
				Refresh_PartyInfo( );
				listParty.AddRange( StartLevel_Info.partyList );
			}
		}
		else
		{
			listParty.AddRange( StartLevel_Info.partyList );
		}


		// The enemy, deck, enemy deck and guild lists follow one rule: non-empty test builders
		// win, with every Build result added even if null; otherwise the StartLevel_Info array is
		// copied.
		if ( 0 < testEnemyHeroList.Count )
		{
			foreach ( Builder_Play_Hero_Info builder in testEnemyHeroList )
			{
				listEnemy.Add( builder.Build( ) );
			}
		}
		else
		{
			listEnemy.AddRange( StartLevel_Info.enemyList );
		}


		if ( 0 < testDeckHero.Count )
		{
			foreach ( Builder_Play_Hero_Info builder in testDeckHero )
			{
				listDeckHero.Add( builder.Build( ) );
			}
		}
		else
		{
			listDeckHero.AddRange( StartLevel_Info.deckHeroList );
		}


		if ( 0 < testEnemyDeckHero.Count )
		{
			foreach ( Builder_Play_Hero_Info builder in testEnemyDeckHero )
			{
				listEnemyDeckHero.Add( builder.Build( ) );
			}
		}
		else
		{
			listEnemyDeckHero.AddRange( StartLevel_Info.enemyDeckHeroList );
		}


		if ( 0 < testGuildMemberList.Count )
		{
			foreach ( Builder_Play_Hero_Info builder in testGuildMemberList )
			{
				listGuildMember.Add( builder.Build( ) );
			}
		}
		else
		{
			listGuildMember.AddRange( StartLevel_Info.guildMemberList );
		}


		// ----------------------------------------------------------------------------------------------------------------------
		// 데이터 테이블에서 값을 받아와서 사용하기 전에 꼭 첵크 하고 넣자.
		// ----------------------------------------------------------------------------------------------------------------------


		int				iCnt;
		GameData_Party_Info.eSlot			iPartySlotIndex				= GameData_Party_Info.eSlot.Leader;
		GameData_Party_Info.eMonsterSlot	iPartyMonsterSlotIndex		= GameData_Party_Info.eMonsterSlot.Party_1;

		// PartyInfo 설정
		iCnt			= 0;

		// Slots are filled by position: the n-th hero goes to the slot whose enum value is n, so
		// the third hero (iCnt 2) lands in slot 2. Monster-arena mode uses the separate
		// eMonsterSlot numbering.
		if ( StartLevel_Info.monsterArenaMode == true )
		{
			foreach ( Play_Hero_Info playHeroInfo in listParty )
			{
				iPartyMonsterSlotIndex	= (GameData_Party_Info.eMonsterSlot) (iCnt++);
				playerPartyInfo.SetMonsterSlot ( iPartyMonsterSlotIndex, playHeroInfo );
			}
		}
		else
		{
			foreach ( Play_Hero_Info playHeroInfo in listParty )
			{
				iPartySlotIndex	= (GameData_Party_Info.eSlot) (iCnt++);
				playerPartyInfo.SetSlot ( iPartySlotIndex, playHeroInfo );
			}

			if ( testFriendHero.heroInfoRecordIndex != 0 )
			{ 
				playerPartyInfo.SetSlot( GameData_Party_Info.eSlot.Friend_1, testFriendHero.Build() );
			}
		}

		// Fresh lists are filled from the locals, so they do not share storage with the
		// StartLevel_Info arrays.
		deckHeroList = new List< Play_Hero_Info >( );
		deckHeroList.AddRange(listDeckHero);

		enemyDeckHeroList = new List<Play_Hero_Info>( );
		enemyDeckHeroList.AddRange(listEnemyDeckHero);

		guildMemberList	= new List<Play_Hero_Info>( );
		guildMemberList.AddRange(listGuildMember);


		// EnemyInfo 설정
		iCnt			= 0;

		// Enemy slots use the same position-to-slot rule with iCnt restarted at 0; the enemy gets
		// no friend slot.
		if ( StartLevel_Info.monsterArenaMode == true )
		{
			foreach ( Play_Hero_Info playHeroInfo in listEnemy )
			{
				iPartyMonsterSlotIndex	= (GameData_Party_Info.eMonsterSlot) (iCnt++);
				enemyPartyInfo.SetMonsterSlot ( iPartyMonsterSlotIndex, playHeroInfo );
			}
		}
		else
		{
			foreach ( Play_Hero_Info playHeroInfo in listEnemy )
			{
				iPartySlotIndex	= (GameData_Party_Info.eSlot) (iCnt++);
				enemyPartyInfo.SetSlot ( iPartySlotIndex, playHeroInfo );
			}
		}

		if ( SceneState.LoadingLog )
			Debug.Log( "--------------- before preload" );

		// The progress pump starts without being awaited, so it runs beside the preload; the
		// preload itself is awaited.
		StartCoroutine( Corutine_UpdateLoadingProgress( ) );
		yield return StartCoroutine( coroutine_Preload( ) );

		if ( SceneState.LoadingLog )
			Debug.Log( "--------------- after preload" );

		// PrefabName is split on dots: stringNames[0] names the asset bundle preloaded below and
		// unloaded after the fade-out, and stringNames[1] names the scene loaded additively. For
		// X.Y that is bundle X and scene Y; with no dot Start stops here and the loading panel
		// stays up.
		string[] stringNames = stageInfo.PrefabName.Split(new char[] { '.' });
		if (stringNames.Length < 2)
			yield break;

		if ( SceneState.LoadingLog )
			Debug.Log( "--------------- before preload " + stringNames[0] );

		yield return StartCoroutine( ResourceManager.instance.PreloadAssetBudnle( stringNames[0], true ) );
		
		if ( SceneState.LoadingLog )
			Debug.Log( "--------------- after preload " + stringNames[0] );
		
		if ( SceneState.LoadingLog )
			Debug.Log( "--------------- before load level " + stringNames[1] );

		// Loads the stage scene on top of the current one, so this object and its panels stay
		// loaded.
		AsyncOperation	asyncOperation = Application.LoadLevelAdditiveAsync( stringNames[1] );

		// level file async loaing.
		if ( null == asyncOperation )
		{
			// A null operation puts the prefab name in the tip label and ends the sequence without
			// setting isDone.
			PanelRoot.Get< UIPanel_Level_Loding >( ).tipLabel.text = "Load level failed :" + stageInfo.PrefabName;

			yield break;
		}

		while ( false == asyncOperation.isDone )
		{
			// Maps load progress into the upper half of the bar: progress 0.9 gives 0.5 + 0.9 ×
			// 0.5 = 0.95, and the clamp keeps the value between 0.5 and 1.
			m_fLoadingProgress = 0.5f + Mathf.Clamp01( asyncOperation.progress ) * 0.5f; // 0.1호출후 1.0 호출
			yield return new WaitForEndOfFrame( );
		}

		if ( SceneState.LoadingLog )
			Debug.Log( "--------------- after load level " + stringNames[1] );

		// Writing exactly 1.0 is what ends Corutine_UpdateLoadingProgress.
		m_fLoadingProgress = 1.0f;

		isDone = true;		// Do Init in level

		// Outside monster arena, guild battle and arena modes, the fade waits until both the skill
		// panel and the battle panel report isStarted.
		if ( StartLevel_Info.monsterArenaMode == false && false == StartLevel_Info.guildBattleMode && false == StartLevel_Info.arenaMode )
		{
			while ( !(true == mainPanel.skillPanel.isStarted && true == mainPanel.battlePanel.isStarted) )
			{
				yield return new WaitForEndOfFrame( );
			}

		}

		if ( SceneState.LoadingLog )
			Debug.Log( "--------------- after panel started " );

		// In a tutorial level the party panel and the skill panel start fully transparent.
		if (Level.instance is Level_Tutorial)
		{
			mainPanel.playerPanel.partyPanel.alpha = 0.0f;
			mainPanel.skillPanel.gameObject.GetComponent<UIPanel>().alpha = 0.0f;
		}

		if ( SceneState.LoadingLog )
			Debug.Log( "--------------- before fade out" );

		PanelRoot.Show< UIPanel_Fade >( );
		// The resolution change, the bundle release and the loading-panel hide all happen between
		// this fade-out and the fade-in below.
		yield return StartCoroutine( PanelRoot.Get< UIPanel_Fade >( ).Coroutine_FadeOut( 0.3f ) );

		yield return new WaitForEndOfFrame( );

		// Resolution comes from screen_width and screen_height in Document and from
		// GameOption.qualityLevel. Above 1920x1080 at quality 2, both sides are scaled by 0.75, so
		// 2560x1440 becomes 1920x1080. Otherwise both sides are divided by qualityLevel, so
		// 1920x1080 at level 2 becomes 960x540 and level 1 keeps it. The false argument requests
		// windowed mode.
		if ( Document.GetINT( "screen_width" ) > 1920 && Document.GetINT( "screen_height" ) > 1080 )
		{
			if ( GameOption.qualityLevel == 2 )
			{
				float width = Document.GetINT( "screen_width" ) * 0.75f;
				float height = Document.GetINT( "screen_height" ) * 0.75f;
				Screen.SetResolution( ( int ) width, ( int ) height, false );
			}
			else
			{
				Screen.SetResolution( Document.GetINT( "screen_width" ) / GameOption.qualityLevel, Document.GetINT( "screen_height" ) / GameOption.qualityLevel, false ); //full screen.
			}
		}
		else
		{
			Screen.SetResolution( Document.GetINT( "screen_width" ) / GameOption.qualityLevel, Document.GetINT( "screen_height" ) / GameOption.qualityLevel, false ); //full screen.
		}

		// The stage bundle is released once its scene has loaded, and Resources.UnloadUnusedAssets
		// then frees assets that nothing references.
		ResourceManager.instance.UnloadAssetBundle( stringNames[0] );
		Resources.UnloadUnusedAssets( );

		PanelRoot.Hide< UIPanel_Level_Loding >( );

		yield return new WaitForEndOfFrame( );

		yield return StartCoroutine( PanelRoot.Get< UIPanel_Fade >( ).Coroutine_FadeIn( 0.5f ) );

		PanelRoot.Hide< UIPanel_Fade >( );

		if ( SceneState.LoadingLog )
			Debug.Log( "--------------- before fade in" );

		// Raised after the fade-in and before the level data preload.
		isProgressEnd = true;

		// The level data preload runs with the screen already visible, and isLevelStart waits for
		// it to finish.
		yield return StartCoroutine( Level.instance.Preload_LevelData( ) );

		yield return new WaitForEndOfFrame( );

		isLevelStart = true;

		// Party info in StartLevel_Info is cleared only after everything above has copied it.
		StartLevel_Info.ClearPartyInfo( );

		// Registered last, so the exit command exists only once the level has started.
		UndoRoot.RegisterExitCommand ( new UndoRoot.UndoCommand ( showPausePanel ) );
	}
	
	/// <summary>
	/// Sizes the GUI camera so the Width×Height reference area fits the screen. Screens narrower
	/// than the reference ratio get a larger size: 1024x768 gives 1280×768/1024/720 ≈ 1.333. At
	/// 1920x1080 the size is exactly 1.0, and any wider screen stays at 1.0.
	/// </summary>
	private void UpdateScreen()
	{
		if ( lastWidth == Screen.width && lastHeight == Screen.height )
			return;

		Ratio = Width / Height;

		lastWidth = Screen.width;
		lastHeight = Screen.height;

		float tmpWidth = Screen.width;
        float tmpHeight = Screen.height;

        float tmpRatio = tmpWidth / tmpHeight;

        if (tmpRatio <= Ratio)
            GUICamera.orthographicSize = Width * tmpHeight / tmpWidth / Height;
        else
            GUICamera.orthographicSize = 1.0f;
    }
	
	/// <summary>
	/// Runs the SceneState update, camera sizing and input every frame; the rest runs only once
	/// delaTime has built up activeTime seconds.
	/// </summary>
	protected override void Update( )
	{
		base.Update( );

		UpdateScreen();

		m_inputManager.Update( );

		delaTime += Time.deltaTime;

		// 기본적인 업데이트 구조를 액티브 타임으로 제어, Delay합니다. 처리량이 많아지면 Update자체를 Deactive할 필요가 있음.
		if ( delaTime >= activeTime )
		{
			// Resetting to 0 instead of subtracting drops any overshoot, so 5.02 s accumulated
			// starts the next wait from 0.
			delaTime = 0.0f;

			if ( null != Player_Info.instance)
			{
				Player_Info.instance.Update( );
			}

			// 데미지 계산.
			if (null != Level.instance)
			{
				// HP is recorded only while the level is in play or ending, and only for statuses
				// in the player avatar's formula.
				if ( Level.instance.state == Level.eState.InLevel ||
						Level.instance.state == Level.eState.EndLevel )
				{
					if ( null != AvatarManager.instance.avatarPlayer)
					{ 
						Dictionary< Play_Hero_Info, Formula_Status >.Enumerator statusEnumerator = AvatarManager.instance.avatarPlayer.formula.statusEnumerator;
						while ( statusEnumerator.MoveNext( ) )
						{
							Formula_Status status = statusEnumerator.Current.Value;
							// Each hero's current hp is written to RecordedMinHP of the end-level
							// record found by char_no; heroes with no record are skipped.
							EndLevel_Info.AdditionalHeroOptionValue v = EndLevel_Info.GetAdditionalHeroOptionValue( status.playHeroInfo.char_no );
							if ( null != v) v.RecordedMinHP = status.hp;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Network ticks run after every Update of the frame; Manager ticks only in arenaNetMode, while
	/// NetPlayManager ticks every frame.
	/// </summary>
	void LateUpdate( )
	{
		if (StartLevel_Info.arenaNetMode) 
		{
			Manager.INSTANCE.Update ();
		}

		NetPlayManager.instance.NetUpdate ();
		
	}

#region preload

	/// <summary>
	/// Fills the first half of the loading bar, with every target expressed as a fraction of
	/// progressPreloadMax (0.5). Party heroes add 0.025 each up to 0.1, enemies add the same up to
	/// 0.2, and supporter prefabs map their sub-progress into 0.2–0.35. Deck heroes add 0.015 each,
	/// and fixed steps then reach 0.5. Most steps yield a frame so the panel can redraw.
	/// </summary>
	private IEnumerator coroutine_Preload( )
	{
		// 리소드가 비동기식으로 호출되어서나올시간차가있다.
		// 이거해준다고 다 나오는거고 시간차가 있어.
		// 로딩 프로그레스바는 의미전달만한다. 너 100%됐지만 컨텐츠다나옴.

		float progressPreloadMax = 0.5f;

		// Common asset bundles are awaited before any hero is preloaded.
		yield return StartCoroutine( Coroutine_PreloadCommonAssetBundle( ) );

		if ( SceneState.LoadingLog )
			Debug.Log( "-------- before load hero" );

		// Each party hero preloads its record tree and awaits the sound bundle named Sound/ plus
		// its Sex value. With three heroes, progress goes 0.025, 0.05, 0.075, and the Min caps it
		// at 0.1 for larger parties.
		foreach( Play_Hero_Info playHeroInfo in playerPartyInfo.playHeroInfos )
		{
			Preload_Hero( (int)playHeroInfo.recordHeroInfo.Index );
			yield return StartCoroutine( ResourceManager.instance.PreloadAssetBudnle (@"Sound/" + playHeroInfo.recordHeroInfo.Sex, true) );

			m_fLoadingProgress = Mathf.Min( m_fLoadingProgress + 0.05f * progressPreloadMax, 0.2f * progressPreloadMax );
			yield return new WaitForEndOfFrame( );
		}

		if ( SceneState.LoadingLog )
			Debug.Log( "-------- after load hero" );

		// 친구 파티원도 프리로드
		if ( SceneState.LoadingLog )
			Debug.Log( "-------- before load friend" );

		// The friend hero gets the same hero and sound preload, with no progress step.
		if ( playerPartyInfo.friendHeroInfo != null )
		{
			Preload_Hero( (int)playerPartyInfo.friendHeroInfo.recordHeroInfo.Index );
			yield return StartCoroutine( ResourceManager.instance.PreloadAssetBudnle (@"Sound/" + playerPartyInfo.friendHeroInfo.recordHeroInfo.Sex, true) );
		}

		if ( SceneState.LoadingLog )
			Debug.Log( "-------- after load friend" );

		m_fLoadingProgress = 0.2f * progressPreloadMax;
		yield return new WaitForEndOfFrame( );

		if ( SceneState.LoadingLog )
			Debug.Log( "-------- before load enemy" );

		// Enemies preload hero data only, with no sound bundle.
		foreach( Play_Hero_Info enemyHeroInfo in enemyPartyInfo.playHeroInfos )
		{
			Preload_Hero( (int)enemyHeroInfo.recordHeroInfo.Index );
			
			m_fLoadingProgress = Mathf.Min( m_fLoadingProgress + 0.05f * progressPreloadMax, 0.4f * progressPreloadMax );
			yield return new WaitForEndOfFrame( );
		}

		if ( SceneState.LoadingLog )
			Debug.Log( "-------- after load enemy" );

		m_fLoadingProgress = 0.4f * progressPreloadMax;
		yield return new WaitForEndOfFrame( );

		if ( SceneState.LoadingLog )
			Debug.Log( "-------- before load supporter" );

		// Gathers each distinct figure and animation prefab name across the deck heroes, so the
		// static list receives one entry per name.
		HashSet<string> supporterPrefabs = new HashSet<string>( );
		foreach (Play_Hero_Info deckHero in deckHeroList)
		{
			if (!supporterPrefabs.Contains(deckHero.recordHeroInfo.FigurePrefabName))
				supporterPrefabs.Add( deckHero.recordHeroInfo.FigurePrefabName );

			if (!supporterPrefabs.Contains(deckHero.recordHeroInfo.AnimationPrefabName))
				supporterPrefabs.Add( deckHero.recordHeroInfo.AnimationPrefabName );
		}
		// Each yielded subProgress is clamped to 0–1 and mapped to 0.2 + 0.15 × subProgress, so
		// 0.5 shows 0.275 and the value never passes 0.35.
		foreach( float subProgress in staticSupporterPrefabList.Coroutine_UpdateList(supporterPrefabs) )
		{
			m_fLoadingProgress = Mathf.Min( 0.4f * progressPreloadMax + 0.3f * Mathf.Clamp01( subProgress ), 0.7f * progressPreloadMax );
			yield return new WaitForEndOfFrame( );
		}

		m_fLoadingProgress = 0.7f * progressPreloadMax;
		yield return new WaitForEndOfFrame( );
		
		// Deck heroes are preloaded after their prefabs have gone through the static list; each
		// adds 0.015, capped at 0.425.
		foreach (Play_Hero_Info deckHero in deckHeroList)
		{
			Preload_Hero((int) deckHero.recordHeroInfo.Index);
			m_fLoadingProgress = Mathf.Min(m_fLoadingProgress + 0.03f * progressPreloadMax, 0.85f * progressPreloadMax);
			yield return new WaitForEndOfFrame();
		}
		
		if ( SceneState.LoadingLog )
			Debug.Log( "-------- after load supporter" );

		// The fixed steps from here on are 0.4, 0.425, 0.45, 0.475, 0.485, 0.49 and finally 0.5,
		// each followed by a frame.
		m_fLoadingProgress = 0.8f * progressPreloadMax;
		yield return new WaitForEndOfFrame( );

		if ( SceneState.LoadingLog )
			Debug.Log( "-------- before load enemy supporter" );

		foreach (Play_Hero_Info enemyDeckHero in enemyDeckHeroList)
		{
			Preload_Hero((int) enemyDeckHero.recordHeroInfo.Index);
			m_fLoadingProgress = Mathf.Min(m_fLoadingProgress + 0.03f * progressPreloadMax, 1f * progressPreloadMax);
			yield return new WaitForEndOfFrame();
		}

		if ( SceneState.LoadingLog )
			Debug.Log( "-------- after load enemy supporter" );
		
		// 가디언 프리로드
		m_fLoadingProgress = 0.85f * progressPreloadMax;
		yield return new WaitForEndOfFrame( );

		if ( SceneState.LoadingLog )
			Debug.Log( "-------- before load enemy supporter" );

		// Guild members take the same per-hero step and cap as the enemy deck.
		foreach (Play_Hero_Info guildMember in guildMemberList)
		{
			Preload_Hero((int) guildMember.recordHeroInfo.Index);
			m_fLoadingProgress = Mathf.Min(m_fLoadingProgress + 0.03f * progressPreloadMax, 1f * progressPreloadMax);
			yield return new WaitForEndOfFrame();
		}

		if ( SceneState.LoadingLog )
			Debug.Log( "-------- after load enemy supporter" );


		// A current net game mode, when present, runs its own preload here and is awaited.
		if (NetPlayManager.instance.GetCurrentNetGameMode () != null)
			yield return StartCoroutine(NetPlayManager.instance.GetCurrentNetGameMode().PreloadData());
		
		m_fLoadingProgress = 0.9f * progressPreloadMax;
		yield return new WaitForEndOfFrame( );

		//common preload
		Record_Common_Preload_Info recordCommonPreloadInfo = GameKernel.GameDatabase.FindRecord( "Table_Common_Preload_Info", 0 ) as Record_Common_Preload_Info;
		for ( int fxIndex = 0; fxIndex < recordCommonPreloadInfo.fxList.Length; ++fxIndex )
		{
			if ( recordCommonPreloadInfo.fxList[ fxIndex ] != null )
				Preload_Fx_Info( recordCommonPreloadInfo.fxList[ fxIndex ].FxName );
		}
		
		m_fLoadingProgress = 0.95f * progressPreloadMax;
		yield return new WaitForEndOfFrame();
		
		for ( int audioIndex = 0; audioIndex < recordCommonPreloadInfo.audioList.Length; ++audioIndex )
		{
			if ( recordCommonPreloadInfo.audioList[ audioIndex ] != null )
				Preload_Audio_Info( recordCommonPreloadInfo.audioList[ audioIndex ].AudioName );
		
		}

		m_fLoadingProgress = 0.97f * progressPreloadMax;
		yield return new WaitForEndOfFrame( );

		// The drop and HUD facades preload last, each followed by a progress step and a frame.
		DropBagFacade.Preload_MpSoul( );
		
		m_fLoadingProgress = 0.98f * progressPreloadMax;
		yield return new WaitForEndOfFrame( );

		UI_HUD_Facade.Preload_UI_HUD( );

		m_fLoadingProgress = 1.0f * progressPreloadMax;
		yield return new WaitForEndOfFrame( );			
	}
	
	// 레벨 전의 영웅 프리로드
	public void Preload_Hero(int i_iIndex)
	{
		// Loads everything one hero record reaches, all within this frame: figure and animation
		// prefabs, its fx and audio lists, the Table_Hero_Preload_Info row with the same index,
		// then each combo, hero, leader, special, tag, spawn and type skill. A missing hero record
		// logs a warning and returns, and a skill index of 0 is ignored inside Preload_Skill.
		Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord( "Table_Hero_Info", i_iIndex ) as Record_Hero_Info;

		if ( recordHeroInfo == null )
		{
			Debug.LogWarning( "Preload hero failed!! - " + i_iIndex );

			return;
		}
		
		ResourceManager.instance.PreloadObject< GameObject >( recordHeroInfo.FigurePrefabName, true, true );
		ResourceManager.instance.PreloadObject< GameObject >( recordHeroInfo.AnimationPrefabName, true, true );
		
		if( 0 < recordHeroInfo.PreloadFxInfoList.Length )
		{
			for( int preLoadFxIndex = 0; preLoadFxIndex < recordHeroInfo.PreloadFxInfoList.Length; ++preLoadFxIndex )
			{
				if( recordHeroInfo.PreloadFxInfoList[ preLoadFxIndex ] != null )
					Preload_Fx_Info( recordHeroInfo.PreloadFxInfoList[ preLoadFxIndex ].FxName );
			}
		}
		
		if( 0 < recordHeroInfo.PreloadAudioInfoList.Length )
		{
			for( int preLoadAudioIndex = 0; preLoadAudioIndex < recordHeroInfo.PreloadAudioInfoList.Length; ++preLoadAudioIndex )
			{
				if( recordHeroInfo.PreloadAudioInfoList[ preLoadAudioIndex ] != null )
					Preload_Audio_Info( recordHeroInfo.PreloadAudioInfoList[ preLoadAudioIndex ].AudioName );
			}
		}
		
		Record_Hero_Preload_Info recordHeroPreloadInfo = GameKernel.GameDatabase.FindRecord( "Table_Hero_Preload_Info", (int) ( recordHeroInfo.Index ) ) as Record_Hero_Preload_Info;
		if ( null != recordHeroPreloadInfo )
		{
			for ( int index = 0; index < recordHeroPreloadInfo.audioList.Length; index++ )
			{
				if ( recordHeroPreloadInfo.audioList[ index ] != null )
					Preload_Audio_Info( recordHeroPreloadInfo.audioList[ index ].AudioName );
			}

			for ( int index = 0; index < recordHeroPreloadInfo.fxList.Length; index++ )
			{
				if ( recordHeroPreloadInfo.fxList[ index ] != null )
					Preload_Fx_Info( recordHeroPreloadInfo.fxList[ index ].FxName );
			}
		}

		for( int comboAttackSkillIndex = 0; comboAttackSkillIndex < recordHeroInfo.ComboAttackList.Length; ++comboAttackSkillIndex )
		{
			Preload_Skill( (int)recordHeroInfo.ComboAttackList[ comboAttackSkillIndex ].SkillIndex );
		}

		for( int heroSkillInfoIndex = 0; heroSkillInfoIndex < recordHeroInfo.HeroSkillList.Length; ++heroSkillInfoIndex )
		{
			Preload_Skill( (int)recordHeroInfo.HeroSkillList[ heroSkillInfoIndex ].SkillIndex );
		}

		Preload_Skill( (int)recordHeroInfo.HeroLeaderSkill.SkillIndex );
		Preload_Skill( (int)recordHeroInfo.HeroSpecialSkill.SkillIndex );
		Preload_Skill( (int)recordHeroInfo.HeroTagSkill.SkillIndex );
		Preload_Skill( (int)recordHeroInfo.HeroSpawnSkill.SkillIndex );
		Preload_Skill( (int)recordHeroInfo.HeroTypeSKill.SkillIndex );
	}

	/// <summary>
	/// Returns the live dictionary, so a caller's changes are seen here.
	/// </summary>
	public Dictionary< int, bool > GetPreloadedHero( )
	{
		return preloadedHeroDictionary;
	}
	public void ClearAllPreloadedHero( )
	{
		preloadedHeroDictionary.Clear( ); 
	}

	/// <summary>
	/// Duplicates are ignored, so registering the same index twice leaves one entry with the value
	/// true.
	/// </summary>
	public void RegisterPreloadedHero( int i_iHeroIndex )
	{
		// 이미 딕셔너리에 추가한 애면
		if( preloadedHeroDictionary.ContainsKey( i_iHeroIndex ) == true ) return;
		preloadedHeroDictionary.Add( i_iHeroIndex, true );
	}
	
	public bool SuccessUnloadHero { get { return _successUnloadHero; } }
	public bool SuccessPreloadHero { get { return _successPreloadHero; } }

	
	// 레벨 후의 영웅 언로드
	public void Unload_Hero(int i_iIndex)
	{
		// Mirrors Preload_Hero within one frame but releases through UnloadObject: animation
		// before figure, then the fx and audio lists, the preload row, and every skill; null combo
		// and hero-skill entries are skipped.
		Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord( "Table_Hero_Info", i_iIndex ) as Record_Hero_Info;
		
		if ( recordHeroInfo == null )
		{
			Debug.LogWarning( "Preload hero failed!! - " + i_iIndex );
			
			return;
		}
	
		ResourceManager.instance.UnloadObject( recordHeroInfo.AnimationPrefabName );
		ResourceManager.instance.UnloadObject( recordHeroInfo.FigurePrefabName );

		for( int preLoadFxIndex = 0; preLoadFxIndex < recordHeroInfo.PreloadFxInfoList.Length; ++preLoadFxIndex )
		{
			if( recordHeroInfo.PreloadFxInfoList[ preLoadFxIndex ] != null )
				Unload_Fx_Info( recordHeroInfo.PreloadFxInfoList[ preLoadFxIndex ].FxName );
		}

		for( int preLoadAudioIndex = 0; preLoadAudioIndex < recordHeroInfo.PreloadAudioInfoList.Length; ++preLoadAudioIndex )
		{
			if( recordHeroInfo.PreloadAudioInfoList[ preLoadAudioIndex ] != null )
				Unload_Audio_Info( recordHeroInfo.PreloadAudioInfoList[ preLoadAudioIndex ].AudioName );
		}
		
		Record_Hero_Preload_Info recordHeroPreloadInfo = GameKernel.GameDatabase.FindRecord( "Table_Hero_Preload_Info", (int) ( recordHeroInfo.Index ) ) as Record_Hero_Preload_Info;
		if ( null != recordHeroPreloadInfo )
		{
			for( int index = 0; index < recordHeroPreloadInfo.audioList.Length; index++ )
			{
				Unload_Audio_Info(recordHeroPreloadInfo.audioList[index].AudioName);
			}
			
			for( int index = 0; index < recordHeroPreloadInfo.fxList.Length; index++ )
			{	
				Unload_Fx_Info(recordHeroPreloadInfo.fxList[index].FxName);
			}
		}
		
		for( int comboAttackSkillIndex = 0; comboAttackSkillIndex < recordHeroInfo.ComboAttackList.Length; ++comboAttackSkillIndex )
		{
			if( recordHeroInfo.ComboAttackList[ comboAttackSkillIndex ] != null )
				Unload_Skill( (int)recordHeroInfo.ComboAttackList[ comboAttackSkillIndex ].SkillIndex );
		}
		
		for( int heroSkillIndex = 0; heroSkillIndex < recordHeroInfo.HeroSkillList.Length; ++heroSkillIndex )
		{
			if( recordHeroInfo.HeroSkillList[ heroSkillIndex ] != null )
				Unload_Skill( (int)recordHeroInfo.HeroSkillList[ heroSkillIndex ].SkillIndex );
		}
		
		Unload_Skill( (int) recordHeroInfo.HeroLeaderSkill.SkillIndex );
		Unload_Skill( (int) recordHeroInfo.HeroSpecialSkill.SkillIndex );
		Unload_Skill( (int) recordHeroInfo.HeroTagSkill.SkillIndex );
		Unload_Skill( (int) recordHeroInfo.HeroSpawnSkill.SkillIndex );
		Unload_Skill( (int) recordHeroInfo.HeroTypeSKill.SkillIndex );
	}

	// 레벨 후의 영웅 언로드
	public IEnumerator Coroutine_Unload_Hero( int i_iIndex )
	{
		// Does the same work as Unload_Hero spread over frames, with a WaitForEndOfFrame after
		// almost every release; _successUnloadHero stays false for the whole run and turns true
		// once it finishes.
		_successUnloadHero = false;

		Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord( "Table_Hero_Info", i_iIndex ) as Record_Hero_Info;

		if ( recordHeroInfo == null )
		{
			Debug.LogWarning( "Preload hero failed!! - " + i_iIndex );
			_successUnloadHero = true;

			yield break;
		}
		yield return new WaitForEndOfFrame();

		ResourceManager.instance.UnloadObject( recordHeroInfo.AnimationPrefabName );
		ResourceManager.instance.UnloadObject( recordHeroInfo.FigurePrefabName );
		yield return new WaitForEndOfFrame();

		for( int preLoadFxIndex = 0; preLoadFxIndex < recordHeroInfo.PreloadFxInfoList.Length; ++preLoadFxIndex )
		{
			if( recordHeroInfo.PreloadFxInfoList[ preLoadFxIndex ] != null )
				Unload_Fx_Info( recordHeroInfo.PreloadFxInfoList[ preLoadFxIndex ].FxName );

			yield return new WaitForEndOfFrame();
		}

		for( int preLoadAudioIndex = 0; preLoadAudioIndex < recordHeroInfo.PreloadAudioInfoList.Length; ++preLoadAudioIndex )
		{
			if( recordHeroInfo.PreloadAudioInfoList[ preLoadAudioIndex ] != null )
				Unload_Audio_Info( recordHeroInfo.PreloadAudioInfoList[ preLoadAudioIndex ].AudioName );

			yield return new WaitForEndOfFrame();
		}

		Record_Hero_Preload_Info recordHeroPreloadInfo = GameKernel.GameDatabase.FindRecord( "Table_Hero_Preload_Info", (int) ( recordHeroInfo.Index ) ) as Record_Hero_Preload_Info;
		if ( null != recordHeroPreloadInfo )
		{
			for( int index = 0; index < recordHeroPreloadInfo.audioList.Length; index++ )
			{
				Unload_Audio_Info(recordHeroPreloadInfo.audioList[index].AudioName);
				yield return new WaitForEndOfFrame();
			}

			for( int index = 0; index < recordHeroPreloadInfo.fxList.Length; index++ )
			{	
				Unload_Fx_Info(recordHeroPreloadInfo.fxList[index].FxName);
				yield return new WaitForEndOfFrame();
			}
		}

		yield return new WaitForEndOfFrame();

		for( int comboAttackSkillIndex = 0; comboAttackSkillIndex < recordHeroInfo.ComboAttackList.Length; ++comboAttackSkillIndex )
		{
			if( recordHeroInfo.ComboAttackList[ comboAttackSkillIndex ] != null )
				Unload_Skill( (int)recordHeroInfo.ComboAttackList[ comboAttackSkillIndex ].SkillIndex );

			yield return new WaitForEndOfFrame();
		}

		for( int heroSkillIndex = 0; heroSkillIndex < recordHeroInfo.HeroSkillList.Length; ++heroSkillIndex )
		{
			if( recordHeroInfo.HeroSkillList[ heroSkillIndex ] != null )
				Unload_Skill( (int)recordHeroInfo.HeroSkillList[ heroSkillIndex ].SkillIndex );

			yield return new WaitForEndOfFrame();
		}

		Unload_Skill( (int) recordHeroInfo.HeroLeaderSkill.SkillIndex );
		yield return new WaitForEndOfFrame();

		Unload_Skill( (int) recordHeroInfo.HeroSpecialSkill.SkillIndex );
		yield return new WaitForEndOfFrame();

		Unload_Skill( (int) recordHeroInfo.HeroTagSkill.SkillIndex );
		yield return new WaitForEndOfFrame();

		Unload_Skill( (int) recordHeroInfo.HeroSpawnSkill.SkillIndex );
		yield return new WaitForEndOfFrame();

		Unload_Skill( (int) recordHeroInfo.HeroTypeSKill.SkillIndex );

		_successUnloadHero = true;

		yield break;
	}

	// 영웅 프리로드
	public IEnumerator Coroutine_Preload_Hero( int i_iIndex )
	{
		// Frame-spread form of Preload_Hero: null fx and audio entries are skipped without
		// spending a frame, and each real load waits one frame. _successPreloadHero stays false
		// until the type skill has been preloaded.
		_successPreloadHero = false;

		Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord( "Table_Hero_Info", i_iIndex ) as Record_Hero_Info;
		
		if ( recordHeroInfo == null )
		{
			Debug.LogWarning( "Preload hero failed!! - " + i_iIndex );
			_successPreloadHero = true;

			yield break;
		}
		yield return new WaitForEndOfFrame();

		ResourceManager.instance.PreloadObject< GameObject >( recordHeroInfo.FigurePrefabName, true, true );
		ResourceManager.instance.PreloadObject< GameObject >( recordHeroInfo.AnimationPrefabName, true, true );
		yield return new WaitForEndOfFrame();
		
		for( int fxIndex = 0; fxIndex < recordHeroInfo.PreloadFxInfoList.Length; ++fxIndex )
		{
			if (recordHeroInfo.PreloadFxInfoList[fxIndex] != null)
			{
				Preload_Fx_Info( recordHeroInfo.PreloadFxInfoList[fxIndex].FxName );
				yield return new WaitForEndOfFrame();
			}
		}
		
		for( int audioIndex = 0; audioIndex < recordHeroInfo.PreloadAudioInfoList.Length; ++audioIndex )
		{
			if( recordHeroInfo.PreloadAudioInfoList[ audioIndex ] != null )
			{
				Preload_Audio_Info( recordHeroInfo.PreloadAudioInfoList[ audioIndex ].AudioName );
				yield return new WaitForEndOfFrame();
			}
		}

		Record_Hero_Preload_Info recordHeroPreloadInfo = GameKernel.GameDatabase.FindRecord( "Table_Hero_Preload_Info", (int) ( recordHeroInfo.Index ) ) as Record_Hero_Preload_Info;
		if ( null != recordHeroPreloadInfo )
		{
			for ( int index = 0; index < recordHeroPreloadInfo.audioList.Length; index++ )
			{
				if ( recordHeroPreloadInfo.audioList[ index ] != null )
				{
					Preload_Audio_Info( recordHeroPreloadInfo.audioList[ index ].AudioName ); 
					yield return new WaitForEndOfFrame();
				}
			}

			for ( int index = 0; index < recordHeroPreloadInfo.fxList.Length; index++ )
			{
				if ( recordHeroPreloadInfo.fxList[ index ] != null )
				{
					Preload_Fx_Info( recordHeroPreloadInfo.fxList[ index ].FxName );
					yield return new WaitForEndOfFrame();
				}
			}
		}

		yield return new WaitForEndOfFrame();

		for( int comboAttackSkillIndex = 0; comboAttackSkillIndex < recordHeroInfo.ComboAttackList.Length; ++comboAttackSkillIndex )
		{
			Preload_Skill( (int)recordHeroInfo.ComboAttackList[ comboAttackSkillIndex ].SkillIndex );
			yield return new WaitForEndOfFrame();
		}
		
		for( int heroSkillInfoIndex = 0; heroSkillInfoIndex < recordHeroInfo.HeroSkillList.Length; ++heroSkillInfoIndex )
		{
			Preload_Skill( (int)recordHeroInfo.HeroSkillList[ heroSkillInfoIndex ].SkillIndex );
			yield return new WaitForEndOfFrame();
		}
		
		Preload_Skill( (int) recordHeroInfo.HeroLeaderSkill.SkillIndex );
		yield return new WaitForEndOfFrame();

		Preload_Skill( (int) recordHeroInfo.HeroSpecialSkill.SkillIndex );
		yield return new WaitForEndOfFrame();

		Preload_Skill( (int) recordHeroInfo.HeroTagSkill.SkillIndex );
		yield return new WaitForEndOfFrame();

		Preload_Skill( (int) recordHeroInfo.HeroSpawnSkill.SkillIndex );
		yield return new WaitForEndOfFrame();

		Preload_Skill( (int) recordHeroInfo.HeroTypeSKill.SkillIndex );
		_successPreloadHero = true;
		yield break;
	}

	private void Preload_RemoteFx( string i_stringName )
	{
		// Preloads a remote prefab and, if it carries a Remote_Spawn with a nonzero
		// SpawnAvatarIndex, that avatar's hero data as well. When there is no current net game
		// mode, the unit prefab depends on arenaNetMode: NetMarionette when on, ArenaUnit when
		// off. A failed prefab load returns before any of this.
		GameObject preloadObject = ResourceManager.instance.PreloadObject< GameObject >( i_stringName, false, true );
		
		if ( null == preloadObject )
			return;

		Remote_Spawn remoteSpawn = preloadObject.GetComponent< Remote_Spawn >( );

		if ( null != remoteSpawn )
		{
			if ( remoteSpawn.SpawnAvatarIndex != 0 )
			{
				if (NetPlayManager.instance.GetCurrentNetGameMode () == null)
				{
					if (StartLevel_Info.arenaNetMode)
						ResourceManager.instance.PreloadObject< GameObject > ( "Prefabs/Avatar/Units/NetMarionette", false, true );
					else
						ResourceManager.instance.PreloadObject< GameObject > ( "Prefabs/Avatar/Units/ArenaUnit", false, true );
				}
				
				Preload_Hero( remoteSpawn.SpawnAvatarIndex );
			}
		}

		
		preloadObject = null;
	}

	private void Unload_RemoteFx( string i_stringName )
	{
		// Reverse of Preload_RemoteFx, working from the already preloaded object; if that object
		// is absent, nothing is unloaded, not even the remote prefab itself.
		GameObject preloadObject = ResourceManager.instance.GetPreloadObject( i_stringName );

		if ( null == preloadObject )
			return;

		Remote_Spawn remoteSpawn = preloadObject.GetComponent< Remote_Spawn >( );

		if ( null != remoteSpawn )
		{
			if ( remoteSpawn.SpawnAvatarIndex != 0 )
			{
				if (NetPlayManager.instance.GetCurrentNetGameMode () == null)
				{
					if (StartLevel_Info.arenaNetMode)
						ResourceManager.instance.UnloadObject ("Prefabs/Avatar/Units/NetMarionette");
					else
						ResourceManager.instance.UnloadObject ("Prefabs/Avatar/Units/ArenaUnit");
				}
				
				Unload_Hero( remoteSpawn.SpawnAvatarIndex );
			}
		}

		ResourceManager.instance.UnloadObject( i_stringName );
	}

	/// <summary>
	/// A skill index of 0 means no skill and returns at once; an index with no record logs a
	/// warning. Each action of the skill is preloaded through Preload_Skill_Action.
	/// </summary>
	public void Preload_Skill( int i_iSkillIndex )
	{
		if ( 0 == i_iSkillIndex )
			return;
		
		Record_Skill_Info skillInfo = GameKernel.GameDatabase.FindRecord( "Table_Skill_Info", i_iSkillIndex ) as Record_Skill_Info;
		if ( skillInfo == null )
		{
			Debug.LogWarning( "Preload_Skill failed!! - " + i_iSkillIndex );
			return;
		}
		
		for ( int actionIndex = 0; actionIndex < skillInfo.ActionList.Length; actionIndex++ )
			Preload_Skill_Action( skillInfo.ActionList[ actionIndex ] );
	}

	/// <summary>
	/// Walks an action tree depth-first: its fx, its dead and hit skills, each remote's prefab and
	/// sub-actions, its own effects and its nested actions. For a metamorphosis effect,
	/// SrcValue_Max_Rate is rounded to an int and preloaded as a hero index, so 1203.0 becomes hero
	/// 1203. A null action ends that branch.
	/// </summary>
	private void Preload_Skill_Action( Action_Info actionInfo )
	{
		if ( null == actionInfo )
			return;
		
		Preload_Fx_Info( actionInfo.FxName );
		Preload_Skill( (int)actionInfo.DeadSkillIndex );
		Preload_Skill( (int)actionInfo.HitSkillIndex );

		for ( int index = 0; index < actionInfo.RemoteList.Length; index++ )
		{
			Remote_Info remote = actionInfo.RemoteList[ index ];
			Preload_RemoteFx( remote.PrefabName );

			for ( int actionIndex = 0; actionIndex < remote.ActionList.Length; actionIndex++ )
			{
				Action_Info subAction = remote.ActionList[ actionIndex ];
				Preload_Fx_Info( subAction.FxName );

				for ( int effectIndex = 0; effectIndex < subAction.EffectList.Length; effectIndex++ )
				{
					Effect_Info effect = subAction.EffectList[ effectIndex ];
					
					if ( Effect_Info.eType.metamorphosis == effect.Type )
					{
						Preload_Hero( Mathf.RoundToInt( (float)effect.SrcValue_Max_Rate ) );
					}

					Preload_Fx_Info( effect.FxName );
					Preload_Fx_Info( effect.LoopFxName );
				}
				
				Preload_Skill_Action( subAction );
			}
		}
		
		for ( int effectIndex = 0; effectIndex < actionInfo.EffectList.Length; effectIndex++ )
		{
			Effect_Info effect = actionInfo.EffectList[ effectIndex ];
			
			if ( Effect_Info.eType.metamorphosis == effect.Type )
			{
				Preload_Hero( Mathf.RoundToInt( (float)effect.SrcValue_Max_Rate ) );
			}
			
			Preload_Fx_Info( effect.FxName );
			Preload_Fx_Info( effect.LoopFxName );
		}
		
		for ( int index = 0; index < actionInfo.ActionList.Length; index++ )
		{
			Preload_Skill_Action( actionInfo.ActionList[ index ] );
		}
	}

	/// <summary>
	/// Mirror of Preload_Skill that releases instead of loading, with the same early return for
	/// index 0.
	/// </summary>
	private void Unload_Skill( int i_iSkillIndex )
	{
		if ( 0 == i_iSkillIndex )
			return;
		
		Record_Skill_Info skillInfo = GameKernel.GameDatabase.FindRecord( "Table_Skill_Info", i_iSkillIndex ) as Record_Skill_Info;
		if ( skillInfo == null )
		{
			Debug.LogWarning( "Preload_Skill failed!! - " + i_iSkillIndex );
			return;
		}
		
		for ( int actionIndex = 0; actionIndex < skillInfo.ActionList.Length; actionIndex++ )
			Unload_Skill_Action( skillInfo.ActionList[ actionIndex ] );
	}
	
	private void Unload_Skill_Action( Action_Info actionInfo )
	{
		if ( null == actionInfo )
			return;
		
		Unload_Fx_Info( actionInfo.FxName );
		Unload_Skill( (int)actionInfo.DeadSkillIndex );
		Unload_Skill( (int)actionInfo.HitSkillIndex );

		for ( int index = 0; index < actionInfo.RemoteList.Length; index++ )
		{
			Remote_Info remote = actionInfo.RemoteList[ index ];
			Unload_RemoteFx( remote.PrefabName );

			for ( int actionIndex = 0; actionIndex < remote.ActionList.Length; actionIndex++ )
			{
				Action_Info subAction = remote.ActionList[ actionIndex ];
				Unload_Fx_Info( subAction.FxName );

				for ( int effectIndex = 0; effectIndex < subAction.EffectList.Length; effectIndex++ )
				{
					Effect_Info effect = subAction.EffectList[ effectIndex ];

					Unload_Fx_Info( effect.FxName );
					Unload_Fx_Info( effect.LoopFxName );
				}
				
				Unload_Skill_Action( subAction );
			}
		}
		
		for ( int effectIndex = 0; effectIndex < actionInfo.EffectList.Length; effectIndex++ )
		{
			Effect_Info effect = actionInfo.EffectList[ effectIndex ];
			
			if ( Effect_Info.eType.metamorphosis == effect.Type )
			{
				Unload_Hero( Mathf.RoundToInt( (float)effect.SrcValue_Max_Rate ) );
			}
			
			Unload_Fx_Info( effect.FxName );
			Unload_Fx_Info( effect.LoopFxName );
		}
		
		for ( int index = 0; index < actionInfo.ActionList.Length; index++ )
		{
			Unload_Skill_Action( actionInfo.ActionList[ index ] );
		}
	}	

	/// <summary>
	/// Translates an fx key through Table_Fx_Info into the prefab name; null or empty keys return
	/// silently, and unknown keys log a warning.
	/// </summary>
	private void Preload_Fx_Info(string i_stringIndex)
	{
		if (string.IsNullOrEmpty(i_stringIndex))
			return;

		Record_Fx_Info recordFxInfo = GameKernel.GameDatabase.FindRecord( "Table_Fx_Info", i_stringIndex ) as Record_Fx_Info;
		
		if ( recordFxInfo == null )
		{
			Debug.LogWarning( "Preload_Fx_Info failed!! - " + i_stringIndex );

			return;
		}
		
		Preload_Fx( recordFxInfo.FxName );
	}

	/// <summary>
	/// On the unload side, unknown fx keys return without a warning.
	/// </summary>
	private void Unload_Fx_Info(string i_stringIndex)
	{
		if (string.IsNullOrEmpty(i_stringIndex))
			return;

		Record_Fx_Info recordFxInfo = GameKernel.GameDatabase.FindRecord( "Table_Fx_Info", i_stringIndex ) as Record_Fx_Info;
		
		if ( recordFxInfo == null )
		{
			return;
		}
		
		Unload_Fx( recordFxInfo.FxName );
	}

	/// <summary>
	/// When a PoolManager exists and already has a pool with this fx name, loading is skipped;
	/// without a PoolManager the prefab is always preloaded.
	/// </summary>
	private static void Preload_Fx(string i_fxName)
	{
		if ( null != PoolManager.Instance )
		{
			if ( PoolManager.PoolExists( i_fxName ) == true )
				return;	
		}

		ResourceManager.instance.PreloadObject< GameObject >( i_fxName, false, true );
	}

	private void Unload_Fx(string i_fxName)
	{
		ResourceManager.instance.UnloadObject( i_fxName );
	}

	/// <summary>
	/// Public and static, so other code can preload a sound through Table_Audio_Info without the
	/// scene instance.
	/// </summary>
	public static void Preload_Audio_Info(string i_stringIndex)
	{
		if (string.IsNullOrEmpty(i_stringIndex))
			return;

		Record_Audio_Info recordAudioInfo = GameKernel.GameDatabase.FindRecord( "Table_Audio_Info", i_stringIndex ) as Record_Audio_Info;
		
		if ( recordAudioInfo == null )
		{
			Debug.LogWarning( "Preload_Audio_Info failed!! - " + i_stringIndex );
			return;
		}
		
		ResourceManager.instance.PreloadObject< AudioClip >( recordAudioInfo.AudioClipName, false, true );
	}

	private void Unload_Audio_Info(string i_stringIndex)
	{
		if (string.IsNullOrEmpty(i_stringIndex))
			return;
		
		Record_Audio_Info recordAudioInfo = GameKernel.GameDatabase.FindRecord( "Table_Audio_Info", i_stringIndex ) as Record_Audio_Info;
		
		if ( recordAudioInfo == null )
		{
			Debug.LogWarning( "Preload_Audio_Info failed!! - " + i_stringIndex );
			return;
		}
		
		ResourceManager.instance.UnloadObject( recordAudioInfo.AudioClipName );
	}
#endregion preload

    /// <summary>
    /// Forwards pause and resume to Manager.INSTANCE.Entity only in arenaNetMode and only when that
    /// entity exists.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (StartLevel_Info.arenaNetMode)
        {
            if (Manager.INSTANCE.Entity == null)
            {
                return;
            }

            if (isPause)
            {
                Manager.INSTANCE.Entity.ApplicationPause();
            }
            else
            {
                Manager.INSTANCE.Entity.ApplicationResume();
            }
        }
    }

	/// <summary>
	/// Rebuilds StartLevel_Info.partyList and deckHeroList from Player_Info when Start finds
	/// partyList null. Party keys 0–2 go to array slots 0–2 with the team boost skills and the
	/// user-level status. Keys above 2 become deck heroes, up to five in key order. PartyFriend
	/// fills slot 3 with no boost, status or shop buff, and slots without a member stay null.
	/// </summary>
	private void Refresh_PartyInfo()
	{
		Play_Hero_Info[]				arrayPartyList		= new Play_Hero_Info[ 4 ];
		List< Play_Hero_Info >			listDeckList		= new List< Play_Hero_Info >( );
		SortedDictionary<int, Play_Hero_Info>		dicFriendList		= new SortedDictionary<int, Play_Hero_Info>();

		//부스트 기능 스킬인덱스.		 
		List<SecureInt>				boostSkillEffect		= Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;

		foreach (var partyList in Player_Info.instance.CurrentPartyList)
		{			
			//파티원 버프 스킬 인덱스.
			int eventBuffSkill = ( int )Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)partyList.Value.index);

			int shopBuffValue = ( int )Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue( BuffInfo.FunctionType.CharacterStatusUp );

			if((int)partyList.Key < 3)
			{ 
				// Each member is built from its own stats, runes, essence stamps and equipment,
				// and recordHeroInfo is then copied from the party entry.
				Play_Hero_Info tempPartyHeroInfo   = Builder_Play_Hero_Info.Build(( int )partyList.Value.index, partyList.Value.lv, partyList.Value.enchant_lv, partyList.Value.transcend_Step
				                                                                  , ( int )partyList.Value.exp, partyList.Value.char_no, partyList.Value.Runes()
				                                                                  , new SecureInt(eventBuffSkill), boostSkillEffect, Player_Info.instance.UserLvExtensionInfo.CurrentStatus
				                                                                  , partyList.Value.EssenceStempList, new SecureInt(shopBuffValue), partyList.Value.EquipItemInfoList);

				tempPartyHeroInfo.recordHeroInfo = partyList.Value.recordHeroInfo;

				arrayPartyList[ (int)partyList.Key ]   =	tempPartyHeroInfo;
			}
		}

		foreach (var friendList in Player_Info.instance.CurrentPartyList)
		{
			if((int)friendList.Key > 2)
			{ 
				// Once five deck heroes are held, any further keys above 2 are skipped;
				// SortedDictionary keeps them in ascending key order, so keys 5, 3, 4 give deck
				// order 3, 4, 5.
				if(dicFriendList.Count < 5)
				{ 
					//파티원 버프 스킬 인덱스.
					int eventBuffSkill = ( int )Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)friendList.Value.index);
					
					int shopBuffValue = ( int )Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue( BuffInfo.FunctionType.CharacterStatusUp );
					
					Play_Hero_Info tempPartyHeroInfo   = Builder_Play_Hero_Info.Build(( int )friendList.Value.index, friendList.Value.lv, friendList.Value.enchant_lv, friendList.Value.transcend_Step
					                                                                  , ( int )friendList.Value.exp, friendList.Value.char_no, friendList.Value.Runes()
					                                                                  , new SecureInt(eventBuffSkill), null, Player_Info.instance.UserLvExtensionInfo.CurrentStatus
					                                                                  , friendList.Value.EssenceStempList, new SecureInt(shopBuffValue), friendList.Value.EquipItemInfoList);
                    tempPartyHeroInfo.recordHeroInfo = friendList.Value.recordHeroInfo;

					dicFriendList.Add((int)friendList.Key, tempPartyHeroInfo);
				}
			}
			
		}

		// Without deck heroes listDeckList stays the empty list, so deckHeroList becomes an empty
		// array rather than null.
		if ( 0 < dicFriendList.Count )
		{
			listDeckList = new List< Play_Hero_Info >( dicFriendList.Values );
		}


        if (Player_Info.instance.PartyFriend != null)
		{
			//파티원 버프 스킬 인덱스.
			int eventBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)Player_Info.instance.PartyFriend.index);
			
			Play_Hero_Info tempPartyHeroInfo = Builder_Play_Hero_Info.Build((int)Player_Info.instance.PartyFriend.index, Player_Info.instance.PartyFriend.lv, Player_Info.instance.PartyFriend.enchant_lv, Player_Info.instance.PartyFriend.transcend_Step
			                                      , (int)Player_Info.instance.PartyFriend.exp, Player_Info.instance.PartyFriend.char_no, Player_Info.instance.PartyFriend.Runes()
			                                      , new SecureInt(eventBuffSkill), null, null
			                                      , Player_Info.instance.PartyFriend.EssenceStempList, null, Player_Info.instance.PartyFriend.EquipItemInfoList);
			tempPartyHeroInfo.recordHeroInfo = Player_Info.instance.PartyFriend.recordHeroInfo;

			arrayPartyList[ 3 ]   =	tempPartyHeroInfo;
		}

        StartLevel_Info.partyList = arrayPartyList;
		StartLevel_Info.deckHeroList = listDeckList.ToArray( );
	}
}
