/*
 * Shows a message with one OK button and an optional countdown that closes it. ShowMessage stores
 * the callback, text and timer length. Update counts elapsed seconds while the timer label is
 * active and the length is nonzero. When time runs out it calls the same OK handler that UndoRoot
 * is given, which runs the callback and hides the panel.
 */
using UnityEngine;
using System.Text;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_CloseAnotherPanel", "Anchor_Center")]
public class UIPanel_Message_CloseAnotherPanel : MonoBehaviour
{
	//=-------------------------------------------------------------------------
	public delegate void on_Callback();
	/// <summary>
	/// Set by ShowMessage and run before the panel hides; it may be null.
	/// </summary>
	private on_Callback _onOkCallBack;

	public UILabel label_Message;
	public GameObject Button_Ok;

	// timer
	public UILabel	label_Message_Tiemr;
	/// <summary>
	/// Seconds elapsed since ShowMessage. fTimer below is the countdown length, and a length of 0
	/// turns the countdown off.
	/// </summary>
	float	deltaTime;
	float	fTimer;

	#region Lifecycle of the game
	//=-------------------------------------------------------------------------
	void Awake()
	{
		PanelRoot.Register<UIPanel_Message_CloseAnotherPanel>(this);
		UndoRoot.StackCommand(this, OnClick_Button_Ok);
	}
	//=-------------------------------------------------------------------------
	void Update()
	{
		if (label_Message_Tiemr.gameObject.activeSelf == true && fTimer != 0.0f)
		{
			deltaTime += Time.deltaTime;

			// Whole seconds left, truncated: a timer of 5 with 0.3 s elapsed gives 4.7, shown as
			// 4. Values below zero are clamped so 0 is the lowest shown.
			int t = (int)(fTimer - deltaTime);
			if (0 > t) t = 0;
			StringBuilder sb = new StringBuilder();
			sb.Append(t.ToString());
			sb.Append(LocaleString.Find("Common.Second"));

			label_Message_Tiemr.text = sb.ToString();

			if (deltaTime > fTimer)
			{
				deltaTime = 0;
				OnClick_Button_Ok();
			}
		}
	}

	void OnDestroy()
	{
		_onOkCallBack = null;
		label_Message = null;
		Button_Ok = null;
		label_Message_Tiemr = null;
	}
	#endregion

//=-------------------------------------------------------------------------
	void OnClick_Button_Ok()
	{
		// The 0.4 s touch lock drops repeated taps; while it is held, neither the callback nor the
		// hide runs.
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}

		if (null != _onOkCallBack)
		{
			_onOkCallBack();
		}

        PanelRoot.Hide(this);
	}
//=-------------------------------------------------------------------------
	public void ShowMessage(string text, on_Callback onOkCallBack, float timer)
	{
		_onOkCallBack = onOkCallBack;

		// Cleared so nothing shows until the first Update writes a count.
		label_Message_Tiemr.text = string.Empty;

		label_Message.text = text;

		fTimer = timer;
		deltaTime = 0;
	}
}
