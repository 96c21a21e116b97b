/*
 * Runs one real-time networked arena match as a Level, driven by state that the Swift manager's
 * Logic object holds (UIFLOW, GAME_RESULT_STATE, PlayTime). Coroutine_StartLevel prepares the
 * scene, spawns the local leader, and steps through the network handshake (loading done, motion
 * start, intro, battle start), then starts Coroutine_UpdateLevel. That loop counts down the shared
 * PlayTime, watches for a server result, a disconnect or one side being wiped out, and sends total
 * damage once time runs out, then starts Coroutine_EndLevel. The end coroutine settles the result
 * with the server, plays the win or lose sequence and loads "Character_select"; OnDestroy restores
 * the HUD scale and shuts the network manager down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Level_ArenaNet : Level
{
    /// <summary>
    /// The local and enemy leaders use one of the two leader points each, and StartPosition decides
    /// which: when it is 2 the local leader stands at partySpawnPoint_Leader and the enemy at
    /// enemySpawnPoint_Leader, otherwise the two are swapped.
    /// </summary>
    public Transform partySpawnPoint_Leader = null;
    public Transform partySpawnPoint_Party_1 = null;
    public Transform partySpawnPoint_Party_2 = null;
    public Transform enemySpawnPoint_Leader = null;
    public Transform enemySpawnPoint_Party_1 = null;
    public Transform enemySpawnPoint_Party_2 = null;

    /// <summary>
    /// Activated at most once per player, the first time the "ArenaTutorial" event key is missing
    /// from history; may be left null, which skips the tutorial.
    /// </summary>
    [SerializeField] LevelObject tutorialStartLevelObject = null;


    // -------------------------------------------------------------------
    public List<Avatar> partyHeroList { get; protected set; }
    /// <summary>
    /// Avatars still alive on each side; Coroutine_UpdateLevel removes dead ones, and an empty
    /// party list ends the match as Fail while an empty enemy list ends it as Success.
    /// </summary>
    public List<Avatar> enemyHeroList { get; protected set; }

    /// <summary>
    /// Grows by Time.deltaTime every update frame, is copied into StartLevel_Info, and is truncated
    /// to int when reported through Coroutine_ArenaPvPEnd (95.7 seconds is sent as 95).
    /// </summary>
    public float realPlayingTime    // 실제 플레이 타임.
    {
        get;
        protected set;
    }

    // -------------------------------------------------------------------
    protected override IEnumerator Coroutine_StartLevel()
    {
        Camera.main.clearFlags = CameraClearFlags.Skybox;
        Camera.main.backgroundColor = Color.black;

        // Every start resets state, the reward counters read by the result panels, and the
        // playing-time mirror, so values from an earlier match do not leak in.
        this.state = eState.StartLevel;
        this.type = eType.ArenaNet;
        this.playtime = 120.0f;
        this.realPlayingTime = 0.0f;
        StartLevel_Info.getGuildPoint = 0;
        StartLevel_Info.getServicePoint = 0;
        StartLevel_Info.realPlayingTime = 0.0f;
		// The update loop decrements and reads back this shared Logic.PlayTime, so the countdown
		// begins from 180 seconds here.
		Swift.Infra.Manager.INSTANCE.Entity.Logic.PlayTime = 180f;

        // Fresh lists each start; the enemy list is filled only after the server has created the
        // enemy leader.
        this.partyHeroList = new List<Avatar>();
        this.enemyHeroList = new List<Avatar>();

        // Everything below dereferences SceneState_Level.instance, so wait frame by frame until
        // the scene state exists.
        while (null == SceneState_Level.instance)
            yield return new WaitForEndOfFrame();

        // Hides the gold and honor notices and shrinks the HUD to 0.85; OnDestroy sets the scale
        // back to 1.0.
        Modify_ArenaNet_UI();

        ArenaNetManager.instance.LoadEnemyList();

        // The leader is created with an auto-battle controller, so the manual auto-battle toggle
        // is hidden and its mark cleared.
        if (null != SceneState_Level.instance.mainPanel.battlePanel.aiAutoBattleButton) {
            SceneState_Level.instance.mainPanel.battlePanel.aiAutoBattleButton.ShowMark(false);
            SceneState_Level.instance.mainPanel.battlePanel.aiAutoBattleButton.gameObject.SetActive(false);
        }

        // Copies the party's hero infos into a list so they can be passed as an array and read by
        // index below.
        List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
        foreach (Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
        {
            listPlayHeroInfo.Add(playHeroInfo);
        }


        // All party heroes go into one arena player avatar parented under the level object root.
        Avatar Avatar_Leader = AvatarManager.instance.CreateArenaNetPlayer(listPlayHeroInfo.ToArray(),
            new AvatarController_Player_AutoBattle(), Level.instance.levelObjectRoot.transform, true);
        
        if (null != Avatar_Leader) {
            // StartPosition 2 puts the local leader on the party side; any other value puts it on
            // the enemy side, mirrored for the enemy below.
            if (2 == Swift.Infra.Manager.INSTANCE.Entity.StartPosition)
            {
                Avatar_Leader.transform.position = partySpawnPoint_Leader.position;
                Avatar_Leader.transform.rotation = partySpawnPoint_Leader.rotation;
            }
            else
            {
                Avatar_Leader.transform.position = enemySpawnPoint_Leader.position;
                Avatar_Leader.transform.rotation = enemySpawnPoint_Leader.rotation;
            }
            
            // The local leader is the only entry added to the party list, so its death alone makes
            // the party list empty.
            this.partyHeroList.Add(Avatar_Leader);

            // Camera setting.
            SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
            SceneState_Level.instance.mainCameraController.targetAvatar = Avatar_Leader;
            SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
            Avatar_Leader.ShowPlayerMark(true);
            AudioManager.instance.targetObject = Avatar_Leader.gameObject;


            // 평타 스킬 셋팅 Refresh。
            // This porcess is need for playerstatus setting
            Avatar_Leader.formula.currentStatus.Refresh();
        }

        int[] indexes = new int[listPlayHeroInfo.Count];
        for (int i = 0; listPlayHeroInfo.Count > i; i++) {
            indexes[i] = listPlayHeroInfo[i].recordHeroInfo.Index;
        }

        // Only after the loading progress finishes is 100 percent reported to the server and the
        // waiting message shown.
        while (false == SceneState_Level.instance.isProgressEnd)
            yield return new WaitForEndOfFrame();

		Swift.Infra.Manager.INSTANCE.Entity.SendLoading( 100 );
		PanelRoot.Show<UIPanel_Message_WatingDirectHide>().ShowMessage(LocaleString.Find("Lobby.RealTimeArana.WaitingMsg2"), null, false);

        // Wait for motion start. 
		while (true)
		{
			// Leaves on disconnect, on any known game result, or on MotionStart, and yields a
			// frame between checks, so one full pass takes three frames; the code after the loop
			// runs in all three cases.
			if (Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected)
			{
				break;
			}
			yield return new WaitForEndOfFrame();

			if (Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE != LevelArenaNetReceiver_Swift.GameResultState.Unknown)
			{
				break;
			}
			yield return new WaitForEndOfFrame();

			if (Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.MotionStart)
			{
				break;
			}
			yield return new WaitForEndOfFrame();
		}

        // Wait for enemy leader create.
        while (null == AvatarManager.instance.avatarEnemyLeader)
            yield return new WaitForEndOfFrame();

        // Opposite side from the local leader: with StartPosition 2 the enemy takes the enemy
        // leader point, otherwise the party leader point.
        if (2 == Swift.Infra.Manager.INSTANCE.Entity.StartPosition )
        {
            AvatarManager.instance.avatarEnemyLeader.transform.position = enemySpawnPoint_Leader.position;
            AvatarManager.instance.avatarEnemyLeader.transform.rotation = enemySpawnPoint_Leader.rotation;

        }
        else
        {

            AvatarManager.instance.avatarEnemyLeader.transform.position = partySpawnPoint_Leader.position;
            AvatarManager.instance.avatarEnemyLeader.transform.rotation = partySpawnPoint_Leader.rotation;
        }

 

        // The enemy leader is the only enemy tracked, so its death ends the match as Success in
        // the update loop.
        enemyHeroList.Add(AvatarManager.instance.avatarEnemyLeader);

        // Enemy focus camera
        SceneState_Level.instance.subCameraController.targetAvatar = AvatarManager.instance.avatarEnemyLeader;
        // The sub camera follows the enemy leader while the main camera stays on the local leader.
        SceneState_Level.instance.subCameraController.SetView(0);

        SceneState_Level.instance.mainCameraController.SetAutoDistanceChange(true, -3.0f, 20.0f, 1.0f, 10.0f, AvatarManager.instance.avatarEnemyLeader);

        // The key is saved before the tutorial object is activated, so the tutorial does not
        // replay even if this match is left mid-tutorial; the coroutine then waits as long as the
        // level is paused.
        if (false == GameKernel.Document.GetClass<EventManager>().HasHistory("ArenaTutorial")) {
            GameKernel.Document.GetClass<EventManager>().SaveEventKey("ArenaTutorial");

            if (null != this.tutorialStartLevelObject) {
                this.tutorialStartLevelObject.Activate();

                while (Level.instance.pause)
                    yield return new WaitForEndOfFrame();
            }
        }

        if (null == this.tutorialStartLevelObject)
            this.tutorialStartLevelObject = null;




        // Both the player panel and the level must report started before the intro is shown.
        while (false == SceneState_Level.instance.mainPanel.playerPanel.isStarted ||
               false == SceneState_Level.instance.isLevelStart)
        {
            yield return new WaitForEndOfFrame();
        }
        
        // Arena Introduce. ( original 반반 팻말 ) 
        PanelRoot.Hide<UIPanel_Message_WatingDirectHide>();
        // Shown in net mode, and the coroutine waits until the intro panel reports isDone.
        PanelRoot.Show<UIPanel_Level_ArenaIntro>().isArenaNet = true;
          while (false == PanelRoot.Get<UIPanel_Level_ArenaIntro>().isDone)
            yield return new WaitForEndOfFrame();



        // Notify to server that motion is ended.
        PanelRoot.Show<UIPanel_Message_WatingDirectHide>().ShowMessage(LocaleString.Find("Lobby.RealTimeArana.WaitingMsg3"), null, false);
		// Tells the server the local intro has finished; the loop below then waits for BattleStart
		// with the same three exits as the motion-start wait.
		Swift.Infra.Manager.INSTANCE.Entity.SendMotionComplete();

        // Wait for net battle start.
		while (true)
		{
			// Leaves on disconnect, on a known result, or on BattleStart, one frame apart; a
			// disconnect or result here still continues into the update loop, which resolves it on
			// its first pass.
			if (Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected)
			{
				break;
			}
			yield return new WaitForEndOfFrame();

			if (Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE != LevelArenaNetReceiver_Swift.GameResultState.Unknown)
			{
				break;
			}
			yield return new WaitForEndOfFrame();

			if (Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.BattleStart)
			{
				break;
			}
			yield return new WaitForEndOfFrame();
		}

        PanelRoot.Hide<UIPanel_Message_WatingDirectHide>();


        SceneState_Level.instance.mainPanel.levelNoticePanel.UseTimeOutAlert(0.99f, 10.0f, Color.red, Color.white);


        // Hands control to the update loop; the start coroutine ends here.
        StartCoroutine(Coroutine_UpdateLevel());
    }

    // -------------------------------------------------------------------
    protected override IEnumerator Coroutine_UpdateLevel()
    {
        (AvatarManager.instance.avatarEnemyLeader as Avatar_NetUnit).netReady = true;
        // The enemy leader has just been cast to Avatar_NetUnit and flagged netReady, which
        // requires the server to have created it as that type.
        state = eState.InLevel;

		while (true)
		{
			// The countdown lives in the shared Logic.PlayTime and the local playtime only mirrors
			// it, so anything else that changes Logic.PlayTime also changes the timer here; at 60
			// fps each frame takes off about 0.0167 seconds.
			Swift.Infra.Manager.INSTANCE.Entity.Logic.PlayTime -= Time.deltaTime;

			playtime = Swift.Infra.Manager.INSTANCE.Entity.Logic.PlayTime;
                

            realPlayingTime += Time.deltaTime;
            StartLevel_Info.realPlayingTime = realPlayingTime;

            // FiverTime steps 0 -> 1 -> 2: it arms once fewer than 61 seconds remain (about 119
            // seconds in, starting from 180), fires the fever effects on the next block in the
            // same frame, and then stays at 2 so they are created only once.
            if (playtime < 61f && FiverTime == 0)
                FiverTime = 1;
            
            if (FiverTime == 1)
            {

                List<int> NetFiverIndexList = new List<int>();
                NetFiverIndexList.Add(5021);
                NetFiverIndexList.Add(5022);

                // Spawns the effects of the two listed skill indices on the local player avatar
                // and shows the fever panel.
                AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(NetFiverIndexList);
                PanelRoot.Show<UIFeverTime>();

                FiverTime = 2;
            }

			// A disconnect ends the loop at once; only a Win result counts as Success, and every
			// other state, including Unknown and Draw, becomes Fail.
			if (Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected)
			{
				switch (Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE)
				{
					case LevelArenaNetReceiver_Swift.GameResultState.Win:
                        this.result = Level.eResult.Success;
						break;
					default:
                        this.result = Level.eResult.Fail;
						break;
				}
				break;

			}

			// A result pushed by the server ends the loop with the same mapping, Win to Success
			// and anything else to Fail.
			if (Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE != LevelArenaNetReceiver_Swift.GameResultState.Unknown)
			{
				switch (Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE)
				{
					case LevelArenaNetReceiver_Swift.GameResultState.Win:
                        this.result = Level.eResult.Success;
						break;
					default:
                        this.result = Level.eResult.Fail;
						break;
				}
				break;
			}

            // Walks backwards so RemoveAt does not shift an unvisited entry into an index already
            // checked.
            for (int index = enemyHeroList.Count - 1; index >= 0; index--)
            {
                if (enemyHeroList[index].formula.isDead)
                    enemyHeroList.RemoveAt(index);
            }

            // Wiping out the enemy side ends the match as Success locally, even before the server
            // has sent a result.
            if (0 == this.enemyHeroList.Count) {
                this.result = eResult.Success;
                break;
            }

            // Also walks backwards; if the dead hero is the one the main camera follows, the
            // player panel switches to another hero before the entry is removed.
            int partyHeroIndex = partyHeroList.Count - 1;
            while (partyHeroIndex >= 0) {
                if (partyHeroList[partyHeroIndex].formula.isDead) {
                    // 죽은 아바타를 카메라가 추적중이라면 다른 영웅을 추적하도록 해준다.
                    if (partyHeroList[partyHeroIndex] == SceneState_Level.instance.mainCameraController.targetAvatar) {
                        UIPanel_Level_Player panelLevelPlayer = FindObjectOfType(typeof(UIPanel_Level_Player)) as UIPanel_Level_Player;
                        if (null != panelLevelPlayer)
                            panelLevelPlayer.AutoHeroChange();
                    }
                    
                    this.partyHeroList.RemoveAt(partyHeroIndex);
                }
                partyHeroIndex--;
            }

            // With no living party heroes the match ends as Fail, and Coroutine_EndLevel then
            // reports a loss if the server has not decided yet.
            if (0 == this.partyHeroList.Count) {
                this.result = eResult.Fail;
                break;
            }

            // At zero the timer is clamped and the local accumulated damage is sent; the loop does
            // not break here, so the send repeats every frame until the server's result or a
            // disconnect ends the loop.
            if (this.playtime <= 0.0f) {
                this.playtime = 0.0f;

                Avatar_NetPlayer localAvatar_NetPlayer = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;
                if (localAvatar_NetPlayer != null)
                    ArenaNetManager.instance.MyTotalDamage = (long)localAvatar_NetPlayer.netFormula.arenaNetModeAccDamageValue.Value;
                
                
               
                   
                Swift.Infra.Manager.INSTANCE.Entity.SendDamage( ArenaNetManager.instance.MyTotalDamage );
                
                // Tells the result panels that damage totals were exchanged and can be shown.
                isTotalDamageSend = true;
            }

            yield return new WaitForEndOfFrame();
        }

        StartCoroutine(Coroutine_EndLevel());
    }

    /// <summary>
    /// Fields shared by the update loop and the end sequence.
    /// </summary>
    protected bool isUseTimeOutBuff = false;
    bool isTotalDamageSend = false;
    /// <summary>
    /// 0 = fever not reached, 1 = trigger this frame, 2 = already triggered.
    /// </summary>
    short FiverTime = 0;
    private IEnumerator Coroutine_ShowNoticeMessage()
    {
        if (0 != StartLevel_Info.getGuildPoint)
        {
            PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>().ShowMessage(StartLevel_Info.getGuildPoint, null, false);
            yield return new WaitForSeconds(0.3f);
        }
        if (0 != StartLevel_Info.getServicePoint)
        {
            PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>().ShowMessage(StartLevel_Info.getServicePoint, null, false);
            yield return new WaitForSeconds(0.3f);
        }
        if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
        {
            PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK", null, false);
        }
        yield break;
    }
    /// <summary>
    /// Seconds counted while Coroutine_EndLevel waits for the server's final answer; the wait gives
    /// up once this passes 10.
    /// </summary>
    public float waitResponseTime { get; protected set; }
    // -------------------------------------------------------------------
    protected override IEnumerator Coroutine_EndLevel()
    {
        //Play the finale.
        yield return new WaitForSeconds(1.5f);
        // Waits 1.5 seconds first so the last moments of the fight can play out.
        UIPanel_Level_Pause pause = PanelRoot.Get<UIPanel_Level_Pause>();


        // A Win or Lose from the server overrides whatever the update loop decided; Draw or
        // Unknown leaves the local result as it is.
        if(Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.Win)
        {
            result = (Level.eResult.Success);
        }
        else if (Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.Lose)
        {
            result = (Level.eResult.Fail);
        }
      
           

        // Hides the pause panel only when its show/hide script reports it as currently showing.
        if (null != pause)
        {
            UIShowHidePanelAlphaScale panelShowHideScripts = pause.GetComponent<UIShowHidePanelAlphaScale>();
            if (null != panelShowHideScripts && panelShowHideScripts.NowShowState == UIShowHidePanelAlphaScale.ShowState.Showing)
            {
                PanelRoot.Hide<UIPanel_Level_Pause>();
            }
        }

        // Reports a loss only for a non-Success result while still connected and while the server
        // has not already sent a result.
        if (Level.eResult.Success != this.result)
				if ( Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW != LevelArenaNetReceiver_Swift.UIFlow.Disconnected )
					if (Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.Unknown)
						Swift.Infra.Manager.INSTANCE.Entity.SendLose();

        // The counter grows by one frame's deltaTime per pass, but a pass spans two or three
        // yielded frames, so this lasts longer than 10 seconds of real time before giving up; it
        // also stops on disconnect or a known result.
        waitResponseTime = 0;
        while (true)
        {
            waitResponseTime += Time.deltaTime;
            if (waitResponseTime > 10)
                break;

            yield return new WaitForEndOfFrame();

            if (Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected)
            {
                break;
            }
			yield return new WaitForEndOfFrame();

			if (Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.Unknown)
			{
				yield return new WaitForEndOfFrame();
			}
			else
			{
				break;
			}
        }

		// If the server never answered, the local outcome is reported instead: code 1 for a
		// success, which also saves the league team deck, and code 2 otherwise, each with the
		// whole seconds played.
		if (Level.eResult.Success == this.result && Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.Unknown)
		{
			yield return StartCoroutine(ArenaNetManager.instance.Coroutine_ArenaPvPEnd(1, (int)realPlayingTime));
			HallOfHeroesManager.instance.SaveTeamDeck( RankingManager.eRankingType.PvpLeague );
				
		}
		else if (Level.eResult.Success != this.result && Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.Unknown)
		{
			yield return StartCoroutine(ArenaNetManager.instance.Coroutine_ArenaPvPEnd(2, (int)realPlayingTime));
		}


		// Disconnects only after every report above has been sent or awaited.
		Swift.Infra.Manager.INSTANCE.Entity.Disconnect(false);

		this.state = eState.EndLevel;

        // The finale starts at 0.3x time and eases back to normal speed over the loop below.
        float finaleTime = 2.0f;
        float finaleTimeScale = 0.3f;

        if (eResult.Success == this.result)
        {
            // Win sequence: vibration, stop music, switch the camera view and hide the game UI.
            VibrateFacade.VibrateNotify(2);
            AudioManager.instance.Stop(0);

            // Aim Friend.
            SceneState_Level.instance.mainCameraController.InterpolationView(1);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

            bool isPlaySound = false;
            Time.timeScale = finaleTimeScale;
            foreach (float factor in Loops.LinearFactor(finaleTime, 1.0f))
            {
                if (0.1f < factor && false == isPlaySound) {
                    isPlaySound = true;
                    AudioManager.instance.PlayOneShot(0, "victory", true);
                }

                // With factor 0.5 the scale is 0.3 + 0.7 * 0.5 = 0.65; the victory sound plays
                // once, the first time factor passes 0.1.
                Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;
                yield return new WaitForEndOfFrame();
            }
            // Forces normal speed after the loop, whatever the last factor was.
            Time.timeScale = 1.0f;
            
            // Hero cheer.
            foreach (Avatar avatar in this.partyHeroList)
            {
                // Only heroes still in the party list, that is the living ones, turn to the camera
                // and cheer.
                avatar.LookAt(Camera.main.transform.position);
                avatar.Cheer();
            }


            // Ranking, Hero exp, Gold.
            EndLevel_Info.Clear();

            if (PanelRoot.Contains<UIPanel_SelectChannel>())
                PanelRoot.Hide<UIPanel_SelectChannel>();
            if (PanelRoot.Contains<UIPanel_Chatting>())
                PanelRoot.Hide<UIPanel_Chatting>();

            // Gives the server up to 5 seconds to mark the round as ended; unscaled time keeps
            // this independent of the finale's time scale.
            float round_end_wait_sec = 5.0f;
            while (false == ArenaNetManager.instance.IsPvpRoundEnd)
            {
                if ( 0 >= round_end_wait_sec)
                    break;
                
                round_end_wait_sec -= Time.unscaledDeltaTime;
                yield return new WaitForEndOfFrame();
            }

            // Ranking, Hero exp, Gold.
            if (ArenaNetManager.eMode.ArenaNet == ArenaNetManager.instance.Mode)
            {
                // ArenaNet mode shows honor, guild and service points; any other mode shows league
                // rank points, dimension stones and saves the league team deck.
                UIPanel_Level_Win panelLevelWin = PanelRoot.Show<UIPanel_Level_Win>();
                panelLevelWin.ArenaNet_honorPt_Value = StartLevel_Info.getHonorPoint;
                panelLevelWin.ArenaNet_guildPt_Value = StartLevel_Info.getGuildPoint;
                panelLevelWin.ArenaNet_loyalty_Value = StartLevel_Info.getServicePoint;

                // Damage totals appear only if the time-out damage exchange took place.
                if (true == this.isTotalDamageSend)
                {
                    panelLevelWin.ArenaNet_MyTotal_Damage_Value = ArenaNetManager.instance.MyTotalDamage;
                    panelLevelWin.ArenaNet_EnemyTotal_Damage_Value = ArenaNetManager.instance.EnemyTotalDamage;
                }
            }
            else
            {
                UIPanel_Level_Win panelLevelWin = PanelRoot.Show<UIPanel_Level_Win>();
                panelLevelWin.UpdateArenaNetLeagueRankPoint();
                panelLevelWin.ArenaNetLeague_dimensionPt_Value = StartLevel_Info.getDimensionStone;
                panelLevelWin.ArenaNetLeague_guildPt_Value = StartLevel_Info.getGuildPoint;
                panelLevelWin.ArenaNetLeague_loyalty_Value = StartLevel_Info.getServicePoint;

                if (true == this.isTotalDamageSend)
                {
                    panelLevelWin.ArenaNetLeague_MyTotal_Damage_Value = ArenaNetManager.instance.MyTotalDamage;
                    panelLevelWin.ArenaNetLeague_EnemyTotal_Damage_Value = ArenaNetManager.instance.EnemyTotalDamage;
                }
                HallOfHeroesManager.instance.SaveTeamDeck( RankingManager.eRankingType.PvpLeague );
            }
            // Waits for the player to finish with the win panel before quests are updated and the
            // scene changes.
            while (false == PanelRoot.Get<UIPanel_Level_Win>().isDone)
                yield return new WaitForEndOfFrame();

            // A win and a loss both count as one league attempt toward daily quests.
            QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.pvpleague_try, 1, 0);
            yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

            // Fades out before loading the character select level.
            PanelRoot.Show<UIPanel_Fade>();
            yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

            LevelFacade.LoadLevel("Character_select");
      

        }
        else if (eResult.Fail == this.result)
        {
            // Lose sequence: when the reconnect limit was hit, a confirm message is shown first
            // and the coroutine waits for it to close.
            if ( ArenaNetManager.instance.IsLimitReconnect)
            {
                yield return RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().
                    Coroutine_ShowMessage(LocaleString.Find("Arena.Net.Network.Reconnect.Limit.Msg"), null));
            }

            SceneState_Level.instance.mainCameraController.InterpolationView(1);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

            
            // Ranking, Hero exp, Gold.
            EndLevel_Info.Clear();
            if (PanelRoot.Contains<UIPanel_SelectChannel>())
                PanelRoot.Hide<UIPanel_SelectChannel>();
            if (PanelRoot.Contains<UIPanel_Chatting>())
                PanelRoot.Hide<UIPanel_Chatting>();

            float round_end_wait_sec = 5.0f;
            while (false == ArenaNetManager.instance.IsPvpRoundEnd)
            {
                if (0 >= round_end_wait_sec)
                    break;

                round_end_wait_sec -= Time.unscaledDeltaTime;
                yield return new WaitForEndOfFrame();
            }

            // Ranking, Hero exp, Gold.
            UIPanel_Level_Lose panelLevelLose = PanelRoot.Show<UIPanel_Level_Lose>();

            // The lose panel is also used for a draw, flagged by the server's Draw result.
            panelLevelLose.NotUseWinMessage = true;
            if (Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.Draw)
            { 
                panelLevelLose.IsDraw = true;
            }

            if (ArenaNetManager.eMode.ArenaNet == ArenaNetManager.instance.Mode)
            {
                panelLevelLose.ArenaNet_honorPt_Value = StartLevel_Info.getHonorPoint;
                panelLevelLose.ArenaNet_guildPt_Value = StartLevel_Info.getGuildPoint;
                panelLevelLose.ArenaNet_loyalty_Value = StartLevel_Info.getServicePoint;

                if (true == this.isTotalDamageSend)
                {
                    panelLevelLose.ArenaNet_MyTotal_Damage_Value = ArenaNetManager.instance.MyTotalDamage;
                    panelLevelLose.ArenaNet_EnemyTotal_Damage_Value = ArenaNetManager.instance.EnemyTotalDamage;
                }
            }
            else
            {
                panelLevelLose.ArenaNetLeague_dimensionPt_Value = StartLevel_Info.getDimensionStone;
                panelLevelLose.ArenaNetLeague_guildPt_Value = StartLevel_Info.getGuildPoint;
                panelLevelLose.ArenaNetLeague_loyalty_Value = StartLevel_Info.getServicePoint;

                if (true == this.isTotalDamageSend)
                {
                    panelLevelLose.ArenaNetLeague_MyTotal_Damage_Value = ArenaNetManager.instance.MyTotalDamage;
                    panelLevelLose.ArenaNetLeague_EnemyTotal_Damage_Value = ArenaNetManager.instance.EnemyTotalDamage;
                }
            }
           
            // Unlike the win path, quest progress is flushed before the lose panel is waited on.
            QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.pvpleague_try, 1, 0);
            yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

            while (false == PanelRoot.Get<UIPanel_Level_Lose>().isDone)
                yield return new WaitForEndOfFrame();

			
			// Same exit as the win path: fade out, then load character select.
			PanelRoot.Show<UIPanel_Fade>();
			yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

			LevelFacade.LoadLevel("Character_select");
     
        }

        yield return 0;
    }

    // -------------------------------------------------------------------
    protected void TimeOutFormulaEffects() {
        // Looks up skill record 2001 and returns quietly if it is missing.
        GameKernel.IRecord skillInfoRecord = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", 2001);
        if (null == skillInfoRecord)
            return;

        Record_Skill_Info recordSkillInfo = skillInfoRecord as Record_Skill_Info;

        // Every effect of every action in that skill is applied to every hero in both lists, with
        // each hero as its own target.
        foreach (Action_Info actionInfo in recordSkillInfo.ActionList) {
            foreach (Effect_Info effectInfo in actionInfo.EffectList) {
                foreach (Avatar avatar in this.partyHeroList)
                    avatar.formula.CreateFormula_Effect(effectInfo, 0, avatar);
                foreach (Avatar avatar in this.enemyHeroList)
                    avatar.formula.CreateFormula_Effect(effectInfo, 0, avatar);
            }
        }
    }


    // -------------------------------------------------------------------
    void Update()
    {

    }

    // -------------------------------------------------------------------
    void OnDestroy()
    {
        // The HUD scale is restored first so that it happens even when the network entity is
        // already gone.
        UI_HUD_Facade.Modify_UI_HUD_Scale(1.0f);

		// With no entity there is nothing to clear or shut down.
		if (null == Swift.Infra.Manager.INSTANCE.Entity )
			return;

		// Clears the match's user data before shutting the manager down.
		Swift.Infra.Manager.INSTANCE.Entity.Logic.ClearUserInfos();

        Swift.Infra.Manager.INSTANCE.ShutDown();
    }
    #region helper method
    /// <summary>
    /// Undone in part by OnDestroy, which resets only the HUD scale.
    /// </summary>
    private void Modify_ArenaNet_UI()
    {
        SceneState_Level.instance.mainPanel.levelNoticePanel.goldNoticeText.gameObject.SetActive(false);
        SceneState_Level.instance.mainPanel.levelNoticePanel.honorNoticeText.gameObject.SetActive(false);

		UI_HUD_Facade.Modify_UI_HUD_Scale(0.85f);
    }
    #endregion
}
