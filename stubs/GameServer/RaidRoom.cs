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
    /// (CN_x) with the SN_x of the same body, by the names of Code.NetRaidCode. Creating, matching
    /// or entering a room gives the room of this one user, its master; starting names this same
    /// server as the battle server. The battle room holds the users who logged in to it: each
    /// hears the others' user info and the raid's boss, loading starts once all the room's users
    /// entered (the first is master) and the game once all loaded. What a user's hero or the boss
    /// does goes to the others; hits go to everyone with the hit points left, which the room keeps
    /// (the boss's, each hero's from its user's login). The game ends won when the boss falls and
    /// lost when every hero fell or the raid's time ran out, after each user's contribution and
    /// the clear's rewards (none).
    /// </summary>
    public class RaidRoom
    {
        const uint RoomKey = 1;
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
            public MatchServer.Client Client;
            public long UserNo;
            public byte[] Login;
            public readonly Dictionary<long, int> Hp = new Dictionary<long, int>(), MaxHp = new Dictionary<long, int>();
            public uint Damage;
            public bool Loaded;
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
        byte[] user;
        long userId;
        ushort raidIndex;
        Battle battle = new Battle();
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
            yield return Result(answer, 0);
            switch (code)
            {
                case Code.NetRaidCode.RaidMatch_CQ_Login:
                    userId = ReadUser(packet, null);
                    user = packet;
                    break;
                case Code.NetRaidCode.RaidMatch_CQ_Matching:
                case Code.NetRaidCode.RaidMatch_CQ_RoomCreate:
                    reader.Read(out raidIndex);
                    foreach (Writer w in Room())
                        yield return w;
                    break;
                case Code.NetRaidCode.RaidMatch_CQ_RoomEnter:
                    foreach (Writer w in Room())
                        yield return w;
                    break;
                case Code.NetRaidCode.RaidMatch_CQ_Start:
                    Writer start = new Writer(Code.NetRaidCode.RaidMatch_SN_Start);
                    start.Write("127.0.0.1");
                    start.Write((ushort)port);
                    start.Write(RoomKey);
                    start.Write((byte)1);
                    yield return start;
                    break;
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
                            Enter(fighter, size);
                    break;
            }
        }

        /// <summary>
        /// A logged-in user enters the battle room: it hears the others and the boss, they hear it,
        /// and the last of the room's users starts the loading with the first as master.
        /// </summary>
        void Enter(Fighter fighter, byte size)
        {
            if (battle.Ended || (battle.Size > 0 && battle.Users.Count == battle.Size))
                battle = new Battle();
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
            Battle room = battle;
            if (!room.Users.Contains(from))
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
                    if (room.Ended || monster != BossNo)
                        return true;
                    damage = Math.Min(damage, room.BossLeft);
                    room.BossLeft -= damage;
                    from.Damage += damage;
                    Writer hit = WithUser(Code.NetRaidCode.RaidBattle_SN_HeroHitToMonster, from.UserNo);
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
                if (fighters.TryGetValue(client, out fighter))
                    battle.Users.Remove(fighter);
                fighters.Remove(client);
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

        IEnumerable<Writer> Room()
        {
            Writer info = new Writer(Code.NetRaidCode.RaidMatch_SN_RoomInfo);
            info.Write(raidIndex);
            info.Write(RoomKey);
            info.Write((byte)0);
            yield return info;
            if (user != null)
                yield return MatchServer.Echo(Code.NetRaidCode.RaidMatch_SN_UserInfo, user);
            Writer master = new Writer(Code.NetRaidCode.RaidMatch_SN_UserMasterInfo);
            master.Write(userId);
            master.Write((byte)1);
            master.Write(0u);
            yield return master;
            yield return new Writer(Code.NetRaidCode.RaidMatch_SN_UserInfoEnd);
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
