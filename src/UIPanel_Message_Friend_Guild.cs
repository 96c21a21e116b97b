/*
 * Shows a message with two choice buttons, each running its own optional callback before the panel
 * hides. ShowMessage sets the text and callbacks, then relabels the buttons. Both click handlers
 * use a 0.4 s touch lock so quick repeated taps are dropped. OnClick_Button_Close hides the panel
 * without running either callback.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Friend_Guild", "Anchor_Center")]
public class UIPanel_Message_Friend_Guild : MonoBehaviour
{
	//=-------------------------------------------------------------------------
	public delegate void on_Callback();
	public UILabel		Label_messageTxt;
	private on_Callback _onFriendInviteCallBack;
	private on_Callback _onGuildInviteCallBack;

	//=-------------------------------------------------------------------------
	void Awake()
	{
		PanelRoot.Register<UIPanel_Message_Friend_Guild>(this);
		
		// 뒤로가기처리용.
		UndoRoot.StackPanel<UIPanel_Message_Friend_Guild>(this);
	}
	//=-------------------------------------------------------------------------
	void OnClick_FriendVisit()
	{
		// While the lock is held the tap is ignored, and neither the callback nor the hide runs.
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}

		if (null != _onFriendInviteCallBack)
			_onFriendInviteCallBack();

        PanelRoot.Hide(this);
	}

	void OnClick_GuildInvite()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}

		if (null != _onGuildInviteCallBack)
			_onGuildInviteCallBack();

        PanelRoot.Hide(this);
	}

	/// <summary>
	/// Finds each button's Label child by name. If Button_Friend, Button_Guild or its Label child
	/// is missing, that button's text stays as it was.
	/// </summary>
	void setButtonText(string i_strFriend, string i_strGuild)
	{
		Transform childTrans = gameObject.transform.FindChild("Button_Friend");
		if (childTrans)
		{
			Transform labelTrans = childTrans.transform.FindChild("Label");
			if (labelTrans)
			{
				UILabel friendLabel = labelTrans.GetComponent<UILabel>();
				friendLabel.text = i_strFriend;
			}
		}

		childTrans = gameObject.transform.FindChild("Button_Guild");
		if (childTrans)
		{
			Transform labelTrans = childTrans.transform.FindChild("Label");
			if (labelTrans)
			{
				UILabel GuildLabel = labelTrans.GetComponent<UILabel>();
				GuildLabel.text = i_strGuild;
			}
		}
	}
	
	public void ShowMessage(string i_Msg, on_Callback onFriendInviteCallBack = null, on_Callback onGuildInviteCallBack = null, string i_strFriend = "", string i_strGuild = "")
	{
		Label_messageTxt.text = i_Msg;
		gameObject.SetActive(true);

		_onFriendInviteCallBack = onFriendInviteCallBack;
		_onGuildInviteCallBack = onGuildInviteCallBack;

		string strFriend = i_strFriend;
		// Null or empty button text falls back to the localized Common.Quit string, so both
		// buttons always get some text.
		if (string.IsNullOrEmpty(strFriend))
		{
			strFriend = LocaleString.Find("Common.Quit");
		}

		string strGuild = i_strGuild;
		if (string.IsNullOrEmpty(strGuild))
		{
			strGuild = LocaleString.Find("Common.Quit");
		}
		setButtonText(strFriend, strGuild);
	}
	
	public void ShowLocaleString(string i_stringKey, on_Callback onFriendCallBack = null, on_Callback onGuildCallBack = null, string i_strFriend = "", string i_strGuild = "")
	{
		ShowMessage(LocaleString.Find(i_stringKey), onFriendCallBack, onGuildCallBack, i_strFriend, i_strGuild);
	}
	
	private void OnClick_Button_Close()
	{
		PanelRoot.Hide<UIPanel_Message_Friend_Guild>();
	}
}
