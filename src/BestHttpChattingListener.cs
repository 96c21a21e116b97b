/*
 * Connects the game to a chat server over a websocket and translates between chat JSON and game
 * actions. Awake registers the component with RootScript, and Start installs it as the
 * WebSocketClient listener, builds a session from the player and login numbers, and connects. Each
 * Send method wraps its text in a typed input_msg and serializes it with LitJson. OnMessage parses
 * each incoming chat_msg, handles control messages by their type string, and passes the rest on to
 * ChattingManager and the chat UI.
 */
using System;
using UnityEngine;
using GameKernel;

public class BestHttpChattingListener : MonoBehaviour
	, WebSocketClient.IListener
{
	void Awake()
	{
        // Registers only if no instance is registered yet, so the first one stays the registered
        // one.
        if (!RootScript.ContainsKey<BestHttpChattingListener>())
            RootScript.Register<BestHttpChattingListener>(this);
	}
	
	// Use this for initialization
	void Start ()
	{
        // The listener is installed before connecting so OnMessage is in place from the first
        // message.
        WebSocketClient.SetListener (this);

        WebSocketClient.Session session = new WebSocketClient.Session ();
        session.user_no = Player_Info.instance.User_no.ToString ();
        // The session number the login gave is sent with the user number, for the chat server to
        // check that the two belong together.
        session.session_key = CryptoFacade.SessionNo.ToString ();

        WebSocketClient.SetSession (session);

        WebSocketClient.Connect ();
    }
	
    void OnDestroy()
    {
        // Undoes the SetListener call made in Start.
        WebSocketClient.RemoveListener (this);
    }

    /// <summary>
    /// The invite is encoded twice: the target and room fields become a JSON string inside
    /// input_msg.text, then the whole message is serialized again, so the text field carries
    /// escaped JSON.
    /// </summary>
    public void SendInviteRealRaidMessage(long target_no, ushort room_index, uint room_key)
    {
        ChattingManager.input_invite_text text = new ChattingManager.input_invite_text ();
        text.target_no = target_no;
        text.room_index = room_index;
        text.room_key = room_key;

        ChattingManager.input_msg body = new ChattingManager.input_msg ();
        body.text = LitJson.JsonMapper.ToJson (text);
        body.type = "InviteRealRaid";

        string json = LitJson.JsonMapper.ToJson (body);

        WebSocketClient.Send (json);
    }

    public void SendChatMessage( string message )
    {
        // Null or empty text is dropped without sending anything.
        if ( string.IsNullOrEmpty( message ) )
            return;

        ChattingManager.input_msg body = new ChattingManager.input_msg ();
        body.text = message;
        body.type = "User";

        string json = LitJson.JsonMapper.ToJson( body );

        WebSocketClient.Send (json);
    }

    /// <summary>
    /// The clan number travels as decimal text in the text field, typed EnterClan.
    /// </summary>
    public void EnterClanChannel( int clan_no )
    {
        ChattingManager.input_msg body = new ChattingManager.input_msg();
        body.text = clan_no.ToString();
        body.type = "EnterClan";

        string json = LitJson.JsonMapper.ToJson(body);

        WebSocketClient.Send(json);
    }

    /// <summary>
    /// Uses the same envelope as SendChatMessage but typed Clan, and empty text is likewise
    /// dropped.
    /// </summary>
    public void SendClanChatMessage(string message)
    {
        if (string.IsNullOrEmpty(message))
            return;

        ChattingManager.input_msg body = new ChattingManager.input_msg();
        body.text = message;
        body.type = "Clan";

        string json = LitJson.JsonMapper.ToJson(body);

        WebSocketClient.Send(json);
    }

    /// <summary>
    /// Handled types fall into two groups: AdminNoti, DisconnectUser and InviteRealRaid return
    /// after their own handling, while HeroGacha, Enter, ClanKicked, ClanText and ClanAction do
    /// extra work and then fall through to the chat list at the end. Any other type goes straight
    /// to that list.
    /// </summary>
    public void OnMessage( string text )
    {
        try
        {
            ChattingManager.chat_msg body = LitJson.JsonMapper.ToObject<ChattingManager.chat_msg>(text);

            if ( null == body )
            {
                Debug.LogWarning("[CHAT] unknown chat textbody ");
                return;
            }
            else if (body.type == "HeroGacha")
            {
                // The nested body is itself JSON and is parsed into a second type; a gacha message
                // whose hero index has no row in Table_Hero_Info is dropped rather than shown.
                ChattingManager.chat_msg.hero_get_body hero_body = LitJson.JsonMapper.ToObject<ChattingManager.chat_msg.hero_get_body>(body.body);

                if (null == hero_body )
                    return;

                Record_Hero_Info record_hero_grade = GameDatabase.FindRecord("Table_Hero_Info", hero_body.index) as Record_Hero_Info;

                if (null == record_hero_grade)
                    return;
            }
            // This is a plain if, not else-if: the group number from Enter is kept as the current
            // room number and the message is still listed.
            if (body.type == "Enter")
            {
                ChattingManager.instance.room_no = body.group_no;
            }
            // Resets the open chat panel's title to the room chat label filled with the stored
            // room number.
            if (body.type == "ClanKicked" && PanelRoot.Contains<UIPanel_Chatting>())
            {
                PanelRoot.Get<UIPanel_Chatting>().labelTitle.text = string.Format(LocaleString.Find("Lobby.RoomChat"), ChattingManager.instance.room_no);
            }

            if (body.type == "AdminNoti")
            {
                // The notice goes to the server notice panel, reusing it if it is already open,
                // and is never added to the chat list.
                ChattingManager.chat_msg.plain_text_body noti_body = LitJson.JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(body.body);
                if (null != noti_body)
                {
                    if (PanelRoot.Contains<UIPanel_Message_ServerNotice>())
                    {
                        PanelRoot.Get<UIPanel_Message_ServerNotice>().ShowMessage(noti_body.text);
                    }
                    else
                    {
                        PanelRoot.Show<UIPanel_Message_ServerNotice>().ShowMessage(noti_body.text);
                    }
                }
                return;
            }
            if (body.type == "DisconnectUser")
            {
                // A fixed notice is shown with LevelFacade.Quit passed as its callback, and the
                // message is not listed.
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
                    "서버에서 연결을 끊었습니다. 접속이 종료됩니다."
                    , LevelFacade.Quit
                );
                return;
            }
            if (body.type == "ClanText")
            {
                ChattingManager.chat_msg.plain_text_body clan_body = LitJson.JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(body.body);
                if (null != clan_body)
                {
                    // The body's index is kept as ChattingManager's TimeStamp before the message
                    // is listed.
                    ChattingManager.instance.TimeStamp = clan_body.index;
                }
            }
            if (body.type == "ClanAction")
            {
                ChattingManager.chat_msg.clan_action_body clan_body = LitJson.JsonMapper.ToObject<ChattingManager.chat_msg.clan_action_body>(body.body);

                // The same parsed action goes to both the guild board and the action receiver, and
                // is then also listed as chat.
                GuildManager.instance.AddGuildBoard(clan_body);
                GuildActionReceiver.instance.AddAction(clan_body);
            }
            if (body.type == "InviteRealRaid")
            {
                // A stored 0 drops the invite; a missing key defaults to 1, so invites get through
                // unless the preference was set to 0.
                int inviteAllowed = PlayerPrefs.GetInt("__RaidInviteRefuse__", 1);
                if (inviteAllowed == 0)
                {
                    return;
                }
                ChattingManager.chat_msg.invite_real_raid_body invite_body = LitJson.JsonMapper.ToObject<ChattingManager.chat_msg.invite_real_raid_body>(body.body);
                // The invite is handed on only when a boss raid game exists and the body parsed;
                // in either case the message is not listed.
                NetPlay_BossRaidGame net_play = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();

                if (net_play != null && invite_body != null)
                {
                    net_play.OnInviteRealRaid(invite_body.room_index, invite_body.room_key, invite_body.invite_nick_name);
                }

                return;
            }            

            RootScript.Get<UIChatting>().ShowText(true);

            ChattingManager.instance.AddMessage(body);
        }
        catch (Exception ex)
        {
            // Any parse or handling error is logged and the message is dropped, with nothing
            // rethrown to WebSocketClient.
            Debug.LogWarning( string.Format("[CHAT] OnMessage catch ex {0}", ex.Message ));
        }
    }
}
