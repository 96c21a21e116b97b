/*
 * Plays the localized intro movie from persistent storage once the panel system is ready. When the
 * app resumes, it waits for the service status check to finish. It then loads character select, or
 * the tutorial level if there is no BattleTutorial history.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPanel_MoviePlayer : MonoBehaviour
{
	IEnumerator Start()
	{
		while (true)
		{
			// Waits one frame at a time until PanelRoot reports it is available, logging a warning
			// on each pass.
			if (PanelRoot.Available() == true)
				break;

			Debug.LogWarning("PanelRoot.Available not");
			yield return new WaitForEndOfFrame();
		}

		// 튜토리얼 시작할 때 정보 세팅
		StartLevel_Info.Clear();

		// The localized name is joined directly to persistentDataPath, so any path separator must
		// come from that name.
		Handheld.PlayFullScreenMovie("file://" + Application.persistentDataPath + LocaleString.Find("Lobby.IntroMovie.Name"), Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
	}
	
	void OnApplicationPause(bool i_isPause)
	{
		// Every resume, not only the first one after the movie, starts another Coroutine_Play.
		if( false == i_isPause)
		{
			StartCoroutine( Coroutine_Play() );
		}
	}
	
	public IEnumerator Coroutine_Play()
	{
		GameObject checkServiceStatusObject = GameObject.Find("CheckServiceStatusObject");
		// Requires a CheckServiceStatusObject in the scene, and waits while its isDoing is true.
		while(checkServiceStatusObject.GetComponent<CheckServiceStatusObject>().isDoing)
		{
			yield return new WaitForEndOfFrame();
		}
	
		EventManager eventManager = GameKernel.Document.GetClass<EventManager>();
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
}
