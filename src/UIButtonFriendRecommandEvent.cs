/*
 * One row in the friend recommendation list. UpdateFriendData pushes heroInfo into the row's small
 * hero icon and shifts the name label right while a vote ranking badge is shown. The invite button
 * sends a friend request for user_no and then rebuilds the recommendation list.
 */
using System.Collections;
using UnityEngine;


public class UIButtonFriendRecommandEvent : MonoBehaviour
{
	public long		user_no = 0;
	public GameObject		heroIcon;
	public HeroInfo			heroInfo;
	public UILabel			label_Name;
	public UIVoteRankingIcon	Vote_Reward_Icon;	//투표 등수 표시

	public string	user_nickName = string.Empty;

	private Vector3		prevPos = Vector3.zero;

	private bool		bIsFirstSet = true;
	
	private void OnDestroy ()
	{
		heroIcon = null;
		heroInfo = null;
		Vote_Reward_Icon	=	null;
	}

	public void UpdateFriendData()
	{
		if(heroInfo == null)
			return;

		heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = heroInfo;	


		// The label's first position is saved only once, so repeated updates place it from that
		// spot instead of adding shift on shift.
		if(bIsFirstSet == true)
		{
			prevPos		=	label_Name.transform.localPosition;
			bIsFirstSet = false;

		}


		if(null != Vote_Reward_Icon)
		{
			if(true == Vote_Reward_Icon.SetHeroVoteRanking(user_no))
			{
				// The offset is the badge width, e.g. an IconWith of 30 puts the label 30 units
				// right of prevPos.
				label_Name.transform.localPosition = prevPos + Vector3.right  * Vote_Reward_Icon.IconWith;
			}
			else
			{
				label_Name.transform.localPosition = prevPos;
			}
		}
	}

	public void OnPress_Button_Invite()
	{
		// When TryLock fails, the press is ignored.
		if(!UITouchBlocker.TryLock(0.4f))
			return;

		StartCoroutine(Coroutine_ButtonClick());
	}

	private IEnumerator Coroutine_ButtonClick()
	{
		// When CheckSendFriendRequest fails, the max-recommend message is shown and no request is
		// sent.
		if(!CommunityManager.instance.CheckSendFriendRequest())
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.MaxRecommand"), null);
			yield break;
		}
		
    yield return StartCoroutine(CommunityManager.instance.Coroutine_UpdateAddFriendRequest(user_no));
    
    // Needs an active object named GameFriendsRequest with a UIGrid_FriendRequest, found by name
    // after every request.
    GameObject.Find("GameFriendsRequest").GetComponent<UIGrid_FriendRequest>().RefreshRecommandList();
    
    yield return new WaitForEndOfFrame();
	}
}
