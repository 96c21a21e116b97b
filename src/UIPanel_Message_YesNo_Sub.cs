/*
 * Yes/No dialog bound to the Panel_Message_YesNo_Sub prefab: ShowMessage sets the text, the button
 * captions and one callback per button, and OnClick_Yes or OnClick_No runs its callback and then
 * hides the panel. Awake registers it with PanelRoot and stacks it on UndoRoot.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_YesNo_Sub", "Anchor_Center")]
public class UIPanel_Message_YesNo_Sub : MonoBehaviour
{
	public delegate void on_Callback();
	
	public UILabel Label_messageTxt;
	
	private on_Callback			_onYesCallBack;
	private on_Callback			_onNoCallBack;
	
	private void Awake()
	{
		PanelRoot.Register<UIPanel_Message_YesNo_Sub>(this, null);
		UndoRoot.StackPanel<UIPanel_Message_YesNo_Sub>(this, false);
	}
	
	private void OnDestroy()
	{
		Label_messageTxt = null;
		
		_onNoCallBack = null;
		_onYesCallBack = null;
	}
	
	private void OnClick_Yes()
	{
		// Clicks made while UITouchBlocker refuses the 0.4 s lock return at once, leaving the
		// callbacks and the panel untouched.
		if (!UITouchBlocker.TryLock(0.4f))
			return;
		
		// The callback is invoked before PanelRoot.Hide, and a null callback just closes the
		// dialog.
		if(_onYesCallBack != null) _onYesCallBack();
		PanelRoot.Hide(this);
	}
	
	private void OnClick_No()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;
		
		if(_onNoCallBack != null) _onNoCallBack();
		PanelRoot.Hide(this);
	}
	
	private void setButtonText(string i_strYes, string i_strNo)
	{
		// Captions go to the UILabel on a child named Label under Button_Yes and Button_No; each
		// missing transform is skipped without error.
		Transform yesBtn = base.gameObject.transform.FindChild("Button_Yes");
		Transform noBtn = base.gameObject.transform.FindChild("Button_No");
		Transform label;
		
		if(yesBtn)
		{
			label = yesBtn.transform.FindChild("Label");
			if(label)
				label.GetComponent<UILabel>().text = i_strYes;
		}
		
		if(noBtn)
		{
			label = noBtn.transform.FindChild("Label");
			if(label)
				label.GetComponent<UILabel>().text = i_strNo;
		}
	}
	
	public void ShowMessage(string i_Msg, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null, string i_strYes="", string i_strNo="")
	{
        Label_messageTxt.text = i_Msg;
		
		base.gameObject.SetActive(true);
		
		_onYesCallBack = onYesCallBack;
		_onNoCallBack = onNoCallBack;
		
		string strYes = i_strYes;
		// An empty caption, including the "" default, is replaced by the localized default key.
		if(string.IsNullOrEmpty(strYes))
		{
			strYes = LocaleString.Find("Lobby.Button.Yes.Default");
		}
		string strNo = i_strNo;
		if(string.IsNullOrEmpty(strNo))
		{
			strNo = LocaleString.Find("Lobby.Button.No.Default");
		}
		setButtonText(strYes, strNo);
	}
	
	public void ShowLocaleString(string i_stringKey, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null, string i_strYes="", string i_strNo="")
	{
		ShowMessage(LocaleString.Find(i_stringKey), onYesCallBack, onNoCallBack, i_strYes, i_strNo);
	}
}
