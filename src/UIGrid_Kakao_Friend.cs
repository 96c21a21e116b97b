/*
 * Lists the player's Kakao app friends who match a game friend, in a recycled scroll list driven
 * by UIDraggablePanel2. On enable or on ReFreshFriendsList, the help label is updated from
 * UserCountInfo and the old rows are removed. GameFriendInfoList is then rebuilt by looking up
 * each appFriends userid with FindFriendFlatformID and sorted with LoginTimeComparer. The panel is
 * initialised with that count and with UpdateItem as the callback that binds rows to indices. Two
 * public methods push stamina and wake-invite timer updates into every existing row.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class UIGrid_Kakao_Friend :  MonoBehaviour
{
	public GameObject Grid;
    public UILabel HelpDesc;
    /// <summary>
    /// Index order in this list is what UpdateItem maps row indices to; Coroutine_AddFriendsList
    /// clears and refills it.
    /// </summary>
    public List<FriendInfo> GameFriendInfoList = new List<FriendInfo>();


	void OnDestroy()
    {
        Grid = null;
        GameFriendInfoList = null;
        HelpDesc = null;
    }

    void OnEnable()
    {
        StartCoroutine(Coroutine_ReFreshFriendsList());
    }

    public void RefreshLabelInfo()
    {
        HelpDesc.text = string.Format(LocaleString.Find("Lobby.Community.kakao.FriendMsg3"), CommunityManager.instance.UserCountInfo.gift_count, CommunityManager.instance.UserCountInfo.battle_count);
    }

    public void ReFreshFriendsList()
    {
        StartCoroutine(Coroutine_ReFreshFriendsList());
    }

    IEnumerator Coroutine_ReFreshFriendsList()
    {
        RefreshLabelInfo();

        // The delete and add steps run one after the other, because each is awaited with yield.
        yield return StartCoroutine(Coroutine_DeleteAllFriendsList());
        yield return StartCoroutine(Coroutine_AddFriendsList());
    }


    public void UpdateKakaoFirendStamina()
    {
        int nCnt = Grid.transform.childCount;
        if (nCnt <= 0) return;

        // Visits every child row. Each child must carry UIButton_kakao_Friend, because
        // GetComponent is used without a null check.
        for (int i = nCnt - 1; i >= 0; --i)
        {
            Transform obj = Grid.transform.GetChild(i);
            if (obj == null) continue;

            GameObject objTarget = obj.gameObject;
            if (objTarget == null) continue;

            UIButton_kakao_Friend BtnData = objTarget.GetComponent<UIButton_kakao_Friend>();
            BtnData.UpdateStaminaTime();
        }
    }

    public void UpdateKakaoWakeInvite()
    {
        int nCnt = Grid.transform.childCount;
        if (nCnt <= 0) return;

        for (int i = nCnt - 1; i >= 0; --i)
        {
            Transform obj = Grid.transform.GetChild(i);
            if (obj == null) continue;

            GameObject objTarget = obj.gameObject;
            if (objTarget == null) continue;

            UIButton_kakao_Friend BtnData = objTarget.GetComponent<UIButton_kakao_Friend>();
            BtnData.UpdateWakeInviteTime();
        }
    }

    /// <summary>
    /// Called by the scroll panel with a row and a data index. friendInfo is replaced and
    /// UpdateInfo is called only when the row is empty or holds a different ID. For example, a row
    /// already showing ID 42 and asked for an entry with ID 42 is left as it is.
    /// </summary>
    void UpdateItem(UIListItem item, int index)
    {
        if ( item.Target.GetComponent<UIButton_kakao_Friend>().friendInfo == null)
        {
            item.Target.GetComponent<UIButton_kakao_Friend>().friendInfo = GameFriendInfoList[index];
            item.Target.GetComponent<UIButton_kakao_Friend>().UpdateInfo();
        }
        else if ( GameFriendInfoList[index].ID.Equals(item.Target.GetComponent<UIButton_kakao_Friend>().friendInfo.ID) == false)
        {
            item.Target.GetComponent<UIButton_kakao_Friend>().friendInfo = GameFriendInfoList[index];
            item.Target.GetComponent<UIButton_kakao_Friend>().UpdateInfo();
        }
    }

    IEnumerator Coroutine_AddFriendsList()
    {
        UIPanel ScrollPanel = NGUITools.FindInParents<UIPanel>(Grid);
        bool RestoreIsStatic = ScrollPanel.widgetsAreStatic;
        ScrollPanel.widgetsAreStatic = false;

        // App friends with no matching game friend are skipped, so the list can be shorter than
        // appFriends.
        GameFriendInfoList.Clear();
        foreach (KakaoFriends.Friend MyFriend in KakaoFriends.Instance.appFriends)
        {
            FriendInfo flatformFriend = CommunityManager.instance.FindFriendFlatformID(MyFriend.userid);
            if (flatformFriend != null)
            {
                GameFriendInfoList.Add(flatformFriend);
            }
           
        }

        GameFriendInfoList.Sort(new LoginTimeComparer());

        // Waits for Coroutine_Init to finish and then also polls InitComplete once per frame end,
        // so layout happens only after the panel reports it is ready.
        yield return StartCoroutine(ScrollPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(GameFriendInfoList.Count, new UIDraggablePanel2.ChangeIndexDelegate(UpdateItem), new WaitForEndOfFrame()));
        while (!ScrollPanel.GetComponent<UIDraggablePanel2>().InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        // The grid is laid out before the scroll position is reset, and the panel is refreshed
        // after both.
        Grid.GetComponent<UIGrid>().Reposition();
        ScrollPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        ScrollPanel.Refresh();

        ScrollPanel.widgetsAreStatic = RestoreIsStatic;
    }

    IEnumerator Coroutine_DeleteAllFriendsList()
    {
        UIPanel ScrollPanel = NGUITools.FindInParents<UIPanel>(Grid);
        // RemoveAll clears the rows; yield break makes this a coroutine that ends at once, so the
        // caller can await it like the add step.
        ScrollPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }
}
