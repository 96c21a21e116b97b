/*
 * Tutorial stage flag. It uses the same click checks as the other flags plus an event-blocker
 * check, then asks for confirmation with a yes/no message. On yes, it clears the start and reward
 * data, sets the stage record for index and loads the Level scene.
 */
using UnityEngine;

public class UIWorldMap2D_TutorialFlag : MonoBehaviour
{
	[SerializeField]
	private int			index;
	
	public UILabel 		label;
	
	void OnDestroy() {
		label = null;
	}

	void callbackYes()
	{
		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		StartLevel_Info.recordStageInfo = WorldMapManager.instance.FindRecordStageInfo( index );
		
		LevelFacade.LoadLevel("Level");
	}
	
	void OnButtonClick()
	{
		if( SceneState_SelectChar.instance.isAfterNoticeEnded == false )
			return;
		
		if ( false == UITouchBlocker.TryLock( 0.4f ) )
			return;
		
		if ( true == PanelRoot.Contains<UIPanel_UIEventBlocker>() )
			return;
		
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find("Lobby.tutorial.reStart"),  callbackYes );
	}
}
