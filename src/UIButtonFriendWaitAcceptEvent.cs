/*
 * One row in the pending friend request list. UpdateFriendData fills in the name and hero icon
 * from friend and shifts the name right of any vote ranking badge. The visit button opens that
 * friend's visit. The reward and delete buttons answer the request with a 1 or 0 flag, then
 * refresh the accept list.
 */
using System.Collections;
using UnityEngine;

public class UIButtonFriendWaitAcceptEvent : MonoBehaviour 
{
	public WattingFriendInfo friend;
	public UILabel label_Name;
	public GameObject heroIcon;

	public UIVoteRankingIcon Vote_Reward_Icon;		//투표 등수 표시

	private Vector3		prevPos = Vector3.zero;

	private bool		bIsFirstSet = true;

	private void OnDestroy()
	{
		friend = null;
		label_Name = null;
		heroIcon = null;
		Vote_Reward_Icon	=	null;
	}

	public void UpdateFriendData()
	{
		if(friend == null) return;

		label_Name.text = friend.NickName;

		heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = friend.m_HeroInfo;


		// As in the recommendation row, the start position is saved on the first update only, and
		// every later placement is measured from it.
		if(bIsFirstSet == true)
		{
			prevPos		=	label_Name.transform.localPosition;
			bIsFirstSet = false;

		}


		if(null != Vote_Reward_Icon)
		{
			if(true == Vote_Reward_Icon.SetHeroVoteRanking(friend.ID))
			{
				label_Name.transform.localPosition = prevPos + Vector3.right  * Vote_Reward_Icon.IconWith;
			}
			else
			{
				label_Name.transform.localPosition = prevPos;
			}
		}

	}

	public void OnPress_Button_Visit()
	{
		if(!UITouchBlocker.TryLock(0.4f))
			return;
		RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Friends_Request;
		VisitFriendManager.instance.OnVisit(friend.ID, false);
	}

	public void OnPress_Button_Reward()
	{
		if(!UITouchBlocker.TryLock(0.4f))
			return;

		// Reward passes 1 and Delete passes 0 as i_bAccept to the same request coroutine.
		StartCoroutine(Coroutine_Delete(1));
	}

	public void OnPress_Button_Delete()
	{
		if(!UITouchBlocker.TryLock(0.4f))
			return;

		StartCoroutine(Coroutine_Delete(0));
	}
  
  private IEnumerator Coroutine_Delete(byte i_bAccept)
  {
    // friend must still be set here, since it is read after the button press; OnDestroy nulls it.
    yield return StartCoroutine(CommunityManager.instance.Coroutine_UpdateDeleteFriendRequest(friend.ID, i_bAccept));
    
    // RefreshAcceptList runs only after the server coroutine has finished, on the
    // GameFriendsRequest object found by name.
    GameObject.Find("GameFriendsRequest").GetComponent<UIGrid_FriendRequest>().RefreshAcceptList();
    
    yield return new WaitForEndOfFrame();
  }
}
