using System.Collections.Generic;
using LitJson;

/// <summary>
/// Chat history of the lobby: messages from the chat server (and the game's own notices) are kept
/// per group (the public room, the clan, the boss raid room), MaxChatCount each, newest last.
/// Adding a message sets isRefreshPanel so the chat panel redraws.
/// </summary>
public class ChattingManager
{
	public enum CHATTING_GROUP
	{
		Chat_Public,
		Chat_Guild,
		Chat_Raid,
	}

	/// <summary>
	/// What the client sends: type names the kind ("User", "Clan", "EnterClan", ...).
	/// </summary>
	public class input_msg
	{
		public string type;
		public string text;
	}

	public class input_invite_text
	{
		public long target_no;
		public ushort room_index;
		public uint room_key;
	}

	/// <summary>
	/// What the chat server sends: type names the kind, body holds its JSON (the game's own notices
	/// are put in the same form as they are added), group_no the room entered.
	/// </summary>
	public class chat_msg
	{
		public string type;
		public string body;
		public int group_no;

		public class plain_text_body
		{
			public long u_no;
			public string u_name;
			public string text;
			public int index;
		}

		public class hero_get_body
		{
			public long u_no;
			public string u_name;
			public int index;
			public string rs;
		}

		public class kick_user_body
		{
			public long t_no;
			public string t_name;
		}

		public class ranker_enter_body
		{
			public long u_no;
			public string u_name;
			public string rank_type;
			public int rank;
		}

		public class arena_rank
		{
			public string u_name;
			public int u_rank;
		}

		public class invite_real_raid_body
		{
			public ushort room_index;
			public uint room_key;
			public string invite_nick_name;
		}

		/// <summary>
		/// A clan board entry: a is the action (E_Type), b the user's name, c to e its figures.
		/// </summary>
		public class clan_action_body
		{
			public enum E_Type
			{
				GdJoin,
				GdLeave,
				GdKick,
				GdChgM,
				GdChgS,
				GDChgN,
				GdInfoU,
				GdCInfoU,
				GdLvUp,
				GdAttend,
				GdTalk,
				GdShop,
				GdShopC,
				GdBuffC,
				GdManitto,
				CharBuy,
				CharRnd,
				ShopPester,
				BossDamage,
				BossKill,
				BossRespawn,
				BossSkip,
				SiegeDecl,
				SiegeSU,
				SiegeS,
				SiegeF,
				SiegeFS,
			}

			public int a;
			public string b;
			public string c;
			public string d;
			public string e;
		}
	}

	static ChattingManager _instance = null;
	public static ChattingManager instance
	{
		get
		{
			if (_instance == null)
				_instance = new ChattingManager();
			return _instance;
		}
	}

	public int MaxChatCount = 50;
	public CHATTING_GROUP CurrentGroup = CHATTING_GROUP.Chat_Public;
	public bool isRefreshPanel = false;
	public int room_no = 0;
	/// <summary>
	/// Index of the last clan message seen.
	/// </summary>
	public int TimeStamp = 0;
	/// <summary>
	/// Text of the newest user message, for the one-line chat notice.
	/// </summary>
	public string LastMessage = string.Empty;

	public List<chat_msg> pushMessage = new List<chat_msg>();
	public List<chat_msg> guildMessage = new List<chat_msg>();
	public List<chat_msg> BossRaidMessage = new List<chat_msg>();

	public void Initialize()
	{
		pushMessage.Clear();
		guildMessage.Clear();
		BossRaidMessage.Clear();
		CurrentGroup = CHATTING_GROUP.Chat_Public;
		room_no = 0;
		TimeStamp = 0;
		LastMessage = string.Empty;
		isRefreshPanel = true;
	}

	public void AddMessage(chat_msg msg)
	{
		List<chat_msg> messages = pushMessage;
		switch (msg.type)
		{
		case "ClanText":
		case "ClanKicked":
		case "ClanQuited":
		case "ClanDestroy":
		case "ClanEnter":
		case "ClanLeave":
		case "ClanAction":
		case "EnterClan":
			messages = guildMessage;
			break;
		case "NetPlay":
			messages = BossRaidMessage;
			break;
		}

		messages.Add(msg);
		if (messages.Count > MaxChatCount)
			messages.RemoveAt(0);

		if (msg.type == "PlainText" || msg.type == "ClanText")
		{
			chat_msg.plain_text_body plain = PlainBodyOf(msg);
			LastMessage = string.IsNullOrEmpty(plain.u_name) ? plain.text : plain.u_name + " : " + plain.text;
		}
		else if (msg.type == "NetPlay")
			LastMessage = msg.body;

		isRefreshPanel = true;
	}

	/// <summary>
	/// A user message's body is a plain_text_body, which the chat rows read; a notice of the game's
	/// own comes as plain text and is put in one with no sender.
	/// </summary>
	static chat_msg.plain_text_body PlainBodyOf(chat_msg msg)
	{
		try
		{
			chat_msg.plain_text_body plain = JsonMapper.ToObject<chat_msg.plain_text_body>(msg.body);
			if (plain != null)
				return plain;
		}
		catch (JsonException)
		{
		}
		chat_msg.plain_text_body notice = new chat_msg.plain_text_body { u_name = string.Empty, text = msg.body ?? string.Empty };
		msg.body = JsonMapper.ToJson(notice);
		return notice;
	}
}
