/*
 * Shows the Kakao friend invite list, with one recycled row per entry in
 * KakaoFriends.Instance.friends. Enabling the object clears the list and initialises
 * UIDraggablePanel2 again with that count. Update rewrites the invite-count label at most once per
 * activeTime interval. ShowRewardPopUp asks MailManager for an invite reward when the
 * claimed-reward count and the current invite count match one of the fixed steps.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UIGrid_Kakao_InviteList : MonoBehaviour
{
    public GameObject Grid;
    public UILabel FriendsCount;

    public GameObject[] Button_GetReward;

    /// <summary>
    /// Starts above activeTime (1.0 against 0.5), so the first Update writes the label at once;
    /// after that it is reset to 0 and the label is written about every 0.5 seconds.
    /// </summary>
    float delaTime = 1.0f;
    float activeTime = 0.5f;
    

	void OnDestroy()
    {
        Grid = null;
        FriendsCount = null;
        Button_GetReward = null;
	}

    void OnEnable()
    {
        StartCoroutine(Coroutine_ReFreshFriendsList());
    }

    void Update()
    {
        delaTime += Time.deltaTime;
        if (delaTime < activeTime) return;

        delaTime = 0.0f;


        // The two format arguments are the total invite count and today's invite count.
        FriendsCount.text = string.Format(LocaleString.Find("Lobby.Community.kakao.Invate6"), CommunityManager.instance.UserCountInfo.invite_count, CommunityManager.instance.UserCountInfo.invite_count_today);
    }

    public void ShowRewardPopUp()
    {
        // Rewards move in the steps 0→5, 5→10, 10→20, 20→30 and 30→40. A reward is requested only
        // when InviteRewardCount equals the previous step and invite_count exactly equals the next
        // one. For example, reward count 5 with invite_count 10 calls GetFriendInviteReward(10),
        // while invite_count 11 does nothing; any pair not listed does nothing.
        int nRewardCnt = CommunityManager.instance.InviteRewardCount;
        int nCurCnt = CommunityManager.instance.UserCountInfo.invite_count;

        if (nRewardCnt == 0 && nCurCnt == 5)
        {
            GetFriendInviteReward(5);
        }
        else if (nRewardCnt == 5 && nCurCnt == 10)
        {
            GetFriendInviteReward(10);
        }
        else if (nRewardCnt == 10 && nCurCnt == 20)
        {
            GetFriendInviteReward(20);
        }
        else if (nRewardCnt == 20 && nCurCnt == 30)
        {
            GetFriendInviteReward(30);
        }
        else if (nRewardCnt == 30 && nCurCnt == 40)
        {
            GetFriendInviteReward(40);
        }
    }

    void GetFriendInviteReward(int nInviteCount)
    {
        // The reward request runs as a coroutine of this component.
        StartCoroutine(MailManager.instance.Coroutine_FRIEND_INVITE_REWARD(nInviteCount));
    }

    IEnumerator Coroutine_ReFreshFriendsList()
    {
        yield return StartCoroutine(Coroutine_DeleteAllFriendsList());
        yield return StartCoroutine(Coroutine_AddFriendsList());
    }

    /// <summary>
    /// Builds the list with a given row count, and rows are filled by UpdateItem2 from their index
    /// alone instead of from friend data.
    /// </summary>
    IEnumerator Coroutine_AddTestFriendList(int i_Count)
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        bool RestoreIsStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        yield return StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(i_Count, new UIDraggablePanel2.ChangeIndexDelegate(UpdateItem2), new WaitForEndOfFrame()));

        while (!panel.GetComponent<UIDraggablePanel2>().InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        // ResetPosition goes through a component found as UIDraggablePanel on the panel object,
        // while the list setup uses UIDraggablePanel2.
        panel.GetComponent<UIDraggablePanel>().ResetPosition();
        Grid.GetComponent<UIGrid>().Reposition();

        panel.Refresh();
        panel.widgetsAreStatic = RestoreIsStatic;
    }

    void UpdateItem2(UIListItem item, int index)
    {
        item.Target.GetComponent<UIButton_Kakao_Invite>().UpdateInfoTest(index);
    }

    /// <summary>
    /// friendInfo is rebound and redrawn only when the row is empty or its stored userid differs
    /// from the friend at this index, so rows already showing the right friend are not redrawn.
    /// </summary>
    void UpdateItem(UIListItem item, int index)
    {
        if (item.Target.GetComponent<UIButton_Kakao_Invite>().kakaoFriend == null)
        {
            item.Target.GetComponent<UIButton_Kakao_Invite>().kakaoFriend = KakaoFriends.Instance.friends[index];
            item.Target.GetComponent<UIButton_Kakao_Invite>().UpdateInfo();
        }
        else if ( KakaoFriends.Instance.friends[index].userid.Equals(item.Target.GetComponent<UIButton_Kakao_Invite>().kakaoFriend.userid) == false)
        {
            item.Target.GetComponent<UIButton_Kakao_Invite>().kakaoFriend = KakaoFriends.Instance.friends[index];
            item.Target.GetComponent<UIButton_Kakao_Invite>().UpdateInfo();
        }
    }

    IEnumerator Coroutine_AddFriendsList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        bool RestoreIsStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        // The row count is friends.Count, and UpdateItem reads friends[index] directly, so indices
        // passed to it are expected to fall within that list.
        yield return StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(KakaoFriends.Instance.friends.Count, new UIDraggablePanel2.ChangeIndexDelegate(UpdateItem), new WaitForEndOfFrame()));

        while (!panel.GetComponent<UIDraggablePanel2>().InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        panel.GetComponent<UIDraggablePanel>().ResetPosition();
        Grid.GetComponent<UIGrid>().Reposition();

        panel.Refresh();
        panel.widgetsAreStatic = RestoreIsStatic;
    }

    IEnumerator Coroutine_DeleteAllFriendsList()
    {
        UIPanel ScrollPanel = NGUITools.FindInParents<UIPanel>(Grid);
        ScrollPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }
}
