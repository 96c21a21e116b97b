/*
 * Rebuilds the game-friend list each time the object is enabled or ReFreshFriendsList is called.
 * It refreshes the count and help labels and clears the draggable panel. It then gathers
 * CommunityManager's friends except those whose Flatform_Logined is Kakao, sorts them with
 * LoginTimeComparer and passes the count to UIDraggablePanel2, which calls UpdateItem to bind a
 * list entry to each row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGrid_FriendList : MonoBehaviour
{


    public GameObject Grid;
    /// <summary>
    /// Rebuilt on every refresh; UpdateItem indexes into it, so it must match the count given to
    /// the panel.
    /// </summary>
    public List<FriendInfo> GameFriendInfoList = new List<FriendInfo>();

    public UILabel FriendsCount;
    public UILabel HelpDesc;
    public UILabel HelpDesc1;

    void OnDestroy()
    {
        Grid = null;
        FriendsCount = null;
        HelpDesc = null;
        HelpDesc1 = null;
        GameFriendInfoList = null;
    }

    void OnEnable()
    {
        StartCoroutine(Coroutine_ReFreshFriendsList());
    }

    public void ReFreshFriendsList()
    {
        StartCoroutine(Coroutine_ReFreshFriendsList());
    }

    public void RefreshLabelInfo()
    {
        FriendsCount.text = string.Format(LocaleString.Find("Lobby.Community.kakao.friend"), CommunityManager.instance.FriendCount);
        HelpDesc.text = string.Format(LocaleString.Find("Lobby.Community.kakao.FriendMsg2"), CommunityManager.instance.UserCountInfo.delete_count_today);
        HelpDesc1.text = string.Format(LocaleString.Find("Lobby.Community.kakao.FriendMsg3"), CommunityManager.instance.UserCountInfo.gift_count, CommunityManager.instance.UserCountInfo.battle_count);
    }

    IEnumerator Coroutine_ReFreshFriendsList()
    {
        // Labels first, then removal, then the rebuild, each awaited in turn, so the add never
        // overlaps the removal.
        RefreshLabelInfo();
        yield return StartCoroutine(Coroutine_DeleteAllFriendsList());
        yield return StartCoroutine(Coroutine_AddFriendsList());
    }

    void UpdateItem(UIListItem item, int index)
    {
        // Rebinds and redraws a row only when it has no friend yet or holds a friend with a
        // different ID, so an unchanged row skips UpdateInfo.
        if (item.Target.GetComponent<UIButtonGameFriendEvent>().friendInfo == null)
        {
            item.Target.GetComponent<UIButtonGameFriendEvent>().friendInfo = GameFriendInfoList[index];
            item.Target.GetComponent<UIButtonGameFriendEvent>().UpdateInfo();
        }
        else
        {
            if (!GameFriendInfoList[index].ID.Equals(item.Target.GetComponent<UIButtonGameFriendEvent>().friendInfo.ID))
            {
                item.Target.GetComponent<UIButtonGameFriendEvent>().friendInfo = GameFriendInfoList[index];
                item.Target.GetComponent<UIButtonGameFriendEvent>().UpdateInfo();
            }
        }
    }

    IEnumerator Coroutine_AddFriendsList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        // widgetsAreStatic is turned off during the rebuild and restored at the end, so the
        // panel's own setting is kept.
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;


        GameFriendInfoList.Clear();

        foreach (KeyValuePair<long, FriendInfo> friend in CommunityManager.instance.FriendInfoList)
        {
            //카카오 플랫폼 친구는 뺀다
            if (friend.Value.Flatform_Logined == FriendInfo.E_FlatformType.Kakao)
                continue;

            GameFriendInfoList.Add(friend.Value);
        }

        GameFriendInfoList.Sort(new LoginTimeComparer());

        // Waits for the init coroutine, then polls InitComplete at the end of each frame before
        // repositioning the grid and resetting the scroll position.
        yield return StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(GameFriendInfoList.Count, UpdateItem, new WaitForEndOfFrame()));

        while (panel.GetComponent<UIDraggablePanel2>().InitComplete == false)
        {
            yield return new WaitForEndOfFrame();
        }

        Grid.GetComponent<UIGrid>().Reposition();
        panel.GetComponent<UIDraggablePanel2>().ResetPosition();
        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllFriendsList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);

        panel.GetComponent<UIDraggablePanel2>().RemoveAll();

        yield break;
    }
}
