/*
 * Runs one networked boss-raid match on the client, from setup through the end-of-match report.
 * Coroutine_StartLevel waits for the scene, creates the avatars, plays the boss intro and the
 * countdown, asks the room to start, and then launches Coroutine_UpdateLevel. That loop polls the
 * NetBossRaidGameMode result each frame and hands off to Coroutine_EndLevel. Coroutine_EndLevel
 * stages the finale, reports the round through Coroutine_RoundEndClear, and then shows rewards or
 * leaves. Any failure during start-up goes to Coroutine_GameStartError, which reports the round,
 * disconnects and loads Character_select. Every network and room query goes through
 * NetGameMode.GetGameModet<NetBossRaidGameMode>(), which these methods share.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level_NetworkPlay_Raid : Level_NetworkPlay
{
    //인게임 보스소개 컷신
    public AvatarSpawnCutScene IntroCutScene;
    //인게임 보스 승리 컷신
    public AvatarSpawnCutScene EndCutScene;
    //Level.cs에서 Level.instance.pause = false; 를 2번 돌림. 그래서 따로 state state_not_pause_false 를 만들어서 state=state_not_pause_false .. 이런식
    public Level.eState state_not_pause_false { get { return m_eState; } protected set { m_eState = value; if (m_eState == eState.StartLevel || m_eState == eState.EndLevel || m_eState == eState.PauseLevel) { AvatarManager.instance.pause = true; } } }

    /// <summary>
    /// Tears down the level and then drops the raid session. The base teardown runs first, and only
    /// after it is the game mode cleared and the connection forcibly closed.
    /// </summary>
    protected override void DestroyLevel()
    {
        base.DestroyLevel();

        NetGameMode.GetGameModet<NetBossRaidGameMode>().ClearAll();
        NetGameMode.GetGameModet<NetBossRaidGameMode>().ForceDisconnect();
    }

    // 인게임 보스 컷신
    protected IEnumerator Coroutine_IntroBossCutscene()
    {
        // The `as` cast yields null when the boss is not an Avatar_NetRaid, and in that case the
        // cutscene is skipped just as when IntroCutScene is unassigned.
        Avatar_NetRaid cutsceneAvatar = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetFinalBossAvatar() as Avatar_NetRaid;
        if (null != IntroCutScene && null != cutsceneAvatar)
        {
            // The avatar's net-local flag is saved here, cleared while the cutscene drives the
            // avatar, and restored afterwards, so whatever value it had before survives the
            // cutscene.
            bool curNetLocal = cutsceneAvatar.IsNetLocal();
            cutsceneAvatar.SetNetLocal(false);

            cutsceneAvatar.Cheer();
            IntroCutScene.Play(cutsceneAvatar);

            // Polls once per frame until the cutscene reports it has stopped. The caller yields on
            // this coroutine, so level start-up is held until then.
            while (IntroCutScene.isPlaying)
            {
                yield return new WaitForEndOfFrame();
            }
            // This restore runs only when the loop ends normally. If the coroutine is stopped
            // mid-cutscene, the flag stays false.
            cutsceneAvatar.SetNetLocal(curNetLocal);
        }
    }
    // 보스 승리모션 컷신
    protected IEnumerator Coroutine_EndBossCutscene()
    {
        // Same gate as the intro cutscene: a missing EndCutScene or boss makes this a no-op, and
        // the camera is left untouched.
        Avatar cutsceneAvatar = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetFinalBossAvatar() as Avatar;
        if (null != EndCutScene && null != cutsceneAvatar)
        {
            // The camera animator is switched on for the cutscene's duration. Afterwards it is
            // switched off and the view is reset to the player's chosen camera mode, so the normal
            // camera resumes.
            SceneState_Level.instance.mainCameraController.UsingCameraAnimator(true);

            EndCutScene.Play(cutsceneAvatar);

            while (EndCutScene.isPlaying)
                yield return new WaitForEndOfFrame();

            SceneState_Level.instance.mainCameraController.UsingCameraAnimator(false);
            SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
        }
    }
    //인게임 보스컷신에서 보스명 나옴 컷신연출.
    protected IEnumerator Coroutine_ShowBossName()
    {
        // Shows the spawn-event panel for the final boss and waits until the panel sets isDone,
        // then hides it. The fields below are assigned after Show, on the instance that Show
        // created.
        PanelRoot.Show<UIPanel_Level_SpawnEvent>();
        Avatar cutsceneAvatar = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetFinalBossAvatar();

        PanelRoot.Get<UIPanel_Level_SpawnEvent>().spawnAvatar = cutsceneAvatar;
        PanelRoot.Get<UIPanel_Level_SpawnEvent>().spawnView = null;
        PanelRoot.Get<UIPanel_Level_SpawnEvent>().startPauseTime = 0.0f;
        // The panel is configured with a 2.5-second pause and no spawn view. How long the
        // coroutine waits depends entirely on when the panel reports isDone.
        PanelRoot.Get<UIPanel_Level_SpawnEvent>().pauseTime = 2.5f;


        // Polled every frame. If the panel never sets isDone, start-up stays here.
        while (!PanelRoot.Get<UIPanel_Level_SpawnEvent>().isDone)
        {
            yield return new WaitForEndOfFrame();
        }
        PanelRoot.Hide<UIPanel_Level_SpawnEvent>();
    }

    /// <summary>
    /// Fire-and-forget wrapper: callers in Coroutine_StartLevel call this and then `yield break`,
    /// so the error path runs on its own coroutine after start-up has stopped.
    /// </summary>
    private void GameStartError()
    {
        StartCoroutine(Coroutine_GameStartError());
    }
    //GameStartError 에 들어간다면 닫히기 버튼을 눌렀을시 만약 로딩이 덜 끝나다면 break 시점이 잡히지 않을수 있으니
    // 코루틴으로 에러처리가 날시 바로 스테이지선택으로 빠지게끔.
    public IEnumerator Coroutine_GameStartError()
    {
        #region 서버종료로 인한 비정상종료 보상
        // The flag value 3 is sent to the server as i_win_flag. In Coroutine_RoundEndClear only 1
        // adds reward fields, and in Coroutine_QuestUpdate only 1 counts a clear, so 3 reports the
        // round with no reward data.
        int InputError = 3;
        yield return StartCoroutine(Coroutine_RoundEndClear(InputError));
        #endregion


        #region 방어전 스테이지 선택으로 보낸다.
        // The flag is set before leaving so the next scene can see that the player came from a
        // raid.
        StartLevel_Info.netRaidMode = true;

        NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();

        PanelRoot.Show<UIPanel_Fade>();
        // The fade runs as a root coroutine and finishes its 2-second fade-out before the scene
        // load on the next line.
        yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(2.0f));
        LevelFacade.LoadLevel("Character_select");
        #endregion
    }

    //레벨 셋팅
    protected override IEnumerator Coroutine_StartLevel()
    {
        // Sets up the match in a fixed order: scene ready, level info valid, own avatar, friend
        // and AI avatars, loading finished, cutscenes, start skill, server game start, room state,
        // countdown, and finally the update loop. Each failure check shows a message and calls
        // GameStartError before `yield break`.
        state = eState.StartLevel;
        type = eType.NetBossRaid;
        StartLevel_Info.resurrectionCount = 0;

        // Waits frame by frame for the scene singleton and checks for a network error on every
        // frame, so a disconnect during loading does not leave this loop spinning.
        while (null == SceneState_Level.instance)
        {
            if (NetGameMode.GetGameModet<NetBossRaidGameMode>().IsProgressState(NetGameMode.ELogicProgressState.Error))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>()
                    .ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null);

                GameStartError();
                yield break;
            }
            yield return new WaitForEndOfFrame();
        }

        // This is the first use of SceneState_Level.instance, which is safe to touch only after
        // the loop above has seen it non-null.
        SceneState_Level.instance.mainCameraController.SetModCameraDistance(1.3f);

        if (IsValidLevelInfo() == false)
        {
            Debug.LogError("Coroutine_StartLevel : IsValidLevelInfo!" + Player_Info.instance.User_no);
            GameStartError();
            yield break;
        }

        // The avatar returned by the game mode must also be AvatarManager's player avatar. Both
        // the null check and the identity check below route to GameStartError.
        Avatar myAvata = NetGameMode.GetGameModet<NetBossRaidGameMode>().CreateMyAvata();

        if (myAvata == null)
        {
            Debug.LogError("Coroutine_StartLevel() : NetGameMode.GetGameModet<NetBossRaidGameMode>().CreateMyAvata() != myAvata");
            GameStartError();
            yield break;
        }

        //자신이 만든 아바타는 플레이어 아바타와 같은가요?
        if (myAvata != AvatarManager.instance.avatarPlayer)
        {
            Debug.LogError("Coroutine_StartLevel() : AvatarManager.instance.avatarPlayer != myAvata");
            GameStartError();
            yield break;
        }

        //친구 그림자 아바타 생성
        if (NetGameMode.GetGameModet<NetBossRaidGameMode>().IsProgressState(NetGameMode.ELogicProgressState.Error))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>()
                .ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null);

            GameStartError();
            yield break;
        }

        NetGameMode.GetGameModet<NetBossRaidGameMode>().CreateFriendsAvata();
        NetGameMode.GetGameModet<NetBossRaidGameMode>().CreateAIEnemyAvata();

        // Game UI is hidden at alpha 0 during the intro. Only the action UI is restored after the
        // boss name, and full game UI returns after the countdown.
        SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

        UIPanel_Level_SpawnEvent.Prepare_EventCutScene(myAvata != null);

        // The camera targets the player and is driven by the animator until the update phase,
        // where UsingCameraAnimator(false) hands control back.
        SceneState_Level.instance.mainCameraController.targetAvatar = myAvata;
        SceneState_Level.instance.mainCameraController.UsingCameraAnimator(true);

        // Start-up holds while a loading panel is still on screen and keeps watching for a network
        // error.
        while (PanelRoot.Contains<UIPanel_Loading>())
        {
            if (NetGameMode.GetGameModet<NetBossRaidGameMode>().IsProgressState(NetGameMode.ELogicProgressState.Error))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>()
                 .ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null);

                GameStartError();
                yield break;
            }
            yield return new WaitForEndOfFrame();
        }


        PlayBGM();
        myAvata.ShowPlayerMark(true);

        // The intro cutscene and the boss-name banner run one after another, and each finishes
        // before the next step starts.
        yield return StartCoroutine(Coroutine_IntroBossCutscene());//인게임 보스 소개 컷신영상 부분

        yield return StartCoroutine(Coroutine_ShowBossName());//이벤트 보스바 보여주기

        SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);
        SceneState_Level.instance.mainPanel.SetAlpha_GameActionUI(1.0f);

        List<NetInfo> matchuserList = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetUserInfos();
        // The waiting message is shown when the user list is missing or has two or more entries.
        // With exactly one user it is skipped, since there is no one else to wait for.
        if (null == matchuserList || 1 < matchuserList.Count)
        {
            PanelRoot.Show<UIPanel_Message_WatingDirectHide>().ShowMessage(LocaleString.Find("NetPlay.BossRaid.Message.WaitPartyMember"), null, false);
        }


        yield return StartCoroutine(CastStartSkill());//주문 시전

        //게임 on
        var gameStart = new CoroutineWithData(this, NetGameMode.GetGameModet<NetBossRaidGameMode>().Room_CoroutineGameStart(true));
        // CoroutineWithData runs the room start request and keeps its yielded result. The result
        // is cast to ResultCode, and anything other than SUCCESS is reported as DISCONNECTED.
        yield return gameStart.coroutine;
        if ((NetBossRaidGameMode.ResultCode)gameStart.result != NetBossRaidGameMode.ResultCode.SUCCESS)
        {
            NetGameMode.GetGameModet<NetBossRaidGameMode>().ShowErrorMessage(NetBossRaidGameMode.ResultCode.DISCONNECTED);
            GameStartError();
            yield break;
        }

        // Polls the room state each frame. Going offline exits with an error; Room_GameStart
        // continues; Room_LoadingComplete keeps waiting; any other state is treated as a
        // disconnect.
        while (true)
        {
            if (NetGameMode.GetGameModet<NetBossRaidGameMode>().IsOnline() == false)
            {
                NetGameMode.GetGameModet<NetBossRaidGameMode>().ShowErrorMessage(NetBossRaidGameMode.ResultCode.DISCONNECTED);
                GameStartError();
                yield break;
            }

            if (NetGameMode.GetGameModet<NetBossRaidGameMode>().IsProgressState(NetGameMode.ELogicProgressState.Room_GameStart))
                break;
            else if (NetGameMode.GetGameModet<NetBossRaidGameMode>().IsProgressState(NetGameMode.ELogicProgressState.Room_LoadingComplete))
            {
                //로딩완료 했지만 게임 못한상태 대기중
            }
            else
            {
                NetGameMode.GetGameModet<NetBossRaidGameMode>().ShowErrorMessage(NetBossRaidGameMode.ResultCode.DISCONNECTED);
                GameStartError();
                yield break;
            }
            yield return new WaitForEndOfFrame();
        }


        //카운트 연출
        yield return StartCoroutine(Coroutine_StartCountFx());

        // After the countdown the full game UI comes back and both the level and the player avatar
        // are unpaused, so input starts only once the countdown has finished.
        SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1.0f);

        //게임이 시작되었어요? 그럼 카메라 처리를 할게요.
        Level.instance.pause = false;
        AvatarManager.instance.avatarPlayer.pause = false;

        NetBossRaidGameMode.CRoomInfo RoomInfo = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetRoomInfo();
        // The match clock is taken from the server room info and not from a local constant.
        SetPlaytime(RoomInfo.GetGameTime());

        //카메라 정비
        SceneState_Level.instance.mainCameraController.UsingCameraAnimator(false);

        // Once the camera animator is off, the game mode attaches the gameplay camera to the
        // player's avatar.
        NetGameMode.GetGameModet<NetBossRaidGameMode>().SetTargetCamera(myAvata);

        //이제 정말 레이드에 왔다!
        StartLevel_Info.netRaidMode = true;

        //루트코루틴의 업데이트스래드
        StartCoroutine(Coroutine_UpdateLevel());

        //보험코드
        StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "RR", StartLevel_Info.game_start_time, true, false));
    }

    //시작시 카운트다운
    private IEnumerator Coroutine_StartCountFx()
    {
        // Shows the countdown effect panel and then polls once per physics step until the panel
        // reports completion.
        PanelRoot.Show<UIPanel_Raid_InGameFX>();

        yield return new WaitForFixedUpdate();

        // When the panel was already removed after the first fixed update, the wait is skipped
        // entirely.
        if (PanelRoot.Contains<UIPanel_Raid_InGameFX>())
        {
            while (true)
            {
                if (PanelRoot.Get<UIPanel_Raid_InGameFX>().Get_IsComplete())
                    break;

                yield return new WaitForFixedUpdate();
            }
        }

        yield return new WaitForFixedUpdate();
    }

    //게임 종료
    protected override IEnumerator Coroutine_EndLevel()
    {
        //게임종료. 어짜피 연결되 있던 집계들 모두 끊길거임.
        state = eState.EndLevel;

        // Finale timings: 1 second of slow motion that starts at 0.3 time scale, and a 1-second
        // pause before leaving on failure.
        float finaleTime = 1.0f;
        float finaleTimeScale = 0.3f;
        float waitGoLobbyTime = 1.0f;

        SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

        // The boss-raid chat messages are cleared once the match has ended.
        ChattingManager.instance.BossRaidMessage.Clear();

        if (result == eResult.Success)
        {
            VibrateFacade.VibrateNotify(2.0f);

            //시작 Fx 꺼버리기
            AudioManager.instance.Stop(AudioManager.AudioPlayType.AudioSource1);

            SceneState_Level.instance.mainCameraController.InterpolationView(GameOptionData.View.CameraMode.FinaleCenter);

            bool isPlaySound = false;
            Time.timeScale = finaleTimeScale;
            // The time scale rises linearly from 0.3 to 1 as factor goes from 0 to 1. For example,
            // factor 0.5 gives 0.3 + 0.7 × 0.5 = 0.65. The victory sound plays once, on the first
            // frame where factor passes 0.1.
            foreach (float factor in Loops.LinearFactor(finaleTime, 1.0f))
            {
                if (factor > 0.1f && isPlaySound == false)
                {
                    isPlaySound = true;
                    AudioManager.instance.PlayOneShot(AudioManager.AudioPlayType.AudioSource1, "victory", true);
                }

                Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;
                yield return new WaitForEndOfFrame();
            }
            // The time scale is forced back to 1 after the ramp, whatever the last factor was, so
            // the rest of the game is not left slowed.
            Time.timeScale = 1.0f;

            // Only a living player turns toward the camera and cheers. The success voice line
            // plays in either case.
            if (AvatarManager.instance.avatarPlayer.formula.isDead == false)
            {
                AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
                AvatarManager.instance.avatarPlayer.Cheer();
            }
            // The voice clip key ends with the hero's Sex value, so a separate clip must exist for
            // each value.
            AudioManager.instance.Play(AudioManager.AudioPlayType.AudioSource3, "HeroComment.Player.MissionSuccess1." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);
        }
        else if (result == eResult.Fail)
        {
            AudioManager.instance.Play(AudioManager.AudioPlayType.AudioSource3, "HeroComment.Player.MissionFail1." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);

            SceneState_Level.instance.mainCameraController.InterpolationView(GameOptionData.View.CameraMode.FreeLook);

            yield return new WaitForSeconds(waitGoLobbyTime);
        }
        else if (result == eResult.Error)
        {
            // A disconnect shows a notice, waits 2 seconds and loads Character_select. It skips
            // the round-end report, the panels and the rewards below.
            Debug.LogError("Level_NetPlay_Raid: net disconnected" + Player_Info.instance.User_no);

            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("System.Patch.State.Disconnected"), null, true);
            yield return new WaitForSeconds(2.0f);
            LevelFacade.LoadLevel("Character_select");
            yield break;
        }

        // The end-of-match call that mirrors the one made at start. It is yielded, so it finishes
        // before the result panels appear.
        yield return StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "RR", StartLevel_Info.game_start_time, false, true));


        if (PanelRoot.Contains<UIPanel_SelectChannel>())
        {
            PanelRoot.Hide<UIPanel_SelectChannel>();
        }

        if (PanelRoot.Contains<UIPanel_Chatting>())
        {
            PanelRoot.Hide<UIPanel_Chatting>();
        }

        // The gold value is truncated to an int for the end-of-level info.
        EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

        // Success shows the clear panel and hides it once it is done. Every other result shows the
        // fail panel and waits for it to finish.
        if (result == eResult.Success)
        {
            PanelRoot.Show<UIPanel_Level_Clear>();
            while (!PanelRoot.Get<UIPanel_Level_Clear>().isDone)
            {
                yield return new WaitForEndOfFrame();
            }

            PanelRoot.Hide<UIPanel_Level_Clear>();
        }
        else
        {
            PanelRoot.Show<UIPanel_Level_Fail>();
            while (!PanelRoot.Get<UIPanel_Level_Fail>().isDone)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        // The result enum's numeric value is sent as the round-end flag and then decides the exit
        // path: 1 shows the rewards and checks mail, 2 fades out and loads Character_select, and
        // any other value shows an error confirmation with the number.
        int winFlag = (int)result;
        yield return StartCoroutine(Coroutine_RoundEndClear(winFlag));
        
        if ( 1 == winFlag )
        {
        	RewardExit();//보상정산&메일보상&메세지
            // The mail check runs as a root coroutine and is not yielded, so the reward panel
            // appears without waiting for it.
            RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true));
        }
        else if ( 2 == winFlag )
        {
            PanelRoot.Show<UIPanel_Fade>();
            yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
            LevelFacade.LoadLevel("Character_select");
        }
        else//에러 긴급메세지
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage("NetPlay_Error - winFlag : " + winFlag, null);
        }
    }

    /// <summary>
    /// Builds one RaidResultInfo for each NetGameUserInfo in the user list and hands the list to
    /// the raid clear result panel. Entries that do not cast to NetGameUserInfo are skipped and get
    /// no row.
    /// </summary>
    private void RewardExit()
    {
        //캐릭터 칭찬모션
        AvatarManager.instance.avatarPlayer.Cheer();

        List<RaidResultInfo> tempResultList = new List<RaidResultInfo>();

        // Holds the first nonzero play time found among valid contributions. Later users do not
        // replace it once it is set.
        int longestPlayTime = 0;

        //팀 멤버 4명 정산
        List<NetInfo> netinfo = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetUserInfos();
        for (int i = 0; i < netinfo.Count; ++i)
        {
            NetGameUserInfo userInfo = netinfo[i] as NetGameUserInfo;

            //정산식 만들기.
            if (userInfo != null)
            {
                RaidResultInfo tempRaidResultInfo = new RaidResultInfo();
                tempRaidResultInfo.mUserNicName = userInfo.GetNickName();
                tempRaidResultInfo.mUserNo = userInfo.GetUserNo();
                // The first hero in the user's play-hero list represents that user in the results.
                tempRaidResultInfo.mHeroInfo = userInfo.GetPlayHeroInfos()[0];
                tempRaidResultInfo.mRankSpriteName = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame().BattlePointConvert(userInfo.GetUserRatingPoint());

                // The entry at list index 0 is marked as the local player, which matches
                // Coroutine_RoundEndClear reading index 0 as its own info.
                if (i == 0)
                {
                    tempRaidResultInfo.mMySelf = true;
                }

                NetGameUserInfo.ContributeInfo contributeInfo = userInfo.GetContributeInfo();
                if (contributeInfo.IsValid())
                {
                    tempRaidResultInfo.mRank = contributeInfo.rankingPoint;
                    // The rating is the share of boss HP this user dealt, as a percentage. For
                    // example, damageHP 2500 of totalHP 10000 gives 25.
                    tempRaidResultInfo.mRating = ((float)contributeInfo.damageHP / (float)contributeInfo.totalHP) * 100.0f;

                    if (longestPlayTime == 0)
                        longestPlayTime = contributeInfo.playTime.Value;

                }

                List<NetGameUserInfo.RewardInfo> baseRewardInfos = userInfo.GetBaseRewardInfo();
                // Only valid base rewards are copied. The rank reward is set only when valid, and
                // otherwise keeps whatever the new RaidResultInfo holds.
                for (int j = 0; j < baseRewardInfos.Count; j++)
                {
                    if (baseRewardInfos[j].IsValid())
                    {
                        tempRaidResultInfo.mReward_Clear.Add(baseRewardInfos[j]);
                    }
                }

                NetGameUserInfo.RewardInfo rankRewardInfos = userInfo.GetRankRewardInfo();
                if (rankRewardInfos.IsValid())
                {
                    tempRaidResultInfo.mReward_Rank = rankRewardInfos;
                }
                tempResultList.Add(tempRaidResultInfo);
            }
        }

        PanelRoot.Show<UIPanel_RaidClearResult>();
        //보상계산
        PanelRoot.Get<UIPanel_RaidClearResult>().UpdateClearResult(tempResultList, longestPlayTime);
    }

    //레벨 업데이트. 
    //이벤트가 나올려면 이 함수를 거쳐야함.
    //현재 같이 플레이하는 사람들의 정보들을 미리 판단 해야되기 때문에 쓰레드 코루틴으로 돌림.
    protected override IEnumerator Coroutine_UpdateLevel()
    {
        // Per-frame loop for the running match. It stops when the server reports a result or the
        // connection drops, and then starts Coroutine_EndLevel.
        state = eState.InLevel;

        // The net game is flagged as started for the whole loop and cleared right after it ends,
        // before the end sequence begins.
        SetNetGameStart(true);

        bool bUserDied = false;
        //레벨 루프문
        //게임 리샆수
        while (true)
        {
            if (SceneState_Level.instance.mainCameraController != null)
            {
                // Each frame the camera's reference point follows the final boss, when one exists
                // and is an Avatar_NetRaid.
                Avatar_NetRaid finalAvatar = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetFinalBossAvatar() as Avatar_NetRaid;
                if (finalAvatar != null)
                {
                    SceneState_Level.instance.mainCameraController.SetModCameraPoint(finalAvatar.transform.position);
                }
            }

            NetGameMode.NetGameResult netresult = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGameResultState();
            // The server result is checked before the online state, so a final result wins over a
            // disconnect seen in the same frame. Win maps to Success, and every other non-Playing
            // result maps to Fail.
            if (netresult != NetGameMode.NetGameResult.Playing)
            {
                if (netresult == NetGameMode.NetGameResult.Win)
                {
                    result = eResult.Success;
                    break;
                }
                else
                {
                    result = eResult.Fail;
                    break;
                }
            }

            // bUserDied makes the camera-select notice appear only once, on the first frame the
            // player's HP reaches 0 or below.
            if (bUserDied == false && AvatarManager.instance.avatarPlayer.formula.currentStatus.hp <= 0)
            {
                bUserDied = true;
                PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("NetPlay.BossRaid.NoticeCameraSelect"), null, true);
            }

            if (NetGameMode.GetGameModet<NetBossRaidGameMode>().IsOnline() == false)
            {
                result = eResult.Error;
                break;
            }

            yield return new WaitForEndOfFrame();
        }

        SetNetGameStart(false);

        // Started without a yield, so this loop's coroutine ends while the end sequence runs.
        StartCoroutine(Coroutine_EndLevel());
    }

    //레벨에서 하나라도 멸하면 종료하지만
    //클라이언트 단에서 계산되는 점수값이 완전하지 않으므로
    //클라이언트 단에서는 statemachine에 정의되는 하나의 이벤트를 마무리한다.
    //서버단에서는 RoomInfo의 상태가 Result로 돌아간다. 
    //결과값을 받기 전에 방이 파괴될 수 있으므로
    //(특히 false인 경우에는 프로세스를 기다릴 필요가 없으므로 바로 홈으로 나가면 된다.)

    public IEnumerator Coroutine_RoundEndClear(int i_win_flag)
    {
        // Builds the round-end request from the local user's data. It sends the request encrypted
        // and, on success, syncs gems, raid records, play coins, weekly rank and quests. A nonzero
        // o_result stops after error handling, and none of the sync steps run.
        i_game_real_raid_round_end tempClass = new i_game_real_raid_round_end();
        tempClass.i_user_no = Player_Info.instance.User_no;
        tempClass.i_game_no = Player_Info.instance.Boss_Raid_NO;
        tempClass.i_win_flag = (byte)i_win_flag;
        
        NetBossRaidGameMode.CRoomInfo RoomInfo = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetRoomInfo();
        List<NetInfo> userInfos = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetUserInfos();
        // The first entry of the user list is treated as the local player. An empty list leaves
        // the contribution and reward fields unset.
        NetInfo NetUserInfo = userInfos.Count > 0 ? userInfos[0] : null;
        NetGameUserInfo MyUserInfo = NetUserInfo as NetGameUserInfo;
        if (MyUserInfo != null)
        {
            NetGameUserInfo.ContributeInfo contributeInfo = MyUserInfo.GetContributeInfo();
            if (contributeInfo.IsValid())
            {
                tempClass.i_raid_add_point = (int)contributeInfo.rankingPoint;
                tempClass.i_play_real_sec = (int)contributeInfo.playTime;
            }

            // Reward fields are filled only for flag 1. The first two base rewards map to slots 1
            // and 2, and i_rank_reward is 1 or 0 depending on whether the rank reward is valid.
            if (i_win_flag == 1)
            {
                List<NetGameUserInfo.RewardInfo> baseRewardInfos = MyUserInfo.GetBaseRewardInfo();

                if (baseRewardInfos[0].IsValid())
                {
                    tempClass.i_base_reward_type_1 = (int)baseRewardInfos[0].rewardType;
                    tempClass.i_base_reward_index_1 = (int)baseRewardInfos[0].rewardIndex;
                    tempClass.i_base_reward_amount_1 = (int)baseRewardInfos[0].amount;
                }

                if (baseRewardInfos[1].IsValid())
                {
                    tempClass.i_base_reward_type_2 = (int)baseRewardInfos[1].rewardType;
                    tempClass.i_base_reward_index_2 = (int)baseRewardInfos[1].rewardIndex;
                    tempClass.i_base_reward_amount_2 = (int)baseRewardInfos[1].amount;
                }

                NetGameUserInfo.RewardInfo rankRewardInfos = MyUserInfo.GetRankRewardInfo();
                if (rankRewardInfos.IsValid())
                {
                    tempClass.i_rank_reward = 1;
                    tempClass.i_rank_reward_type = (int)rankRewardInfos.rewardType;
                    tempClass.i_rank_reward_index = (int)rankRewardInfos.rewardIndex;
                    tempClass.i_rank_reward_amount = (int)rankRewardInfos.amount;
                }
                else
                {
                    tempClass.i_rank_reward = 0;
                }

            }

        }
        // The raid index is passed as the cleared-stage field of the public data string, together
        // with the play seconds set above.
        tempClass.i_pub_data = Getpub_data(RoomInfo.GetRaidIndex(), tempClass.i_play_real_sec);

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        // The service header is set from CryptoFacade before the encrypted call is built.
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_real_raid_round_end, i_game_real_raid_round_end, Arena>(webFacade, webFacade.Service.P_GAME_REAL_RAID_ROUND_END, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, tempClass);
        // Waits for the encrypted web call. arEncrypt.Value holds the decoded output once the
        // coroutine completes.
        yield return arEncrypt.coroutine;
        o_game_real_raid_round_end output = arEncrypt.Value;

        //웹 서비스 유효하면 코인과 젬스톤 동기화
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Local player state is overwritten with the server's values: gemstones, best raid index,
        // best raid point, total raid point and best raid time.
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

        //출력값을 넣음.
        Player_Info.instance.Raid_Best_Index = output.o_best_raid_index;
        Player_Info.instance.Raid_Best_Point = output.o_best_raid_point;

        Player_Info.instance.Raid_Rank_Point = output.o_total_raid_point;

        Player_Info.instance.Raid_Best_Sec = output.o_best_raid_sec;

        //코인 동기화 - 매핑되는 곳이 틀릴까바 체크
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.NetPlay).SetServerSyncInfo(output.o_p_coin_r, output.o_passed_sec_r);
        // Each play-coin type is synced from its own output pair: the NetPlay coin from the _r
        // fields and the Mission coin from the _m fields.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_p_coin_m, output.o_passed_sec_m);

        //웹 서비스의 정상 리턴을 받는다.
        yield return StartCoroutine(RankingManager.instance.Coroutine_GetMyRank(RankingManager.eRankingType.BossRaid, RankPeriod.WEEK));
        
        //퀘스트
        yield return StartCoroutine(Coroutine_QuestUpdate(i_win_flag));
    }

    //pub_data : 강화수치|캐릭터index|레벨|유저닉네임|클리어스테이지|클리어시간
    public string Getpub_data(int i_clearedStage = 0, int i_clearTime = 0)
    {
        // Builds the six pipe-separated fields named in the comment above. EvolValue is always 0
        // here. For example, leader hero index 12, level 30, nickname Nick, stage 5 and 240
        // seconds give "0|12|30|Nick|5|240".
        int EvolValue = 0;

        HeroInfo heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, Player_Info.ePartySlot.eLeader);
        // With no leader hero in the current party group, the hero-index field falls back to 0 and
        // the other fields stay the same.
        if (heroInfo == null)
        {
            return string.Format("{0}|{1}|{2}|{3}|{4}|{5}", EvolValue, 0, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime);
        }

        string Output = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", EvolValue, heroInfo.index, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime);
        return Output;

    }

    // 정면으로 카메라 연출
    private IEnumerator Coroutine_InterpolationView(float i_fDelay)
    {
        // Freezes the player avatar and waits i_fDelay seconds, counted in scaled deltaTime. It
        // then moves the camera to the player's chosen view at unit speeds, waits a fixed 5
        // seconds, and finally clears AvatarManager's pause flag.
        AvatarManager.instance.avatarPlayer.pause = true;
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

        SceneState_Level.instance.mainCameraController.moveSpeed = 1.0f;
        SceneState_Level.instance.mainCameraController.rotationSpeed = 1.0f;
        SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);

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
        yield break;
    }

    /// <summary>
    /// 실시간 던전/보스레이드 퀘스트 업데이트
    /// </summary>
    private IEnumerator Coroutine_QuestUpdate(int winflag)
    {
        //스태미나 사용 퀘스트 업데이트
        QuestManager.instance.UseStamina_QuestUpdate();

        // Stamina quest progress is updated for every flag. The daily raid_complete quest advances
        // and is flushed to the server only when the flag is 1.
        if (winflag == 1)
        {
            // The arguments for the raid_complete update, passed as they are to
            // UpdateDailyQuestProgress.
            int[] clearArg = { 1, 0 };
            QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.raid_complete, clearArg);
            
            yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
        }
    }
}
