/*
 * Runs an arena round as a chain of coroutines. Coroutine_StartLevel spawns up to three party and
 * three enemy avatars at the serialized spawn points, runs the first-time tutorial and the intro
 * panel, then starts Coroutine_UpdateLevel. The update loop counts a 180-second timer down each
 * frame and drops dead avatars from partyHeroList and enemyHeroList. It picks Success when the
 * enemy list empties, and Fail when the party list empties or the timer first reaches zero.
 * Coroutine_EndLevel then reports the result through ArenaManager, updates quests, shows the win
 * or lose panel and loads the character select level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level_Arena : Level
{
    /// <summary>
    /// Activated only when the ArenaTutorial event key is not yet in history. The key is saved even
    /// when this field is unassigned, so in that case the tutorial is skipped for good.
    /// </summary>
    [SerializeField]
    private LevelObject tutorialStartLevelObject;

    /// <summary>
    /// Living party avatars: filled at spawn and pruned as members die, and an empty list ends the
    /// round as Fail. This same list instance is handed to the main camera's SetAutoDistanceChange.
    /// </summary>
    public List<Avatar> partyHeroList { get; protected set; }
    /// <summary>
    /// Living enemy avatars, pruned the same way; an empty list ends the round as Success.
    /// </summary>
    public List<Avatar> enemyHeroList { get; protected set; }
    /// <summary>
    /// Seconds spent in the update loop. Unlike playtime, it counts up from zero and is never
    /// clamped.
    /// </summary>
    public float realPlayingTime { get; protected set; }

    /// <summary>
    /// Each party avatar copies both the position and the rotation of its spawn point. The rotation
    /// also sets the direction of its opening ten-unit move in Coroutine_UpdateLevel.
    /// </summary>
    public Transform partySpawnPoint_Leader;
    public Transform partySpawnPoint_Party_1;
    public Transform partySpawnPoint_Party_2;
    
    /// <summary>
    /// Enemy spawn points, used the same way as the party ones.
    /// </summary>
    public Transform enemySpawnPoint_Leader;
    public Transform enemySpawnPoint_Party_1;
    public Transform enemySpawnPoint_Party_2;
    
    override protected IEnumerator Coroutine_StartLevel()
    {
        Camera.main.clearFlags = CameraClearFlags.Color;
        Camera.main.backgroundColor = Color.black;

        state = eState.StartLevel;
        type = eType.Arena;

        // Round length in seconds. The update loop subtracts scaled Time.deltaTime, so any
        // time-scale change stretches or shrinks the round.
        playtime = 180.0f;
        realPlayingTime = 0.0f;

        // Counters start at zero, so Coroutine_ShowNoticeMessage shows a point slide only if
        // points are added during this round.
        StartLevel_Info.getGuildPoint = 0;
        StartLevel_Info.getServicePoint = 0;

        // New lists for each round, so avatars from an earlier round are not carried into the
        // checks.
        partyHeroList = new List<Avatar>();
        enemyHeroList = new List<Avatar>();
        
        // Waits for the scene state, since every spawn step below reads party info, cameras and
        // panels from it.
        while (SceneState_Level.instance == null)
            yield return new WaitForEndOfFrame();

        // Create Party.
        Slot_Play_Hero_Info slot;

        // The leader is the only avatar built with AvatarController_Player and the true flag. It
        // becomes the main camera target and the AudioManager target object.
        slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
        var avatar = AvatarManager.instance.CreateArenaPlayer(
            slot.playHeroInfo, new AvatarController_Player(), Level.instance.levelObjectRoot.transform, true);
        // When creation returns null, the slot is skipped, so the party may hold fewer than three
        // avatars.
        if (null != avatar) {
            avatar.transform.position = partySpawnPoint_Leader.position;
            avatar.transform.rotation = partySpawnPoint_Leader.rotation;

            partyHeroList.Add(avatar);

            SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
            SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
            SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);

            avatar.ShowPlayerMark(true);

            AudioManager.instance.targetObject = avatar.gameObject;
        }

        // Both other party members use AvatarController_ArenaUnit with the flag false.
        slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_1);
        avatar = AvatarManager.instance.CreateArenaPlayer(
            slot.playHeroInfo, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
        if (null != avatar) {
            avatar.transform.position = partySpawnPoint_Party_1.position;
            avatar.transform.rotation = partySpawnPoint_Party_1.rotation;
            
            partyHeroList.Add(avatar);
        }

        slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_2);
        avatar = AvatarManager.instance.CreateArenaPlayer(
            slot.playHeroInfo, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
        if (null != avatar) {
            avatar.transform.position = partySpawnPoint_Party_2.position;
            avatar.transform.rotation = partySpawnPoint_Party_2.rotation;
            
            partyHeroList.Add(avatar);
        }
        
        // Called after all three party spawns, so the list it receives already holds every spawned
        // member.
        SceneState_Level.instance.mainCameraController.SetAutoDistanceChange(
            true, -2.0f, 15.0f, 1.0f, 8.0f, partyHeroList);

        // Create Enemy.
        slot = SceneState_Level.instance.enemyPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
        // Enemies are built with CreateArenaUnit and group Enemy, not with CreateArenaPlayer.
        avatar = AvatarManager.instance.CreateArenaUnit(
            slot.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
        if (null != avatar)
        {
            avatar.transform.position = enemySpawnPoint_Leader.position;
            avatar.transform.rotation = enemySpawnPoint_Leader.rotation;

            enemyHeroList.Add(avatar);

            // Only the enemy leader is registered with AvatarManager and followed by the sub
            // camera.
            AvatarManager.instance.avatarEnemyLeader = avatar;

            {
                SceneState_Level.instance.subCameraController.targetAvatar = avatar;
                SceneState_Level.instance.subCameraController.SetView(0);
            }
        }

        slot = SceneState_Level.instance.enemyPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_1);
        avatar = AvatarManager.instance.CreateArenaUnit(
            slot.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
        if (null != avatar)
        {
            avatar.transform.position = enemySpawnPoint_Party_1.position;
            avatar.transform.rotation = enemySpawnPoint_Party_1.rotation;

            enemyHeroList.Add(avatar);
        }

        slot = SceneState_Level.instance.enemyPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_2);
        avatar = AvatarManager.instance.CreateArenaUnit(
            slot.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
        if (null != avatar)
        {
            avatar.transform.position = enemySpawnPoint_Party_2.position;
            avatar.transform.rotation = enemySpawnPoint_Party_2.rotation;

            enemyHeroList.Add(avatar);
        }
        
        // UI
        SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);
        
        // Tutorial
        if (GameKernel.Document.GetClass<EventManager>().HasHistory("ArenaTutorial") == false) {
            // The key is saved before activation, so the tutorial is offered at most once, whether
            // or not the object is assigned.
            GameKernel.Document.GetClass<EventManager>().SaveEventKey("ArenaTutorial");
            if (tutorialStartLevelObject != null) {
                tutorialStartLevelObject.Activate();
                // Holds the start sequence while Level.instance.pause is set.
                while (Level.instance.pause)
                    yield return new WaitForEndOfFrame();
            }
        }

        if (tutorialStartLevelObject == null)
            tutorialStartLevelObject = null;

        // 인게임 시작까지 모든 페이드인이 완료되기를 기다린다.
        while (SceneState_Level.instance.mainPanel.playerPanel.isStarted == false ||
               SceneState_Level.instance.isLevelStart == false)
            yield return new WaitForEndOfFrame();

        // 라운드 소개
        PanelRoot.Show<UIPanel_Level_ArenaIntro>().isArena = true;
        // The update loop does not start until the intro panel reports it is done.
        while (PanelRoot.Get<UIPanel_Level_ArenaIntro>().isDone == false)
            yield return new WaitForEndOfFrame();

        // 시간 초과 알림
        SceneState_Level.instance.mainPanel.levelNoticePanel.UseTimeOutAlert(0.99f, 10.0f, Color.red, Color.white);

        // StartCoroutine runs Coroutine_UpdateLevel at once up to its first yield. State is
        // therefore already InLevel when the check below runs.
        StartCoroutine(Coroutine_UpdateLevel());

        // recordedMinHP 값 갱신
        if (Level.instance != null)
            if (Level.instance.state == eState.InLevel || Level.instance.state == eState.EndLevel)
                if (AvatarManager.instance.avatarPlayer != null)
                {
                    // For each status on the player avatar, seeds RecordedMinHP of the matching
                    // hero option entry with the hp it has at round start.
                    var statusEnumerator = AvatarManager.instance.avatarPlayer.formula.statusEnumerator;
                    while (statusEnumerator.MoveNext())
                    {
                        var status = statusEnumerator.Current.Value;
                        // Heroes with no option entry return null and are skipped.
                        var optionValue = EndLevel_Info.GetAdditionalHeroOptionValue(status.playHeroInfo.char_no);
                        if (optionValue != null)
                            optionValue.RecordedMinHP = status.hp;
                    }
                }

        // HeroOptionValue 갱신
        StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(
            ArenaManager.instance.Arena_no, "A",
            StartLevel_Info.game_start_time,
            true, false));
    }

    override protected IEnumerator Coroutine_UpdateLevel()
    {
        state = eState.InLevel;

        // Party
        foreach (var avatarParty in partyHeroList)
        {
            // Each avatar starts in acs_idle and is sent ten units along its spawn facing. For
            // example, a spawn at (0,0,0) facing +Z moves toward (0,0,10).
            var vDestination = avatarParty.transform.position +
                               (avatarParty.transform.forward * 10.0f);

            avatarParty.avatarController.SetState("acs_idle");
            avatarParty.avatarController.Move(vDestination);
        }

        // Enemy
        foreach (var enemyAvatar in enemyHeroList)
        {
            var vDestination = enemyAvatar.transform.position +
                               (enemyAvatar.transform.forward * 10.0f);

            enemyAvatar.avatarController.SetState("acs_idle");
            enemyAvatar.avatarController.Move(vDestination);
        }

        while (true)
        {
            // Both timers use scaled Time.deltaTime, so they slow down during any time-scale
            // change.
            playtime -= Time.deltaTime;
            realPlayingTime += Time.deltaTime;

            // Remove Enemy
            for (var i = enemyHeroList.Count - 1; i >= 0; i--)
            {
                if (enemyHeroList[i].formula.isDead)
                {
                    enemyHeroList.RemoveAt(i);
                }
            }

            // Enemies are checked before the party, so if both sides are wiped in the same frame,
            // the round counts as Success.
            if (enemyHeroList.Count == 0)
            {
                result = eResult.Success;
                break;
            }

            // Remove Party
            for (var partyHeroIndex = partyHeroList.Count - 1; partyHeroIndex >= 0; partyHeroIndex--)
            {
                if (partyHeroList[partyHeroIndex].formula.isDead)
                {
                    // If the dead hero is the main camera target, the player panel's
                    // AutoHeroChange runs before the entry is removed.
                    if (partyHeroList[partyHeroIndex] == SceneState_Level.instance.mainCameraController.targetAvatar)
                    {
                        var panelLevelPlayer = 
                            UnityEngine.Object.FindObjectOfType<UIPanel_Level_Player>();
                        
                        if (null != panelLevelPlayer)
                            panelLevelPlayer.AutoHeroChange();
                    }

                    partyHeroList.RemoveAt(partyHeroIndex);
                }
            }

            if (partyHeroList.Count == 0)
            {
                result = eResult.Fail;
                break;
            }

            // On the first frame playtime reaches zero, it is clamped to 0, the time-out effects
            // hit both sides and the round ends as Fail.
            if (playtime <= 0.0f)
            {
                playtime = 0.0f;

                if (isUseTimeOutBuff == false)
                {
                    isUseTimeOutBuff = true;

                    TimeOutFormulaEffects();

                    result = eResult.Fail;
                    break;
                }
            }

            yield return new WaitForEndOfFrame();
        }

        // The result has been set by one of the three breaks above.
        StartCoroutine(Coroutine_EndLevel());
    }

    /// <summary>
    /// Shows up to three slides: guild points, then service points, each followed by a 0.3-second
    /// scaled wait. Last comes a quest notice when QuestCompleteCount rose above
    /// preQuestCompleteCount.
    /// </summary>
    private IEnumerator Coroutine_ShowNoticeMessage()
    {
        if (StartLevel_Info.getGuildPoint != 0)
        {
            PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>().ShowMessage(
                StartLevel_Info.getGuildPoint,
                null, false);
            yield return new WaitForSeconds(0.3f);
        }
        
        if (StartLevel_Info.getServicePoint != 0)
        {
            PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>().ShowMessage(
                StartLevel_Info.getServicePoint,
                null, false);
            yield return new WaitForSeconds(0.3f);
        }

        if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
        {
            PanelRoot.Show<UIPanel_Message_Notice_Slide>()
                .ShowLocaleString("Level.Window.QuestCompleteOK", null, false);
        }

        yield break;
    }
    
    /// <summary>
    /// Ends the round by result. A result other than Success or Fail leaves the state at EndLevel
    /// without loading another level.
    /// </summary>
    override protected IEnumerator Coroutine_EndLevel()
    {
        state = eState.EndLevel;

        // The finale starts at 0.3 time scale and eases back to 1.0 over finaleTime.
        var finaleTime = 2.0f;
        var finaleTimeScale = 0.3f;

        if (result == eResult.Success)
        {
            VibrateFacade.VibrateNotify(2.0f);

            AudioManager.instance.Stop(0);
            SceneState_Level.instance.mainCameraController.InterpolationView(1);

            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

            var isPlaySound = false;

            Time.timeScale = finaleTimeScale;
            foreach (var factor in Loops.LinearFactor(finaleTime, 1.0f))
            {
                // The victory sound plays once, on the first frame whose factor exceeds 0.1.
                if (factor > 0.1f && isPlaySound == false)
                {
                    isPlaySound = true;
                    AudioManager.instance.PlayOneShot(0, "victory", true);
                }

                // A linear blend from finaleTimeScale to 1. Factor 0 gives 0.3, factor 0.5 gives
                // 0.3 + 0.7 × 0.5 = 0.65, and factor 1 gives 1.0.
                Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;
                yield return new WaitForEndOfFrame();
            }
            // Sets exactly 1 after the loop, whatever the last factor was.
            Time.timeScale = 1.0f;

            foreach (var avatar in partyHeroList)
            {
                avatar.LookAt(Camera.main.transform.position);
                avatar.Cheer();
            }

            RoundEndClear_QuestUpdate();

            // Waits for the round-end report before the notices and panels. The notice coroutine
            // started next is not awaited.
            yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_ROUND_END_RENEW(true, false));

            StartCoroutine(Coroutine_ShowNoticeMessage());
            
            if (PanelRoot.Contains<UIPanel_SelectChannel>())
                PanelRoot.Hide<UIPanel_SelectChannel>();
            if (PanelRoot.Contains<UIPanel_Chatting>())
                PanelRoot.Hide<UIPanel_Chatting>();

            // HeroOptionValue 갱신
            StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(
                ArenaManager.instance.Arena_no, "A",
                StartLevel_Info.game_start_time,
                false, true));
            // 덱 저장
            HallOfHeroesManager.instance.SaveTeamDeck(RankingManager.eRankingType.Arena);

            // Win 창을 표시한다.
            PanelRoot.Show<UIPanel_Level_Win>().UpdateArenaRankPoint();
            // Blocks until the Win panel finishes, so the CRM update and fade come after it.
            while (PanelRoot.Get<UIPanel_Level_Win>().isDone == false)
                yield return new WaitForEndOfFrame();

            // Passes the player's current arena win count as an int.
            CRMManager.instance.SetCrmLevel(
                CRMManager.E_CRM_TYPE.Arena,
                (int)Player_Info.instance.Arena_win_count);

            // 캐릭터 선택 창 표시
            PanelRoot.Show<UIPanel_Fade>();
            // The fade-out completes before the level load starts.
            yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

            LevelFacade.LoadLevel("Character_select");
        }
        else if (result == eResult.Fail)
        {
            // Follows the win path, without the vibration, slow-motion finale, cheer, deck save or
            // CRM update.
            SceneState_Level.instance.mainCameraController.InterpolationView(1);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

            RoundEndFail_QuestUpdate();

            // 라운드 초기화 결과 I/F 알림
            yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_ROUND_END_RENEW(false, false));

            StartCoroutine(Coroutine_ShowNoticeMessage());
            
            if (PanelRoot.Contains<UIPanel_SelectChannel>())
                PanelRoot.Hide<UIPanel_SelectChannel>();
            if (PanelRoot.Contains<UIPanel_Chatting>())
                PanelRoot.Hide<UIPanel_Chatting>();

            // HeroOptionValue 갱신
            StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(
                ArenaManager.instance.Arena_no, "A",
                StartLevel_Info.game_start_time,
                false, true));

            // Lose 창을 표시한다.
            PanelRoot.Show<UIPanel_Level_Lose>().UpdateArenaRankPoint();
            while (PanelRoot.Get<UIPanel_Level_Lose>().isDone == false)
                yield return new WaitForEndOfFrame();

            // 캐릭터 선택 창 표시
            PanelRoot.Show<UIPanel_Fade>();
            yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

            LevelFacade.LoadLevel("Character_select");
        }

        yield return 0;
    }

    /// <summary>
    /// Reports a win. Try and success each advance by one in both daily and regular quests, and
    /// success also advances in the Aphrodite quests. The victory-count quests receive the total
    /// wins plus one.
    /// </summary>
    public void RoundEndClear_QuestUpdate()
    {
        // Only index 0 is set here; index 1 stays 0.
        var questUpdateValue = new int[2];

        // 퀘스트 갱신
        questUpdateValue[0] = 1;
        QuestManager.instance.UpdateDailyQuestProgress(
            Quest_Task.eType.arena_success,
            questUpdateValue);
            
        questUpdateValue[0] = 1;
        QuestManager.instance.UpdateDailyQuestProgress(
            Quest_Task.eType.arena_try,
            questUpdateValue);

        questUpdateValue[0] = 1;
        QuestManager.instance.UpdateQuestProgress(
            Quest_Task.eType.arena_try, 
            questUpdateValue);

        questUpdateValue[0] = 1;
        QuestManager.instance.UpdateQuestProgress(
            Quest_Task.eType.arena_success, 
            questUpdateValue);
        questUpdateValue[0] = 1;
        QuestManager.instance.UpdateAphroditeQuestProgress(
            Quest_Task.eType.arena_success,
            questUpdateValue);

        // Sends a running total, not an increment: with Arena_win_cnt_acc at 4, the value sent is
        // 5.
        questUpdateValue[0] = Player_Info.instance.Arena_win_cnt_acc + 1;
        QuestManager.instance.UpdateQuestProgress(
            Quest_Task.eType.arena_victory_count,
            questUpdateValue);
        questUpdateValue[0] = Player_Info.instance.Arena_win_cnt_acc + 1;
        QuestManager.instance.UpdateAphroditeQuestProgress(
            Quest_Task.eType.arena_victory_count,
            questUpdateValue);
    }
    
    /// <summary>
    /// Reports a loss: try and fail each advance by one in both regular and daily quests, with no
    /// Aphrodite or victory-count update.
    /// </summary>
    public void RoundEndFail_QuestUpdate()
    {
        var questUpdateValue = new int[2];

        // 퀘스트 갱신
        questUpdateValue[0] = 1;
        QuestManager.instance.UpdateQuestProgress(
            Quest_Task.eType.arena_try, 
            questUpdateValue);

        questUpdateValue[0] = 1;
        QuestManager.instance.UpdateQuestProgress(
            Quest_Task.eType.arena_fail, 
            questUpdateValue);

        questUpdateValue[0] = 1;
        QuestManager.instance.UpdateDailyQuestProgress(
            Quest_Task.eType.arena_try,
            questUpdateValue);

        questUpdateValue[0] = 1;
        QuestManager.instance.UpdateDailyQuestProgress(
            Quest_Task.eType.arena_fail,
            questUpdateValue);
    }

    /// <summary>
    /// Set the first time TimeOutFormulaEffects is applied from the update loop.
    /// </summary>
    protected bool isUseTimeOutBuff = false;

    /// <summary>
    /// Applies every effect of every action in record 2001 of Table_Skill_Info to each avatar in
    /// both lists. Each call passes 0 and the avatar itself as its last two arguments, and the
    /// method returns without effect when the record is absent.
    /// </summary>
    protected void TimeOutFormulaEffects()
    {
        var record = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", 2001);
        if (record == null)
            return;
        
        var table_Skill_Record = record as Record_Skill_Info;
        foreach (var actionInfo in table_Skill_Record.ActionList) {
            foreach (var effectInfo in actionInfo.EffectList) {
                // Runs on lists already pruned this frame, so dead avatars receive no effect.
                foreach (var avatar in partyHeroList)
                    avatar.formula.CreateFormula_Effect(effectInfo, 0, avatar);

                foreach (var avatar in enemyHeroList)
                    avatar.formula.CreateFormula_Effect(effectInfo, 0, avatar);
            }
        }
    }
}
