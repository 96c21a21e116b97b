/*
 * Fills the link-invitation event screen from KakaoInvitationEvent.Instance when the object is
 * enabled. It sets the invite URL, the receiver count, the event date range and two reward icons.
 * A notice is shown when the local time is outside the event window. After that it rebuilds a
 * recycled list with one row per KakaoInvitationStates.Instance.states entry. The clipboard
 * handler copies the displayed URL and shows a confirmation notice.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UIGrid_Kakao_LinkInviteList : MonoBehaviour
{
		public GameObject Grid;

		public UILabel Label_Invitation_Url;
		public UILabel Label_Invitation_Count;
		public UILabel Label_Invitation_Date;
		public GameObject Sender_Reward_Icon;
		public GameObject Receiver_Reward_Icon;

		float delaTime = 1.0f;
		float activeTime = 0.5f;

		void OnDestroy ()
		{
		    Grid = null;
		    Label_Invitation_Url = null;
		    Label_Invitation_Count = null;
		    Label_Invitation_Date = null;
		    Sender_Reward_Icon = null;
		    Receiver_Reward_Icon = null;
		}

		void OnEnable ()
		{
		    StartCoroutine (Coroutine_ReFreshFriendsList ());
		}
	
		/// <summary>
		/// Only advances and resets the timer; nothing else is done on either path.
		/// </summary>
		void Update ()
		{
				delaTime += Time.deltaTime;
				if (delaTime < activeTime)
						return;

				delaTime = 0.0f;
		}
		
		IEnumerator Coroutine_ReFreshFriendsList ()
		{
			// Uses local time. Being outside the window only shows a message: the labels, icons
			// and list are still filled afterwards.
			if (DateTime.Now < KakaoInvitationEvent.Instance.eventStartsAt ||
				DateTime.Now > KakaoInvitationEvent.Instance.eventEndsAt) {
		    		PanelRoot.Show<UIPanel_Message_Confirm> ().ShowMessage (LocaleString.Find ("Lobby.Community.kakao.LinkInvate.NotEventDate"), null);
		    }
		    Label_Invitation_Url.text = KakaoInvitationEvent.Instance.invitationUrl;
		    // The two format arguments are totalReveiversCount and maxSenderRewardCount.
		    Label_Invitation_Count.text = string.Format (
		        LocaleString.Find ("Lobby.Community.kakao.LinkInvate.FriendCount"), KakaoInvitationEvent.Instance.totalReveiversCount, KakaoInvitationEvent.Instance.maxSenderRewardCount);
		    // Made of the localized prefix followed by the start and end dates as yyyy-MM-dd,
		    // joined by " ~ ".
		    Label_Invitation_Date.text = LocaleString.Find ("Lobby.Community.kakao.LinkInvate.EventDate") +
		      KakaoInvitationEvent.Instance.eventStartsAt.ToString ("yyyy-MM-dd") + " ~ " +
		      KakaoInvitationEvent.Instance.eventEndsAt.ToString ("yyyy-MM-dd");
		    // Each icon object needs an AttachedItemChacker, which receives the sender or receiver
		    // reward code.
		    Sender_Reward_Icon.GetComponent<AttachedItemChacker> ().ShowReward (KakaoInvitationEvent.Instance.senderRewardCode);
		    Receiver_Reward_Icon.GetComponent<AttachedItemChacker> ().ShowReward (KakaoInvitationEvent.Instance.receiverRewardCode);

				// The list is rebuilt only after all labels are set, and the delete step finishes
				// before the add step begins.
				yield return StartCoroutine (Coroutine_DeleteAllFriendsList ());
				yield return StartCoroutine (Coroutine_AddFriendsList ());

		}

		IEnumerator Coroutine_AddTestFriendList (int i_Count)
		{
		    UIPanel panel = NGUITools.FindInParents<UIPanel> (Grid);
		    bool RestoreIsStatic = panel.widgetsAreStatic;
		    panel.widgetsAreStatic = false;

		    yield return StartCoroutine (panel.GetComponent<UIDraggablePanel2> ().Coroutine_Init (
						i_Count, new UIDraggablePanel2.ChangeIndexDelegate (UpdateItem2), new WaitForEndOfFrame ()));

		    while (!panel.GetComponent<UIDraggablePanel2> ().InitComplete) {
						yield return new WaitForEndOfFrame ();
				}

		    panel.GetComponent<UIDraggablePanel> ().ResetPosition ();
		    Grid.GetComponent<UIGrid> ().Reposition ();

		    panel.Refresh ();
		    panel.widgetsAreStatic = RestoreIsStatic;
		}

		void UpdateItem2 (UIListItem item, int index)
		{
				// The index is ignored, so every row gets the same test content.
				item.Target.GetComponent<UIButton_kakao_LinkInvite> ().UpdateInfoTest ();
		}

		IEnumerator Coroutine_AddFriendsList ()
		{
				UIPanel panel = NGUITools.FindInParents<UIPanel> (Grid);
				bool RestoreIsStatic = panel.widgetsAreStatic;
				panel.widgetsAreStatic = false;

				// One row per entry in states; UpdateItem reads states[index] to bind each row.
				yield return StartCoroutine (panel.GetComponent<UIDraggablePanel2> ().Coroutine_Init (
					KakaoInvitationStates.Instance.states.Count, new UIDraggablePanel2.ChangeIndexDelegate (UpdateItem), new WaitForEndOfFrame ()));

				while (!panel.GetComponent<UIDraggablePanel2> ().InitComplete) {
						yield return new WaitForEndOfFrame ();
				}

				panel.GetComponent<UIDraggablePanel> ().ResetPosition ();
				Grid.GetComponent<UIGrid> ().Reposition ();

				panel.Refresh ();
				panel.widgetsAreStatic = RestoreIsStatic;
		}

		IEnumerator Coroutine_DeleteAllFriendsList ()
		{
				UIPanel ScrollPanel = NGUITools.FindInParents<UIPanel> (Grid);
				ScrollPanel.GetComponent<UIDraggablePanel2> ().RemoveAll ();
				yield break;
		}

		/// <summary>
		/// Same binding rule as the other lists, keyed on registeredUserId: a row is rebound and
		/// redrawn only when it is empty or holds a different user.
		/// </summary>
		void UpdateItem (UIListItem item, int index)
		{
		    if (item.Target.GetComponent<UIButton_kakao_LinkInvite> ().KakaoInvitationUser == null) {
						item.Target.GetComponent<UIButton_kakao_LinkInvite> ().KakaoInvitationUser = KakaoInvitationStates.Instance.states [index];
						item.Target.GetComponent<UIButton_kakao_LinkInvite> ().UpdateInfo ();
				} else if (!KakaoInvitationStates.Instance.states [index].registeredUserId.Equals (item.Target.GetComponent<UIButton_kakao_LinkInvite> ().KakaoInvitationUser.registeredUserId)) {
						item.Target.GetComponent<UIButton_kakao_LinkInvite> ().KakaoInvitationUser = KakaoInvitationStates.Instance.states [index];
						item.Target.GetComponent<UIButton_kakao_LinkInvite> ().UpdateInfo ();
				}
		}

		void On_Button_ClipBorad ()
		{
				// Copies the label's text, so whatever URL is currently displayed is what reaches
				// the clipboard.
				ClipboardHelper.Text = Label_Invitation_Url.text;
				PanelRoot.Show<UIPanel_Message_Notice> ().ShowMessage (LocaleString.Find ("Lobby.Community.kakao.LinkInvate.ClipBoradCopySuccess"), null, true);
		}
}
