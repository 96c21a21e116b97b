/*
 * Shows a dialog for sending a boast link message to the friend stored in
 * StartLevel_Info.arenaFriendNo, in rank or friend-match wording. Open finds that friend in the
 * community list and in the platform app-friend list, and hides the panel if either is missing.
 * The send button asks for confirmation through a Yes/No panel, then OnClickYes sends the message
 * and closes the panel. Send errors are mapped by status to localized notices.
 */
using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Community/Panel_boast", "Anchor_Center")]
public class UIPanel_boast : MonoBehaviour {
	public GameObject sprite_User_Image;
	private FriendInfo targetFriend = null;
	private KakaoFriends.Friend kakaoFriend = null;

	public UILabel label_Message;
	public UILabel label_Message1;
	public UILabel label_Title;

	public enum E_MessageType
	{
		Rank,
		FriendMatch
	}
	
	/// <summary>
	/// Set in Open; selects the title text, the second message line and which link message is sent.
	/// </summary>
	E_MessageType currentType = E_MessageType.Rank;

	void Awake()
    {
		// Registers with PanelRoot and pushes OnButton_Exit on the undo stack, so a back action
		// closes the panel.
		PanelRoot.Register<UIPanel_boast>(this);
		UndoRoot.StackCommand(this, OnButton_Exit);
    }

    void OnDestroy()
    {
		sprite_User_Image = null;
		targetFriend = null;
		label_Message = null;
		label_Message1 = null;
		label_Title = null;
    }

	public void Open(E_MessageType i_eType)
	{
		targetFriend = CommunityManager.instance.FindFriendInfo(StartLevel_Info.arenaFriendNo);
		if( targetFriend == null)
		{
			PanelRoot.Hide(this);
			return;
		}

		currentType = i_eType;

		// Matches the community friend's platform user ID against the app friends, and the first
		// match is used.
		foreach(KakaoFriends.Friend friend in KakaoFriends.Instance.appFriends)
		{
			if( friend.userid == targetFriend.Platform_User_ID)
			{
				kakaoFriend = friend;
				break;
			}
		}

		if( kakaoFriend == null)
		{
			PanelRoot.Hide(this);
			return;
		}

		if( E_MessageType.Rank == currentType)
		{
			// Only rank boasts record the recipient's user ID here.
			BoastKakaoMessage.RankKakaoID = kakaoFriend.userid;
		}

		label_Message.text = string.Format(LocaleString.Find("Lobby.Community.kakao.sendBoast"), kakaoFriend.nickname);

		// The first message line is shared, and the title and second line depend on the type.
		if( currentType == E_MessageType.FriendMatch)
		{
			label_Title.text = LocaleString.Find("Lobby.Community.kakao.sendBoastTitle");
			label_Message1.text = string.Format(LocaleString.Find("Lobby.Community.kakao.sendBoastMsg1"), kakaoFriend.nickname);
		}
		else
		{
			label_Title.text = LocaleString.Find("Lobby.Community.kakao.sendBoastRankTitle");
			label_Message1.text = string.Format(LocaleString.Find("Lobby.Community.kakao.sendBoastRankMsg1"), kakaoFriend.nickname);
		}

		sprite_User_Image.GetComponent<ImageDownLoader>().URL = kakaoFriend.profileImageUrl;
	}

	void OnButton_Exit()
	{
		PanelRoot.Hide(this);
	}

	/// <summary>
	/// Does nothing until Open has found both friend records. A block on either side shows a notice
	/// whose OK only closes the panel; otherwise the send confirmation is shown.
	/// </summary>
	void OnButton_SendBoast()
	{
		if( targetFriend == null || kakaoFriend == null) return;

		if( targetFriend.MessageBlocked || kakaoFriend.messageBlocked)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
				string.Format(LocaleString.Find("Lobby.Community.kakao.sendBoastMsgRejection"), kakaoFriend.nickname), 
				OnClickRejecctionYes, 
				null,
				LocaleString.Find("Common.OK"),
				LocaleString.Find("Common.Cancel"));
		}
		else
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
				string.Format(LocaleString.Find("Lobby.Community.kakao.sendBoastMsg"), kakaoFriend.nickname), 
				OnClickYes, 
				null,
				LocaleString.Find("Common.OK"),
				LocaleString.Find("Common.Cancel"));
		}
	}

	void OnClickRejecctionYes()
	{
		PanelRoot.Hide(this);
	}

    void OnClickYes()
    {
		// Nothing is sent if either side blocks messages, but the panel closes in every case.
		if( targetFriend == null || kakaoFriend == null) return;

		if( kakaoFriend.messageBlocked == false && targetFriend.MessageBlocked == false)
		{
			Dictionary<string, string> args = new Dictionary<string, string>();
			args.Add("sender_nick",KakaoLocalUser.Instance.nickName);

			if( currentType == E_MessageType.Rank)
			{
				// The first argument selects the link message and differs per message type; args
				// carries the local user's nickname under sender_nick.
				KakaoNativeExtension.Instance.SendLinkMessage("1776", kakaoFriend.userid, null, null, args,
														  onSendGameMessageComplete, onSendGameMessageError);
			}
			else if( currentType == E_MessageType.FriendMatch)
			{
				KakaoNativeExtension.Instance.SendLinkMessage("2322", kakaoFriend.userid, null, null, args,
				                                              onSendGameMessageComplete, onSendGameMessageError);
			}
		}
		PanelRoot.Hide(this);
    }

	void onSendGameMessageComplete()
	{
	}

	void onSendGameMessageError(string status, string message)
	{
		// The listed statuses show a matching localized notice and still fall through to the error
		// log. Only -500 returns without logging, and any other status is just logged.
		switch (status) {
			case "-16":
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Community.kakao.MsgRejectionUser", null);
				break;
				
			case "-17":
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Community.kakao.rejectionUser", null);
				break;
				
			case "-31":
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Community.kakao.Invate1", null);
				break;
				
			case "-32":
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Community.kakao.1dayMaxInvate", null);
				break;
				
			case "-10":
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Community.kakao.UserNotFound", null);
				break;
				
			case "-500":	// 메시지 수신 차단된 사용자.
				return;
		}

		Debug.LogError(string.Format("kakao message error status =[{0}]  message = [{1}]", status, message));
	}
}
