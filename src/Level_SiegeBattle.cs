/*
 * Runs a timed guild siege stage. The player party spawns at startPoint, the leader and team-deck
 * skills are cast, and a countdown ticks until the player dies, the level design is cleared or
 * time runs out. The result chosen in Coroutine_UpdateLevel drives Coroutine_EndLevel, which plays
 * a success or failure finale and reports the outcome to the server through
 * Coroutine_GUILD_SIEGEBATTLE_END. On success, Coroutine_RequestRoundReward then fills the gold
 * and honor deltas and the reward list before the clear panel shows the m_iResult_ fields. A
 * nonzero code from the end request skips the rest and returns to character select with guild
 * siege mode turned off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using UnityEngine;

public class Level_SiegeBattle : Level
{
	[SerializeField]
	private AvatarSpawnCutScene avatarSpawnCutScene;

	/// <summary>
	/// Seconds allowed for the stage. It is copied into playtime at start and counted down each
	/// frame, so 600 gives a ten-minute limit.
	/// </summary>
	[SerializeField]
	private float missionLimitTime = 600f;

	[SerializeField]
	private string bossCutSceneSkyBoxMaterialName = string.Empty;

	/// <summary>
	/// Gold gained, set in Coroutine_RequestRoundReward as server money minus the locally held
	/// gold. It stays unchanged unless the first reward entry is of the gold type.
	/// </summary>
	private int m_iResult_AddGold;

	private int m_iResult_AddHonorPoint;

	private int m_iResult_AddGuildPoint;

	private int m_iResult_AddLoyalty;

	/// <summary>
	/// Siege score for this run, derived from realPlayingTime just before the end request and sent
	/// with it.
	/// </summary>
	private int m_iResult_Add_SiegeScore;

	/// <summary>
	/// The guild's total siege score as returned by the server after a successful end request.
	/// </summary>
	private int m_iResult_Cur_Guild_SiegeScore;

	/// <summary>
	/// Result code of the last end request. Coroutine_EndLevel reads it right after that call to
	/// choose between rewards and an early exit.
	/// </summary>
	private int errorCode;

	public Transform startPoint;

	/// <summary>
	/// Set only when the countdown reaches zero, which separates a time-out failure from a death.
	/// </summary>
	protected bool timeOutFail;

	public AvatarSpawnCutScene BossCutScene
	{
		get
		{
			return avatarSpawnCutScene;
		}
	}

	public string BossCutSceneSkyBoxMaterialName
	{
		get
		{
			return bossCutSceneSkyBoxMaterialName;
		}
	}

	/// <summary>
	/// Counts up each frame alongside the playtime countdown. It feeds the siege score and the
	/// reported play seconds.
	/// </summary>
	public float realPlayingTime { get; protected set; }

	protected override IEnumerator Coroutine_StartLevel()
	{
		state = eState.StartLevel;
		type = eType.Siege;
		// Counters and the per-run guild and service point gains are reset so values from an
		// earlier stage cannot reach the notice messages.
		playtime = missionLimitTime;
		realPlayingTime = 0f;
		StartLevel_Info.getGuildPoint = 0;
		StartLevel_Info.getServicePoint = 0;
		// Each early exit here ends the coroutine before the player is created or
		// Coroutine_UpdateLevel starts, so the level never ticks.
		if (null == startPoint)
		{
			global::UnityEngine.Debug.LogWarning("startPoint is null!!!");
			yield break;
		}
		Slot_Play_Hero_Info leaderSlot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if (leaderSlot == null)
		{
			yield break;
		}
		if (leaderSlot.isEmpty)
		{
			yield break;
		}
		List<Play_Hero_Info> list = new List<Play_Hero_Info>();
		foreach (Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
		{
			list.Add(playHeroInfo);
		}
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1f);
		AvatarManager.instance.CreatePlayer(list.ToArray(), new AvatarController_Player(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");
		// The avatar is placed at the start point only after CreatePlayer has made it.
		AvatarManager.instance.avatarPlayer.transform.position = startPoint.position;
		AvatarManager.instance.avatarPlayer.transform.rotation = startPoint.rotation;
		SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
		SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
		AvatarManager.instance.avatarPlayer.ShowPlayerMark(true);
		Camera.main.clearFlags = CameraClearFlags.Skybox;
		SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;
		// Polled once per frame until both the player panel has started and the level start flag
		// is set.
		while (!SceneState_Level.instance.mainPanel.playerPanel.isStarted || !SceneState_Level.instance.isLevelStart)
		{
			yield return new WaitForEndOfFrame();
		}
		if (GameOption.enableAutoGame)
		{
			PanelRoot.Show<UIPanel_Message_AutoBattle>().ShowLocaleString("Common.AutoBattleStart.Msg");
		}
		// After each cast, the loop waits while the state name reads "Skill", so the next cast
		// does not cut the previous one short.
		AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
		while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
		{
			yield return new WaitForEndOfFrame();
		}
		List<int> skillIndexList = new List<int>();
		foreach (SecureInt i in StartLevel_Info.startSkillList)
		{
			skillIndexList.Add(i);
		}
		AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(skillIndexList);
		if (AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null)
		{
			// Team-deck skills are cast on the player one after another, each waiting for the
			// previous skill state to end.
			foreach (SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
			{
				AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
				while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
				{
					yield return new WaitForEndOfFrame();
				}
			}
		}
		SceneState_Level.instance.mainPanel.levelNoticePanel.UseTimeOutAlert(0.99f, 10f, Color.red, Color.white);
		levelDesignManager.StartLevel(SceneState_Level.instance.stageInfo.LevelDesignName);
		// The update loop starts only after the intro sequence, and it alone decides when the
		// level ends.
		StartCoroutine(Coroutine_UpdateLevel());
		StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "S", StartLevel_Info.game_start_time, true, false));
	}

	protected override IEnumerator Coroutine_EndLevel()
	{
		state = eState.EndLevel;
		// On success, time slows to finaleTimeScale and eases back to 1 over finaleTime. num is
		// the pause before the fail panel.
		float finaleTime = 1f;
		float finaleTimeScale = 0.3f;
		float num = 1f;
		if (result == eResult.Success)
		{
			StageManager.Stage stage = StageManager.instance.FinedStageAllGroup((int)StartLevel_Info.recordStageInfo.Index);
			if (stage != null)
			{
				stage.isClear = true;
			}
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0f);
			AudioManager.instance.Stop(0);
			SceneState_Level.instance.mainCameraController.InterpolationView(2);
			bool isPlaySound = false;
			Time.timeScale = finaleTimeScale;
			// For each factor t, timeScale = 0.3 + 0.7 * t, so t = 0.5 gives 0.65. The victory
			// sound plays once, on the first factor above 0.1.
			foreach (float t in Loops.LinearFactor(finaleTime, 1f))
			{
				if (t > 0.1f && !isPlaySound)
				{
					isPlaySound = true;
					AudioManager.instance.PlayOneShot(0, "victory", true);
				}
				Time.timeScale = finaleTimeScale + (1f - finaleTimeScale) * t;
				yield return new WaitForEndOfFrame();
			}
			// Restored to 1 so the rest of the sequence runs at normal speed whatever the last
			// factor was.
			Time.timeScale = 1f;
			AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
			AvatarManager.instance.avatarPlayer.Cheer();
			// The integer Random.Range excludes its upper bound, so this yields 1 or 2 and picks
			// one of two clips, suffixed with the hero's sex.
			int num2 = UnityEngine.Random.Range(0, 2) + 1;
			AudioManager.instance.Play(2, "HeroComment.Player.MissionSuccess" + num2 + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false);
			if (PanelRoot.Contains<UIPanel_SelectChannel>())
			{
				PanelRoot.Hide<UIPanel_SelectChannel>();
			}
			if (PanelRoot.Contains<UIPanel_Chatting>())
			{
				PanelRoot.Hide<UIPanel_Chatting>();
			}
			EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
			// Only in auto game is moveStageIndex set to the current stage.
			// Coroutine_GoCharacter_Select is the path that zeroes it.
			if (GameOption.enableAutoGame)
			{
				StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
			}
			// Passes 1 as i_cleared_stage for a success; the fail branch passes 0.
			yield return StartCoroutine(Coroutine_GUILD_SIEGEBATTLE_END(1));
			// A nonzero code skips the reward request and clear panel, turns guild siege mode off
			// and goes straight to character select.
			if (errorCode != 0)
			{
				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
				StartLevel_Info.guildSiegeBattleMode = false;
				LevelFacade.LoadLevel("Character_select");
				yield break;
			}
			// Must finish before SetRewardInfo, because it fills m_iResult_AddGold and
			// m_iResult_AddHonorPoint.
			yield return StartCoroutine(Coroutine_RequestRoundReward());
			StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "S", StartLevel_Info.game_start_time, false, true));
			PanelRoot.Show<UILevelSiegeClearPanel>();
			PanelRoot.Get<UILevelSiegeClearPanel>().SetRewardInfo(m_iResult_AddGold, m_iResult_AddHonorPoint, m_iResult_AddGuildPoint, m_iResult_AddLoyalty, m_iResult_Add_SiegeScore, m_iResult_Cur_Guild_SiegeScore);
			while (!PanelRoot.Get<UILevelSiegeClearPanel>().isDone)
			{
				yield return new WaitForEndOfFrame();
			}
			PanelRoot.Show<UIPanel_Fade>();
			yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
			LevelFacade.LoadLevel("Character_select");
		}
		else if (result == eResult.Fail)
		{
			// Unlike success, the fail panel is shown and dismissed before the end request is
			// sent.
			int num2 = UnityEngine.Random.Range(0, 2) + 1;
			AudioManager.instance.Play(2, "HeroComment.Player.MissionFail" + num2 + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false);
			SceneState_Level.instance.mainCameraController.InterpolationView(1);
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0f);
			yield return new WaitForSeconds(num);
			if (PanelRoot.Contains<UIPanel_SelectChannel>())
			{
				PanelRoot.Hide<UIPanel_SelectChannel>();
			}
			if (PanelRoot.Contains<UIPanel_Chatting>())
			{
				PanelRoot.Hide<UIPanel_Chatting>();
			}
			PanelRoot.Show<UIPanel_Level_Fail>();
			while (!PanelRoot.Get<UIPanel_Level_Fail>().isDone)
			{
				yield return new WaitForEndOfFrame();
			}
			EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
			if (GameOption.enableAutoGame)
			{
				StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
			}
			yield return StartCoroutine(Coroutine_GUILD_SIEGEBATTLE_END(0));
			if (errorCode != 0)
			{
				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
				StartLevel_Info.guildSiegeBattleMode = false;
				LevelFacade.LoadLevel("Character_select");
				yield break;
			}
			// Started without waiting, so the fade and scene load go ahead while the slide
			// messages play.
			StartCoroutine(Coroutine_ShowNoticeMessage());
			StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "S", StartLevel_Info.game_start_time, false, true));
			PanelRoot.Show<UIPanel_Fade>();
			yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
			LevelFacade.LoadLevel("Character_select");
		}
	}

	protected override IEnumerator Coroutine_UpdateLevel()
	{
		state = eState.InLevel;
		while (true)
		{
			// Checks run in this order: death, clear, timeout. If the player dies on the same
			// frame the design clears, the result is Fail.
			playtime -= Time.deltaTime;
			realPlayingTime += Time.deltaTime;
			if (AvatarManager.instance.avatarPlayer.formula.isDead)
			{
				result = eResult.Fail;
				break;
			}
			if (levelDesignManager.currentLevelDesign != null && levelDesignManager.currentLevelDesign.isClear)
			{
				result = eResult.Success;
				// A clear also removes every remaining enemy before the loop exits.
				AvatarManager.instance.KillEnemyAll();
				break;
			}
			if (playtime <= 0f)
			{
				// Clamped so playtime never stays below zero after the last frame's subtraction.
				playtime = 0f;
				result = eResult.Fail;
				timeOutFail = true;
				break;
			}
			yield return new WaitForEndOfFrame();
		}
		// Reached only through a break, so Coroutine_EndLevel starts once per run of this loop.
		StartCoroutine(Coroutine_EndLevel());
	}

	public IEnumerator Coroutine_GUILD_SIEGEBATTLE_END(byte i_byResult)
	{
		// The refresh is awaited so the hash below is computed from updated state.
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
		// Stored in the field before the request so the clear panel can show the same value that
		// was sent.
		m_iResult_Add_SiegeScore = (int)GuildRankingManager.instance.GetAddSiegeScore(realPlayingTime);
		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
		i_clan_siege_end args = new i_clan_siege_end
		{
			i_clan_no = GuildManager.instance.MyGuildInfo.guild_no,
			i_user_no = Player_Info.instance.User_no,
			i_castle_no = GuildManager.instance.GuildSiegeBattleInfo.iCastleNo,
			i_mission_idx = (int)StartLevel_Info.recordStageInfo.Index,
			i_add_siege_score = m_iResult_Add_SiegeScore,
			i_group_no = (byte)(int)WorldMapManager.instance.FindStageGroupIndex((int)SceneState_Level.instance.stageInfo.Index),
			i_play_sec = (int)realPlayingTime,
			i_cleared_stage = i_byResult,
			xhash = hash,
			i_pub_data = GuildRankingManager.instance.GetRankingOpt(),
			i_game_no = StartLevel_Info.gameNo
		};
		CoroutineExention.Coroutine<o_clan_siege_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_siege_end, i_clan_siege_end, Clan>(webFacade, webFacade.Service.P_CLAN_SIEGE_END, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, args);
		yield return arEncrypt.coroutine;
		o_clan_siege_end output = arEncrypt.Value;
		// Saved before the switch so Coroutine_EndLevel sees the code even when an error branch
		// ends this coroutine early.
		errorCode = output.o_result;
		switch (output.o_result)
		{
		// This one code also reloads clan data after the error is handled. Any other nonzero code
		// only runs the handler.
		case 250620001:
			yield return RootScript.HandleLogicErrorWebService(output);
			yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_Clan_Read());
			yield break;
		case 0:
			break;
		default:
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
		m_iResult_AddGuildPoint = output.o_add_clan_score;
		// The loyalty delta is taken before the stored loyalty is overwritten. For example, stored
		// 40 and server 55 give 15 for both the panel and the service point notice.
		if (GuildManager.instance.MyGuildInfo != null)
		{
			GuildManager.instance.MyGuildInfo.guild_Point = output.o_cur_clan_score;
			GuildUserinfo guildUserinfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
			if (guildUserinfo != null)
			{
				StartLevel_Info.getGuildPoint = output.o_add_clan_score;
				m_iResult_AddLoyalty = (int)(output.o_cur_user_loyalty - guildUserinfo.loyalty);
				StartLevel_Info.getServicePoint = (int)(output.o_cur_user_loyalty - guildUserinfo.loyalty);
				guildUserinfo.score = output.o_cur_user_score;
				guildUserinfo.loyalty = output.o_cur_user_loyalty;
			}
		}
		m_iResult_Cur_Guild_SiegeScore = (int)output.o_cur_siege_score;
		// Siege fields are updated whenever the request succeeded, even if the guild info above
		// was null.
		GuildManager.instance.GuildSiegeBattleInfo.iCastleNo = (int)output.o_siege_castle_no;
		GuildManager.instance.GuildSiegeBattleInfo.iGuild_SiegeScore = (int)output.o_cur_siege_score;
		GuildManager.instance.GuildSiegeBattleInfo.iMy_SiegeScore = output.o_cur_siege_user_score;
		// If the server reports a different state, only IsChangeState is set and the old type and
		// remaining seconds are kept. Otherwise the remaining seconds are refreshed.
		if (GuildManager.instance.GuildSiegeBattleInfo.stRemainTimeInfo.eTimeType != (RemainTimeInfo.eType)output.o_state)
		{
			GuildManager.instance.GuildSiegeBattleInfo.IsChangeState = true;
			yield break;
		}
		GuildManager.instance.GuildSiegeBattleInfo.stRemainTimeInfo.eTimeType = (RemainTimeInfo.eType)output.o_state;
		GuildManager.instance.GuildSiegeBattleInfo.stRemainTimeInfo.RemainTime_Sec = output.o_state_remain_sec;
	}

	public IEnumerator Coroutine_RequestRoundReward()
	{
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
		i_game_round_reward_v19 args = new i_game_round_reward_v19
		{
			i_mission_index = (int)StartLevel_Info.recordStageInfo.Index,
			i_game_no = StartLevel_Info.gameNo,
			i_user_no = Player_Info.instance.User_no,
			xhash = hash
		};
		CoroutineExention.Coroutine<o_game_round_reward_v19> async = CryptoFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v19, Clan>(webFacade, webFacade.Service.P_CLAN_SIEGE_REWARD, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, args);
		yield return async.coroutine;
		o_game_round_reward_v19 output = async.Value;
		// On a nonzero result the handler runs, and the gold, honor and reward list stay as they
		// were.
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
		// Only the first entry decides which delta is computed: type 1 for gold, type 5 for honor.
		// The delta is server total minus local total, so local 1000 and server 1250 give 250,
		// then the local value is overwritten.
		UserResult userResult_ = output.o_mission_reward.rewarded_list[0];
		if (userResult_.type == 1)
		{
			m_iResult_AddGold = (int)(output.o_db.o_cur_money - Player_Info.instance.Gold);
			Player_Info.instance.Gold = output.o_db.o_cur_money;
		}
		else if (userResult_.type == 5)
		{
			m_iResult_AddHonorPoint = output.o_db.o_cur_honor_point - Player_Info.instance.Honor_point;
			Player_Info.instance.Honor_point = output.o_db.o_cur_honor_point;
		}
		// Cleared first, so the list holds only this round's entries, each inserted under its own
		// index.
		Reward_Info.instance.Reset();
		foreach (UserResult item in output.o_mission_reward.rewarded_list)
		{
			Candidate_RewardItem value = new Candidate_RewardItem
			{
				index = item.index,
				type = (Candidate_RewardItem.eRewardType)item.type,
				value = item.value
			};
			Reward_Info.instance.InsertRewardItemList(value.index, value);
		}
	}

	/// <summary>
	/// Fades over 0.3 s and zeroes moveStageIndex before loading character select, unlike the
	/// end-level exits, which leave it as set.
	/// </summary>
	private IEnumerator Coroutine_GoCharacter_Select()
	{
		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.3f));
		StartLevel_Info.moveStageIndex = 0;
		LevelFacade.LoadLevel("Character_select");
	}

	/// <summary>
	/// Starts the fade-and-return coroutine without waiting for it.
	/// </summary>
	private void RewardExit()
	{
		StartCoroutine(Coroutine_GoCharacter_Select());
	}

	/// <summary>
	/// Each nonzero gain gets a slide message followed by a 0.3 s gap. The quest notice shows only
	/// if the completed count rose above preQuestCompleteCount.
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
		if ((int)StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
		{
			PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK");
		}
	}
}
