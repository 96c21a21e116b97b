/*
 * Waiting-room panel for networked boss raids. Awake registers the panel with PanelRoot and sets
 * it as the event callback of NetBossRaidGameMode, and OnDestroy clears that callback.
 * initialization fills in the room number, raid title and stamina cost, sets up the buttons for
 * master or guest, starts friend invitations for automatically made rooms and clears the
 * three-line chat. Network events arrive in OnEvent, which refreshes the party slots, starts the
 * room on Match_BattleStart, or goes back to the net-play and ranking panels on a kick of the
 * local player, an error or room destruction. Once the master launches the raid, RaidStart blocks
 * searching, closing and inviting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/NetPlay/Panel_NetPlayWaitRoom", "Anchor_Center")]
public class UIPanel_NetPlayWaitRoom : MonoBehaviour , INetGameModeCallBack
{
    public UILabel Label_Title;
    public GameObject BossRaid_Prefab;
    public GameObject PartySlotChief;
    public GameObject PartySlotFirst;
    public GameObject PartySlotSecond;
    public GameObject PartySlotThird;

    public GameObject PartSlotChiefEntpy;
    public GameObject PartSlotFirstEntpy;
    public GameObject PartSlotSecondEntpy;
    public GameObject PartSlotThirdEntpy;

    /// <summary>
    /// Party slot instances, made on first use in UpdataUserinfo from BossRaidPartSlot_Prefab under
    /// the matching PartySlot parent and reused afterwards.
    /// </summary>
    GameObject chief;
    GameObject first;
    GameObject second;
    GameObject third;
 
    public UILabel label_RoomKey;

    /// <summary>
    /// Scratch field shared by UpdataUserinfo and UpdateMasterInfo; the as cast leaves it null for
    /// an entry that is not a NetGameUserInfo.
    /// </summary>
    NetGameUserInfo user;

    public GameObject Button_UserSearch;
    public GameObject Button_RaidStart;

    public UILabel Label_ButtonUserSearch;

    public GameObject EnableButton_UserSearch;
    public GameObject EnableButton_BossRaidStart;

    public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
    public List<HeroInfo> m_BossRaidPartySlotList = new List<HeroInfo>();

    public GameObject BossRaidPartSlot_Prefab;
    /// <summary>
    /// Tracks whether user search is running as far as this panel knows; RaidSerch flips it, and
    /// launching the raid sets it true.
    /// </summary>
    private bool UserSerch = false;
    /// <summary>
    /// Set true when the master launches the raid; nothing in this class sets it back to false.
    /// </summary>
    private bool RaidStart = false;

    /// <summary>
    /// Three-line chat view: label_chat1 holds the newest message, and older ones move down to
    /// label_chat2 and then label_chat3.
    /// </summary>
    public UILabel label_chat1;
    public UILabel label_chat2;
    public UILabel label_chat3;

    public UILabel label_level;
    public UILabel label_Ticket;

    /// <summary>
    /// Holds each invited user number once, as AddInvitedUserID ensures.
    /// </summary>
    List<long> InvitedUserIDList = new List<long>();

	void Awake()
	{
		PanelRoot.Register<UIPanel_NetPlayWaitRoom>(this);
       
        NetGameMode.GetGameModet<NetBossRaidGameMode>().SetEventCallBack(this);
	}

    /// <summary>
    /// Reads the room info from the game mode, so the room must already be joined when this is
    /// called.
    /// </summary>
    public void initialization()
    {
        UpdataUserinfo();
        label_RoomKey.text = string.Format(LocaleString.Find("Common.BossRaidRoomNumber"),NetGameMode.GetGameModet<NetBossRaidGameMode>().GetRoomInfo().GetRoomKey());
        InitButtonForMaster();

        ushort RaidIndex = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetRoomInfo().GetRaidIndex();

        Stage_Info RaidData = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetStageInfoFromRaidIndex(RaidIndex);
        if (null != RaidData)
        {
            Label_Title.text = RaidData.Name;
        }

        // The ticket cost always comes from record 1 of Table_RaidInfo, whatever the raid index;
        // if that record is missing or of another type, raidInfo is null and the next line throws.
        Record_RaidInfo raidInfo = GameKernel.GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;

        // Shown as a negative amount, e.g. a UseStamina of 5 appears as "-5".
        label_Ticket.text = string.Format("-{0}",raidInfo.UseStamina);

        // The coroutine ends at once unless the room was made automatically.
        StartCoroutine(corount_AutoInvateFriend());
        InitSimpleChat();
    }

    /// <summary>
    /// A guest gets the real buttons hidden and the Enable overlays shown, and game.RoomMaster is
    /// reset to a default NetID. The master gets the real buttons, a 1.5-second notice, and its own
    /// master net user ID stored in game.RoomMaster. The master branch leaves
    /// EnableButton_UserSearch untouched.
    /// </summary>
    public void InitButtonForMaster()
    {
        if(false == NetGameMode.GetGameModet<NetGameMode>().IsMaster())
        {
            Button_UserSearch.SetActive(false);
            Button_RaidStart.SetActive(false);
            EnableButton_BossRaidStart.SetActive(true);
            EnableButton_UserSearch.SetActive(true);
            NetPlay_BossRaidGame game = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
            game.RoomMaster = default(NetInfo.NetID);
        }
        else
        {
            Button_UserSearch.SetActive(true);
            Button_RaidStart.SetActive(true);
            EnableButton_BossRaidStart.SetActive(false);
            PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("NetPlay.BossRaid.RandomMatchNoticeForMaster");
            PanelRoot.Get<UIPanel_Message_Notice>().duration = 1.5f;
            NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame().RoomMaster = NetGameMode.GetGameModet<NetGameMode>().GetMasterNetUserID();
        }
    }

    /// <summary>
    /// Clearing the callback keeps the game mode from calling into this panel after it is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
        if(true == PanelRoot.Contains<UIPanel_Message_Wating>())
        {
            PanelRoot.Hide<UIPanel_Message_Wating>();
        }
        NetGameMode.GetGameModet<NetBossRaidGameMode>().SetEventCallBack(null);
    }

    /// <summary>
    /// The loop never yields, so every friend invitation goes out in the frame the coroutine
    /// starts, each carrying the raid index and room key.
    /// </summary>
    IEnumerator corount_AutoInvateFriend()
    {
        NetPlay_BossRaidGame game = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();

        if (game.AutoMakeRoom == false)
            yield break;

        // 08_04채팅_볼드 불릿 텍스트_로직 8p.에 따라 채팅 메세지 변경 
        ushort RaidIndex = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetRoomInfo().GetRaidIndex();
        uint RoomID = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetRoomInfo().GetRoomKey();
        //  08_04채팅_볼드 불릿 텍스트_로직 7p.
        if (null != game.FriendUserNo)
        {
            if (0 < game.FriendUserNo.Count)
            {
                for (int i = 0; i < game.FriendUserNo.Count; i++)
                {
                    RootScript.Get<BestHttpChattingListener>().SendInviteRealRaidMessage(game.FriendUserNo[i], (ushort)RaidIndex, RoomID);
                }
            }
        }
    }
    
    //방장이 출격버튼을 누르면 레이드 시작 호출
    void OnClick_BossRaidStart()
    {
        // TryLock gates repeated touches; when it fails, the click does nothing.
        if (false == UITouchBlocker.TryLock())
            return;

        ushort RaidIndex = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetRoomInfo().GetRaidIndex();

        // The confirmation shows the difficulty for the raid index; the start happens only in the
        // yes callback, which checks master status and RaidStart again.
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
            string.Format(LocaleString.Find("NetPlay.BossRaid.StartConfirmMessage"), NetGameMode.GetDifficultyString(RaidIndex))
        ,   () =>
            {
                NetPlay_BossRaidGame game = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
                List<NetInfo> infos = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetUserInfos();

                // On Android the master can launch without the two-player minimum required on
                // other platforms.
                if (Application.platform == RuntimePlatform.Android)
                {
                    if (null != game && true == NetGameMode.GetGameModet<NetBossRaidGameMode>().IsMaster())
                    {
                        if (false == RaidStart)
                        {
                            UserSerch = true;
                            EnableButton_UserSearch.SetActive(true);
                            Label_ButtonUserSearch.text = LocaleString.Find("Common.BossRaidPartySerch.Cancel");
                            EnableButton_BossRaidStart.SetActive(true);
                            // The raid coroutine runs on this panel, so it stops if the panel's
                            // GameObject is destroyed or deactivated.
                            StartCoroutine(game.BossRaidStart());
                            // Setting RaidStart makes a second confirmation do nothing and locks
                            // the search, close and invite buttons.
                            RaidStart = true;
                        }
                    }
                    else if (false == NetGameMode.GetGameModet<NetBossRaidGameMode>().IsMaster() && NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame().RoomMaster.GetUserID() == 0)
                    {
                        string szMessage = string.Format(LocaleString.Find("Lobby.BossRaid.NotMaster"));
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(szMessage);
                    }
                }
                else
                {
                    if (null != game && true == NetGameMode.GetGameModet<NetBossRaidGameMode>().IsMaster())
                    {
                        // At least two user infos are needed; with exactly one a message explains
                        // this, and with none nothing happens.
                        if (2 <= infos.Count)
                        {
                            if (false == RaidStart)
                            {
                                UserSerch = true;
                                EnableButton_UserSearch.SetActive(true);
                                Label_ButtonUserSearch.text = LocaleString.Find("Common.BossRaidPartySerch.Cancel");
                                EnableButton_BossRaidStart.SetActive(true);
                                StartCoroutine(game.BossRaidStart());
                                RaidStart = true;
                            }
                        }
                        else if (1 == infos.Count)
                        {
                            string szMessage = string.Format(LocaleString.Find("Common.BossRaidPlayerLick"));
                            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(szMessage);
                        }
                    }
                    else if (false == NetGameMode.GetGameModet<NetBossRaidGameMode>().IsMaster() && NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame().RoomMaster.GetUserID() == 0)
                    {
                        string szMessage = string.Format(LocaleString.Find("Lobby.BossRaid.NotMaster"));
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(szMessage);
                    }
                }
            }
        ,   null
        );
    }
    //방장이 유저찾기 버튼을 누르면 유저찾기 시작
    void OnClick_BossRaidPartySerch()
    {
        if (false == UITouchBlocker.TryLock())
            return;

        // Searching cannot be toggled after the raid has launched.
        if (RaidStart)
            return;

        StartCoroutine(RaidSerch());
    }

    //뒤로가기 버튼을 누르면 네트워크 종료시키고 창 닫기
    void OnClick_Button_Close()
    {
        if (false == UITouchBlocker.TryLock())
            return;

        // The close button is ignored after launch; otherwise friend info is cleared and the
        // panels are swapped before disconnecting.
        if (RaidStart)
            return;

        NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame().FriendInfoClear();
        PanelRoot.Hide<UIPanel_NetPlayWaitRoom>();
        PanelRoot.Show<UIPanel_NetPlay>();
        PanelRoot.Show<UIPanel_NetPlayRanking>();
        NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
    }

    //네트워크 이벤트 받는 곳
    public void OnEvent(NetGameMode.ELogicProgressState state, NetInfo.NetID netID)
    {
        if (NetGameMode.ELogicProgressState.Match_BattleStart == state)
        {
            // The sync-loading panel is hidden in the same call; StartCoroutine returns at the
            // coroutine's first yield, so the panel only covers the part of Coroutine_RoomStart
            // that runs before that point.
            PanelRoot.Show<UIPanel_SyncLoading>();
            NetPlay_BossRaidGame game = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
            if(null != game)
            StartCoroutine(game.Coroutine_RoomStart(NetGameMode.GetGameModet<NetBossRaidGameMode>().IsMaster()));
            PanelRoot.Hide<UIPanel_SyncLoading>();
        }
        if(NetGameMode.ELogicProgressState.Match_LeaveUser == state
        || NetGameMode.ELogicProgressState.Match_EnterUser == state
        || NetGameMode.ELogicProgressState.Match_UserSearching == state
        || NetGameMode.ELogicProgressState.Match_UserKick == state)
        {
            UpdataUserinfo();
        }
        if (NetGameMode.ELogicProgressState.Match_UserKick == state && netID.GetUserID() == Player_Info.instance.User_no)
        {
            PanelRoot.Show<UIPanel_NetPlayRanking>();
            PanelRoot.Show<UIPanel_NetPlay>();
            PanelRoot.Hide<UIPanel_NetPlayWaitRoom>();
            string szMessage = string.Format(LocaleString.Find("Common.BossRaidRoomKick"));
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(szMessage);
        }

        if(NetGameMode.ELogicProgressState.Error == state)
        {
            PanelRoot.Show<UIPanel_NetPlayRanking>();
            PanelRoot.Show<UIPanel_NetPlay>();
            PanelRoot.Hide<UIPanel_NetPlayWaitRoom>();
        }

        if (NetGameMode.ELogicProgressState.Match_RoomDestroy == state)
        {
            {
                string szMessage = string.Format(LocaleString.Find("NetPlay.BossRaid.RoomDestroy"));
                // Returning to the lobby panels waits until the player confirms the room-destroyed
                // message.
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(szMessage, () => { Match_RoomDestroy(); });
            }
        }

        NetPlayWaitRoomState(state);
    }

    //일시정지 버튼 안 만들어서 이벤트 필요 없음
    public void OnTagHero(Avatar_NetRaid avatar, Play_Hero_Info playHeroInfo)
    {
    }
    //채팅을 받으면 채팅창에 텍스트 추가
    public void OnChat(NetInfo.NetID netID, string message)
    {
        RootScript.Get<UIChatting>().ShowText(true);

        var msg = new ChattingManager.chat_msg();
        msg.type = "NetPlay";
        msg.body = message;

        ChattingManager.instance.AddMessage(msg);

        AddMessageToSimpleChat(message);
    }

    public void InitSimpleChat()
    {
        if(null != label_chat1)
            label_chat1.text = string.Empty;
        if(null != label_chat2)
            label_chat2.text = string.Empty;
        if(null != label_chat3)
            label_chat3.text = string.Empty;
    }

    /// <summary>
    /// The slang filter masks words with '*' and then wraps the first word in NGUI colour tags. For
    /// example, "Host hi" becomes "[ff8c00]Host[-] hi".
    /// </summary>
    public void AddMessageToSimpleChat(string message)
    {
        message = SlangFilter.instance.ReplaceFiltered(message, '*');
        // With no space the whole message is coloured.
        int Index = message.IndexOf(' ');
        if (Index < 0)
            Index = message.Length;
        // The closing tag goes in first so that Index still points into the text before the prefix
        // shifts it.
        message = message.Insert(Index, "[-]");
        message = message.Insert(0, "[ff8c00]");

        // If any of the three labels is missing, the message is not shown in this view.
        if (null != label_chat1 && null != label_chat2 && null != label_chat3)
        {
            label_chat3.text = label_chat2.text;
            label_chat2.text = label_chat1.text;
            label_chat1.text = message;
        }
    }


    /// <summary>
    /// The master toggles search: when none is running it waits for the start coroutine and then
    /// shows the Cancel label and a notice. When one is running it stops the search if the raid has
    /// not launched; after launch it only restores the Cancel label. A guest sees the not-master
    /// message only while the room master's user ID is 0.
    /// </summary>
    IEnumerator RaidSerch()
    {
        if (NetGameMode.GetGameModet<NetGameMode>().IsMaster())
        {
            if (false == UserSerch)
            {
                yield return StartCoroutine(NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_CoroutineMatchingUserSearchStart());
                UserSerch = true;
                EnableButton_UserSearch.SetActive(true);
                Label_ButtonUserSearch.text = LocaleString.Find("Common.BossRaidPartySerch.Cancel");
                PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Common.BossRaidPartySerchMessage");
            }
            else
            {
                if (false == NetGameMode.GetGameModet<NetGameMode>().IsMaster())
                {
                    EnableButton_UserSearch.SetActive(false);
                }
                if (false == RaidStart)
                {
                    //방장이 출전 버튼을 눌렀는지 안 눌렀는지 확인해 주는 변수
                    yield return StartCoroutine(NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_CoroutineMatchingUserSearchStop());
                    UserSerch = false;
                    EnableButton_UserSearch.SetActive(false);
                    Label_ButtonUserSearch.text = LocaleString.Find("Common.BossRaidPartySerch");
                    PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Common.BossRaidPartySerchMessage.Cancel");
                }
                else
                {
                    Label_ButtonUserSearch.text = LocaleString.Find("Common.BossRaidPartySerch.Cancel");
                    EnableButton_UserSearch.SetActive(true);
                    PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Common.BossRaidPartySerchMessage");
                }
            }
        }
        else if (NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame().RoomMaster.GetUserID() == 0)
        {
            EnableButton_UserSearch.SetActive(true);
            string szMessage = string.Format(LocaleString.Find("Lobby.BossRaid.NotMaster"));
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(szMessage);
        }
    }

    void RaidChatting()
    {
        ChattingManager.instance.CurrentGroup = ChattingManager.CHATTING_GROUP.Chat_Raid;
        PanelRoot.Show<UIPanel_Chatting>();
    }

    //Info 업데이트하는 함수
    void UpdataUserinfo()
    {
        List<NetInfo> infos = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetUserInfos();

        for (int i = 0; i < infos.Count; i++)
        {
            user = infos[i] as NetGameUserInfo;

            switch (i)
            {
                case 0:
                    if (null == chief)
                    {
                        chief = NGUITools.AddChild(PartySlotChief, BossRaidPartSlot_Prefab);
                    }
                    if (null != chief)
                    {
                        // The X offset alternates between 0 and 10 across slots, and only the
                        // chief slot has its scale reset to 1.
                        chief.transform.localPosition = new Vector3(0,-200,-15);
                        chief.GetComponent<UIItem_BossRaidPartySlot>().UpdataUserInfo(user, i);
                        chief.transform.localScale = new Vector3(1, 1, 1);
                        chief.GetComponent<UIItem_BossRaidPartySlot>().updateMaster(user);
                    }

                    break;
                case 1:
                    if (null == first)
                    {
                        first = NGUITools.AddChild(PartySlotFirst, BossRaidPartSlot_Prefab);
                    }
                    if (null != first)
                    {
                        first.transform.localPosition = new Vector3(10, -200, -15);
                        first.GetComponent<UIItem_BossRaidPartySlot>().UpdataUserInfo(user, i);
                        first.GetComponent<UIItem_BossRaidPartySlot>().updateMaster(user);
                    }
                    break;
                case 2:
                    if (null == second)
                    {
                        second = NGUITools.AddChild(PartySlotSecond, BossRaidPartSlot_Prefab);
                    }
                    if (null != second)
                    {
                        second.transform.localPosition = new Vector3(0, -200, -15);
                        second.GetComponent<UIItem_BossRaidPartySlot>().UpdataUserInfo(user, i);
                        second.GetComponent<UIItem_BossRaidPartySlot>().updateMaster(user);
                    }
                    break;
                case 3:
                    if (null == third)
                    {
                        third = NGUITools.AddChild(PartySlotThird, BossRaidPartSlot_Prefab);
                    }
                    if (null != third)
                    {
                        third.transform.localPosition = new Vector3(10, -200, -15);
                        third.GetComponent<UIItem_BossRaidPartySlot>().UpdataUserInfo(user, i);
                        third.GetComponent<UIItem_BossRaidPartySlot>().updateMaster(user);
                    }
                    break;
            }

            // Runs on every pass of the loop and empties the slot parents past the user count. For
            // example, with 2 users the chief and first slots are filled while the second and
            // third parents are emptied. With no users nothing runs, and with 4 or more nothing is
            // cleared.
            if (1 == infos.Count)
            {
                PartySlotFirst.DestroyAllChilds();
                PartySlotSecond.DestroyAllChilds();
                PartySlotThird.DestroyAllChilds();
            }
            else if (2 == infos.Count)
            {
                PartySlotSecond.DestroyAllChilds();
                PartySlotThird.DestroyAllChilds();
            }
            else if (3 == infos.Count)
            {
                PartySlotThird.DestroyAllChilds();
            }
        }

    }

    /// <summary>
    /// Refreshes only the master mark, and only on slots already created; no slot is made here.
    /// </summary>
    public void UpdateMasterInfo()
    {
        List<NetInfo> infos = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetUserInfos();

        for (int i = 0; i < infos.Count; i++)
        {
            user = infos[i] as NetGameUserInfo;

            switch (i)
            {
                case 0:
                    if (null != chief)
                    {
                        chief.GetComponent<UIItem_BossRaidPartySlot>().updateMaster(user);
                    }
                    break;
                case 1:
                    if (null != first)
                    {
                        first.GetComponent<UIItem_BossRaidPartySlot>().updateMaster(user);
                    }
                    break;
                case 2:
                    if (null != second)
                    {
                        second.GetComponent<UIItem_BossRaidPartySlot>().updateMaster(user);
                    }
                    break;
                case 3:
                    if (null != third)
                    {
                        third.GetComponent<UIItem_BossRaidPartySlot>().updateMaster(user);
                    }
                    break;
            }
        }
    }

// 08_04채팅_볼드 불릿 텍스트_로직 7p. 
void BossRaidFriendInvite()
    {
        // Only the master gets the friend-invite panel, guests get the not-master message, and
        // after launch the call does nothing.
        if (false == UITouchBlocker.TryLock())
            return;

        if (RaidStart)
            return;

        if (NetGameMode.GetGameModet<NetGameMode>().IsMaster())
        {
            PanelRoot.Show<UIPanel_WithFriendInfo>();
        }
        else
        {
            string szMessage = string.Format(LocaleString.Find("Lobby.BossRaid.NotMaster"));
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(szMessage);
        }
    }
    /// <summary>
    /// Clears friend info and disconnects, then tells the character-select receiver to close the
    /// waiting room.
    /// </summary>
    void NetPlayWaiteRoomExit()
    {
        NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame().FriendInfoClear();
        NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseNetPlayWaitRoom();
    }

    public void NetPlayWaitRoomState(NetGameMode.ELogicProgressState state)
    {
        // On either enter-room state, if the game mode reports being offline, the panel gives way
        // to the net-play and ranking panels.
        if (state == NetGameMode.ELogicProgressState.Match_EnterRoom || state == NetGameMode.ELogicProgressState.Match_EnterRoomStart)
        {
            if (false == NetGameMode.GetGameModet<NetGameMode>().IsOnline())
            {
                PanelRoot.Show<UIPanel_NetPlayRanking>();
                PanelRoot.Show<UIPanel_NetPlay>();
                PanelRoot.Hide<UIPanel_NetPlayWaitRoom>();
            }
        }
    }

    /// <summary>
    /// A user number already in the list is not added again.
    /// </summary>
    public void AddInvitedUserID(long user_no)
    {
        if(false == InvitedUserIDList.Contains(user_no))
        {
            InvitedUserIDList.Add(user_no);
        }
    }
    public bool IsInvitedUserID(long user_no)
    {
        return InvitedUserIDList.Contains(user_no);
    }

    public void Match_RoomDestroy()
    {
        PanelRoot.Show<UIPanel_NetPlayRanking>();
        PanelRoot.Show<UIPanel_NetPlay>();
        PanelRoot.Hide<UIPanel_NetPlayWaitRoom>();
    }

    /// <summary>
    /// Lets other code check whether the master has launched the raid.
    /// </summary>
    public bool IsStarted()
    {
        return RaidStart;
    }
}
