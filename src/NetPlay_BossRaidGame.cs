/*
 * Drives the client side of the online boss raid, from fetching the match server address and raid
 * timetable through matching, room entry and the switch to the room server that loads the raid
 * level. Each entry coroutine disconnects first, connects to the match server at the address
 * stored by WebBossRaidServerIPandPort, asks the game mode to enter a room, then polls its
 * progress state once per frame to decide which panels to show. Coroutine_RoomStart reads the
 * match and room info, reconnects to the room server and waits for WebBossRaidStart to set
 * WebStartPacket. Only then does it load the level. Invitations received at any moment are held in
 * one shared InvateData until the raid selection screen can show them. BossRaidPeriodinfo holds
 * one timetable entry and builds its display text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Collections;
using GamePacket;
using GameClient;
using UnityEngine;

public partial class NetPlay_BossRaidGame : MonoBehaviour
{
    private ushort bossraidindex = 0;
    /// <summary>
    /// Match server port, 0 until WebBossRaidServerIPandPort succeeds; IsValidServerIP treats 0 as
    /// having no address.
    /// </summary>
    private ushort bossraidport = 0;
    /// <summary>
    /// Match server host, cleared at the start of WebBossRaidServerIPandPort and set from the web
    /// response only on success.
    /// </summary>
    public string bossriadserver = string.Empty;

    /// <summary>
    /// User numbers added one by one through FriendUserNoAdd; duplicates are kept, and
    /// FriendInfoClear empties the list.
    /// </summary>
    private List<long> m_FriendUserNo = new List<long>();
    /// <summary>
    /// Rebuilt from scratch by WebBossRaidPeriod on each successful call.
    /// </summary>
    private List<BossRaidPeriodinfo> m_BossRaidPeriodlist = new List<BossRaidPeriodinfo>();	// The Boss Raid time data

    //Match
    bool cancelmatching = true;

    /// <summary>
    /// Set to false at the start of WebBossRaidStart and to true only after its web call succeeds;
    /// Coroutine_RoomStart reads it once that coroutine finishes.
    /// </summary>
    bool WebStartPacket = false;

    //room
    public NetInfo.NetID RoomMaster = new NetInfo.NetID();
    /// <summary>
    /// Filled by WebBossRaidStart from the first entry of the game mode's user list, whose first
    /// three heroes are sent with the start request.
    /// </summary>
    NetGameUserInfo StartMyHeroInfo = null;
    bool usegem = false;

    /// <summary>
    /// Returns the live list, so changes made by the caller show up here as well.
    /// </summary>
    public List<long> FriendUserNo
    {
        get { return m_FriendUserNo; }
    }

    /// <summary>
    /// The setter writes the same value to StartLevel_Info.useGemStone, so the two never drift
    /// apart when the value is set through this property.
    /// </summary>
    public bool UseGem
    {
        get { return usegem; }
        set
        {
            usegem = value;
            StartLevel_Info.useGemStone = value;
        }
    }
    public void FriendUserNoAdd(long i_userNo)
    {
        m_FriendUserNo.Add(i_userNo);
    }
    /// <summary>
    /// Also turns off the automatic room creation flag, so clearing the friend list resets both
    /// together.
    /// </summary>
    public void FriendInfoClear()
    {
        m_FriendUserNo.Clear();
        bAutoMakeRoom = false;
    }

    bool bAutoMakeRoom = false;
    public bool AutoMakeRoom
    {
        get { return bAutoMakeRoom; }
        set { bAutoMakeRoom = value; }
    }

    ushort ubossRaidIndex = 0;
    public ushort uBossRaidIndex
    {
        get { return ubossRaidIndex; }
        set { ubossRaidIndex = value; }
    }

    //초대 데이터.
    InvateData invateData = null;
    /// <summary>
    /// Creates the invitation holder on first use and hands back that same instance afterwards, so
    /// every caller reads and writes one shared record.
    /// </summary>
    public InvateData GetInvateData()
    {
        if (invateData == null)
        {
            invateData = new InvateData();
        }

        return invateData;
    }
    /// <summary>
    /// One pending raid invitation: the room to join, the text to show and whether an invitation is
    /// waiting.
    /// </summary>
    public class InvateData
    {
        public bool m_Invate = false;
        public ushort m_raidindex = 0;
        public uint m_roomkey = 0;
        public string m_smg = string.Empty;
        public string nickName;

        public void ShowInvateMessage()
        {
            // Shows the stored text in a confirm dialog with no callback attached.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(m_smg, null);
        }

        public void RaidInviteAccept()
        {
            // Looks up the game through the boss raid game mode and starts the join on
            // RootScript's coroutine runner, not on this holder.
            NetPlay_BossRaidGame temp = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
            if (null != temp)
            {
                m_Invate = false;
                RootScript.StartRootCoroutine(temp.Coroutine_NetPlayFriendinvite(m_raidindex, m_roomkey));
            }

            // Runs whether or not a game was found, so the invitation is dropped either way;
            // nickName is not reset here.
            ClearInfo();
        }

        public void ClearInfo()
        {
            m_Invate = false;
            m_raidindex = 0;
            m_roomkey = 0;
            m_smg = string.Empty;
        }
    }

    public List<BossRaidPeriodinfo> BossRaidPeriodlist
    {
        get { return m_BossRaidPeriodlist; }
    }

    /// <summary>
    /// Picks a rating icon from fixed point ranges; for example 15000 lies in 12801 to 17300 and
    /// gives icon_rating2, and 23760 or more gives icon_rating4. A negative point matches no range
    /// and returns an empty string.
    /// </summary>
    public string BattlePointConvert(int i_point)
    {
        if (0 <= i_point && i_point < 12801)
            return "icon_rating1";

        if (12801 <= i_point && i_point < 17301)
            return "icon_rating2";

        if (17301 <= i_point && i_point < 23760)
            return "icon_rating3";

        if (23760 <= i_point)
            return "icon_rating4";

        return string.Empty;
    }

    public void OnInviteRealRaid(ushort roomIndex, uint roomKey, string nicName)
    {
        // Invitations are ignored while the player is already in a wait room.
        if (PanelRoot.Contains<UIPanel_NetPlayWaitRoom>())
            return;

        string sznameindex = string.Empty;
        // Room index 1, 2 and 3 map to the low, normal and hard difficulty names; any other index
        // gets the not-found name.
        switch (roomIndex)
        {
            case 1:
                sznameindex = LocaleString.Find("NetPlay.BossRaid.Difficulty.Low");
                break;
            case 2:
                sznameindex = LocaleString.Find("NetPlay.BossRaid.Difficulty.Nomal");
                break;
            case 3:
                sznameindex = LocaleString.Find("NetPlay.BossRaid.Difficulty.Hard");
                break;
            default:
                sznameindex = LocaleString.Find("NetPlay.BossRaid.Difficulty.NoFind");
                break;
        }

        // The localized template takes the inviter's nickname as argument 0 and the difficulty
        // name as argument 1.
        string smg = string.Format(LocaleString.Find("NetPlay.BossRaid.InvateMessage"), nicName, sznameindex);

        // 레이드게임선택화면에서만 초대메시지를 띄운다.
        if (RootScript.ContainsKey<UIEventReceiver_SelectCharState>()
            && UIEventReceiver_SelectCharState.eState.eState_ShowWindow == RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState)
        {
            // The dialog is shown at once only when the select character receiver exists and is in
            // its ShowWindow state; the invitation is stored the same way in both branches.
            GetInvateData().m_Invate = true;
            GetInvateData().m_raidindex = roomIndex;
            GetInvateData().m_roomkey = roomKey;
            GetInvateData().m_smg = smg;
            GetInvateData().nickName = nicName;

            // 초대 메시지를 Show.
            GetInvateData().ShowInvateMessage();
        }
        else
        {
            // 지금 당장 출력할 창이 아니라면, 대기한다.
            GetInvateData().m_Invate = true;
            // The invitation is only stored with m_Invate set, for later display through
            // ShowInvateMessage.
            GetInvateData().m_raidindex = roomIndex;
            GetInvateData().m_roomkey = roomKey;
            GetInvateData().m_smg = smg;
            GetInvateData().nickName = nicName;

        }
    }


    /// <summary>
    /// Switches from the raid lobby panels to the wait room and then initializes the wait room
    /// after it is shown.
    /// </summary>
    public void ShowWaitRoom()
    {
        PanelRoot.Show<UIPanel_NetPlayWaitRoom>();
        PanelRoot.Hide<UIPanel_NetPlay>();
        PanelRoot.Hide<UIPanel_NetPlayRanking>();
        PanelRoot.Get<UIPanel_NetPlayWaitRoom>().initialization();
    }

    /// <summary>
    /// Reverse of ShowWaitRoom: hides the wait room and brings the lobby and ranking panels back.
    /// </summary>
    public void ShowBossRaid()
    {
        PanelRoot.Hide<UIPanel_NetPlayWaitRoom>();
        PanelRoot.Show<UIPanel_NetPlay>();
        PanelRoot.Show<UIPanel_NetPlayRanking>();
    }

    /// <summary>
    /// Random matching: connects, requests a Matching room entry, then waits frame by frame until
    /// the server puts the user into a room or the player cancels.
    /// </summary>
    public IEnumerator Coroutine_QuickMatchStart(UInt16 BossRaidIndex)
    {
        //부스레이드는 게임서버 로그인/로그아웃모드로만 사용한다.
        NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();

        // true means keep waiting; the cancel button on the waiting message calls CancelMatching,
        // which sets it to false.
        cancelmatching = true;
        // The address must already be stored by WebBossRaidServerIPandPort; this coroutine does
        // not fetch it.
        yield return StartCoroutine(NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_ConnectToServer(bossriadserver, bossraidport));

        if (NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_IsConnectedToServer() == false)
        {
            NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
            yield break;
        }

        CoroutineWithData cd = new CoroutineWithData(this, NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_CoroutineEnterRoom(NetBossRaidGameMode.EnterRoomType.Matching, BossRaidIndex, 0));
        yield return cd.coroutine;

        // Any non-success result disconnects and ends quietly, leaving the panels as they were.
        if ((NetBossRaidGameMode.ResultCode)cd.result != NetBossRaidGameMode.ResultCode.SUCCESS)
        {
            NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
            yield break;
        }
        else
        {
            // CancelMatching is passed as the cancel action of the waiting message.
            PanelRoot.Show<UIPanel_Message_Wating>().ShowLocaleString("Common.BossRaidtMatching", CancelMatching, true, true);

            Player_Info.instance.useTouch(true);

            while (true)
            {

                // Either BattleStart or EnterRoom counts as matched; both open the wait room and
                // close the waiting message.
                if (NetGameMode.GetGameModet<NetBossRaidGameMode>().IsProgressState(NetGameMode.ELogicProgressState.Match_BattleStart))
                {
                    ShowWaitRoom();

                    PanelRoot.Hide<UIPanel_Message_Wating>();
                    break;
                }

                if (NetGameMode.GetGameModet<NetBossRaidGameMode>().IsProgressState(NetGameMode.ELogicProgressState.Match_EnterRoom))
                {
                    ShowWaitRoom();

                    PanelRoot.Hide<UIPanel_Message_Wating>();
                    break;
                }

                // After the player cancels, one cancel request is sent and the loop ends whatever
                // the reply; the waiting message is hidden only when the cancel succeeds and the
                // state is back at Match_Login.
                if (cancelmatching == false)
                {
                    CoroutineWithData cancel = new CoroutineWithData(this, NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_CoroutineMatchingCancel());
                    yield return cancel.coroutine;

                    if ((NetBossRaidGameMode.ResultCode)cancel.result == NetBossRaidGameMode.ResultCode.SUCCESS
                        && NetGameMode.GetGameModet<NetBossRaidGameMode>().IsProgressState(NetGameMode.ELogicProgressState.Match_Login))
                    {
                        PanelRoot.Hide<UIPanel_Message_Wating>();
                        break;
                    }
                    else
                    {
                        break;
                    }
                }

                yield return new WaitForEndOfFrame();
            }
        }
    }

    /// <summary>
    /// Creates a new room: the wait room panel is shown before connecting, and on an entry failure
    /// the lobby and ranking panels come back.
    /// </summary>
    public IEnumerator Coroutine_CreateRoom(UInt16 BossRaidIndex)
    {
        //부스레이드는 게임서버 로그인/로그아웃모드로만 사용한다.
        NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();

        // The wait room is shown up front; it is initialized only after the server reports
        // EnterRoom.
        PanelRoot.Show<UIPanel_NetPlayWaitRoom>();

        yield return StartCoroutine(NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_ConnectToServer(bossriadserver, bossraidport));

        if (NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_IsConnectedToServer() == false)
        {
            NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
            yield break;
        }

        CoroutineWithData cd = new CoroutineWithData(this, NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_CoroutineEnterRoom(NetBossRaidGameMode.EnterRoomType.CraeteRoom, BossRaidIndex, 0));
        yield return cd.coroutine;

        if ((NetBossRaidGameMode.ResultCode)cd.result != NetBossRaidGameMode.ResultCode.SUCCESS)
        {
            PanelRoot.Hide<UIPanel_NetPlayWaitRoom>();
            PanelRoot.Show<UIPanel_NetPlayRanking>();
            PanelRoot.Show<UIPanel_NetPlay>();
            yield break;
        }
        else
        {
            // Polls each frame with no timeout or cancel until the progress state reaches
            // Match_EnterRoom.
            while (true)
            {
                if (NetGameMode.GetGameModet<NetBossRaidGameMode>().IsProgressState(NetGameMode.ELogicProgressState.Match_EnterRoom))
                {
                    PanelRoot.Get<UIPanel_NetPlayWaitRoom>().initialization();
                    PanelRoot.Hide<UIPanel_NetPlay>();
                    PanelRoot.Hide<UIPanel_NetPlayRanking>();
                    break;
                }

                yield return new WaitForEndOfFrame();
            }
        }
    }

    /// <summary>
    /// Joins an existing room by key; the raid index comes from uBossRaidIndex, so it must be set
    /// before this starts.
    /// </summary>
    public IEnumerator Coroutine_RoomSerch(UInt32 EnterRoomkey)
    {
        PanelRoot.Show<UIPanel_NetPlayWaitRoom>();
        //부스레이드는 게임서버 로그인/로그아웃모드로만 사용한다.
        NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
        yield return StartCoroutine(NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_ConnectToServer(bossriadserver, bossraidport));

        if (NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_IsConnectedToServer() == false)
        {
            NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
            yield break;
        }

        CoroutineWithData cd = new CoroutineWithData(this, NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_CoroutineEnterRoom(NetBossRaidGameMode.EnterRoomType.RoomEnter, uBossRaidIndex, EnterRoomkey));
        yield return cd.coroutine;

        // On failure the lobby and ranking panels are shown again and the wait room hidden.
        if ((NetBossRaidGameMode.ResultCode)cd.result != NetBossRaidGameMode.ResultCode.SUCCESS)
        {
            PanelRoot.Hide<UIPanel_NetPlayWaitRoom>();
            PanelRoot.Show<UIPanel_NetPlayRanking>();
            PanelRoot.Show<UIPanel_NetPlay>();

            yield break;
        }
        else
        {
            // No progress state wait here: a successful entry result alone initializes the wait
            // room.
            PanelRoot.Get<UIPanel_NetPlayWaitRoom>().initialization();
            PanelRoot.Hide<UIPanel_NetPlayRanking>();
            PanelRoot.Hide<UIPanel_NetPlay>();
        }
    }

    /// <summary>
    /// Joins a room from an accepted invitation; unlike the other entry paths it fetches the match
    /// server address itself before connecting.
    /// </summary>
    public IEnumerator Coroutine_NetPlayFriendinvite(UInt16 raidindex, UInt32 roomkey)
    {
        PanelRoot.Show<UIPanel_NetPlayWaitRoom>();
        //부스레이드는 게임서버 로그인/로그아웃모드로만 사용한다.
        NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
        yield return StartCoroutine(WebBossRaidServerIPandPort());
        yield return StartCoroutine(NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_ConnectToServer(bossriadserver, bossraidport));

        if (NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_IsConnectedToServer() == false)
        {
            NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
            yield break;
        }

        CoroutineWithData cd = new CoroutineWithData(this, NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_CoroutineEnterRoom(NetBossRaidGameMode.EnterRoomType.RoomEnter, raidindex, roomkey));
        yield return cd.coroutine;

        // A failed entry just ends; the wait room shown at the start stays up.
        if ((NetBossRaidGameMode.ResultCode)cd.result != NetBossRaidGameMode.ResultCode.SUCCESS)
        {
            yield break;
        }
        else
        {
            // Menus from the selection screen are hidden, and the lobby panels only if they exist.
            PanelRoot.Hide<UIPanel_TopMenu>();
            PanelRoot.Hide<UIPanel_LevelDifficulty>();
            PanelRoot.Hide<UIPanel_BottomMenu>();

            if (PanelRoot.Contains<UIPanel_NetPlay>())
                PanelRoot.Hide<UIPanel_NetPlay>();

            if (PanelRoot.Contains<UIPanel_NetPlayRanking>())
                PanelRoot.Hide<UIPanel_NetPlayRanking>();

            PanelRoot.Get<UIPanel_NetPlayWaitRoom>().initialization();
        }
    }


    /// <summary>
    /// Moves from the match server to the room server and loads the raid level. i_ismaster is
    /// passed to the start request, which also spends gems when UseGem is set.
    /// </summary>
    public IEnumerator Coroutine_RoomStart(bool i_ismaster)
    {
        PanelRoot.Show<UIPanel_Message_Wating>().ShowMessage(LocaleString.Find("NetPlay.BossRaid.WaitEnterRaidRoom"));

        // Match and room info are read before Disconnect; these objects then supply the room
        // server address, port, room key, raid index and user count.
        NetBossRaidGameMode.CMatchInfo matchInfo = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetMatchInfo();
        NetBossRaidGameMode.CRoomInfo roominfo = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetRoomInfo();
        NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();

        PanelRoot.Show<UIPanel_SyncLoading>();

        // A fixed two second pause separates the disconnect from the room server connect.
        yield return new WaitForSeconds(2.0f);
        yield return StartCoroutine(NetGameMode.GetGameModet<NetBossRaidGameMode>().Room_ConnectToServer(matchInfo.GetPublicIP(), matchInfo.GetPort(), matchInfo.GetRoomKey(), roominfo.GetRaidIndex(), matchInfo.GetUserCount()));

        if (NetGameMode.GetGameModet<NetBossRaidGameMode>().Room_IsConnectedToServer() == false)
        {
            PanelRoot.Hide<UIPanel_SyncLoading>();
            NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
            yield break;
        }

        // The web start call must succeed before the room is entered; its outcome comes back
        // through WebStartPacket.
        yield return StartCoroutine(WebBossRaidStart(UseGem, i_ismaster, roominfo.GetRaidIndex()));

        // A failed start returns to the raid lobby, hides loading and disconnects.
        if (WebStartPacket == false)
        {
            PanelRoot.Hide<UIPanel_NetPlayWaitRoom>();
            PanelRoot.Show<UIPanel_NetPlay>();
            PanelRoot.Show<UIPanel_NetPlayRanking>();
            PanelRoot.Hide<UIPanel_SyncLoading>();
            NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();

            yield break;
        }

        CoroutineWithData enterRoom = new CoroutineWithData(this, NetGameMode.GetGameModet<NetBossRaidGameMode>().Room_CoroutineEnterRoom());
        yield return enterRoom.coroutine;

        if ((NetBossRaidGameMode.ResultCode)enterRoom.result != NetBossRaidGameMode.ResultCode.SUCCESS)
        {
            NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
            yield break;
        }
        else
        {
            while (true)
            {
                // Waits each frame until the room server reports loading start; an Error state
                // instead reports the round as Result_Late to the web server and returns to the
                // lobby.
                if (NetGameMode.GetGameModet<NetBossRaidGameMode>().IsProgressState(NetGameMode.ELogicProgressState.Room_LoadingStart))
                {
                    PanelRoot.Hide<UIPanel_SyncLoading>();
                    break;
                }
                else if (NetGameMode.GetGameModet<NetBossRaidGameMode>().IsProgressState(NetGameMode.ELogicProgressState.Error))
                {
                    yield return StartCoroutine(WebBossRaidRoundEndError((int)NetBossRaidGameMode.GameResult.Result_Late));
                    PanelRoot.Hide<UIPanel_SyncLoading>();
                    ShowBossRaid();
                    NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
                    yield break;
                }
                else
                {

                    yield return new WaitForEndOfFrame();
                }
            }

            // 7. 레벨 초기화
            bool result = NetGameMode.GetGameModet<NetBossRaidGameMode>().SetStartLevelInfo((100000 + roominfo.GetRaidIndex()));//난이도에 따라 레벨을 정해준다.
            // The level id passed above is 100000 plus the raid index, e.g. raid index 2 gives
            // 100002; if the game mode rejects it the connection is dropped and no level loads.
            if (result == false)
            {
                Debug.LogError("[RAID] Invalid Raid Level Index");
                NetGameMode.GetGameModet<NetBossRaidGameMode>().Disconnect();
                yield break;
            }

            //룸대기창 닫고
            if (PanelRoot.Contains<UIPanel_NetPlayWaitRoom>())
                PanelRoot.Hide<UIPanel_NetPlayWaitRoom>();

            //보스랭킹및 엔터관련된 버튼 락
            if (PanelRoot.Contains<UIPanel_NetPlay>())
                PanelRoot.Hide<UIPanel_NetPlay>();

            // Each panel is hidden only if it exists.
            if (PanelRoot.Contains<UIPanel_NetPlayRanking>())
                PanelRoot.Hide<UIPanel_NetPlayRanking>();

            // Real Raid의 경우, 로딩 에러가 난 경우들이 있어서, 로딩을 시작하기 전에 화면을 블랙아웃 한다.
            PanelRoot.Hide<UIPanel_Message_Wating>();
            // The waiting message is hidden just before the select character scene fades out and
            // loads the "Level" scene.
            SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
        }
    }

    /// <summary>
    /// Requests battle start for the room. The sync loading locker is disposed when the block ends,
    /// including after the yield.
    /// </summary>
    public IEnumerator BossRaidStart()
    {
        using (new UISyncLoadingLocker())
        {
            // Only the master sends the request; anyone else gets the RADEMATCH_NOT_MASTER
            // message.
            if (NetGameMode.GetGameModet<NetGameMode>().IsMaster())
            {
                CoroutineWithData cd = new CoroutineWithData(this, NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_CoroutineBattleStart());
                yield return cd.coroutine;
                NetBossRaidGameMode.ResultCode state = (NetBossRaidGameMode.ResultCode)cd.result;

                // ALREDAY_MATCH_ACCEPT sends the UI back to the raid lobby, and the result goes to
                // ShowErrorMessage in every case.
                if ((NetBossRaidGameMode.ResultCode)cd.result ==  NetBossRaidGameMode.ResultCode.ALREDAY_MATCH_ACCEPT)
                {
                    ShowBossRaid();
                }


                NetGameMode.GetGameModet<NetBossRaidGameMode>().ShowErrorMessage(state);
            }

            else
            {
                NetGameMode.GetGameModet<NetBossRaidGameMode>().ShowErrorMessage(NetBossRaidGameMode.ResultCode.RADEMATCH_NOT_MASTER);
            }
        }
    }

    /// <summary>
    /// 대기실에서 강퇴
    /// </summary>
    public IEnumerator Coroutine_WaitRoomKick(NetInfo.NetID netid)
    {
        // Asks the match server to remove the given user from the wait room.
        CoroutineWithData cd = new CoroutineWithData(this, NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_CoroutineUserKick(netid));
        yield return cd.coroutine;

        // ALREDAY_MATCH_ACCEPT here returns the UI to the raid lobby; other results leave the
        // screen as it is.
        if ((NetBossRaidGameMode.ResultCode)cd.result == NetBossRaidGameMode.ResultCode.ALREDAY_MATCH_ACCEPT)
        {
            ShowBossRaid();
        }
    }

    /// <summary>
    /// Callback for the waiting message's cancel button; the matching loop in
    /// Coroutine_QuickMatchStart sees the flag on its next frame.
    /// </summary>
    void CancelMatching()
    {
        cancelmatching = false;
    }

   

    /// <summary>
    /// Reports the round start to the web server with the gem and master flags and the player's
    /// three heroes, then syncs coins, gems and the game number from the reply.
    /// </summary>
    public IEnumerator WebBossRaidStart(bool i_usegem, bool i_ismaster, int i_raidindex)
    {
        PanelRoot.Show<UIPanel_SyncLoading>();
        // The bool flags go out as numbers: true becomes 1 and false 0.
        short useGem = 0;
        byte ismaster = 0;
        if (i_usegem == true)
        {
            useGem = 1;
        }

        if (i_ismaster == true)
        {
            ismaster = 1;
        }

        WebStartPacket = false;

        List<NetInfo> matchuserList = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetUserInfos();

        // The first user info from the game mode is taken as the local player; its heroes at slots
        // 0, 1 and 2 are read below.
        StartMyHeroInfo = matchuserList[0] as NetGameUserInfo;

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_game_real_raid_round_start> arEncrypt =
            CryptoFacade.EncryptCallServiceEx<o_game_real_raid_round_start, i_game_real_raid_round_start, Arena>(
                webFacade,
                webFacade.Service.P_GAME_REAL_RAID_ROUND_START,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_game_real_raid_round_start()
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_Master = ismaster,
                    i_raid_index = i_raidindex,
                    i_use_gem = useGem,

                    i_use_hero_char_no_1 = StartMyHeroInfo.GetHero(0).GetNo(),
                    i_use_hero_char_no_2 = StartMyHeroInfo.GetHero(1).GetNo(),
                    i_use_hero_char_no_3 = StartMyHeroInfo.GetHero(2).GetNo(),
                    i_use_hero_index_1 = StartMyHeroInfo.GetHero(0).GetIndex(),
                    i_use_hero_index_2 = StartMyHeroInfo.GetHero(1).GetIndex(),
                    i_use_hero_index_3 = StartMyHeroInfo.GetHero(2).GetIndex(),
                }
             );
        // Waits for the encrypted web call; its reply is read from Value afterwards.
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;

        // A nonzero o_result is handed to the shared error handler, and WebStartPacket stays
        // false.
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            WebStartPacket = false;
            yield break;
        }

        // The game number stored here is sent back later by WebBossRaidRoundEndError as i_game_no.
        Player_Info.instance.Boss_Raid_NO = output.o_game_no;
        // Play coins for net play and missions are each synced with a coin count and elapsed
        // seconds from the reply.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.NetPlay).SetServerSyncInfo(output.o_p_coin_r, output.o_passed_sec_r);
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_p_coin_m, output.o_passed_sec_m);
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

        // Set only on this success path, after all the player values are updated.
        WebStartPacket = true;

        PanelRoot.Hide<UIPanel_SyncLoading>();
    }

    /// <summary>
    /// Fetches the raid timetable and rebuilds the period list, one BossRaidPeriodinfo per non-null
    /// entry.
    /// </summary>
    public IEnumerator WebBossRaidPeriod()
    {
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_game_real_raid_period> arEncrypt =
            CryptoFacade.EncryptCallServiceEx<o_game_real_raid_period, i_game_real_raid_period, Arena>(
                webFacade,
                webFacade.Service.P_GAME_REAL_RAID_PERIOD,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_game_real_raid_period()
                {
                    i_user_no = Player_Info.instance.User_no,
                }
             );
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;

        // On error the handler runs and the existing list is left untouched.
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        TimeEventBossRaid raidevet = new TimeEventBossRaid();

        raidevet.ClearAll();//이전시간표 삭제.

        // The list is cleared only after a successful reply, then filled in the server's order.
        m_BossRaidPeriodlist.Clear();
        foreach (var period in output.data)
        {
            BossRaidPeriodinfo info = new BossRaidPeriodinfo();
            if (period == null)
            {
                continue;
            }

            info.index = period.index;
            info.fromHour = period.fromHour;
            info.fromMinute = period.fromMinute;
            info.endHour = period.endHour;
            info.endMinute = period.endMinute;

            DateTime fixStartTime, fixEndTime;
            // Converts the stored hours and minutes into start and end DateTime values for this
            // entry.
            BossRaidTimeConvert(info, out fixStartTime, out fixEndTime);

            info.startTime = fixStartTime;
            info.endTime = fixEndTime;

            m_BossRaidPeriodlist.Add(info);
        }
    }

    /// <summary>
    /// Gets the match server address and port from the web server.
    /// </summary>
    public IEnumerator WebBossRaidServerIPandPort()
    {
        // Cleared first, so if the call fails IsValidServerIP returns false.
        bossriadserver = string.Empty;
        bossraidport = 0;
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_game_real_raid_get_match_server_ip> arEncrypt =
            CryptoFacade.EncryptCallServiceEx<o_game_real_raid_get_match_server_ip, i_game_real_raid_get_match_server_ip, Arena>(
                webFacade,
                webFacade.Service.P_GAME_REAL_RAID_GET_MATCH_SERVER_IP,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_game_real_raid_get_match_server_ip()
                {
                    i_user_no = Player_Info.instance.User_no,
                }
             );
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            // Touch input is turned back on before the error is handled.
            Player_Info.instance.useTouch(true);

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        bossriadserver = output.ip;
        bossraidport = output.port;
    }

    /// <summary>
    /// True only when a host string is stored and the port is nonzero.
    /// </summary>
    public bool IsValidServerIP()
    {
        if (string.IsNullOrEmpty(bossriadserver) || bossraidport == 0)
            return false;

        return true;
    }

    /// <summary>
    /// Reports a round end with the given result flag, cast to a byte, for the game number from the
    /// last successful start, and syncs gems and coins from the reply.
    /// </summary>
    public IEnumerator WebBossRaidRoundEndError(int i_win_flag)
    {
        i_game_real_raid_round_end tempClass = new i_game_real_raid_round_end()
        {
            i_user_no = Player_Info.instance.User_no,
            i_game_no = Player_Info.instance.Boss_Raid_NO,
            i_win_flag = (byte)i_win_flag,
        };

        // The first user info is taken as the local player, as in WebBossRaidStart; if it is not a
        // NetGameUserInfo no request is sent.
        NetInfo NetUserInfo = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetUserInfos()[0];

        NetGameUserInfo MyUserInfo = NetUserInfo as NetGameUserInfo;

        if (MyUserInfo != null)
        {
            NetGameUserInfo.ContributeInfo contributeInfo = MyUserInfo.GetContributeInfo();
            // Ranking points and play seconds are sent only when the contribution info is valid;
            // otherwise those fields keep their defaults.
            if (contributeInfo.IsValid())
            {
                tempClass.i_raid_add_point = (int)contributeInfo.rankingPoint;
                tempClass.i_play_real_sec = (int)contributeInfo.playTime;
            }

            WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
            webFacade.Service.EShdValue = CryptoFacade._header;

            CoroutineExention.Coroutine<o_game_real_raid_round_end> arEncrypt =
                CryptoFacade.EncryptCallServiceEx<o_game_real_raid_round_end, i_game_real_raid_round_end, Arena>(
                    webFacade,
                    webFacade.Service.P_GAME_REAL_RAID_ROUND_END,
                    webFacade.Service.BeginSP_CALL_RAW,
                    webFacade.Service.EndSP_CALL_RAW,
                    tempClass);
            yield return arEncrypt.coroutine;

            var output = arEncrypt.Value;

            if (output.o_result != 0)
            {
                yield return RootScript.HandleLogicErrorWebService(output);
                yield break;
            }

            // The reply's gem count replaces the local one, and both play coin types are resynced.
            Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
            Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.NetPlay).SetServerSyncInfo(output.o_p_coin_r, output.o_passed_sec_r);
            Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_p_coin_m, output.o_passed_sec_m);

            yield break;
        }
    }

    /// <summary>
    /// Sets the black overlay's alpha to each factor from Loops.LinearFactor over 0.2 seconds, one
    /// value per frame.
    /// </summary>
    IEnumerator FadeIn()
    {
        foreach (float factor in Loops.LinearFactor(0.2f))
        {
            SceneState_SelectChar.instance.blackSprite.alpha = factor;
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Sets the alpha to one minus each factor over 0.3 seconds, one value per frame.
    /// </summary>
    IEnumerator FadeOut()
    {
        foreach (float factor in Loops.LinearFactor(0.3f))
        {
            SceneState_SelectChar.instance.blackSprite.alpha = 1.0f - factor;
            yield return new WaitForEndOfFrame();
        }
    }
}


/// <summary>
/// One timetable entry from the web server; WebBossRaidPeriod fills the index and hour and minute
/// fields and sets startTime and endTime from them.
/// </summary>
public class BossRaidPeriodinfo
{
    public int index = 0;
    public int fromHour = 0;
    public int fromMinute = 0;
    public int endHour = 0;
    public int endMinute = 0;

    public int maxTicket = 0;

    public bool period = false;

    public DateTime expire_time = DateTime.Today;

    public DateTime startTime = DateTime.Today;
    public DateTime endTime = DateTime.Today;

    public BossRaidPeriodinfo() { }

    /// <returns>시간 체크에 의한 이벤트 진행 여부.</returns>
    public bool IsActive()
    {
        if (Player_Info.InServerTime(startTime, endTime) == true)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the result of Player_Info.IsServerTimeOut for endTime unchanged.
    /// </summary>
    public bool IsTimeOut()
    {
        bool retValue = Player_Info.IsServerTimeOut(endTime);

        if (false == retValue)
            return false;
        else
            return true;
    }

    /// <summary>
    /// Builds "start ~ end", each side made of month, day, hour and minute, each number followed by
    /// its localized unit and skipped when it is zero. For example, 3/14 9:00 to 3/14 11:30 gives
    /// "3 Month 14 Day 9 Hour  ~ 3 Month 14 Day 11 Hour 30 Minute", with the unit words in the
    /// locale's own form.
    /// </summary>
    public string event_time
    {
        get
        {
            StringBuilder strBuilder = new StringBuilder();

            if (startTime.Month != 0)
            {
                strBuilder.Append(startTime.Month.ToString());
                strBuilder.Append(LocaleString.Find("Common.Month"));
                strBuilder.Append(" ");
            }


            if (startTime.Day != 0)
            {
                strBuilder.Append(startTime.Day.ToString());
                strBuilder.Append(LocaleString.Find("Common.Day"));
                strBuilder.Append(" ");
            }


            if (startTime.Hour != 0)
            {
                strBuilder.Append(startTime.Hour.ToString());
                strBuilder.Append(LocaleString.Find("Common.Hour_1"));
                strBuilder.Append(" ");
            }

            // No space follows the minute, so the " ~ " separator comes right after it.
            if (startTime.Minute != 0)
            {
                strBuilder.Append(startTime.Minute.ToString());
                strBuilder.Append(LocaleString.Find("Common.Minute"));

            }


            strBuilder.Append(" ~ ");

            if (endTime.Month != 0)
            {
                strBuilder.Append(endTime.Month.ToString());
                strBuilder.Append(LocaleString.Find("Common.Month"));
                strBuilder.Append(" ");
            }


            if (endTime.Day != 0)
            {
                strBuilder.Append(endTime.Day.ToString());
                strBuilder.Append(LocaleString.Find("Common.Day"));
                strBuilder.Append(" ");
            }


            if (endTime.Hour != 0)
            {
                strBuilder.Append(endTime.Hour.ToString());
                strBuilder.Append(LocaleString.Find("Common.Hour_1"));
                strBuilder.Append(" ");
            }

            if (endTime.Minute != 0)
            {
                strBuilder.Append(endTime.Minute.ToString());
                strBuilder.Append(LocaleString.Find("Common.Minute"));

            }


            return strBuilder.ToString();

        }
    }
}
