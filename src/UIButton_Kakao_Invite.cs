using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Scroll-list row for a messenger contact who can be invited to the game.
/// </summary>
public class UIButton_Kakao_Invite : cUIScrollListBase
{
	public KakaoFriends.Friend kakaoFriend;
	public UILabel		label_Name;
	public GameObject sprite_User_Image;
	public UIButton		button_Invite;

	public override void OnDestroy()
	{
		base.OnDestroy();

		kakaoFriend = null;
		label_Name = null;
		sprite_User_Image = null;
		button_Invite = null;
	}

	public void UpdateInfo()
	{

		if (kakaoFriend == null)
		{
			return;
		}

		// Skips the refresh while the invite tab is hidden.
		if (!PanelRoot.Get<UIPanel_Community>().KakaoFriendsInvite.gameObject.activeSelf)
			return;

		sprite_User_Image.GetComponent<ImageDownLoader>().URL = kakaoFriend.profileImageUrl;

		invite_game_info invite = CommunityManager.instance.FindInviteID(kakaoFriend.hashedTalkUserId);

		// A recorded invite for this hashed user id disables the button, so a contact cannot be
		// invited twice. The checks set isEnabled only when it changes.
		if (invite != null)
		{
			if (button_Invite.isEnabled)
				button_Invite.isEnabled = false;
		}
		else
		{
			if (!button_Invite.isEnabled)
				button_Invite.isEnabled = true;
		}

		label_Name.text = kakaoFriend.nickname;
	}

	public void UpdateInfoTest(int index)
	{
		label_Name.text = index.ToString();
		sprite_User_Image.GetComponent<ImageDownLoader>().URL =
			"http://images.example/sample_profile.png";
		button_Invite.isEnabled = false;
	}

	/// <summary>
	/// Checks run in order: the touch lock, then device support, then whether the contact blocks
	/// messages. Only an unblocked contact on a supported device gets the confirm dialog.
	/// </summary>
	void OnButton_SendKakaoMessage()
	{
		if (UITouchBlocker.TryLock( 0.4f) == false)
			return;

		if (kakaoFriend.supportedDevice == false)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.Community.kakao.NotSupportedDevice" );
			return;
		}

		if (kakaoFriend.messageBlocked == false)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
				string.Format( LocaleString.Find("Lobby.Community.kakao.InvateFriend") , kakaoFriend.nickname ),
				OnClickYes, null,
				LocaleString.Find("Common.OK"),
				LocaleString.Find("Common.Cancel"));
		}
		else
		{
			// 메세지 거부한 대상입니다.
			// 메세지 함을 체크해 주세요.
			PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString( "Lobby.Community.kakao.MsgRejectionUser" , null, true );
		}
	}

	void OnClickYes()
	{
		// 메세지를 게임초대하기위한 
		Dictionary<string, string> executeParams = new Dictionary<string, string>();
		
		// The sender's nickname travels with the link message as an execute parameter.
		executeParams.Add( "sender_nick" , KakaoLocalUser.Instance.nickName );

		KakaoNativeExtension.Instance.SendLinkMessage(
				"1752", kakaoFriend.userid , null , 
				KakaoInvitationEvent.Instance.invitationUrl ,  
				executeParams ,
				onSendInviteGameMessageComplete , 
				onSendInviteGameMessageError );
	}

	void onSendInviteGameMessageComplete()
	{
		StartCoroutine(Coroutine_InvateCU());
	}

	/// <summary>
	/// The button is disabled before the server call, so a second tap cannot send another invite
	/// while the request is pending.
	/// </summary>
	IEnumerator Coroutine_InvateCU()
	{
		button_Invite.isEnabled = false;
		yield return StartCoroutine(CommunityManager.instance.Coroutine_Invate_CU(kakaoFriend));
		PanelRoot.Get<UIPanel_Community>().KakaoFriendsInvite.GetComponent<UIGrid_Kakao_InviteList>().ShowRewardPopUp();
	}

	void onSendInviteGameMessageError(string status, string message)
	{
		// Status arrives as a string, so the cases match text codes. Unknown codes only go to the
		// log and show the user nothing.
		switch (status)
		{
				// 메세지 거부한 대상일 경우 (수신자 설정에서 메시지 수신 거부한 상태 또는 Talk 메시지 차단한 상태)
			case "-16":
			{
				// 메세지 거부한 대상입니다.
				// 메세지 함을 체크해 주세요.
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.Community.kakao.MsgRejectionUser" );
			}
				break;
			// 대화방 또는 메시지 차단한 대상에게 메시지보낸 경우
			case "-17":
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.Community.kakao.rejectionUser" );
			}
				break;
			// 하루 초대 가능 횟수 초과 (20회) , 준회원일 경우(초대 못함)
			case "-31":
			{
				// 오늘은 초대 횟수를 모두 소진하였습니다.
				// 내일 다시 초대해 주세요.
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.Community.kakao.Invate1" );
			}
				break;
			// 전체 대상 10명 이상에게 메시지 보낼 경우
			case "-32":
			{
				// 한번에는 최대 9명까지 카카오톡 초대가 가능합니다. 다른 방법으로 친구들을 초대해보세요.
				PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(
					LocaleString.Find("Lobby.Community.kakao.LinkInvate.MaxInvate"),
					OnCopyClipBoard, null,
					LocaleString.Find("Common.CopyClipBoard"),
					LocaleString.Find("Common.Cancel"));
			}
				break;
			// 대상 오류 ( 메시지 받기/카카오톡 차단 한 경우 로컬(local_user_id)  )
			case "-10":
			{
				// 사용자를 찾을 수 없습니다.
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.Community.kakao.UserNotFound" );
			}
			break;
			// 500-Internal 오류
			case "-500":
				{
					// The raw service message is appended to the localized text and shown as-is.
					string sErroeString = LocaleString.Find("Lobby.Community.kakao.UnknownError") + "onSendInviteGameMessageError = " + message;
					// 알 수 없는 오류입니다.
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString(sErroeString);
				}
				break;
			default:
				{
					UnityEngine.Debug.LogError(string.Format(
						"onSendInviteGameMessageError status : {0} message : {1}" , status , message));
				}
				break;
		}
	}

	/// <summary>
	/// Offered for the "-32" recipient-limit error, so the player can share the invitation link by
	/// other means.
	/// </summary>
	void OnCopyClipBoard()
	{
		ClipboardHelper.Text = KakaoInvitationEvent.Instance.invitationUrl;
	}
}
