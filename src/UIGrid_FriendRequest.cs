/*
 * Shows two NGUI scroll grids, one for incoming friend requests waiting for acceptance and one for
 * recommended users, each filled from a CommunityManager collection. Enabling the object rebuilds
 * both lists. Each rebuild destroys every existing child row and then creates one row per current
 * entry. The buttons send a request to a searched name, open the sent-request panel, or reload
 * recommendations. Each button checks its conditions first, and on the first failed check it shows
 * a localized message and stops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGrid_FriendRequest : MonoBehaviour
{
    public GameObject GridAccept;
    public GameObject AcceptPrefab;

    public GameObject GridRecommand;
    public GameObject RecommandPrefab;

    public UILabel Serch_Name;
    public UILabel AcceptCount;


	void OnDestroy()
    {
        GridAccept = null;
        AcceptPrefab = null;
        GridRecommand = null;
        RecommandPrefab = null;

        Serch_Name = null;
        AcceptCount = null;
    }

    void OnEnable()
    {
        RefreshAcceptList();
        RefreshRecommandList();
    }

    public void RefreshAcceptList()
    {
        // The label is formatted with the number of entries in FriendRequestList before the rows
        // are rebuilt, so the count and the rows come from the same dictionary.
        AcceptCount.text = string.Format(LocaleString.Find("Lobby.Community.kakao.wait"), CommunityManager.instance.FriendRequestList.Count);
        DeleteAllAcceptList();
        AddAcceptList();
    }

    public void RefreshRecommandList()
    {
        DeleteAllRecommandList();
        AddRecommandList();
    }

    void AddRecommandList()
    {
        UIPanel ScrollPanel = NGUITools.FindInParents<UIPanel>(GridRecommand);
        // The panel's widgetsAreStatic flag is saved and turned off so NGUI handles the widgets
        // being added and moved, then restored at the end; all four rebuild methods follow this
        // pattern.
        bool RestoreIsStatic = ScrollPanel.widgetsAreStatic;
        ScrollPanel.widgetsAreStatic = false;

        foreach (KeyValuePair<long, FriendInfo> pair in CommunityManager.instance.RecommendFriendInfoList)
        {
            // AddChild parents a copy of the prefab under the grid, giving one row per dictionary
            // entry in the dictionary's enumeration order.
            GameObject obj = NGUITools.AddChild(GridRecommand, RecommandPrefab);

            UILabel name = obj.transform.FindChild("Label_Name").GetComponent<UILabel>();
            name.text = pair.Value.NicName;
            
            // ID, nickname and hero info are assigned before UpdateFriendData runs, so that call
            // builds the row from this entry's data.
            obj.GetComponent<UIButtonFriendRecommandEvent>().user_no = pair.Value.ID;
            obj.GetComponent<UIButtonFriendRecommandEvent>().user_nickName = pair.Value.NicName;
            obj.GetComponent<UIButtonFriendRecommandEvent>().heroInfo = pair.Value.m_HeroInfo;
            obj.GetComponent<UIButtonFriendRecommandEvent>().UpdateFriendData();

            obj.SetActive(true);
        }

        // Runs only after every row exists: the scroll position is reset, the grid lays out its
        // children, and the panel refreshes its widgets.
        ScrollPanel.GetComponent<UIDraggablePanel>().ResetPosition();
        GridRecommand.GetComponent<UIGrid>().Reposition();
        ScrollPanel.Refresh();
        ScrollPanel.widgetsAreStatic = RestoreIsStatic;
    }

    void DeleteAllRecommandList()
    {
        int nCnt = GridRecommand.transform.childCount;
        // An empty grid returns at once, without looking up the panel or touching its static flag.
        if (nCnt <= 0) return;

        UIPanel ScrollPanel = NGUITools.FindInParents<UIPanel>(GridRecommand);
        bool RestoreIsStatic = ScrollPanel.widgetsAreStatic;
        ScrollPanel.widgetsAreStatic = false;

        // Walks from the last child down, because DestroyImmediate removes a child at once and
        // counting backwards keeps the remaining lower indices valid.
        for (int i = nCnt - 1; i >= 0; --i)
        {
            Transform obj = GridRecommand.transform.GetChild(i);
            if (obj == null) continue;


            GameObject objTarget = obj.gameObject;
            if (objTarget == null) continue;

            NGUITools.DestroyImmediate(objTarget);
        }

        // Unparents any child still under the grid, so the Add step starts from an empty grid.
        GridRecommand.transform.DetachChildren();

        ScrollPanel.widgetsAreStatic = RestoreIsStatic;
    }

    void AddAcceptList()
    {
        UIPanel ScrollPanel = NGUITools.FindInParents<UIPanel>(GridAccept);
        bool RestoreIsStatic = ScrollPanel.widgetsAreStatic;
        ScrollPanel.widgetsAreStatic = false;

        // Each WattingFriendInfo value becomes one row; its event component gets the whole object
        // and then renders itself.
        foreach (WattingFriendInfo request in CommunityManager.instance.FriendRequestList.Values)
        {
            GameObject obj = NGUITools.AddChild(GridAccept, AcceptPrefab);

            obj.GetComponent<UIButtonFriendWaitAcceptEvent>().friend = request;
            obj.GetComponent<UIButtonFriendWaitAcceptEvent>().UpdateFriendData();
            obj.SetActive(true);
        }

        ScrollPanel.GetComponent<UIDraggablePanel>().ResetPosition();
        GridAccept.GetComponent<UIGrid>().Reposition();
        ScrollPanel.Refresh();
        ScrollPanel.widgetsAreStatic = RestoreIsStatic;
    }

    void DeleteAllAcceptList()
    {
        int nCnt = GridAccept.transform.childCount;
        if (nCnt <= 0) return;

        UIPanel ScrollPanel = NGUITools.FindInParents<UIPanel>(GridAccept);
        bool RestoreIsStatic = ScrollPanel.widgetsAreStatic;
        ScrollPanel.widgetsAreStatic = false;

        for (int i = nCnt - 1; i >= 0; --i)
        {
            Transform obj = GridAccept.transform.GetChild(i);
            if (obj == null) continue;


            GameObject objTarget = obj.gameObject;
            if (objTarget == null) continue;

            NGUITools.DestroyImmediate(objTarget);
        }

        GridAccept.transform.DetachChildren();

        ScrollPanel.widgetsAreStatic = RestoreIsStatic;
    }

    public void On_Button_Regster()
    {
        // The checks run in order: empty name, the player's own nickname, then the send limit. The
        // first one that fails shows its message, and no search is started.
        if (string.IsNullOrEmpty(Serch_Name.text))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.EmptyString"), null);
            return;
        }

        if (Serch_Name.text == Player_Info.instance.NicName)
        {
            // 자기 자신에A게 요청할 수 없습니다.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.SelfRequest"), null);
            return;
        }

        if ( CommunityManager.instance.CheckSendFriendRequest() == false )
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.MaxRecommand"), null);
            return;
        }

        // The search runs as a coroutine of this component, so it stops if this object is disabled
        // or destroyed.
        StartCoroutine(CommunityManager.instance.Coroutine_UpdateFriendSerch(Serch_Name.text));
    }

    public void On_Button_SendedRequest()
    {
        // When TryLock(0.4f) returns false, the tap is ignored and the panel is not opened.
        if (false == UITouchBlocker.TryLock(0.4f))
            return;

        PanelRoot.Show<UIPanel_FriendSendedRequestList>();
    }

    public void On_Button_Recommand_Refresh()
    {
        // If the refresh interval has not yet passed, only a notice is shown and the list stays
        // unchanged.
        if ( CommunityManager.instance.CheckRecommandUserRefresh() == false)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.NotYetRefreshTime"), null);
            return;
        }

        StartCoroutine(Coroutine_Recommand_Refresh());   
    }

    IEnumerator Coroutine_Recommand_Refresh()
    {
        // Waits for the manager's update to finish before rebuilding, so the new rows reflect the
        // updated RecommendFriendInfoList.
        yield return StartCoroutine(CommunityManager.instance.Coroutine_UpdateRecommandList());

        RefreshRecommandList();
    }
}
