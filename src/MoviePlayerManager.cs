/*
 * Picks the scene that follows login, based on the app version this user last ran and on tutorial
 * history.
 */
using UnityEngine;

public class MoviePlayerManager
{
	public static void LoadMoviePlayer()
	{
		string key = string.Format("{0}.{1}", Player_Info.instance.User_no, "IntroMovie");
		string previousVersion = PlayerPrefs.GetString(key, string.Empty);

		// 현재 버전 값 저장
		PlayerPrefs.SetString(key, SystemValue.version);

		if( previousVersion == SystemValue.version )
		{
			EventManager eventManager = GameKernel.Document.GetClass<EventManager>();
			// Without BattleTutorial history, the tutorial state is reset and the Level scene is
			// loaded instead.
			if( eventManager.HasHistory("BattleTutorial") )
			{
				LevelFacade.LoadLevel("Character_select");
			}
			else 
			{
				// 튜토리얼 시작할 때 정보 세팅
				StartLevel_Info.Clear();
				Reward_Info.instance.RewardItemList.Clear();
				StartLevel_Info.recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(100000);
				LevelFacade.LoadLevel("Level");
			}
		}
		else
		{
			LevelFacade.LoadLevel("IntroMovie");
		}
	}
}
