// Stand-in of the game's raid servers (match and battle): the raid's rooms on the real-time port.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Swift.Infra.Network.Packet;
using Code = SwiftProxy.Protocol.Code;

namespace GameServer
{
    /// <summary>
    /// Answers each raid request (CQ_x) with its SA_x carrying result 0 and each client notice
    /// (CN_x) with the SN_x of the same body, by the names of Code.NetRaidCode. A created room has
    /// its maker as master and the next room number; a user enters one by its number (an invite
    /// names it) or by matching, which enters a room of the raid whose master searches for users
    /// (else creates one). Whoever enters hears the room, its users and its master, and the others
    /// hear the newcomer; one who leaves is told to the rest, and the next user is master when the
    /// master left. The master's start names this same server as the battle server to all the
    /// room's users, with their count. The battle room of that number holds the users who logged
    /// in to it: each
    /// hears the others' user info and the raid's boss, loading starts once all the room's users
    /// entered (the first is master) and the game once all loaded. What a user's hero or the boss
    /// does goes to the others; hits go to everyone with the hit points left, which the room keeps
    /// (the boss's, each hero's from its user's login). The game ends won when the boss falls and
    /// lost when every hero fell or the raid's time ran out, after each user's contribution and
    /// the clear's rewards (none).
    /// </summary>
    public class RaidRoom
    {
        /// <summary>The number of the server's first raid room; each later room has the next.</summary>
        const uint RoomKey = 1;
        // The client's result codes: a room number no room has, a start by another than the master.
        const int NotFindRoom = 0x70010, NotMaster = 0x70013;
        // The raid's boss as the battle server's data holds it: its number in the room, the hero
        // table's monster it is, its level and hit points; and the seconds a raid lasts.
        const uint BossNo = 1;
        const uint BossIndex = 1002;
        const ushort BossLevel = 1;
        const uint BossHp = 5000;
        const uint GameSeconds = 300;
        static readonly Dictionary<uint, string> names = typeof(Code.NetRaidCode)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .GroupBy(f => (uint)f.GetValue(null)).ToDictionary(g => g.Key, g => g.First().Name);
        static readonly Dictionary<string, uint> codes = typeof(Code.NetRaidCode)
            .GetFields(BindingFlags.Public | BindingFlags.Static).ToDictionary(f => f.Name, f => (uint)f.GetValue(null));

        /// <summary>A user of the battle room: its login (the user info it sent), its heroes' hit points and its damage to the boss.</summary>
        class Fighter
        {
            public Battle Room;
            public MatchServer.Client Client;
            public long UserNo;
            public byte[] Login;
            public readonly Dictionary<long, int> Hp = new Dictionary<long, int>(), MaxHp = new Dictionary<long, int>();
            public uint Damage;
            public bool Loaded;
        }

        /// <summary>A room of the raid's match: its users in the order they entered (the first is master), their logins.</summary>
        class MatchRoom
        {
            public uint Key;
            public ushort RaidIndex;
            public bool Searching;
            public readonly List<MatchServer.Client> Users = new List<MatchServer.Client>();
        }

        /// <summary>The battle room of one raid: its users in the order they entered and the boss's hit points.</summary>
        class Battle
        {
            public readonly List<Fighter> Users = new List<Fighter>();
            public int Size;
            public uint BossLeft = BossHp;
            public DateTime Start;
            public bool Ended;
            public Timer Clock;

            public void SendAll(Writer packet)
            {
                foreach (Fighter user in Users)
                    user.Client.Send(packet);
            }

            public void SendOthers(Fighter from, Writer packet)
            {
                foreach (Fighter user in Users)
                    if (user != from)
                        user.Client.Send(packet);
            }
        }

        readonly int port;
        /// <summary>Each match user's login (its user info) and room; the match rooms and battle rooms by number.</summary>
        readonly Dictionary<MatchServer.Client, byte[]> logins = new Dictionary<MatchServer.Client, byte[]>();
        readonly Dictionary<MatchServer.Client, MatchRoom> roomOf = new Dictionary<MatchServer.Client, MatchRoom>();
        readonly Dictionary<uint, MatchRoom> rooms = new Dictionary<uint, MatchRoom>();
        readonly Dictionary<uint, Battle> battles = new Dictionary<uint, Battle>();
        uint lastKey = RoomKey - 1;
        readonly Dictionary<MatchServer.Client, Fighter> fighters = new Dictionary<MatchServer.Client, Fighter>();

        public RaidRoom(int port)
        {
            this.port = port;
        }

        public IEnumerable<Writer> Answer(MatchServer.Client from, uint code, byte[] packet)
        {
            string name;
            if (!names.TryGetValue(code, out name))
                yield break;
            Fighter fighter;
            lock (fighters)
                fighters.TryGetValue(from, out fighter);
            bool played = false;
            if (fighter != null && code != Code.NetRaidCode.RaidBattle_CQ_EnterRoom)
                lock (fighters)
                    played = Play(fighter, code, packet);
            if (played)
                yield break;
            Reader reader = new Reader(packet);
            if (code == Code.NetRaidCode.RaidMatch_CN_Chat)
            {
                string text;
                reader.Read(out text);
                lock (fighters)
                    Chat(from, text);
                yield break;
            }
            if (name.Contains("_CN_"))
            {
                uint notice;
                if (codes.TryGetValue(name.Replace("_CN_", "_SN_"), out notice))
                    yield return MatchServer.Echo(notice, packet);
                yield break;
            }
            uint answer;
            if (!name.Contains("_CQ_") || !codes.TryGetValue(name.Replace("_CQ_", "_SA_"), out answer))
                yield break;
            var after = new List<Writer>();
            int result = 0;
            if (name.StartsWith("RaidMatch_", StringComparison.Ordinal))
                lock (fighters)
                    result = Match(from, code, reader, packet, after);
            // An entering user reads the room at the answer, so it hears the room first.
            bool roomFirst = code == Code.NetRaidCode.RaidMatch_CQ_RoomEnter;
            if (!roomFirst)
                yield return Result(answer, result);
            foreach (Writer w in after)
                yield return w;
            if (roomFirst)
                yield return Result(answer, result);
            switch (code)
            {
                case Code.NetRaidCode.RaidBattle_CQ_Login:
                    fighter = new Fighter { Client = from, Login = packet };
                    fighter.UserNo = ReadUser(packet, fighter);
                    lock (fighters)
                        fighters[from] = fighter;
                    break;
                case Code.NetRaidCode.RaidBattle_CQ_EnterRoom:
                    uint key;
                    ushort index;
                    byte size;
                    reader.Read(out key);
                    reader.Read(out index);
                    reader.Read(out size);
                    Writer room = new Writer(Code.NetRaidCode.RaidBattle_SN_RoomInfo);
                    room.Write(index);
                    yield return room;
                    if (fighter != null)
                        lock (fighters)
                            Enter(fighter, key, size);
                    break;
            }
        }

        /// <summary>
        /// A logged-in user enters the battle room: it hears the others and the boss, they hear it,
        /// and the last of the room's users starts the loading with the first as master.
        /// </summary>
        void Enter(Fighter fighter, uint key, byte size)
        {
            Battle battle;
            if (!battles.TryGetValue(key, out battle) || battle.Ended || (battle.Size > 0 && battle.Users.Count == battle.Size))
                battles[key] = battle = new Battle();
            fighter.Room = battle;
            foreach (Fighter other in battle.Users)
            {
                fighter.Client.Send(MatchServer.Echo(Code.NetRaidCode.RaidBattle_SN_UserInfo, other.Login));
                other.Client.Send(MatchServer.Echo(Code.NetRaidCode.RaidBattle_SN_UserInfo, fighter.Login));
            }
            fighter.Client.Send(new Writer(Code.NetRaidCode.RaidBattle_SN_UserInfoEnd));
            Writer boss = new Writer(Code.NetRaidCode.RaidBattle_SN_MonsterInfo);
            boss.Write(BossNo);
            boss.Write(BossIndex);
            boss.Write(BossHp);
            boss.Write(BossLevel);
            boss.Write(0f);
            boss.Write(0f);
            boss.Write(0f);
            boss.Write(0f);
            boss.Write((byte)1);
            fighter.Client.Send(boss);
            fighter.Client.Send(new Writer(Code.NetRaidCode.RaidBattle_SN_MonsterInfoEnd));
            battle.Users.Add(fighter);
            battle.Size = Math.Max((int)size, 1);
            if (battle.Users.Count == battle.Size)
                battle.SendAll(WithUser(Code.NetRaidCode.RaidBattle_SN_LoadingStart, battle.Users[0].UserNo));
        }

        /// <summary>A battle packet of a user in the room; false when it is not one the room plays.</summary>
        bool Play(Fighter from, uint code, byte[] packet)
        {
            Battle room = from.Room;
            if (room == null || !room.Users.Contains(from))
                return false;
            Reader reader = new Reader(packet);
            switch (code)
            {
                case Code.NetRaidCode.RaidBattle_CN_LoadingComplete:
                    from.Loaded = true;
                    room.SendAll(WithUser(Code.NetRaidCode.RaidBattle_SN_LoadingComplete, from.UserNo));
                    if (room.Users.All(u => u.Loaded) && room.Start == default(DateTime))
                    {
                        room.Start = DateTime.Now;
                        room.Clock = new Timer(_ => { lock (fighters) End(room, false); }, null, GameSeconds * 1000, Timeout.Infinite);
                        Writer start = new Writer(Code.NetRaidCode.RaidBattle_SN_GameStart);
                        start.Write(GameSeconds);
                        room.SendAll(start);
                    }
                    return true;
                case Code.NetRaidCode.RaidBattle_CN_HeroAction:
                case Code.NetRaidCode.RaidBattle_CN_MonsterAction:
                    room.SendOthers(from, MatchServer.Echo(codes[names[code].Replace("_CN_", "_SN_")], packet));
                    return true;
                case Code.NetRaidCode.RaidBattle_CN_HeroHitToMonster:
                    long caster;
                    uint monster, servant, damage;
                    byte critical;
                    int formula;
                    reader.Read(out caster);
                    reader.Read(out monster);
                    reader.Read(out servant);
                    reader.Read(out damage);
                    reader.Read(out critical);
                    reader.Read(out formula);
                    // The hit goes to its caster's credit: the master's client reports the other
                    // users' heroes' hits too, which their copies there deal to its boss.
                    Fighter striker = room.Users.FirstOrDefault(u => u.UserNo == caster);
                    if (room.Ended || monster != BossNo || striker == null)
                        return true;
                    damage = Math.Min(damage, room.BossLeft);
                    room.BossLeft -= damage;
                    striker.Damage += damage;
                    Writer hit = WithUser(Code.NetRaidCode.RaidBattle_SN_HeroHitToMonster, caster);
                    hit.Write(servant);
                    hit.Write(monster);
                    hit.Write(damage);
                    hit.Write(room.BossLeft);
                    hit.Write(critical);
                    hit.Write(formula);
                    room.SendAll(hit);
                    if (room.BossLeft == 0)
                        End(room, true);
                    return true;
                case Code.NetRaidCode.RaidBattle_CN_MonsterHitToUser:
                    long hero;
                    reader.Read(out monster);
                    reader.Read(out servant);
                    reader.Read(out hero);
                    reader.Read(out damage);
                    reader.Read(out critical);
                    reader.Read(out formula);
                    if (room.Ended || servant != 0 || !from.Hp.ContainsKey(hero))
                        return true;
                    from.Hp[hero] = Math.Max(0, from.Hp[hero] - (int)damage);
                    Console.WriteLine("[raid] the boss hit user " + from.UserNo + "'s hero " + hero + " for " + damage + ": " + from.Hp[hero] + " left");
                    Writer struck = new Writer(Code.NetRaidCode.RaidBattle_SN_MonsterHitToUser);
                    struck.Write(monster);
                    struck.Write(from.UserNo);
                    struck.Write(servant);
                    struck.Write(hero);
                    struck.Write(damage);
                    struck.Write((uint)from.Hp[hero]);
                    struck.Write(critical);
                    struck.Write(formula);
                    room.SendAll(struck);
                    if (room.Users.All(u => u.Hp.Values.All(hp => hp == 0)))
                        End(room, false);
                    return true;
                case Code.NetRaidCode.RaidBattle_CN_HealToHero:
                    byte caster1, caster2;
                    uint heal;
                    reader.Read(out caster1);
                    reader.Read(out hero);
                    reader.Read(out caster2);
                    reader.Read(out heal);
                    if (room.Ended || !from.Hp.ContainsKey(hero))
                        return true;
                    from.Hp[hero] = Math.Min(from.MaxHp[hero], from.Hp[hero] + (int)heal);
                    Writer healed = WithUser(Code.NetRaidCode.RaidBattle_SN_HealToHero, from.UserNo);
                    healed.Write((byte)1);
                    healed.Write(hero);
                    healed.Write(heal);
                    healed.Write((uint)from.Hp[hero]);
                    room.SendAll(healed);
                    return true;
                case Code.NetRaidCode.RaidBattle_CN_SettingMaxHP:
                    byte one;
                    int max, now;
                    reader.Read(out one);
                    reader.Read(out hero);
                    reader.Read(out max);
                    reader.Read(out now);
                    from.MaxHp[hero] = max;
                    from.Hp[hero] = now;
                    Writer setting = WithUser(Code.NetRaidCode.RaidBattle_SN_SettingMaxHP, from.UserNo);
                    setting.Write(hero);
                    setting.Write(max);
                    setting.Write(now);
                    room.SendOthers(from, setting);
                    return true;
                case Code.NetRaidCode.RaidBattle_CN_Chat:
                    string text;
                    reader.Read(out text);
                    Writer chat = WithUser(Code.NetRaidCode.RaidBattle_SN_Chat, from.UserNo);
                    chat.Write(text);
                    room.SendAll(chat);
                    return true;
                case Code.NetRaidCode.RaidBattle_CQ_ChangeHero:
                    from.Client.Send(After(Result(Code.NetRaidCode.RaidBattle_SA_ChangeHero, 0), packet));
                    room.SendOthers(from, After(WithUser(Code.NetRaidCode.RaidBattle_SN_ChangeHero, from.UserNo), packet));
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The game's end: each user's contribution (the boss's hit points, the damage it dealt as
        /// its points, the seconds played), the clear's rewards to a won room, then the result.
        /// </summary>
        void End(Battle room, bool won)
        {
            if (room.Ended)
                return;
            room.Ended = true;
            if (room.Clock != null)
                room.Clock.Dispose();
            int seconds = (int)(DateTime.Now - room.Start).TotalSeconds;
            foreach (Fighter user in room.Users)
            {
                Writer contribute = WithUser(Code.NetRaidCode.RaidBattle_SN_Contribute, user.UserNo);
                contribute.Write(BossHp);
                contribute.Write(user.Damage);
                contribute.Write(user.Damage);
                contribute.Write(seconds);
                room.SendAll(contribute);
                if (!won)
                    continue;
                Writer reward = WithUser(Code.NetRaidCode.RaidBattle_SN_BaseReward, user.UserNo);
                for (int i = 0; i < 2; i++)
                {
                    reward.Write(0);
                    reward.Write(0u);
                    reward.Write(0u);
                }
                room.SendAll(reward);
            }
            Writer end = new Writer(Code.NetRaidCode.RaidBattle_SN_GameEnd);
            end.Write(won ? (byte)1 : (byte)0);
            room.SendAll(end);
        }

        /// <summary>A closed connection leaves the battle room.</summary>
        public void Leave(MatchServer.Client client)
        {
            lock (fighters)
            {
                Fighter fighter;
                if (fighters.TryGetValue(client, out fighter) && fighter.Room != null)
                    fighter.Room.Users.Remove(fighter);
                fighters.Remove(client);
                LeaveRoom(client);
                logins.Remove(client);
            }
        }

        /// <summary>
        /// A user's info as its login sends it: best point and raid, level, the user number, the
        /// nickname, its extension status, then three hero slots (a hero's hit points first, then
        /// what makes it: index, levels, runes, the ultimate's data, the equipped items). Returns
        /// the user number; the heroes' hit points go to the fighter.
        /// </summary>
        static long ReadUser(byte[] packet, Fighter fighter)
        {
            Reader r = new Reader(packet);
            int point, best, count, number;
            uint level;
            long userNo;
            string text;
            byte small;
            r.Read(out point);
            r.Read(out best);
            r.Read(out level);
            r.Read(out userNo);
            r.Read(out text);
            r.Read(out count);
            for (int i = 0; i < count; i++)
            {
                r.Read(out text);
                r.Read(out number);
            }
            for (int slot = 0; slot < 3 && fighter != null; slot++)
            {
                long charNo;
                uint hp;
                r.Read(out number);
                r.Read(out charNo);
                if (charNo <= 0)
                    continue;
                r.Read(out hp);
                for (int i = 0; i < 4; i++)
                    r.Read(out number);
                r.Read(out count);
                for (int i = 0; i < count * 2; i++)
                    r.Read(out number);
                r.Read(out text);
                r.Read(out count);
                for (int item = 0; item < count; item++)
                {
                    int abilities;
                    r.Read(out small);
                    r.Read(out number);
                    r.Read(out small);
                    r.Read(out abilities);
                    for (int i = 0; i < abilities; i++)
                    {
                        r.Read(out small);
                        r.Read(out number);
                    }
                }
                fighter.Hp[charNo] = fighter.MaxHp[charNo] = (int)hp;
            }
            return userNo;
        }

        /// <summary>A request of the raid's match: its result; the packets to the sender go to after, the others' are sent.</summary>
        int Match(MatchServer.Client from, uint code, Reader reader, byte[] packet, List<Writer> after)
        {
            MatchRoom room;
            roomOf.TryGetValue(from, out room);
            ushort raidIndex;
            switch (code)
            {
                case Code.NetRaidCode.RaidMatch_CQ_Login:
                    from.UserNo = ReadUser(packet, null);
                    logins[from] = packet;
                    break;
                case Code.NetRaidCode.RaidMatch_CQ_RoomCreate:
                case Code.NetRaidCode.RaidMatch_CQ_Matching:
                    reader.Read(out raidIndex);
                    LeaveRoom(from);
                    room = code == Code.NetRaidCode.RaidMatch_CQ_Matching
                        ? rooms.Values.FirstOrDefault(r => r.Searching && r.RaidIndex == raidIndex) : null;
                    if (room == null)
                        rooms[++lastKey] = room = new MatchRoom { Key = lastKey, RaidIndex = raidIndex };
                    Join(room, from, after);
                    break;
                case Code.NetRaidCode.RaidMatch_CQ_RoomEnter:
                    uint key;
                    reader.Read(out key);
                    if (!rooms.TryGetValue(key, out room))
                        return NotFindRoom;
                    LeaveRoom(from);
                    Join(room, from, after);
                    break;
                case Code.NetRaidCode.RaidMatch_CQ_MatchingCancel:
                case Code.NetRaidCode.RaidMatch_CQ_LeaveUser:
                    LeaveRoom(from);
                    break;
                case Code.NetRaidCode.RaidMatch_CQ_MatchingUserSearchStart:
                case Code.NetRaidCode.RaidMatch_CQ_MatchingUserSearchStop:
                    if (room == null || room.Users[0] != from)
                        return NotMaster;
                    room.Searching = code == Code.NetRaidCode.RaidMatch_CQ_MatchingUserSearchStart;
                    ToRoom(room, from, new Writer(codes[names[code].Replace("_CQ_", "_SN_")]), after);
                    break;
                case Code.NetRaidCode.RaidMatch_CQ_UserKick:
                    long kicked;
                    reader.Read(out kicked);
                    if (room == null || room.Users[0] != from)
                        return NotMaster;
                    ToRoom(room, from, WithUser(Code.NetRaidCode.RaidMatch_SN_UserKick, kicked), after);
                    foreach (MatchServer.Client user in room.Users.Where(u => u.UserNo == kicked).ToList())
                        LeaveRoom(user);
                    break;
                case Code.NetRaidCode.RaidMatch_CQ_Start:
                    if (room == null || room.Users[0] != from)
                        return NotMaster;
                    Writer start = new Writer(Code.NetRaidCode.RaidMatch_SN_Start);
                    start.Write("127.0.0.1");
                    start.Write((ushort)port);
                    start.Write(room.Key);
                    start.Write((byte)room.Users.Count);
                    ToRoom(room, from, start, after);
                    // A started room takes no one more.
                    rooms.Remove(room.Key);
                    break;
            }
            return 0;
        }

        /// <summary>A user enters a room: it hears the room, its users and master; the others hear it.</summary>
        void Join(MatchRoom room, MatchServer.Client from, List<Writer> after)
        {
            room.Users.Add(from);
            roomOf[from] = room;
            Writer info = new Writer(Code.NetRaidCode.RaidMatch_SN_RoomInfo);
            info.Write(room.RaidIndex);
            info.Write(room.Key);
            info.Write(room.Searching ? (byte)1 : (byte)0);
            after.Add(info);
            foreach (MatchServer.Client user in room.Users)
            {
                byte[] login;
                if (logins.TryGetValue(user, out login))
                    after.Add(MatchServer.Echo(Code.NetRaidCode.RaidMatch_SN_UserInfo, login));
            }
            after.Add(MasterInfo(room));
            after.Add(new Writer(Code.NetRaidCode.RaidMatch_SN_UserInfoEnd));
            byte[] mine;
            if (logins.TryGetValue(from, out mine))
                foreach (MatchServer.Client user in room.Users.Where(u => u != from))
                    user.Send(MatchServer.Echo(Code.NetRaidCode.RaidMatch_SN_UserInfo, mine));
        }

        /// <summary>A user leaves its room: the others hear it, and the next user is master when the master left.</summary>
        void LeaveRoom(MatchServer.Client client)
        {
            MatchRoom room;
            if (!roomOf.TryGetValue(client, out room))
                return;
            roomOf.Remove(client);
            bool master = room.Users[0] == client;
            room.Users.Remove(client);
            if (room.Users.Count == 0)
            {
                rooms.Remove(room.Key);
                return;
            }
            foreach (MatchServer.Client user in room.Users)
            {
                user.Send(WithUser(Code.NetRaidCode.RaidMatch_SN_LeaveUser, client.UserNo));
                if (master)
                    user.Send(MasterInfo(room));
            }
        }

        /// <summary>A match room's chat: the sender and the text to all its users.</summary>
        void Chat(MatchServer.Client from, string text)
        {
            MatchRoom room;
            if (!roomOf.TryGetValue(from, out room))
                return;
            Writer chat = WithUser(Code.NetRaidCode.RaidMatch_SN_Chat, from.UserNo);
            chat.Write(text);
            foreach (MatchServer.Client user in room.Users)
                user.Send(chat);
        }

        static Writer MasterInfo(MatchRoom room)
        {
            Writer master = WithUser(Code.NetRaidCode.RaidMatch_SN_UserMasterInfo, room.Users[0].UserNo);
            master.Write((byte)1);
            master.Write(0u);
            return master;
        }

        /// <summary>A notice to all of a room's users, the sender's after its answer.</summary>
        static void ToRoom(MatchRoom room, MatchServer.Client from, Writer notice, List<Writer> after)
        {
            after.Add(notice);
            foreach (MatchServer.Client user in room.Users.Where(u => u != from))
                user.Send(notice);
        }

        static Writer WithUser(uint code, long userNo)
        {
            Writer w = new Writer(code);
            w.Write(userNo);
            return w;
        }

        /// <summary>The head's fields, then the packet's body.</summary>
        static Writer After(Writer head, byte[] packet)
        {
            return MatchServer.Echo(head.Code, head.ToArray().Concat(packet.Skip(Frame.HeaderSize)).ToArray());
        }

        static Writer Result(uint code, int result)
        {
            Writer w = new Writer(code);
            w.Write(result);
            return w;
        }
    }
}
