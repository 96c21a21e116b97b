/*
 * Runs a guild giant-boss stage, from setup through the timed fight to the result screens and the
 * return to character select. Coroutine_StartLevel places the player party and up to two guild
 * members, picks the spawn entry whose key matches the stage's level design name, spawns the boss
 * at the guild's remaining HP, and plays the intro, spawn and skill sequences. It then starts
 * Coroutine_UpdateLevel, which ticks the timers each frame and chains into Coroutine_EndLevel once
 * the player dies, the boss dies or time runs out. Coroutine_EndLevel plays the ending, reports
 * the boss HP before and after the fight plus the elapsed time to the guild server, and fills the
 * clear or fail panel from the server's reply. The fields giantBossAvatar,
 * currentGiantBossSpawnInfo and beforeGiantBossHP are set during start-up and read by the later
 * coroutines, so the coroutines must run in that order.
 */
using DecalSystem;
using GameKernel;
using GameVariable;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 거대보스 게임 스테이지
/// </summary>
public class Level_GiantBoss : Level
{
    /// <summary>
    /// Only the CameraPathAnimator on this path is used. Start-up points it at the main camera and,
    /// when no orientation target is set in the inspector, at the player avatar.
    /// </summary>
    [SerializeField]
    private CameraPath playerCameraPath;        // 인트로 연출에 사용될 State

    /// <summary>
    /// Start-up stops with a warning and spawns nothing when this is unassigned. Otherwise the
    /// player avatar is placed at its position and rotation.
    /// </summary>
    [SerializeField]
    private Transform startPointTransform;      // 시작지점의 Transform

    /// <summary>
    /// One entry per stage that can host a giant boss. The first entry whose stageInfoKey equals
    /// the current stage's LevelDesignName is used, and any later matching entries are ignored.
    /// </summary>
    [SerializeField]
    private List<GiantBossSpawnInfo> giantBossSpawnInfo;

    /// <summary>
    /// Exposed read-only through LevelSkyBoxMaterialName. Nothing else in this class reads it.
    /// </summary>
    [SerializeField]
    private string levelSkyBoxMaterialName = string.Empty;

    public string LevelSkyBoxMaterialName
    {
        get
        {
            return levelSkyBoxMaterialName;
        }
    }

    // 플레이 시간 기록
    public float realPlayingTime { get; protected set; }

    /// <summary>
    /// Set only inside the spawn loop of Coroutine_StartLevel. Later code in start-up, the update
    /// loop and the ending uses it without a null check, so the stage needs a matching spawn entry.
    /// </summary>
    Avatar giantBossAvatar;

    /// <summary>
    /// Holds the matched spawn entry, so the end coroutine can find the same end cut scene and the
    /// guild member anchors that start-up used.
    /// </summary>
    GiantBossSpawnInfo currentGiantBossSpawnInfo = null;

    /// <summary>
    /// Boss HP at the moment the fight starts, after the guild's earlier damage has been
    /// subtracted. The end coroutine sends it and also subtracts the final HP from it to get this
    /// run's damage.
    /// </summary>
    SecureInt beforeGiantBossHP = 0;

    /// <summary>
    /// Per-hero baseline of level and experience for the current party, filled by
    /// Coroutine_UpdateHeroStatus and then overwritten with the server-confirmed values for the
    /// heroes that gained experience.
    /// </summary>
    List<levelup_character_info> m_listLevelUp = new List<levelup_character_info>();

    /// <summary>
    /// Hides the base property with the same name. The setter pauses every avatar through
    /// AvatarManager when the state becomes the default value, EndLevel or PauseLevel. For any
    /// other state it only stores the value and leaves the pause flag as it was.
    /// </summary>
    new public Level.eState state_not_pause_false
    {
        get
        {
            return m_eState;
        }
        protected set
        {
            m_eState = value;
            if ((default(Level.eState) == m_eState) ||
                (Level.eState.EndLevel == m_eState) ||
                (Level.eState.PauseLevel == m_eState))
            {
                AvatarManager.instance.pause = true; //stay in pause mode
            }
        }
    }

    /// <summary>
    /// 게임 시작 처음 실행되는 코루틴.
    /// </summary>
    override protected IEnumerator Coroutine_StartLevel()
    {
        // The state and type are set before the early exits below, so the level reports StartLevel
        // even if start-up stops at a missing start point or leader.
        state = eState.StartLevel;
        type = eType.GiantBoss;

        // Fight length in seconds. Coroutine_UpdateLevel counts this down by Time.deltaTime and
        // ends the stage as a failure at zero.
        playtime = 120;

        StartLevel_Info.resurrectionCount = 0;

        if (null == startPointTransform)
        {
            Debug.LogWarning("startPoint is null!!!");
            yield break;
        }

        //leader
        Slot_Play_Hero_Info slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);//get leader

        // An absent or empty leader slot stops start-up without creating any avatars, so the
        // player avatar is never assigned in that case.
        if (slot == null)
            yield break;

        if (slot.isEmpty)
            yield break;


        // 20140114 - FadeIn 전에 게임 UI는 Hide처리를 해준다.
        SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0);

        //make player unit group
        List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
        // Copies the whole party, not just the leader, into the array that CreatePlayer takes.
        foreach (Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
        {
            listPlayHeroInfo.Add(playHeroInfo);
        }


        // The player avatar has to exist before the lines below, which position it, hand it to the
        // camera and use it as the fallback orientation target of the camera path.
        AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player_Versus_GiantBoss(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");     //create player

        AvatarManager.instance.avatarPlayer.transform.position = startPointTransform.position;
        AvatarManager.instance.avatarPlayer.transform.rotation = startPointTransform.rotation;

        AvatarManager.instance.avatarPlayer.ShowPlayerMark(true);

        // Up to two guild members are created from the first two entries of guildMemberList. With
        // no entries neither is created, and the positioning steps later skip any member that is
        // null.
        if (SceneState_Level.instance.guildMemberList.Count > 0)
        {
            AvatarManager.instance.avatarGuildMember_1 = AvatarManager.instance.CreateArenaPlayer(SceneState_Level.instance.guildMemberList[0], new AvatarController_GuildMember(), Level.instance.levelObjectRoot.transform, false);
            AvatarManager.instance.avatarGuildMember_1.ShowGuildMark(true);
        }

        if (SceneState_Level.instance.guildMemberList.Count > 1)
        {
            AvatarManager.instance.avatarGuildMember_2 = AvatarManager.instance.CreateArenaPlayer(SceneState_Level.instance.guildMemberList[1], new AvatarController_GuildMember(), Level.instance.levelObjectRoot.transform, false);
            AvatarManager.instance.avatarGuildMember_2.ShowGuildMark(true);
        }

        // The camera follows the player first. The boss-specific distance settings are applied
        // inside the spawn loop below.
        SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
        SceneState_Level.instance.mainCameraController.SetView((byte)GameOption.cameraMode);   

        if (null != playerCameraPath)  //if player state has head cam state
        {
            CameraPathAnimator playerCameraPathAnimator = playerCameraPath.GetComponent<CameraPathAnimator>();

            // Driving Camera.main with the path animator lets the intro path move the real game
            // camera.
            playerCameraPathAnimator.animationObject = Camera.main.transform;

            if (null == playerCameraPathAnimator.orientationTarget)
            {
                playerCameraPathAnimator.orientationTarget = AvatarManager.instance.avatarPlayer.gameObject.transform;
            }
        }

        // 보스 스폰 및 효과 처리

        for ( int iSpawnInfoIndex = 0; iSpawnInfoIndex < giantBossSpawnInfo.Count; iSpawnInfoIndex++ )
        {
            // Only the first spawn entry whose key matches the level design name is used. The
            // break at the end of this block skips any later match.
            if ( giantBossSpawnInfo[iSpawnInfoIndex].stageInfoKey.Equals( SceneState_Level.instance.stageInfo.LevelDesignName ) )
            {
                currentGiantBossSpawnInfo = giantBossSpawnInfo[iSpawnInfoIndex];

                // The matching level design object is switched on before the boss is built, so the
                // boss appears in an active layout.
                levelDesignManager.GetLevelDesign( SceneState_Level.instance.stageInfo.LevelDesignName ).gameObject.SetActive( true );

                // UnityEngine.Random.Range with int arguments excludes its upper bound. With min
                // 10 and max 15 the boss level is 10 to 14, and with the default 1 and 1 it is
                // always 1.
                Play_Hero_Info giantBossHeroInfo = Builder_Play_Hero_Info.Build( giantBossSpawnInfo[iSpawnInfoIndex].giantBossIndex,
                    UnityEngine.Random.Range( giantBossSpawnInfo[iSpawnInfoIndex].giantBossMinLevel, giantBossSpawnInfo[iSpawnInfoIndex].giantBossMaxLevel ), 0, 0 );

                // useGiantBossController decides both the controller type and the camera setup in
                // the branch below, so the two must stay in step.
                giantBossAvatar = AvatarManager.instance.CreateUnit( giantBossHeroInfo, Avatar.eGroup.Monster,
                    !giantBossSpawnInfo[iSpawnInfoIndex].useGiantBossController ? new AvatarController_Unit() : new AvatarController_GiantBoss(),
                    Level.instance.levelObjectRoot.transform, false );

                giantBossAvatar.formula.CreateSpawnSkillEffect(null);

                if ( giantBossSpawnInfo[iSpawnInfoIndex].useGiantBossController )
                {
                    // The settings of the CameraController on this prefab are copied into the
                    // scene's main camera controller. Only the prefab's component is read and no
                    // instance is created.
                    GameObject giantBossCamera = Resources.Load( "Prefabs/GiantBossCamera/Main Camera" ) as GameObject;
                    SceneState_Level.instance.mainCameraController.CopyCameraControllerInfo( giantBossCamera.GetComponent<CameraController>() );
                    SceneState_Level.instance.mainCameraController.SetAutoDistanceChange( true, 20.0f, 35.0f, 5.0f, 10.0f, giantBossAvatar );
                }
                else
                {
                    SceneState_Level.instance.mainCameraController.SetAutoDistanceChange( true, -2.0f, 12.0f, 1.0f, 8.0f, giantBossAvatar );
                }

                AudioManager.instance.targetObject = giantBossAvatar.gameObject;

                // The boss starts with the damage the guild has already dealt taken off. For
                // example, maxHp 1,000,000 and BossDamage 250,000 give 750,000, and that value is
                // also kept in beforeGiantBossHP.
                giantBossAvatar.formula.currentStatus.hp = giantBossAvatar.formula.currentStatus.maxHp - GuildManager.instance.GuildGiantBossInfo.BossDamage;
                beforeGiantBossHP.Value = giantBossAvatar.formula.currentStatus.hp;

                // Without a boss start point the boss stays where CreateUnit placed it, and the
                // facing values below are derived from that spot.
                if ( null != currentGiantBossSpawnInfo.bossStartPointTransform )
                {
                    giantBossAvatar.gameObject.transform.position = currentGiantBossSpawnInfo.bossStartPointTransform.position;
                    giantBossAvatar.gameObject.transform.rotation = currentGiantBossSpawnInfo.bossStartPointTransform.rotation;
                }

                // Seeds the last target position 10 units straight ahead of the boss and the last
                // mesh rotation from its current rotation, so the boss starts from its spawn pose.
                giantBossAvatar.lastTargetPosition = giantBossAvatar.gameObject.transform.position + giantBossAvatar.gameObject.transform.forward * 10.0f;
                giantBossAvatar.lastMeshRotation = giantBossAvatar.gameObject.transform.rotation;

                if ( null != giantBossAvatar.shaderColorPropertyHit )
                {
                    // The hit flash is set up as an additive colour with a duration of 0.1, and
                    // the boss uses its own custom colour below.
                    giantBossAvatar.shaderColorPropertyHit.Initialize( 0.1f, 
                        SetShaderColorProperty.ShaderPropertyType.AddColor );

                    // 거대 보스 전용 색상 사용
                    giantBossAvatar.shaderColorPropertyHit.UseCustomColor( new Color( 0.05f, 0.0f, 0.0f, 0.3f ) );
                }

                // 길드원 2명 위치 설정

                if ( null != AvatarManager.instance.avatarGuildMember_1 )
                {
                    // Guild members are moved onto the spawn entry's anchor transforms. An anchor
                    // left unassigned while its member exists would fail here.
                    AvatarManager.instance.avatarGuildMember_1.transform.position = currentGiantBossSpawnInfo.guildMemberTransform1.position;
                    AvatarManager.instance.avatarGuildMember_1.transform.rotation = currentGiantBossSpawnInfo.guildMemberTransform1.rotation;
                }

                if ( null != AvatarManager.instance.avatarGuildMember_2 )
                {
                    AvatarManager.instance.avatarGuildMember_2.transform.position = currentGiantBossSpawnInfo.guildMemberTransform2.position;
                    AvatarManager.instance.avatarGuildMember_2.transform.rotation = currentGiantBossSpawnInfo.guildMemberTransform2.rotation;
                }

                break;
            }
        }


        // HUD 바를 그려주지 않도록 처리해 준다.

        if ( null != giantBossAvatar.avatarHUD )
        {
            PoolManager.Despawn( giantBossAvatar.avatarHUD.gameObject );
            giantBossAvatar.avatarHUD = null;
        }


        // The camera animator is switched on before the loading wait, ready for the intro cut
        // scene.
        SceneState_Level.instance.mainCameraController.UsingCameraAnimator(true);

        // Nothing visible runs until the loading panel is gone, so the intro is not played behind
        // it.
        while (PanelRoot.Contains<UIPanel_Loading>())
        {
            yield return new WaitForEndOfFrame();
        }

        // 거대보스 인트로 시나리오        

        if ( null != currentGiantBossSpawnInfo.introCutScene )
        {
            // The intro cut scene plays with the boss and is polled once per frame until it stops.
            // It is then hidden, and the camera shake is reset after a short 0.2 s pause.
            currentGiantBossSpawnInfo.introCutScene.Play( giantBossAvatar );
            while ( currentGiantBossSpawnInfo.introCutScene.isPlaying )
            {
                yield return new WaitForEndOfFrame();
            }

            currentGiantBossSpawnInfo.introCutScene.gameObject.SetActive( false );

            yield return new WaitForSeconds( 0.2f );

            SceneState_Level.instance.mainCameraController.ResetShakeObject();
        }

        // 게임 BGM 재생 - 기본 BGM : Arena

        if ( !string.IsNullOrEmpty( bgmAudioInfoName ) )
            AudioManager.instance.Play( (int) AudioManager.eChannelIndex.BGM, bgmAudioInfoName, true );
        else
            AudioManager.instance.Play( (int) AudioManager.eChannelIndex.BGM, "BGM_Arena_01", true );


        // 거대 보스 스폰 이펙트

        PanelRoot.Show<UIPanel_Level_SpawnEvent>();
        // The spawn event panel is given the boss and a 2.5 s pause, then polled until isDone
        // before it is hidden.
        PanelRoot.Get<UIPanel_Level_SpawnEvent>().spawnAvatar = giantBossAvatar;
        PanelRoot.Get<UIPanel_Level_SpawnEvent>().spawnView = null;
        PanelRoot.Get<UIPanel_Level_SpawnEvent>().startPauseTime = 0.0f;
        PanelRoot.Get<UIPanel_Level_SpawnEvent>().pauseTime = 2.5f;
        while ( !PanelRoot.Get<UIPanel_Level_SpawnEvent>().isDone )
        {
            yield return new WaitForEndOfFrame();
        }
        PanelRoot.Hide<UIPanel_Level_SpawnEvent>();

        // The boss stays paused through the player's leader skill and start skills, and is
        // released a few steps below.
        giantBossAvatar.pause = true;   // 거대 보스 스폰 연출을 위해 진입 후 일시 정지 시간을 갖습니다.

        // Audio is re-targeted from the boss, set during spawning, back to the player.
        AudioManager.instance.targetObject = AvatarManager.instance.avatarPlayer.gameObject;

        AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);

        // Casting is detected by comparing the current state's name with "Skill". Renaming that
        // state would end this wait at once.
        while ((AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill"))     // 스킬시전중일때에는 기다린다.
        {
            yield return new WaitForEndOfFrame();
        }


        // 게임 시작 시 선택 스킬
        {
            // The start skill indices are copied into a new list and applied through the player's
            // spawn skill effect.
            List<int> listStartSkill = new List<int>();
            foreach (int index in StartLevel_Info.startSkillList)
            {
                listStartSkill.Add(index);
            }

            AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);
        }

        // 거대 보스 일시 정지 해제

        giantBossAvatar.pause = false;

        // 20140126 - 게임 UI는 Show처리를 해준다.
        SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1);

        // 캐릭터 교체 버튼을 준비된 상태에서 활성화 시킨다.
        if (SceneState_Level.instance.mainPanel.battlePanel.musterButton != null)
        {
            SceneState_Level.instance.mainPanel.battlePanel.musterButton.isChecked = false;
            SceneState_Level.instance.mainPanel.battlePanel.musterButton.gameObject.SetActive(true);
        }

        SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;


        // Waits for both the player panel and the scene to report started. Team deck skills and
        // the level design run only after that.
        while (!SceneState_Level.instance.mainPanel.playerPanel.isStarted ||
               !SceneState_Level.instance.isLevelStart)
        {
            yield return new WaitForEndOfFrame();
        }


        // 팀 덱 활성 스킬 준비

        if (AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null)
        {
            // Each team deck skill is cast on the player in turn, with the same "Skill" state wait
            // between casts, so the casts never overlap.
            foreach (SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
            {
                AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);

                while ((AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill"))     // 스킬시전중일때에는 기다린다.
                {
                    yield return new WaitForEndOfFrame();
                }
            }
        }


        // 레벨디자인 매니저와 연결된다.
        levelDesignManager.StartLevel(SceneState_Level.instance.stageInfo.LevelDesignName);    // 주의 : 실제 맵과 연결되는 코드이므로 맵이름이 바뀌면 이름을 변경시켜줘야 한다.


        // StartCoroutine runs the update coroutine up to its first yield right away, so the state
        // is already InLevel when the check below runs.
        StartCoroutine(Coroutine_UpdateLevel());

        if (null != Level.instance)
        {
            if ((Level.eState.InLevel == Level.instance.state) ||
                (Level.eState.EndLevel == Level.instance.state))
            {
                if (null != AvatarManager.instance.avatarPlayer)
                {
                    // For each hero status of the player, the current HP is stored as
                    // RecordedMinHP in that hero's additional option value, as the starting point
                    // for the minimum HP record.
                    Dictionary<Play_Hero_Info, Formula_Status>.Enumerator statusEnumerator = AvatarManager.instance.avatarPlayer.formula.statusEnumerator;
                    while (statusEnumerator.MoveNext())
                    {
                        Formula_Status status = statusEnumerator.Current.Value;

                        // 최소 체력 기록하기 - 기획서 참고
                        EndLevel_Info.AdditionalHeroOptionValue optionValue = EndLevel_Info.GetAdditionalHeroOptionValue(status.playHeroInfo.char_no);
                        if (optionValue != null)
                        {
                            optionValue.RecordedMinHP = status.hp;
                        }
                    }
                }
            }
        }

        // Started without waiting for it. The end coroutine calls the same routine with the last
        // two flags swapped and waits for that call.
        StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "U", StartLevel_Info.game_start_time, true, false));
    }

    /// <summary>
    /// 스테이지끝냄 - 보상줌
    /// </summary>
    override protected IEnumerator Coroutine_EndLevel()
    {
        // Setting EndLevel through the state property can pause the avatars, depending on what
        // that property does in the base class.
        state = Level.eState.EndLevel;

        // The finale starts in slow motion at timeScale 0.3 and eases back to normal over
        // finaleTime. waitGoLobbyTime is the pause before the server report on failure.
        float finaleTime = 1.0f;
        float finaleTimeScale = 0.3f;
        float waitGoLobbyTime = 1.0f;

        // The guild quest progress is updated for both outcomes before any branch runs.
        QuestManager.instance.GuildTry_QuestUpdate();

        // 거대 보스 결과 시나리오

        if ( result == eResult.Success )
        {
            // The end cut scene plays only on success. It runs with the camera animator on, then
            // the animator and the boss distance tracking are turned off before the shake reset.
            if ( null != currentGiantBossSpawnInfo.endCutScene )
            {
                SceneState_Level.instance.mainCameraController.UsingCameraAnimator( true );

                currentGiantBossSpawnInfo.endCutScene.Play( giantBossAvatar );

                while ( currentGiantBossSpawnInfo.endCutScene.isPlaying )
                {
                    yield return new WaitForEndOfFrame();
                }

                SceneState_Level.instance.mainCameraController.UsingCameraAnimator( false );

                currentGiantBossSpawnInfo.endCutScene.Stop();
                currentGiantBossSpawnInfo.endCutScene.gameObject.SetActive( false );

                SceneState_Level.instance.mainCameraController.StopAutoDistanceChange();

                yield return new WaitForSeconds( 0.2f );

                SceneState_Level.instance.mainCameraController.ResetShakeObject();
            }
        }

        // 보스 결과 연출

        if (result == eResult.Success)
        {
            VibrateFacade.VibrateNotify(2);

            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0);
            AudioManager.instance.Stop((int)AudioManager.eChannelIndex.BGM);    //stop bgm
            SceneState_Level.instance.mainCameraController.InterpolationView(2);

            bool isPlaySound = false;

            // Example: a factor of 0.5 gives 0.3 + 0.7 × 0.5 = 0.65. After the loop the scale is
            // forced to exactly 1 so that no fractional speed is left over.
            Time.timeScale = finaleTimeScale;

            foreach (float factor in Loops.LinearFactor(finaleTime, 1.0f))
            {
                // The victory sound plays once, on the first step where the factor passes 0.1. The
                // isPlaySound flag stops any repeat.
                if (factor > 0.1f && !isPlaySound)
                {
                    isPlaySound = true;
                    AudioManager.instance.PlayOneShot(0, "victory", true);
                }

                Time.timeScale = finaleTimeScale + ((1.0f - finaleTimeScale) * factor);
                yield return new WaitForEndOfFrame();
            }
            Time.timeScale = 1.0f;

            // 승리하면 플레이어가 승리 표정을 짓도록 처리

            AvatarManager.instance.avatarPlayer.LookAt( Camera.main.transform.position );
            AvatarManager.instance.avatarPlayer.Cheer();

            // Random.Range(0, 2) gives 0 or 1, so the clip suffix is 1 or 2, followed by the
            // hero's sex, for example "...MissionSuccess2.<Sex>".
            int iRandom = UnityEngine.Random.Range( 0, 2 ) + 1;
            AudioManager.instance.Play( (int) AudioManager.eChannelIndex.SPECIAL, "HeroComment.Player.MissionSuccess" + iRandom.ToString() + "." +
                AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false );

            // 거대 보스 결과 전송 - 로그인 서버

            uint before_loyalty_point = 0;
            // The guild user's score and loyalty are read before the server call, so the panel can
            // show what this run added. If the user isn't found, both stay 0 and the panel shows
            // the new totals.
            ulong before_score = 0;
            GuildUserinfo guildUser = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
            if (guildUser != null)
            {
                before_loyalty_point = guildUser.loyalty;
                before_score = guildUser.score;
            }

            // The real elapsed play time is sent, on success and on failure alike.
            yield return ( StartCoroutine(GuildManager.instance.Coroutine_CLAN_BOSS_END(
                beforeGiantBossHP.Value, giantBossAvatar.formula.currentStatus.hp, (int) realPlayingTime)) );

            // Waited for here, so the hero option values reach the server before any error check
            // or scene change.
            yield return ( StartCoroutine( Player_Info.instance.Coroutine_HeroOptionValue(
                StartLevel_Info.gameNo, "U",
                StartLevel_Info.game_start_time, false, true ) ) );

            // 20140326 - 고장 났을 때 처리. 처음으로 보낸다.
            if (GuildManager.instance.ErrorCode != 0)
            {
                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                StartLevel_Info.guildGiantBossMode = false;
                LevelFacade.LoadLevel("Character_select");
                yield break;
            }

            // 레벨 엔딩에서는 채팅팝업을 포함한 한줄 팝업 등을 자동으로 감춘다.
            if (PanelRoot.Contains<UIPanel_SelectChannel>())
                PanelRoot.Hide<UIPanel_SelectChannel>();
            if (PanelRoot.Contains<UIPanel_Chatting>())
                PanelRoot.Hide<UIPanel_Chatting>();

            // The gold the player collected is truncated to int for the end summary.
            EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

            if (guildUser != null)
            {
                // Each figure is the server's value after the run minus the value before it. For
                // example, a before_score of 500 and an o_cur_score of 620 show 120, and the
                // damage is beforeGiantBossHP minus the boss's final HP.
                PanelRoot.Get<UIPanel_Level_Clear>().GuildGiantBossScore = GuildManager.instance.clan_boss_end.o_cur_score - before_score;
                PanelRoot.Get<UIPanel_Level_Clear>().GuildGiantBossGuildPoint = GuildManager.instance.clan_boss_end.o_after_clan_score - GuildManager.instance.clan_boss_end.o_before_clan_score;
                PanelRoot.Get<UIPanel_Level_Clear>().GuildGiantBossLoyaltyPoint = GuildManager.instance.clan_boss_end.o_cur_loyalty - before_loyalty_point;
                PanelRoot.Get<UIPanel_Level_Clear>().GuildGiantBossDamage = beforeGiantBossHP.Value - giantBossAvatar.formula.currentStatus.hp;
                PanelRoot.Get<UIPanel_Level_Clear>().GuildGiantBossLastDamage = string.Empty;
            }

            // The clear panel closes itself through isDone. Until then the coroutine only waits.
            while (!PanelRoot.Get<UIPanel_Level_Clear>().isDone)
            {
                yield return new WaitForEndOfFrame();
            }

            PanelRoot.Hide<UIPanel_Level_Clear>();

            PanelRoot.Show<UIPanel_Fade>();

            yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

            // The mail check is started on the root object so that it keeps running after this
            // level is unloaded.
            RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));

            LevelFacade.LoadLevel("Character_select");
        }
        else if (result == eResult.Fail)
        {
            // Same 1-or-2 suffix choice as on success, with the fail comment clips.
            int iRandom = UnityEngine.Random.Range( 0, 2 ) + 1;
            AudioManager.instance.Play( (int) AudioManager.eChannelIndex.SPECIAL, "HeroComment.Player.MissionFail" + iRandom.ToString() + "." +
                AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false );

            // The camera switches to view 1 and the game UI is hidden, and then waitGoLobbyTime
            // passes before the server report.
            SceneState_Level.instance.mainCameraController.InterpolationView(1);

            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0);

            yield return new WaitForSeconds(waitGoLobbyTime);

            // 거대 보스 결과 전송 - 로그인 서버

            uint before_loyalty_point = 0;
            ulong before_score = 0;
            GuildUserinfo guildUser = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
            if (guildUser != null)
            {
                before_loyalty_point = guildUser.loyalty;
                before_score = guildUser.score;
            }

            // As on success, the real elapsed play time is sent.
            yield return ( StartCoroutine( GuildManager.instance.Coroutine_CLAN_BOSS_END(
                beforeGiantBossHP.Value, giantBossAvatar.formula.currentStatus.hp, (int) realPlayingTime ) ) );

            yield return ( StartCoroutine( Player_Info.instance.Coroutine_HeroOptionValue(
                StartLevel_Info.gameNo, "U",
                StartLevel_Info.game_start_time, false, true ) ) );

            if (GuildManager.instance.ErrorCode != 0)
            {
                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                StartLevel_Info.guildGiantBossMode = false;
                LevelFacade.LoadLevel("Character_select");
                yield break;
            }
            
            // 레벨 엔딩에서는 채팅팝업을 포함한 한줄 팝업 등을 자동으로 감춘다.
            if (PanelRoot.Contains<UIPanel_SelectChannel>())
                PanelRoot.Hide<UIPanel_SelectChannel>();
            if (PanelRoot.Contains<UIPanel_Chatting>())
                PanelRoot.Hide<UIPanel_Chatting>();

            EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

            // The fail panel is filled even when the guild user isn't found. In that case the
            // before values are 0 and the score and loyalty differences equal the server totals.
            PanelRoot.Get<UIPanel_Level_Fail>().GuildGiantBossScore = GuildManager.instance.clan_boss_end.o_cur_score - before_score;
            PanelRoot.Get<UIPanel_Level_Fail>().GuildGiantBossGuildPoint = GuildManager.instance.clan_boss_end.o_after_clan_score - GuildManager.instance.clan_boss_end.o_before_clan_score;
            PanelRoot.Get<UIPanel_Level_Fail>().GuildGiantBossLoyaltyPoint = GuildManager.instance.clan_boss_end.o_cur_loyalty - before_loyalty_point;
            PanelRoot.Get<UIPanel_Level_Fail>().GuildGiantBossDamage = beforeGiantBossHP.Value - giantBossAvatar.formula.currentStatus.hp;
            PanelRoot.Get<UIPanel_Level_Fail>().GuildGiantBossLastDamage = string.Empty;
             
            while (!PanelRoot.Get<UIPanel_Level_Fail>().isDone)
            {
                yield return new WaitForEndOfFrame();
            }

            PanelRoot.Show<UIPanel_Fade>();
            
            yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

            // 실패했을 때의 동작

            LevelFacade.LoadLevel("Character_select");
        }
    }

    /// <summary>
    /// 스테이지를 시작할때부터 끝낼때까지 계속 Loop를 돌게 된다.
    /// 여기서 플레이어 사망여부, 남은 시간등이 체크된다.
    /// </summary>
    override protected IEnumerator Coroutine_UpdateLevel()
    {
        state = eState.InLevel;

        while (true)
        {
            // playtime counts down and realPlayingTime counts up by the same scaled delta.
            // realPlayingTime is truncated to int and sent at the end.
            playtime -= Time.deltaTime;

            realPlayingTime += Time.deltaTime;

            // Player death is checked before boss death. If both die in the same frame the result
            // is Fail.
            if (AvatarManager.instance.avatarPlayer.formula.isDead)
            {
                result = eResult.Fail;
                break;
            }

            if ( giantBossAvatar.formula.isDead )
            {
                result = eResult.Success;
                // On a boss kill every remaining enemy is killed, so the ending starts with the
                // field cleared.
                AvatarManager.instance.KillEnemyAll();
                break;
            }

            // The countdown is clamped at zero so it never goes negative. For example, 0.01 s left
            // and a 0.02 s frame give 0, and the stage fails.
            if (playtime <= 0)
            {
                playtime = 0;
                result = eResult.Fail;
                break;
            }

            yield return new WaitForEndOfFrame();
        }

        // The end coroutine starts only after the loop has set result, so it always sees Success
        // or Fail.
        StartCoroutine(Coroutine_EndLevel());
    }

    public IEnumerator Coroutine_UpdateHeroStatus()
    {
        // The baseline is rebuilt from the current party on every call, keeping only slot keys
        // below 3, and each hero starts with no experience gain and equal start and end values.
        m_listLevelUp.Clear();

        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList)
        {
            if ((int)item.Key < 3)// 파트너카드를 제외한 현재 플레이하여 들어온 캐릭터 3마리
            {
                levelup_character_info Info = new levelup_character_info();

                Info.char_no = item.Value.char_no;
                Info.char_index = (int)item.Value.recordHeroInfo.Index;
                Info.add_exp = 0;
                Info.char_exp_s = (int)item.Value.exp;
                Info.char_exp_e = (int)item.Value.exp;
                Info.char_level_s = (int)item.Value.lv;
                Info.char_level_e = (int)item.Value.lv;

                m_listLevelUp.Add(Info);
            }
        }

        //This is levelup actual status
        List<levelup_character_info> listLevelUp = new List<levelup_character_info>();

        // Only statuses that earned experience go to the server. If none did, the coroutine stops
        // before any request and the baseline keeps its unchanged values.
        foreach (Formula_Status formulaStatus in AvatarManager.instance.avatarPlayer.formula.statuses)
        {
            if (formulaStatus.takeExp == 0)
            {
                continue;
            }

            levelup_character_info levelUpInfo = new levelup_character_info();
            levelUpInfo.char_no = formulaStatus.playHeroInfo.char_no;
            levelUpInfo.char_index = (int)formulaStatus.playHeroInfo.recordHeroInfo.Index;
            levelUpInfo.add_exp = formulaStatus.takeExp;
            levelUpInfo.char_exp_s = formulaStatus.startExp;
            levelUpInfo.char_exp_e = formulaStatus.exp;
            levelUpInfo.char_level_s = formulaStatus.startLevel;
            levelUpInfo.char_level_e = formulaStatus.level;

            listLevelUp.Add(levelUpInfo);
        }

        if (listLevelUp.Count == 0)
        {
            yield break;
        }

        // Builds an encrypted call that sends this game's number, the user number and the per-hero
        // level and experience deltas, and waits for the reply.
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>(); webFacade.Service.EShdValue = CryptoFacade._header;
        WebServiceFacade<Game> facade = webFacade;
        CryptoFacade.serviceMethod<o_character_levelexp_u, i_character_levelexp_u> serviceMethod = new CryptoFacade.serviceMethod<o_character_levelexp_u, i_character_levelexp_u>(webFacade.Service.P_CHARACTER_LEVELEXP_U);
        CryptoFacade.encryptServiceMethod beginMethod = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME);
        CryptoFacade.encryptServiceMethodEnd endMethod = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME);
        i_character_levelexp_u input = new i_character_levelexp_u();
        input.i_game_no = StartLevel_Info.gameNo;
        input.i_user_no = Player_Info.instance.User_no;
        input.i_char_list = listLevelUp.ToArray();
        
        CoroutineExention.Coroutine<o_character_levelexp_u> async = CryptoFacade.EncryptCallServiceEx<o_character_levelexp_u, i_character_levelexp_u, Game>(facade, serviceMethod, beginMethod, endMethod, input);
        yield return async.coroutine;
        o_character_levelexp_u output = async.Value;

        // Zero and RESULT_S_NTF_CONTCOUNT_END both continue to the local update. Any other code
        // goes to the shared web error handler and nothing local changes.
        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                case (int)eApiResCode.RESULT_S_NTF_CONTCOUNT_END:
                    break;
                default:
                    {
                        yield return RootScript.HandleLogicErrorWebService(output);
                        yield break;
                    }
            }
        }

        foreach (levelup_character_info item in listLevelUp)
        {
            // Each confirmed hero gets its new level and experience, and the matching baseline
            // entry is overwritten. A hero not found locally is skipped in both steps.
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

            // Heroes whose transcend step is not 0 don't report level quests. The others report
            // their new level with a count of 1 to the quest type that matches their class.
            if (heroInfo != null && heroInfo.transcend_Step == 0)
            {
                int[] args = new int[] { item.char_level_e, 1 };
                switch ((int)heroInfo.Class)
                {
                    case (int)eHeroClass.attack:
                        QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_1, args);
                        break;
                    case (int)eHeroClass.defence:
                        QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_2, args);
                        break;
                    case (int)eHeroClass.magic:
                        QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_3, args);
                        break;
                    case (int)eHeroClass.heal:
                        QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_4, args);
                        break;
                    case (int)eHeroClass.attacker:
                        QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_5, args);
                        break;
                    case (int)eHeroClass.supporter:
                        QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_6, args);
                        break;
                    case (int)eHeroClass.balance:
                        QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_7, args);
                        break;
                }
            }
        }
    }

    public IEnumerator Coroutine_RoundEndClear()
    {
        yield break;
    }

    public IEnumerator Coroutine_RoundEndFail()
    {
        yield break;
    }

    /// <summary>
    /// Starts the fade-and-leave sequence below without waiting for it.
    /// </summary>
    void exitNow()
    {
        StartCoroutine(Coroutine_exitNow());
    }


    public IEnumerator Coroutine_exitNow()
    {
        PanelRoot.Show<UIPanel_Fade>();
        
        yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
        LevelFacade.LoadLevel("Character_select");
    }

    public IEnumerator Coroutine_RequestRoundReward()
    {
        yield break;
    }

    /// <summary>
    /// The player is paused, then after i_fDelay seconds of scaled time the camera speeds are reset
    /// and the view moves to the chosen camera mode. Five more seconds later the pause is cleared
    /// through AvatarManager.
    /// </summary>
    private IEnumerator Coroutine_InterpolationView(float i_fDelay)
    {
        AvatarManager.instance.avatarPlayer.pause = true;   // 플레이어 일시정지

        float timer = 0.0f;

        while (true)
        {
            timer += Time.deltaTime;

            if (timer >= i_fDelay)
            {
                break;
            }

            yield return new WaitForEndOfFrame();
        }

        // Both camera speeds are set to 1 before the interpolation, so it runs at a fixed speed
        // whatever was set before.
        SceneState_Level.instance.mainCameraController.moveSpeed = 1.0f;
        SceneState_Level.instance.mainCameraController.rotationSpeed = 1.0f;
        SceneState_Level.instance.mainCameraController.InterpolationView((int)GameOption.cameraMode);            //interpolaton view

        timer = 0.0f;

        while (true)
        {
            timer += Time.deltaTime;

            if (timer >= 5.0f)
            {
                break;
            }

            yield return new WaitForEndOfFrame();
        }

        AvatarManager.instance.pause = false;
    }

    void Update()
    {
    }

    /// <summary>
    /// Serializable so that the spawn list can be edited in the inspector on the level. Each entry
    /// ties one stage key to a boss, its level range, its controller choice, its cut scenes and its
    /// anchor transforms.
    /// </summary>
    [Serializable]
    public class GiantBossSpawnInfo
    {
        public int giantBossIndex = 0;

        /// <summary>
        /// True selects the giant-boss controller and the wider camera distance settings loaded
        /// from the giant-boss camera prefab. False selects the standard unit controller and the
        /// closer distance settings.
        /// </summary>
        public bool useGiantBossController = false;

        /// <summary>
        /// Compared exactly, with string.Equals, against the stage's LevelDesignName. Any
        /// difference in case or spelling means no boss spawns for that stage.
        /// </summary>
        public string stageInfoKey = string.Empty;

        /// <summary>
        /// Passed straight to Random.Range, so the maximum is never rolled unless it equals the
        /// minimum.
        /// </summary>
        public int giantBossMinLevel = 1;
        public int giantBossMaxLevel = 1;

        /// <summary>
        /// Either cut scene may be left empty. Start-up and the ending then skip that sequence.
        /// </summary>
        public AvatarSpawnCutScene introCutScene;
        public AvatarSpawnCutScene endCutScene;

        public Transform bossStartPointTransform;

        public Transform startPointTransform = null; 

        /// <summary>
        /// Anchors for the first and second guild member. They are read only when the matching
        /// member exists.
        /// </summary>
        public Transform guildMemberTransform1;
        public Transform guildMemberTransform2;
    }
}
