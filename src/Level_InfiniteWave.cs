/*
 * Runs an endless wave mode. The party is placed at a start point, and then numbered level designs
 * ("Design_1", "Design_2", …) are played in turn until the player dies or no design exists for the
 * next number. Coroutine_StartLevel prepares the avatars and opening skills, runs StartWave for
 * the first wave, and hands off to Coroutine_UpdateLevel, which checks every frame for death or a
 * cleared design and calls StartWave again; both outcomes lead to Coroutine_EndLevel. currentWave,
 * clearWave, clearTime and playtime are shared by these coroutines and feed the server round-end,
 * reward and rank-point calls. Hero assets are loaded and unloaded per wave from difficulty
 * tables, except heroes recorded in unloadExceptHeros.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;


public class Level_InfiniteWave : Level
{
	public Transform startPoint ;
	/// <summary>
	/// Threshold wave for per-round server reports. With 40, round starts are reported from wave 40
	/// on. StartWave reports a round end once currentWave passes 40, so wave 40's end is sent when
	/// wave 41 begins.
	/// </summary>
	private static int start_count_round_log = (int)40;
	/// <summary>
	/// Wave in progress. StartWave increments it before looking up "Design_" plus the number, and
	/// steps it back when no such design exists.
	/// </summary>
	public SecureInt currentWave { 
		get; protected set;
	}
	/// <summary>
	/// Last wave whose design was cleared. Coroutine_UpdateLevel copies it from currentWave;
	/// rewards and rank points use it.
	/// </summary>
	public SecureInt clearWave{
		get; protected set;
	}
	/// <summary>
	/// playtime snapshot taken at the last wave clear, not at death, so time spent in a failed wave
	/// does not count toward rank points.
	/// </summary>
	public SecureFloat clearTime {
		get; protected set;
	}
	/// <summary>
	/// Baselines taken at the last round report. Each report subtracts them from the running totals
	/// to get per-round deltas, then moves them forward. Example: honor 1200 at the last report and
	/// 1500 now sends 300 and stores 1500.
	/// </summary>
	private int stage_start_honor = (int)0;
	private int stage_start_hp_potion = (int)0;
	private int stage_start_revive_cnt = (int)0;
	[SerializeField]
	private LevelObject tutorialStartLevelObject;
	/// <summary>
	/// Set once StartWave finds no design for the wave after the current one; after that, StartWave
	/// skips the lookahead.
	/// </summary>
	protected bool lastWaveFlag;
	/// <summary>
	/// 0 after a reward request fully succeeds, 2 before one or when it fails. The end panels show
	/// a reward card only when it is 0.
	/// </summary>
	private int rewardResult = 2;

	/// <summary>
	/// Resets the run's counters, builds the player avatar, plays opening skills, starts the first
	/// wave, then launches the update loop.
	/// </summary>
	protected override IEnumerator Coroutine_StartLevel ()
	{
		state = eState.StartLevel;
		type = Level.eType.InfiniteWave;


		playtime = 0.0f;
		StartLevel_Info.hpPotionCount = 0;
		StartLevel_Info.resurrectionCount = 0;
		stage_start_honor = 0;
		stage_start_hp_potion = 0;
		stage_start_revive_cnt = 0;
		playtime = 0f;
		clearWave = 0;
		currentWave = 0;
		clearTime = 0f;
		StartLevel_Info.getGuildPoint = 0;
		StartLevel_Info.getServicePoint = 0;

		// Without a start point no avatar is created, and the level never reaches StartWave or the
		// update loop.
		if( null == startPoint )
		{
			Debug.LogWarning("startPoint is null!!!" ) ;
			yield break ;
		}



		// A missing or empty leader slot ends the coroutine silently before any avatar exists.
		Slot_Play_Hero_Info slot = SceneState_Level.instance.playerPartyInfo.GetSlot( GameData_Party_Info.eSlot.Leader );
		if(slot == null){
			yield break;
		}
		if(slot.isEmpty){
			yield break;
		}


		// Party heroes are gathered for avatar creation, and each hero's index is stored in
		// unloadExceptHeros so per-wave unloading never drops them.
		List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
		foreach( Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos )
		{
			listPlayHeroInfo.Add( playHeroInfo);
			if (!unloadExceptHeros.ContainsKey(playHeroInfo.recordHeroInfo.Index))
				unloadExceptHeros.Add(playHeroInfo.recordHeroInfo.Index, true);
		}

		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1.0f);

		// The player avatar is created under levelObjectRoot, moved to the start point, and set as
		// the camera target before the view mode is applied.
		AvatarManager.instance.CreatePlayer( listPlayHeroInfo.ToArray(), new AvatarController_Player(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player" );
		AvatarManager.instance.avatarPlayer.transform.position = startPoint.transform.position;
		AvatarManager.instance.avatarPlayer.transform.rotation = startPoint.transform.rotation;
		SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
		SceneState_Level.instance.mainCameraController.SetView( GameOption.cameraMode );
		

		// Deck heroes and the friend avatar are protected from per-wave unloading in the same way
		// as the party.
		foreach( Play_Hero_Info playHeroInfo in SceneState_Level.instance.deckHeroList )
		{
			if (!unloadExceptHeros.ContainsKey(playHeroInfo.recordHeroInfo.Index))
				unloadExceptHeros.Add(playHeroInfo.recordHeroInfo.Index, true);
		}

		if (AvatarManager.instance.avatarFriend != null && !unloadExceptHeros.ContainsKey(AvatarManager.instance.avatarFriend.formula.currentStatus.playHeroInfo.recordHeroInfo.Index))
			unloadExceptHeros.Add(AvatarManager.instance.avatarFriend.formula.currentStatus.playHeroInfo.recordHeroInfo.Index, true);

		// The key is saved before the tutorial object is activated, so the tutorial is not offered
		// again on a later run.
		if (false == GameKernel.Document.GetClass<EventManager>().HasHistory("TowoerOfThroneTutorial"))
		{
			GameKernel.Document.GetClass<EventManager>().SaveEventKey("TowoerOfThroneTutorial");
			if(tutorialStartLevelObject != null)
			{
				tutorialStartLevelObject.Activate();
				// The start sequence stays blocked for as long as Level.instance.pause remains
				// true after the tutorial is activated.
				while(Level.instance.pause)
				{
					yield return new WaitForEndOfFrame();
				}
			}
		}


		SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;


		// Waits for both the player panel and the scene's level-start flag before any skill is
		// cast.
		while( SceneState_Level.instance.mainPanel.playerPanel.isStarted == false || 
			SceneState_Level.instance.isLevelStart == false ) 
			yield return new WaitForEndOfFrame();

		// The leader skill runs first. Polling the state name "Skill" keeps later skills from
		// starting while it plays.
		AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
		while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
			yield return new WaitForEndOfFrame();

		// startSkillList holds SecureInt values; they are copied into a plain int list for the
		// spawn-effect call.
		List<int> listStartSkill = new List<int>();
		foreach(SecureInt index in StartLevel_Info.startSkillList)
		{
			listStartSkill.Add(index);
		}
		AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);
		if(AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null)
		{
			// Team deck skills are cast one at a time, and each waits until the avatar leaves the
			// "Skill" state.
			foreach( SecureInt i_teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills )
			{
				AvatarManager.instance.avatarPlayer.CastSkill(i_teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
				while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
					yield return new WaitForEndOfFrame();
			}
		}

		// Quick start skips ahead. Both counters are set to QuickStartStage, and since StartWave
		// increments first, a QuickStartStage of 20 makes wave 21 the first one played. Honor
		// starts at BeginHonorPoint.
		if(WaveManager.instance.QuickStart != WaveManager.E_QuickStart.None)
		{
			int clearStage = WaveManager.instance.QuickStartStage;

			clearWave = clearStage;
			currentWave = clearStage;

			AvatarManager.instance.avatarPlayer.formula.honor = WaveManager.instance.BeginHonorPoint;
		}
		
		// The status panel must exist before StartWave, which calls it through PanelRoot.Get.
		PanelRoot.Show<UIPanel_Level_InfiniteWaveStatus>();
		// Waits until the first wave is loaded and started. The update loop below is started
		// without waiting, so the hero HP recording runs right away.
		yield return StartCoroutine(StartWave());



		StartCoroutine(Coroutine_UpdateLevel());


		// Stores each hero's current HP as the RecordedMinHP starting value, but only when the
		// level is already running or has ended.
		if (Level.instance != null)
		{
			if (Level.instance.state == Level.eState.InLevel || Level.instance.state == Level.eState.EndLevel)
			{
				if (AvatarManager.instance.avatarPlayer != null)
				{
					Dictionary<Play_Hero_Info, Formula_Status>.Enumerator statusEnumerator = AvatarManager.instance.avatarPlayer.formula.statusEnumerator;
					while (statusEnumerator.MoveNext())
					{
						Formula_Status status = statusEnumerator.Current.Value;
						EndLevel_Info.AdditionalHeroOptionValue optionValue = EndLevel_Info.GetAdditionalHeroOptionValue(status.playHeroInfo.char_no);
						if (optionValue != null)
						{
							optionValue.RecordedMinHP = status.hp;
						}
					}
				}
			}
		}

		StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(WaveManager.instance.Wave_game_no, "W", StartLevel_Info.game_start_time,
																				   true, false));
	}
	/// <summary>
	/// Shows slide messages for guild points, service points and newly completed quests, in that
	/// order, with a 0.3 s gap after each point message. Callers start it without waiting.
	/// </summary>
	private System.Collections.IEnumerator Coroutine_ShowNoticeMessage()
	{
		if(StartLevel_Info.getGuildPoint != 0)
		{
			UIPanel_Message_GuildPoint_Slide messagePanel = PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>();
			messagePanel.ShowMessage(StartLevel_Info.getGuildPoint);

			yield return new WaitForSeconds(0.3f);
		}
		if(StartLevel_Info.getServicePoint != 0)
		{
			UIPanel_Message_ServicePoint_Slide messagePanel = PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>();
			messagePanel.ShowMessage(StartLevel_Info.getServicePoint);

			yield return new WaitForSeconds(0.3f);
		}
		// The quest notice appears only if the completed-quest count grew since the level started.
		if(StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
		{
			UIPanel_Message_Notice_Slide messagePanel = PanelRoot.Show<UIPanel_Message_Notice_Slide>();
			messagePanel.ShowLocaleString("Level.Window.QuestCompleteOK");
		}

		yield break;
	}
	/// <summary>
	/// Branches on result. Success plays a slow-motion finale, reports the round, updates quests,
	/// requests the reward, shows the clear panel and returns to character select. Fail offers
	/// resurrection: cancelling ends the run with a fail panel, and anything else resumes the
	/// update loop.
	/// </summary>
	protected override IEnumerator Coroutine_EndLevel ()
	{
		state = eState.EndLevel;

		float finaleTime = 1.0f;
		float finaleTimeScale = 0.3f;
		
		if( result == eResult.Success )
		{

			VibrateFacade.VibrateNotify( 2f );

			AudioManager.instance.Stop(Level.ChannelType.game);
			SceneState_Level.instance.mainCameraController.InterpolationView(1);

			bool isPlaySound = false;

			// Time scale ramps from 0.3 back toward 1 as the factor rises; at factor 0.5 it is 0.3
			// + 0.7 × 0.5 = 0.65. The victory sound plays once, when the factor first passes 0.1.
			Time.timeScale = finaleTimeScale;
			foreach (float factor in Loops.LinearFactor(finaleTime, 1.0f))
			{
				if(factor > 0.1f && false == isPlaySound)
				{
					isPlaySound = true;
					AudioManager.instance.PlayOneShot(Level.ChannelType.game, "victory", true);
				}
				Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;
				yield return new WaitForEndOfFrame();
			}
			// Forces normal speed after the ramp, whatever the last factor was.
			Time.timeScale = 1f;

			AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
			AvatarManager.instance.avatarPlayer.Cheer();
			// Random.Range with integer bounds excludes the upper one, so iRandom is 1 or 2 and
			// picks one of two voice lines keyed by the hero's Sex.
			int iRandom = UnityEngine.Random.Range(0, 2) + 1;
			AudioManager.instance.Play(Level.ChannelType.heroComment, "HeroComment.Player.MissionSuccess" + iRandom.ToString() + "."+ AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);

			// Read before the server calls below, so it holds the rank point from before this run
			// for the new-record check.
			SecureInt beforeRankPoint = Player_Info.instance.Wave_rank_point;

			// The round end is reported before quest updates and the reward request.
			yield return StartCoroutine(Coroutine_RoundEndClear());

			RoundEndClear_QuestUpdate();

			StartCoroutine(Coroutine_ShowNoticeMessage());

			if (PanelRoot.Contains<UIPanel_SelectChannel>()) 
			{
				PanelRoot.Hide<UIPanel_SelectChannel>();
			}	
			if (PanelRoot.Contains<UIPanel_Chatting>())
			{
				PanelRoot.Hide<UIPanel_Chatting>();
			}
			// Sets rewardResult, which decides whether the reward card is filled further down.
			yield return StartCoroutine(Coroutine_RequestWaveRoundReward(clearWave));

			yield return StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(WaveManager.instance.Wave_game_no, "W", StartLevel_Info.game_start_time, false, true));

			SecureInt takeRankPoint = RankingManager.instance.GetTakeWaveRankPoint(clearWave.Value, clearTime);

			PanelRoot.Show<UIPanel_Level_WaveClear>();
			PanelRoot.Get<UIPanel_Level_WaveClear>().PlayTime = (int)(float)clearTime;
			PanelRoot.Get<UIPanel_Level_WaveClear>().RankPt = takeRankPoint;
			PanelRoot.Get<UIPanel_Level_WaveClear>().HonorPt = (int)AvatarManager.instance.avatarPlayer.formula.honor;
			PanelRoot.Get<UIPanel_Level_WaveClear>().ClearStage = clearWave.Value;

			HallOfHeroesManager.instance.SaveTeamDeck(RankingManager.eRankingType.Wave);

			// Only the first item in RewardItemList is put on the card; the break stops after one.
			if (rewardResult.Equals(0))
			{				
				foreach(Candidate_RewardItem item in Reward_Info.instance.RewardItemList.Values)
				{
					PanelRoot.Get<UIPanel_Level_WaveClear>().RewardCard.RewardItemInfo = item;
					break;
				}
			}

			if (beforeRankPoint < takeRankPoint) 
			{				
				PanelRoot.Get<UIPanel_Level_WaveClear>().IsNewRecord = true;
			} 
			else 
			{
				PanelRoot.Get<UIPanel_Level_WaveClear>().IsNewRecord = false;
			}

			// Holds here until the player closes the clear panel.
			while( PanelRoot.Get<UIPanel_Level_WaveClear>().isDone == false )
			{
				yield return new WaitForEndOfFrame();
			}

			CRMManager.instance.SetCrmLevel(CRMManager.E_CRM_TYPE.Wave, clearWave.Value);

			yield return StartCoroutine(BoastKakaoMessage.Coroutine_RankBoastMessage());

			PanelRoot.Show<UIPanel_Fade>();
			yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

			// It goes back to Character Select when won.
			LevelFacade.LoadLevel("Character_select");
		}
		else if( result == eResult.Fail )
		{
			int iRandom = UnityEngine.Random.Range(0, 2) + 1;
			AudioManager.instance.Play(Level.ChannelType.heroComment, "HeroComment.Player.MissionFail" + iRandom.ToString() + "."+ AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);

			SceneState_Level.instance.mainCameraController.InterpolationView(1);

			if(PanelRoot.Contains<UIPanel_SelectChannel>()){
				PanelRoot.Hide<UIPanel_SelectChannel>();
			}			
			if(PanelRoot.Contains<UIPanel_Chatting>()){
				PanelRoot.Hide<UIPanel_Chatting>();
			}

			// Gives the death a one-second pause before the resurrection choice appears.
			yield return new WaitForSeconds(1.0f);

			PanelRoot.Get<UIPanel_Level_Resurrection>();
			PanelRoot.Show<UIPanel_Level_Resurrection>();
			while( PanelRoot.Get<UIPanel_Level_Resurrection>().isDone == false )
			{
				yield return new WaitForEndOfFrame();
			}

			// Cancel ends the run. Any other panel result falls through to the resume branch
			// below.
			if( PanelRoot.Get<UIPanel_Level_Resurrection>().result == UIPanel_Level_Resurrection.eResult.cancel )
			{
				int beforeRankPoint = Player_Info.instance.Wave_rank_point;
				// Reports the wave the player died in as an uncleared round, using the same delta
				// bookkeeping as StartWave.
				if( currentWave >= start_count_round_log )
				{
					int stage_honor = (int)AvatarManager.instance.avatarPlayer.formula.honor - stage_start_honor;
					stage_start_honor = (int)AvatarManager.instance.avatarPlayer.formula.honor;
					int stage_hp_potion = StartLevel_Info.hpPotionCount - stage_start_hp_potion;
					stage_start_hp_potion = StartLevel_Info.hpPotionCount;
					int stage_revive_cnt = StartLevel_Info.resurrectionCount - stage_start_revive_cnt;
					stage_start_revive_cnt = StartLevel_Info.resurrectionCount;

					yield return StartCoroutine(Coroutine_P_GAME_WAVE_ROUND_END_U(0, stage_honor, currentWave, stage_revive_cnt, stage_hp_potion));
				}

				yield return StartCoroutine(Coroutine_RoundEndFail());
				// A reward is requested only once clearWave reaches the console value
				// "Wave.RewardAbleStage". The card at the fail panel checks the same threshold
				// together with rewardResult.
				if(clearWave >= ConsoleValue.Find("Wave.RewardAbleStage"))
				{
					yield return StartCoroutine(Coroutine_RequestWaveRoundReward(clearWave));
				}

				RoundEndFail_QuestUpdate();

				StartCoroutine(Coroutine_ShowNoticeMessage());

				yield return StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(WaveManager.instance.Wave_game_no, "W", StartLevel_Info.game_start_time, false, true));

				// Rank points come from clearWave and clearTime, so the unfinished wave does not
				// count.
				int takeRankPoint = (int)RankingManager.instance.GetTakeWaveRankPoint(clearWave.Value, clearTime);

				PanelRoot.Show<UIPanel_Level_WaveFail>();
				PanelRoot.Get<UIPanel_Level_WaveFail>().PlayTime = (int)(float)clearTime;
				PanelRoot.Get<UIPanel_Level_WaveFail>().RankPt = takeRankPoint;
				PanelRoot.Get<UIPanel_Level_WaveFail>().HonorPt = (int)AvatarManager.instance.avatarPlayer.formula.honor;
				PanelRoot.Get<UIPanel_Level_WaveFail>().ClearStage = clearWave.Value;

				if(clearWave >= ConsoleValue.Find("Wave.RewardAbleStage") && rewardResult.Equals(0))
				{				
					foreach(Candidate_RewardItem item in Reward_Info.instance.RewardItemList.Values)
					{
						PanelRoot.Get<UIPanel_Level_WaveFail>().RewardCard.RewardItemInfo = item;
						break;
					}
				}

				if (beforeRankPoint < takeRankPoint) 
				{
					PanelRoot.Get<UIPanel_Level_WaveFail>().IsNewRecord = true;
				} 
				else 
				{
					PanelRoot.Get<UIPanel_Level_WaveFail>().IsNewRecord = false;
				}

				while( PanelRoot.Get<UIPanel_Level_WaveFail>().isDone == false )
				{
					yield return new WaitForEndOfFrame();
				}

				// The fail path records currentWave, the wave the player died in, while the
				// success path records clearWave.
				CRMManager.instance.SetCrmLevel(CRMManager.E_CRM_TYPE.WaveFail, currentWave.Value);

				yield return StartCoroutine(BoastKakaoMessage.Coroutine_RankBoastMessage());

				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

				// It goes to character select when died.
				LevelFacade.LoadLevel("Character_select");
			}
			else
			{
				// Resumes the same run: the camera returns to the option's view mode and the
				// update loop restarts with the wave counters unchanged.
				SceneState_Level.instance.mainCameraController.InterpolationView( GameOption.cameraMode );
				StartCoroutine( Coroutine_UpdateLevel() );
			}
		}
	}

	/// <summary>
	/// Adds frame time to playtime each frame. Player death sets Fail. A cleared design records
	/// clearWave and clearTime, then waits on StartWave, which sets Success only when no further
	/// design exists. Either outcome starts Coroutine_EndLevel.
	/// </summary>
	protected override IEnumerator Coroutine_UpdateLevel ()
	{
		state = eState.InLevel;

		while( true )
		{
			playtime += Time.deltaTime;

			if( AvatarManager.instance.avatarPlayer.formula.isDead == true )
			{
				result = eResult.Fail;

				break;
			}

			if( levelDesignManager.currentLevelDesign.isClear )
			{
				// Recorded before StartWave increments currentWave, so clearWave is the wave just
				// finished.
				clearWave = currentWave.Value;
				clearTime = playtime;

				// The loop is suspended while the next wave loads, so playtime does not grow
				// during loading or the countdown.
				yield return StartCoroutine(StartWave());

				if (result == Level.eResult.Success)
				{
					break;
				}
			}

			yield return new WaitForEndOfFrame();
		}

		StartCoroutine(Coroutine_EndLevel());
	}

	/// <summary>
	/// Advances to the next wave. It reports the previous round when past the threshold, loads that
	/// wave's design, swaps hero assets, shows the wave intro, places the avatars and starts the
	/// design.
	/// </summary>
	private IEnumerator StartWave ()
	{
		currentWave.Value += 1;
		// Reports the wave just finished as cleared (flag 1) under the number currentWave - 1;
		// reaching wave 41 reports wave 40.
		if (currentWave > start_count_round_log)
		{
			int stage_honor = (int)AvatarManager.instance.avatarPlayer.formula.honor - stage_start_honor;
			stage_start_honor = (int)AvatarManager.instance.avatarPlayer.formula.honor;
			int stage_hp_potion = StartLevel_Info.hpPotionCount - stage_start_hp_potion;
			stage_start_hp_potion = StartLevel_Info.hpPotionCount;
			int stage_revive_cnt = StartLevel_Info.resurrectionCount - stage_start_revive_cnt;
			stage_start_revive_cnt = StartLevel_Info.resurrectionCount;

			yield return StartCoroutine(Coroutine_P_GAME_WAVE_ROUND_END_U(1, stage_honor, currentWave - 1, stage_revive_cnt, stage_hp_potion));
		}
		// Builds the design name for the new wave, such as "Design_7" for wave 7.
		string stringDesign = string.Format( "Design_" + currentWave.ToString() );
		LevelDesign levelDesign = levelDesignManager.GetLevelDesign( stringDesign );

		// With no design left, the counter is rolled back so currentWave again equals the last
		// wave played, and Success tells the caller to end the level.
		if( null == levelDesign )
		{
			currentWave.Value -= 1;
			result = eResult.Success;
			yield break;
		}

		// Looks one wave ahead to mark the final wave; the check stops once the flag is set.
		if (lastWaveFlag == false)
		{
			if (levelDesignManager.IsLevelDesign("Design_" + (currentWave + 1).ToString()) == false)
			{
				lastWaveFlag = true;
			}
		}

		// The clear countdown runs only while a design is current, so it is skipped when no design
		// has been started yet.
		if(null != levelDesignManager.currentLevelDesign)
			yield return StartCoroutine(PanelRoot.Get<UIPanel_Level_InfiniteWaveStatus>().Coroutine_CountdownClearLevel());

		// Wave 1 assets come from Preload_LevelData, so per-wave loading and unloading starts at
		// wave 2.
		if(currentWave != 1)
		{
			yield return StartCoroutine(Coroutine_WaveInfoLoadNUnload());
		}

		yield return StartCoroutine(PanelRoot.Get<UIPanel_Level_InfiniteWaveStatus>().Coroutine_StartLevel(currentWave));

		if (currentWave >= start_count_round_log)
		{
			yield return StartCoroutine(Coroutine_P_GAME_WAVE_ROUND_START_U(currentWave));
		}

		// Revert wave start point.
		if(null != levelDesign.startPoint)
		{
			// The player is placed at the design's start point, a respawn effect is attached, and
			// a move to the same spot is issued.
			AvatarManager.instance.avatarPlayer.transform.position = levelDesign.startPoint.transform.position;
			AvatarManager.instance.avatarPlayer.transform.rotation = levelDesign.startPoint.transform.rotation;

			ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Pc_Chg_Respawn_Fx01", AvatarManager.instance.avatarPlayer.transform, Vector3.zero);
			AvatarManager.instance.avatarPlayer.Move(levelDesign.startPoint.transform.position);
            if( null != AvatarManager.instance.avatarFriend && false == AvatarManager.instance.avatarFriend.formula.isDead )
            {
                // A living friend avatar is placed 1.5 units to the player's right and faces the
                // same way.
                Vector3 pos_friend = AvatarManager.instance.avatarPlayer.transform.position + AvatarManager.instance.avatarPlayer.transform.right * 1.5f;
                AvatarManager.instance.avatarFriend.transform.position = pos_friend;
                AvatarManager.instance.avatarFriend.transform.rotation = AvatarManager.instance.avatarPlayer.transform.rotation;
                ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Pc_Chg_Respawn_Fx01", AvatarManager.instance.avatarFriend.transform, Vector3.zero);
                AvatarManager.instance.avatarFriend.Move( pos_friend );
            }
            if( null != AvatarManager.instance.avatarDeckHero && false == AvatarManager.instance.avatarDeckHero.formula.isDead )
            {
                // A living deck hero is mirrored 1.5 units to the player's left.
                Vector3 pos_deck = AvatarManager.instance.avatarPlayer.transform.position - AvatarManager.instance.avatarPlayer.transform.right * 1.5f;
                AvatarManager.instance.avatarDeckHero.transform.position = pos_deck;
                AvatarManager.instance.avatarDeckHero.transform.rotation = AvatarManager.instance.avatarPlayer.transform.rotation;
                ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Pc_Chg_Respawn_Fx01", AvatarManager.instance.avatarDeckHero.transform, Vector3.zero);
                AvatarManager.instance.avatarDeckHero.Move( pos_deck );
            }
		}

		// The design is preloaded a second before it is started.
		levelDesignManager.PreloadLevelDesign( stringDesign );
		yield return new WaitForSeconds( 1.0f );
		levelDesignManager.StartLevel( stringDesign );
	}

	/// <summary>
	/// Sends the run's totals: cleared wave, rank point, honor, current wave, clear time and total
	/// playtime, each cast to int, which drops fractions of seconds.
	/// </summary>
	public IEnumerator Coroutine_RoundEndClear()
	{
		int takeRankPoint = (int)RankingManager.instance.GetTakeWaveRankPoint(clearWave.Value, clearTime);
		
		yield return StartCoroutine(WaveManager.instance.Coroutine_P_GAME_WAVE_ROUND_END(clearWave.Value
			                                                                            , takeRankPoint
			                                                                            , (int)AvatarManager.instance.avatarPlayer.formula.honor
			                                                                       		, (int)currentWave
																						, (int)(float)clearTime
																				   		, (int)playtime
																				   		));
		
	}

	/// <summary>
	/// Sends the same payload as Coroutine_RoundEndClear, for the fail path.
	/// </summary>
	public IEnumerator Coroutine_RoundEndFail()
	{
		int takeRankPoint = (int)RankingManager.instance.GetTakeWaveRankPoint(clearWave.Value, clearTime);
		
		yield return StartCoroutine(WaveManager.instance.Coroutine_P_GAME_WAVE_ROUND_END(clearWave.Value
			                                                                            , takeRankPoint
			                                                                            , (int)AvatarManager.instance.avatarPlayer.formula.honor
			                                                                       		, (int)currentWave
																						, (int)(float)clearTime
																				   		, (int)playtime
																				   		));
	}

	private void exitNow() {
		StartCoroutine(Coroutine_exitNow());
	}

	/// <summary>
	/// Fades out over 0.2 s, then loads character select.
	/// </summary>
	public IEnumerator Coroutine_exitNow() 
	{
		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
		
		LevelFacade.LoadLevel("Character_select");
	}

	/// <summary>
	/// Requests the round reward for i_clearStage. It applies the first rewarded entry to the
	/// player's inventory and refills Reward_Info with every entry, and it leaves rewardResult at 0
	/// only on full success.
	/// </summary>
	public IEnumerator Coroutine_RequestWaveRoundReward( int i_clearStage )
	{
		// The platform security module is updated before its hash is computed from the seed and
		// sent with the request.
		yield return RootScript.StartRootCoroutine( PlatformService.instance.Coroutine_UpdateXignCode() );
		
		// Reset first, so an error return leaves the reward card hidden.
		rewardResult = 2;
		
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

		CoroutineExention.Coroutine<o_game_round_reward_v19> arEncrypt = webFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v25, Game>(
									webFacade.Service.P_GAME_WAVE_ROUND_REWARD
									, webFacade.Service.BeginSP_CALL_RAW_GAME
									, webFacade.Service.EndSP_CALL_RAW_GAME
									, new i_game_round_reward_v25
									{
										i_mission_index = (int)StartLevel_Info.recordStageInfo.Index,

										i_game_no = WaveManager.instance.Wave_game_no,
										i_user_no = Player_Info.instance.User_no,
										xhash = hash,
										i_cleared_stage = i_clearStage
									});

		yield return arEncrypt.coroutine;
		
		o_game_round_reward_v19 output = arEncrypt.Value;
		// A nonzero result hands off to the shared error handler and changes no reward state.
		if (output.o_result != 0)
		{
			rewardResult = 2;

			yield return RootScript.HandleLogicErrorWebService(output);

			yield break;
		}

		// Only the first rewarded entry updates the inventory here. Per the branch comments, type
		// 1 is gold, 2 a hero and 3 a rune; gold is set to the server's current total, not added
		// to.
		UserResult rewardInfo = output.o_mission_reward.rewarded_list[0];
		if (rewardInfo.type.Equals(1))
		{
			// GOLD		
			Player_Info.instance.Gold = output.o_db.o_cur_money;
		}
		else if (rewardInfo.type.Equals(2))
		{
			// CHARACTER
			Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord( "Table_Hero_Info", rewardInfo.value ) as Record_Hero_Info;

			// A hero index missing from the table skips both hero creation and the illustration
			// update.
			if( null != recordHeroInfo )
			{ 
				// The descriptor is cleared, then filled with the server's char_no, the reward
				// value as the hero index, and level 1.
				CreateHeroDesc desc = new CreateHeroDesc();		desc.Clear();
				
				desc.char_no = output.o_db.o_char_no;
				desc.char_index = rewardInfo.value;
				desc.char_level = 1;
				
				HeroInfo newHero = Player_Info.instance.CreateHeroInfo(desc);
				// If hero creation fails, an error confirm panel is shown, but the illustration
				// update below still runs.
				if(newHero == null){
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.client.HeroReward",null);
				}
				else
				{
					// A newly created hero is flagged as new and given the current event skill,
					// level-extension status and shop status buff.
					newHero.new_hero = true;
					newHero.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill(newHero.index);
					newHero.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
					newHero.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
				}

				yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(new int[] { desc.char_index }));
			}
		}
		else if (rewardInfo.type.Equals(3))
		{
			// RUNE
			RuneInfo newRune = Player_Info.instance.InsertRuneList(rewardInfo.value, output.o_db.o_cur_rune_count);
			// The rune list is updated with the server's rune count, and a returned rune is
			// flagged as new.
			if( null != newRune)
			{
				newRune.newRune = true;
			}
		}
		
		// Reward_Info is cleared and refilled with every rewarded entry, keyed by index in both
		// lists; the end panels then show the first one.
		Reward_Info.instance.Reset();
		foreach(UserResult resultItem in output.o_mission_reward.rewarded_list)
		{
			Candidate_RewardItem rewardItem = new Candidate_RewardItem();
			rewardItem.index = resultItem.index;
			rewardItem.type = (Candidate_RewardItem.eRewardType)resultItem.type;
			rewardItem.value = resultItem.value;

			Reward_Info.instance.InsertRewardItemList(rewardItem.index, rewardItem);
			Reward_Info.instance.InsertCandidateRewardItemList(rewardItem.index, rewardItem);
		}

		// Reached only after the request, inventory update and list refill have all succeeded.
		rewardResult = 0;
	}

	/// <summary>
	/// Reports a finished run to the quest trackers. iParam[0] carries a count of 1 or the wave
	/// number, and the array is reused, so iParam[1] is still 0 for the wave quests.
	/// </summary>
	public void RoundEndClear_QuestUpdate()
	{
		int[] iParam = new int[2];
		
		iParam[0] = 1;
		QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.wave_try, iParam);
		
		iParam[0] = currentWave;
		QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.wave_success, iParam);

		iParam[0] = 1;
		QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.wave_try, iParam);
		
		iParam[0] = currentWave;
		QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.wave_success, iParam);

		// Only runs past wave 39 add a try to the extra quest track.
		if(39 < currentWave)
		{
			iParam[0] = 1;
			QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.wave_try, iParam);
		}
		// Each destroyed-object and killed-monster entry is reported as a key/count pair in
		// iParam[0] and iParam[1].
		if( 0 < EndLevel_Info.objectDestroyList.Count )
		{
			foreach(KeyValuePair<int,int> pair in EndLevel_Info.objectDestroyList)
			{
				iParam[0] = pair.Key;
				iParam[1] = pair.Value;
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.obj_destroy, iParam);
			}
		}

		if( 0 < EndLevel_Info.monsterKillList.Count )
		{
			foreach(KeyValuePair<int,int> pair in EndLevel_Info.monsterKillList)
			{
				iParam[0] = pair.Key;
				iParam[1] = pair.Value;
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.npc_kill, iParam);
			}
		}
	}

	/// <summary>
	/// Reports a failed run. Success progress counts only waves before the one the player died in:
	/// dying on wave 12 reports 11. The extra track used on clear gets no update here.
	/// </summary>
	public void RoundEndFail_QuestUpdate()
	{
		int[] iParam = new int[2];
		
		iParam[0] = 1;
		QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.wave_try, iParam);

		iParam[0] = 1;
		QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.wave_try, iParam);
		
		iParam[0] = currentWave-1;
		QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.wave_success, iParam);
		
		iParam[0] = currentWave-1;
		QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.wave_success, iParam);

		if( 0 < EndLevel_Info.objectDestroyList.Count )
		{
			foreach(KeyValuePair<int,int> pair in EndLevel_Info.objectDestroyList)
			{
				iParam[0] = pair.Key;
				iParam[1] = pair.Value;
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.obj_destroy, iParam);
			}
		}
		
		if( 0 < EndLevel_Info.monsterKillList.Count )
		{
			foreach(KeyValuePair<int,int> pair in EndLevel_Info.monsterKillList)
			{
				iParam[0] = pair.Key;
				iParam[1] = pair.Value;
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.npc_kill, iParam);
			}
		}
	}

	/// <summary>
	/// Tells the server a round has started, sending the stage number as a byte along with the game
	/// number and start time.
	/// </summary>
	IEnumerator Coroutine_P_GAME_WAVE_ROUND_START_U (int i_stage_no)
	{
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_wave_round_start_u> arEncrypt = webFacade.EncryptCallServiceEx<o_wave_round_start_u, i_wave_round_start_u, Game>(				
			webFacade.Service.P_GAME_WAVE_ROUND_START_U
			, webFacade.Service.BeginSP_CALL_RAW_GAME
			, webFacade.Service.EndSP_CALL_RAW_GAME
			, new i_wave_round_start_u
			{
				i_user_no = Player_Info.instance.User_no,
				i_game_no = WaveManager.instance.Wave_game_no,
				i_stage_no = (byte)i_stage_no,
				i_game_start_time = StartLevel_Info.game_start_time
			});

		yield return arEncrypt.coroutine;		
		o_wave_round_start_u output = arEncrypt.Value;
		// A nonzero result goes to the shared error handler; nothing else depends on this output.
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
	}

	/// <summary>
	/// Reports a round end. Honor is sent as uint, revive and potion counts as sbyte, and the
	/// cleared flag is 1 when the wave was finished and 0 for the wave the player died in.
	/// </summary>
	IEnumerator Coroutine_P_GAME_WAVE_ROUND_END_U (int i_clearedStage, int i_takeHonorPoint, int i_stage_no, int i_revive_cnt, int i_hp_potion_cnt)
	{
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_wave_round_end_u> arEncrypt = webFacade.EncryptCallServiceEx<o_wave_round_end_u, i_wave_round_end_u, Game>(				
			webFacade.Service.P_GAME_WAVE_ROUND_END_U
			, webFacade.Service.BeginSP_CALL_RAW_GAME
			, webFacade.Service.EndSP_CALL_RAW_GAME
			, new i_wave_round_end_u
			{
				i_user_no = Player_Info.instance.User_no,
				i_game_no = StartLevel_Info.gameNo,
				i_stage_no = (byte)i_stage_no,
				i_cleared_stage = (byte)i_clearedStage,
				i_add_honor_point = (uint)i_takeHonorPoint,
				i_revive_cnt = (sbyte)i_revive_cnt,
				i_hp_potion_cnt = (sbyte)i_hp_potion_cnt,
				i_game_start_time = StartLevel_Info.game_start_time,
			});

		yield return arEncrypt.coroutine;		
		o_wave_round_end_u output = arEncrypt.Value;
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
	}

	/// <summary>
	/// Before play begins, loads the hero assets listed for wave 1.
	/// </summary>
	public override IEnumerator Preload_LevelData ()
	{
		yield return StartCoroutine(Coroutine_WaveInfoLoadNUnload(true));
	}

	/// <summary>
	/// Keys are the hero indexes that per-wave unloading must keep; the values are always true and
	/// unused.
	/// </summary>
	private Dictionary<int, bool> unloadExceptHeros = new Dictionary<int, bool>();
	
	/// <summary>
	/// Loads and unloads hero assets listed for a wave in the current difficulty's table. firstWave
	/// forces wave 1, which only loads.
	/// </summary>
	private IEnumerator Coroutine_WaveInfoLoadNUnload(bool firstWave = false)
	{
		int loadNUnloadCount = 0;
		int wave = currentWave.Value;

		if(firstWave == true)
		{
			wave = 1;
		}

		Record_InfiniteWave_info waveInfo = null;

		// The table is chosen by difficulty. Any other difficulty returns at once, without the
		// loading panel or a garbage collection.
		if(WaveManager.instance.GetCurMapDifficulty() == WaveStageInfo.eStageDifficulty.eNormal)
		{
			waveInfo = GameKernel.GameDatabase.FindRecord("Table_InfiniteWave_Info_Normal", wave) as Record_InfiniteWave_info;
		}
		else if(WaveManager.instance.GetCurMapDifficulty() == WaveStageInfo.eStageDifficulty.eHard)
		{
			waveInfo = GameKernel.GameDatabase.FindRecord("Table_InfiniteWave_Info_Hard", wave) as Record_InfiniteWave_info;
		}
		else if(WaveManager.instance.GetCurMapDifficulty() == WaveStageInfo.eStageDifficulty.eVeryHard)
		{
			waveInfo = GameKernel.GameDatabase.FindRecord("Table_InfiniteWave_Info_VeryHard", wave) as Record_InfiniteWave_info;
		}
		else if(WaveManager.instance.GetCurMapDifficulty() == WaveStageInfo.eStageDifficulty.eFinalityHard)
		{
			waveInfo = GameKernel.GameDatabase.FindRecord("Table_InfiniteWave_Info_FinalityHard", wave) as Record_InfiniteWave_info;
		}
		else
		{
			yield break;
		}

		// With no row for this wave, the method only collects garbage and waits a frame, without
		// showing the loading panel.
		if(waveInfo == null)
		{
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			yield return new WaitForEndOfFrame();
			yield break;
		}

		PanelRoot.Show<UIPanel_AssetsLoading>();

		// Counts pending entries only to decide whether to give the loading panel one frame to
		// appear.
		if(waveInfo.unloadHeros != null)
		{
			loadNUnloadCount += waveInfo.unloadHeros.Length;
		}
		if(waveInfo.loadHeros != null)
		{
			loadNUnloadCount += waveInfo.loadHeros.Length;
		}
		if(loadNUnloadCount > 0)
		{
			yield return new WaitForEndOfFrame();
		}

		// Unloading is skipped for wave 1. Elsewhere, only heroes missing from unloadExceptHeros
		// are unloaded, one frame apart. If unloadHeros is [A, B] and B is in the party, only A is
		// unloaded, and the count of 1 triggers the bundle clear.
		if(wave != 1)
		{
			loadNUnloadCount = 0;
			if(waveInfo.unloadHeros != null)
			{
				for(int waveInfoIndex = 0; waveInfoIndex < waveInfo.unloadHeros.Length; waveInfoIndex++)
				{
					if (!unloadExceptHeros.ContainsKey(waveInfo.unloadHeros[waveInfoIndex].Index))
					{
						SceneState_Level.instance.Unload_Hero(waveInfo.unloadHeros[waveInfoIndex].Index);
						loadNUnloadCount++;
						yield return new WaitForEndOfFrame();
					}
				}
			}
			if(loadNUnloadCount > 0)
			{
				yield return new WaitForEndOfFrame();
				yield return StartCoroutine(ResourceManager.instance.Coroutine_ClearAllAssetBundle(false, SceneState_Level.instance.GameClearExcludingBundleList));
			}
		}

		// Each listed hero is preloaded in turn, and each finishes before the next starts.
		if(waveInfo.loadHeros != null)
		{
			for(int waveInfoIndex = 0; waveInfoIndex < waveInfo.loadHeros.Length; waveInfoIndex++)
			{
				yield return StartCoroutine(SceneState_Level.instance.Coroutine_Preload_Hero(waveInfo.loadHeros[waveInfoIndex].Index));
				loadNUnloadCount++;
			}
		}

		// After any load or unload, at least one real second of frames passes;
		// realtimeSinceStartup makes this independent of timeScale.
		if (loadNUnloadCount > 0)
		{
			float checkedStartTime = Time.realtimeSinceStartup;
			while ((Time.realtimeSinceStartup - checkedStartTime) < 1f)
			{
				yield return new WaitForEndOfFrame();
			}
		}

		// When nothing was loaded or unloaded, the method collects garbage instead.
		if(loadNUnloadCount == 0)
		{
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			yield return new WaitForEndOfFrame();
		}
		PanelRoot.Hide<UIPanel_AssetsLoading>();
	}
	
}
