// Stand-in of the game's raid servers (match and battle): a room of one on the real-time port.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Swift.Infra.Network.Packet;
using Code = SwiftProxy.Protocol.Code;

namespace GameServer
{
    /// <summary>
    /// Answers each raid request (CQ_x) with its SA_x carrying result 0 and each client notice
    /// (CN_x) with the SN_x of the same body, by the names of Code.NetRaidCode. Creating, matching
    /// or entering a room gives the room of this one user, its master; starting names this same
    /// server as the battle server, whose room then starts loading with that user as master.
    /// </summary>
    public class RaidRoom
    {
        const uint RoomKey = 1;
        static readonly Dictionary<uint, string> names = typeof(Code.NetRaidCode)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .GroupBy(f => (uint)f.GetValue(null)).ToDictionary(g => g.Key, g => g.First().Name);
        static readonly Dictionary<string, uint> codes = typeof(Code.NetRaidCode)
            .GetFields(BindingFlags.Public | BindingFlags.Static).ToDictionary(f => f.Name, f => (uint)f.GetValue(null));

        readonly int port;
        byte[] user;
        long userId;
        ushort raidIndex;

        public RaidRoom(int port)
        {
            this.port = port;
        }

        public IEnumerable<Writer> Answer(uint code, byte[] packet)
        {
            string name;
            if (!names.TryGetValue(code, out name))
                yield break;
            Reader reader = new Reader(packet);
            if (name.Contains("_CN_"))
            {
                uint notice;
                if (codes.TryGetValue(name.Replace("_CN_", "_SN_"), out notice))
                    yield return MatchServer.Echo(notice, packet);
                if (code == Code.NetRaidCode.RaidBattle_CN_LoadingComplete)
                    yield return Result(Code.NetRaidCode.RaidBattle_SN_GameStart, 0);
                yield break;
            }
            uint answer;
            if (!name.Contains("_CQ_") || !codes.TryGetValue(name.Replace("_CQ_", "_SA_"), out answer))
                yield break;
            yield return Result(answer, 0);
            switch (code)
            {
                case Code.NetRaidCode.RaidMatch_CQ_Login:
                    // The user's record: best point, best raid, level, then the user id.
                    int point, best;
                    uint level;
                    reader.Read(out point);
                    reader.Read(out best);
                    reader.Read(out level);
                    reader.Read(out userId);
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
                case Code.NetRaidCode.RaidBattle_CQ_EnterRoom:
                    uint key;
                    reader.Read(out key);
                    reader.Read(out raidIndex);
                    Writer room = new Writer(Code.NetRaidCode.RaidBattle_SN_RoomInfo);
                    room.Write(raidIndex);
                    yield return room;
                    Writer loading = new Writer(Code.NetRaidCode.RaidBattle_SN_LoadingStart);
                    loading.Write(userId);
                    yield return loading;
                    break;
            }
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

        static Writer Result(uint code, int result)
        {
            Writer w = new Writer(code);
            w.Write(result);
            return w;
        }
    }
}
