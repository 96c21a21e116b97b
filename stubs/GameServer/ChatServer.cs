// Stand-in of the game's chat server: a web socket on 127.0.0.1 (ws://127.0.0.1:PORT/chat?user_no=N&session_key=K), JSON texts each way.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// Each connection is a member, known by the user_no of its URL. On connecting it is put in
    /// public room 1 and told so (Enter, group_no the room), and a guild's member in its guild's channel; ChangeRoom moves it to another room
    /// and answers Enter again. EnterClan puts it in a clan's channel (answered with EnterClan;
    /// the others there get ClanEnter, and ClanLeave when it goes). A User text goes to everyone
    /// in its room as PlainText, a Clan text to everyone in its clan as ClanText, the sender too
    /// (the client shows its own texts only as they come back), with the sender's number and name
    /// and the group's running index. An InviteRealRaid goes to the target user's connections.
    /// The handshake and the frames are RFC 6455's, text frames only (Mono's HttpListener does
    /// not accept web sockets).
    /// </summary>
    public class ChatServer : IDisposable
    {
        public const string Path = "/chat";
        public const int FirstRoom = 1;
        const string AcceptGuid = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";
        const int OpText = 1, OpClose = 8;

        class Member
        {
            public long UserNo;
            public Stream Stream;
            public int Room = FirstRoom;
            public int Clan;
        }

        /// <summary>An account's nickname that the SOAP requests stored, read back through GameState's answer by field name.</summary>
        public class Account
        {
            public string nick_name { get; set; }
            public int clan_joined { get; set; }
            public int clan_no { get; set; }
        }

        readonly TcpListener listener;
        readonly GameState state;
        readonly List<Member> members = new List<Member>();
        /// <summary>The last index given in each room ("room N") and clan ("clan N").</summary>
        readonly Dictionary<string, int> lastIndex = new Dictionary<string, int>();
        public int Port { get; private set; }

        public ChatServer(int port, GameState state)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            this.state = state;
        }

        public string Url { get { return "ws://127.0.0.1:" + Port + Path; } }

        public void Start()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            Member member = null;
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    long userNo;
                    if (!Handshake(stream, state, out userNo))
                        return;
                    member = new Member { UserNo = userNo, Stream = stream };
                    lock (members)
                        members.Add(member);
                    Console.WriteLine("[chat] user " + userNo + " connected");
                    Send(member, "Enter", string.Empty, member.Room);
                    // A guild's member is in its guild's channel from the start, as the server knows its guild.
                    GameState account = state.OfUser(userNo);
                    Account kept = account == null ? null : (Account)account.Answer(typeof(Account));
                    if (kept != null && kept.clan_joined != 0)
                        EnterClan(member, kept.clan_no);
                    string text;
                    while ((text = Receive(stream)) != null)
                        Handle(member, text);
                }
                catch (Exception e)
                {
                    Console.WriteLine("[chat] " + e.Message);
                }
                finally
                {
                    if (member != null)
                    {
                        EnterClan(member, 0);
                        lock (members)
                            members.Remove(member);
                    }
                }
            }
        }

        /// <summary>
        /// Answers the upgrade request of GET /chat whose session_key is the session its user_no's
        /// login opened; false (and a 403) for another key, a 404 for any other request.
        /// </summary>
        static bool Handshake(Stream stream, GameState state, out long userNo)
        {
            userNo = 0;
            long session = 0;
            StringBuilder request = new StringBuilder();
            while (!request.ToString().EndsWith("\r\n\r\n", StringComparison.Ordinal))
            {
                int b = stream.ReadByte();
                if (b < 0)
                    return false;
                request.Append((char)b);
            }
            string[] lines = request.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            string[] requestLine = lines[0].Split(' ');
            string target = requestLine.Length > 1 ? requestLine[1] : string.Empty;
            string key = lines.Skip(1).Where(l => l.StartsWith("Sec-WebSocket-Key:", StringComparison.OrdinalIgnoreCase))
                .Select(l => l.Substring(l.IndexOf(':') + 1).Trim()).FirstOrDefault();
            int query = target.IndexOf('?');
            string path = query < 0 ? target : target.Substring(0, query);
            if (requestLine[0] != "GET" || path != Path || key == null)
            {
                Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
                return false;
            }
            if (query >= 0)
                foreach (string pair in target.Substring(query + 1).Split('&'))
                    if (pair.StartsWith("user_no=", StringComparison.Ordinal))
                        long.TryParse(Uri.UnescapeDataString(pair.Substring("user_no=".Length)), out userNo);
                    else if (pair.StartsWith("session_key=", StringComparison.Ordinal))
                        long.TryParse(Uri.UnescapeDataString(pair.Substring("session_key=".Length)), out session);
            GameState account = state.OfUser(userNo);
            if (session == 0 || account == null || state.OfSession(session) != account || !session.Equals(account.Get("session_no")))
            {
                Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 403 Forbidden\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
                return false;
            }
            string accept;
            using (SHA1 sha = SHA1.Create())
                accept = Convert.ToBase64String(sha.ComputeHash(Encoding.ASCII.GetBytes(key + AcceptGuid)));
            Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n"));
            return true;
        }

        /// <summary>The next text message (its frames joined); null once the client closes (its close frame is echoed).</summary>
        static string Receive(Stream stream)
        {
            MemoryStream message = new MemoryStream();
            while (true)
            {
                byte[] head = ReadExactly(stream, 2);
                bool final = (head[0] & 0x80) != 0;
                int opcode = head[0] & 0x0F;
                long length = head[1] & 0x7F;
                if (length >= 126)
                {
                    byte[] extended = ReadExactly(stream, length == 126 ? 2 : 8);
                    length = 0;
                    foreach (byte b in extended)
                        length = length << 8 | b;
                }
                byte[] mask = (head[1] & 0x80) != 0 ? ReadExactly(stream, 4) : null;
                byte[] payload = ReadExactly(stream, (int)length);
                for (int i = 0; mask != null && i < payload.Length; i++)
                    payload[i] ^= mask[i % 4];
                if (opcode == OpClose)
                {
                    Write(stream, Frame(OpClose, payload));
                    return null;
                }
                // Text frames and their continuations (opcode 0); pings and binary frames are not sent by the client.
                if (opcode != OpText && opcode != 0)
                    continue;
                message.Write(payload, 0, payload.Length);
                if (final)
                    return Encoding.UTF8.GetString(message.ToArray());
            }
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] bytes = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(bytes, read, count - read);
                if (n <= 0)
                    throw new EndOfStreamException("connection closed");
                read += n;
            }
            return bytes;
        }

        /// <summary>One unmasked final frame (a server's frames are not masked).</summary>
        static byte[] Frame(int opcode, byte[] payload)
        {
            MemoryStream frame = new MemoryStream();
            frame.WriteByte((byte)(0x80 | opcode));
            if (payload.Length < 126)
                frame.WriteByte((byte)payload.Length);
            else if (payload.Length <= ushort.MaxValue)
            {
                frame.WriteByte(126);
                frame.WriteByte((byte)(payload.Length >> 8));
                frame.WriteByte((byte)payload.Length);
            }
            else
            {
                frame.WriteByte(127);
                for (int shift = 56; shift >= 0; shift -= 8)
                    frame.WriteByte((byte)((long)payload.Length >> shift));
            }
            frame.Write(payload, 0, payload.Length);
            return frame.ToArray();
        }

        static void Write(Stream stream, byte[] bytes)
        {
            lock (stream)
                stream.Write(bytes, 0, bytes.Length);
        }

        void Handle(Member from, string text)
        {
            ChattingManager.input_msg msg = JsonMapper.ToObject<ChattingManager.input_msg>(text);
            Console.WriteLine("[chat] user " + from.UserNo + ": " + msg.type);
            int number;
            switch (msg.type)
            {
                case "ChangeRoom":
                    if (int.TryParse(msg.text, out number) && number > 0)
                    {
                        lock (members)
                            from.Room = number;
                        Send(from, "Enter", string.Empty, number);
                    }
                    break;
                case "EnterClan":
                    if (int.TryParse(msg.text, out number))
                    {
                        EnterClan(from, number);
                        Send(from, "EnterClan", string.Empty, number);
                    }
                    break;
                case "User":
                    SendToGroup(m => m.Room == from.Room, "PlainText", Said(from, msg.text, "room " + from.Room), from.Room);
                    break;
                case "Clan":
                    if (from.Clan != 0)
                        SendToGroup(m => m.Clan == from.Clan, "ClanText", Said(from, msg.text, "clan " + from.Clan), from.Clan);
                    break;
                case "InviteRealRaid":
                    ChattingManager.input_invite_text invite = JsonMapper.ToObject<ChattingManager.input_invite_text>(msg.text);
                    ChattingManager.chat_msg.invite_real_raid_body body = new ChattingManager.chat_msg.invite_real_raid_body
                    {
                        room_index = invite.room_index,
                        room_key = invite.room_key,
                        invite_nick_name = NameOf(from.UserNo),
                    };
                    SendToGroup(m => m.UserNo == invite.target_no, "InviteRealRaid", JsonMapper.ToJson(body), 0);
                    break;
            }
        }

        /// <summary>Moves the member to a clan's channel (0: none), telling the old clan's members it left and the new one's it came.</summary>
        void EnterClan(Member member, int clan)
        {
            int old;
            lock (members)
            {
                old = member.Clan;
                member.Clan = clan;
            }
            if (old == clan)
                return;
            string who = JsonMapper.ToJson(new ChattingManager.chat_msg.plain_text_body { u_no = member.UserNo, u_name = NameOf(member.UserNo) });
            if (old != 0)
                SendToGroup(m => m != member && m.Clan == old, "ClanLeave", who, old);
            if (clan != 0)
                SendToGroup(m => m != member && m.Clan == clan, "ClanEnter", who, clan);
        }

        /// <summary>A text's body: the sender and the group's next index.</summary>
        string Said(Member from, string text, string group)
        {
            int index;
            lock (lastIndex)
            {
                lastIndex.TryGetValue(group, out index);
                lastIndex[group] = ++index;
            }
            return JsonMapper.ToJson(new ChattingManager.chat_msg.plain_text_body { u_no = from.UserNo, u_name = NameOf(from.UserNo), text = text, index = index });
        }

        /// <summary>The nickname of the user's account; empty for a user the server does not hold.</summary>
        string NameOf(long userNo)
        {
            GameState account = state.OfUser(userNo);
            return account == null ? string.Empty : ((Account)account.Answer(typeof(Account))).nick_name;
        }

        void SendToGroup(Func<Member, bool> inGroup, string type, string body, int groupNo)
        {
            Member[] to;
            lock (members)
                to = members.Where(inGroup).ToArray();
            foreach (Member m in to)
                Send(m, type, body, groupNo);
        }

        static void Send(Member to, string type, string body, int groupNo)
        {
            string json = JsonMapper.ToJson(new ChattingManager.chat_msg { type = type, body = body, group_no = groupNo });
            try
            {
                Write(to.Stream, Frame(OpText, Encoding.UTF8.GetBytes(json)));
            }
            catch (Exception e)
            {
                Console.WriteLine("[chat] to user " + to.UserNo + ": " + e.Message);
            }
        }

        public void Dispose()
        {
            listener.Stop();
            Member[] open;
            lock (members)
                open = members.ToArray();
            foreach (Member m in open)
                m.Stream.Dispose();
        }
    }
}
