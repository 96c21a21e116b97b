/*
 * Checks the service status from a remote endpoint and either lets the app continue or offers to
 * quit. Awake registers the panel, stacks ExitApp with UndoRoot and hides both yes/no windows.
 * Start may freeze time, which OnDestroy restores. Coroutine_ServiceStatusExit_beldetix downloads
 * the status, offers a retry on a network error, and on success acts on the returned code.
 */
using Swift.Infra;
using System.Collections;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Common/ServiceStatusExitPanel", "Anchor_Center")]
public class UIPanel_ServiceStatusExit : MonoBehaviour
{
	float m_fOldTimeScale;
	bool m_bTimeFrozen;
	public UIWindow_YesNo exitWindow;
	public UIWindow_YesNo retryWindow;

	void Awake()
	{
		PanelRoot.Register<UIPanel_ServiceStatusExit>(this, null);
		UndoRoot.StackCommand(this, ExitApp, true);
		this.exitWindow.gameObject.SetActive(false);
		this.retryWindow.gameObject.SetActive(false);
	}

	void Start()
	{
		// Time is frozen only when no entity exists, and OnDestroy restores it only if it was
		// frozen here so the saved scale pairs with the one that was taken.
		if (Manager.INSTANCE.Entity == null)
		{
			m_fOldTimeScale = Time.timeScale;
			m_bTimeFrozen = true;
			Time.timeScale = 0f;
		}
	}

	void OnDestroy()
	{
		if (m_bTimeFrozen)
			Time.timeScale = m_fOldTimeScale;
		exitWindow = null;
		retryWindow = null;
	}

	void ExitApp() { LevelFacade.Quit(); }

	public IEnumerator Coroutine_ServiceStatusExit_beldetix()
	{
		WWW www = new WWW(Protocol_beldetix_ServiceStatus.GetUrl());
		yield return www;
		// Waits frame by frame until the request completes. WaitForEndOfFrame does not depend on
		// Time.timeScale, so this still advances while time is frozen.
		while (!www.isDone)
			yield return new WaitForEndOfFrame();

		if (!string.IsNullOrEmpty(www.error))
		{
			www.Dispose();
			www = null;
			yield return StartCoroutine(this.retryWindow.Show());
			if (this.retryWindow.state == UIWindow_YesNo.eState.yes)
			{
				// Stops the coroutines on this behaviour, then starts a fresh attempt with a new
				// request.
				StopAllCoroutines();
				StartCoroutine(Coroutine_ServiceStatusExit_beldetix());
				yield break;
			}
			// Any answer other than yes to the retry prompt quits.
			LevelFacade.Quit();
			yield break;
		}

		Protocol_beldetix_ServiceStatus serviceStatus = LitJson.JsonMapper.ToObject<Protocol_beldetix_ServiceStatus>(www.text);
		switch (serviceStatus.Code)
		{
			// Code 0 stores the returned base URL and ext value, then hides this panel.
			case "0":
				WebFacade.ServiceBaseUrl = serviceStatus.Url;
				SystemValue.CDN_Pach_Folder = serviceStatus.ext;
				PanelRoot.Hide<UIPanel_ServiceStatusExit>();
				break;
			case "1":
				this.exitWindow.messageLabel.text = serviceStatus.Msg;
				yield return StartCoroutine(this.exitWindow.Show());
				if (this.exitWindow.state == UIWindow_YesNo.eState.yes)
				{
					LevelFacade.Quit();
				}
				break;
			// Code 2 differs from code 1 only in opening the returned URL before quitting on yes.
			case "2":
				this.exitWindow.messageLabel.text = serviceStatus.Msg;
				yield return StartCoroutine(this.exitWindow.Show());
				if (this.exitWindow.state == UIWindow_YesNo.eState.yes)
				{
					Application.OpenURL(serviceStatus.Url);
					LevelFacade.Quit();
				}
				break;
			// Any other code, or declining the exit window, leaves the panel shown.
			default:
				break;
		}
	}
}
