/*
 * Runs one event-dungeon mission from spawn to exit as a chain of coroutines. Coroutine_StartLevel
 * spawns the party and casts the opening skills, then starts Coroutine_UpdateLevel, which checks
 * every frame for death or a cleared level design and then hands off to Coroutine_EndLevel. The
 * end coroutine plays the result presentation, reports the round to the server, copies the
 * returned rewards, quest progress and guild figures into the cached player data, and loads the
 * character selection scene. Each server step first clears the shared LevelOut flag and sets it
 * again only when it finishes without error. The callers read that flag to decide whether to show
 * the reward or fail panels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#region EventMission
/// <summary>
/// Level subclass for event missions. It overrides the start, update and end coroutines of Level,
/// and its server helpers share the LevelOut, RewardComplete and Reward_Coin_Count fields with
/// Coroutine_EndLevel.
/// </summary>
public class Level_EventMission : Level
{
    /// <summary>
    /// Spawn transform for the player avatar. If it is not assigned, Coroutine_StartLevel logs a
    /// warning and stops before anything is created.
    /// </summary>
    public Transform startPoint;
    /// <summary>
    /// Level object activated only the first time the "PikunTutorial" event key is missing from the
    /// event history.
    /// </summary>
    [SerializeField] private LevelObject tutorialStartLevelObject;
	
    /// <summary>
    /// Baseline experience and level snapshot of the first three party slots, rebuilt by
    /// Coroutine_UpdateHeroStatus and then overwritten with the server-confirmed values for heroes
    /// that gained experience.
    /// </summary>
    List<levelup_character_info>	m_listLevelUp = new List<levelup_character_info>();
    /// <summary>
    /// Event coin total from the last round reward of type 10, later passed to the tower reward
    /// panel in the eElectro mode.
    /// </summary>
    int                                                 Reward_Coin_Count = 0;
    /// <summary>
    /// Gate for Coroutine_GAME_EVENT_DUNGEON_ROUNT_REWARD. That coroutine waits until this becomes
    /// true, either from the notice callback Check_RewardComplete or from its error path.
    /// </summary>
    bool                 RewardComplete = false;
    /// <summary>
    /// True only after the latest server step (round end or round reward) completed without error.
    /// Each of those steps sets it false on entry.
    /// </summary>
    bool                 LevelOut = false;

    /// <summary>
    /// Sets up the mission and ends by starting the per-frame update loop. Any early yield break
    /// leaves the level in StartLevel with no update loop running.
    /// </summary>
    protected override IEnumerator Coroutine_StartLevel()
    {
        // The state and counters are reset before any early exit, so the guild point, service
        // point and resurrection counts from a previous round never leak into this one.
        state = eState.StartLevel;
        type = eType.EventMission;
        LevelOut = false;
        playtime = 0;
		StartLevel_Info.getGuildPoint		= 0;
		StartLevel_Info.getServicePoint		= 0;
        StartLevel_Info.resurrectionCount   = 0;

        if (null == startPoint)
        {
            Debug.LogWarning("startPoint is null!!!");
            yield break;
        }
        
        // The mission needs a filled leader slot. A null or empty leader ends setup silently.
        Slot_Play_Hero_Info   slot_info  = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
        if (null == slot_info) yield break;
        if (true == slot_info.isEmpty) yield break;

        // The party's hero infos are copied into a list so they can be handed to CreatePlayer as
        // an array.
        List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
        foreach (Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
        {
            listPlayHeroInfo.Add(playHeroInfo);
        }

        SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1.0f);
        // The player avatar is parented under the level object root, and the camera follows it
        // from the next lines on.
        AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player(), instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");
        AvatarManager.instance.avatarPlayer.transform.position = this.startPoint.position;
        AvatarManager.instance.avatarPlayer.transform.rotation = this.startPoint.rotation;
        SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
        SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
        // One-time tutorial: the key is saved before the tutorial object is activated, so the
        // tutorial does not run again even if this mission is left part way.
        if (!GameKernel.Document.GetClass<EventManager>().HasHistory("PikunTutorial"))
        {
            GameKernel.Document.GetClass<EventManager>().SaveEventKey("PikunTutorial");
            if (null != tutorialStartLevelObject)
            {
                tutorialStartLevelObject.Activate();

                // Setup is held here while the level is paused, which is how the activated
                // tutorial object keeps the player from moving on until it unpauses.
                while (instance.pause)
                {
                    yield return new WaitForEndOfFrame();
                }
            }
        }
        if (null == tutorialStartLevelObject)
            tutorialStartLevelObject = null;

        // The stage name is placed in the title notice before the wait below, so it is ready when
        // the level start presentation appears.
        SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;

        // Both the player panel and the scene must report started. Until then setup yields every
        // frame and no skills are cast.
        while (SceneState_Level.instance.mainPanel.playerPanel.isStarted == false || SceneState_Level.instance.isLevelStart == false)
            yield return new WaitForEndOfFrame();

        if (GameOption.enableAutoGame == true)
        {
            PanelRoot.Show<UIPanel_Message_AutoBattle>().ShowLocaleString("Common.AutoBattleStart.Msg");
        }

        // The leader skill is cast first. Setup then waits while the avatar's state name is
        // "Skill", so the opening skills play one after another and never overlap.
        AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
        while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
        {
            yield return new WaitForEndOfFrame();  
        }

        // The start skill indices are copied into a new list before they are passed to
        // CreateSpawnSkillEffect.
        List<int> listStartSkill = new List<int>();
        foreach (int startSkillIndex in StartLevel_Info.startSkillList)
        {
            listStartSkill.Add(startSkillIndex);
        }
        AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);

        // Each team deck skill is cast on the player avatar itself, in order, and the loop waits
        // for each skill state to end before casting the next.
        if (AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null)
        {
            foreach (GameKernel.SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
            {
                AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
                while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
                {
                    yield return new WaitForEndOfFrame();
                }
            }
        }

        // Only now does the level design start. Starting the update coroutine next sets state to
        // InLevel right away, because Unity runs a coroutine up to its first yield inside
        // StartCoroutine.
        levelDesignManager.StartLevel(SceneState_Level.instance.stageInfo.LevelDesignName);
        StartCoroutine(Coroutine_UpdateLevel());

        // Because of that, the state check normally passes. Each hero status's current HP is then
        // stored as RecordedMinHP in its additional option entry, and heroes without an entry are
        // skipped.
        if (Level.instance != null)
        {
            if (Level.instance.state == eState.InLevel ||
                Level.instance.state == eState.EndLevel)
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

        // Starts the hero option value routine for this game number with the flag pair (true,
        // false). The end paths call the same routine with (false, true).
        StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "M", StartLevel_Info.game_start_time, true, false));
    }

    /// <summary>
    /// Slides the guild point and service point gains, 0.3 seconds apart, and then a quest complete
    /// notice if more quests are complete now than when the level started. Gains of zero are not
    /// shown.
    /// </summary>
    IEnumerator Coroutine_ShowNoticeMessage()
    {
        if (StartLevel_Info.getGuildPoint != 0)
        {
            PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>().ShowMessage((int)StartLevel_Info.getGuildPoint);
            yield return new WaitForSeconds(0.3f);
        }
        if (StartLevel_Info.getServicePoint != 0)
        {
            PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>().ShowMessage((int)StartLevel_Info.getServicePoint);
            yield return new WaitForSeconds(0.3f);
        }
        if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
        {
            PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK");
        }
    }
    /// <summary>
    /// Plays the ending for the result chosen by Coroutine_UpdateLevel. Success and failure both
    /// report to the server and can leave the scene. A failure can also continue the level after a
    /// resurrection, in which case the scene stays loaded.
    /// </summary>
    protected override IEnumerator Coroutine_EndLevel()
    {
        state = eState.EndLevel;

        // finaleTime is the length of the slow-motion ramp, finaleTimeScale the starting time
        // scale, and waitGoLobbyTime the delay before the fail panels appear.
        float finaleTime = 1.0f;
        float finaleTimeScale = 0.3f;
        float waitGoLobbyTime = 1.0f;

        if (result == Level.eResult.Success)
        {
            VibrateFacade.VibrateNotify(2.0f);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);
            AudioManager.instance.Stop(0);
            SceneState_Level.instance.mainCameraController.InterpolationView(2);
            bool isPlaySound;

            isPlaySound = false;
            // Time scale drops to 0.3 and rises back to 1 as the factor goes from 0 to 1. For
            // example, a factor of 0.5 gives 0.3 + 0.7 × 0.5 = 0.65. The victory sound plays once,
            // on the first factor above 0.1.
            Time.timeScale = finaleTimeScale;

            foreach (float factor in Loops.LinearFactor(finaleTime))
            {
                if (factor > 0.1f && isPlaySound == false)
                {
                    isPlaySound = true;
                    AudioManager.instance.PlayOneShot(AudioManager.eType.AudioClip, "victory");
                }

                Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;
                yield return new WaitForEndOfFrame();
            }

            // Time scale is forced back to exactly 1 in case the last factor stopped short of 1.
            Time.timeScale = 1.0f;

            AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
            AvatarManager.instance.avatarPlayer.Cheer();

            // Random.Range(0, 2) with int arguments returns 0 or 1, so iRandom is 1 or 2 and picks
            // one of two voice keys, which are also suffixed with the hero's Sex value.
            int iRandom = UnityEngine.Random.Range(0, 2) + 1;
            AudioManager.instance.Play(AudioManager.eType.VOICE_PLAYER, "HeroComment.Player.MissionSuccess" + iRandom + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);


            // The channel and chat panels are hidden before the clear panel is shown, so they are
            // not left over it.
            if (PanelRoot.Contains<UIPanel_SelectChannel>())
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }
            if (PanelRoot.Contains<UIPanel_Chatting>())
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }

            PanelRoot.Show<UIPanel_Level_Clear>();
            while (PanelRoot.Get<UIPanel_Level_Clear>().isDone == false)
            {
                yield return new WaitForEndOfFrame();
            }
            PanelRoot.Hide<UIPanel_Level_Clear>();
            // On success the cleared-gold figure is set to zero before the round is reported.
            EndLevel_Info.takeGold = 0;

            // The round-end report must finish before the quest update and the LevelOut check. If
            // it fails, LevelOut stays false and the else branch below leaves straight to
            // character selection.
            yield return StartCoroutine(Coroutine_RoundEndClear());
            yield return StartCoroutine(Coroutine_RoundSuccessQuest());

            // With auto play on, the stage to move to is this same stage.
            if (GameOption.enableAutoGame == true)
            {
                StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
            }

            if (LevelOut == true)
            {
                // The reward request resets LevelOut. If it fails or aborts, it has already left
                // the level through Coroutine_exitNow, and this block skips the reward panel.
                yield return StartCoroutine(Coroutine_RequestRoundReward());

                if (LevelOut == true)
                {
                    // The reward panel's exit callback, RewardExit, is what later runs the
                    // completion check and loads character selection; this branch does not load a
                    // scene itself.
                    StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "M", StartLevel_Info.game_start_time, false, true));

                    AvatarManager.instance.avatarPlayer.Cheer();
                    // The eElectro mode shows the tower reward panel with the coin count stored by
                    // Coroutine_RequestRoundReward. Every other mode uses the normal level reward
                    // panel.
                    if (Player_Info.instance.CurrentEventDungeonMode == Player_Info.eEventDungeonMode.eElectro)
                    {
                        PanelRoot.Show<UIPanel_TowerReward>().SetEventCoin(Reward_Coin_Count);
                        PanelRoot.Get<UIPanel_TowerReward>()._onExitcallBack = RewardExit;
                    }
                    else
                    {
                        PanelRoot.Show<UIPanel_Level_Reward>();
                        PanelRoot.Get<UIPanel_Level_Reward>()._onExitcallBack = RewardExit;
                    }
                }

                yield return StartCoroutine(Coroutine_ShowNoticeMessage());
            }
            else
            {
                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                LevelFacade.LoadLevel("Character_select");
            }

            // The resurrection count is reset once the success ending has run through, so the next
            // round starts its count from zero.
            StartLevel_Info.resurrectionCount = 0;
        }
        else if (result == eResult.Fail)
        {
            // Same 1-or-2 voice pick as on success, using the mission fail keys.
            int iRandom = UnityEngine.Random.Range(0, 2) + 1;
            AudioManager.instance.Play(AudioManager.eType.VOICE_PLAYER, "HeroComment.Player.MissionFail" + iRandom + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);
            SceneState_Level.instance.mainCameraController.InterpolationView(1);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);
            yield return new WaitForSeconds(waitGoLobbyTime);

            if (PanelRoot.Contains<UIPanel_SelectChannel>())
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }
            if (PanelRoot.Contains<UIPanel_Chatting>())
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }

            // In auto play there is no resurrection offer. The failure is reported, the completion
            // reward is checked and the quest is updated, in that order, before leaving.
            if (GameOption.enableAutoGame == true)
            {
                // Auto Failed.
                EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

                yield return StartCoroutine(Coroutine_RoundEndFail());
                yield return StartCoroutine(Coroutine_GAME_EVENT_DUNGEON_ROUNT_REWARD());

                yield return StartCoroutine(Coroutine_RoundFailQuest());

                // The notice slides and the hero option value routine are started without waiting.
                // Only the fail panel is waited on. If the fail report failed, all of them are
                // skipped.
                if (LevelOut == true)
                {
                    StartCoroutine(Coroutine_ShowNoticeMessage());

                    StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "M", StartLevel_Info.game_start_time, false, true));

                    PanelRoot.Show<UIPanel_Level_Fail>();

                    while (PanelRoot.Get<UIPanel_Level_Fail>().isDone == false)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                }

                // Auto play retries the same stage by setting moveStageIndex to this stage's
                // index.
                StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;

                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

                LevelFacade.LoadLevel("Character_select");
            }
            else
            {
                // Manual play offers a resurrection first and waits for that panel to finish. A
                // result of 0 is taken as declining.
                PanelRoot.Show<UIPanel_Level_Resurrection>();

                while (PanelRoot.Get<UIPanel_Level_Resurrection>().isDone == false)
                {
                    yield return new WaitForEndOfFrame();
                }

                if (0 == (int)PanelRoot.Get<UIPanel_Level_Resurrection>().result)
                {
                    // Not Resurrection.
                    EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

                        // Same order as the auto path: fail report, completion reward check, quest
                        // update, and only then the LevelOut check.
                        yield return StartCoroutine(Coroutine_RoundEndFail());
                        yield return StartCoroutine(Coroutine_GAME_EVENT_DUNGEON_ROUNT_REWARD());

                        yield return StartCoroutine(Coroutine_RoundFailQuest());

                    if (LevelOut == true)
                    {
                        StartCoroutine(Coroutine_ShowNoticeMessage());

                        StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "M", StartLevel_Info.game_start_time, false, true));

                        PanelRoot.Show<UIPanel_Level_Fail>();

                        while (PanelRoot.Get<UIPanel_Level_Fail>().isDone == false)
                        {
                            yield return new WaitForEndOfFrame();
                        }
                    }

                    PanelRoot.Show<UIPanel_Fade>();
                    yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

                    LevelFacade.LoadLevel("Character_select");
                    // The resurrection count is reset only on this leaving path. The resurrect
                    // branch below keeps it, so it goes into the next round report as
                    // i_revival_cnt.
                    StartLevel_Info.resurrectionCount = 0;
                }
                else
                {
                    // Resurrection restores the camera and the game UI and restarts the update
                    // loop, which sets state back to InLevel. If the avatar still reports dead on
                    // the loop's first frame, the level fails again at once.
                    SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);
                    SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1.0f);
                    StartCoroutine(Coroutine_UpdateLevel());
                }
            }
        }
    }

    /// <summary>
    /// Adds one event dungeon try to quest progress (arg[0] = 1, arg[1] left at 0) and waits for
    /// the quest manager to flush its changes, using a coroutine started through RootScript.
    /// </summary>
    IEnumerator Coroutine_RoundSuccessQuest()
    {
        int[] arg = new int[2];
        arg[0] = 1;
        QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.eventdungeon_try, arg);
        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
    }

    /// <summary>
    /// Same quest update as the success version. Both success and failure count as a try.
    /// </summary>
    IEnumerator Coroutine_RoundFailQuest()
    {
        int[] arg = new int[2];
        arg[0] = 1;
        QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.eventdungeon_try, arg);
        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
    }

    /// <summary>
    /// Exit callback assigned to the reward panels. It starts Coroutine_exitNow on this level
    /// object.
    /// </summary>
    void RewardExit()
	{
        StartCoroutine(Coroutine_exitNow());
    }
	
	/// <summary>
	/// Runs the completion reward check and waits for it to finish.
	/// </summary>
	IEnumerator Coroutine_RewardComplete()
    {
        yield return StartCoroutine(Coroutine_GAME_EVENT_DUNGEON_ROUNT_REWARD());
    }

    /// <summary>
    /// Checks the mission every frame and accumulates playtime. Death is checked before the clear
    /// condition, so if both hold on the same frame the result is Fail.
    /// </summary>
    protected override IEnumerator Coroutine_UpdateLevel()
    {
        state = eState.InLevel;

        while (true)
        {
            playtime += Time.deltaTime;

            if (AvatarManager.instance.avatarPlayer.formula.isDead)
            {
                result = Level.eResult.Fail;
                break;
            }

            if (levelDesignManager.currentLevelDesign.isClear)
            {
                result = Level.eResult.Success;
                // On clear, every remaining enemy is killed before the ending begins.
                AvatarManager.instance.KillEnemyAll();
                break;
            }

            yield return new WaitForEndOfFrame();
        }


        // The end coroutine is started as a new coroutine rather than yielded, so this loop
        // finishes here.
        StartCoroutine(Coroutine_EndLevel());
    }


    /// <summary>
    /// Builds a baseline level and experience entry for each of the first three party slots. It
    /// then sends the heroes that gained experience to the server, applies the confirmed levels and
    /// experience, and feeds level quests.
    /// </summary>
    public IEnumerator Coroutine_UpdateHeroStatus()
	{
		m_listLevelUp.Clear();

		foreach( KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList )
		{
            // Only party slots whose enum value is below 3 are included. Their start and end
            // values are both the current values, with add_exp set to 0, so a hero with no gain
            // shows no change.
            if((int)item.Key < 3)
			{
				levelup_character_info	Info			= new levelup_character_info();

				Info.char_no			= item.Value.char_no;
				Info.char_index			= (int)item.Value.recordHeroInfo.Index;
				Info.add_exp			= 0;
				Info.char_exp_s			= (int)item.Value.exp;
				Info.char_exp_e			= (int)item.Value.exp;
				Info.char_level_s		= (int)item.Value.lv;
				Info.char_level_e		= (int)item.Value.lv;

				m_listLevelUp.Add(Info);
			}
		}

        List<levelup_character_info> listLevelUp = new List<levelup_character_info>();
        // One entry per formula status that took experience. For example, startExp 100, exp 160
        // and takeExp 60 give char_exp_s 100, char_exp_e 160 and add_exp 60.
        foreach (Formula_Status formulaStatus in AvatarManager.instance.avatarPlayer.formula.statuses)
        {
            if (formulaStatus.takeExp == 0)
                continue;

            levelup_character_info levelUpInfo = new levelup_character_info();
            levelUpInfo.char_no     = formulaStatus.playHeroInfo.char_no;
            levelUpInfo.char_index  = (int)formulaStatus.playHeroInfo.recordHeroInfo.Index;
            levelUpInfo.add_exp     = formulaStatus.takeExp;
            levelUpInfo.char_exp_s  = formulaStatus.startExp;
            levelUpInfo.char_exp_e  = formulaStatus.exp;
            levelUpInfo.char_level_s= formulaStatus.startLevel;
            levelUpInfo.char_level_e= formulaStatus.level;

            listLevelUp.Add(levelUpInfo);
        }

        // If no hero gained experience, nothing is sent, and m_listLevelUp keeps the unchanged
        // baseline.
        if (listLevelUp.Count == 0)
            yield break;

		{
			WebServiceFacade<Game>		webFacade	= new WebServiceFacade<Game>();
			webFacade.Service.EShdValue	= CryptoFacade._header;

			CoroutineExention.Coroutine<o_character_levelexp_u>            Async = CryptoFacade.EncryptCallServiceEx<o_character_levelexp_u, i_character_levelexp_u, Game>
																			(
																				webFacade,
																				new CryptoFacade.serviceMethod<o_character_levelexp_u, i_character_levelexp_u>(webFacade.Service.P_CHARACTER_LEVELEXP_U),
																				new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
																				new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
																				new i_character_levelexp_u()
																				{
																					i_game_no		= StartLevel_Info.gameNo,
																					i_user_no		= Player_Info.instance.User_no,
																					i_char_list		= listLevelUp.ToArray()
																				}
																			);

            yield return Async.coroutine;

            o_character_levelexp_u output = Async.Value;
			
            // Any nonzero result except 220180004 is passed to the error handler and ends the
            // coroutine before any hero data changes. With 220180004, processing goes on as if the
            // call had succeeded.
            if( 0 != output.o_result )
			{
				if( 220180004 != output.o_result )
				{
					yield return RootScript.HandleLogicErrorWebService(output);
					yield break;
				}
			}


			// The level and experience of each cached hero are overwritten from the values that
			// were sent. The matching baseline entry in m_listLevelUp is replaced, so that list
			// then holds the real gains.
			foreach (levelup_character_info item in listLevelUp)
			{
				HeroInfo heroInfo = Player_Info.instance.FindHero(item.char_no);
				if (heroInfo != null)
				{
					if (heroInfo.char_no == item.char_no)
					{
						heroInfo.lv = item.char_level_e;
						heroInfo.exp = item.char_exp_e;
					}

                    foreach (levelup_character_info info in m_listLevelUp)
                    {
                        if (info.char_no == item.char_no)
                        {
                            info.add_exp = item.add_exp;
                            info.char_exp_s = item.char_exp_s;
                            info.char_exp_e = item.char_exp_e;
                            info.char_level_s = item.char_level_s;
                            info.char_level_e = item.char_level_e;
                            break;
                        }
                    }
				}

                // Only heroes with transcend step 0 feed level quests. arg carries the final level
                // and a count of 1, and the hero Class picks lv_achieve_1 to lv_achieve_7. Any
                // other class adds no progress.
                if (heroInfo != null && 0 == heroInfo.transcend_Step)
                {
                    int[] arg = new int[2];
                    arg[0] = item.char_level_e;
                    arg[1] = 1;

                    switch (heroInfo.Class)
                    {
                        case 1: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_1, arg); break;
                        case 2: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_2, arg); break;
                        case 3: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_3, arg); break;
                        case 4: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_4, arg); break;
                        case 5: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_5, arg); break;
                        case 6: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_6, arg); break;
                        case 7: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_7, arg); break;
                    }
                }
			}
		}
	}

	/// <summary>
	/// Reports a cleared round (i_cleared_stage = 1) with the play statistics and then syncs the
	/// returned gems, play coins, play count and guild figures. LevelOut becomes true only at the
	/// very end.
	/// </summary>
	public IEnumerator Coroutine_RoundEndClear()
    {
        LevelOut = false;
        // The platform service is refreshed before the hash is read, so the hash sent with the
        // request comes from the updated state.
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Game>      webFacade   = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        string                      hash        = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_game_event_dungeon_round_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_event_dungeon_round_end, i_game_event_dungeon_round_end, Game>
                                                                        (
                                                                            webFacade,
                                                                            new CryptoFacade.serviceMethod<o_game_event_dungeon_round_end, i_game_event_dungeon_round_end>(webFacade.Service.P_GAME_EVENT_DUNGEON_ROUND_END),
                                                                            new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
                                                                            new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
                                                                            new i_game_event_dungeon_round_end()
                                                                            {
                                                                                i_game_no = StartLevel_Info.gameNo,
                                                                                i_user_no = Player_Info.instance.User_no,
                                                                                i_cleared_stage = 1,
                                                                                i_group_no = 116,
                                                                                // 던전 mission Index
                                                                                i_mission_index = (int)StartLevel_Info.recordStageInfo.Index,
                                                                                xhash = hash,
                                                                                i_revival_cnt = (sbyte)StartLevel_Info.resurrectionCount,
								                                                i_auto_battle_cnt = GameOption.autoBattle ? (sbyte)1 : (sbyte)0,
								                                                i_auto_skill_cnt  = GameOption.autoSkill  ? (sbyte)1 : (sbyte)0,
															                    i_play_real_sec = (int)playtime,
																                i_money	= Player_Info.instance.Gold,
                                                                                i_play_coin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current,
                                                                                use_gemstone = (StartLevel_Info.useGemStone == true) ? (byte)1 : (byte)0
                                                                            }
                                                                        );

        yield return arEncrypt.coroutine;

        o_game_event_dungeon_round_end output = arEncrypt.Value;
        // Every error code goes to the error handler, and the coroutine then stops with LevelOut
        // still false, so nothing in the response is applied.
        if (0 != output.o_result)
        {
            switch (output.o_result)
            {
                case 102250002:
                    {
                        yield return RootScript.HandleLogicErrorWebService(output);
                    }
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    
                    break;
            }

            yield break;
        }

        // The gem total is updated only when the server returns a positive count.
        if (output.o_cur_gemstone > 0)
        {
            Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
        }

        // The mission play coin is resynced with the remaining count and the playtime. The current
        // event dungeon's play count is what Coroutine_GAME_EVENT_DUNGEON_ROUNT_REWARD compares
        // with maxCount.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_remain_play_coin, (long)playtime);
        Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].CurrentCount = output.o_event_play_count;

        // The guild figures change only when the server flags a score change and the player has a
        // guild.
        if (output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null)
        {
            GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;

            GuildUserinfo userInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
            if (userInfo != null)
            {
                // The gains are differences. For example, a clan score from 1200 to 1250 gives 50.
                // The loyalty gain is computed from the cached loyalty, so it must be taken before
                // userInfo.loyalty is overwritten two lines below.
                StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - userInfo.loyalty);

                userInfo.score = output.o_cur_score;
                userInfo.loyalty = output.o_cur_loyalty;
            }
        }

        LevelOut = true;
    }

	/// <summary>
	/// Same request and sync as Coroutine_RoundEndClear, but i_cleared_stage is 0. Any error leaves
	/// LevelOut false.
	/// </summary>
	public IEnumerator Coroutine_RoundEndFail()
	{
        LevelOut = false;
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
		
        WebServiceFacade<Game>      webFacade   = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        string                      hash        = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_game_event_dungeon_round_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_event_dungeon_round_end, i_game_event_dungeon_round_end, Game>
                                                                        (
                                                                            webFacade,
                                                                            new CryptoFacade.serviceMethod<o_game_event_dungeon_round_end, i_game_event_dungeon_round_end>(webFacade.Service.P_GAME_EVENT_DUNGEON_ROUND_END),
                                                                            new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
                                                                            new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
                                                                            new i_game_event_dungeon_round_end()
                                                                            {
                                                                                i_group_no = 116,
                                                                                i_play_coin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current,
                                                                                i_money = Player_Info.instance.Gold,
                                                                                //던전 mission Index를 사용
                                                                                i_mission_index = (int)StartLevel_Info.recordStageInfo.Index,
                                                                                i_game_no = StartLevel_Info.gameNo,
                                                                                i_user_no = Player_Info.instance.User_no,
                                                                                i_cleared_stage = 0,
                                                                                xhash = hash,
                                                                                i_revival_cnt = (sbyte)StartLevel_Info.resurrectionCount,
                                                                                i_auto_battle_cnt = GameOption.autoBattle ? (sbyte)1 : (sbyte)0,
                                                                                i_auto_skill_cnt = GameOption.autoSkill ? (sbyte)1 : (sbyte)0,
                                                                                i_play_real_sec = (int)playtime,
                                                                                use_gemstone = (StartLevel_Info.useGemStone == true) ? (byte)1 : (byte)0
                                                                            }
                                                                        );
        
		// The coroutine waits for the service call to complete before it reads the response value.
		yield return arEncrypt.coroutine;

		o_game_event_dungeon_round_end output = arEncrypt.Value;

		// Unlike the clear report, every nonzero result here goes straight to the error handler
		// before the coroutine stops.
		if(0 != output.o_result)
		{
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
		}
        
        if (output.o_cur_gemstone > 0)
        {
            Player_Info.instance.Gem		        = (uint)output.o_cur_gemstone;
        }
		Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_remain_play_coin, (long)playtime);
        Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].CurrentCount = output.o_event_play_count;

        // The guild score and loyalty sync matches the clear path: the differences are stored
        // first, then the cached values are replaced.
        if (output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null)
        {
            GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;

            GuildUserinfo userInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
            if (userInfo != null)
            {
                StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - userInfo.loyalty);

                userInfo.score = output.o_cur_score;
                userInfo.loyalty = output.o_cur_loyalty;
            }
        }

        LevelOut = true;
	}

	/// <summary>
	/// Starts the exit sequence on this level object.
	/// </summary>
	void exitNow()
	{
		StartCoroutine(Coroutine_exitNow());
	}

	/// <summary>
	/// Leaves the mission. It first gives the completion reward a chance to run, which returns at
	/// once unless the play count has reached its maximum, then fades out over 0.2 seconds and
	/// loads the character selection scene.
	/// </summary>
	public IEnumerator Coroutine_exitNow()
	{
        yield return StartCoroutine(Coroutine_GAME_EVENT_DUNGEON_ROUNT_REWARD());
        
		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

		LevelFacade.LoadLevel("Character_select");
	}

    /// <summary>
    /// Requests the round reward after a successful clear, applies the first rewarded item to the
    /// cached player data, and loads all rewarded and candidate items into Reward_Info. Any abort
    /// leaves the level through Coroutine_exitNow with LevelOut false.
    /// </summary>
    public IEnumerator Coroutine_RequestRoundReward()
    {
        LevelOut = false;
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue  = CryptoFacade._header;

        CoroutineExention.Coroutine<o_game_round_reward_v19>            arEncrypt   = CryptoFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v19, Game>
                                                                    (
                                                                        webFacade,
                                                                        new CryptoFacade.serviceMethod<o_game_round_reward_v19, i_game_round_reward_v19>(webFacade.Service.P_GAME_EVENT_DUNGEON_ROUND_REWARD),
                                                                        new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
                                                                        new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
                                                                        new i_game_round_reward_v19()
                                                                        {
                                                                            i_mission_index = (int)StartLevel_Info.recordStageInfo.Index,
                                                                            i_game_no = StartLevel_Info.gameNo,
                                                                            i_user_no = Player_Info.instance.User_no,
                                                                            xhash = hash
                                                                        }
                                                                    );

        yield return arEncrypt.coroutine;

        o_game_round_reward_v19 output = arEncrypt.Value;
        if (0 != output.o_result)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            
            // On an error the level is left directly from here, so Coroutine_EndLevel finds
            // LevelOut false and shows no reward panel.
            yield return StartCoroutine(Coroutine_exitNow());
            yield break;
        }

        if (output.o_db.o_cur_gemstone > 0)
        {
            Player_Info.instance.Gem = (uint)output.o_db.o_cur_gemstone;
        }
        
        // Only the first entry of rewarded_list decides which cached total is updated. The full
        // list is still copied into Reward_Info below.
        UserResult rewardInfo = output.o_mission_reward.rewarded_list[0];
        switch (rewardInfo.type)
        {
            case 1:         // Gold
                Player_Info.instance.Gold = output.o_db.o_cur_money;
                break;
            // Type 10 updates the coin of the eElectro event dungeon whatever the current mode,
            // and Reward_Coin_Count keeps the same total for the tower reward panel.
            case 10:
                Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eElectro].coin = output.o_db.o_cur_event_coin;
                Reward_Coin_Count = output.o_db.o_cur_event_coin;
                break;

            case 2:         // HeroInfo
                {
                    // The reward value is the hero table index. If the record is not found, no
                    // hero is created, and the reward still counts as received.
                    Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", rewardInfo.value) as Record_Hero_Info;
                    if (recordHeroInfo != null)
                    {
                        CreateHeroDesc desc = new CreateHeroDesc();
                        desc.Clear();
                        desc.char_no = output.o_db.o_char_no;
                        desc.char_index = rewardInfo.value;
                        // The hero number comes from the server and the hero starts at level 1.
                        // The event buff skill, the extension status and the shop buff value are
                        // then attached to the new hero.
                        desc.char_level = 1;

                        HeroInfo newHero = Player_Info.instance.CreateHeroInfo(desc);

                        // The error message is shown and the stage is left, leaving LevelOut false.
                        if (newHero == null)
                        {
                            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.client.HeroReward");
                            yield return StartCoroutine(Coroutine_exitNow());
                            yield break;
                        }
                        newHero.new_hero = true;

                        // 이벤트 버프 습득 스킬 생성
                        newHero.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);                        newHero.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
						newHero.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue( BuffInfo.FunctionType.CharacterStatusUp );

						int[]   heroIndex   = new int[1];
						heroIndex[0]        = desc.char_index;

                        // The illustration data is refreshed for the new hero's index before the
                        // reward lists are filled.
                        yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
                    }
                }
                break;

            case 3:         // Rune
                {
                    // The rune count returned by the server is passed in with the index. newRune
                    // is flagged only when the insert returns a rune.
                    RuneInfo newRune = Player_Info.instance.InsertRuneList(rewardInfo.value, output.o_db.o_cur_rune_count);

                    if (newRune != null)
                    {
                        newRune.newRune = true;
                    }
                }
                break;

            case 19:        // Enchantstone
                {
                    // value_b chooses which enchant stone total is replaced. Any other value
                    // changes nothing.
                    switch ((AttachedItemJson.E_EnchantStone)rewardInfo.value_b)
                    {
                        case AttachedItemJson.E_EnchantStone.Weapon:    // 무기
                            Player_Info.instance.WeaponStone = output.o_db.o_cur_weapon_enchant_stone;
                            break;
                        case AttachedItemJson.E_EnchantStone.Aromr:     // 아머
                            Player_Info.instance.ArmorStone = output.o_db.o_cur_armor_enchant_stone;
                            break;
                        case AttachedItemJson.E_EnchantStone.Accessory: // 악세서리
                            Player_Info.instance.AccStone = output.o_db.o_cur_acc_enchant_stone;
                            break;
                    }
                }
                break;

            // Types 16, 17 and 18 all build an equipment item from the server item number, index
            // and ability list. Each ability type is cast to a Formula value and each value to
            // float.
            case 17:
            case 16:
            case 18:    // Equip
                {
                    CreateEquipItemDesc equipItemDesc = new CreateEquipItemDesc();
                    equipItemDesc.Clear();
                    equipItemDesc.item_no = output.o_db.o_item_no;
                    equipItemDesc.item_index = output.o_db.o_item_info.item_index;

                    EquipItemEffectInfo equipItemEffectInfo = null;

                    foreach (ability_info iteminfo in output.o_db.o_item_info.ability_list)
                    {
                        equipItemEffectInfo = new EquipItemEffectInfo();
                        equipItemEffectInfo.ValueName = (Formula.eValue)iteminfo.t;
                        equipItemEffectInfo.value = (float)iteminfo.v;

                        equipItemDesc.itemEffectValues.Add(equipItemEffectInfo);
                    }

                    EquipItemInfo newEquipItem = Player_Info.instance.CreateEquipItemInfo(equipItemDesc);

                    if (newEquipItem == null)
                    {
                        // Stops here, skipping Reward_Info and leaving LevelOut false, so the
                        // caller shows no reward panel; the stage is left here instead.
                        yield return StartCoroutine(Coroutine_exitNow());
                        yield break;
                    }
                    newEquipItem.isNew = true;
                }
                break;
            // value_b chooses which growth potion count is replaced with the matching server
            // total, and any other value is ignored.
            case 20:            //cash_potion1,2,3
                {
                    switch((AttachedItemJson.E_GrowthPocket)rewardInfo.value_b)
                    {
                        case AttachedItemJson.E_GrowthPocket.Normal:
                            Player_Info.instance.Growth_Potion_Noraml_Count = output.o_db.o_cur_exp_potion1;
                            break;
                        case AttachedItemJson.E_GrowthPocket.Rare:
                            Player_Info.instance.Growth_Potion_Rare_Count = output.o_db.o_cur_exp_potion2;
                            break;
                        case AttachedItemJson.E_GrowthPocket.Unique:
                            Player_Info.instance.Growth_Potion_Unique_Count = output.o_db.o_cur_exp_potion3;
                            break;
                        default:
                            break;
                    }

                }
                break;

            case 14:    // Soul
                Player_Info.instance.SoulStone = (uint)output.o_db.o_cur_soul_stone;
                break;

            case 12:
                Player_Info.instance.Karma = output.o_db.o_cur_karma;
                break;
        }

        // Reward_Info is cleared before it is filled, so the reward panel shows only this round's
        // items, keyed by each item's index.
        Reward_Info.instance.Reset();

        foreach (UserResult ur in output.o_mission_reward.rewarded_list)
        {
            Candidate_RewardItem newCandidateReward = new Candidate_RewardItem();
            newCandidateReward.index = ur.index;
            newCandidateReward.type = (Candidate_RewardItem.eRewardType)ur.type;
            newCandidateReward.value = ur.value;
            newCandidateReward.value_b = ur.value_b;

            Reward_Info.instance.InsertRewardItemList(newCandidateReward.index, newCandidateReward);
        }

        // Candidate items are stored in their own list, apart from the items actually rewarded.
        foreach (UserResult ur in output.o_mission_reward.candidate_list)
        {
            Candidate_RewardItem newCandidateReward = new Candidate_RewardItem();
            newCandidateReward.index = ur.index;
            newCandidateReward.type = (Candidate_RewardItem.eRewardType)ur.type;
            newCandidateReward.value = ur.value;
            newCandidateReward.value_b = ur.value_b;

            Reward_Info.instance.InsertCandidateRewardItemList(newCandidateReward.index, newCandidateReward);
        }
        // LevelOut is set only after the sync and both lists are complete, which lets
        // Coroutine_EndLevel show the reward panel.
        LevelOut = true;
    }

    /// <summary>
    /// Claims the event completion reward, but only when the current event dungeon's play count
    /// equals its maximum; otherwise it ends at once. After a success it waits until the notice
    /// panel's callback sets RewardComplete.
    /// </summary>
    IEnumerator Coroutine_GAME_EVENT_DUNGEON_ROUNT_REWARD()
    {
        if (Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].CurrentCount != Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].maxCount)
            yield break;

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_game_event_dungeon_complete_reward> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_event_dungeon_complete_reward, i_game_event_dungeon_complete_reward, Game>
																		(
																			webFacade,
																			new CryptoFacade.serviceMethod<o_game_event_dungeon_complete_reward, i_game_event_dungeon_complete_reward>(webFacade.Service.P_GAME_EVENT_DUNGEON_COMPLETE_REWARD),
																			new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
																			new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
																			new i_game_event_dungeon_complete_reward()
																			{
                                                                                i_user_no = Player_Info.instance.User_no,
                                                                                i_event_key = (int)Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].eventKey
																			}
																		);

        yield return arEncrypt.coroutine;

        o_game_event_dungeon_complete_reward output = arEncrypt.Value;
        // On any error RewardComplete is set to true before the error handler runs, so callers
        // that wait on it do not hang.
        if (0 != output.o_result)
        {
            switch (output.o_result)
            {
                default:
                    RewardComplete = true;
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            yield break;
        }

        // Check_RewardComplete is handed to the notice panel, and the wait loop at the end
        // finishes only once it has run.
        PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowMessage(LocaleString.Find("Lobby.EventDungeon.MissionComplete"), Check_RewardComplete);

        // The mail check runs and the open mail panel is refreshed so the delivered reward can be
        // seen.
        yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));

        if (PanelRoot.Contains<UIPanel_Mail>())
        {
            PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
        }

        while (RewardComplete == false)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Notice callback that releases the wait in Coroutine_GAME_EVENT_DUNGEON_ROUNT_REWARD.
    /// </summary>
    void Check_RewardComplete()
    {
        RewardComplete = true;
    }
}
#endregion
