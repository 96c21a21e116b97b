/*
 * A pause panel that registers itself with PanelRoot and the undo stack, freezes game time when it
 * opens in local play, and restores normal time when it is destroyed.
 */
using UnityEngine;


[UIPanelPrefab("Prefabs/UI/Level/LevelPausePanel", "Anchor_Center")]
public class UIPanel_Level_Pause : MonoBehaviour
{
    void Awake()
    {
        PanelRoot.Register<UIPanel_Level_Pause>(this, null);
        UndoRoot.StackPanel<UIPanel_Level_Pause>(this, true);
    }
	
	void Start()
	{
		// Arena and ArenaNet levels, and any level with a current net game mode, keep time
		// running. Only other levels set timeScale to 0.
		if( null != Level.instance && Level.instance is Level_ArenaNet)
		{
			return;
		}
		else if( null != Level.instance && Level.instance is Level_Arena)
		{
			return;
		}
		else
		{
			if( null != NetPlayManager.instance.GetCurrentNetGameMode() )
			{
			}
			else
			{
				Time.timeScale = 0.0f;
			}
			
		}
	}
	
	private void SetTimeScale()
	{
		
	}
	
    void OnDestroy()
    {
		// Runs for every level type, including those that were never paused.
		Time.timeScale = 1f;
    }

    #region Callback Function
	
	private void OnButtonClick_Resume()
	{
		if (false == UITouchBlocker.TryLock(0.4f) )
			return;
		PanelRoot.Hide<UIPanel_Level_Pause>();
	}
	
	private void OnButtonClick_Exit()
	{
		if (false == UITouchBlocker.TryLock(0.4f) )
			return;
		PanelRoot.Show<UIPanel_Level_Exit>();
	}
	
	private void OnButtonClick_Setting()
	{
		if (false == UITouchBlocker.TryLock(0.4f) )
			return;
		PanelRoot.Show<UIPanel_Setting>();
	}

	#endregion
}
