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
    /// or entering a room gives the room of this one user; starting gives the battle's start.
    /// </summary>
    public class RaidRoom
    {
        const uint RoomKey = 1;
        static readonly Dictionary<uint, string> names = typeof(Code.NetRaidCode)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .GroupBy(f => (uint)f.GetValue(null)).ToDictionary(g => g.Key, g => g.First().Name);
        static readonly Dictionary<string, uint> codes = typeof(Code.NetRaidCode)
            .GetFields(BindingFlags.Public | BindingFlags.Static).ToDictionary(f => f.Name, f => (uint)f.GetValue(null));

        byte[] user;
        ushort raidIndex;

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
                    start.Write(string.Empty);
                    start.Write(raidIndex);
                    start.Write(RoomKey);
                    start.Write((byte)1);
                    yield return start;
                    break;
                case Code.NetRaidCode.RaidBattle_CQ_EnterRoom:
                    yield return new Writer(Code.NetRaidCode.RaidBattle_SN_LoadingStart);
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
