/*
 * Runs one attribute-dungeon round, from spawning the party to the result screens.
 * Coroutine_StartLevel places the player avatar at startPoint, shows a first-time tutorial, waits
 * for the UI, casts the leader and team-deck skills, then starts the level design and
 * Coroutine_UpdateLevel. Coroutine_UpdateLevel polls each frame for death or clear, sets result
 * and hands over to Coroutine_EndLevel. On success, the end coroutine awaits the hero exp update,
 * the round-end report, the quest updates and the reward request in that order, and rewardResult
 * then picks a reward panel or a return to character select. On failure it reports the loss or
 * offers a resurrection that restarts the update loop, while StartLevel_Info, EndLevel_Info and
 * m_listLevelUp carry the gains between these steps.
 */
using GameKernel;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Overrides Level's start, update and end coroutines, which run as coroutines on this component.
/// The end coroutine can start the update loop again after a resurrection, so one round may pass
/// through update and end more than once.
/// </summary>
public class Level_AttributeDungeon : Level
{
    /// <summary>
    /// Spawn position and facing for the player avatar. If it is null, the start coroutine logs a
    /// warning and stops, so no avatar is created and the update loop is never started.
    /// </summary>
    public Transform startPoint;

    /// <summary>
    /// Optional scene object that is activated only on the first entry, when the "PikunTutorial"
    /// event key has no history yet.
    /// </summary>
    [SerializeField]
    private LevelObject tutorialStartLevelObject;

    /// <summary>
    /// Outcome of Coroutine_RequestRoundReward as read by the end coroutine. 0 means the reward
    /// reply was fully applied and the reward panel should be shown; 2 means return to character
    /// select. It starts at 2 and is reset to 2 at the start of every reward request.
    /// </summary>
    private int rewardResult = 2;
    /// <summary>
    /// Result-panel rows, one per main party slot, rebuilt by Coroutine_UpdateHeroStatus and handed
    /// to the clear-result panel by Coroutine_exitNow.
    /// </summary>
    private List<levelup_character_info> m_listLevelUp = new List<levelup_character_info>();

    /// <summary>
    /// The steps run in order and several wait across frames, so nothing later (skills, level
    /// design, update loop) happens until the UI and the leader skill are finished.
    /// </summary>
    protected override IEnumerator Coroutine_StartLevel()
    {
        // The counters reset below are filled by the round-end replies and read by the notice
        // coroutine, so clearing them here keeps values from an earlier round from being shown
        // again.
        this.state = Level.eState.StartLevel;
        this.type = Level.eType.AttributeDungeon;
        this.playtime = 0f;
        StartLevel_Info.getGuildPoint = 0;
        StartLevel_Info.getServicePoint = 0;
        StartLevel_Info.getExtensionPoint_R = 0;
        StartLevel_Info.getExtensionPoint_G = 0;
        StartLevel_Info.getExtensionPoint_B = 0;
		StartLevel_Info.resurrectionCount = 0;
        if (null == this.startPoint)
        {
            UnityEngine.Debug.LogWarning("startPoint is null!!!");
        }
        else
        {
            // A missing or empty leader slot ends the coroutine with state still StartLevel, so no
            // avatar and no update loop exist for this level.
            Slot_Play_Hero_Info leaderSlotI = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
            if (leaderSlotI == null)
            {
                yield break;
            }
            if (leaderSlotI.isEmpty)
            {
                yield break;
            }
            // Collects every play-hero entry of the party so CreatePlayer can take them as an
            // array, leader and others together.
            List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
            foreach (Play_Hero_Info pI in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
            {
                listPlayHeroInfo.Add(pI);
            }
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1f);
            // The avatar is parented under the level object root and built from the given player
            // prefab path before it is moved to startPoint.
            AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");
            AvatarManager.instance.avatarPlayer.transform.position = this.startPoint.position;
            AvatarManager.instance.avatarPlayer.transform.rotation = this.startPoint.rotation;
            // The camera follows the new avatar and takes the view mode saved in the game options.
            SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
            SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);

            //
            // Tutorial
            //
            if (!GameKernel.Document.GetClass<EventManager>().HasHistory("PikunTutorial"))
            {
                // The key is saved before the tutorial object is activated, so the tutorial does
                // not run again on a later entry, whether or not it is finished.
                GameKernel.Document.GetClass<EventManager>().SaveEventKey("PikunTutorial");

                if (null != tutorialStartLevelObject)
                {
                    tutorialStartLevelObject.Activate();
                    
                    // Holds the start sequence for as long as Level.instance.pause is true; if it
                    // is already false on this frame the loop is skipped at once.
                    while (Level.instance.pause)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                }
            }

            if (null == tutorialStartLevelObject)
            {
                tutorialStartLevelObject = null;
            }

            // The level notice title shows the stage name from the current stage info.
            SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;

            // Both conditions must hold before play goes on: the player panel has started and the
            // scene state reports the level as started. Either one being false keeps waiting one
            // frame at a time.
            while (SceneState_Level.instance.mainPanel.playerPanel.isStarted == false || SceneState_Level.instance.isLevelStart == false)
            {
                yield return new WaitForEndOfFrame();
            }

            // With auto play on, a one-time auto-battle message is shown before the first skill
            // cast.
            if (GameOption.enableAutoGame)
            {
                PanelRoot.Show<UIPanel_Message_AutoBattle>().ShowLocaleString("Common.AutoBattleStart.Msg");
            }

            // The leader skill is cast first, and the loop waits while the avatar's state name
            // reads "Skill", so the spawn effects and deck skills start only after that cast has
            // ended.
            AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
            while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
            {
                yield return new WaitForEndOfFrame();
            }

            List<int> listStartSkill = null;

            // A fresh list is filled with the skill numbers from StartLevel_Info so the spawn
            // effect receives its own copy of the start skills.
            listStartSkill = new List<int>();
            foreach (int skillNo in StartLevel_Info.startSkillList)
            {
                listStartSkill.Add(skillNo);
            }

            AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);

            // Each team-deck skill is cast with the player avatar as its target, one after
            // another, and each waits for the "Skill" state to end before the next is cast. A null
            // list skips this step.
            if (AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null)
            {
                foreach (SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
                {
                    AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
                    while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
                    {
                        yield return new WaitForEndOfFrame();
                    }
                }
            }

            // The level design named in the stage info is started before the update loop.
            // StartCoroutine runs the loop's first part at once, so state is already InLevel, or
            // EndLevel if the player is dead on that first check, when the next lines run.
            this.levelDesignManager.StartLevel(SceneState_Level.instance.stageInfo.LevelDesignName);
            StartCoroutine(Coroutine_UpdateLevel());

            // Because the update loop has just set state, this check holds in the normal case. It
            // records each hero's current HP as RecordedMinHP in that hero's additional option
            // entry.
            if (Level.instance != null)
            {
                if (Level.instance.state == Level.eState.InLevel || Level.instance.state == Level.eState.EndLevel)
                {
                    if (AvatarManager.instance.avatarPlayer != null)
                    {
                        Dictionary<Play_Hero_Info, Formula_Status>.Enumerator itEnd_statusEnumerator = AvatarManager.instance.avatarPlayer.formula.statusEnumerator;
                        while (itEnd_statusEnumerator.MoveNext())
                        {
                            // Heroes with no additional option entry for their char_no are skipped
                            // and get no recorded HP.
                            Formula_Status pScript_Hero_Status = itEnd_statusEnumerator.Current.Value;
                            EndLevel_Info.AdditionalHeroOptionValue pOption = EndLevel_Info.GetAdditionalHeroOptionValue(pScript_Hero_Status.playHeroInfo.char_no);
                            if (pOption != null)
                            {
                                pOption.RecordedMinHP = pScript_Hero_Status.hp;
                            }
                        }
                    }
                }
            }

            // Not awaited, so it runs alongside play. The same coroutine is called again at round
            // end with the two boolean flags swapped.
            StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "R", StartLevel_Info.game_start_time, true, false));
        }
    }


    /// <summary>
    /// At most one essence slide is shown, because the four checks are an else-if chain in the
    /// order fire, ice, earth, electric. For example, with fire 0, ice 3 and earth 5, only the ice
    /// slide with 3 appears. That slide receives ShowNoticeMessageLevelUp as its event handler.
    /// Guild point, service point and quest completion notices follow, and each shown slide is
    /// followed by a 0.3 s scaled wait.
    /// </summary>
    private IEnumerator Coroutine_ShowNoticeMessage()
    {
        if (0 != StartLevel_Info.getEssenceFire)
        {
            PanelRoot.Show<UIPanel_Message_Material_Slide>().ShowMessage(Player_Info.eMaterial.eEssence_Fire, StartLevel_Info.getEssenceFire, new ShowHidePanel.onEventHandler(ShowNoticeMessageLevelUp), false);
            yield return new WaitForSeconds(0.3f);
        }
        else if (0 != StartLevel_Info.getEssenceIce)
        {
            PanelRoot.Show<UIPanel_Message_Material_Slide>().ShowMessage(Player_Info.eMaterial.eEssence_Ice, StartLevel_Info.getEssenceIce, new ShowHidePanel.onEventHandler(ShowNoticeMessageLevelUp), false);
            yield return new WaitForSeconds(0.3f);
        }
        else if (0 != StartLevel_Info.getEssenceEarth)
        {
            PanelRoot.Show<UIPanel_Message_Material_Slide>().ShowMessage(Player_Info.eMaterial.eEssence_Earth, StartLevel_Info.getEssenceEarth, new ShowHidePanel.onEventHandler(ShowNoticeMessageLevelUp), false);
            yield return new WaitForSeconds(0.3f);
        }
        else if (0 != StartLevel_Info.getEssenceElectric)
        {
            PanelRoot.Show<UIPanel_Message_Material_Slide>().ShowMessage(Player_Info.eMaterial.eEssence_Electric, StartLevel_Info.getEssenceElectric, new ShowHidePanel.onEventHandler(ShowNoticeMessageLevelUp), false);
            yield return new WaitForSeconds(0.3f);
        }

        if (0 != StartLevel_Info.getGuildPoint)
        {
            PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>().ShowMessage(StartLevel_Info.getGuildPoint, null, false);
            yield return new WaitForSeconds(0.3f);
        }

        if (0 != StartLevel_Info.getServicePoint)
        {
            PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>().ShowMessage(StartLevel_Info.getServicePoint);
            yield return new WaitForSeconds(0.3f);
        }

        // The quest notice appears only when the completed-quest count has grown since the round
        // started, not once per newly completed quest.
        if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
        {
            PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK");
        }
    }

    /// <summary>
    /// Shows one slide for each extension colour whose gain is non-zero, in the order red, blue,
    /// green, with no wait between them. The gains are the differences worked out in
    /// Coroutine_RoundEndClear, so a negative difference is shown as well.
    /// </summary>
    public void ShowNoticeMessageLevelUp()
    {
        if (0 != StartLevel_Info.getExtensionPoint_R)
        {
            PanelRoot.Show<UIPanel_Message_UserLvExtension_Slide>().ShowMessage(Record_UserLv_Extension_Info.eType.Red, StartLevel_Info.getExtensionPoint_R);
        }
        if (0 != StartLevel_Info.getExtensionPoint_B)
        {
            PanelRoot.Show<UIPanel_Message_UserLvExtension_Slide>().ShowMessage(Record_UserLv_Extension_Info.eType.Blue, StartLevel_Info.getExtensionPoint_B);
        }
        if (0 != StartLevel_Info.getExtensionPoint_G)
        {
            PanelRoot.Show<UIPanel_Message_UserLvExtension_Slide>().ShowMessage(Record_UserLv_Extension_Info.eType.Green, StartLevel_Info.getExtensionPoint_G);
        }
    }

    /// <summary>
    /// The try-count quest step is reported before the result is checked, so it is counted for
    /// success and failure alike. A result that is neither Success nor Fail ends the coroutine
    /// right after that step.
    /// </summary>
    protected override IEnumerator Coroutine_EndLevel()
    {
        state = eState.EndLevel;

        float finaleTime = 1f;
        float finaleTimeScale = 0.3f;
        float waitGoLobbyTime = 1f;
        // arg is {1, 0}: the first element is the progress amount given to all three quest
        // managers.
        int[] arg = new int[2];
        arg[0] = 1;
        QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.AttributeDungeon_try, arg);
        QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.AttributeDungeon_try, arg);
        QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.AttributeDungeon_try, arg);

        if (result == eResult.Success)
        {
            // Success path: vibration, hidden game UI, stopped background music, and the camera
            // moved to view 2 before the slow-motion finale.
            VibrateFacade.VibrateNotify(2f);

            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0f);

            AudioManager.instance.Stop(AudioManager.eSourceType.BgSound);
            SceneState_Level.instance.mainCameraController.InterpolationView(2);

            bool isPlaySound = false;
            // Time is slowed to 0.3 and raised toward 1 as the factor grows. With a factor of 0.5,
            // the timeScale is 0.3 + 0.7 * 0.5 = 0.65. The victory sound starts once, on the first
            // factor above 0.1.
            Time.timeScale = finaleTimeScale;
            foreach (float factor in Loops.LinearFactor(finaleTime, 1f))
            {
                if (factor > 0.1f && isPlaySound == false)
                {
                    isPlaySound = true;
                    AudioManager.instance.PlayOneShot(AudioManager.eSourceType.BgSound, "victory", true);
                }
                Time.timeScale = finaleTimeScale + (1f - finaleTimeScale) * factor;
                yield return new WaitForEndOfFrame();
            }
            // Sets timeScale to exactly 1 after the loop, whatever the last factor was, so later
            // waits run at normal speed.
            Time.timeScale = 1f;

            AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
            AvatarManager.instance.avatarPlayer.Cheer();

            // Random.Range with int bounds excludes the upper bound, so iRandom is 1 or 2. The
            // voice key ends with the leader hero's sex value.
            int iRandom = UnityEngine.Random.Range(0, 2) + 1;
            AudioManager.instance.Play(
                AudioManager.eSourceType.VoiceSound,
                "HeroComment.Player.MissionSuccess" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex,
                false
            );

            // The channel-select and chat panels are hidden, if open, before the clear panel is
            // shown.
            if (PanelRoot.Contains<UIPanel_SelectChannel>() == true)
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }

            if (PanelRoot.Contains<UIPanel_Chatting>() == true)
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }

            // The success sequence blocks until the clear panel reports isDone, and only then
            // hides it and moves on to the server calls.
            PanelRoot.Show<UIPanel_Level_Clear>();
            while (PanelRoot.Get<UIPanel_Level_Clear>().isDone == false)
            {
                yield return new WaitForEndOfFrame();
            }
            PanelRoot.Hide<UIPanel_Level_Clear>();

            // A successful round reports no gold here, while both failure paths store the avatar's
            // gold in takeGold.
            EndLevel_Info.takeGold = 0;

            // Each step is awaited, so they run strictly in order. The hero exp update fills
            // m_listLevelUp, the round-end report updates user exp and the gain counters, the
            // quests are updated from the cleared stage, and only then is the reward requested. A
            // server error ends only the step it occurs in.
            yield return StartCoroutine(Coroutine_UpdateHeroStatus());

            yield return StartCoroutine(Coroutine_RoundEndClear());
            RoundEndClear_QuestUpdate();

            yield return StartCoroutine(Coroutine_RequestRoundReward());
            // Fire-and-forget, like the call at level start but with the flags the other way
            // round.
            StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "R", StartLevel_Info.game_start_time, false, true));

            // rewardResult 0 shows the reward panel, whose exit callback leads to the clear-result
            // panel through RewardExit. A reward error leaves 2, which fades out and loads
            // Character_select without any result panel.
            if (rewardResult == 0)
            {
                PanelRoot.Show<UIPanel_TowerReward>()._onExitcallBack = RewardExit;
            }
            else if (rewardResult == 2)
            {
                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                LevelFacade.LoadLevel("Character_select");
            }

            // Runs after the LoadLevel call too, so the resurrection counter is cleared on both
            // reward outcomes.
            StartLevel_Info.resurrectionCount = 0;
        }
        else if (result == eResult.Fail)
        {
            // Failure voice line, again picked as variant 1 or 2 and ending with the leader's sex
            // value.
            int iRandom = UnityEngine.Random.Range(0, 2) + 1;
            AudioManager.instance.Play(
                AudioManager.eSourceType.VoiceSound,
                "HeroComment.Player.MissionFail" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex,
                false
            );

            // Camera view 1 and hidden game UI, followed by a one-second scaled wait before any
            // panel appears.
            SceneState_Level.instance.mainCameraController.InterpolationView(1);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0f);

            yield return new WaitForSeconds(waitGoLobbyTime);

            if (PanelRoot.Contains<UIPanel_SelectChannel>() == true)
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }

            if (PanelRoot.Contains<UIPanel_Chatting>() == true)
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }

            // With auto play on, no resurrection is offered. Gold is recorded, the hero exp, the
            // failed round and the quests are reported in order, the advice flag is set, and the
            // fail panel is shown before returning to character select.
            if (GameOption.enableAutoGame)
            {
                EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
                yield return StartCoroutine(Coroutine_UpdateHeroStatus());
                yield return StartCoroutine(Coroutine_RoundEndFail());
                RoundEndFail_QuestUpdate();

                StartLevel_Info.showAdvice = true;

                // The option-value call with "M" is made only for boss levels on this auto-play
                // failure path.
                if (StartLevel_Info.bossLevel)
                    StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "M", StartLevel_Info.game_start_time, false, true));

                StartCoroutine(Coroutine_ShowNoticeMessage());
                PanelRoot.Show<UIPanel_Level_Fail>();
                while (PanelRoot.Get<UIPanel_Level_Fail>().isDone == false)
                {
                    yield return new WaitForEndOfFrame();
                }

                // The current stage index is stored in moveStageIndex before the scene change.
                StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;

                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                LevelFacade.LoadLevel("Character_select");
            }
            else
            {
                // Without auto play, the player chooses on the resurrection panel, and the
                // coroutine waits for isDone before reading the choice.
                PanelRoot.Show<UIPanel_Level_Resurrection>();
                while (PanelRoot.Get<UIPanel_Level_Resurrection>().isDone == false)
                {
                    yield return new WaitForEndOfFrame();
                }

                // Cancel goes through the same reporting as the auto-play path, then shows the
                // fail panel and leaves for character select, using "R" for the option-value call.
                if (PanelRoot.Get<UIPanel_Level_Resurrection>().result == UIPanel_Level_Resurrection.eResult.cancel)
                {
                    EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
                    yield return StartCoroutine(Coroutine_UpdateHeroStatus());
                    yield return StartCoroutine(Coroutine_RoundEndFail());
                    RoundEndFail_QuestUpdate();

                    StartCoroutine(Coroutine_ShowNoticeMessage());
                    StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "R", StartLevel_Info.game_start_time, false, true));
                    PanelRoot.Show<UIPanel_Level_Fail>();
                    while (PanelRoot.Get<UIPanel_Level_Fail>().isDone == false)
                    {
                        yield return new WaitForEndOfFrame();
                    }

                    PanelRoot.Show<UIPanel_Fade>();
                    yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                    LevelFacade.LoadLevel("Character_select");

                    StartLevel_Info.resurrectionCount = 0;
                }
                else
                {
                    // Any other choice resumes play with the saved camera mode, visible UI and a
                    // new update loop. If the avatar's isDead is still true when the loop starts,
                    // its first check sets Fail again and re-enters this coroutine.
                    SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);

                    SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1f);
                    StartCoroutine(Coroutine_UpdateLevel());
                }
            }
        }
    }


    /// <summary>
    /// Exit callback given to the reward panel; it forwards to Coroutine_exitNow, which is an
    /// ordinary method and runs at once.
    /// </summary>
    private void RewardExit()
    {
        Coroutine_exitNow();
    }

    /// <summary>
    /// Each frame adds the scaled deltaTime to playtime, so the slow-motion finale is not part of
    /// it. Death is checked before clear, so when both hold on the same frame the result is Fail.
    /// On clear, all remaining enemies are killed before the loop ends.
    /// </summary>
    protected override IEnumerator Coroutine_UpdateLevel()
    {
        state = eState.InLevel;

        while (true)
        {
            playtime += Time.deltaTime;
            if (AvatarManager.instance.avatarPlayer.formula.isDead == true)
            {
                result = eResult.Fail;
                break;
            }

            if (levelDesignManager.currentLevelDesign.isClear == true)
            {
                result = eResult.Success;
                AvatarManager.instance.KillEnemyAll();
                break;
            }

            yield return new WaitForEndOfFrame();
        }

        // Started rather than awaited, so this loop ends here and the end coroutine runs on its
        // own.
        StartCoroutine(Coroutine_EndLevel());
    }

    /// <summary>
    /// Builds two lists. m_listLevelUp gets an unchanged row for every main party hero, so heroes
    /// who gained nothing still show on the result panel. listLevelUp gets only heroes with exp
    /// gained, and only those are sent to the server. If none gained exp, no call is made and the
    /// rows stay unchanged.
    /// </summary>
    public IEnumerator Coroutine_UpdateHeroStatus()
    {
        m_listLevelUp.Clear();

        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> kv in Player_Info.instance.CurrentPartyList)
        {
            // Slot values from eSupporters_1 upward are skipped, so this relies on the support slots
            // coming after every main slot in the enum.
            if (kv.Key >= Player_Info.ePartySlot.eSupporters_1)
            {
                continue;
            }

            // Baseline row: add_exp 0, and start and end exp and level both equal the hero's
            // current values.
            levelup_character_info Info = new levelup_character_info();
            Info.char_no = kv.Value.char_no;
            Info.char_index = (int)kv.Value.recordHeroInfo.Index;
            Info.add_exp = 0;
            Info.char_exp_s = (int)kv.Value.exp;
            Info.char_exp_e = (int)kv.Value.exp;
            Info.char_level_s = (int)kv.Value.lv;
            Info.char_level_e = (int)kv.Value.lv;
            Info.enchant_level2 = (byte)kv.Value.transcend_Step;
            m_listLevelUp.Add(Info);
        }

        List<levelup_character_info> listLevelUp = new List<levelup_character_info>();
        // Example: with three heroes where only one gained 120 exp, listLevelUp holds that one
        // entry with add_exp 120 and its start and end values from the battle status.
        foreach (Formula_Status formulaStatus in AvatarManager.instance.avatarPlayer.formula.statuses)
        {
            if (formulaStatus.takeExp == 0)
            {
                continue;
            }

            levelup_character_info levelUpInfo = new levelup_character_info();
            HeroInfo pHero = Player_Info.instance.FindHero(formulaStatus.playHeroInfo.char_no);

            levelUpInfo.char_no = formulaStatus.playHeroInfo.char_no;
            levelUpInfo.char_index = (int)formulaStatus.playHeroInfo.recordHeroInfo.Index;
            levelUpInfo.add_exp = formulaStatus.takeExp;
            levelUpInfo.char_exp_s = formulaStatus.startExp;
            levelUpInfo.char_exp_e = formulaStatus.exp;
            levelUpInfo.char_level_s = formulaStatus.startLevel;
            levelUpInfo.char_level_e = formulaStatus.level;
            // When FindHero does not resolve the char_no, enchant_level2 keeps its default value.
            if (null != pHero)
            {
                levelUpInfo.enchant_level2 = (byte)pHero.transcend_Step;
            }

            listLevelUp.Add(levelUpInfo);
        }

        if (listLevelUp.Count == 0)
            yield break;

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        // The header value is set on the service before the encrypted call; each server call in
        // this class does the same.
        webFacade.Service.EShdValue = CryptoFacade._header;

        // The request carries the game number, the user number and the changed heroes. The
        // coroutine waits for the reply before reading Value.
        CoroutineExention.Coroutine<o_character_levelexp_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_levelexp_u, i_character_levelexp_u, Game>(
            webFacade,
            webFacade.Service.P_CHARACTER_LEVELEXP_U, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_character_levelexp_u() { i_game_no = StartLevel_Info.gameNo, i_user_no = Player_Info.instance.User_no, i_char_list = listLevelUp.ToArray() }
        );
        yield return arEncrypt.coroutine;

        o_character_levelexp_u output = arEncrypt.Value;

        // A non-zero result stops the method after the error handler, except for 220180004, which
        // falls through and is applied like success.
        if (output.o_result != 0)
        {
            if (output.o_result != 220180004)
            {
                yield return RootScript.HandleLogicErrorWebService(output);
                yield break;
            }
        }

        // Levels and exp are set from the values this client sent, not from the reply. The
        // matching baseline row in m_listLevelUp is then overwritten, and only the first row with
        // the same char_no is changed.
        foreach (levelup_character_info info in listLevelUp)
        {
            HeroInfo pHero = Player_Info.instance.FindHero(info.char_no);
            if (null != pHero)
            {
                if (pHero.char_no == info.char_no)
                {
                    pHero.lv = (SecureInt)info.char_level_e;
                    pHero.exp = (SecureInt)info.char_exp_e;
                }

                // Heroes outside the main slots, such as supporters, have no baseline row, so they
                // are updated only in Player_Info.
                foreach (levelup_character_info info2 in m_listLevelUp)
                {
                    if (info2.char_no == info.char_no)
                    {
                        info2.add_exp = info.add_exp;
                        info2.char_exp_s = info.char_exp_s;
                        info2.char_exp_e = info.char_exp_e;
                        info2.char_level_s = info.char_level_s;
                        info2.char_level_e = info.char_level_e;
                        info2.enchant_level2 = info.enchant_level2;
                        break;
                    }
                }
            }
            // Heroes that FindHero cannot resolve get no level quest update.
            if (null != pHero && (int)pHero.transcend_Step == 0)
            {
                // Only untranscended heroes report level progress, with {new level, 1}. Classes 1
                // to 7 each map to their own lv_achieve task, and other classes report nothing.
                int[] arg = new int[] { info.char_level_e, 1 };

                switch (pHero.Class)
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


    /// <summary>
    /// Reports a cleared round and applies the reply. The platform hash is refreshed through the
    /// root coroutine first, because the request carries it as xhash.
    /// </summary>
    public IEnumerator Coroutine_RoundEndClear()
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
        // Sum of takeExp over all battle statuses, sent as the total hero exp.
        int take_total_char_exp = 0;
        foreach (Formula_Status formulaStatus in AvatarManager.instance.avatarPlayer.formula.statuses)
        {
            take_total_char_exp += formulaStatus.takeExp;
        }

        // Pocket exp is sent only while a growth crystal is active. It is totalTakeExp times the
        // console percentage divided by 100, rounded down. For example, 1001 * 30 * 0.01 = 300.3
        // becomes 300; with no active crystal it is 0.
        float f_Take_total_char_crystal_exp = 0.0f;
        if (Player_Info.instance.eActive_Growth_Crystal_Type != Player_Info.eGrowthPocketIndex.eNone)
        {
            f_Take_total_char_crystal_exp = AvatarManager.instance.avatarPlayer.formula.totalTakeExp * ((float)ConsoleValue.Find("GrowthPocketGetDungeonExpPercent") * 0.01f);

            f_Take_total_char_crystal_exp = Mathf.FloorToInt(f_Take_total_char_crystal_exp);
        }

        // User exp gain is worked out by the avatar formula from the stage's base exp; the failure
        // report sends 0 instead.
        int add_user_exp = AvatarManager.instance.avatarPlayer.formula.GetAddUserExp((int)StartLevel_Info.recordStageInfo.Exp);

        // cleared_stage 1 marks a clear, the auto flags are sent as 0 or 1, and playtime is cut to
        // whole seconds.
        CoroutineExention.Coroutine<o_game_attribute_round_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_attribute_round_end, i_game_attribute_round_end, Game>(
            webFacade,
            webFacade.Service.P_GAME_ATTRIBUTE_ROUND_END, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_game_attribute_round_end()
            {
                i_game_no = StartLevel_Info.gameNo,
                i_user_no = Player_Info.instance.User_no,
                i_cleared_stage = 1,
                i_auto_battle_cnt = (sbyte)(GameOption.autoBattle == false ? 0 : 1),
                i_auto_skill_cnt = (sbyte)(GameOption.autoSkill == false ? 0 : 1),
                xhash = hash,
                i_play_real_sec = (int)playtime,
                i_user_exp = (int)Player_Info.instance.Exp,
                i_user_level = (short)Player_Info.instance.Lv,
                i_add_user_exp = add_user_exp,
                i_add_hero_exp_total = take_total_char_exp,
                i_bonus_exp = AvatarManager.instance.avatarPlayer.formula.totalBonusExpByKill,
                i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(false).ToArray(),
                i_pocket_exp = (int)f_Take_total_char_crystal_exp
            }
        );
        yield return arEncrypt.coroutine;

        o_game_attribute_round_end output = arEncrypt.Value;

        // After an error the handler runs and none of the reply is applied, so the gain counters
        // keep the zeros set at level start.
        if (output.o_result != 0)
        {
            // After an error the reply fields below are not applied.
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Guild values change only when the score changed and the player is in a guild. Both gains
        // are worked out before gUserInfo is overwritten, so the order matters: loyalty going from
        // 40 to 55 gives a service point gain of 15.
        if (output.o_is_changed_score == 1 && null != GuildManager.instance.MyGuildInfo)
        {
            GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
            GuildUserinfo gUserInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
            if (null != gUserInfo)
            {
                StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - gUserInfo.loyalty);
                gUserInfo.score = output.o_cur_score;
                gUserInfo.loyalty = output.o_cur_loyalty;
            }
        }

        // Each gain is the server's new total minus the stored total. For example, own red 10 and
        // a reply of 13 gives 3. The stored totals are overwritten only after all three
        // differences are taken.
        StartLevel_Info.getExtensionPoint_R = output.o_cur_red_point - (int)Player_Info.instance.UserLvExtensionInfo.own_RedPoint;
        StartLevel_Info.getExtensionPoint_B = output.o_cur_blue_point - (int)Player_Info.instance.UserLvExtensionInfo.own_BluePoint;
        StartLevel_Info.getExtensionPoint_G = output.o_cur_green_point - (int)Player_Info.instance.UserLvExtensionInfo.own_GreenPoint;

        Player_Info.instance.UserLvExtensionInfo.own_RedPoint = (SecureInt)output.o_cur_red_point;
        Player_Info.instance.UserLvExtensionInfo.own_BluePoint = (SecureInt)output.o_cur_blue_point;
        Player_Info.instance.UserLvExtensionInfo.own_GreenPoint = (SecureInt)output.o_cur_green_point;

        // User exp and level come from the server. Each essence gain is after minus before as
        // given by the reply, and the after values become the new totals.
        Player_Info.instance.Exp = (uint)output.o_user_exp;
        Player_Info.instance.Lv = (uint)output.o_user_level;
        StartLevel_Info.getEssenceFire = output.o_after_elem_fire_point - output.o_before_elem_fire_point;
        StartLevel_Info.getEssenceIce = output.o_after_elem_ice_point - output.o_before_elem_ice_point;
        StartLevel_Info.getEssenceElectric = output.o_after_elem_electric_point - output.o_before_elem_electric_point;
        StartLevel_Info.getEssenceEarth = output.o_after_elem_earth_point - output.o_before_elem_earth_point;
        Player_Info.instance.FireEssence = output.o_after_elem_fire_point;
        Player_Info.instance.IceEssence = output.o_after_elem_ice_point;
        Player_Info.instance.EarthEssence = output.o_after_elem_earth_point;
        Player_Info.instance.ElectricEssence = output.o_after_elem_electric_point;

        // The mission play coin is synced from the reply only when the server count is at or above
        // the coin's Max.
        if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Max <= output.o_cur_play_coin)
        {
            Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_cur_play_coin, 0L);
        }

        // The pocket exp from the reply goes to whichever crystal is active; with no crystal, or
        // any other type, nothing changes.
        switch (Player_Info.instance.eActive_Growth_Crystal_Type)
        {
            case Player_Info.eGrowthPocketIndex.eCrystal:
                Player_Info.instance.Growth_Crystal_Current_EXP = output.o_pocket_exp;
                break;

            case Player_Info.eGrowthPocketIndex.eBigCrystal:
                Player_Info.instance.Big_Growth_Crystal_Current_EXP = output.o_pocket_exp;
                break;
        }
    }


    /// <summary>
    /// Same request as the clear report but with cleared_stage 0 and no user exp gain. Only guild,
    /// play coin and pocket values are applied from the reply; extension points, user exp and
    /// level, and essences are not updated here.
    /// </summary>
    public IEnumerator Coroutine_RoundEndFail()
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
        int take_total_char_exp = 0;
        foreach (Formula_Status formulaStatus in AvatarManager.instance.avatarPlayer.formula.statuses)
        {
            take_total_char_exp += formulaStatus.takeExp;
        }

        float f_Take_total_char_crystal_exp = 0.0f;
        if (Player_Info.instance.eActive_Growth_Crystal_Type != Player_Info.eGrowthPocketIndex.eNone)
        {
            f_Take_total_char_crystal_exp = AvatarManager.instance.avatarPlayer.formula.totalTakeExp * ((float)ConsoleValue.Find("GrowthPocketGetDungeonExpPercent") * 0.01f);

            f_Take_total_char_crystal_exp = Mathf.FloorToInt(f_Take_total_char_crystal_exp);
        }

        CoroutineExention.Coroutine<o_game_attribute_round_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_attribute_round_end, i_game_attribute_round_end, Game>(
            webFacade,
            webFacade.Service.P_GAME_ATTRIBUTE_ROUND_END, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_game_attribute_round_end()
            {
                i_game_no = StartLevel_Info.gameNo,
                i_user_no = Player_Info.instance.User_no,
                i_cleared_stage = 0,
                xhash = hash,
                i_auto_battle_cnt = (sbyte)(GameOption.autoBattle == false ? 0 : 1),
                i_auto_skill_cnt = (sbyte)(GameOption.autoSkill == false ? 0 : 1),
                i_play_real_sec = (int)playtime,
                i_user_exp = (int)Player_Info.instance.Exp,
                i_user_level = (short)Player_Info.instance.Lv,
                i_add_user_exp = 0,
                i_add_hero_exp_total = take_total_char_exp,
                i_bonus_exp = AvatarManager.instance.avatarPlayer.formula.totalBonusExpByKill,
                i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(false).ToArray(),
                i_pocket_exp = (int)f_Take_total_char_crystal_exp
            }
        );
        yield return arEncrypt.coroutine;

        o_game_attribute_round_end output = arEncrypt.Value;

        // On an error the handler runs and the method ends without applying any reply field.
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        if (output.o_is_changed_score == 1 && null != GuildManager.instance.MyGuildInfo)
        {
            GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
            GuildUserinfo gUserInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
            if (null != gUserInfo)
            {
                StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - gUserInfo.loyalty);
                gUserInfo.score = output.o_cur_score;
                gUserInfo.loyalty = output.o_cur_loyalty;
            }
        }

        if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Max <= output.o_cur_play_coin)
        {
            Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_cur_play_coin, 0L);
        }

        switch (Player_Info.instance.eActive_Growth_Crystal_Type)
        {
            case Player_Info.eGrowthPocketIndex.eCrystal:
                Player_Info.instance.Growth_Crystal_Current_EXP = output.o_pocket_exp;
                break;

            case Player_Info.eGrowthPocketIndex.eBigCrystal:
                Player_Info.instance.Big_Growth_Crystal_Current_EXP = output.o_pocket_exp;
                break;
        }
    }


    /// <summary>
    /// Forwards to Coroutine_exitNow.
    /// </summary>
    private void exitNow()
    {
        Coroutine_exitNow();
    }

    /// <summary>
    /// Runs at once: it starts the notice coroutine, makes the avatar cheer and fills the
    /// clear-result panel. A 4:3 screen uses its own panel type, which is filled the same way as
    /// the default one.
    /// </summary>
    public void Coroutine_exitNow()
    {
        StartCoroutine(Coroutine_ShowNoticeMessage());

        AvatarManager.instance.avatarPlayer.Cheer();

        if (ResolutionChaker.GetCurrentResolution() == ResolutionChaker.eRatio.width_4_height_3)
        {
            PanelRoot.Show<UIPanel_Level_ClearResult_43>();
            // Content-unlock flags are set only when the user level rose during the round, and
            // they check only the level reached. For example, rising from 4 to 6 sets the
            // rune-slot flag for 6 but not the arena flag for 5.
            if (StartLevel_Info.preUserLV < Player_Info.instance.Lv)
            {
                if (Player_Info.instance.Lv == 3 || Player_Info.instance.Lv == 6 || Player_Info.instance.Lv == 9 || Player_Info.instance.Lv == 10 || Player_Info.instance.Lv == 12 || Player_Info.instance.Lv == 15
                    || Player_Info.instance.Lv == 18 || Player_Info.instance.Lv == 20 || Player_Info.instance.Lv == 21 || Player_Info.instance.Lv == 24 || Player_Info.instance.Lv == 30)
                {
                    PanelRoot.Get<UIPanel_Level_ClearResult_43>().OpenRuneSlot = true;
                }

                if (Player_Info.instance.Lv == 5)
                {
                    PanelRoot.Get<UIPanel_Level_ClearResult_43>().OpenArena = true;
                }
                if (Player_Info.instance.Lv == 7)
                {
                    PanelRoot.Get<UIPanel_Level_ClearResult_43>().OpenWave = true;
                }
                if (Player_Info.instance.Lv == 9)
                {
                    PanelRoot.Get<UIPanel_Level_ClearResult_43>().OpenTower = true;
                }
                if (Player_Info.instance.Lv == 10)
                {
                    PanelRoot.Get<UIPanel_Level_ClearResult_43>().OpenPikun = true;
                }
                if (Player_Info.instance.Lv == 30)
                {
                    PanelRoot.Get<UIPanel_Level_ClearResult_43>().OpenTotalBattle = true;
                }
            }

            // The rows built by Coroutine_UpdateHeroStatus and the round totals are assigned
            // before UpdateClearResult, which is called last so the panel sees all of them.
            PanelRoot.Get<UIPanel_Level_ClearResult_43>().LvUpHeroInfoList = m_listLevelUp.ToArray();
            PanelRoot.Get<UIPanel_Level_ClearResult_43>().playTime = playtime;
            PanelRoot.Get<UIPanel_Level_ClearResult_43>().takeHeroExp = AvatarManager.instance.avatarPlayer.formula.totalTakeExp;
            PanelRoot.Get<UIPanel_Level_ClearResult_43>().maxComboCount = AvatarManager.instance.avatarPlayer.formula.totalBonusExpByKill;
            PanelRoot.Get<UIPanel_Level_ClearResult_43>().takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

            PanelRoot.Get<UIPanel_Level_ClearResult_43>().UpdateClearResult();
            // With a growth crystal active, the crystal point message is shown over the result
            // panel.
            if (Player_Info.instance.eActive_Growth_Crystal_Type != Player_Info.eGrowthPocketIndex.eNone)
            {
                PanelRoot.Show<UIPanel_Message_Growth_Crystal_Point>();
            }
        }
        else
        {
            PanelRoot.Show<UIPanel_Level_ClearResult>();
            // Same level-unlock checks as the 4:3 branch, here on the default result panel.
            if (StartLevel_Info.preUserLV < Player_Info.instance.Lv)
            {
                if (Player_Info.instance.Lv == 3 || Player_Info.instance.Lv == 6 || Player_Info.instance.Lv == 9 || Player_Info.instance.Lv == 10 || Player_Info.instance.Lv == 12 || Player_Info.instance.Lv == 15
                    || Player_Info.instance.Lv == 18 || Player_Info.instance.Lv == 20 || Player_Info.instance.Lv == 21 || Player_Info.instance.Lv == 24 || Player_Info.instance.Lv == 30)
                {
                    PanelRoot.Get<UIPanel_Level_ClearResult>().OpenRuneSlot = true;
                }

                if (Player_Info.instance.Lv == 5)
                {
                    PanelRoot.Get<UIPanel_Level_ClearResult>().OpenArena = true;
                }
                if (Player_Info.instance.Lv == 7)
                {
                    PanelRoot.Get<UIPanel_Level_ClearResult>().OpenWave = true;
                }
                if (Player_Info.instance.Lv == 9)
                {
                    PanelRoot.Get<UIPanel_Level_ClearResult>().OpenTower = true;
                }
                if (Player_Info.instance.Lv == 10)
                {
                    PanelRoot.Get<UIPanel_Level_ClearResult>().OpenPikun = true;
                }
                if (Player_Info.instance.Lv == 30)
                {
                    PanelRoot.Get<UIPanel_Level_ClearResult>().OpenTotalBattle = true;
                }
            }

            // Same fields as in the 4:3 branch, all assigned before UpdateClearResult.
            PanelRoot.Get<UIPanel_Level_ClearResult>().LvUpHeroInfoList = m_listLevelUp.ToArray();
            PanelRoot.Get<UIPanel_Level_ClearResult>().playTime = playtime;
            PanelRoot.Get<UIPanel_Level_ClearResult>().takeHeroExp = AvatarManager.instance.avatarPlayer.formula.totalTakeExp;
            PanelRoot.Get<UIPanel_Level_ClearResult>().maxComboCount = AvatarManager.instance.avatarPlayer.formula.totalBonusExpByKill;
            PanelRoot.Get<UIPanel_Level_ClearResult>().takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

            PanelRoot.Get<UIPanel_Level_ClearResult>().UpdateClearResult();
            if (Player_Info.instance.eActive_Growth_Crystal_Type != Player_Info.eGrowthPocketIndex.eNone)
            {
                PanelRoot.Show<UIPanel_Message_Growth_Crystal_Point>();
            }
        }
    }


    /// <summary>
    /// Requests the stage reward and applies it. rewardResult is set to 2 first, so any early exit,
    /// an error included, leads the end coroutine to character select; it becomes 0 only on the
    /// last line.
    /// </summary>
    public IEnumerator Coroutine_RequestRoundReward()
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
        rewardResult = 2;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        // The request names the stage index, the game and the user, and carries the refreshed
        // hash.
        CoroutineExention.Coroutine<o_game_round_reward_v19> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v19, Game>(
            webFacade,
            webFacade.Service.P_GAME_ATTRIBUTE_ROUND_REWARD, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_game_round_reward_v19() { i_mission_index = (int)StartLevel_Info.recordStageInfo.Index, i_game_no = StartLevel_Info.gameNo, i_user_no = Player_Info.instance.User_no, xhash = hash }
        );
        yield return arEncrypt.coroutine;

        o_game_round_reward_v19 output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            rewardResult = 2;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Expects at least one rewarded entry. Only this first entry drives the update below: type
        // 1 gold, 4 gems, 5 honor points, 2 a new hero and 3 a rune. Other types change nothing
        // here, but every entry still goes into Reward_Info.
        UserResult rewardInfo = output.o_mission_reward.rewarded_list[0];
        DebugEditor.Log("=== P_GAME_ATTRIBUTE_ROUND_REWARD " + rewardInfo.type + " " + rewardInfo.value);

        if (rewardInfo.type == 1)
        {
            Player_Info.instance.Gold = output.o_db.o_cur_money;
        }
        else if (rewardInfo.type == 4)
        {
            Player_Info.instance.Gem = (uint)output.o_db.o_cur_gemstone;
        }
        else if (rewardInfo.type == 5)
        {
            Player_Info.instance.Honor_point = output.o_db.o_cur_honor_point;
        }
        else if (rewardInfo.type == 2) // hero
        {
            // The hero is looked up by the reward value in the hero table. A missing record skips
            // the hero creation, but rewardResult still ends as 0.
            Record_Hero_Info pRecord_Hero_Info = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", rewardInfo.value) as Record_Hero_Info;

            if (pRecord_Hero_Info != null)
            {
                // The new hero starts at level 1 with the char_no given by the server and the
                // reward value as its index.
                CreateHeroDesc desc = new CreateHeroDesc();
                desc.Clear();
                desc.char_no = output.o_db.o_char_no;
                desc.char_index = rewardInfo.value;
                desc.char_level = 1;
                HeroInfo newHero = Player_Info.instance.CreateHeroInfo(desc);

                // When CreateHeroInfo returns null the confirm panel is shown and the member
                // assignments on newHero below are skipped.
                if (newHero == null)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.client.HeroReward", (UIPanel_Message_Confirm.on_Callback)null);
                }
                else
                {
                    // A created hero is marked new and given the current event buff skill,
                    // extension status and shop status buff, and its illustration entry is updated
                    // before the method goes on.
                    newHero.new_hero = true;
                    newHero.event_skill = (SecureInt)Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);
                    newHero.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
                    newHero.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
                    int[] heroIndex = new int[1];
                    heroIndex[0] = desc.char_index;
                    yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
                }
            }
        }

        else if (rewardInfo.type == 3) // rune
        {
            // The rune is inserted with the server's rune count; when a rune object is returned it
            // is marked new.
            RuneInfo newRune = Player_Info.instance.InsertRuneList(rewardInfo.value, output.o_db.o_cur_rune_count);
            if (newRune != null)
            {
                newRune.newRune = true;
            }
        }

        // Reward_Info is cleared and refilled with every entry of the list, keyed by each entry's
        // index, for the reward panel.
        Reward_Info.instance.Reset();
        foreach (UserResult userResult in output.o_mission_reward.rewarded_list)
        {
            Candidate_RewardItem rewardItem = new Candidate_RewardItem();
            rewardItem.index = userResult.index;
            rewardItem.type = (Candidate_RewardItem.eRewardType)userResult.type;
            rewardItem.value = userResult.value;
            Reward_Info.instance.InsertRewardItemList(rewardItem.index, rewardItem);
        }
        rewardResult = 0;
    }


    /// <summary>
    /// Marks the played stage as cleared in StageManager and reports the level_clear task with
    /// {index, 0} and level_clear_boss with {index, 1}. This happens only when the stage is found.
    /// Then each destroyed-object and killed-monster pair is reported as {id, count}, followed by
    /// the stamina quest update.
    /// </summary>
    public void RoundEndClear_QuestUpdate()
    {
        // A single two-element array is reused for every quest call, with both elements rewritten
        // before each call.
        int[] arg = new int[2];

        StageManager.Stage pStage = StageManager.instance.FinedStageAllGroup((int)StartLevel_Info.recordStageInfo.Index);
        if (null != pStage)
        {
            pStage.isClear = true;

            arg[0] = (int)StartLevel_Info.recordStageInfo.Index;
            arg[1] = 0;
            QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.level_clear, arg);

            arg[0] = (int)StartLevel_Info.recordStageInfo.Index;
            arg[1] = 1;
            QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.level_clear_boss, arg);
        }

        if (0 < EndLevel_Info.objectDestroyList.Count)
        {
            foreach (KeyValuePair<int, int> item in EndLevel_Info.objectDestroyList)
            {
                arg[0] = item.Key;
                arg[1] = item.Value;
                QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.obj_destroy, arg);
            }
        }

        if (0 < EndLevel_Info.monsterKillList.Count)
        {
            foreach (KeyValuePair<int, int> item in EndLevel_Info.monsterKillList)
            {
                arg[0] = item.Key;
                arg[1] = item.Value;
                QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.npc_kill, arg);
            }
        }

        QuestManager.instance.UseStamina_QuestUpdate();
    }


    /// <summary>
    /// Same object, monster and stamina reporting as the clear version, but no stage is marked
    /// cleared and no level-clear task is reported.
    /// </summary>
    public void RoundEndFail_QuestUpdate()
    {
        int[] arg = new int[2];

        if (0 < EndLevel_Info.objectDestroyList.Count)
        {
            foreach (KeyValuePair<int, int> item in EndLevel_Info.objectDestroyList)
            {
                arg[0] = item.Key;
                arg[1] = item.Value;
                QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.obj_destroy, arg);
            }
        }

        if (0 < EndLevel_Info.monsterKillList.Count)
        {
            foreach (KeyValuePair<int, int> item in EndLevel_Info.monsterKillList)
            {
                arg[0] = item.Key;
                arg[1] = item.Value;
                QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.npc_kill, arg);
            }
        }

        QuestManager.instance.UseStamina_QuestUpdate();
    }
}
