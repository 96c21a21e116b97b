using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tutorial stage: a stage level that screens tell apart by its type.
/// </summary>
public class Level_Tutorial : Level
{
	[SerializeField]
	private AvatarSpawnCutScene avatarSpawnCutScene;

	[SerializeField]
	private string bossCutSceneSkyBoxMaterialName = string.Empty;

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
