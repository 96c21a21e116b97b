/*
 * Runs one annihilation-mode level from spawn to exit. Coroutine_StartLevel resets the per-run
 * counters, spawns the party at startPoint, casts the leader and team deck skills one after
 * another, and then starts the level design and Coroutine_UpdateLevel. That loop adds up playtime
 * until the player dies or the design is cleared, sets result and starts Coroutine_EndLevel. On
 * success, Coroutine_EndLevel runs these in order: hero exp sync, round-end report, quest updates
 * and reward request. The rewardResult left by the reward request then chooses between the reward
 * panel, whose exit callback RewardExit opens the clear-result panel, and a return to
 * Character_select. On failure the run either ends, or after a resurrection the update loop starts
 * again, sharing playtime, m_listLevelUp and the static StartLevel_Info/EndLevel_Info with every
 * step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using UnityEngine;

/// <summary>
/// Level subclass whose overridden coroutines drive the start, per-frame update and end of the run;
/// fields below carry results from the server round-end and reward calls into RewardExit.
/// </summary>
public class Level_Annihilation : Level
{
	/// <summary>
	/// Exposed read-only through BossCutScene; no method here reads it.
	/// </summary>
	[SerializeField]
	private AvatarSpawnCutScene avatarSpawnCutScene;

	/// <summary>
	/// Starts as an empty string unless set in the inspector, and is exposed read-only through
	/// BossCutSceneSkyBoxMaterialName.
	/// </summary>
	[SerializeField]
	private string bossCutSceneSkyBoxMaterialName = string.Empty;

	/// <summary>
	/// The player's position and rotation are copied from this transform; when it is null,
	/// Coroutine_StartLevel logs a warning and stops before any avatar exists, so the update loop
	/// never starts.
	/// </summary>
	public Transform startPoint;

	/// <summary>
	/// Set to true only by Coroutine_RoundEndClear when the server reports o_is_high_score == 1;
	/// nothing in this class resets it, and RewardExit passes it to the panel as IsNewRecord.
	/// </summary>
	private bool isTimeAttackHighScore;

	/// <summary>
	/// Holds the score sent in the round-end request, copied only on a reported high score;
	/// RewardExit shows it as RankPoint.
	/// </summary>
	private int timeAttackScore;

	/// <summary>
	/// Chooses the success exit in Coroutine_EndLevel: 0 opens the reward panel and 2 fades to
	/// Character_select, while any other value does neither. Coroutine_RequestRoundReward sets it
	/// to 2 first and to 0 only after a fully handled reply.
	/// </summary>
	private int rewardResult = 2;

	/// <summary>
	/// Rebuilt by Coroutine_UpdateHeroStatus and copied to an array in RewardExit for the
	/// clear-result panel's hero list.
	/// </summary>
	private List<levelup_character_info> m_listLevelUp = new List<levelup_character_info>();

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
	/// Any early exit below leaves state at StartLevel and never starts Coroutine_UpdateLevel, so
	/// the level simply does not begin.
	/// </summary>
	protected override IEnumerator Coroutine_StartLevel()
	{
		// The counters zeroed here are filled later by Coroutine_RoundEndClear/Fail and read by
		// Coroutine_ShowNoticeMessage. Without this reset, values from an earlier run would appear
		// as fresh notices, and resurrectionCount would be sent as i_revival_cnt.
		state = eState.StartLevel;
		type = eType.Annihilation;
		playtime = 0f;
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
		// A leader slot must exist and be non-empty before the party is spawned; each check exits
		// without logging.
		Slot_Play_Hero_Info hp_Leader = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if (hp_Leader == null)
		{
			yield break;
		}
		if (hp_Leader.isEmpty)
		{
			yield break;
		}
		// playHeroInfos is copied into a list only so it can be handed to CreatePlayer as an
		// array.
		List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
		foreach (Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
		{
			listPlayHeroInfo.Add(playHeroInfo);
		}
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1f);
		// The player avatar is parented under levelObjectRoot, and its transform is set
		// immediately afterwards, before the camera is given it as a target.
		AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");
		AvatarManager.instance.avatarPlayer.transform.position = startPoint.position;
		AvatarManager.instance.avatarPlayer.transform.rotation = startPoint.rotation;
		SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
		SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
		SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;
		// Polls once per frame until both the player panel reports started and the scene flags the
		// level start; the leader skill is not cast before then.
		while (!SceneState_Level.instance.mainPanel.playerPanel.isStarted || !SceneState_Level.instance.isLevelStart)
		{
			yield return new WaitForEndOfFrame();
		}
		if (GameOption.enableAutoGame)
		{
			PanelRoot.Show<UIPanel_Message_AutoBattle>().ShowLocaleString("Common.AutoBattleStart.Msg");
		}
		// After each cast, the loop waits until the state name is no longer "Skill", so the next
		// cast does not interrupt the current one; the check compares the state's ToString text,
		// not a type.
		AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
		while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
		{
			yield return new WaitForEndOfFrame();
		}
		// The start skill indices arrive as SecureInt and are collected as plain ints through the
		// implicit conversion used on the assignment below, because CreateSpawnSkillEffect takes a
		// List<int>.
		List<int> listStartSkill = new List<int>();
		using (List<SecureInt>.Enumerator enumerator3 = StartLevel_Info.startSkillList.GetEnumerator())
		{
			while (enumerator3.MoveNext())
			{
				int startSkillIndex = enumerator3.Current;
				listStartSkill.Add(startSkillIndex);
			}
		}
		AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);
		// Team deck skills are cast on the player one at a time, each followed by the same wait
		// for the Skill state to end; a null list skips this step.
		if (AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null)
		{
			foreach (SecureInt teamDeckSkillIndex in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
			{
				AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkillIndex.Value, AvatarManager.instance.avatarPlayer);
				while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
				{
					yield return new WaitForEndOfFrame();
				}
			}
		}
		// The level design starts only after every opening skill has finished. StartCoroutine runs
		// Coroutine_UpdateLevel up to its first yield at once, so state is already InLevel when
		// the boss check below runs.
		levelDesignManager.StartLevel(SceneState_Level.instance.stageInfo.LevelDesignName);
		StartCoroutine(Coroutine_UpdateLevel());
		// Non-boss levels finish starting here; only boss levels seed the hero option record.
		if (!StartLevel_Info.bossLevel)
		{
			yield break;
		}
		// On boss levels each hero's current hp is recorded as RecordedMinHP before the hero
		// option record is opened with isStart.
		if (Level.instance != null && (Level.instance.state == Level.eState.InLevel || Level.instance.state == Level.eState.EndLevel) && AvatarManager.instance.avatarPlayer != null)
		{
			// Each status is matched to its hero option entry by char_no; heroes without an entry
			// are skipped.
			Dictionary<Play_Hero_Info, Formula_Status>.Enumerator statusEnumerator4 = AvatarManager.instance.avatarPlayer.formula.statusEnumerator;
			while (statusEnumerator4.MoveNext())
			{
				Formula_Status avatarStatus = statusEnumerator4.Current.Value;
				EndLevel_Info.AdditionalHeroOptionValue additionalHeroOptionValue = EndLevel_Info.GetAdditionalHeroOptionValue(avatarStatus.playHeroInfo.char_no);
				if (additionalHeroOptionValue != null)
				{
					additionalHeroOptionValue.RecordedMinHP = avatarStatus.hp;
				}
			}
		}
		// Started without being awaited, so the level proceeds while the record is opened.
		StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "M", StartLevel_Info.game_start_time, isStart: true, isEnd: false));
	}

	/// <summary>
	/// Entered from Coroutine_UpdateLevel once result is set. Success and Fail each run their own
	/// reporting chain, and any other result leaves after the state change.
	/// </summary>
	protected override IEnumerator Coroutine_EndLevel()
	{
		state = eState.EndLevel;
		// finaleTime is the length of the slow-motion ramp, finaleTimeScale its starting speed,
		// and waitGoLobbyTime the pause on failure before panels appear.
		float finaleTime = 1f;
		float finaleTimeScale = 0.3f;
		float waitGoLobbyTime = 1f;
		if (result == eResult.Success)
		{
			// Debuffs are removed and the game UI hidden so the finale camera shot is unobstructed
			// while the slow motion plays.
			AvatarManager.instance.avatarPlayer.formula.RemoveAllDebuff();
			VibrateFacade.VibrateNotify(2f);
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0f);
			AudioManager.instance.Stop(0);
			SceneState_Level.instance.mainCameraController.InterpolationView(2);
			bool isPlaySound = false;
			// Time.timeScale climbs linearly from 0.3 toward 1 by the factor. For example, factor
			// 0.5 gives 0.3 + 0.7 * 0.5 = 0.65. The victory sound plays once, the first frame the
			// factor passes 0.1.
			Time.timeScale = finaleTimeScale;
			foreach (float factor in Loops.LinearFactor(finaleTime, 1f))
			{
				if (factor > 0.1f && !isPlaySound)
				{
					isPlaySound = true;
					AudioManager.instance.PlayOneShot(0, "victory", true);
				}
				Time.timeScale = finaleTimeScale + (1f - finaleTimeScale) * factor;
				yield return new WaitForEndOfFrame();
			}
			// Forced back to exactly 1 after the ramp, whatever the last factor was, so later
			// waits run at normal speed.
			Time.timeScale = 1f;
			AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
			AvatarManager.instance.avatarPlayer.Cheer();
			// Random.Range with int bounds excludes the upper bound, so this yields 1 or 2 and
			// picks a key such as "HeroComment.Player.MissionSuccess2." followed by the hero's Sex
			// value.
			int iRandom = UnityEngine.Random.Range(0, 2) + 1;
			AudioManager.instance.Play(2, "HeroComment.Player.MissionSuccess" + iRandom + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false);
			// The channel and chat panels are hidden, if present, before the clear panel is shown.
			if (PanelRoot.Contains<UIPanel_SelectChannel>())
			{
				PanelRoot.Hide<UIPanel_SelectChannel>();
			}
			if (PanelRoot.Contains<UIPanel_Chatting>())
			{
				PanelRoot.Hide<UIPanel_Chatting>();
			}
			PanelRoot.Show<UIPanel_Level_Clear>();
			// Waits each frame until the clear panel reports isDone, then hides it before the
			// server calls begin.
			while (!PanelRoot.Get<UIPanel_Level_Clear>().isDone)
			{
				yield return new WaitForEndOfFrame();
			}
			PanelRoot.Hide<UIPanel_Level_Clear>();
			// Gold is captured before the round-end call because Coroutine_RoundEndClear sends
			// EndLevel_Info.takeGold as i_money.
			EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
			// The order matters. Hero exp is synced first, then the round end updates the player's
			// level, exp and point counters that RewardExit and the notice messages read. Quest
			// progress follows, and the reward request last sets rewardResult for the branch
			// below.
			yield return StartCoroutine(Coroutine_UpdateHeroStatus());
			yield return StartCoroutine(Coroutine_RoundEndClear());
			yield return StartCoroutine(Coroutine_RoundEndClear_QuestUpdate());
			yield return StartCoroutine(Coroutine_RequestRoundReward());
			// Boss levels close the hero option record opened in Coroutine_StartLevel with isEnd.
			// The table scan saves the team deck for time-attack ranking when this stage appears
			// in Table_TimeAttack.
			if (StartLevel_Info.bossLevel)
			{
				StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "M", StartLevel_Info.game_start_time, isStart: false, isEnd: true));
				TableBase tb_TimeAttack = GameDatabase.FindTable("Table_TimeAttack");
				// Every record in the table is scanned and the loop does not stop at a match, so
				// the save and upload run once per record whose Index equals this stage's Index.
				for (int i = 0; i < tb_TimeAttack.Values.Count; i++)
				{
					Record_TimeAttackStageInfo timeAttackRecord = tb_TimeAttack.Values[i] as Record_TimeAttackStageInfo;
					if (timeAttackRecord.Index == SceneState_Level.instance.stageInfo.Index)
					{
						HallOfHeroesManager.instance.SaveTeamDeck(RankingManager.eRankingType.TimeAttack);
						yield return StartCoroutine(HallOfHeroesManager.instance.Coroutine_P_HALL_OF_HERO_PARTY_INFO_U(RankingManager.eRankingType.TimeAttack));
					}
				}
			}
			// Both steps run whether or not the server calls above succeeded, because those
			// coroutines end quietly after handling an error.
			StoryManager.instance.StageClear = true;
			QuestManager.instance.UseStamina_QuestUpdate();
			// rewardResult is 0 only after a handled reward reply. The reward panel then stays
			// open, and its exit callback RewardExit shows the results, so this coroutine ends
			// without loading a scene.
			if (rewardResult == 0)
			{
				PanelRoot.Show<UIPanel_Level_Reward>();
				PanelRoot.Get<UIPanel_Level_Reward>()._onExitcallBack = RewardExit;
			}
			else if (rewardResult == 2)
			{
				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
				LevelFacade.LoadLevel("Character_select");
			}
		}
		else
		{
			// Results other than Success or Fail end the coroutine with state already set to
			// EndLevel.
			if (result != eResult.Fail)
			{
				yield break;
			}
			int iRandom2 = UnityEngine.Random.Range(0, 2) + 1;
			AudioManager.instance.Play(2, "HeroComment.Player.MissionFail" + iRandom2 + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false);
			SceneState_Level.instance.mainCameraController.InterpolationView(1);
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0f);
			// WaitForSeconds counts scaled time, so this one-second pause follows the current
			// Time.timeScale.
			yield return new WaitForSeconds(waitGoLobbyTime);
			if (PanelRoot.Contains<UIPanel_SelectChannel>())
			{
				PanelRoot.Hide<UIPanel_SelectChannel>();
			}
			if (PanelRoot.Contains<UIPanel_Chatting>())
			{
				PanelRoot.Hide<UIPanel_Chatting>();
			}
			// With auto play on, no resurrection is offered; the run is reported as failed and the
			// game returns to Character_select.
			if (GameOption.enableAutoGame)
			{
				EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
				yield return StartCoroutine(Coroutine_UpdateHeroStatus());
				yield return StartCoroutine(Coroutine_RoundEndFail());
				yield return StartCoroutine(Coroutine_RoundEndFail_QuestUpdate());
				// showAdvice is raised for the next scene, and the boss hero option record is
				// closed without waiting.
				StartLevel_Info.showAdvice = true;
				if (StartLevel_Info.bossLevel)
				{
					StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "M", StartLevel_Info.game_start_time, isStart: false, isEnd: true));
				}
				QuestManager.instance.GetGold_QuestUpdate((int)AvatarManager.instance.avatarPlayer.formula.gold);
				QuestManager.instance.UseStamina_QuestUpdate();
				// The notice slides run alongside the fail panel and are not awaited.
				StartCoroutine(Coroutine_ShowNoticeMessage());
				PanelRoot.Show<UIPanel_Level_Fail>();
				while (!PanelRoot.Get<UIPanel_Level_Fail>().isDone)
				{
					yield return new WaitForEndOfFrame();
				}
				// Only the auto-play branch records the stage index in moveStageIndex before
				// leaving.
				StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
				LevelFacade.LoadLevel("Character_select");
			}
			else
			{
				// Waits for the player's choice on the resurrection panel; only a cancel result
				// ends the run here.
				PanelRoot.Show<UIPanel_Level_Resurrection>();
				while (!PanelRoot.Get<UIPanel_Level_Resurrection>().isDone)
				{
					yield return new WaitForEndOfFrame();
				}
				if (PanelRoot.Get<UIPanel_Level_Resurrection>().result == UIPanel_Level_Resurrection.eResult.cancel)
				{
					// Cancel repeats the auto-play failure reporting, except that moveStageIndex
					// is not set.
					EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
					yield return StartCoroutine(Coroutine_UpdateHeroStatus());
					yield return StartCoroutine(Coroutine_RoundEndFail());
					yield return StartCoroutine(Coroutine_RoundEndFail_QuestUpdate());
					StartLevel_Info.showAdvice = true;
					if (StartLevel_Info.bossLevel)
					{
						StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "M", StartLevel_Info.game_start_time, isStart: false, isEnd: true));
					}
					QuestManager.instance.GetGold_QuestUpdate((int)AvatarManager.instance.avatarPlayer.formula.gold);
					QuestManager.instance.UseStamina_QuestUpdate();
					StartCoroutine(Coroutine_ShowNoticeMessage());
					PanelRoot.Show<UIPanel_Level_Fail>();
					while (!PanelRoot.Get<UIPanel_Level_Fail>().isDone)
					{
						yield return new WaitForEndOfFrame();
					}
					PanelRoot.Show<UIPanel_Fade>();
					yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
					LevelFacade.LoadLevel("Character_select");
					yield break;
				}
				// Any non-cancel choice resumes play. The camera and UI are restored and the
				// update loop restarts, which sets state back to InLevel and keeps adding to the
				// same playtime.
				SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);
				SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1f);
				StartCoroutine(Coroutine_UpdateLevel());
			}
		}
	}

	/// <summary>
	/// Slides one message for each non-zero counter filled by the round-end calls, in the order
	/// red, blue, green, guild and service points, 0.3 seconds apart. Negative values also count as
	/// non-zero. A quest notice follows if the completed quest count rose above the count recorded
	/// before the run.
	/// </summary>
	private IEnumerator Coroutine_ShowNoticeMessage()
	{
		if (StartLevel_Info.getExtensionPoint_R != 0)
		{
			PanelRoot.Show<UIPanel_Message_UserLvExtension_Slide>().ShowMessage(Record_UserLv_Extension_Info.eType.Red, StartLevel_Info.getExtensionPoint_R, null, false);
			yield return new WaitForSeconds(0.3f);
		}
		if (StartLevel_Info.getExtensionPoint_B != 0)
		{
			PanelRoot.Show<UIPanel_Message_UserLvExtension_Slide>().ShowMessage(Record_UserLv_Extension_Info.eType.Blue, StartLevel_Info.getExtensionPoint_B, null, false);
			yield return new WaitForSeconds(0.3f);
		}
		if (StartLevel_Info.getExtensionPoint_G != 0)
		{
			PanelRoot.Show<UIPanel_Message_UserLvExtension_Slide>().ShowMessage(Record_UserLv_Extension_Info.eType.Green, StartLevel_Info.getExtensionPoint_G, null, false);
			yield return new WaitForSeconds(0.3f);
		}
		if (StartLevel_Info.getGuildPoint != 0)
		{
			PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>().ShowMessage(StartLevel_Info.getGuildPoint, null, false);
			yield return new WaitForSeconds(0.3f);
		}
		if (StartLevel_Info.getServicePoint != 0)
		{
			PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>().ShowMessage(StartLevel_Info.getServicePoint, null, false);
			yield return new WaitForSeconds(0.3f);
		}
		if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
		{
			PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK", null, false);
		}
	}

	/// <summary>
	/// Exit callback of the reward panel. It cheers, starts the notice slides and opens the
	/// clear-result panel that matches a 4:3 screen or the default one, filling both the same way.
	/// </summary>
	private void RewardExit()
	{
		AvatarManager.instance.avatarPlayer.Cheer();
		StartCoroutine(Coroutine_ShowNoticeMessage());
		if (ResolutionChaker.GetCurrentResolution() == ResolutionChaker.eRatio.width_4_height_3)
		{
			PanelRoot.Show<UIPanel_Level_ClearResult_43>();
			// Unlock flags are only considered when the account level rose during this run, and
			// only the current level is checked. For example, going from 4 to 6 sets OpenRuneSlot,
			// because 6 is one of the listed levels, but not OpenArena, because the level is no
			// longer 5.
			if (StartLevel_Info.preUserLV < Player_Info.instance.Lv)
			{
				if (Player_Info.instance.Lv == 3 || Player_Info.instance.Lv == 6 || Player_Info.instance.Lv == 9 || Player_Info.instance.Lv == 10 || Player_Info.instance.Lv == 12 || Player_Info.instance.Lv == 15 || Player_Info.instance.Lv == 18 || Player_Info.instance.Lv == 20 || Player_Info.instance.Lv == 21 || Player_Info.instance.Lv == 24 || Player_Info.instance.Lv == 30)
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
			// The hero list, play time, exp, bonus exp by kill (shown as maxComboCount) and gold
			// are set before UpdateClearResult. The new-record flag and rank point are assigned
			// after that call.
			PanelRoot.Get<UIPanel_Level_ClearResult_43>().LvUpHeroInfoList = m_listLevelUp.ToArray();
			PanelRoot.Get<UIPanel_Level_ClearResult_43>().playTime = playtime;
			PanelRoot.Get<UIPanel_Level_ClearResult_43>().takeHeroExp = AvatarManager.instance.avatarPlayer.formula.totalTakeExp;
			PanelRoot.Get<UIPanel_Level_ClearResult_43>().maxComboCount = AvatarManager.instance.avatarPlayer.formula.totalBonusExpByKill;
			PanelRoot.Get<UIPanel_Level_ClearResult_43>().takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
			PanelRoot.Get<UIPanel_Level_ClearResult_43>().UpdateClearResult();
			PanelRoot.Get<UIPanel_Level_ClearResult_43>().IsNewRecord = isTimeAttackHighScore;
			PanelRoot.Get<UIPanel_Level_ClearResult_43>().RankPoint = timeAttackScore;
			// The growth crystal message appears only while a crystal type is active and the event
			// history contains "EndTutorial".
			if (Player_Info.instance.eActive_Growth_Crystal_Type != Player_Info.eGrowthPocketIndex.eNone && Document.GetClass<EventManager>().HasHistory("EndTutorial"))
			{
				PanelRoot.Show<UIPanel_Message_Growth_Crystal_Point>();
			}
		}
		else
		{
			// Same filling as the 4:3 branch, applied to the default clear-result panel.
			PanelRoot.Show<UIPanel_Level_ClearResult>();
			if (StartLevel_Info.preUserLV < Player_Info.instance.Lv)
			{
				if (Player_Info.instance.Lv == 3 || Player_Info.instance.Lv == 6 || Player_Info.instance.Lv == 9 || Player_Info.instance.Lv == 10 || Player_Info.instance.Lv == 12 || Player_Info.instance.Lv == 15 || Player_Info.instance.Lv == 18 || Player_Info.instance.Lv == 20 || Player_Info.instance.Lv == 21 || Player_Info.instance.Lv == 24 || Player_Info.instance.Lv == 30)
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
			PanelRoot.Get<UIPanel_Level_ClearResult>().LvUpHeroInfoList = m_listLevelUp.ToArray();
			PanelRoot.Get<UIPanel_Level_ClearResult>().playTime = playtime;
			PanelRoot.Get<UIPanel_Level_ClearResult>().takeHeroExp = AvatarManager.instance.avatarPlayer.formula.totalTakeExp;
			PanelRoot.Get<UIPanel_Level_ClearResult>().maxComboCount = AvatarManager.instance.avatarPlayer.formula.totalBonusExpByKill;
			PanelRoot.Get<UIPanel_Level_ClearResult>().takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
			PanelRoot.Get<UIPanel_Level_ClearResult>().UpdateClearResult();
			PanelRoot.Get<UIPanel_Level_ClearResult>().IsNewRecord = isTimeAttackHighScore;
			PanelRoot.Get<UIPanel_Level_ClearResult>().RankPoint = timeAttackScore;
			if (Player_Info.instance.eActive_Growth_Crystal_Type != Player_Info.eGrowthPocketIndex.eNone && Document.GetClass<EventManager>().HasHistory("EndTutorial"))
			{
				PanelRoot.Show<UIPanel_Message_Growth_Crystal_Point>();
			}
		}
	}

	/// <summary>
	/// Checked once per frame. Death is tested before clear, so if both hold on the same frame the
	/// result is Fail.
	/// </summary>
	protected override IEnumerator Coroutine_UpdateLevel()
	{
		state = eState.InLevel;
		while (true)
		{
			// Accumulates scaled deltaTime. This total is sent as i_play_real_sec and, on rank
			// stages, turned into the ranking score.
			playtime += Time.deltaTime;
			if (AvatarManager.instance.avatarPlayer.formula.isDead)
			{
				result = eResult.Fail;
				break;
			}
			// On clear, the remaining enemies are killed and the level design object is
			// deactivated so nothing keeps acting during the finale.
			if (levelDesignManager.currentLevelDesign.isClear)
			{
				result = eResult.Success;
				AvatarManager.instance.KillEnemyAll();
				levelDesignManager.currentLevelDesign.gameObject.SetActive(value: false);
				break;
			}
			yield return new WaitForEndOfFrame();
		}
		// The loop never ends by itself. Coroutine_EndLevel starts only after result is set, and
		// on resurrection it starts this coroutine again.
		StartCoroutine(Coroutine_EndLevel());
	}

	public IEnumerator Coroutine_UpdateHeroStatus()
	{
		// m_listLevelUp is rebuilt on every call, seeded with an unchanged entry (add_exp 0, start
		// equals end) for each party slot below eSupporters_1. Heroes that gained exp overwrite their
		// entry later, so the clear-result panel shows every party hero, not only the ones that
		// levelled.
		m_listLevelUp.Clear();
		using (Dictionary<Player_Info.ePartySlot, HeroInfo>.Enumerator enumerator = Player_Info.instance.CurrentPartyList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<Player_Info.ePartySlot, HeroInfo> kvp_HeroInfo = enumerator.Current;
				// Comparing the enum by its underlying value keeps the slots declared before
				// eSupporters_1 and leaves out supporter slots and any after them.
				if (kvp_HeroInfo.Key < Player_Info.ePartySlot.eSupporters_1)
				{
					levelup_character_info levelUpInfo = new levelup_character_info();
					levelUpInfo.char_no = kvp_HeroInfo.Value.char_no;
					levelUpInfo.char_index = kvp_HeroInfo.Value.recordHeroInfo.Index;
					levelUpInfo.add_exp = 0;
					levelUpInfo.char_exp_s = kvp_HeroInfo.Value.exp;
					levelUpInfo.char_exp_e = kvp_HeroInfo.Value.exp;
					levelUpInfo.char_level_s = kvp_HeroInfo.Value.lv;
					levelUpInfo.char_level_e = kvp_HeroInfo.Value.lv;
					// transcend_Step is cast through int to fit the byte-sized enchant_level2
					// field.
					levelUpInfo.enchant_level2 = (byte)(int)kvp_HeroInfo.Value.transcend_Step;
					m_listLevelUp.Add(levelUpInfo);
				}
			}
		}
		// Only statuses with non-zero takeExp are reported. Each entry carries the start and end
		// exp and level computed on the client during the run.
		List<levelup_character_info> listLevelUp = new List<levelup_character_info>();
		foreach (Formula_Status avatarStatus in AvatarManager.instance.avatarPlayer.formula.statuses)
		{
			if (avatarStatus.takeExp == 0)
			{
				continue;
			}
			levelup_character_info item = new levelup_character_info();
			// When the hero is not found locally, enchant_level2 keeps its default value, and the
			// entry is still sent.
			HeroInfo heroInfo = Player_Info.instance.FindHero(avatarStatus.playHeroInfo.char_no);
			item.char_no = avatarStatus.playHeroInfo.char_no;
			item.char_index = avatarStatus.playHeroInfo.recordHeroInfo.Index;
			item.add_exp = avatarStatus.takeExp;
			item.char_exp_s = avatarStatus.startExp;
			item.char_exp_e = avatarStatus.exp;
			item.char_level_s = avatarStatus.startLevel;
			item.char_level_e = avatarStatus.level;
			if (heroInfo != null)
			{
				item.enchant_level2 = (byte)(int)heroInfo.transcend_Step;
			}
			listLevelUp.Add(item);
		}
		// If no hero gained exp, no request is made, and m_listLevelUp keeps only the unchanged
		// seed entries.
		if (listLevelUp.Count == 0)
		{
			yield break;
		}
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		// The request carries this game's number, the user number and the list of client-side exp
		// results.
		CoroutineExention.Coroutine<o_character_levelexp_u> coroutineExention = CryptoFacade.EncryptCallServiceEx<o_character_levelexp_u, i_character_levelexp_u, Game>(webFacade, webFacade.Service.P_CHARACTER_LEVELEXP_U, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, new i_character_levelexp_u
		{
			i_game_no = StartLevel_Info.gameNo,
			i_user_no = Player_Info.instance.User_no,
			i_char_list = listLevelUp.ToArray()
		});
		yield return coroutineExention.coroutine;
		o_character_levelexp_u output = coroutineExention.Value;
		// Results 0 and 220180004 both continue to the local update. Any other result goes to the
		// shared error handler and stops, leaving local hero levels and m_listLevelUp untouched.
		if (output.o_result != 0 && output.o_result != 220180004)
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
		// Local heroes take the end level and exp from the client list, not from the reply, which
		// is used only for its result code.
		List<levelup_character_info>.Enumerator enumerator3 = listLevelUp.GetEnumerator();
		while (enumerator3.MoveNext())
		{
			levelup_character_info clientInfo = enumerator3.Current;
			HeroInfo heroInfo2 = Player_Info.instance.FindHero(clientInfo.char_no);
			if (heroInfo2 == null)
			{
				UnityEngine.Debug.LogError(" level up fail  char_no : " + clientInfo.char_no + " not find");
				continue;
			}
			if (heroInfo2 != null)
			{
				if (heroInfo2.char_no == clientInfo.char_no)
				{
					heroInfo2.lv = clientInfo.char_level_e;
					heroInfo2.exp = clientInfo.char_exp_e;
				}
				else
				{
					UnityEngine.Debug.LogError(" level up fail  char_index : " + clientInfo.char_index + " not match");
				}
				// The matching seed entry is overwritten with the real gain. Heroes without a seed
				// entry, such as supporters, do not appear in the panel list.
				foreach (levelup_character_info item2 in m_listLevelUp)
				{
					if (item2.char_no == clientInfo.char_no)
					{
						item2.add_exp = clientInfo.add_exp;
						item2.char_exp_s = clientInfo.char_exp_s;
						item2.char_exp_e = clientInfo.char_exp_e;
						item2.char_level_s = clientInfo.char_level_s;
						item2.char_level_e = clientInfo.char_level_e;
						item2.enchant_level2 = clientInfo.enchant_level2;
						break;
					}
				}
				// Any change between start and end level queues a transcend popup for that hero.
				if (clientInfo.char_level_s != clientInfo.char_level_e)
				{
					StoryManager.instance.ReserveTranscendPopup(heroInfo2);
				}
			}
			// Level quests only count heroes with transcend_Step 0. The args are the end level and
			// 1, and Class values 1 to 7 choose lv_achieve_1 to lv_achieve_7, while other classes
			// update nothing.
			if (heroInfo2.transcend_Step != 0)
			{
				continue;
			}
			int[] args = new int[2]
			{
				clientInfo.char_level_e,
				1
			};
			switch (heroInfo2.Class)
			{
			case 1:
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_1, args);
				break;
			case 2:
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_2, args);
				break;
			case 3:
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_3, args);
				break;
			case 4:
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_4, args);
				break;
			case 5:
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_5, args);
				break;
			case 6:
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_6, args);
				break;
			case 7:
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_7, args);
				break;
			}
		}
	}

	/// <summary>
	/// Reports a cleared round to the server and applies the reply to gold, exp, level, extension
	/// points, guild data, play coins and the growth crystal. Ranking data is refreshed when the
	/// server marks a high score.
	/// </summary>
	public IEnumerator Coroutine_RoundEndClear()
	{
		// The platform hash is refreshed before it is read below, so the request carries a current
		// value.
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
		// Sums the exp each hero took, sent as i_add_hero_exp_total.
		int take_total_char_exp = 0;
		float f_Take_total_char_crystal_exp = 0f;
		foreach (Formula_Status avatarStatus3 in AvatarManager.instance.avatarPlayer.formula.statuses)
		{
			take_total_char_exp += avatarStatus3.takeExp;
		}
		if (Player_Info.instance.eActive_Growth_Crystal_Type != Player_Info.eGrowthPocketIndex.eNone)
		{
			// Crystal exp is totalTakeExp times the console percentage divided by 100, floored.
			// For example, 1234 exp at 10 percent gives 123.4, which becomes 123. It stays 0 when
			// no crystal is active.
			f_Take_total_char_crystal_exp = (float)AvatarManager.instance.avatarPlayer.formula.totalTakeExp * ((float)ConsoleValue.Find("GrowthPocketGetDungeonExpPercent") * 0.01f);
			f_Take_total_char_crystal_exp = Mathf.FloorToInt(f_Take_total_char_crystal_exp);
		}
		// The added user exp comes from the stage record's Exp, passed through the player formula.
		int add_user_exp = AvatarManager.instance.avatarPlayer.formula.GetAddUserExp(StartLevel_Info.recordStageInfo.Exp);
		int score;
		string pub_data;
		// Only stages with RankStage 1 send a playtime-based score and ranking data; other stages
		// send 0 and an empty string.
		if (StartLevel_Info.recordStageInfo.RankStage == 1)
		{
			score = RankingManager.instance.GetTakeAnnihilationRankPoint(playtime);
			pub_data = RankingManager.instance.GetTimeAttackRankingOpt(RankingManager.eRankingType.TimeAttack, StartLevel_Info.recordStageInfo.Index, playtime, 0, null);
		}
		else
		{
			score = 0;
			pub_data = string.Empty;
		}
		CoroutineExention.Coroutine<o_game_round_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_round_end, i_game_round_end, Game>(webFacade, webFacade.Service.P_GAME_ROUND_END, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, new i_game_round_end
		{
			i_game_no = StartLevel_Info.gameNo,
			i_money = EndLevel_Info.takeGold,
			i_score = score,
			i_stage_clear = 1,
			i_user_exp = (int)Player_Info.instance.Exp,
			i_user_level = (short)Player_Info.instance.Lv,
			i_add_user_exp = add_user_exp,
			i_user_no = Player_Info.instance.User_no,
			xhash = hash,
			i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(false).ToArray(),
			i_revival_cnt = (sbyte)StartLevel_Info.resurrectionCount,
			i_auto_battle_cnt = (sbyte)(GameOption.autoBattle ? 1 : 0),
			i_auto_skill_cnt = (sbyte)(GameOption.autoSkill ? 1 : 0),
			i_bonus_exp = AvatarManager.instance.avatarPlayer.formula.totalBonusExpByKill,
			i_add_hero_exp_total = take_total_char_exp,
			i_play_real_sec = playtime,
			i_pocket_exp = (int)f_Take_total_char_crystal_exp,
			i_pub_data = pub_data
		});
		yield return arEncrypt.coroutine;
		o_game_round_end output = arEncrypt.Value;
		// A non-zero result goes to the error handler and stops, so no local values change, the
		// notice counters stay at 0 and the high-score flag stays false.
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
		// The point deltas must be computed before the owned points are overwritten below. For
		// example, owning 10 red points and receiving 13 gives getExtensionPoint_R = 3.
		StartLevel_Info.getExtensionPoint_R = output.o_cur_red_point - (int)Player_Info.instance.UserLvExtensionInfo.own_RedPoint;
		StartLevel_Info.getExtensionPoint_B = output.o_cur_blue_point - (int)Player_Info.instance.UserLvExtensionInfo.own_BluePoint;
		StartLevel_Info.getExtensionPoint_G = output.o_cur_green_point - (int)Player_Info.instance.UserLvExtensionInfo.own_GreenPoint;
		// Guild data changes only when the server flags a score change and the player has a guild.
		// The guild total is updated even if the user is not found in the member list.
		if (output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null)
		{
			GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
			GuildUserinfo guildUserinfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
			if (guildUserinfo != null)
			{
				// The subtraction is done in long before casting to int. The service point delta
				// uses the stored loyalty before it is replaced on the next lines; for example,
				// clan score 500 to 520 gives 20.
				StartLevel_Info.getGuildPoint = (int)((long)output.o_after_clan_score - (long)output.o_before_clan_score);
				StartLevel_Info.getServicePoint = (int)((long)output.o_cur_loyalty - (long)guildUserinfo.loyalty);
				guildUserinfo.score = output.o_cur_score;
				guildUserinfo.loyalty = output.o_cur_loyalty;
			}
		}
		Player_Info.instance.UserLvExtensionInfo.own_RedPoint = (int)output.o_cur_red_point;
		Player_Info.instance.UserLvExtensionInfo.own_BluePoint = (int)output.o_cur_blue_point;
		Player_Info.instance.UserLvExtensionInfo.own_GreenPoint = (int)output.o_cur_green_point;
		Player_Info.instance.Gold = output.o_money;
		Player_Info.instance.Exp = (uint)output.o_user_exp;
		Player_Info.instance.Lv = (uint)output.o_user_level;
		// The mission play coin is synced to the server value only when its Max is at most that
		// value.
		if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Max <= output.o_cur_play_coin)
		{
			Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_cur_play_coin, 0L);
		}
		// The pocket exp goes to whichever crystal is active; with eNone, neither crystal value
		// changes.
		switch (Player_Info.instance.eActive_Growth_Crystal_Type)
		{
		case Player_Info.eGrowthPocketIndex.eCrystal:
			Player_Info.instance.Growth_Crystal_Current_EXP = output.o_pocket_exp;
			break;
		case Player_Info.eGrowthPocketIndex.eBigCrystal:
			Player_Info.instance.Big_Growth_Crystal_Current_EXP = output.o_pocket_exp;
			break;
		}
		// Without a high score, the coroutine ends here and the high-score fields keep their
		// values.
		if (output.o_is_high_score != 1)
		{
			yield break;
		}
		// The score is kept for RewardExit. The player's and top ranking scores are then fetched
		// in that order, and the cached all-user time-attack ranking is cleared.
		isTimeAttackHighScore = true;
		timeAttackScore = score;
		yield return StartCoroutine(RankingManager.instance.Coroutine_P_GAME_ROUND_MY_SCORE_R());
		yield return StartCoroutine(RankingManager.instance.Coroutine_P_GAME_ROUND_TOP_SCORE_R());
		RankingManager.instance.RemoveTimeAttackAllUserRankingInfo();
	}

	/// <summary>
	/// Reports a failed round. It has the same payload shape as the clear report, with
	/// i_stage_clear 0, no score, no added user exp and empty ranking data.
	/// </summary>
	public IEnumerator Coroutine_RoundEndFail()
	{
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
		int take_total_char_exp = 0;
		float f_Take_total_char_crystal_exp = 0f;
		foreach (Formula_Status avatarStatus in AvatarManager.instance.avatarPlayer.formula.statuses)
		{
			take_total_char_exp += avatarStatus.takeExp;
		}
		if (Player_Info.instance.eActive_Growth_Crystal_Type != Player_Info.eGrowthPocketIndex.eNone)
		{
			f_Take_total_char_crystal_exp = (float)AvatarManager.instance.avatarPlayer.formula.totalTakeExp * ((float)ConsoleValue.Find("GrowthPocketGetDungeonExpPercent") * 0.01f);
			f_Take_total_char_crystal_exp = Mathf.FloorToInt(f_Take_total_char_crystal_exp);
		}
		CoroutineExention.Coroutine<o_game_round_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_round_end, i_game_round_end, Game>(webFacade, webFacade.Service.P_GAME_ROUND_END, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, new i_game_round_end
		{
			i_game_no = StartLevel_Info.gameNo,
			i_money = EndLevel_Info.takeGold,
			i_add_user_exp = 0,
			i_score = 0,
			i_stage_clear = 0,
			i_user_exp = (int)Player_Info.instance.Exp,
			i_user_level = (short)Player_Info.instance.Lv,
			i_user_no = Player_Info.instance.User_no,
			xhash = hash,
			i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(false).ToArray(),
			i_revival_cnt = (sbyte)StartLevel_Info.resurrectionCount,
			i_auto_battle_cnt = (sbyte)(GameOption.autoBattle ? 1 : 0),
			i_auto_skill_cnt = (sbyte)(GameOption.autoSkill ? 1 : 0),
			i_bonus_exp = AvatarManager.instance.avatarPlayer.formula.totalBonusExpByKill,
			i_add_hero_exp_total = take_total_char_exp,
			i_play_real_sec = playtime,
			i_pocket_exp = (int)f_Take_total_char_crystal_exp,
			i_pub_data = string.Empty
		});
		yield return arEncrypt.coroutine;
		o_game_round_end output = arEncrypt.Value;
		// Four specific result codes show a confirm message with their own locale key, and every
		// other non-zero code goes to the shared error handler; both paths stop before any local
		// update.
		if (output.o_result != 0)
		{
			switch (output.o_result)
			{
			case 220130002:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.nouserInfo"), null);
				break;
			case 220130003:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.DiffGameInfo"), null);
				break;
			case 220130004:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.waitStarGame"), null);
				break;
			case 220130005:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.NotEqualLvInfo"), null);
				break;
			default:
				yield return RootScript.HandleLogicErrorWebService(output);
				break;
			}
			yield break;
		}
		// Guild handling matches the clear report, so the notice slides can show guild and service
		// point gains after a failure too.
		if (output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null)
		{
			GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
			GuildUserinfo guildUserinfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
			if (guildUserinfo != null)
			{
				StartLevel_Info.getGuildPoint = (int)((long)output.o_after_clan_score - (long)output.o_before_clan_score);
				StartLevel_Info.getServicePoint = (int)((long)output.o_cur_loyalty - (long)guildUserinfo.loyalty);
				guildUserinfo.score = output.o_cur_score;
				guildUserinfo.loyalty = output.o_cur_loyalty;
			}
		}
		// Only gold, the mission play coin and crystal exp are applied. User exp, level and
		// extension points are not changed on failure, so their notice counters stay at 0.
		Player_Info.instance.Gold = output.o_money;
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
	/// Starts the same fade-then-load exit used at the end of the other paths.
	/// </summary>
	private void exitNow()
	{
		StartCoroutine(Coroutine_exitNow());
	}

	/// <summary>
	/// Fades out over 0.2 seconds, waits for it, then loads Character_select.
	/// </summary>
	public IEnumerator Coroutine_exitNow()
	{
		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
		LevelFacade.LoadLevel("Character_select");
	}

	/// <summary>
	/// Requests the mission reward, applies the first rewarded item to local player data and
	/// rebuilds Reward_Info from the reply. It sets rewardResult to 0 only when all of that
	/// completes.
	/// </summary>
	public IEnumerator Coroutine_RequestRoundReward()
	{
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
		// Reset first so that an error reply, or an earlier value, falls through to the scene load
		// in Coroutine_EndLevel.
		rewardResult = 2;
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
		CoroutineExention.Coroutine<o_game_round_reward_v19> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v19, Game>(webFacade, webFacade.Service.P_GAME_ROUND_REWARD, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, new i_game_round_reward_v19
		{
			i_mission_index = StartLevel_Info.recordStageInfo.Index,
			i_game_no = StartLevel_Info.gameNo,
			i_user_no = Player_Info.instance.User_no,
			xhash = hash
		});
		yield return arEncrypt.coroutine;
		o_game_round_reward_v19 output = arEncrypt.Value;
		if (output.o_result != 0)
		{
			rewardResult = 2;
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
		// Only the first rewarded entry updates local player state. Type 1 sets gold, 2 creates a
		// hero, 3 adds a rune, 11 sets an essence chosen by value_b 1 to 4, 12 sets karma, and 15
		// sets a lucky box chosen by value_b 1 to 3.
		UserResult rewardInfo = output.o_mission_reward.rewarded_list[0];
		if (rewardInfo.type == 1)
		{
			Player_Info.instance.Gold = output.o_db.o_cur_money;
		}
		else if (rewardInfo.type == 2)
		{
			// The hero record is looked up by the reward value. A found record creates a level-1
			// HeroInfo with the server's char_no, and a missing record is only logged.
			Record_Hero_Info recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", rewardInfo.value) as Record_Hero_Info;
			if (recordHeroInfo != null)
			{
				CreateHeroDesc createHeroDesc = new CreateHeroDesc();
				createHeroDesc.Clear();
				createHeroDesc.char_no = output.o_db.o_char_no;
				createHeroDesc.char_index = rewardInfo.value;
				createHeroDesc.char_level = 1;
				HeroInfo info2 = Player_Info.instance.CreateHeroInfo(createHeroDesc);
				// If hero creation returns null, an error message is shown, but the illustration
				// update below still runs with the reward index.
				if (info2 == null)
				{
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.client.HeroReward", null);
				}
				else
				{
					info2.new_hero = true;
					info2.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)info2.index);
					info2.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
					info2.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
				}
				int[] arrAddCharKeyValue = new int[1] { createHeroDesc.char_index };
				yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(arrAddCharKeyValue));
			}
			if (recordHeroInfo == null)
			{
				UnityEngine.Debug.LogError(" InValid GAME_ROUND_REWARD error  user_no :" + Player_Info.instance.User_no + " gameNo : " + StartLevel_Info.gameNo + "MissionIndex :" + StartLevel_Info.recordStageInfo.Index + "index : " + rewardInfo.value + "char_no : " + output.o_db.o_char_no);
			}
		}
		else if (rewardInfo.type == 3)
		{
			// The rune is inserted with the server's current rune count and is marked new when an
			// entry is returned.
			RuneInfo info = Player_Info.instance.InsertRuneList(rewardInfo.value, (int)output.o_db.o_cur_rune_count);
			if (info != null)
			{
				info.newRune = true;
			}
		}
		else if (rewardInfo.type == 11)
		{
			switch (rewardInfo.value_b)
			{
			case 1:
				Player_Info.instance.IceEssence = output.o_db.o_cur_elem_ice_point;
				break;
			case 2:
				Player_Info.instance.ElectricEssence = output.o_db.o_cur_elem_electric_point;
				break;
			case 3:
				Player_Info.instance.EarthEssence = output.o_db.o_cur_elem_earth_point;
				break;
			case 4:
				Player_Info.instance.FireEssence = output.o_db.o_cur_elem_fire_point;
				break;
			}
		}
		else if (rewardInfo.type == 12)
		{
			Player_Info.instance.Karma = output.o_db.o_cur_karma;
		}
		else if (rewardInfo.type == 15)
		{
			switch (rewardInfo.value_b)
			{
			case 1:
				Player_Info.instance.LuckyBoxNormal = output.o_db.o_cur_luck_box_L1;
				break;
			case 2:
				Player_Info.instance.LuckyBoxRare = output.o_db.o_cur_luck_box_L2;
				break;
			case 3:
				Player_Info.instance.LuckyBoxUnique = output.o_db.o_cur_luck_box_L3;
				break;
			}
		}
		// Reward_Info is cleared and filled from every rewarded and candidate entry in the reply,
		// keyed by each entry's index, for the reward panel.
		Reward_Info.instance.Reset();
		foreach (UserResult result in output.o_mission_reward.rewarded_list)
		{
			Candidate_RewardItem item2 = new Candidate_RewardItem();
			item2.index = result.index;
			item2.type = (Candidate_RewardItem.eRewardType)result.type;
			item2.value = result.value;
			Reward_Info.instance.InsertRewardItemList(item2.index, item2);
		}
		foreach (UserResult result2 in output.o_mission_reward.candidate_list)
		{
			Candidate_RewardItem item = new Candidate_RewardItem();
			item.index = result2.index;
			item.type = (Candidate_RewardItem.eRewardType)result2.type;
			item.value = result2.value;
			Reward_Info.instance.InsertCandidateRewardItemList(item.index, item);
		}
		// Reached only when the reply succeeded and all rewards were applied; this is what makes
		// Coroutine_EndLevel open the reward panel.
		rewardResult = 0;
	}

	/// <summary>
	/// Runs without yielding until it ends. One shared args array is reused, so each update sets
	/// the slots it needs; args[1] is 0 for the general mission updates whether or not the stage
	/// was found.
	/// </summary>
	public IEnumerator Coroutine_RoundEndClear_QuestUpdate()
	{
		int[] args = new int[2];
		StageManager.Stage stage = StageManager.instance.FinedStageAllGroup(StartLevel_Info.recordStageInfo.Index);
		if (stage != null)
		{
			// The epilogue flag is checked before isClear is set on the next lines, so it is
			// raised only the first time the epilogue stage is cleared.
			if (stage.Index == Convert.ToInt32(SystemValue.epilogue_level) && !stage.isClear)
			{
				Player_Info.instance.Epilogue = true;
			}
			stage.isClear = true;
			CRMManager.instance.SetCrmLevel(CRMManager.E_CRM_TYPE.WorldClear, stage.Index);
			// A found stage reports the stage clear with args[1] 0, the boss clear with 1, and a
			// daily mission success.
			args[0] = StartLevel_Info.recordStageInfo.Index;
			args[1] = 0;
			QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.level_clear, args);
			args[0] = StartLevel_Info.recordStageInfo.Index;
			args[1] = 1;
			QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.level_clear_boss, args);
			args[0] = 1;
			args[1] = 0;
			QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.mission_success, args);
		}
		args[0] = 1;
		QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.mission_success, args);
		args[0] = 1;
		QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.mission_try, args);
		args[0] = 1;
		QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.mission_try, args);
		args[0] = 1;
		QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.mission_try, args);
		// One difficulty-specific success counter is raised; other difficulty values raise none.
		switch (Player_Info.instance.difficulty)
		{
		case Player_Info.eDificulty.eEasy:
			args[0] = 1;
			QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.mission_success_easy, args);
			break;
		case Player_Info.eDificulty.eNormal:
			args[0] = 1;
			QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.mission_success_nomal, args);
			break;
		case Player_Info.eDificulty.eHard:
			args[0] = 1;
			QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.mission_success_hard, args);
			break;
		}
		// Friend quests count only when a joined friend exists with a non-zero ID.
		if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0L)
		{
			args[0] = 1;
			QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.friend_join, args);
			QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.friend_join, args);
			QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.friend_join, args);
		}
		// Each destroyed object key is reported with its count in args[1].
		if (0 < EndLevel_Info.objectDestroyList.Count)
		{
			Dictionary<int, int>.Enumerator enumerator2 = EndLevel_Info.objectDestroyList.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				KeyValuePair<int, int> kvp4 = enumerator2.Current;
				args[0] = kvp4.Key;
				args[1] = kvp4.Value;
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.obj_destroy, args);
			}
		}
		// With no kills recorded the coroutine ends; otherwise each monster key and count is
		// reported as npc_kill.
		if (0 >= EndLevel_Info.monsterKillList.Count)
		{
			yield break;
		}
		Dictionary<int, int>.Enumerator enumerator3 = EndLevel_Info.monsterKillList.GetEnumerator();
		while (enumerator3.MoveNext())
		{
			KeyValuePair<int, int> kvp4 = enumerator3.Current;
			args[0] = kvp4.Key;
			args[1] = kvp4.Value;
			QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.npc_kill, args);
		}
	}

	/// <summary>
	/// Records the failure quest counters, then shows an alarm for each quest flagged for an alarm
	/// with a reward ready. It then flushes quest updates and requests completion for those quests
	/// in order.
	/// </summary>
	public IEnumerator Coroutine_RoundEndFail_QuestUpdate()
	{
		int[] args = new int[2];
		args[0] = 1;
		QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.mission_fail, args);
		args[0] = 1;
		QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.mission_try, args);
		args[0] = 1;
		QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.mission_try, args);
		args[0] = 1;
		QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.mission_try, args);
		args[0] = 1;
		QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.mission_fail, args);
		if (0 < EndLevel_Info.objectDestroyList.Count)
		{
			Dictionary<int, int>.Enumerator enumerator = EndLevel_Info.objectDestroyList.GetEnumerator();
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, int> kvp2 = enumerator.Current;
				args[0] = kvp2.Key;
				args[1] = kvp2.Value;
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.obj_destroy, args);
			}
		}
		if (0 < EndLevel_Info.monsterKillList.Count)
		{
			Dictionary<int, int>.Enumerator enumerator2 = EndLevel_Info.monsterKillList.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				KeyValuePair<int, int> kvp2 = enumerator2.Current;
				args[0] = kvp2.Key;
				args[1] = kvp2.Value;
				QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.npc_kill, args);
			}
		}
		if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0L)
		{
			args[0] = 1;
			QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.friend_join, args);
			QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.friend_join, args);
			QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.friend_join, args);
		}
		// Quest indices are gathered while the alarms are shown and are completed only after the
		// flush, so the completion requests follow the uploaded progress.
		List<int> completeQuestIndex = new List<int>();
		foreach (QuestInfo quest in QuestManager.instance.QuestList.Values)
		{
			if (!quest.AlarmMessage || !quest.IsEnableReward)
			{
				continue;
			}
			// The loop leaves the type and amount of the last reward entry; with no entries, the
			// message uses gold and 0.
			int rewardAmount = 0;
			Quest_Reward.eType rewardType = Quest_Reward.eType.gold;
			foreach (QuestReward reward in quest.RewardList)
			{
				rewardType = reward.Type;
				rewardAmount = reward.Value;
			}
			string Message = string.Empty;
			Message = LocaleString.Find("Lobby.Quest.FirstDie1");
			Message += LocaleString.Find("Lobby.Quest.FirstDie2");
			// Gold and gem rewards insert the amount formatted with thousands separators, such as
			// 12345 shown as 12,345; other types get only the fixed text.
			switch (rewardType)
			{
			case Quest_Reward.eType.gold:
				Message = Message + LocaleString.Find("Lobby.Quest.FirstDie3") + rewardAmount.ToString("#,0") + LocaleString.Find("Lobby.Quest.FirstDie5");
				break;
			case Quest_Reward.eType.gem:
				Message = Message + LocaleString.Find("Lobby.Quest.FirstDie4") + rewardAmount.ToString("#,0") + LocaleString.Find("Lobby.Quest.FirstDie5");
				break;
			}
			Message += LocaleString.Find("Lobby.Quest.FirstDie6");
			Message += LocaleString.Find("Lobby.Quest.FirstDie7");
			completeQuestIndex.Add(quest.Index);
			// Waits for each alarm panel to finish before moving on to the next quest.
			yield return StartCoroutine(PanelRoot.Show<UIPanel_Message_QuestAlarm>().Coroutine_Waiting_Message(Message, rewardType, null));
		}
		// Progress is flushed to the server before any completion request is sent.
		yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
		List<int>.Enumerator enumerator5 = completeQuestIndex.GetEnumerator();
		while (enumerator5.MoveNext())
		{
			int questIndex = enumerator5.Current;
			yield return StartCoroutine(QuestManager.instance.Coroutine_RequestQuestProgressComplete(questIndex, false));
		}
	}
}
