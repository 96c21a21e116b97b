/*
 * Runs one under-dungeon stage as a chain of coroutines. Coroutine_StartLevel spawns the player
 * avatar at startPoint, waits for the UI and the level to start, casts the leader, start and team
 * deck skills, then starts the level design and Coroutine_UpdateLevel. The update loop adds up
 * play time each frame until the player dies or the current level design reports clear, then
 * starts Coroutine_EndLevel. The end coroutine plays the finale, reports the outcome through
 * Coroutine_P_CASTLE_DUNGEON_END, requests the round reward on success and loads character select,
 * or restarts the update loop after a resurrection. The server result comes back through the
 * errorCode field, and point gains reach the notice coroutine through static StartLevel_Info
 * values.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using GameKernel;

public class Level_UnderDungeon : Level {

    /// <summary>
    /// Assigned in the Unity inspector and exposed read-only as BossCutScene.
    /// </summary>
    [SerializeField]
    private AvatarSpawnCutScene 	avatarSpawnCutScene;
    public AvatarSpawnCutScene 		BossCutScene { get { return avatarSpawnCutScene; } }

    /// <summary>
    /// Set in the inspector and empty by default; this class only exposes it through
    /// BossCutSceneSkyBoxMaterialName.
    /// </summary>
    [SerializeField]
    private string bossCutSceneSkyBoxMaterialName = string.Empty;
    public string BossCutSceneSkyBoxMaterialName
    {
        get { return bossCutSceneSkyBoxMaterialName; }
    }

	/// <summary>
	/// 20160708 추가. 카운트 다운 되서 죽은건지, 그냥 내가 죽은건지
	/// 타임아웃, 또는 다이아로 다시 시도 고를때 이탈을 체크하기 위한 변수.
	/// </summary>
	protected	bool		timeOutFail		= false;

    /// <summary>
    /// Seconds of play added up by Coroutine_UpdateLevel. It is reset only in Coroutine_StartLevel,
    /// so after a resurrection the time before and after the revive adds up. It is sent to the
    /// server truncated to whole seconds.
    /// </summary>
    public float 			realPlayingTime { get; protected set; }
	/// <summary>
	/// Spawn transform for the player avatar; when it is null, Coroutine_StartLevel logs a warning
	/// and stops before any avatar is created, so the level never starts.
	/// </summary>
	public UnityEngine.Transform startPoint;

	/// <summary>
	/// Result code of the last dungeon-end request. Coroutine_P_CASTLE_DUNGEON_END zeroes it on
	/// entry and then sets it from the response, and Coroutine_EndLevel reads it right after
	/// yielding on that coroutine to decide whether to abort to character select.
	/// </summary>
	private int errorCode;
    /// <summary>
    /// Resets the per-run counters, builds the player avatar from every hero in the party, places
    /// it and points the camera at it. A missing start point, a null leader slot or an empty leader
    /// slot ends the coroutine early, with nothing spawned.
    /// </summary>
    protected override IEnumerator Coroutine_StartLevel ()
    {
        state 						= eState.StartLevel;

		type						= eType.Siege_Dungeon;

        realPlayingTime 			= 0;

		// Cleared here because the end response sets them only when the player has a guild member
		// record; otherwise Coroutine_ShowNoticeMessage would show values left over from an
		// earlier run.
		StartLevel_Info.getGuildPoint	 		= 0;
		StartLevel_Info.getServicePoint 		= 0;
        
        if (startPoint == null) {
			Debug.LogWarning("startPoint is null!!!");
            yield break;
        }

        Slot_Play_Hero_Info Leader = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
        if (null == Leader)
            yield break;

        if(Leader.isEmpty)
            yield break;
        
        // Avatar Making
        List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();

		// Party heroes are copied into a list so they can be passed to CreatePlayer as an array.
		foreach(Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
		{
			listPlayHeroInfo.Add(playHeroInfo);
		}

		SceneState_Level.instance.mainPanel.SetAlpha_GameUI (1.0f);
		// The avatar is parented under the level object root and loaded from the player unit
		// prefab path; every later step goes through AvatarManager.instance.avatarPlayer, so it
		// relies on this call to set it.
		AvatarManager.instance.CreatePlayer (listPlayHeroInfo.ToArray (), new AvatarController_Player (), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");

        AvatarManager.instance.avatarPlayer.transform.position 	= startPoint.position;
        AvatarManager.instance.avatarPlayer.transform.rotation 	= startPoint.rotation;
        SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
        SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
        AvatarManager.instance.avatarPlayer.ShowPlayerMark (true);
        Camera.main.clearFlags 											= CameraClearFlags.SolidColor;
		SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text 	= SceneState_Level.instance.stageInfo.Name;

        // Polls once per frame until both the player panel and the scene report started, so no
        // skill is cast before the level is live.
        while (SceneState_Level.instance.mainPanel.playerPanel.isStarted == false || SceneState_Level.instance.isLevelStart == false) {
            yield return new WaitForEndOfFrame();
        }
        // Auto Game mode
        if (GameOption.enableAutoGame) {
            PanelRoot.Show<UIPanel_Message_AutoBattle>().ShowLocaleString("Common.AutoBattleStart.Msg");
        }
            
        // Leader Skill cast.
        AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
        
        // Waits while the avatar's state, compared by its string form, is "Skill", so the leader
        // skill finishes before the start and deck skills begin.
        while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill") {
            yield return new WaitForEndOfFrame();
        }

        // The foreach loop converts each SecureInt in startSkillList to int before the list is
        // handed to CreateSpawnSkillEffect.
        List<int> listStartSkill = new List<int>();
        foreach (int skillIndex in StartLevel_Info.startSkillList) {
            listStartSkill.Add(skillIndex);
        }

        AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);


		// Each team deck skill is cast on the player itself, one at a time; each cast starts only
		// after the previous one has left the Skill state.
		if(AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null)
		{
			foreach (SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills) {
				AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
				while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill") {
					yield return new WaitForEndOfFrame();
				}
			}
		}

        // Starting the level design is what later lets Coroutine_UpdateLevel see a clear through
        // levelDesignManager.currentLevelDesign.
        levelDesignManager.StartLevel(SceneState_Level.instance.stageInfo.LevelDesignName);
        
        // Not awaited: the update loop runs on its own while this coroutine goes on to the hero
        // option call.
        StartCoroutine(Coroutine_UpdateLevel());

		// Called with the flags true, false at the start of the run; the end paths call it with
		// false, true.
		StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue (StartLevel_Info.gameNo, "D", StartLevel_Info.game_start_time, true, false));
    }
    
    /// <summary>
    /// On success: slow-motion finale, clear panel, end report with result 1, round reward, then
    /// the reward panel. On failure: either the run ends with result 0 (timeout, auto mode or a
    /// cancelled resurrection), or an accepted resurrection restores camera and UI and restarts the
    /// update loop.
    /// </summary>
    protected override IEnumerator Coroutine_EndLevel ()
    {

        state					= eState.EndLevel;

        // The time scale starts at finaleTimeScale and ramps back to 1 over finaleTime;
        // waitGoLobbyTime is the pause on the fail path before any panel appears.
        float finaleTime		= 1;
        float finaleTimeScale	= 0.3f;
        float waitGoLobbyTime	= 1;

		if(result == eResult.Success)
		{
			// Marks the stage cleared locally; when FinedStageAllGroup returns null, nothing is
			// marked.
			int iStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
			StageManager.Stage stage	= StageManager.instance.FinedStageAllGroup(iStageIndex);
			if(stage != null)
				stage.isClear = true;

			SceneState_Level.instance.mainPanel.SetAlpha_GameUI (0);
			AudioManager.instance.Stop(0);

			SceneState_Level.instance.mainCameraController.InterpolationView(2);
			bool isPlaySound								= false;
			Time.timeScale									= finaleTimeScale;
			foreach(float factor in Loops.LinearFactor(finaleTime, 1.0f))
			{
				// The victory voice plays once, on the first frame whose factor is above 0.1.
				if(factor > 0.1f && false == isPlaySound)
				{
					isPlaySound								= true;
					AudioManager.instance.PlayOneShot(AudioManager.eCategory.VOICE, "victory", true);
				}

				// Linear ramp of the time scale: for a factor of 0.5 the scale is 0.3 + 0.7 × 0.5
				// = 0.65.
				Time.timeScale								= finaleTimeScale + (1 - finaleTimeScale) * factor;
				yield							return new WaitForEndOfFrame();
			}
			// Set back to exactly 1 so the game does not stay slowed, whatever the last factor
			// was.
			Time.timeScale									= 1;

			AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
			AvatarManager.instance.avatarPlayer.Cheer();

			// Integer Random.Range excludes the upper bound, so this yields 0 or 1 and iRandom is
			// 1 or 2. It picks one of two voice clips, which are also keyed by the hero's Sex
			// value.
			int iRandom										= UnityEngine.Random.Range(0, 2) + 1;
			AudioManager.instance.Play(AudioManager.eCategory.HERO, "HeroComment.Player." + "MissionSuccess" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);
			
			// Channel and chat panels are hidden only if they are present, before the clear panel
			// is shown.
			if(PanelRoot.Contains<UIPanel_SelectChannel>())
				PanelRoot.Hide<UIPanel_SelectChannel>();
			if(PanelRoot.Contains<UIPanel_Chatting>())
				PanelRoot.Hide<UIPanel_Chatting>();
			
			PanelRoot.Show<UIPanel_Level_Clear>();
			// Blocks until the clear panel reports isDone, then hides it.
			while(PanelRoot.Get<UIPanel_Level_Clear>().isDone == false)
				yield return new WaitForEndOfFrame();
			PanelRoot.Hide<UIPanel_Level_Clear>();

			EndLevel_Info.takeGold							= (int)AvatarManager.instance.avatarPlayer.formula.gold;

			// In auto game mode, the stage to move to next is set to the current stage's index.
			if(GameOption.enableAutoGame)
				StartLevel_Info.moveStageIndex				= (int)StartLevel_Info.recordStageInfo.Index;

			// Reports a clear (1) and waits for the response. A nonzero errorCode fades out,
			// clears the guild siege and under-dungeon flags and loads character select, so no
			// reward is requested.
			yield return StartCoroutine(Coroutine_P_CASTLE_DUNGEON_END((int)1));
			if(errorCode != 0)
			{
				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
				
				StartLevel_Info.guildSiegeBattleMode	= false;
				StartLevel_Info.guildUnderDungeonOpen	= false;
				LevelFacade.LoadLevel("Character_select");
				yield break;
			}

			// 보상
			yield return StartCoroutine(Coroutine_RequestRoundReward());
			StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue (StartLevel_Info.gameNo, "D", StartLevel_Info.game_start_time, false, true));
			StoryManager.instance.StageClear				= true;

			if(result == eResult.Success)
			{
				PanelRoot.Show<UIPanel_Level_Reward>();
				// The reward panel's exit callback is RewardExit, which leads to character select;
				// the notice messages run alongside the panel.
				PanelRoot.Get<UIPanel_Level_Reward>()._onExitcallBack	= RewardExit;
				StartCoroutine(Coroutine_ShowNoticeMessage());
			}
			else if(result == eResult.Fail)
			{
				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
				LevelFacade.LoadLevel("Character_select");
			}

		}
		else if(result == eResult.Fail)
		{
			// Same two-clip voice pick as on success, with the MissionFail key.
			int iRandom =  UnityEngine.Random.Range(0, 2) + 1;
			AudioManager.instance.Play(AudioManager.eCategory.HERO, "HeroComment.Player." + "MissionFail" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);

			SceneState_Level.instance.mainCameraController.InterpolationView(1);
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI (0);

			yield return new WaitForSeconds(waitGoLobbyTime);

			if (PanelRoot.Contains<UIPanel_SelectChannel>())
				PanelRoot.Hide<UIPanel_SelectChannel>();
			if (PanelRoot.Contains<UIPanel_Chatting>())
				PanelRoot.Hide<UIPanel_Chatting>();

			// 타임아웃이 아닌경우 => 즉 PlayerAvatar가 죽은경우
			if(timeOutFail == false)
			{
				// In auto game mode a player death ends the run at once with result 0 and returns,
				// without offering resurrection.
				if (GameOption.enableAutoGame) {
					PanelRoot.Show<UIPanel_Level_Fail>();
					while (PanelRoot.Get<UIPanel_Level_Fail>().isDone == false)
					{
						yield return new WaitForEndOfFrame();
					}
					EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
					StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;

					yield return StartCoroutine(Coroutine_P_CASTLE_DUNGEON_END((int)0));
					
					StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue (StartLevel_Info.gameNo, "D", StartLevel_Info.game_start_time, false, true));
					
					PanelRoot.Show<UIPanel_Fade>();
					yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
					
					LevelFacade.LoadLevel("Character_select");
					yield break;
				} 
				else 
				{
					// Otherwise the resurrection panel waits for isDone, and its result chooses
					// the branch below.
					PanelRoot.Show<UIPanel_Level_Resurrection>();
					
					while (PanelRoot.Get<UIPanel_Level_Resurrection>().isDone == false)
					{
						yield return new WaitForEndOfFrame();
					}
				}
			}
			
			// The resurrection panel's result is read only when timeOutFail is false. The
			// auto-mode branch above has already left.
			if(timeOutFail || PanelRoot.Get<UIPanel_Level_Resurrection>().result == UIPanel_Level_Resurrection.eResult.cancel) {
                
                // Giving up: the fail panel, then the same end report with result 0 and the same
                // error abort as on success.
                PanelRoot.Show<UIPanel_Level_Fail>();
                while (PanelRoot.Get<UIPanel_Level_Fail>().isDone == false)
                {
                    yield return new WaitForEndOfFrame();
                }

                EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

                // Auto-mode deaths have already returned above, so this runs in auto mode only on
                // a timeout.
                if (GameOption.enableAutoGame) 
				{
                    StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
                }
				
				yield return StartCoroutine(Coroutine_P_CASTLE_DUNGEON_END((int)0));
				if(errorCode != 0)
				{
					PanelRoot.Show<UIPanel_Fade>();
					yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
					
					StartLevel_Info.guildSiegeBattleMode	= false;
					StartLevel_Info.guildUnderDungeonOpen	= false;
					LevelFacade.LoadLevel("Character_select");
					yield break;
				}
                StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue (StartLevel_Info.gameNo, "D", StartLevel_Info.game_start_time, false, true));

                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

                LevelFacade.LoadLevel("Character_select");
			}
			else
			{
				// point : camera view mode revert to before mode
				SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);
				// The restarted update loop keeps adding to playtime and realPlayingTime rather
				// than resetting them.
				SceneState_Level.instance.mainPanel.SetAlpha_GameUI (1);

				// resurrection mode : update level mode
				StartCoroutine(Coroutine_UpdateLevel());
			}
		}
        
    }
    
    /// <summary>
    /// Runs once per frame, adding the frame time to both timers. Death is checked before clear, so
    /// if both happen in the same frame the result is Fail. On clear every enemy is killed before
    /// the loop exits, and the end coroutine is started rather than awaited.
    /// </summary>
    protected override IEnumerator Coroutine_UpdateLevel()
    {

        state					= eState.InLevel;

        while (true) {
            playtime 			+= Time.deltaTime;
            realPlayingTime += Time.deltaTime;

			// player avatar가 죽었다면 
            if (AvatarManager.instance.avatarPlayer.formula.isDead) {
                result			= eResult.Fail;
                break;
            }
		
			// 레벨 디자인이 완료 되었다면 == 클리어
            if (null != levelDesignManager.currentLevelDesign && levelDesignManager.currentLevelDesign.isClear) {
                result 			= eResult.Success;
                AvatarManager.instance.KillEnemyAll();
                break;
            }

            yield return new WaitForEndOfFrame();
        }

        StartCoroutine(Coroutine_EndLevel());
        
    }

	/// <summary>
	/// Sends the outcome of the run (1 on clear, 0 on failure) and applies the response. On a
	/// nonzero result the error is handled and the coroutine stops without touching guild data; one
	/// specific code also re-reads clan data. On success the guild point total is stored and, when
	/// the player is found among the guild users, the gains are computed.
	/// </summary>
	public IEnumerator Coroutine_P_CASTLE_DUNGEON_END(byte i_byResult)
	{
		errorCode = 0;

		List<int> listStartSkill = new List<int>();
		foreach (int skillIndex in StartLevel_Info.startSkillList) {
			listStartSkill.Add(skillIndex);
		}
		
		// The platform service update runs on the root coroutine runner and is awaited before the
		// hash is taken with CryptoFacade.XcSeed.
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

		WebServiceFacade<Game> web_facade 					= new WebServiceFacade<Game>();
		web_facade.Service.EShdValue 						= CryptoFacade._header;
		var hash											= PlatformService.instance.GetXignCodeHash (CryptoFacade.XcSeed);

		// The request is encrypted through CryptoFacade and sent as a raw game call. Auto battle
		// and auto skill go as 1 or 0 flags, and play time goes as whole seconds: 93.7 seconds
		// becomes 93.
		var call = CryptoFacade.EncryptCallServiceEx<o_castle_dungeon_end, i_castle_dungeon_end, Game>(web_facade,
		                                                                                                web_facade.Service.P_CASTLE_DUNGEON_END, web_facade.Service.BeginSP_CALL_RAW_GAME, web_facade.Service.EndSP_CALL_RAW_GAME,
		                                                                                                new i_castle_dungeon_end
		                                                                                                {
			i_user_no 			= Player_Info.instance.User_no,
			i_game_no 			= StartLevel_Info.gameNo,
			i_cleared_stage 	= i_byResult,
			xhash 				= hash,
			i_auto_battle_cnt	= (GameOption.autoBattle			== true) ? (sbyte)1 : (sbyte)0,
			i_auto_skill_cnt	= (GameOption.autoSkill				== true) ? (sbyte)1 : (sbyte)0,
			i_play_real_sec		= (int)realPlayingTime,
		});
		yield return call.coroutine;

		o_castle_dungeon_end res = call.Value;

		errorCode 	= res.o_result;
		if (res.o_result != 0) {
			switch (res.o_result) {
			case 102420002:
				yield return RootScript.HandleLogicErrorWebService(res);
				yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_Clan_Read());
				break;
				
			default:
				yield return RootScript.HandleLogicErrorWebService(res);
				break;
			}
			yield break;
		}
		
		if(GuildManager.instance.MyGuildInfo != null)
		{
			GuildManager.instance.MyGuildInfo.guild_Point	= res.o_after_clan_score;
			GuildUserinfo guildInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
			if(null != guildInfo)
			{
				// Gains are differences: a before score of 1200 and an after score of 1250 give 50
				// guild points. Loyalty is compared with the cached value before the next lines
				// overwrite that cache, so this order matters.
				StartLevel_Info.getGuildPoint = (int)(res.o_after_clan_score - res.o_before_clan_score);
				StartLevel_Info.getServicePoint = (int)(res.o_cur_loyalty - guildInfo.loyalty);
				
				guildInfo.score = res.o_cur_score;
				guildInfo.loyalty = res.o_cur_loyalty;
				
				// Under-dungeon access is true only when o_state equals 2.
				StartLevel_Info.guildUnderDungeonOpen = (res.o_state == 2) ? true : false;
			}
		}
	}

	/// <summary>
	/// Fades out over 0.3 seconds, sets moveStageIndex to 0 unless auto game mode is on, then loads
	/// character select.
	/// </summary>
	IEnumerator Coroutine_GoCharacter_Select()
	{
		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.3f));
		
		if (false == GameOption.enableAutoGame)
			StartLevel_Info.moveStageIndex = 0;
		
		LevelFacade.LoadLevel("Character_select");
	}
	
	/// <summary>
	/// Exit callback of the reward panel; it only starts the transition coroutine.
	/// </summary>
	private void RewardExit()
	{
		StartCoroutine(Coroutine_GoCharacter_Select());
	}

	/// <summary>Coroutine_RequestRoundReward</summary>
	/// <remarks>라운드 보상을 받습니다.</remarks>
	public IEnumerator Coroutine_RequestRoundReward()
	{
		// Requests the round reward for the stage index, game number and user number; on a nonzero
		// result the error is handled and nothing is applied.
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
		WebServiceFacade<Game>			web_facade 								= new WebServiceFacade<Game>();
		web_facade.Service.EShdValue 											= CryptoFacade._header;
		var hash 																= PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
		
		var call = CryptoFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v19, Game>(web_facade,
		                                                                                                      web_facade.Service.P_CASTLE_DUNGEON_REWARD, web_facade.Service.BeginSP_CALL_RAW_GAME, web_facade.Service.EndSP_CALL_RAW_GAME, 
		                                                                                                      new i_game_round_reward_v19
		                                                                                                      {
			i_mission_index										= (int)StartLevel_Info.recordStageInfo.Index,
			i_game_no 											= StartLevel_Info.gameNo,
			i_user_no 											= Player_Info.instance.User_no,
			xhash 												= hash
		});
		yield return call.coroutine;

		o_game_round_reward_v19 res = call.Value;

		if (res.o_result != 0) {
			yield return RootScript.HandleLogicErrorWebService(res);
			yield break;
		}
		
		// Only the first rewarded entry drives the balance updates below. Each branch overwrites a
		// local value with the current total from the response instead of adding to it.
		var rewardInfo 										= res.o_mission_reward.rewarded_list[0];

		// 보상에 대한 차감계산
		if(rewardInfo.type == 1)
		{
			// Type 1 sets gold, 4 sets gems and 5 sets honor points, each from the response's
			// current value.
			Player_Info.instance.Gold 						= res.o_db.o_cur_money;
		}
		else if(rewardInfo.type == 4)
		{
			Player_Info.instance.Gem						= (uint)res.o_db.o_cur_gemstone;
		}
		else if(rewardInfo.type == 5)
		{
			Player_Info.instance.Honor_point				= res.o_db.o_cur_honor_point;
		}
		else if(rewardInfo.type == 2)
		{
			// Type 2 looks up rewardInfo.value in Table_Hero_Info and creates a level 1 hero with
			// the server's char_no. If creation returns null, an error message is shown and no
			// illustration is updated.
			Record_Hero_Info 						hero_info		= GameDatabase.FindRecord("Table_Hero_Info", rewardInfo.value) as Record_Hero_Info;
			if(hero_info != null)
			{
				var create_hero_desc				= new CreateHeroDesc();
				
				create_hero_desc.Clear();
				
				create_hero_desc.char_no			= res.o_db.o_char_no;
				create_hero_desc.char_index			= rewardInfo.value;
				create_hero_desc.char_level			= 1;
				
				var NewHero						= Player_Info.instance.CreateHeroInfo(create_hero_desc);
				if (NewHero == null)
				{
					  PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.client.HeroReward");
				}
				else
				{
					NewHero.new_hero				= true;
					// The new hero takes its event buff skill, extension status and shop status-up
					// value from the player's current state, and then its illustration entry is
					// refreshed.
					NewHero.event_skill				= (SecureInt)Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)NewHero.index);
					NewHero.ExtensionStatus			= Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
					NewHero.CharacterStatusUp		= Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
				
					int[]											heroIndex	= new int[]{(int)create_hero_desc.char_index};
					yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
				}
			}
		}
		else if(rewardInfo.type == 3)
		{
			// Type 3 inserts a rune with the server's rune count and flags it as new when
			// InsertRuneList returns one.
			RuneInfo											newRune		= Player_Info.instance.InsertRuneList(rewardInfo.value, res.o_db.o_cur_rune_count);
			if(newRune != null)
			{
				newRune.newRune		= true;
			}
		}
		else if(rewardInfo.type == 11)
		{
			// For type 11, value_b picks which essence total to update; a value outside 1 to 4
			// changes nothing. Type 15 uses value_b the same way for the lucky box totals.
			switch(rewardInfo.value_b)
			{
			case 1:		Player_Info.instance.IceEssence			= res.o_db.o_cur_elem_ice_point;		break;
			case 2:		Player_Info.instance.ElectricEssence	= res.o_db.o_cur_elem_electric_point;	break;
			case 3:		Player_Info.instance.EarthEssence		= res.o_db.o_cur_elem_earth_point;		break;
			case 4:		Player_Info.instance.FireEssence		= res.o_db.o_cur_elem_fire_point;		break;
			}
		}
		else if( rewardInfo.type == 12 )
		{
			Player_Info.instance.Karma								= res.o_db.o_cur_karma;
			
		}
		else if(rewardInfo.type == 15)
		{
			switch(rewardInfo.value_b)
			{
			case 1:		Player_Info.instance.LuckyBoxNormal	= res.o_db.o_cur_luck_box_L1;		break;
			case 2:		Player_Info.instance.LuckyBoxRare		= res.o_db.o_cur_luck_box_L2;		break;
			case 3:		Player_Info.instance.LuckyBoxUnique	= res.o_db.o_cur_luck_box_L3;		break;
			}
		}
		
		// 보상, 후보아이템들 목록 재구성.
		Reward_Info.instance.Reset();
		// Reward_Info is reset, then refilled from every rewarded entry and every candidate entry,
		// keyed by each entry's index, with the numeric type cast to eRewardType.
		foreach(var item in res.o_mission_reward.rewarded_list)
		{
			Candidate_RewardItem	rewardItem		= new Candidate_RewardItem();
			
			rewardItem.index						= item.index;
			rewardItem.type							= (Candidate_RewardItem.eRewardType)item.type;
			rewardItem.value						= item.value;
			rewardItem.value_b						= item.value_b;
			
			Reward_Info.instance.InsertRewardItemList(rewardItem.index, rewardItem);
		}
		
		foreach(var item in res.o_mission_reward.candidate_list)
		{
			Candidate_RewardItem	rewardItem		= new Candidate_RewardItem();
			
			rewardItem.index						= item.index;
			rewardItem.type							= (Candidate_RewardItem.eRewardType)item.type;
			rewardItem.value						= item.value;
			rewardItem.value_b						= item.value_b;
			
			Reward_Info.instance.InsertCandidateRewardItemList(rewardItem.index, rewardItem);
		}
	}

    /// <summary>
    /// Shows up to three slide notices in order. Guild points and service points are each shown
    /// only when nonzero and followed by a 0.3 second wait; the quest notice appears when the
    /// completed quest count has risen above preQuestCompleteCount.
    /// </summary>
    private IEnumerator Coroutine_ShowNoticeMessage()
    {
        
        if(StartLevel_Info.getGuildPoint != 0)
        {
            UIPanel_Message_GuildPoint_Slide panel      = PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>();
            panel.ShowMessage(StartLevel_Info.getGuildPoint);
            yield return new WaitForSeconds(0.3f);
        }
        
        if(StartLevel_Info.getServicePoint != 0)
        {
            UIPanel_Message_ServicePoint_Slide panel    = PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>();
            panel.ShowMessage(StartLevel_Info.getServicePoint);
            yield return new WaitForSeconds(0.3f);
        }

        if(StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
        {
            UIPanel_Message_Notice_Slide panel             = PanelRoot.Show<UIPanel_Message_Notice_Slide>();
            panel.ShowLocaleString("Level.Window.QuestCompleteOK", null);
        }
    }
}
