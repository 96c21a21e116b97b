using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle tutorial's stage (100000), played on the first launch with the level scene's own
/// party: a stage fought like an annihilation stage, with no round start or reward on the server.
/// Its end, won or lost, leaves as the level's exit does: the BattleTutorial history is saved the
/// first time, the round's end log is sent with whether it was cleared, and the lobby loads.
/// </summary>
public class Level_Tutorial : Level
{
	[SerializeField]
	private AvatarSpawnCutScene avatarSpawnCutScene;

	[SerializeField]
	private string bossCutSceneSkyBoxMaterialName = string.Empty;

	public Transform startPoint;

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
	/// Sends the tutorial round's end log. The message carries no fields, so whether the round was
	/// cleared (i_isClear) shows only in the client log.
	/// </summary>
	public IEnumerator Coroutine_TutorialRoundEndLog(bool i_isClear)
	{
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_tutorial_round_end_log_c> call = CryptoFacade.EncryptCallServiceEx<o_tutorial_round_end_log_c, i_tutorial_round_end_log_c, Game>(
				webFacade,
				webFacade.Service.P_TUTORIAL_ROUND_END_LOG,
				webFacade.Service.BeginSP_CALL_RAW_GAME,
				webFacade.Service.EndSP_CALL_RAW_GAME,
				new i_tutorial_round_end_log_c());
		yield return call.coroutine;

		Debug.Log("TutorialRoundEndLog clear: " + i_isClear);
	}

	/// <summary>
	/// The scene's party (SceneState_Level built it from its tutorial heroes) becomes the player at
	/// the start point; once the player panel and the scene have started, the leader skill is cast
	/// and the stage's level design and the update loop start. Without a start point or a leader
	/// the level stays in StartLevel.
	/// </summary>
	protected override IEnumerator Coroutine_StartLevel()
	{
		state = eState.StartLevel;
		type = eType.Annihilation;
		playtime = 0f;

		if (null == startPoint)
		{
			Debug.LogWarning("startPoint is null!!!");
			yield break;
		}

		Slot_Play_Hero_Info leaderSlotInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if (null == leaderSlotInfo || leaderSlotInfo.isEmpty)
		{
			yield break;
		}

		List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
		foreach (Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
		{
			listPlayHeroInfo.Add(playHeroInfo);
		}

		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1f);
		AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");
		AvatarManager.instance.avatarPlayer.transform.position = startPoint.position;
		AvatarManager.instance.avatarPlayer.transform.rotation = startPoint.rotation;
		SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
		SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
		SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;

		while (!SceneState_Level.instance.mainPanel.playerPanel.isStarted || !SceneState_Level.instance.isLevelStart)
		{
			yield return new WaitForEndOfFrame();
		}

		AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
		while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
		{
			yield return new WaitForEndOfFrame();
		}

		levelDesignManager.StartLevel(SceneState_Level.instance.stageInfo.LevelDesignName);
		StartCoroutine(Coroutine_UpdateLevel());
	}

	/// <summary>
	/// Death is checked before clear, as on a stage; a cleared design has its remaining enemies
	/// killed and is put away.
	/// </summary>
	protected override IEnumerator Coroutine_UpdateLevel()
	{
		state = eState.InLevel;
		while (true)
		{
			playtime += Time.deltaTime;
			if (AvatarManager.instance.avatarPlayer.formula.isDead)
			{
				result = eResult.Fail;
				break;
			}
			if (levelDesignManager.currentLevelDesign.isClear)
			{
				result = eResult.Success;
				AvatarManager.instance.KillEnemyAll();
				levelDesignManager.currentLevelDesign.gameObject.SetActive(false);
				break;
			}
			yield return new WaitForEndOfFrame();
		}
		StartCoroutine(Coroutine_EndLevel());
	}

	/// <summary>
	/// The tutorial counts as done once it ends, as on its first exit: the BattleTutorial history is
	/// saved if it is not yet, the end log goes with whether the round was cleared, and the lobby
	/// loads after the fade.
	/// </summary>
	protected override IEnumerator Coroutine_EndLevel()
	{
		state = eState.EndLevel;
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0f);

		EventManager eventManager = GameKernel.Document.GetClass<EventManager>();
		if (false == eventManager.HasHistory("BattleTutorial"))
		{
			eventManager.SaveEventKey("BattleTutorial");
		}
		yield return StartCoroutine(Coroutine_TutorialRoundEndLog(result == eResult.Success));

		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
		LevelFacade.LoadLevel("Character_select");
	}
}

/// <summary>
/// A match against a friend's team: like the arena, heroes fight without their event and status
/// bonus skills.
/// </summary>
public class Level_FriendMatch : Level
{
	// The player's heroes in the match; empty until the level spawns them.
	public List<Avatar> partyHeroList { get; protected set; } = new List<Avatar>();
}
