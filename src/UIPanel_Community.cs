/*
 * Community panel with five tab checkboxes, each showing one content object and hiding the other
 * four. The console value "Community.KakaoLinkInvate.Open" picks the layout: with 0 the
 * link-invite tab is hidden and the game-friend tabs move over to close the gap, and with 1 the
 * invitation event is requested once per CommunityManager lifetime. Update polls
 * CommunityManager's friend request list about every 0.5 seconds to show the request badge and
 * count. OnFinish selects a default tab after the show animation, and the send-all button asks for
 * confirmation before starting the manager's send coroutine.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Community/Panel_Community", "Anchor_Center")]
public class UIPanel_Community : MonoBehaviour
{
    public UICheckbox Button_kakaoFriends;
    public UICheckbox Button_kakaoFriendsInvite;
    public UICheckbox Button_GameFriends;
    public UICheckbox Button_GameFriendsRequest;
    public UICheckbox Button_kakaoFriendsLinkInvite;

    public GameObject KakaoFriends;
    public GameObject KakaoFriendsInvite;
    public GameObject GameFriends;
    public GameObject GameFriendsRequest;
    public GameObject KakaoFriendsLinkInvite;

    // 게임에서 새로운 친구 요청이 왔을때 표기되는 이미지
    public GameObject Request_Icon;
    // 친구 요청 명수
    public UILabel Label_Requst_Count;


    public GameObject Scroll_GameFriend;
    public GameObject Scroll_Invate;

    public GameObject CheckBoxDeco;

    /// <summary>
    /// Original world positions of the five tabs, captured once so that repeated OnEnable calls
    /// place tabs relative to their first positions and not to already shifted ones.
    /// </summary>
    Vector3[] CheckBoxPos = new Vector3[5];
    bool checkBoxPosRead = false;

    /// <summary>
    /// Starts above activeTime, so the first Update refreshes the badge at once.
    /// </summary>
    float delaTime = 1f;
    float activeTime = 0.5f;

    void Awake()
    {
        PanelRoot.Register(this);

        // Registers OnClick_Button_Close with UndoRoot for this panel.
        UndoRoot.StackCommand(this, OnClick_Button_Close);

        GetComponent<UIShowHidePanelAlphaScale>().onShowFinished = OnFinish;
    }

    private void OnDestroy()
    {
        // 레퍼런스를 날립니다.
        Button_kakaoFriends = null;
        Button_kakaoFriendsInvite = null;
        Button_GameFriends = null;
        Button_GameFriendsRequest = null;
        Button_kakaoFriendsLinkInvite = null;

        KakaoFriends = null;
        KakaoFriendsInvite = null;
        GameFriends = null;
        GameFriendsRequest = null;
        KakaoFriendsLinkInvite = null;
        Request_Icon = null;

        Label_Requst_Count = null;
        Scroll_GameFriend = null;
        Scroll_Invate = null;

        CheckBoxPos = null;
        CheckBoxDeco = null;
    }

    private void OnEnable()
    {
        #region
        // 맨위 체크 3개 위치 잡기
        if(ConsoleValue.Find("Community.KakaoLinkInvate.Open") == 0)
        {
            // Positions are read only on the first enable; later enables reuse the stored values.
            if (!checkBoxPosRead)
            {
                CheckBoxPos[0] = Button_kakaoFriends.transform.position;
                CheckBoxPos[1] = Button_kakaoFriendsInvite.transform.position;
                CheckBoxPos[2] = Button_kakaoFriendsLinkInvite.transform.position;
                CheckBoxPos[3] = Button_GameFriends.transform.position;
                CheckBoxPos[4] = Button_GameFriendsRequest.transform.position;
                checkBoxPosRead = true;
            }

            // GameFriends moves into the link-invite slot (index 2) and GameFriendsRequest into
            // the GameFriends slot (index 3), closing the gap left by the hidden tab.
            Button_GameFriends.transform.position = CheckBoxPos[2];
            Button_GameFriendsRequest.transform.position = CheckBoxPos[3];
            Button_kakaoFriendsLinkInvite.gameObject.SetActive(false);
            CheckBoxDeco.SetActive(false);
        }
        #endregion

        #region 링크초대
        if (ConsoleValue.Find("Community.KakaoLinkInvate.Open") == 1)
        {
            // The manager's flag is set only on success, so after one completed read later enables
            // skip the request, while an error leaves it free to retry on the next enable.
            if(CommunityManager.instance.LinkInviteReadComplete == false)
            {
                KakaoInvitationTrackingExtension.Instance.invitationEvent(OnInvitationComplete, OnInvitationError);
            }
        }
        #endregion
    }

    private void OnInvitationComplete()
    {
        // Marks the read as done before the follow-up request for invitation states.
        CommunityManager.instance.LinkInviteReadComplete = true;
        KakaoInvitationTrackingExtension.Instance.invitationStates(OnInvitationStatesComplete, OnInvitationStateError);
    }
    private void OnInvitationError(string status, string message)
    {
        Debug.Log("OnInvitationError    " + status + "     " + message);
    }

    private void OnInvitationStatesComplete()
    {

    }
    private void OnInvitationStateError(string status, string message)
    {
        Debug.Log("OnInvitationStateError    " + status + "     " + message);
    }

    void Update()
    {
        delaTime += Time.deltaTime;
        // Limits the badge refresh to about once every 0.5 seconds.
        if (delaTime < activeTime)
        {
            return;
        }
        delaTime = 0f;

        // 명수가 하나라도 있으면 친구 요청이 왔다는 그림이 출력
        if (null != Request_Icon)
        {
            // Any pending request shows the icon and the count; SetActive is called only when the
            // state actually changes.
            if (0 < CommunityManager.instance.FriendRequestList.Count)
            {
                if (false == Request_Icon.activeSelf)
                {
                    Request_Icon.SetActive(true);
                }

                if (null != Label_Requst_Count)
                {
                    Label_Requst_Count.text = CommunityManager.instance.FriendRequestList.Count.ToString();
                }
            }
            // 없으면 안보임
            else
            {
                if (true == Request_Icon.activeSelf)
                {
                    Request_Icon.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Each tab handler ignores the uncheck event. Scroll_GameFriend is shown for the friends and
    /// game-friends tabs, Scroll_Invate for the invite tab, and neither for the request and
    /// link-invite tabs.
    /// </summary>
    void OnClick_Button_kakaoFriends(bool isActive)
    {
        if (!isActive)
            return;

        KakaoFriendsInvite.SetActive(false);
        GameFriends.SetActive(false);
        GameFriendsRequest.SetActive(false);
        KakaoFriendsLinkInvite.SetActive(false);
        KakaoFriends.SetActive(true);

        Scroll_GameFriend.SetActive(true);
        Scroll_Invate.SetActive(false);
    }

    void OnClick_Button_kakaoFriendsInvite(bool isActive)
    {
        if (!isActive)
            return;

        KakaoFriends.SetActive(false);
        GameFriends.SetActive(false);
        GameFriendsRequest.SetActive(false);
        KakaoFriendsLinkInvite.SetActive(false);
        KakaoFriendsInvite.SetActive(true);

        Scroll_GameFriend.SetActive(false);
        Scroll_Invate.SetActive(true);
    }

    void OnClick_Button_GameFriends(bool isActive)
    {
        if (!isActive)
            return;

        KakaoFriends.SetActive(false);
        GameFriendsRequest.SetActive(false);
        KakaoFriendsInvite.SetActive(false);
        KakaoFriendsLinkInvite.SetActive(false);
        GameFriends.SetActive(true);

        Scroll_GameFriend.SetActive(true);
        Scroll_Invate.SetActive(false);
    }

    void OnClick_Button_GameFriendsRequest(bool isActive)
    {
        if (!isActive)
            return;

        KakaoFriends.SetActive(false);
        KakaoFriendsInvite.SetActive(false);
        GameFriends.SetActive(false);
        KakaoFriendsLinkInvite.SetActive(false);
        GameFriendsRequest.SetActive(true);

        Scroll_GameFriend.SetActive(false);
        Scroll_Invate.SetActive(false);
    }
    void OnClick_Button_kakaoFriendsLinkInvite(bool isActive)
    {
        if (!isActive)
            return;

        KakaoFriends.SetActive(false);
        KakaoFriendsInvite.SetActive(false);
        GameFriends.SetActive(false);
        GameFriendsRequest.SetActive(false);
        KakaoFriendsLinkInvite.SetActive(true);

        Scroll_GameFriend.SetActive(false);
        Scroll_Invate.SetActive(false);
    }

    void OnClick_Button_Close()
    {
        PanelRoot.Hide<UIPanel_Community>();
    }

    void OnFinish()
    {
        // If a game-friend tab is already checked, the current selection is kept.
        if (Button_GameFriends.isChecked || Button_GameFriendsRequest.isChecked)
            return;

        // Checking the friends box from code hands off to its tab state; if it is already checked,
        // the content objects are switched directly.
        if (!Button_kakaoFriends.isChecked)
        {
            Button_kakaoFriends.isChecked = true;
        }
        else
        {
            GameFriends.SetActive(false);
            GameFriendsRequest.SetActive(false);
            KakaoFriendsInvite.SetActive(false);
            KakaoFriendsLinkInvite.SetActive(false);
            KakaoFriends.SetActive(true);
        }
    }

    void OnClick_Button_SendAll()
    {
        // When UITouchBlocker.TryLock(0.4f) returns false, the click is dropped; a cancel press
        // passes no callback.
        if (!UITouchBlocker.TryLock(0.4f))
        {
            return;
        }

        // 생명 보내기 괜찮으신지?
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Community.sendAllOk"), OnSendAllOk, null, LocaleString.Find("Common.Accept"), LocaleString.Find("Common.Cancel"));
    }


    void OnSendAllOk()
    {
        // 카카오에 친구한테 생명을 보내는 코루틴 시작
        StartCoroutine(CommunityManager.instance.Coroutine_SendAllStamana());
    }
}
