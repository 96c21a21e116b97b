/*
 * An exit prompt. Start sets Time.timeScale to zero, freezing time-scaled updates, and Yes or the
 * stacked undo command sets isDone and calls LevelFacade.Quit.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Common/HackExitPanel", "Anchor_Center")]
public class UIPanel_HackExit : MonoBehaviour
{
	public bool isDone
	{
		get;
		protected set;
	}
	
	void Awake()
	{
		PanelRoot.Register(this);
		UndoRoot.StackCommand(this, HackExitApp ,true);
		isDone = false;
	}
	
	void Start()
	{
		Time.timeScale = 0.0f;
	}

	void OnClick_Button_Yes()
	{
		HackExitApp();
	}

	void HackExitApp()
	{
		isDone = true;
		LevelFacade.Quit();
	}
}
