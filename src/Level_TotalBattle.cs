/*
 * Runs a timed total-battle level on top of the Level base class. The start coroutine resets the
 * per-run counters, places the player avatar at startPoint, waits until the UI and level have
 * started, casts the opening skills, and then starts the update loop. Coroutine_UpdateLevel counts
 * realPlayTime up and a 1800-second budget down every frame. It stops on death, clear or timeout,
 * and hands the chosen result to Coroutine_EndLevel. That coroutine reports the result to
 * TotalBattleManager, waits on a clear or fail panel, updates quests, sends the closing game log
 * and loads the character select scene.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using GameKernel;

public class Level_TotalBattle : Level
{
	/// <summary>
	/// Elapsed seconds for this run, reset at start and raised by Time.deltaTime in the update
	/// loop. The inherited playtime counts down instead. This value is shown as the play or clear
	/// time and drives the rank point and end request on success.
	/// </summary>
	public float realPlayTime = 0;

	/// <summary>
	/// Gives the spawn position and rotation for the player avatar. If it is null the start
	/// coroutine only logs a warning and stops, so no avatar is created and the update loop never
	/// starts.
	/// </summary>
	public Transform startPoint = null;



	protected override IEnumerator Coroutine_StartLevel()
	{
		this.state = Level.eState.StartLevel;
		this.type = eType.TotalBattle;

        realPlayTime = 0f;
        // A 1800-second (30 minute) limit, counted down in Coroutine_UpdateLevel. Reaching zero or
        // below there fails the level.
        this.playtime = 1800f;

		// Clears the reward counters so that Coroutine_ShowNoticeMessage shows only what this run
		// collected.
		StartLevel_Info.getGuildPoint = 0;
		StartLevel_Info.getServicePoint = 0;
		StartLevel_Info.getExtensionPoint_R = 0;
		StartLevel_Info.getExtensionPoint_G = 0;
		StartLevel_Info.getExtensionPoint_B = 0;
		StartLevel_Info.resurrectionCount = 0;

        if (null == startPoint)
        {
            Debug.LogWarning("startPoint is null!!!");
            yield break;
        }

        // The leader slot must exist and be filled. Otherwise the coroutine ends with state left
        // at StartLevel and nothing spawned.
        Slot_Play_Hero_Info slotPlayHero = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
        if (null == slotPlayHero){
        	yield break;
        }
        if (slotPlayHero.isEmpty){
        	yield break;
        }

        List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
		foreach(Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
		{
			listPlayHeroInfo.Add(playHeroInfo);
		}

		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1f);
        // The avatar is created from every hero in the party, not only the leader, and placed
        // under the level's object root.
        AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player" );
        AvatarManager.instance.avatarPlayer.transform.position = startPoint.position;
        AvatarManager.instance.avatarPlayer.transform.rotation = startPoint.rotation;

        // Camera
        SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
        SceneState_Level.instance.mainCameraController.SetView( GameOption.cameraMode );
        SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;

        // Polls once per frame until both the player panel and the scene report started. This
        // keeps the leader skill from firing before play begins.
        while(false == SceneState_Level.instance.mainPanel.playerPanel.isStarted || false == SceneState_Level.instance.isLevelStart)
		{
			yield return new WaitForEndOfFrame();
		}

		// Casts the leader skill, then waits while the avatar's current state's name is "Skill",
		// so the later skills never overlap it.
		AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
		
		while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
		{
			yield return new WaitForEndOfFrame();
		}

		// 시작 스킬 & 개발자 스킬
		List<int> listStartSkill = new List<int>();
        foreach (int startSkill in StartLevel_Info.startSkillList)
        {
            listStartSkill.Add(startSkill);
        }
		// The start skill IDs are copied into a new list before being handed to the spawn effect.
		AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect( listStartSkill );
        
        // Team deck skills are optional. Each one is cast on the player itself, and its Skill
        // state must finish before the next cast.
        if (null != AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
        {
		    foreach(SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
		    {
			    AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
			    while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
			    {
				    yield return new WaitForEndOfFrame();
			    }
		    }
        }

        // 총력전 남은 시간
        SceneState_Level.instance.mainPanel.levelNoticePanel.UseTimeOutAlert(0f, 60f, Color.red, Color.white);

        // 레벨 설계 시작
        levelDesignManager.StartLevel(SceneState_Level.instance.stageInfo.LevelDesignName);

        // 게임 업데이트 시작
        StartCoroutine(this.Coroutine_UpdateLevel());

        // The StartCoroutine call above runs Coroutine_UpdateLevel up to its first yield, which
        // sets state to InLevel. If that first frame already ended the level, state is EndLevel
        // instead, so both are accepted. Each hero's current hp is then stored as the
        // RecordedMinHP baseline, but only for heroes that have an option value entry.
        if (null != Level.instance)
        {
            if ((Level.instance.state == eState.InLevel) || (Level.instance.state == eState.EndLevel))
            {
                if (null != AvatarManager.instance.avatarPlayer)
                {
                    Dictionary<Play_Hero_Info, Formula_Status>.Enumerator statusEnumerator = AvatarManager.instance.avatarPlayer.formula.statusEnumerator;

                    while (statusEnumerator.MoveNext())
                    {
                        Formula_Status status = statusEnumerator.Current.Value;
                        EndLevel_Info.AdditionalHeroOptionValue optionValue = EndLevel_Info.GetAdditionalHeroOptionValue(status.playHeroInfo.char_no);

                        if (null != optionValue)
                        {
                            optionValue.RecordedMinHP = status.hp;
                        }
                    }
                }
            }
        }
        // 게임로그 전송 시작 - GameNo 기반 전투 시작 시간 기록 (DB 요청)
        StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "O", StartLevel_Info.game_start_time, true, false));

		yield break;
	}
	
	/// <summary>
	/// Acts only on Success or Fail. Any other result just sets state to EndLevel.
	/// </summary>
	protected override IEnumerator Coroutine_EndLevel()
	{
		this.state = eState.EndLevel;

		// Victory slow motion starts at 0.3 time scale and ramps back over finaleTime.
		float finaleTime = 1f;
        float finaleTimeScale = 0.3f;

		if(this.result == eResult.Success)
		{
            bool isFirstClear = false;
            // isClear is read before it is set, so isFirstClear is true only when the stage had
            // never been cleared.
            StageManager.Stage stage = StageManager.instance.FinedStageAllGroup((int)StartLevel_Info.recordStageInfo.Index);
            if (null != stage)
            {
                if (false == stage.isClear)
                {
                    isFirstClear = true;
                }

                stage.isClear = true;
            }

            AvatarManager.instance.avatarPlayer.formula.RemoveAllDebuff();

			VibrateFacade.VibrateNotify( 2 );

			SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 0f );

			AudioManager.instance.Stop(AudioManager.eType.SFX);
			SceneState_Level.instance.mainCameraController.InterpolationView(2);
            Time.timeScale = finaleTimeScale;

            bool isPlaySound = false;

			// The time scale is set to 0.3 + 0.7 × factor. For example, a factor of 0.5 gives
			// 0.65. The victory sound plays once, on the first frame where factor passes 0.1, and
			// the isPlaySound flag blocks repeats.
			foreach(float factor in Loops.LinearFactor(finaleTime,1))
			{
                if (factor > 0.1f && isPlaySound == false)
                {
                    isPlaySound = true;
                    AudioManager.instance.PlayOneShot(AudioManager.eType.SFX, "victory", true);
                }

				Time.timeScale = finaleTimeScale + (1f-finaleTimeScale) * factor;
				yield return new WaitForEndOfFrame();
			}

            // Forces normal speed no matter what the last factor was.
            Time.timeScale = 1f;
            AvatarManager.instance.avatarPlayer.LookAt( Camera.main.transform.position );
			AvatarManager.instance.avatarPlayer.Cheer();
            // The int Range excludes its upper bound, so iRandom is 1 or 2. It picks one of two
            // voice lines for the hero's Sex.
            int iRandom = UnityEngine.Random.Range(0, 2) + 1;
            AudioManager.instance.Play(AudioManager.eType.VOICE, "HeroComment.Player.MissionSuccess" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false);
			
			if(PanelRoot.Contains<UIPanel_SelectChannel>()){
				PanelRoot.Hide<UIPanel_SelectChannel>();
			}
			if(PanelRoot.Contains<UIPanel_Chatting>()){
				PanelRoot.Hide<UIPanel_Chatting>();
			}

            HallOfHeroesManager.instance.SaveTeamDeck( RankingManager.eRankingType.TotalBattle );
            // Waits for the end request, sending the measured time and 1, before filling the clear
            // panel.
            yield return StartCoroutine(TotalBattleManager.instance.Coroutine_P_ALL_OUT_WAR_END( realPlayTime, 1 ));

			// 보상 팝업
            PanelRoot.Show<UIPanel_Level_TotalBattle_Clear>();
            // The panel fields are set after Show and come from the stage TotalBattleManager has
            // selected.
            PanelRoot.Get<UIPanel_Level_TotalBattle_Clear>().StageGroup = (int)TotalBattleManager.instance.SelectedStageInfo.GroupIndex;
            PanelRoot.Get<UIPanel_Level_TotalBattle_Clear>().ClearStage = (int)TotalBattleManager.instance.SelectedStageInfo.Index;
            PanelRoot.Get<UIPanel_Level_TotalBattle_Clear>().PlayTime = (int)realPlayTime;
            PanelRoot.Get<UIPanel_Level_TotalBattle_Clear>().RankPt = TotalBattleManager.instance.GetTakeRankPoint(realPlayTime);
            PanelRoot.Get<UIPanel_Level_TotalBattle_Clear>().IsFirstClear = isFirstClear;
            PanelRoot.Get<UIPanel_Level_TotalBattle_Clear>().IsNewRecord = TotalBattleManager.instance.IsNewRecord;

            // Notice slides run alongside the panel instead of blocking this coroutine.
            StartCoroutine(this.Coroutine_ShowNoticeMessage());

            // Nothing after this loop runs until the clear panel reports isDone.
            while (false == PanelRoot.Get<UIPanel_Level_TotalBattle_Clear>().isDone)
            {
                yield return new WaitForEndOfFrame();
            }
			// 퀘스트 수치 갱신
			UpdateQuest();

            // 게임로그 전송 종료 - (DB 요청)
            yield return StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "O", StartLevel_Info.game_start_time, false, true));

            // 게임 성공 후 - 스테미너 소비 퀘스트 완료 요청
            QuestManager.instance.UseStamina_QuestUpdate();
			
			// 페이드 & 레벨 종료
			PanelRoot.Show<UIPanel_Fade>();
			// Fades out fully before the scene change.
			yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

			LevelFacade.LoadLevel("Character_select");
		}
		else if(this.result == eResult.Fail)
		{
            int iRandom = UnityEngine.Random.Range(0, 2) + 1;
            AudioManager.instance.Play(AudioManager.eType.VOICE, "HeroComment.Player.MissionFail" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false);
			SceneState_Level.instance.mainCameraController.InterpolationView(1);
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0f);
			
			yield return new WaitForSeconds(1f);

            if (PanelRoot.Contains<UIPanel_SelectChannel>()){
                PanelRoot.Hide<UIPanel_SelectChannel>();
			}
            if (PanelRoot.Contains<UIPanel_Chatting>()){
                PanelRoot.Hide<UIPanel_Chatting>();
			}

            // A failure reports zero time and 0 instead of 1. The panel below shows a rank point
            // of 0, but its ClearTime is still the real elapsed time.
            yield return StartCoroutine(TotalBattleManager.instance.Coroutine_P_ALL_OUT_WAR_END( 0f, 0 ));

            // 보상 판넬
            PanelRoot.Show<UIPanel_Level_TotalBattle_Fail>();
            PanelRoot.Get<UIPanel_Level_TotalBattle_Fail>().ClearStage = (int)TotalBattleManager.instance.SelectedStageInfo.Index;
            PanelRoot.Get<UIPanel_Level_TotalBattle_Fail>().ClearTime = (int)realPlayTime;
            PanelRoot.Get<UIPanel_Level_TotalBattle_Fail>().RankPoint = 0;

            StartCoroutine(this.Coroutine_ShowNoticeMessage());

            while (false == PanelRoot.Get<UIPanel_Level_TotalBattle_Fail>().isDone)
            {
                yield return new WaitForEndOfFrame();
            }

			// 퀘스트 수치 갱신
			UpdateQuest();

            // 게임로그 전송 종료 - (DB 요청)
            yield return StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "O", StartLevel_Info.game_start_time, false, true));

            // 게임 실패 후 - 스테미너 소비 퀘스트 완료 요청
            QuestManager.instance.UseStamina_QuestUpdate();
			
			// 페이드 & 레벨 종료
			PanelRoot.Show<UIPanel_Fade>();
			yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

			LevelFacade.LoadLevel("Character_select");
		}
	}

	/// <summary>
	/// Checks run in a fixed order each frame: death, then clear, then timeout. If the player dies
	/// in the same frame the design clears, the result is Fail. A clear beats a timeout in the same
	/// frame. For example, with playtime at 0.01 and deltaTime at 0.016, playtime reaches -0.006,
	/// and the run fails unless that frame also cleared.
	/// </summary>
	protected override IEnumerator Coroutine_UpdateLevel()
	{
		this.state = Level.eState.InLevel;

		while(true)
		{
			// 타임 체크
			this.realPlayTime += Time.deltaTime;

            this.playtime -= Time.deltaTime;

			// 플레이어 사망. 게임 실패
			if(AvatarManager.instance.avatarPlayer.formula.isDead)
			{
				this.result = eResult.Fail;
				break;
			}
			
			// 레벨 성공
			if(this.levelDesignManager.currentLevelDesign.isClear)
			{
				this.result = eResult.Success;

				// On success the remaining enemies are killed and the level design object is
				// disabled, so nothing keeps fighting during the finale.
				AvatarManager.instance.KillEnemyAll();
				this.levelDesignManager.currentLevelDesign.gameObject.SetActive(false);
				break;
			}

			// 실패
			if (this.playtime <= 0f)
			{
				this.result = eResult.Fail;
				break;
			}

			yield return new WaitForEndOfFrame();
		}
		
		// Started only after the loop exits, which means result is always Success or Fail at this
		// point.
		StartCoroutine(Coroutine_EndLevel());
	}

	/// <summary>
	/// Shows one slide per nonzero reward in a fixed order: red, blue, green, guild, then service,
	/// with 0.3 seconds after each slide shown. For example, if only red and guild are nonzero, two
	/// slides appear 0.3 seconds apart. The quest notice appears if the completed quest count has
	/// grown since the level started.
	/// </summary>
	private IEnumerator Coroutine_ShowNoticeMessage()
	{
		if (0 != StartLevel_Info.getExtensionPoint_R)
		{
            PanelRoot.Show<UIPanel_Message_UserLvExtension_Slide>().ShowMessage(Record_UserLv_Extension_Info.eType.Red, StartLevel_Info.getExtensionPoint_R);
			yield return new WaitForSeconds(0.3f);
		}
		if (0 != StartLevel_Info.getExtensionPoint_B)
		{
            PanelRoot.Show<UIPanel_Message_UserLvExtension_Slide>().ShowMessage(Record_UserLv_Extension_Info.eType.Blue, StartLevel_Info.getExtensionPoint_B);
			yield return new WaitForSeconds(0.3f);
		}
		if (0 != StartLevel_Info.getExtensionPoint_G)
		{
            PanelRoot.Show<UIPanel_Message_UserLvExtension_Slide>().ShowMessage(Record_UserLv_Extension_Info.eType.Green, StartLevel_Info.getExtensionPoint_G);
			yield return new WaitForSeconds(0.3f);
		}
		if (0 != StartLevel_Info.getGuildPoint)
		{
            PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>().ShowMessage(StartLevel_Info.getGuildPoint);
			yield return new WaitForSeconds(0.3f);
		}
		if (0 != StartLevel_Info.getServicePoint)
		{
            PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>().ShowMessage(StartLevel_Info.getServicePoint);
			yield return new WaitForSeconds(0.3f);
		}
		
		if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
		{
            PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK");
		}
	}

	/// <summary>
	/// Forwards the destroy and kill tallies, one progress call per dictionary entry. Each group
	/// reuses one two-slot array that every entry overwrites. After that a round quest coroutine is
	/// started through RootScript, chosen by the result.
	/// </summary>
	private void UpdateQuest()
	{
		// 오브젝트 파괴 퀘스트 수치 갱신
		{
            int[] arg = new int[2];

			// Each entry maps a stage number to an object number for obj_destroy.
			if(0 < EndLevel_Info.objectDestroyList.Count)
			{
                foreach (KeyValuePair<int, int> pair in EndLevel_Info.objectDestroyList)
                {
                    arg[(int)Quest_Task.eOBJ_DESTROY_PARAMID.STAGE_NO] = pair.Key;
                    arg[(int)Quest_Task.eOBJ_DESTROY_PARAMID.OBJ_NO] = pair.Value;
                    QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.obj_destroy, arg);
				}
			}
		}
		
		// 적 사망 퀘스트 수치 갱신
		{
            int[] arg = new int[2];

			// Each entry maps a unit number to its kill count for npc_kill.
			if(0 < EndLevel_Info.monsterKillList.Count)
			{
                foreach (KeyValuePair<int, int> pair in EndLevel_Info.monsterKillList)
                {
                    arg[(int)Quest_Task.eNPC_KILL_PARAMID.UNIT_NO] = pair.Key;
                    arg[(int)Quest_Task.eNPC_KILL_PARAMID.KILL_COUNT] = pair.Value;
                    QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.npc_kill, arg);
				}
			}
		}
		
		// 레벨 성공
		if(this.result == eResult.Success)
		{
            RootScript.StartRootCoroutine(Coroutine_RoundSuccessQuest());
		}
		else if(this.result == eResult.Fail)
		{
            RootScript.StartRootCoroutine(Coroutine_RoundFailQuest());
		}
	}

	/// <summary>
	/// Counts one totalWar_try round, then waits for the quest changes to be flushed.
	/// </summary>
	private IEnumerator Coroutine_RoundSuccessQuest()
	{
        int[] arg = new int[2];

        arg[(int)Quest_Task.eTOTALWAR_PARAMID.ROUND] = 1;
        QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.totalWar_try, arg);

        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
	}

    /// <summary>
    /// Identical to the success version, so a failed attempt counts as a round too.
    /// </summary>
    private IEnumerator Coroutine_RoundFailQuest()
    {
        int[] arg = new int[2];

        arg[(int)Quest_Task.eTOTALWAR_PARAMID.ROUND] = 1;
        QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.totalWar_try, arg);

        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
    }
}
