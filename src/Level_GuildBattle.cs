/*
 * Runs a guild battle level as a chain of coroutines. The start coroutine spawns up to three party
 * and three enemy avatars at the inspector spawn points, waits for the start panel and the intro,
 * then launches the update loop. Each frame the update loop counts the 180-second clock down,
 * removes dead avatars from both lists and stops once either list is empty. Once the clock reaches
 * zero it applies a skill effect to every remaining avatar, just once. The end coroutine reports
 * the round, shows a win or lose panel, then either retries through the restart checks or fades
 * back to character selection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Level_GuildBattle : Level {
    /// <summary>
    /// Spawn transforms are assigned in the scene; each avatar copies both position and rotation
    /// from its point, so the facing set here is the direction used by the opening move order.
    /// </summary>
    public Transform partySpawnPoint_Leader;
    public Transform partySpawnPoint_Party_1;
    public Transform partySpawnPoint_Party_2;

    public Transform enemySpawnPoint_Leader;
    public Transform enemySpawnPoint_Party_1;
    public Transform enemySpawnPoint_Party_2;

    /// <summary>
    /// Filled once during start, then shrunk by the update loop as members die; whichever list
    /// empties first decides the result.
    /// </summary>
    public List<Avatar>			partyHeroList				{ get; protected set; }
	public List<Avatar>			enemyHeroList				{ get; protected set; }

	/// <summary>
	/// Grows by Time.deltaTime every update frame and, unlike playtime, is never clamped, so it
	/// keeps counting past the time limit; it is reported in whole seconds when the round ends.
	/// </summary>
	public float				realPlayingTime				{ get; protected set; }	// 실제 시간.	

    /// <summary>
    /// Latch that keeps the time-out effects to a single application, even though playtime stays at
    /// zero on every later frame.
    /// </summary>
    protected bool               isUseTimeOutBuff            = false;
		
	protected override IEnumerator Coroutine_StartLevel() {
        Camera.main.clearFlags = CameraClearFlags.Color;
        Camera.main.backgroundColor = Color.black;

        this.state = eState.StartLevel;
		this.type = eType.GuildBattle;
		// The countdown starts at 180 seconds; playtime is decreased each frame by the update
		// loop.
		this.playtime = ( float ) 180;
		this.realPlayingTime = 0.0f;

        // Reward counters are zeroed so the win panel and slide messages never show the previous
        // round's points.
        StartLevel_Info.getGuildPoint = 0;
        StartLevel_Info.getServicePoint = 0;

        // 유저와 적의 파티리스트를 초기화 해주어야 함.
        this.partyHeroList = new List<Avatar>();
        this.enemyHeroList = new List<Avatar>();

        // Every later step reads party info, cameras and panels from SceneState_Level.instance, so
        // setup waits frame by frame until it exists.
        while ( null == SceneState_Level.instance ) {
            yield return new WaitForEndOfFrame();
        }
        // 플레이 캐릭터(리더) 생성.
        Slot_Play_Hero_Info playerHero = SceneState_Level.instance.playerPartyInfo.GetSlot( GameData_Party_Info.eSlot.Leader );
        // Only the leader gets a player controller and true as the last argument, and only the
        // leader becomes the main camera and audio target. Both party slots below get arena unit
        // controllers with false.
        Avatar playerAvatar = AvatarManager.instance.CreateArenaPlayer( playerHero.playHeroInfo, new AvatarController_Player(), Level.instance.levelObjectRoot.transform, true );
        if ( null != playerAvatar ) {
            playerAvatar.transform.position			= this.partySpawnPoint_Leader.position;
            playerAvatar.transform.rotation			= this.partySpawnPoint_Leader.rotation;
            this.partyHeroList.Add( playerAvatar );

            SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
            SceneState_Level.instance.mainCameraController.targetAvatar = playerAvatar;
            SceneState_Level.instance.mainCameraController.SetView( GameOption.cameraMode );

            playerAvatar.ShowPlayerMark( true );

            AudioManager.instance.targetObject = playerAvatar.gameObject;		
        }

        // 플레이 캐릭터(파티 1) 생성.
        playerHero = SceneState_Level.instance.playerPartyInfo.GetSlot( GameData_Party_Info.eSlot.Party_1 );
        // A null result just skips the slot, so partyHeroList can hold fewer than three avatars
        // and the update loop works with whatever was spawned.
        playerAvatar = AvatarManager.instance.CreateArenaPlayer( playerHero.playHeroInfo, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false );
        if ( null != playerAvatar ) { 
            playerAvatar.transform.position			= this.partySpawnPoint_Party_1.position;
            playerAvatar.transform.rotation			= this.partySpawnPoint_Party_1.rotation;
            this.partyHeroList.Add( playerAvatar );
        }

        // 플레이 캐릭터(파티 2) 생성.
        playerHero = SceneState_Level.instance.playerPartyInfo.GetSlot( GameData_Party_Info.eSlot.Party_2 );
        playerAvatar = AvatarManager.instance.CreateArenaPlayer( playerHero.playHeroInfo, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false );
        if ( null != playerAvatar ) { 
            playerAvatar.transform.position			= this.partySpawnPoint_Party_2.position;
            playerAvatar.transform.rotation			= this.partySpawnPoint_Party_2.rotation;
            this.partyHeroList.Add( playerAvatar );
        }
		// The camera's automatic distance control is given the party list built above, so it has
		// to be called after all three party spawns.
		SceneState_Level.instance.mainCameraController.SetAutoDistanceChange( true, -2.0f, 15.0f, 1.0f, 8.0f, this.partyHeroList );
				
		// 적 리더
		Slot_Play_Hero_Info enemyHero = SceneState_Level.instance.enemyPartyInfo.GetSlot( GameData_Party_Info.eSlot.Leader );
		Avatar enemyAvatar = AvatarManager.instance.CreateArenaUnit( enemyHero.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false );
		if ( null != enemyAvatar ) {
			enemyAvatar.transform.position					= this.enemySpawnPoint_Leader.position;
			enemyAvatar.transform.rotation					= this.enemySpawnPoint_Leader.rotation;
			this.enemyHeroList.Add( enemyAvatar );
			
			// Only the enemy leader is registered with AvatarManager and followed by the sub
			// camera.
			AvatarManager.instance.avatarEnemyLeader		= enemyAvatar;
			
			SceneState_Level.instance.subCameraController.targetAvatar = enemyAvatar;
			SceneState_Level.instance.subCameraController.SetView( 0 );	
		}
				
		// 적 파티1
		enemyHero = SceneState_Level.instance.enemyPartyInfo.GetSlot( GameData_Party_Info.eSlot.Party_1 );
		enemyAvatar = AvatarManager.instance.CreateArenaUnit( enemyHero.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false );
		if ( null != enemyAvatar ) {
			enemyAvatar.transform.position					= this.enemySpawnPoint_Party_1.position;
			enemyAvatar.transform.rotation					= this.enemySpawnPoint_Party_1.rotation;
			this.enemyHeroList.Add( enemyAvatar );
		}				
		
		// 적 파티2
		enemyHero = SceneState_Level.instance.enemyPartyInfo.GetSlot( GameData_Party_Info.eSlot.Party_2 );
		enemyAvatar = AvatarManager.instance.CreateArenaUnit( enemyHero.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false );
		if ( null != enemyAvatar ) {
			enemyAvatar.transform.position					= this.enemySpawnPoint_Party_2.position;
			enemyAvatar.transform.rotation					= this.enemySpawnPoint_Party_2.rotation;
			this.enemyHeroList.Add( enemyAvatar );
		}
		
		// The game UI is faded to zero alpha while the start panel and intro play.
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 0.0f );
		
		// 스타트 패널 대기
		while ( false == SceneState_Level.instance.mainPanel.playerPanel.isStarted || false == SceneState_Level.instance.isLevelStart ) {
			yield return new WaitForEndOfFrame();
		}
		
        // 인트로 
        PanelRoot.Show<UIPanel_Level_ArenaIntro>().isGuildBattle = true;
        while ( false == PanelRoot.Get<UIPanel_Level_ArenaIntro>().isDone ) {
            yield return new WaitForEndOfFrame();
        }
        
        // 제한 시간 경보 설정
        SceneState_Level.instance.mainPanel.levelNoticePanel.UseTimeOutAlert( 0.99f, 10, Color.red, Color.white );
        // StartCoroutine runs Coroutine_UpdateLevel immediately up to its first yield, so state is
        // already InLevel and the opening move orders are issued before the check below.
        StartCoroutine( Coroutine_UpdateLevel() );

        // 플레이어 옵션 정보 기록
        if (Level.instance != null)
        {
            if (Level.instance.state == Level.eState.InLevel || Level.instance.state == Level.eState.EndLevel)
            {
                if (AvatarManager.instance.avatarPlayer != null)
                {
                    // Stores each of the player's heroes' current hp as its RecordedMinHP starting
                    // value; heroes without an option record are skipped.
                    Dictionary<Play_Hero_Info, Formula_Status>.Enumerator statusEnumerator = AvatarManager.instance.avatarPlayer.formula.statusEnumerator;
                    while (statusEnumerator.MoveNext())
                    {
                        Formula_Status info = statusEnumerator.Current.Value;
                        EndLevel_Info.AdditionalHeroOptionValue heroInfo = EndLevel_Info.GetAdditionalHeroOptionValue(info.playHeroInfo.char_no);
                        if (heroInfo != null)
                            heroInfo.RecordedMinHP = info.hp;
                    }
                }
            }
        }

        // 플레이어 옵션 정보 서버로 전송
        StartCoroutine( Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "I", StartLevel_Info.game_start_time, true, false));
	}
	
	protected override IEnumerator Coroutine_UpdateLevel() {
		this.state = eState.InLevel;

        foreach (Avatar avatarParty in partyHeroList) {
            // Each avatar is sent 10 units along its spawn facing, for example from (0,0,0) facing
            // +Z to (0,0,10).
            Vector3 vDestination = avatarParty.transform.position + avatarParty.transform.forward * 10.0f;
            avatarParty.avatarController.SetState( "acs_idle" );
            avatarParty.avatarController.Move( vDestination ); 
        }
        
        foreach ( Avatar enemyAvatar in enemyHeroList ) {
            Vector3 vDestination = enemyAvatar.transform.position + enemyAvatar.transform.forward * 10.0f;
            enemyAvatar.avatarController.SetState( "acs_idle" );
            enemyAvatar.avatarController.Move( vDestination );
        }
		
		while ( true ) {
			// Because Time.deltaTime is scaled, the clock runs at the current Time.timeScale.
			this.playtime				-= Time.deltaTime;
			this.realPlayingTime		+= Time.deltaTime;
			
			// 적들이 모두 죽었는지 체크
			for( int index = enemyHeroList.Count - 1; index >= 0 ; --index) {
					
				// Walking the list from the back keeps indexes valid after RemoveAt. With three
				// enemies, removing index 2 leaves indexes 1 and 0 unchanged for the next checks.
				if( enemyHeroList[index].formula.isDead == true ) {
					enemyHeroList.RemoveAt( index );
				}
			}
			
			// Enemies are checked before the party, so if both sides lose their last member in the
			// same frame the result is Success.
			if( enemyHeroList.Count == 0 ) {
				this.result				= eResult.Success;
				break;
			}
			
			// 파티원들이 모두 죽었는지 체크
            for ( int i = partyHeroList.Count - 1; i >= 0; --i )
            {
                if ( partyHeroList[i].formula.isDead == true )
                {
                    // If the dead hero is the one the main camera follows, AutoHeroChange is
                    // requested before it is removed from the list.
                    if (partyHeroList[i] == SceneState_Level.instance.mainCameraController.targetAvatar)
                    {
                        UIPanel_Level_Player levelPanelPlayer = FindObjectOfType<UIPanel_Level_Player>();
                        if ( null != levelPanelPlayer ) {
                            levelPanelPlayer.AutoHeroChange();
                        }
                    }
                    partyHeroList.RemoveAt( i );
                }
            }
			
			// 플레이어 모두 죽었는지 체크
			if( partyHeroList.Count == 0 ) {
				this.result				= eResult.Fail;
				break;
			}
			
            // 시간 초과 처리
            if( playtime <= 0.0f ) {
                // The clock is clamped at zero, but the loop does not end. The round only ends
                // when one side's list is empty.
                playtime                = 0.0f;
				if( isUseTimeOutBuff == false ) {
					isUseTimeOutBuff	= true;
					TimeOutFormulaEffects();
				}
            }
			
			// One pass of the loop runs per frame.
			yield return new WaitForEndOfFrame();
		}

		// Only reached through one of the two breaks, so result is always Success or Fail when the
		// end coroutine starts.
		StartCoroutine( this.Coroutine_EndLevel() );
	}

    /// <summary>
    /// Slides the guild and service point messages 0.3 seconds apart, skipping any that is zero,
    /// then a quest notice if the quest completion count has grown past the count stored at start.
    /// </summary>
    private IEnumerator Coroutine_ShowNoticeMessage()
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
    }

    protected override IEnumerator Coroutine_EndLevel()
    {
        this.state = eState.EndLevel;

        // Over finaleTime seconds of the victory finale, the time scale rises from finaleTimeScale
        // back to normal speed.
        float finaleTime = 2.0f;
        float finaleTimeScale = 0.3f;

        if (result == eResult.Success)
        {
            VibrateFacade.VibrateNotify(2f);
            AudioManager.instance.Stop(0);
            SceneState_Level.instance.mainCameraController.InterpolationView(1);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

            bool isPlaySound = false;
            // 승리시 연출.
            Time.timeScale = finaleTimeScale;
            // Each frame the factor feeds the formula below. A factor of 0 gives 0.3, and 0.5
            // gives 0.3 + 0.7 × 0.5 = 0.65.
            foreach (float factor in Loops.LinearFactor(finaleTime, 1.0f))
            {
                // The latch plays the victory sound once, on the first frame whose factor passes
                // 0.1.
                if (factor > 0.1f && isPlaySound == false)
                {
                    isPlaySound = true;
                    AudioManager.instance.PlayOneShot(0, "victory", true);
                }

                Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;
                yield return new WaitForEndOfFrame();
            }
            // Sets normal speed explicitly, because the last factor produced by the loop is not
            // known here.
            Time.timeScale = 1.0f;

            foreach (Avatar avatar in partyHeroList)
            {
                avatar.LookAt(Camera.main.transform.position);
                avatar.Cheer();
            }

            // EndLevel_Info is cleared before the round-end report.
            EndLevel_Info.Clear();

            // 성공을 길드매니저에게 알림. 보상 정보 처리
            yield return StartCoroutine(GuildManager.instance.Coroutine_P_CLAN_WAR_ROUND_END(1, (int)realPlayingTime));

            // 채널 선택 패널 숨김
            if (PanelRoot.Contains<UIPanel_SelectChannel>())
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }

            // 채팅 패널 숨김
            if( PanelRoot.Contains<UIPanel_Chatting>() )
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }

            // 플레이어 옵션 정보 서버로 전송(게임종료)
            StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "I", StartLevel_Info.game_start_time, false, true));

            // 승리 dlg 에서 추가 데이터 셋
            UIPanel_Level_Win winPanel = PanelRoot.Show<UIPanel_Level_Win>();
            // Point values are read only after the round-end coroutine above has finished, because
            // yield return StartCoroutine waits for it.
            winPanel.GuildBattle_guildPt_Value = StartLevel_Info.getGuildPoint;
            winPanel.GuildBattle_LoyaltyPt_Value = StartLevel_Info.getServicePoint;
			winPanel.GuildBattle_honorPt_Value = StartLevel_Info.getHonorPoint;
			winPanel.GuildBattle_medalPt_Value = StartLevel_Info.getGuildBattleWinPoint;

            while (PanelRoot.Get<UIPanel_Level_Win>().isDone == false)
            {
                yield return new WaitForEndOfFrame();
            }

            // win dlg 가 닫히면 여기로 넘어옴
            if (StartLevel_Info.guildBattleRestart)
            { // 재도전
                // After the panel closes, the restart flag decides between a retry and leaving.
                yield return StartCoroutine(Restart_Level());
                yield break;
            }
            else
            { // 끝내기.
                // The fade-out finishes before the character select scene is loaded.
                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                LevelFacade.LoadLevel("Character_select");
            }
        }
        else if (result == eResult.Fail)
        {
            SceneState_Level.instance.mainCameraController.InterpolationView(1);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

            EndLevel_Info.Clear();

            // 실패를 길드매니저에게 알림. 보상 정보 처리
            yield return StartCoroutine(GuildManager.instance.Coroutine_P_CLAN_WAR_ROUND_END(0, (int)realPlayingTime));

            // 채널 선택 패널 숨김
            if ( PanelRoot.Contains<UIPanel_SelectChannel>() )
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }

            // 채팅 패널 숨김
            if ( PanelRoot.Contains<UIPanel_Chatting>() )
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }

            // 플레이어 옵션 정보 서버로 전송(게임종료)
            StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "I", StartLevel_Info.game_start_time, false, true));

            UIPanel_Level_Lose losePanel = PanelRoot.Show<UIPanel_Level_Lose>();
            // The fail branch mirrors the success branch but has no finale, sound or cheering, and
            // sets this flag on the lose panel.
            losePanel.NotUseWinMessage = true;

            while (PanelRoot.Get<UIPanel_Level_Lose>().isDone == false)
            {
                yield return new WaitForEndOfFrame();
            }
            
            // lose dlg 가 닫히면 여기로 넘어옴
            if (StartLevel_Info.guildBattleRestart)
            { // 재도전!!
                yield return StartCoroutine(Restart_Level());
                yield break;
            }
            else
            { // 끝내기.
                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                LevelFacade.LoadLevel("Character_select");
            }
        }
       
        // Yields one more frame before the coroutine ends.
        yield return 0;
    }

    protected void TimeOutFormulaEffects()
    {
        // Looks up skill record 2001. If it is missing, nothing is applied, and the latch has
        // already been set, so the lookup is not tried again.
        GameKernel.IRecord find = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", 2001);
        if (find == null)
        {
            return;
        }

        Record_Skill_Info skill = (find) as Record_Skill_Info;

        foreach (Action_Info actionInfo in skill.ActionList)
        {
            foreach (Effect_Info effectInfo in actionInfo.EffectList)
            {
                foreach (Avatar partyAvatar in partyHeroList)
                {
                    // Each effect of each action is created on every avatar still alive in both
                    // lists, with the avatar as its own target, so both sides get the same
                    // effects.
                    partyAvatar.formula.CreateFormula_Effect(effectInfo, 0, partyAvatar);
                }
                foreach (Avatar enemyAvatar in enemyHeroList)
                {
                    enemyAvatar.formula.CreateFormula_Effect(effectInfo, 0, enemyAvatar);
                }
            }
        }
    }

    private IEnumerator Restart_Level()
    {
        // 상대 길드원 정보 얻어옴
        GuildUserinfo guildUser = null;
        // The opponent is looked up again by the stored enemy user number. A null result sends the
        // player back through RestartLevel_Fail.
        guildUser = GuildManager.instance.guildBattleInfo.FindEnemyUserInfo(GuildManager.instance.guildBattleInfo.EnemyUserNo);

        // 없으면 나가기
        if (guildUser == null)
        {
            // Each check that fails shows a confirm message whose callback is RestartLevel_Fail,
            // which fades out and returns to character selection.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Guild.Battle.NotFoundUser", RestartLevel_Fail);
            yield break;
        }
        
        bool isLimitOver = false;
        // 용병전은 횟수 체크 안 함
        if (StartLevel_Info.randomGuildBattleMode == false)
        {
            // The daily play count is checked only when randomGuildBattleMode is false. A count
            // equal to the maximum already blocks the retry.
            if (guildUser.guildbattle_play_count >= GuildBattleInfo.MAX_GUILD_BATTLE_DAY_PLAY_COUNT)
            {
                isLimitOver = true;
            }
        }

        // 길드 횟수제한
        if (isLimitOver == true)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Guild.Battle.Notice.MaxPlayCount", RestartLevel_Fail);
            yield break;
        }

        // 스테미너(플레이코인) 체크
        if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildBattle).isEmpty)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.ShortageStaminaNumber", RestartLevel_Fail);
            yield break;
        }

        // 통신!
        yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_StartGuildBattle(guildUser.user_no, true, false));
        // ServerReadOK is read after the start request finishes; false fades out and leaves for
        // character selection.
        if (GuildManager.instance.ServerReadOK == false)
        {
            // Started through RootScript.StartRootCoroutine rather than this component's
            // StartCoroutine.
            yield return RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
            LevelFacade.LoadLevel("Character_select");
            yield break;
        }
    }

    private void RestartLevel_Fail()
    {
        // Callback adapter that lets the message panel, which takes a plain method, start the
        // fade-out coroutine.
        StartCoroutine(Coroutine_RestartLevel_Fail());
    }

    private IEnumerator Coroutine_RestartLevel_Fail()
    {
        PanelRoot.Show<UIPanel_Fade>();
        yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
        LevelFacade.LoadLevel("Character_select");
    }

}
