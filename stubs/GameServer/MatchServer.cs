// Stand-in of the game's real-time servers (arena match and play, boss raid): one TCP port on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Threading;
using Swift.Infra.Network.Packet;
using Code = SwiftProxy.Protocol.Code;

namespace GameServer
{
    /// <summary>
    /// Speaks the project's packet frame. A match request is answered, synced and completed with
    /// this same server as the play server; in the room every client packet comes back as the
    /// room's notice (a room of one), and the battle steps follow the client's own reports. Raid
    /// packets go to RaidRoom.
    /// </summary>
    public class MatchServer : IDisposable
    {
        public const uint RoomIndex = 1;
        public const long OpponentUserNo = 2000001;

        readonly TcpListener listener;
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

        void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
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
                            foreach (Writer answer in Answer(packet))
                            {
                                byte[] bytes = answer.ToArray();
                                stream.Write(bytes, 0, bytes.Length);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("[match] " + e.Message);
                }
            }
        }

        /// <summary>The packets that answer one client packet.</summary>
        public IEnumerable<Writer> Answer(byte[] packet)
        {
            Reader reader = new Reader(packet);
            uint code = reader.Code;
            Console.WriteLine("[match] packet " + code.ToString("X"));
            long userNo = 0;
            if (packet.Length >= Frame.HeaderSize + 8)
                reader.Read(out userNo);
            switch (code)
            {
                case Code.Match.CQ_MatchStartNormal:
                case Code.Match.CQ_MatchStartFriend:
                case Code.Match.CQ_MatchStartRanking:
                    yield return new Writer(code + 1);
                    yield return new Writer(Code.Match.SN_MatchCompleteSyn);
                    break;
                case Code.Match.CN_MatchCompleteAck:
                    Writer complete = new Writer(Code.Match.SN_MatchComplete);
                    complete.Write("127.0.0.1");
                    complete.Write((ushort)Port);
                    complete.Write(RoomIndex);
                    complete.Write(OpponentUserNo);
                    yield return complete;
                    break;
                case Code.Match.CQ_MatchCancel:
                    yield return new Writer(Code.Match.SA_MatchCancel);
                    break;
                case Code.Play.CN_Loading:
                    yield return Echo(Code.Play.SN_Loading, packet);
                    break;
                case Code.Play.CN_MotionComplete:
                    yield return WithUser(Code.Play.SN_BattleStart, userNo);
                    break;
                case Code.Play.CN_Lose:
                    yield return WithUser(Code.Play.SN_Lose, userNo);
                    break;
                case Code.Play.CN_GameEndDamage:
                    yield return Echo(Code.Play.SN_GameEndDamage, packet);
                    break;
                case Code.Play.NN_EnterRoom:
                    yield return Echo(code, packet);
                    yield return new Writer(Code.Play.SN_CharacterSelectStart);
                    break;
                default:
                    uint group = code & 0xFFFF0000;
                    if (group == Code.HiCode.Play)
                        yield return Echo(code, packet);
                    else if (group == Code.HiCode.RaidMatch || group == Code.HiCode.RaidBattle)
                        foreach (Writer w in raid.Answer(code, packet))
                            yield return w;
                    break;
            }
        }

        static Writer WithUser(uint code, long userNo)
        {
            Writer w = new Writer(code);
            w.Write(userNo);
            return w;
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
