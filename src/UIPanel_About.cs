/*
 * A title-and-message popup that registers with PanelRoot and the UndoRoot panel stack in Awake.
 * ShowMessage sets both labels, activates the object and stores an optional callback;
 * ShowLocaleString looks both texts up by key first. Confirm runs the stored callback, if any, and
 * then hides the panel.
 */
using UnityEngine;


[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_About", "Anchor_Center")]
public class UIPanel_About : MonoBehaviour 
{
	
	/////////SERIALIZED/////////////////
	public UILabel  Label_title;        //
	public UILabel  Label_messageTxt;   //
	/////////////////////////////////////
	
	public delegate void on_Callback();
	private	on_Callback		_onConfirmCallBack = null;
	// Mono
	void Awake(){
		PanelRoot.Register<UIPanel_About>(this);
		UndoRoot.StackPanel<UIPanel_About>(this, false);
	}
	
	void OnDestroy()
	{
		Label_title = null;
		Label_messageTxt = null; 
		_onConfirmCallBack = null;
	}
	
	///////Event Receive METHODS/////////////////////////
	
	void OnClick_Confirm(){
		if (this._onConfirmCallBack != null) {
			// The callback runs before the panel hides, so it executes while this panel is still
			// shown.
			this._onConfirmCallBack ();
		}
		PanelRoot.Hide (this);
	}
	
	////////////////METHODS////////////////////
	public void ShowMessage(string i_Title, string i_Msg, on_Callback onConfirmCallBack = null){
		this.Label_title.text = i_Title;
		this.Label_messageTxt.text = i_Msg;
		gameObject.SetActive(true);
		// Each call replaces the stored callback, and omitting it stores null.
		_onConfirmCallBack = onConfirmCallBack;
	}
	
	public void ShowLocaleString(string i_stringKey_Title, string i_stringKey_Msg, on_Callback onConfirmCallBack = null)
	{
		this.ShowMessage(LocaleString.Find(i_stringKey_Title), LocaleString.Find(i_stringKey_Msg), onConfirmCallBack);
	}
	
}
