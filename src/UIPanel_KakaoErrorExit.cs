/*
 * Freezes game time while a yes/no error window is shown, and quits the app if the player answers
 * yes. Awake registers the panel and stacks ExitApp with UndoRoot. ErrorExit sets the message and
 * waits on the window.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Common/KakaoErrorExitPanel", "Anchor_Center")]
public class UIPanel_KakaoErrorExit : MonoBehaviour 
{
	public UIWindow_YesNo	exitWindow;
	private float			m_fOldTimeScale;

	void Awake()
	{
		PanelRoot.Register<UIPanel_KakaoErrorExit>(this);
		UndoRoot.StackCommand(this, ExitApp, true);

		exitWindow.gameObject.SetActive(false);
	}
	
	void Start()
	{
		// OnDestroy restores this saved scale, so game time resumes at its earlier speed once the
		// panel is gone.
		m_fOldTimeScale = Time.timeScale;
		Time.timeScale = 0f;
	}
	
	void OnDestroy()
	{
		Time.timeScale = m_fOldTimeScale;
	}

	void ExitApp()
	{
		LevelFacade.Quit();
	}

	public void ErrorExit(string i_stringMessage)
	{
		StartCoroutine(Coroutine_KakaoError(i_stringMessage));
	}

	public IEnumerator Coroutine_KakaoError(string i_stringMessage)
	{
		exitWindow.messageLabel.text = i_stringMessage;
		
		yield return StartCoroutine(exitWindow.Show());
		
		if (exitWindow.state == UIWindow_YesNo.eState.yes)
		{
			ExitApp();
		}
	}
}
