using UnityEngine;

/// <summary>
/// Question asked when a player's name is tapped in the chat: visit that player, or send a friend
/// request. The friend button is disabled when the player is already a friend. Either button runs
/// its callback, then closes the box.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_VisitRequest", "Anchor_Center")]
public class UIPanel_Message_VisitRequest : MonoBehaviour
{
	public delegate void on_Callback();

	public UILabel Label_messageTxt;
	public UIButton Button_Visit;
	public UIButton Button_Friend;
	public UILabel Label_Visit;
	public UILabel Label_Friend;

	private on_Callback _onVisitCallBack;
	private on_Callback _onFriendCallBack;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_Message_VisitRequest>(this, null);
		UndoRoot.StackPanel<UIPanel_Message_VisitRequest>(this, false);
	}

	private void OnDestroy()
	{
		Label_messageTxt = null;
		Button_Visit = null;
		Button_Friend = null;
		Label_Visit = null;
		Label_Friend = null;
		_onVisitCallBack = null;
		_onFriendCallBack = null;
	}

	private void OnClick_Visit()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		if (_onVisitCallBack != null) _onVisitCallBack();
		PanelRoot.Hide(this);
	}

	private void OnClick_Friend()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		if (_onFriendCallBack != null) _onFriendCallBack();
		PanelRoot.Hide(this);
	}

	private void OnClick_Close()
	{
		PanelRoot.Hide(this);
	}

	public void ShowMessage(string i_Msg, on_Callback onVisitCallBack, on_Callback onFriendCallBack, long i_userNo, string i_strVisit, string i_strFriend)
	{
		Label_messageTxt.text = i_Msg;
		Label_Visit.text = i_strVisit;
		Label_Friend.text = i_strFriend;

		_onVisitCallBack = onVisitCallBack;
		_onFriendCallBack = onFriendCallBack;

		// A request to someone already on the friend list is pointless.
		Button_Friend.isEnabled = CommunityManager.instance.FindFriendInfo(i_userNo) == null;
	}
}
