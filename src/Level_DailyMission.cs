/*
 * Runs a daily mission level. Coroutine_StartLevel spawns the party at startPoint and may play a
 * one-time tutorial. It then waits for the UI and the level-start flag, casts the leader and
 * team-deck skills, and starts Coroutine_UpdateLevel. That loop checks every frame for player
 * death or a cleared level design, then hands off to Coroutine_EndLevel. On success the round end
 * is reported and the reward requested, and rewardResult decides between the reward panel and an
 * immediate return to character select; on failure the player may resurrect, which restarts the
 * update loop, or the failed round is reported and the level is left. Static StartLevel_Info and
 * EndLevel_Info fields carry the point, gold and resurrection counters between these coroutines,
 * and each server call treats o_result 0 as success and passes any other result to
 * RootScript.HandleLogicErrorWebService.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using GameKernel;


/// <summary>
/// Level subclass whose overridden coroutines set state to StartLevel, then InLevel, then EndLevel;
/// an accepted resurrection sets it back to InLevel by restarting the update loop.
/// </summary>
public class Level_DailyMission : Level
{
    /// <summary>
    /// Spawn pose for the player avatar; if it is unassigned, Coroutine_StartLevel logs a warning
    /// and stops before creating any avatar, so the level never reaches InLevel.
    /// </summary>
    public Transform startPoint;
    
    /// <summary>
    /// Optional object activated for the first-time tutorial; when it is null the tutorial is
    /// skipped, but its event key is still saved.
    /// </summary>
    [SerializeField]
    LevelObject tutorialStartLevelObject;

    /// <summary>
    /// Outcome of Coroutine_RequestRoundReward, read by Coroutine_EndLevel: 0 opens the reward
    /// panel and 2 fades out to character select. It starts at 2 and is set back to 2 at the start
    /// of every request, so only a fully processed reward response leaves it at 0.
    /// </summary>
    private int rewardResult = 2;
    /// <summary>
    /// Before/after level and experience record for each party slot, filled by
    /// Coroutine_UpdateHeroStatus and cleared at the start of every call.
    /// </summary>
    private List<levelup_character_info> m_listLevelUp = new List<levelup_character_info>();

    protected override IEnumerator Coroutine_StartLevel()
    {
        // These fields are set before any early exit, so even an aborted start leaves state at
        // StartLevel and playtime at zero.
        state = eState.StartLevel;
        type = eType.DailyMission;
        playtime = 0f;

        // Reset the points shown by Coroutine_ShowNoticeMessage; only a successful clear report
        // with a guild score change sets them again.
        StartLevel_Info.getGuildPoint = 0;
        StartLevel_Info.getServicePoint = 0;
        // Reset so the revival count sent in the round-end requests counts only this run.
        StartLevel_Info.resurrectionCount = 0;

        SceneState_Level sceneState_Level = SceneState_Level.instance;

        if(null == startPoint)
        {
            Debug.LogWarning("startPoint is null!!!");
            yield break;
        }

        // Without a filled leader slot no avatar is created and the coroutine ends, so the update
        // loop never starts.
        Slot_Play_Hero_Info leaderSlotInfo = sceneState_Level.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
        if(leaderSlotInfo == null)
            yield break;

        if(leaderSlotInfo.isEmpty)
            yield break;


        // Copy the party heroes into a list so CreatePlayer can take them as an array.
        var listPlayHeroInfo = new List<Play_Hero_Info>();
        foreach(Play_Hero_Info hero in sceneState_Level.playerPartyInfo.playHeroInfos)
        {
            listPlayHeroInfo.Add(hero);
        }

        sceneState_Level.mainPanel.SetAlpha_GameUI(1.0f);

        AvatarManager.instance.CreatePlayer(
            listPlayHeroInfo.ToArray(),
            new AvatarController_Player(),
            Level.instance.levelObjectRoot.transform,
            "Prefabs/Avatar/Units/Player");

        // Place the new avatar at startPoint and make the camera follow it before any tutorial or
        // skill runs.
        AvatarManager.instance.avatarPlayer.transform.position = startPoint.position;
        AvatarManager.instance.avatarPlayer.transform.rotation = startPoint.rotation;
        sceneState_Level.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
        sceneState_Level.mainCameraController.SetView(GameOption.cameraMode);

        // The event key is saved before the tutorial plays, so the tutorial is shown at most once
        // even if the level is left during it.
        if(!GameKernel.Document.GetClass<EventManager>().HasHistory("PikunTutorial"))
        {
            GameKernel.Document.GetClass<EventManager>().SaveEventKey("PikunTutorial");

            if(null != tutorialStartLevelObject)
            {
                tutorialStartLevelObject.Activate();

                // Wait frame by frame while Level.instance.pause is true, so the rest of start-up
                // runs only after the pause flag is cleared.
                while(Level.instance.pause == true)
                    yield return new WaitForEndOfFrame();
            }
        }

        if(null == tutorialStartLevelObject)
            tutorialStartLevelObject = null;

        sceneState_Level.mainPanel.levelNoticePanel.titleNoticeText.text = sceneState_Level.stageInfo.Name;

        // Both the player panel's isStarted and the scene's isLevelStart must be true before any
        // skill is cast; if either is false, the wait continues.
        while(!sceneState_Level.mainPanel.playerPanel.isStarted || !sceneState_Level.isLevelStart)
            yield return new WaitForEndOfFrame();

        // The leader skill goes first, and the loop below waits until the avatar's state name is
        // no longer Skill, so the later skills do not overlap it.
        AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);

        while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
            yield return new WaitForEndOfFrame();

        // Unwrap the SecureInt start skills into plain ints for CreateSpawnSkillEffect.
        var listStartSkill = new List<int>();
        foreach(SecureInt startSkill in StartLevel_Info.startSkillList)
            listStartSkill.Add(startSkill);

        AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);

        // Each team deck skill is cast with the player avatar as its own target and is waited out
        // before the next one starts, in list order.
        if(AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null)
        {
            foreach(SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
            {
                AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);

                while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
                    yield return new WaitForEndOfFrame();
            }
        }

        // Start the level design named by the stage, then start the per-frame update loop, which
        // sets state to InLevel.
        levelDesignManager.StartLevel(sceneState_Level.stageInfo.LevelDesignName);

        StartCoroutine(Coroutine_UpdateLevel());

        // StartCoroutine runs Coroutine_UpdateLevel up to its first yield at once, so state here
        // is already InLevel, or EndLevel if the first check ended the level. The current hp of
        // each hero status is then stored as RecordedMinHP; heroes without an option value are
        // skipped.
        if(Level.instance != null)
        {
            if(Level.instance.state == Level.eState.InLevel || Level.instance.state == Level.eState.EndLevel)
            {
                if(AvatarManager.instance.avatarPlayer != null)
                {
                    var statusEnumerator = AvatarManager.instance.avatarPlayer.formula.statusEnumerator;
                    while(statusEnumerator.MoveNext())
                    {
                        Formula_Status status = statusEnumerator.Current.Value;
                        var optionValue = EndLevel_Info.GetAdditionalHeroOptionValue(status.playHeroInfo.char_no);
                        if(optionValue != null)
                            optionValue.RecordedMinHP = status.hp;
                    }
                }
            }
        }
        // The hero option value coroutine is started with flags true,false at start and false,true
        // on the end paths, and it is not awaited.
        StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "P", StartLevel_Info.game_start_time, true, false));

        yield break;
    }

    /// <summary>
    /// Shows slide messages for gained guild points and service points, waiting 0.3 seconds after
    /// each so they appear one by one; a value of zero shows nothing. Newly completed quests are
    /// shown when QuestManager's count is above StartLevel_Info.preQuestCompleteCount.
    /// </summary>
    IEnumerator Coroutine_ShowNoticeMessage()
    {
        if(StartLevel_Info.getGuildPoint != 0)
        {
            PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>().ShowMessage(StartLevel_Info.getGuildPoint);
            yield return new WaitForSeconds(0.3f);
        }

        if(StartLevel_Info.getServicePoint != 0)
        {
            PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>().ShowMessage(StartLevel_Info.getServicePoint);
            yield return new WaitForSeconds(0.3f);
        }

        if(StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
        {
            PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK");
        }
    }

    protected override IEnumerator Coroutine_EndLevel()
    {
        state = eState.EndLevel;

        // In the finale, time scale starts at 0.3 and rises linearly to 1 over the factors from
        // Loops.LinearFactor(finaleTime, 1f).
        float finaleTime = 1f;
        float finaleTimeScale = 0.3f;
        float waitGoLobbyTime = 1f;

        if(result == eResult.Success)
        {
            VibrateFacade.VibrateNotify(2f);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0f);

            AudioManager.instance.Stop(eSOURCE.BGM);
            SceneState_Level.instance.mainCameraController.InterpolationView(2);

            bool isPlaySound = false;

            Time.timeScale = finaleTimeScale;
            foreach (float factor in Loops.LinearFactor(finaleTime, 1f))
            {
                // The victory sound plays once, on the first frame whose factor is above 0.1.
                if (factor > 0.1f && !isPlaySound)
                {
                    isPlaySound = true;
                    AudioManager.instance.PlayOneShot(eSOURCE.BGM, "victory");
                }
                // Linear ramp: a factor of 0.5 gives 0.3 + 0.7 * 0.5 = 0.65.
                Time.timeScale = finaleTimeScale + (1f - finaleTimeScale) * factor;
                yield return new WaitForEndOfFrame();
            }
            // Set to exactly 1 after the loop, so normal speed is restored even if the last factor
            // was below 1.
            Time.timeScale = 1f;

            AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
            AvatarManager.instance.avatarPlayer.Cheer();

            // Random.Range with int arguments excludes the upper bound, so iRandom is 1 or 2, and
            // the clip key ends with that number and the hero's Sex value.
            int iRandom = Random.Range(0, 2) + 1;
            AudioManager.instance.Play(eSOURCE.FXINT1, "HeroComment.Player.MissionSuccess"
                    + (iRandom).ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);

            // Hide the channel and chat panels before the result panel is shown.
            if (PanelRoot.Contains<UIPanel_SelectChannel>())
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }
            if(PanelRoot.Contains<UIPanel_Chatting>())
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }

            PanelRoot.Show<UIPanel_Level_Clear>();
            // Block until the clear panel reports isDone, then hide it before the server calls.
            while(!PanelRoot.Get<UIPanel_Level_Clear>().isDone)
                yield return new WaitForEndOfFrame();
            PanelRoot.Hide<UIPanel_Level_Clear>();

            // Success stores no gold in EndLevel_Info, while the fail path stores the avatar's
            // gold.
            EndLevel_Info.takeGold = 0;

            // The clear report finishes before the reward request starts, so guild points and play
            // coins are updated first.
            yield return StartCoroutine(Coroutine_RoundEndClear());
            yield return StartCoroutine(Coroutine_RequestRoundReward());

            StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "P", StartLevel_Info.game_start_time, false, true));

            //퀘스트 갱신
            QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.pikunMountain_try, 1, 0);
            // The quest flush runs on the root coroutine runner and is awaited before the reward
            // outcome is acted on.
            yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

            // With 0, the reward panel's exit callback RewardExit later shows notices and leaves
            // the level. With 2, the game fades out and loads character select at once. Any other
            // value does neither.
            if (rewardResult == 0)
            {
                PanelRoot.Show<UIPanel_Level_Reward>();
                PanelRoot.Get<UIPanel_Level_Reward>()._onExitcallBack = this.RewardExit;
            }
            else if (rewardResult == 2)
            {
                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                LevelFacade.LoadLevel("Character_select");
            }

            // Reset after a clear so the next run counts revivals from zero.
            StartLevel_Info.resurrectionCount = 0;
        }
        else if(result == eResult.Fail)
        {
            // Same 1-or-2 random choice as on success, using the fail comment clips.
            int iRandom = Random.Range(0, 2) + 1;
            AudioManager.instance.Play(eSOURCE.FXINT1, "HeroComment.Player.MissionFail"
                    + (iRandom).ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);

            // Camera view 1 and a hidden game UI during the pause before the resurrection panel.
            SceneState_Level.instance.mainCameraController.InterpolationView(1);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0f);

            yield return new WaitForSeconds(waitGoLobbyTime);

            if(PanelRoot.Contains<UIPanel_SelectChannel>())
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }
            if(PanelRoot.Contains<UIPanel_Chatting>())
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }

            //Revival
            PanelRoot.Show<UIPanel_Level_Resurrection>();
            // Block until the resurrection panel is done, then branch on its result.
            while(!PanelRoot.Get<UIPanel_Level_Resurrection>().isDone)
                yield return new WaitForEndOfFrame();

            // A nonzero result resumes play: the camera and game UI come back and the update loop
            // restarts, which sets state to InLevel again. resurrectionCount is not reset on this
            // path.
            if(PanelRoot.Get<UIPanel_Level_Resurrection>().result != 0)
            {
                SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);
                SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1f);

                StartCoroutine(Coroutine_UpdateLevel());
            }
            else
            {
                // Keep the gold the avatar gathered this run in EndLevel_Info.
                EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

                // The failed round is reported and awaited before the quest progress update.
                yield return StartCoroutine(Coroutine_RoundEndFail());

                //퀘스트 갱신
                QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.pikunMountain_try, 1, 0);
                yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

                // Notices are started without waiting, so they run alongside the fail panel.
                StartCoroutine(Coroutine_ShowNoticeMessage());

                StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "P", StartLevel_Info.game_start_time, false, true));

                PanelRoot.Show<UIPanel_Level_Fail>();

                while(!PanelRoot.Get<UIPanel_Level_Fail>().isDone)
                    yield return new WaitForEndOfFrame();

                // Fade out for 0.2 seconds and wait for it to finish before loading character
                // select.
                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

                LevelFacade.LoadLevel("Character_select");

                StartLevel_Info.resurrectionCount = 0;
            }
        }
    }

    /// <summary>
    /// Checks once per frame. Death is checked before clear, so if both hold on the same frame the
    /// result is Fail; on a clear, all remaining enemies are killed. The loop only ends by starting
    /// Coroutine_EndLevel.
    /// </summary>
    protected override IEnumerator Coroutine_UpdateLevel()
    {
        state = eState.InLevel;

        while(true)
        {
            // Scaled frame time, so the slow-motion finale adds less. The round-end requests send
            // it as whole seconds, for example 95.8 becomes 95.
            this.playtime += Time.deltaTime;

            if(AvatarManager.instance.avatarPlayer.formula.isDead)
            {
                result = eResult.Fail;
                break;
            }

            if(levelDesignManager.currentLevelDesign.isClear)
            {
                result = eResult.Success;
                AvatarManager.instance.KillEnemyAll();
                break;
            }

            yield return new WaitForEndOfFrame();
        }

        StartCoroutine(Coroutine_EndLevel());
    }

    /// <summary>
    /// Reports the experience each hero gained to the server and applies the returned levels
    /// locally; m_listLevelUp keeps a before-and-after entry for every party slot up to eParty_2.
    /// </summary>
    public IEnumerator Coroutine_UpdateHeroStatus()
    {
        m_listLevelUp.Clear();
        foreach(var it in Player_Info.instance.CurrentPartyList)
        {
            // Only party slots up to eParty_2 get an entry; later slots are skipped.
            if (it.Key > Player_Info.ePartySlot.eParty_2)
                continue;

            // Each entry starts with the hero's current exp and level as both the start and end
            // value and zero gained exp, so heroes that gain nothing show unchanged values.
            levelup_character_info Info = new levelup_character_info();

            Info.char_no = it.Value.char_no;
            Info.char_index = it.Value.recordHeroInfo.Index;
            Info.add_exp = 0;
            Info.char_exp_s = it.Value.exp;
            Info.char_exp_e = it.Value.exp;
            Info.char_level_s = it.Value.lv;
            Info.char_level_e = it.Value.lv;

            m_listLevelUp.Add(Info);
        }

        // Only statuses that gained experience are sent. If none did, the server is not called and
        // m_listLevelUp keeps only the unchanged entries.
        List<levelup_character_info> listLevelUp = new List<levelup_character_info>();

        foreach (Formula_Status status in AvatarManager.instance.avatarPlayer.formula.statuses)
        {
            if (status.takeExp == 0)
                continue;

            levelup_character_info levelUpInfo = new levelup_character_info();
            levelUpInfo.char_no = status.playHeroInfo.char_no;
            levelUpInfo.char_index = status.playHeroInfo.recordHeroInfo.Index;
            levelUpInfo.add_exp = status.takeExp;
            levelUpInfo.char_exp_s = status.startExp;
            levelUpInfo.char_exp_e = status.exp;
            levelUpInfo.char_level_s = status.startLevel;
            levelUpInfo.char_level_e = status.level;
            listLevelUp.Add(levelUpInfo);
        }

        if (listLevelUp.Count == 0)
            yield break;

        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_levelexp_u, i_character_levelexp_u, Game>(
            webFacade,
            new CryptoFacade.serviceMethod<o_character_levelexp_u, i_character_levelexp_u>(webFacade.Service.P_CHARACTER_LEVELEXP_U),
            new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
            new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
            new i_character_levelexp_u
            {
                i_game_no = StartLevel_Info.gameNo,
                i_user_no = Player_Info.instance.User_no,
                i_char_list = listLevelUp.ToArray(),
            }
        );

        yield return arEncrypt.coroutine;

        o_character_levelexp_u output = arEncrypt.Value;

        // Results 0 and 220180004 both apply the new levels; any other result goes to the error
        // handler and no local data changes.
        switch (output.o_result)
        {
            case 0:
            case 220180004:
                foreach (levelup_character_info info in listLevelUp)
                {
                    var heroInfo = Player_Info.instance.FindHero(info.char_no);
                    if (heroInfo != null)
                    {
                        if (heroInfo.char_no == info.char_no)
                        {
                            // The local hero takes the end level and exp from the list that was
                            // sent, not from the response.
                            heroInfo.lv = info.char_level_e;
                            heroInfo.exp = info.char_exp_e;
                        }

                        // Copy the change into the matching m_listLevelUp entry. Heroes in slots
                        // past eParty_2 have no entry, so only their hero record is updated.
                        foreach (var it in m_listLevelUp)
                        {
                            if (it.char_no == info.char_no)
                            {
                                it.add_exp = info.add_exp;
                                it.char_exp_s = info.char_exp_s;
                                it.char_exp_e = info.char_exp_e;
                                it.char_level_s = info.char_level_s;
                                it.char_level_e = info.char_level_e;
                                break;
                            }
                        }
                    }

                    // Level quests are updated only for heroes whose transcend_Step is 0, with one
                    // quest type per class; a class not listed updates nothing.
                    if (heroInfo != null && heroInfo.transcend_Step == 0)
                    {
                        switch (heroInfo.Class)
                        {
                            case Record_Hero_Info.eClass.Warrior:
                                QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_1, info.char_level_e, 1);
                                break;
                            case Record_Hero_Info.eClass.Fighter:
                                QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_2, info.char_level_e, 1);
                                break;
                            case Record_Hero_Info.eClass.Archer:
                                QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_3, info.char_level_e, 1);
                                break;
                            case Record_Hero_Info.eClass.Wizard:
                                QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_4, info.char_level_e, 1);
                                break;
                            case Record_Hero_Info.eClass.Priest:
                                QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_5, info.char_level_e, 1);
                                break;
                            case Record_Hero_Info.eClass.Shaman:
                                QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_6, info.char_level_e, 1);
                                break;
                            case Record_Hero_Info.eClass.Blader:
                                QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_7, info.char_level_e, 1);
                                break;
                        }
                    }
                }
                break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }

    }

    /// <summary>
    /// Reports a cleared round (i_cleared_stage 1) with the revival count, auto-battle and
    /// auto-skill as 0 or 1, and whole seconds played. The platform hash refresh is awaited before
    /// the hash is computed from CryptoFacade.XcSeed.
    /// </summary>
    public IEnumerator Coroutine_RoundEndClear()
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        // resurrectionCount and the option flags are narrowed to sbyte, so a count above 127 wraps
        // around.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_pig_round_end, i_game_pig_round_end, Game>(
            webFacade,
            new CryptoFacade.serviceMethod<o_game_pig_round_end, i_game_pig_round_end>(webFacade.Service.P_GAME_PIG_ROUND_END),
            new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
            new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
            new i_game_pig_round_end
            {
                i_game_no = StartLevel_Info.gameNo,
                i_user_no = Player_Info.instance.User_no,
                i_cleared_stage = 1,
                xhash = hash,
                i_revival_cnt = (sbyte)StartLevel_Info.resurrectionCount,
                i_auto_battle_cnt = (sbyte)(GameOption.autoBattle ? 1 : 0),
                i_auto_skill_cnt = (sbyte)(GameOption.autoSkill ? 1 : 0),
                i_play_real_sec = (int)playtime,
            }
        );

        yield return arEncrypt.coroutine;

        o_game_pig_round_end output = arEncrypt.Value;
        switch (output.o_result)
        {
            case 0:
                // 길드 점수 변경 
                if (output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null)
                {
                    GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;

                    // If the user is not found in the guild's member list, the guild score is
                    // still updated but no gained points are recorded.
                    GuildUserinfo info = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
                    if (info != null)
                    {
                        // Gains are differences between values: a clan score of 1500 before and
                        // 1520 after gives getGuildPoint 20. Service points compare the new
                        // loyalty with the cached info.loyalty, so this must run before that cache
                        // is overwritten below.
                        StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                        StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - info.loyalty);

                        info.score = output.o_cur_score;
                        info.loyalty = output.o_cur_loyalty;
                    }
                }
                // The Pig play coin is synced with the server's remaining coins and elapsed
                // seconds whether or not the guild score changed.
                Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).SetServerSyncInfo(output.o_remain_coin, output.o_passed_sec);
                break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }

    /// <summary>
    /// Same request as Coroutine_RoundEndClear but with i_cleared_stage 0; on success only the play
    /// coin is synced and guild data is left untouched.
    /// </summary>
    public IEnumerator Coroutine_RoundEndFail()
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_pig_round_end, i_game_pig_round_end, Game>(
            webFacade,
            new CryptoFacade.serviceMethod<o_game_pig_round_end, i_game_pig_round_end>(webFacade.Service.P_GAME_PIG_ROUND_END),
            new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
            new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
            new i_game_pig_round_end
            {
                i_game_no = StartLevel_Info.gameNo,
                i_user_no = Player_Info.instance.User_no,
                i_cleared_stage = 0,
                xhash = hash,
                i_revival_cnt = (sbyte)StartLevel_Info.resurrectionCount,
                i_auto_battle_cnt = (sbyte)(GameOption.autoBattle ? 1 : 0),
                i_auto_skill_cnt = (sbyte)(GameOption.autoSkill ? 1 : 0),
                i_play_real_sec = (int)playtime,
            }
        );

        yield return arEncrypt.coroutine;

        o_game_pig_round_end output = arEncrypt.Value;
        switch (output.o_result)
        {
            case 0:
                Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).SetServerSyncInfo(output.o_remain_coin, output.o_passed_sec);
                break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }

    private void exitNow()
    {
        StartCoroutine(Coroutine_exitNow());
    }

    /// <summary>
    /// Starts the notices without waiting for them and gives them 1 second, then fades out for 0.2
    /// seconds and loads character select.
    /// </summary>
    public IEnumerator Coroutine_exitNow()
    {
        StartCoroutine(Coroutine_ShowNoticeMessage());

        yield return new WaitForSeconds(1f);

        PanelRoot.Show<UIPanel_Fade>();
        yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

        LevelFacade.LoadLevel("Character_select");
    }

    /// <summary>
    /// Requests this mission's reward by recordStageInfo.Index and stores it in Player_Info and
    /// Reward_Info; rewardResult stays 2 unless every step completes.
    /// </summary>
    public IEnumerator Coroutine_RequestRoundReward()
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        rewardResult = 2;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v19, Game>(
            webFacade,
            new CryptoFacade.serviceMethod<o_game_round_reward_v19, i_game_round_reward_v19>(webFacade.Service.P_GAME_PIG_ROUND_REWARD),
            new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
            new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
            new i_game_round_reward_v19
            {
                i_mission_index = (int)StartLevel_Info.recordStageInfo.Index,
                i_game_no = StartLevel_Info.gameNo,
                i_user_no = Player_Info.instance.User_no,
                xhash = hash,
            }
        );

        yield return arEncrypt.coroutine;

        o_game_round_reward_v19 output = arEncrypt.Value;

        // 닫기 버튼만 제공
        if (output.o_result != 0)
        {
            rewardResult = 2;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // 여기서 데이터를 갱신
        // 보상은 하나인 상황.
        UserResult rewardInfo = output.o_mission_reward.rewarded_list[0];

        // Only the first reward changes player data here: type 1 sets gold to the server's current
        // money, type 2 creates a hero, and type 3 adds a rune with the server's count. Other
        // types change nothing here, but every reward still goes into Reward_Info below.
        if (rewardInfo.type == 1)
        {
            Player_Info.instance.Gold = output.o_db.o_cur_money;
        }
        else if (rewardInfo.type == 2)
        {
            // An index not found in Table_Hero_Info skips hero creation, the illustration update
            // and the hero quest update.
            var recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", rewardInfo.value) as Record_Hero_Info;
            if (recordHeroInfo != null)
            {
                CreateHeroDesc createHeroDesc = new CreateHeroDesc();
                // Clear the descriptor first, then fill only the server character number, the
                // table index and level 1.
                createHeroDesc.Clear();
                createHeroDesc.char_no = output.o_db.o_char_no;
                createHeroDesc.char_index = rewardInfo.value;
                createHeroDesc.char_level = 1;

                HeroInfo newHero = Player_Info.instance.CreateHeroInfo(createHeroDesc);
                if (newHero == null)
                {
                    // If CreateHeroInfo returns null, an error message is shown, but the
                    // illustration and quest updates below still run.
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.client.HeroReward");
                }
                else
                {
                    newHero.new_hero = true;
                    newHero.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);
                    newHero.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
                }

                // The illustration update takes an array and is awaited before the hero quest
                // update.
                int[] heroIndex = { createHeroDesc.char_index };
                yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));

                QuestManager.instance.GetHero_QuestUpdate();
            }
        }
        else if (rewardInfo.type == 3)
        {
            RuneInfo newRune = Player_Info.instance.InsertRuneList(rewardInfo.value, output.o_db.o_cur_rune_count);
            if (newRune != null)
                newRune.newRune = true;
        }

        // Reset before inserting, so the reward window holds only this round's rewarded and
        // candidate items, each keyed by its index.
        Reward_Info.instance.Reset();
        foreach (UserResult result in output.o_mission_reward.rewarded_list)
        {
            Candidate_RewardItem rewardItem = new Candidate_RewardItem();
            rewardItem.index = result.index;
            rewardItem.type = (Candidate_RewardItem.eRewardType)result.type;
            rewardItem.value = result.value;

            // 다 꿍쳐서 보상창에서 표시되게.
            Reward_Info.instance.InsertRewardItemList(rewardItem.index, rewardItem);
        }

        foreach (UserResult result in output.o_mission_reward.candidate_list)
        {
            Candidate_RewardItem rewardItem = new Candidate_RewardItem();
            rewardItem.index = result.index;
            rewardItem.type = (Candidate_RewardItem.eRewardType)result.type;
            rewardItem.value = result.value;

            Reward_Info.instance.InsertCandidateRewardItemList(rewardItem.index, rewardItem);
        }

        // Set last, so an error or an exception earlier in this coroutine leaves rewardResult at
        // 2.
        rewardResult = 0;
    }

    /// <summary>
    /// Exit callback for UIPanel_Level_Reward; it starts the same notice, fade and load sequence as
    /// exitNow.
    /// </summary>
    private void RewardExit()
    {
        StartCoroutine(Coroutine_exitNow());
    }
}
