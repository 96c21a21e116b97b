/*
 * Download error dialog whose caller reads the answer by polling. The first click on Button_Retry
 * or Button_Quit sets ClickedAnswer and latches Clicked. Clicks after that are ignored.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_DownloadError", "Anchor_Center")]
public class UIPanel_DownloadError : MonoBehaviour
{
	[SerializeField]
	UILabel labelComment = null;

	//------------------------------------
	
	public enum Answer
	{
		Retry,
		Quit,
	}
	/// <summary>
	/// Once set to true it is not cleared anywhere in this class, so each instance records a single
	/// answer.
	/// </summary>
	public bool Clicked
	{
		get;
		private set;
	}
	public Answer ClickedAnswer
	{
		get;
		private set;
	}
	
	//------------------------------------
	
	void Awake()
	{
		PanelRoot.Register(this);
	}

	void OnDestroy()
	{
		labelComment = null;
	}

	//----------------------
	public void SetLocaleString(string i_localeStringKey)
	{
		labelComment.text = LocaleString.Find(i_localeStringKey);
	}
	//----------------------
	void OnButtonClick()
	{
		// Ignored once an answer has been recorded, or when the current touch or its target object
		// is missing.
		if (Clicked)
		{
			return;
		}
		if (UICamera.currentTouch == null)
		{
			return;
		}
		if (null == UICamera.currentTouch.current)
		{
			return;
		}
		
		GameObject evo_gameObject = UICamera.currentTouch.current;
		string nameButton = evo_gameObject.name;
		// The button is identified by its GameObject name. Renaming Button_Retry or Button_Quit
		// makes clicks on it fall through to the default case.
		switch (nameButton)
		{
		case "Button_Retry":
			ClickedAnswer = UIPanel_DownloadError.Answer.Retry;
			Clicked = true;
			break;
		case "Button_Quit":
			ClickedAnswer = UIPanel_DownloadError.Answer.Quit;
			Clicked = true;
			break;
		// A click on any other object leaves Clicked false.
		default:
			break;
		}
	}
}
