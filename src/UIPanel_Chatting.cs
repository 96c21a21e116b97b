/*
 * Shows the chat list for one of three groups (public, guild or raid) whose messages live in
 * ChattingManager. Start creates MaxChatCount reusable row objects under Grid, fills them, then
 * sets finished. After that, Update checks the manager's isRefreshPanel flag about every 0.3
 * seconds and, when it is raised, copies the current group's list into the rows and scrolls to the
 * bottom. The checkbox handlers change CurrentGroup and raise the flag; the guild and raid choices
 * fall back to public when they are not allowed. OnSubmit blocks the same text sent again within 3
 * seconds, and otherwise sends it through the script listener or the boss-raid game mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 채팅 (전체 / 길드 / 레이드)
[UIPanelPrefab("Prefabs/UI/MainChatting/Panel_Chatting", "Anchor_Center")]
public class UIPanel_Chatting : MonoBehaviour
{
    public UICheckbox Checkbox_Public;
    public UICheckbox Checkbox_Guild;
    public UICheckbox Checkbox_Raid;

    /// <summary>
    /// Rewritten by SetTitle on every list refresh, so it always follows CurrentGroup.
    /// </summary>
    public UILabel labelTitle;

    /// <summary>
    /// Parent of the row objects built from ChattingPrefab; rows are reused by child index rather
    /// than created per message.
    /// </summary>
    public GameObject Grid;
    public GameObject ChattingPrefab;
    /// <summary>
    /// Its widgetsAreStatic is switched off while rows are added, and its UIDraggablePanel is what
    /// Coroutine_ScrollToEnd moves.
    /// </summary>
    public UIPanel panel;

    [SerializeField]
    private UIInput input_Message;

    /// <summary>
    /// Stays null when RootScript has no BestHttpChattingListener; every send path in OnSubmit then
    /// skips the network call but still clears the input.
    /// </summary>
    BestHttpChattingListener scriptListener;

    /// <summary>
    /// Set only at the end of Start; until then Update never redraws and OnSubmit ignores input.
    /// </summary>
    private bool finished;

    // 화면에 보이는 메세지
    List<ChattingManager.chat_msg> showMessage = new List<ChattingManager.chat_msg>();

    // 이전 메세지 보낸 시간
    float lastSendTime;
    // 이전 보낸 메세지
    string lastSendText = "Hi";

    /// <summary>
    /// Starts above activeTime, so the first Update call passes the timer check at once.
    /// </summary>
    float delaTime = 2f;
    float activeTime = 0.3f;

    private void Awake()
    {
        PanelRoot.Register(this);

        UndoRoot.StackPanel(this);

        // OnFinish runs once the show animation ends and re-syncs the checkboxes with
        // CurrentGroup.
        GetComponent<UIShowHidePanelAlphaScale>().onShowFinished = OnFinish;

        // 채팅창이 열리면 Http적으로 다시 접속을 시작
        WebSocketClient.ResetRetryCount();
    }

    private void OnDestroy()
    {
        // 레퍼런스를 날린다.
        Checkbox_Public = null;
        Checkbox_Guild = null;
        labelTitle = null;
        Grid = null;
        ChattingPrefab = null;
        panel = null;
        input_Message = null;
        scriptListener = null;
    }

    private void OnFinish()
    {
        // Raising the flag makes the next Update poll redraw the list once finished is true.
        ChattingManager.instance.isRefreshPanel = true;

        // Any group other than public or raid is treated as guild, here and in every other group
        // switch in this panel.
        if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Public)
        {
            Checkbox_Public.isChecked = true;
        }
        else if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Raid)
        {
            Checkbox_Raid.isChecked = true;
        }
        else
        {
            Checkbox_Guild.isChecked = true;
        }
    }

    void OnClick_CheckBox_Public(bool isActive)
    {
        // Each checkbox handler ignores the uncheck event, so only the box that became checked
        // acts.
        if (!isActive)
            return;

        ChattingManager.instance.CurrentGroup = ChattingManager.CHATTING_GROUP.Chat_Public;
        ChattingManager.instance.isRefreshPanel = true;
    }

    void OnClick_CheckBox_Guild(bool isActive)
    {
        if (!isActive)
            return;

        // A guild_no of 0 counts as having no guild: a localized notice is added, with {0}
        // replaced by the user number and {1} by the nickname, and Public is checked again while
        // CurrentGroup is left unchanged.
        if (GuildManager.instance.MyGuildInfo.guild_no == 0)
        {
            string text = LocaleString.Find("Lobby.Chatting.NoGuild");
            text = text.Replace("{0}", Player_Info.instance.User_no.ToString());
            text = text.Replace("{1}", Player_Info.instance.NicName);

            ChattingManager.chat_msg msg = new ChattingManager.chat_msg();
            msg.type = "PlainText";
            msg.body = text;

            ChattingManager.instance.AddMessage(msg);

            // Only set when needed, so an already checked Public box is not toggled again.
            if (!Checkbox_Public.isChecked)
            {
                Checkbox_Public.isChecked = true;
            }
            return;
        }

        ChattingManager.instance.CurrentGroup = ChattingManager.CHATTING_GROUP.Chat_Guild;
        ChattingManager.instance.isRefreshPanel = true;
    }

    void OnClick_CheckBox_Raid(bool isActive)
    {
        if (!isActive)
            return;

        // Raid chat is allowed when either the net-play wait room panel is open or the current
        // level is a NetBossRaid level; otherwise selection falls back to Public.
        if (RaidCheck1() == false && RaidCheck2() == false)
        {
            if (!Checkbox_Public.isChecked)
            {
                Checkbox_Public.isChecked = true;
            }
            return;
        }

        ChattingManager.instance.CurrentGroup = ChattingManager.CHATTING_GROUP.Chat_Raid;
        ChattingManager.instance.isRefreshPanel = true;
    }

    // 총사냥 멀티
    private bool RaidCheck1()
    {
        // True only while PanelRoot holds a UIPanel_NetPlayWaitRoom.
        if (!PanelRoot.Contains<UIPanel_NetPlayWaitRoom>())
        {
            return false;
        }
        return true;
    }

    // 공성전
    private bool RaidCheck2()
    {
        // All of the scene state, the level and a NetBossRaid level type must be present for this
        // to return true.
        if (SceneState_Level.instance == null || Level.instance == null || Level.instance.type != Level.eType.NetBossRaid)
        {
            return false;
        }
        return true;
    }

    void SetTitle()
    {
        if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Public)
        {
            // The public title is a format string with the manager's room_no inserted at {0}.
            labelTitle.text = string.Format(LocaleString.Find("Lobby.RoomChat"), ChattingManager.instance.room_no);
        }
        else if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Raid)
        {
            labelTitle.text = LocaleString.Find("Lobby.BossRaid.BossRaidChat");
        }
        else
        {
            labelTitle.text = LocaleString.Find("Lobby.Chatting.Guild");
        }
    }

    /// <summary>
    /// The order matters: checkbox visibility, group selection, listener lookup, row creation,
    /// first fill, depth, and finally the finished flag.
    /// </summary>
    IEnumerator Start()
    {
        ChattingManager.instance.isRefreshPanel = true;

        // 춍사냥 멀티 진입시 총사냥 채팅을 켠다.
        if (!PanelRoot.Contains<UIPanel_NetPlayWaitRoom>())
        {
            // Hidden unless the wait room is open; the NetBossRaid check that follows turns it
            // back on inside a boss-raid level.
            Checkbox_Raid.gameObject.SetActive(false);
        }

        // 공성전
        if(SceneState_Level.instance != null && Level.instance != null && Level.instance.type == Level.eType.NetBossRaid && Checkbox_Raid.gameObject.activeSelf == false)
        {
            Checkbox_Raid.gameObject.SetActive(true);
        }
        if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Public)
        {
            Checkbox_Public.isChecked = true;
        }
        else if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Raid)
        {
            Checkbox_Raid.isChecked = true;
        }
        else
        {
            Checkbox_Guild.isChecked = true;
        }


        // 스크립트 리스너 가져옴!
        if (RootScript.ContainsKey<BestHttpChattingListener>())
        {
            scriptListener = RootScript.Get<BestHttpChattingListener>();
        }


        // 기본 채팅 띄우기
        yield return StartCoroutine(Coroutine_AddDefaultChattingList());

        // Runs only after the rows exist, because the refresh writes into existing Grid children
        // and never creates new ones.
        yield return StartCoroutine(Coroutine_Update_List());

        // The panel's z depth is -50 in the Character_select scene and -225 in every other scene.
        if (Application.loadedLevelName == "Character_select")
        {
            var pos = transform.localPosition;
            pos.z = -50f;
            transform.localPosition = pos;
        }
        else
        {
            var pos = transform.localPosition;
            pos.z = -225f;
            transform.localPosition = pos;
        }

        finished = true;
        yield break;
    }

    void Update()
    {    
        // 채팅이 들어왔을 때에만 업데이트
        delaTime += Time.deltaTime;
        // Together with the reset below, this limits the refresh check to about once every 0.3
        // seconds, even before finished is set.
        if( delaTime < activeTime )
        {
            return;
        }
        delaTime = 0f;

        if (!finished)
            return;
        if (ChattingManager.instance.isRefreshPanel == false)
            return;

        // The flag is cleared before the coroutine starts, so a message arriving during the redraw
        // raises it again for the next poll.
        ChattingManager.instance.isRefreshPanel = false;
        StartCoroutine(Coroutine_Update_List());
    }

    IEnumerator Coroutine_Update_List()
    {
        // showMessage is rebuilt from scratch as a copy of the current group's list from the
        // manager on each refresh.
        showMessage.Clear();

        SetTitle();

        if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Public)
        {
            for (int chatMessageIndex = 0; chatMessageIndex < ChattingManager.instance.pushMessage.Count; chatMessageIndex++)
            {
                showMessage.Add(ChattingManager.instance.pushMessage[chatMessageIndex]);
            }
        }
        else if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Raid)
        {
            // 보스레이드 채팅 보여줌
            for (int chatMessageIndex = 0; chatMessageIndex < ChattingManager.instance.BossRaidMessage.Count; chatMessageIndex++)
            {
                showMessage.Add(ChattingManager.instance.BossRaidMessage[chatMessageIndex]);
            }
        }
        else
        {
            for (int chatMessageIndex = 0; chatMessageIndex < ChattingManager.instance.guildMessage.Count; chatMessageIndex++)
            {
                showMessage.Add(ChattingManager.instance.guildMessage[chatMessageIndex]);
            }
        }

        // 리스트들 갱신
        for (int index = 0; index < Grid.transform.childCount; index++)
        {
            // Rows are matched to messages by child index. With 5 rows and 3 messages, rows 0–2
            // get messages and rows 3–4 get null and are blanked. A child without UIChattingNewRow
            // is skipped but still uses up its index, and messages past the child count are not
            // shown.
            var newRow = Grid.transform.GetChild(index).GetComponent<UIChattingNewRow>();

            if (newRow == null)
                continue;

            if (showMessage.Count <= index)
            {
                newRow.msgString = null;
                newRow.UpdateInfo();
            }
            else
            {
                newRow.msgString = showMessage[index];
                newRow.UpdateInfo();
            }
        }

        // Scrolling waits until every row has been updated, so the bounds include the new text.
        yield return StartCoroutine(Coroutine_ScrollToEnd());
    }

    // 기본 채팅 줄 생성
    IEnumerator Coroutine_AddDefaultChattingList()
    {
        // The panel's widgetsAreStatic value is saved, turned off while the rows are added and
        // repositioned, and then restored.
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        var i = 0;
        // Creates MaxChatCount rows up front; each one draws its empty state because msgString has
        // not been set yet.
        while (i < ChattingManager.instance.MaxChatCount)
        {
            var chattingRow = NGUITools.AddChild(Grid, ChattingPrefab);
            chattingRow.GetComponent<UIChattingNewRow>().UpdateInfo();

            i++;
        }

        // Lays the new rows out in the grid before the first fill.
        Grid.GetComponent<UIGrid>().Reposition();

        panel.widgetsAreStatic = widgetsAreStatic;

        yield break;
    }

    //전체 채팅 스크롤을 맨 아래로...
    public IEnumerator Coroutine_ScrollToEnd()
    {
        // Waits three end-of-frame points so the grid and panel bounds have updated before they
        // are read.
        for (int waitFrame = 0; waitFrame < 3; ++waitFrame)
        {
            yield return new WaitForEndOfFrame();
        }

        UIDraggablePanel drag = panel.GetComponent<UIDraggablePanel>();
        Vector4 clipRange = drag.panel.clipRange;
        // clipRange.y is the centre and w the height of the clip area, so this is its bottom edge.
        // With y = 0 and w = 400, areaY is -200; if the content bottom is -500, the panel moves up
        // by 300 so the last line sits on the bottom edge.
        float areaY = clipRange.y - drag.panel.clipRange.w * 0.5f;

        float contentY = drag.bounds.min.y;

        drag.MoveRelative(new Vector3(0f, areaY - contentY, 0f));
    }

    // 모든 채팅 리스트 삭제
    public void DeleteAllChattingList()
    {
        // An empty grid returns early without touching the parent panel.
        int childCount = Grid.transform.childCount;
        if (childCount <= 0)
            return;

        UIPanel parent = NGUITools.FindInParents<UIPanel>(Grid);

        bool widgetsAreStatic = parent.widgetsAreStatic;
        parent.widgetsAreStatic = false;

        // Children are destroyed from last to first so the remaining indices stay valid while the
        // loop runs.
        for (int i = childCount - 1; i >= 0; --i)
        {
            var trans = Grid.transform.GetChild(i);
            if (trans == null) continue;

            var go = trans.gameObject;

            if (go != null)
            {
                NGUITools.DestroyImmediate(go);
            }
        }

        // Detaches whatever is still parented, which leaves the grid with no children.
        Grid.transform.DetachChildren();

        parent.widgetsAreStatic = widgetsAreStatic;
    }

    // 닫기 버튼
    public void OnClick_Exit()
    {
        // The rows are destroyed before hiding; a later Start on a new instance builds fresh rows.
        DeleteAllChattingList();
        PanelRoot.Hide<UIPanel_Chatting>();
    }

    // 채널 선택
    public void OnButton_Click_Channel()
    {
        PanelRoot.Show<UIPanel_SelectChannel>().Open();
    }

    // 채팅 입력
    public void OnSubmit()
    {
        TweenPosition(false);

        if (!finished) return;

        // 제한시간 아니고, 이전에 보낸 문자와 다르니깐 전송해도 됨
        float remainTime = lastSendTime + 3f - Time.realtimeSinceStartup;
        // Sending is refused only when both conditions hold: under 3 seconds since the last send,
        // and the same text. If the last send was at 10.0 and the time is now 11.2, remainTime is
        // 1.8, and the notice shows {2} as Ceil(1.8) = 2. Different text is sent at any time.
        if (remainTime > 0 && lastSendText.Equals(input_Message.text))
        {
            string text = LocaleString.Find("Lobby.Chatting.Frequently");
            text = text.Replace("{0}", Player_Info.instance.User_no.ToString());
            text = text.Replace("{1}", Player_Info.instance.NicName);
            text = text.Replace("{2}", Mathf.Ceil(remainTime).ToString());

            ChattingManager.chat_msg msg = new ChattingManager.chat_msg();
            // The notice's type is chosen from the current group before it is added to the
            // manager.
            if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Public)
            {
                msg.type = "PlainText";
            }
            else if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Raid)
            {
                msg.type = "NetPlay";
            }
            else
            {
                msg.type = "ClanText";
            }
            msg.body = text;

            ChattingManager.instance.AddMessage(msg);

            input_Message.text = string.Empty;

            // Raised so the notice appears on the next poll, since nothing was sent to the server.
            ChattingManager.instance.isRefreshPanel = true;
        }
        else
        {
            // The time and text are recorded before sending, so the 3-second check applies even
            // when no listener was found.
            lastSendTime = Time.realtimeSinceStartup;
            lastSendText = input_Message.text;
            if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Public)
            {
                // 서버로 보내기
                if (null != scriptListener)
                    scriptListener.SendChatMessage(input_Message.text);
            }
            else if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Raid)
            {
                if (null != scriptListener)
                {
                    // Raid chat carries the sender's nickname in front of the text, as "nickname :
                    // message".
                    string playerMessage = Player_Info.instance.NicName + " : " + input_Message.text;
                    // 게임 시작된 상태이면 인게임 채팅을 보내자~
                    if (NetGameMode.GetGameModet<NetGameMode>().IsProgressState(NetGameMode.ELogicProgressState.Room_GameStart))
                    {
                        // When the game mode is in the Room_GameStart state the room channel is
                        // used; otherwise the match channel is used.
                        NetGameMode.GetGameModet<NetBossRaidGameMode>().Room_SendChat(playerMessage);
                    }
                    else
                    {
                        NetGameMode.GetGameModet<NetBossRaidGameMode>().Match_SendChat(playerMessage);
                    }
                }                
            }
            else
            {
                if (null != scriptListener)
                    scriptListener.SendClanChatMessage(input_Message.text);
            }

            // The input is cleared after every accepted send, whichever branch sent it.
            input_Message.text = string.Empty;
        }
    }

    void TweenPosition(bool i_bMove)
    {
        
    }

    public void OnClick_Input()
    {
        TweenPosition(true);
    }
}
