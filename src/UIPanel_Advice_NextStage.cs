/*
 * A message popup whose exit path, shared by the confirm button and the undo command pushed in
 * Awake, hides the panel and then runs the stored callback. ShowMessage sets the text, activates
 * the object and stores the callback; ShowLocaleString looks the text up by key first.
 */
using UnityEngine;


[UIPanelPrefab("Prefabs/UI/Panel_Advice_NextStage", "Anchor_Center")]
public class UIPanel_Advice_NextStage : MonoBehaviour
{
	/////////SERIALIZED/////////////////
	public UILabel Label_messageTxt;            //
	/////////////////////////////////////
	
	public delegate void on_Callback();
	private	on_Callback		_onConfirmCallBack = null;
	
	// Mono
	void Awake ()
	{
		PanelRoot.Register<UIPanel_Advice_NextStage>(this);
		// An undo command pointing at OnButton_Exit means the undo action also runs the confirm
		// callback, not just a hide.
		UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(OnButton_Exit));
	}
	
	void OnDestroy ()
	{
		Label_messageTxt = null;
		_onConfirmCallBack = null;
	}
	
	///////Event Receive METHODS/////////////////////////
	
	void OnButton_Exit ()
	{
		// Hiding comes first, so a callback that shows another panel does so after this one is
		// hidden.
		PanelRoot.Hide (this);
		if (this._onConfirmCallBack != null)
		{
			this._onConfirmCallBack ();
		}
	}
	
	void OnClick_Confirm ()
	{
		OnButton_Exit();

	}
	
	////////////////METHODS////////////////////
	public void ShowMessage(string i_Msg, on_Callback onConfirmCallBack = null)
	{
		this.Label_messageTxt.text = i_Msg;
		gameObject.SetActive(true);
		// Each call replaces the stored callback, and omitting it stores null.
		_onConfirmCallBack = onConfirmCallBack;
	}
	
	public void ShowLocaleString(string i_stringKey, on_Callback onConfirmCallBack = null)
	{
		this.ShowMessage(LocaleString.Find(i_stringKey), onConfirmCallBack);
	}
}
