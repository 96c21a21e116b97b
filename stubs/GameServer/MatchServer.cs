// Stand-in of the game's real-time servers (arena match and play, boss raid): one TCP port on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Threading;
using Swift.Infra.Network.Packet;
using Code = SwiftProxy.Protocol.Code;

namespace GameServer
{
    /// <summary>
    /// Speaks the project's packet frame. A match request is answered and waits for another user's
    /// request of the same kind; the two are synced and each completed with this same server as the
    /// play server, naming their new room and the other as the opponent. The play server's
    /// room holds the match's two users: what one enters, selects or broadcasts goes to both (the
    /// earlier entries to a newcomer first), and each battle step starts once both reached it
    /// (character select once both entered, its end and the loading once both sent their heroes,
    /// the motion once both loaded, the battle once both saw it). A user's loss is the other's win;
    /// when time runs out the one who dealt more damage wins (each client's total is the damage its
    /// own units took, so a user's dealt damage is the other's total). Raid packets go to RaidRoom.
    /// </summary>
    public class MatchServer : IDisposable
    {
        /// <summary>The room of the server's first match; each later match has the next number.</summary>
        public const uint RoomIndex = 1;
        const int RoomSize = 2;

        /// <summary>One connection: packets to it go out whole, one at a time; a packet to a closed one is dropped.</summary>
        public class Client
        {
            readonly Stream stream;
            public PlayRoom Room;
            public long UserNo;
            /// <summary>The match's room and opponent, once the match paired this user.</summary>
            public uint MatchRoom;
            public long Opponent;

            public Client(Stream stream)
            {
                this.stream = stream;
            }

            public void Send(Writer packet)
            {
                byte[] bytes = packet.ToArray();
                try
                {
                    lock (stream)
                        stream.Write(bytes, 0, bytes.Length);
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        /// <summary>A match's room on the play server and how far each of its users got.</summary>
        public class PlayRoom
        {
            public readonly List<Client> Users = new List<Client>();
            public readonly List<byte[]> Entries = new List<byte[]>();
            public readonly HashSet<long> Selected = new HashSet<long>(), Loaded = new HashSet<long>(), Moved = new HashSet<long>();
            public readonly Dictionary<long, long> Damage = new Dictionary<long, long>();
            public bool Ended;

            public void SendAll(Writer packet)
            {
                foreach (Client user in Users)
                    user.Send(packet);
            }

            public void SendOthers(Client from, Writer packet)
            {
                foreach (Client user in Users)
                    if (user != from)
                        user.Send(packet);
            }
        }

        readonly TcpListener listener;
        readonly Dictionary<uint, PlayRoom> rooms = new Dictionary<uint, PlayRoom>();
        /// <summary>The user waiting for a match, by the kind of match it asked.</summary>
        readonly Dictionary<uint, Client> waiting = new Dictionary<uint, Client>();
        uint lastRoom = RoomIndex - 1;
        RaidRoom raid;
        public int Port { get; private set; }

        public MatchServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            raid = new RaidRoom(Port);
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

        void Serve(TcpClient tcp)
        {
            using (tcp)
            {
                NetworkStream stream = tcp.GetStream();
                Client client = new Client(stream);
                byte[] buffer = new byte[64 * 1024];
                int count = 0;
                try
                {
                    while (true)
                    {
                        int n = stream.Read(buffer, count, buffer.Length - count);
                        if (n <= 0)
                            return;
                        count += n;
                        int length;
                        while ((length = Frame.Complete(buffer, count)) > 0)
                        {
                            byte[] packet = new byte[length];
                            Buffer.BlockCopy(buffer, 0, packet, 0, length);
                            Buffer.BlockCopy(buffer, length, buffer, 0, count - length);
                            count -= length;
                            foreach (Writer answer in Answer(client, packet))
                                client.Send(answer);
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("[match] " + e.Message);
                }
                finally
                {
                    Leave(client);
                }
            }
        }

        /// <summary>The packets that answer one client packet to its sender; the room's notices go out as they happen.</summary>
        public IEnumerable<Writer> Answer(Client from, byte[] packet)
        {
            Reader reader = new Reader(packet);
            uint code = reader.Code;
            Console.WriteLine("[match] packet " + code.ToString("X"));
            switch (code)
            {
                case Code.Match.CQ_MatchStartNormal:
                case Code.Match.CQ_MatchStartFriend:
                case Code.Match.CQ_MatchStartRanking:
                    yield return new Writer(code + 1);
                    Match(from, code, packet);
                    break;
                case Code.Match.CN_MatchCompleteAck:
                    if (from.MatchRoom == 0)
                        break;
                    Writer complete = new Writer(Code.Match.SN_MatchComplete);
                    complete.Write("127.0.0.1");
                    complete.Write((ushort)Port);
                    complete.Write(from.MatchRoom);
                    complete.Write(from.Opponent);
                    yield return complete;
                    break;
                case Code.Match.CQ_MatchCancel:
                    StopWaiting(from);
                    yield return new Writer(Code.Match.SA_MatchCancel);
                    break;
                case Code.Play.NN_EnterRoom:
                    Enter(from, packet);
                    break;
                default:
                    uint group = code & 0xFFFF0000;
                    if (group == Code.HiCode.Play && from.Room != null)
                        lock (from.Room)
                            Play(from.Room, from, code, packet);
                    else if (group == Code.HiCode.RaidMatch || group == Code.HiCode.RaidBattle)
                        foreach (Writer w in raid.Answer(from, code, packet))
                            yield return w;
                    break;
            }
        }

        /// <summary>
        /// A user asks a match: with another user waiting for the same kind, both get a new room and
        /// each the other as its opponent, and are synced; else it waits.
        /// </summary>
        void Match(Client from, uint kind, byte[] packet)
        {
            long userNo;
            new Reader(packet).Read(out userNo);
            Client other;
            lock (waiting)
            {
                from.UserNo = userNo;
                if (!waiting.TryGetValue(kind, out other) || other == from)
                {
                    waiting[kind] = from;
                    return;
                }
                waiting.Remove(kind);
                from.MatchRoom = other.MatchRoom = ++lastRoom;
                from.Opponent = other.UserNo;
                other.Opponent = userNo;
            }
            Console.WriteLine("[match] users " + other.UserNo + " and " + userNo + " matched in room " + from.MatchRoom);
            other.Send(new Writer(Code.Match.SN_MatchCompleteSyn));
            from.Send(new Writer(Code.Match.SN_MatchCompleteSyn));
        }

        /// <summary>A user who cancels or goes waits no more.</summary>
        void StopWaiting(Client client)
        {
            lock (waiting)
                foreach (uint kind in waiting.Where(w => w.Value == client).Select(w => w.Key).ToList())
                    waiting.Remove(kind);
        }

        /// <summary>
        /// A user enters the room its match named: it hears the earlier entries, then everyone
        /// hears its own; the second entry starts the character select.
        /// </summary>
        void Enter(Client from, byte[] packet)
        {
            Reader reader = new Reader(packet);
            long userNo;
            uint index;
            reader.Read(out userNo);
            reader.Read(out index);
            PlayRoom room;
            lock (rooms)
            {
                if (!rooms.TryGetValue(index, out room) || room.Ended || room.Users.Count == RoomSize)
                    rooms[index] = room = new PlayRoom();
            }
            lock (room)
            {
                foreach (byte[] entry in room.Entries)
                    from.Send(Echo(Code.Play.NN_EnterRoom, entry));
                room.Users.Add(from);
                room.Entries.Add(packet);
                from.Room = room;
                from.UserNo = userNo;
                room.SendAll(Echo(Code.Play.NN_EnterRoom, packet));
                if (room.Users.Count == RoomSize)
                    room.SendAll(new Writer(Code.Play.SN_CharacterSelectStart));
            }
        }

        /// <summary>A room packet of one user: relayed, and the step it completes once every user sent it.</summary>
        static void Play(PlayRoom room, Client from, uint code, byte[] packet)
        {
            Reader reader = new Reader(packet);
            long userNo;
            reader.Read(out userNo);
            switch (code)
            {
                case Code.Play.NN_CharacterInfos:
                    room.SendAll(Echo(code, packet));
                    if (Reached(room, room.Selected, userNo))
                    {
                        room.SendAll(new Writer(Code.Play.SN_CharacterSelectComplete));
                        room.SendAll(new Writer(Code.Play.SN_LoadingStart));
                    }
                    break;
                case Code.Play.CN_Loading:
                    int percent;
                    reader.Read(out percent);
                    room.SendAll(Echo(Code.Play.SN_Loading, packet));
                    if (percent >= 100 && Reached(room, room.Loaded, userNo))
                        room.SendAll(new Writer(Code.Play.SN_MotionStart));
                    break;
                case Code.Play.CN_MotionComplete:
                    if (Reached(room, room.Moved, userNo))
                        room.SendAll(new Writer(Code.Play.SN_BattleStart));
                    break;
                case Code.Play.CN_Lose:
                    if (room.Ended)
                        break;
                    room.Ended = true;
                    from.Send(new Writer(Code.Play.SN_Lose));
                    room.SendOthers(from, new Writer(Code.Play.SN_Win));
                    break;
                case Code.Play.CN_GameEndDamage:
                    long damage;
                    reader.Read(out damage);
                    if (room.Ended || room.Damage.ContainsKey(userNo))
                        break;
                    room.Damage[userNo] = damage;
                    Writer total = new Writer(Code.Play.SN_GameEndDamage);
                    total.Write(damage);
                    room.SendOthers(from, total);
                    if (room.Damage.Count == RoomSize)
                        EndByDamage(room);
                    break;
                case Code.Play.NN_BroadcastExceptMe:
                case Code.Play.NN_LeaveRoom:
                    room.SendOthers(from, Echo(code, packet));
                    break;
                default:
                    room.SendAll(Echo(code, packet));
                    break;
            }
        }

        /// <summary>Marks the user at a step; true when this makes every user of a full room reach it.</summary>
        static bool Reached(PlayRoom room, HashSet<long> step, long userNo)
        {
            return step.Add(userNo) && step.Count == RoomSize && room.Users.Count == RoomSize;
        }

        /// <summary>Time is out and both totals (damage taken) are in: the one who dealt more wins, equal ones draw.</summary>
        static void EndByDamage(PlayRoom room)
        {
            room.Ended = true;
            foreach (Client user in room.Users)
            {
                long theirs = room.Damage[user.UserNo];
                long mine = room.Damage.Where(total => total.Key != user.UserNo).Sum(total => total.Value);
                user.Send(new Writer(mine > theirs ? Code.Play.SN_Win : mine < theirs ? Code.Play.SN_Lose : Code.Play.SN_Draw));
            }
        }

        /// <summary>A closed connection leaves its rooms.</summary>
        void Leave(Client client)
        {
            StopWaiting(client);
            raid.Leave(client);
            PlayRoom room = client.Room;
            if (room != null)
                lock (room)
                    room.Users.Remove(client);
        }

        /// <summary>The same body under another code.</summary>
        internal static Writer Echo(uint code, byte[] packet)
        {
            Writer w = new Writer(code);
            foreach (byte b in packet.Skip(Frame.HeaderSize))
                w.Write(b);
            return w;
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
