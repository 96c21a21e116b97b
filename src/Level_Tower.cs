/*
 * Runs one tower stage as a chain of coroutines. Coroutine_StartLevel places the party's player
 * avatar, waits for the UI and level flags, fires the leader, start and team-deck skills, and then
 * starts Coroutine_UpdateLevel. That loop adds frame time to playtime until the player dies or the
 * current level design reports clear, then sets result and hands off to Coroutine_EndLevel. On
 * success the end sequence reports the round to the server, updates quests, requests the reward,
 * and uses rewardResult to choose between the reward panel and a fade back to character select. On
 * failure a resurrection panel either reports the failed round and leaves, or restarts the update
 * loop. The static StartLevel_Info and EndLevel_Info objects carry values between these steps and
 * the server responses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

class Level_Tower : Level
{	
	/// <summary>
	/// Spawn position and facing for the player avatar. It is required: if it is null the start
	/// coroutine only logs a warning and stops, so no avatar is created and the update loop never
	/// starts.
	/// </summary>
	public Transform startPoint;
    /// <summary>
    /// Outcome of the reward request, read by Coroutine_EndLevel after that request finishes. 2
    /// sends the player back to character select, and Coroutine_RequestRoundReward sets it again at
    /// the start of every request. 0 is set only after a successful reward response and opens the
    /// reward panel. Any other value does neither.
    /// </summary>
    private int rewardResult = 2;
	
	#region Methods
	/// <summary>
	/// Sets state and type first, so the rest of the level sees the run as starting before any
	/// early exit can happen.
	/// </summary>
	protected override IEnumerator Coroutine_StartLevel()
	{
		state = eState.StartLevel;
		type = eType.Tower;
		
		playtime = 0;
        // Clears the gains from any earlier run, so the notice coroutine only reports points that
        // this run's server response sets.
        StartLevel_Info.getGuildPoint = 0;
        StartLevel_Info.getServicePoint = 0;
				
		if( null == startPoint )
		{
			Debug.LogWarning("startPoint is null!!!");
			yield break;
		}
		
		// A missing or empty leader slot ends the coroutine silently. State stays StartLevel and
		// no avatar or update loop is created.
		Slot_Play_Hero_Info slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if( slot == null )
		{
			yield break;
		}
		if( slot.isEmpty )
		{
			yield break;
		}


		// Copies the party's hero infos into a list so they can be handed to CreatePlayer as one
		// array.
		List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
		foreach( Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos )
		{
			listPlayHeroInfo.Add( playHeroInfo );
		}
		
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1);
		
		// The avatar is parented under the level object root and then moved onto startPoint. Later
		// steps read AvatarManager.instance.avatarPlayer, so this call must come before them.
		AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");
		AvatarManager.instance.avatarPlayer.transform.position = startPoint.position;
		AvatarManager.instance.avatarPlayer.transform.rotation = startPoint.rotation;
		
		// The camera follows the new avatar in the user's chosen camera mode, with a skybox and a
		// black background colour.
		SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
		SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
		Camera.main.clearFlags = CameraClearFlags.Skybox;
		Camera.main.backgroundColor = Color.black;
		
		SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;
		
		// Polls once per frame until both the player panel has started and the scene reports the
		// level as started. Skills and spawning are held back until then.
		while(!(SceneState_Level.instance.mainPanel.playerPanel.isStarted && SceneState_Level.instance.isLevelStart))
		{
			yield return new WaitForEndOfFrame();
		}
				
		if(GameOption.enableAutoGame)
		{	
			PanelRoot.Show<UIPanel_Message_AutoBattle>().ShowLocaleString("Common.AutoBattleStart.Msg");
		}
				
		// The leader skill is cast first. The loop then waits, one frame at a time, while the
		// avatar's current state name is "Skill", so the following skills do not overlap it.
		AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
		while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
		{
			yield return new WaitForEndOfFrame();
		}
		
		
		// Converts the SecureInt start-skill ids to plain ints for CreateSpawnSkillEffect.
		List<int> listStartSkill = new List<int>();
		foreach( SecureInt index in StartLevel_Info.startSkillList)
		{
			listStartSkill.Add((int)index);
		}
		AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);
		
		
		//날개, 오라, 칭호, 성물 스킬 발동.
		if( AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null )
		{	
			// Each team-deck skill is cast on the player itself and waited out in the same way
			// before the next one. They therefore run one after another, in list order.
			foreach( SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills )
			{    
				AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
				while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
				{
					yield return new WaitForEndOfFrame();
				}
			}
		}

		// Level design content begins only after all opening skills have finished.
		levelDesignManager.StartLevel(SceneState_Level.instance.stageInfo.LevelDesignName);
		
		StageManager.Stage stageInfo = StageManager.instance.FindStage((int)SceneState_Level.instance.stageInfo.Index);
		// When this stage is already marked clear, every avatar spawner in the current design gets
		// spawn skill 3000. The `true` argument also includes inactive spawners.
		if( stageInfo.isClear )
		{
			LevelObject_AvatarSpawner[] spawnerList = Level.instance.levelDesignManager.currentLevelDesign.GetComponentsInChildren<LevelObject_AvatarSpawner>(true);
			
			for(int i=0; i<spawnerList.Length; ++i)
			{
				spawnerList[i].AddSpawnSkill(3000); // 3000: 깡패 녀석
			}
		}
		
		// Unity runs a started coroutine up to its first yield at once, so Coroutine_UpdateLevel
		// has already set state to InLevel when the check below runs.
		StartCoroutine(Coroutine_UpdateLevel());
		
		if (Level.instance != null)
        {
            if (Level.instance.state == eState.InLevel || Level.instance.state == eState.EndLevel)
            {
                if (AvatarManager.instance.avatarPlayer != null)
                {
                    //최소체력 저장
                    var statusEnumerator = AvatarManager.instance.avatarPlayer.formula.statusEnumerator;
                    while (statusEnumerator.MoveNext())
                    {
                        var status = statusEnumerator.Current.Value;

                        // For each hero status that has an additional option entry keyed by
                        // char_no, the hero's hp at this moment is stored as RecordedMinHP.
                        EndLevel_Info.AdditionalHeroOptionValue optionValue = EndLevel_Info.GetAdditionalHeroOptionValue(status.playHeroInfo.char_no);
                        if (optionValue != null)
                        {
                            optionValue.RecordedMinHP = status.hp;
                        }
                    }
                }
            }
        }

        // Sends the start-of-run hero option call with flags (true, false). Both end paths send
        // the same call with (false, true).
        StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "T", StartLevel_Info.game_start_time, true, false));
	}

    /// <summary>
    /// Shows slide messages for a nonzero guild point gain and a nonzero service point gain, each
    /// followed by a 0.3 second wait. After that it shows a quest notice if the completed-quest
    /// count has risen above the count saved before the run.
    /// </summary>
    IEnumerator Coroutine_ShowNoticeMessage()
    {
        if (StartLevel_Info.getGuildPoint != 0)
        {
            PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>().ShowMessage(StartLevel_Info.getGuildPoint);
            yield return new WaitForSeconds(0.3f);
        }
        if (StartLevel_Info.getServicePoint != 0)
        {
            PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>().ShowMessage(StartLevel_Info.getServicePoint);
            yield return new WaitForSeconds(0.3f);
        }

        if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
        {
            PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK");
        }

        yield break;
    }
	
	/// <summary>
	/// Entered from Coroutine_UpdateLevel once result is set. A result other than Success or Fail
	/// leaves this coroutine with only the state changed.
	/// </summary>
	protected override IEnumerator Coroutine_EndLevel()
	{
		state = eState.EndLevel;
		
		// The finale ramps time from 0.3 speed back to full speed over finaleTime. A failed run
		// waits waitGoLobbyTime before showing the resurrection panel.
		float finaleTime = 1f;
		float finaleTimeScale = 0.3f;
		float waitGoLobbyTime = 1f;
		
		if( result == eResult.Success )
		{
			// Marks the recorded stage as cleared in the locally held stage data when it is found.
			// A null lookup is skipped.
			StageManager.Stage stage = StageManager.instance.FinedStageAllGroup((int)StartLevel_Info.recordStageInfo.Index);
			if( null != stage )	
			{
				stage.isClear = true;
			}
			
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0);

			AudioManager.instance.Stop(AudioManager.eSource.BGM);
			SceneState_Level.instance.mainCameraController.InterpolationView(2);
			bool isPlaySound = false;

			Time.timeScale = finaleTimeScale;
			// Time scale follows 0.3 + 0.7 * factor; for example, a factor of 0.5 gives 0.65. The
			// victory BGM starts only once, on the first factor above 0.1. After the loop the
			// scale is forced to exactly 1.0.
			foreach( float factor in Loops.LinearFactor(finaleTime, 1) )
			{
				if(factor>0.1f && isPlaySound == false)
				{
					isPlaySound = true;
					AudioManager.instance.PlayOneShot(AudioManager.eSource.BGM, "victory", true);
				}
				
				Time.timeScale = finaleTimeScale+(1-finaleTimeScale)*factor;
				yield return new WaitForEndOfFrame();
			}
			Time.timeScale = 1.0f;

			AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
			AvatarManager.instance.avatarPlayer.Cheer();
			// Random.Range with ints excludes its upper bound, so iRandom is 1 or 2. This gives a
			// key such as "HeroComment.Player.MissionSuccess2." followed by the hero's Sex value.
			int iRandom = (Random.Range(0,2)+1);
			AudioManager.instance.Play(AudioManager.eSource.UI, "HeroComment.Player.MissionSuccess"+iRandom.ToString()+"."+AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);
			
			// The channel and chat panels are hidden only if they are present, before the clear
			// panel opens. The clear panel is then waited on until isDone.
			if(PanelRoot.Contains<UIPanel_SelectChannel>())
	            PanelRoot.Hide<UIPanel_SelectChannel>();
	        if(PanelRoot.Contains<UIPanel_Chatting>())
	            PanelRoot.Hide<UIPanel_Chatting>();

            PanelRoot.Show<UIPanel_Level_Clear>();
            while(PanelRoot.Get<UIPanel_Level_Clear>().isDone == false)
            {
                yield return new WaitForEndOfFrame();
            }
            PanelRoot.Hide<UIPanel_Level_Clear>();

			// The avatar's gold is truncated to int and stored before the round-end report.
			EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
            // These three steps run strictly in order. The reward request resets rewardResult, so
            // the branch below must read it only after that request completes. A server error in
            // the round-end report does not stop the later steps.
            yield return StartCoroutine(Coroutine_RoundEndClear());

            yield return StartCoroutine(Coroutine_QuestUpdate(result));
            yield return StartCoroutine(Coroutine_RequestRoundReward());
            
				StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "T", StartLevel_Info.game_start_time, false, true));

            // 0 means the reward arrived: the avatar cheers, the reward panel opens with
            // RewardExit as its exit callback, and notices are shown. 2 fades out and loads
            // character select directly.
            if (rewardResult == 0)
            {
                AvatarManager.instance.avatarPlayer.Cheer();
                PanelRoot.Show<UIPanel_TowerReward>()._onExitcallBack = RewardExit;
                StartCoroutine(Coroutine_ShowNoticeMessage());
            }
            else if (rewardResult == 2)
            {
                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                LevelFacade.LoadLevel("Character_select");
            }
		}
		else if( result == eResult.Fail )
		{
			// Same 1-or-2 random comment choice as on success, using the MissionFail keys.
			int iRandom = (Random.Range(0,2)+1);
			AudioManager.instance.Play(AudioManager.eSource.UI, "HeroComment.Player.MissionFail"+iRandom.ToString()+"."+AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);
			SceneState_Level.instance.mainCameraController.InterpolationView(1);
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0);
			
			// 오토배틀 중지
			if(GameOption.enableAutoGame)
			{
				GameOption.enableAutoGame = false;
				PanelRoot.Hide<UIPanel_Message_AutoBattle>();
				StartLevel_Info.getTowerAutoIndex = 0;
			}
			
			
			
			yield return new WaitForSeconds(waitGoLobbyTime);
			
			if(PanelRoot.Contains<UIPanel_SelectChannel>())
	            PanelRoot.Hide<UIPanel_SelectChannel>();
	        if(PanelRoot.Contains<UIPanel_Chatting>())
	            PanelRoot.Hide<UIPanel_Chatting>();

            PanelRoot.Show<UIPanel_Level_Resurrection>();
            while(PanelRoot.Get<UIPanel_Level_Resurrection>().isDone == false)
            {
                yield return new WaitForEndOfFrame();
            }

            // The cancel result sends the failed run to the server and returns to character
            // select. Any other choice restores the view and UI and restarts the update loop on
            // the same level.
            if (PanelRoot.Get<UIPanel_Level_Resurrection>().result == UIPanel_Level_Resurrection.eResult.cancel)
            {
                // In the cancel branch, gold is stored before the failure report and again after
                // the fail panel closes. The value last stored is the one read at that point.
                EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
                yield return StartCoroutine(Coroutine_RoundEndFail());
                yield return StartCoroutine(Coroutine_QuestUpdate(result));
                StartCoroutine(Coroutine_ShowNoticeMessage());

                PanelRoot.Show<UIPanel_Level_Fail>().ShowButtonClose();
                while (PanelRoot.Get<UIPanel_Level_Fail>().isDone == false)
                {
                    yield return new WaitForEndOfFrame();
                }

                EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

				StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "T", StartLevel_Info.game_start_time, false, true));

                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                LevelFacade.LoadLevel("Character_select");
            }
            else
            {
                SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);
                SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1);
                // Restarting the loop puts state back to InLevel and keeps the existing playtime.
                // The avatar must no longer report isDead, or the loop ends again on its first
                // frame.
                StartCoroutine(Coroutine_UpdateLevel());
            }
		}
	}

    /// <summary>
    /// Success and Fail add the same tower_try progress, {1, 0}, to both daily and Aphrodite quests
    /// and then wait for the flush. Any other result records nothing.
    /// </summary>
    IEnumerator Coroutine_QuestUpdate(eResult game_result)
    {
        if (game_result == eResult.Success)
        {
            int[] arg = new int[] { 1, 0 };
            QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.tower_try, arg);
            QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.tower_try, arg);
            yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
        }
        else if (game_result == eResult.Fail)
        {
            int[] arg = new int[] { 1, 0 };
            QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.tower_try, arg);
            QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.tower_try, arg);
            yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
        }
    }

    /// <summary>
    /// Resets moveStageIndex to 0 before loading character select, after a 0.3 second fade.
    /// </summary>
    IEnumerator Coroutine_GoCharacter_Select()
    {
        PanelRoot.Show<UIPanel_Fade>();
        yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.3f));
        StartLevel_Info.moveStageIndex = 0;
        LevelFacade.LoadLevel("Character_select");  
    }

    /// <summary>
    /// Exit callback of UIPanel_TowerReward, set in the success branch when rewardResult is 0.
    /// </summary>
    void RewardExit()
    {
        StartCoroutine(Coroutine_GoCharacter_Select());  
    }

	
	/// <summary>
	/// The death check comes before the clear check. If both hold in the same frame, the result is
	/// Fail.
	/// </summary>
	protected override IEnumerator Coroutine_UpdateLevel()
	{
		state = eState.InLevel;
		
		while(true)
		{
			// Time.deltaTime already reflects Time.timeScale, so playtime counts scaled game time.
			// This is the value later reported as i_play_real_sec.
			playtime+=Time.deltaTime;
			
			if(AvatarManager.instance.avatarPlayer.formula.isDead)
			{				
				result = eResult.Fail;
				break;	
			}
			
			
			if( null != levelDesignManager.currentLevelDesign && levelDesignManager.currentLevelDesign.isClear )
			{
				result = eResult.Success;
				// All remaining enemies are killed as soon as the design reports clear, before the
				// end sequence starts.
				AvatarManager.instance.KillEnemyAll();
				break;	
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		StartCoroutine(Coroutine_EndLevel());
	}
	#endregion
	
	#region Network
	/// <summary>
	/// Reports a cleared round. The platform service is refreshed before the hash is taken from
	/// CryptoFacade.XcSeed, and the header value is set on the service before the encrypted call.
	/// </summary>
	public IEnumerator Coroutine_RoundEndClear()
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        i_game_tower_round_end input = new i_game_tower_round_end();
        input.i_game_no = StartLevel_Info.gameNo;
        // 1 marks the round as cleared. Coroutine_RoundEndFail sends the same request with 0.
        input.i_cleared_stage = 1;
        input.i_user_no = Player_Info.instance.User_no;
        input.xhash = hash;
        // The auto-battle and auto-skill options are sent as 1 or 0.
        input.i_auto_battle_cnt = GameOption.autoBattle == true ? (sbyte)1 : (sbyte)0;
        input.i_auto_skill_cnt = GameOption.autoSkill == true ? (sbyte)1 : (sbyte)0;
        // The cast truncates the time, so 83.9 seconds of playtime is sent as 83.
        input.i_play_real_sec = (int)playtime;

        CoroutineExention.Coroutine<o_game_tower_round_end> call = CryptoFacade.EncryptCallServiceEx<o_game_tower_round_end, i_game_tower_round_end, Game>(
                webFacade,
                webFacade.Service.P_GAME_TOWER_ROUND_END,
                webFacade.Service.BeginSP_CALL_RAW_GAME,
                webFacade.Service.EndSP_CALL_RAW_GAME,
                input);
        yield return call.coroutine;
        o_game_tower_round_end output = call.Value;

        // Any nonzero result shows a message or goes to the shared web-service error handler, then
        // exits without touching guild data. The caller still goes on to its next step.
        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                case 220130002:
                    // o_User_infoNotFound
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.nouserInfo"));
                    break;
                case 220130003:
                    // o_DiffGameInfo                    
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.DiffGameInfo"));
                    break;
                case 220130004:
                    // o_WatiStartGame
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.waitStarGame"));
                    break;
                case 220130005:
                    // o_NotEqualLvInfo
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.NotEqualLvInfo"));
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService<o_game_tower_round_end>(output);
                    break;
            }
            yield break;
        }
        else if (output.o_is_changed_score == 1)
        {
            if (GuildManager.instance.MyGuildInfo != null)
            {
                GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;

                GuildUserinfo info = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
                if (info != null)
                {
                    // Gains are differences between server values. Service points are taken
                    // against the cached loyalty before it is overwritten below, so this order
                    // matters: cached 40 and returned 55 give 15. If the player is not found in
                    // the guild list, only the guild total is updated.
                    StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                    StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - info.loyalty);

                    info.score = output.o_cur_score;
                    info.loyalty = output.o_cur_loyalty;
                }
            }
        }
    }

    /// <summary>
    /// Reports a failed round. It is identical to Coroutine_RoundEndClear except that
    /// i_cleared_stage is 0, and it has the same error handling and guild point bookkeeping.
    /// </summary>
    public IEnumerator Coroutine_RoundEndFail()
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        i_game_tower_round_end input = new i_game_tower_round_end();
        input.i_game_no = StartLevel_Info.gameNo;
        input.i_cleared_stage = 0;
        input.i_user_no = Player_Info.instance.User_no;
        input.xhash = hash;
        input.i_auto_battle_cnt = GameOption.autoBattle == true ? (sbyte)1 : (sbyte)0;
        input.i_auto_skill_cnt = GameOption.autoSkill == true ? (sbyte)1 : (sbyte)0;
        input.i_play_real_sec = (int)playtime;

        CoroutineExention.Coroutine<o_game_tower_round_end> call = CryptoFacade.EncryptCallServiceEx<o_game_tower_round_end, i_game_tower_round_end, Game>(
                webFacade,
                webFacade.Service.P_GAME_TOWER_ROUND_END,
                webFacade.Service.BeginSP_CALL_RAW_GAME,
                webFacade.Service.EndSP_CALL_RAW_GAME,
                input);
        yield return call.coroutine;
        o_game_tower_round_end output = call.Value;

        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                case 220130002:
                    // o_User_infoNotFound
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.nouserInfo"));
                    break;
                case 220130003:
                    // o_DiffGameInfo                    
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.DiffGameInfo"));
                    break;
                case 220130004:
                    // o_WatiStartGame
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.waitStarGame"));
                    break;
                case 220130005:
                    // o_NotEqualLvInfo
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.NotEqualLvInfo"));
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService<o_game_tower_round_end>(output);
                    break;
            }
            yield break;
        }
        else if (output.o_is_changed_score == 1)
        {
            if (GuildManager.instance.MyGuildInfo != null)
            {
                GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;

                GuildUserinfo info = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
                if (info != null)
                {
                    StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                    StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - info.loyalty);

                    info.score = output.o_cur_score;
                    info.loyalty = output.o_cur_loyalty;
                }
            }
        }
    }
    
    void exitNow()
    {
        StartCoroutine(Coroutine_exitNow());
    }

    /// <summary>
    /// Fades out over 0.2 seconds and then loads character select.
    /// </summary>
    public IEnumerator Coroutine_exitNow()
    {
        PanelRoot.Show<UIPanel_Fade>();
        yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
        LevelFacade.LoadLevel("Character_select");
    }

    /// <summary>
    /// Asks the server for this round's reward and applies it to the player's local state.
    /// rewardResult becomes 0 only if the whole method runs to its end; an error response leaves it
    /// at 2.
    /// </summary>
    public IEnumerator Coroutine_RequestRoundReward()
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
        rewardResult = 2;
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        i_game_round_reward_v19  input = new i_game_round_reward_v19();
        input.i_mission_index= (int)StartLevel_Info.recordStageInfo.Index;
        input.i_game_no = StartLevel_Info.gameNo;
        input.i_user_no = Player_Info.instance.User_no;
        input.xhash = hash;

        CoroutineExention.Coroutine<o_game_round_reward_v19> call = CryptoFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v19, Game>(
                                    webFacade,
                                    webFacade.Service.P_GAME_TOWER_ROUND_REWARD,
                                    webFacade.Service.BeginSP_CALL_RAW_GAME,
                                    webFacade.Service.EndSP_CALL_RAW_GAME,
                                    input);
        yield return call.coroutine;
        o_game_round_reward_v19 output = call.Value;

        if (output.o_result != 0)
        {
            rewardResult = 2;
            switch (output.o_result)
            {
                default:
                    yield return RootScript.HandleLogicErrorWebService<o_game_round_reward_v19>(output);
                    break;
            }
            yield break;
        }

        // Marks the stage clear in the world map data, looked up by 91 and the recorded stage
        // index, when a match exists.
        StageManager.Stage stageInfo = WorldMapManager.instance.FindStageInfoClearInfo(91,(int)StartLevel_Info.recordStageInfo.Index);
        if (null != stageInfo)
        {
            stageInfo.isClear = true;
        }

        // Only the first rewarded entry decides which local balance is refreshed. The balances are
        // set to the server's current totals in o_db, not increased by the reward amount.
        UserResult rewardInfo = output.o_mission_reward.rewarded_list[0];

        // DB 갱신
        if (rewardInfo.type == 1) //CurreCodeType.money
        {
            Player_Info.instance.Gold = output.o_db.o_cur_money;
        }
        else if (rewardInfo.type == 4) //CurreCodeType.gemstone    
        {
            Player_Info.instance.Gem = (uint)output.o_db.o_cur_gemstone;
        }
        else if (rewardInfo.type == 5) //CurreCodeType.honor_point    
        {
            Player_Info.instance.Honor_point = output.o_db.o_cur_honor_point;
        }
        else if (rewardInfo.type == 2)
        {
            // A hero reward is created locally only if its index exists in Table_Hero_Info. The
            // new hero starts at level 1 with the char_no the server assigned.
            Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", rewardInfo.value) as Record_Hero_Info;
            if (null != recordHeroInfo)
            {
                CreateHeroDesc heroDesc = new CreateHeroDesc();
                heroDesc.Clear();
                heroDesc.char_no = output.o_db.o_char_no;
                heroDesc.char_index = rewardInfo.value;
                heroDesc.char_level = 1;

                HeroInfo newHero = Player_Info.instance.CreateHeroInfo(heroDesc);
                if (newHero == null)
                {
                    // A null result from CreateHeroInfo shows an error message. The rest of the
                    // reward handling still runs.
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.client.HeroReward");
                }
                else
                {
                    newHero.new_hero = true;
                    // The new hero is flagged as new and gets the current event buff skill,
                    // extension status and shop stat-up buff. Its illustration update is then
                    // awaited.
                    newHero.event_skill = (SecureInt)Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);
                    newHero.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
                    newHero.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);

                    int[] heroIndex = new int[1];
                    heroIndex[0] = heroDesc.char_index;
                    yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
                }
            }
        }
        else if (rewardInfo.type == 3)
        {
            RuneInfo newRune = Player_Info.instance.InsertRuneList(rewardInfo.value, output.o_db.o_cur_rune_count);
            if (newRune != null)
            {
                newRune.newRune = true;
            }
        }
        else if (rewardInfo.type == 11)
        {
            // value_b picks which essence total is refreshed, from 1 to 4. Other values change
            // nothing.
            switch (rewardInfo.value_b)
            {
                case 1 :
                    Player_Info.instance.IceEssence = output.o_db.o_cur_elem_ice_point;
                    break;
                case 2 :
                    Player_Info.instance.ElectricEssence = output.o_db.o_cur_elem_electric_point;
                    break;
                case 3 :
                    Player_Info.instance.EarthEssence = output.o_db.o_cur_elem_earth_point;
                    break;
                case 4 :
                    Player_Info.instance.FireEssence = output.o_db.o_cur_elem_fire_point;
                    break;
            }
        }
        else if (rewardInfo.type == 12) //CurreCodeType.Karma    
        {
            Player_Info.instance.Karma = output.o_db.o_cur_karma;
        }
        else if (rewardInfo.type == 13) //CurreCodeType.SoulStamp
        {
            Player_Info.instance.CrushStamp = output.o_db.o_cur_soul_stamp;
        }
        else if (rewardInfo.type == 14) //CurreCodeType.SoulStone
        {
            Player_Info.instance.SoulStone = (uint)output.o_db.o_cur_soul_stone;
        }
        
        // 보상 리스트 갱신
        Reward_Info.instance.Reset();

        int iSumGold = 0;
        foreach (UserResult userResult in output.o_mission_reward.rewarded_list)
        {
            Candidate_RewardItem reward = new Candidate_RewardItem();
            reward.index = userResult.index;
            reward.type = (Candidate_RewardItem.eRewardType)userResult.type;
            reward.value = userResult.value;
            reward.value_b = userResult.value_b;

            Reward_Info.instance.InsertRewardItemList((int)userResult.index, reward);

            switch (reward.type)
            {
                // Gold entries are summed and the total is reported once after the loop, for
                // example 100 + 50 gives GetGold_QuestUpdate(150). Each Hero entry triggers its
                // own hero quest update.
                case Candidate_RewardItem.eRewardType.Gold:
                    iSumGold += reward.value;
                    break;
                case Candidate_RewardItem.eRewardType.Hero:
                    QuestManager.instance.GetHero_QuestUpdate();
                    break;
                default:
                    break;
            }
        }
        QuestManager.instance.GetGold_QuestUpdate(iSumGold);
		
		rewardResult = 0;
    }
	#endregion
}
