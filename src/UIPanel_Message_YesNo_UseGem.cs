/*
 * Accept/Cancel dialog that shows a message and a gem price. ShowMessage writes both labels,
 * activates the panel, stores the two callbacks and sets the captions of Button_Accept and
 * Button_Close. Each click handler runs its callback before hiding the panel.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_YesNo_UseGem", "Anchor_Center")]
public class UIPanel_Message_YesNo_UseGem : MonoBehaviour
{
	public delegate void on_Callback();
	
	public UILabel Label_messageTxt;
	public UILabel Label_Price;
	
	private on_Callback			_onYesCallBack;
	private on_Callback			_onNoCallBack;
	
	private void Awake()
	{
		PanelRoot.Register<UIPanel_Message_YesNo_UseGem>(this, null);
		UndoRoot.StackPanel<UIPanel_Message_YesNo_UseGem>(this, false);
	}
	
	private void OnDestroy()
	{
		Label_messageTxt = null;
		Label_Price = null;
		
		_onYesCallBack = null;
		_onNoCallBack = null;
	}
	
	private void OnClick_Accept()
	{
		// Ignores the click when the 0.4 s UITouchBlocker lock cannot be taken.
		if (!UITouchBlocker.TryLock(0.4f))
			return;
		
		if(_onYesCallBack != null) _onYesCallBack();
		PanelRoot.Hide(this);
	}
	
	private void OnClick_Close()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;
		
		if(_onNoCallBack != null) _onNoCallBack();
		PanelRoot.Hide(this);
	}
	
	private void setButtonText(string i_strYes, string i_strNo)
	{
		// Unlike the Yes/No panels, this one looks for Button_Accept and Button_Close; a missing
		// button or Label child is skipped.
		Transform yesBtn = base.gameObject.transform.FindChild("Button_Accept");
		Transform noBtn = base.gameObject.transform.FindChild("Button_Close");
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
	
	public void ShowMessage(string i_Msg, int i_price = 0, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null, string i_strYes="", string i_strNo="")
	{
        Label_messageTxt.text = i_Msg;
        // The price is printed with plain int formatting, so 1500 shows as "1500" with no group
        // separator, and the default 0 shows "0".
        Label_Price.text = i_price.ToString();
		
		base.gameObject.SetActive(true);
		
		_onYesCallBack = onYesCallBack;
		_onNoCallBack = onNoCallBack;
		
		string strYes = i_strYes;
		// Empty captions fall back to the Common.Accept and Common.Cancel strings.
		if(string.IsNullOrEmpty(strYes))
		{
			strYes = LocaleString.Find("Common.Accept");
		}
		string strNo = i_strNo;
		if(string.IsNullOrEmpty(strNo))
		{
			strNo = LocaleString.Find("Common.Cancel");
		}
		setButtonText(strYes, strNo);
	}
	
	public void ShowLocaleString(string i_stringKey,  int i_price = 0, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null, string i_strYes="", string i_strNo="")
	{
		ShowMessage(LocaleString.Find(i_stringKey), i_price, onYesCallBack, onNoCallBack, i_strYes, i_strNo);
	}
}
