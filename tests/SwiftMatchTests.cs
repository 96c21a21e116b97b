/*
 * Starts a local MatchServer and drives the Swift.Infra manager from the test thread by polling
 * its Update. A raw TcpClient sends the match request that plays the second user.
 */
using System.Diagnostics;
using System.Net.Sockets;
using Swift.Infra.Network.Packet;
using Xunit;

public class SwiftMatchTests
{
    /// <summary>
    /// Pumps Update every 5 ms until done returns true or the time runs out. A timeout does not
    /// throw, so the assertions that follow catch the failure. With a predicate that is always
    /// false, it simply pumps for the given time.
    /// </summary>
    static void RunUntil(System.Func<bool> done, int milliseconds = 60000)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.ElapsedMilliseconds < milliseconds)
        {
            Swift.Infra.Manager.INSTANCE.Update();
            System.Threading.Thread.Sleep(5);
        }
    }

    [Fact]
    public void MatchRequestWaitsForASecondUserAndCompletesNamingItAsTheOpponent()
    {
        // Port 0 lets the server pick a free port, which it then exposes as Port.
        using (var server = new GameServer.MatchServer(0))
        {
            server.Start();
            var manager = Swift.Infra.Manager.INSTANCE;
            manager.Start("127.0.0.1", (ushort)server.Port, 1000001UL, SwiftProxy.Protocol.Code.Match.CQ_MatchStartNormal);
            RunUntil(() => manager.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Online);

            // Alone, the user waits: no match completes.
            manager.Entity.SendMatchStart();
            RunUntil(() => false, 300);
            Assert.NotEqual(LevelArenaNetReceiver_Swift.UIFlow.MatchComplete, manager.Entity.Logic.UIFLOW);

            // A second user asks the same match: both are paired in the server's first room.
            using (var other = new TcpClient("127.0.0.1", server.Port))
            {
                // The raw packet is the match-start code followed by the second user's id written
                // as a long.
                var start = new Writer(SwiftProxy.Protocol.Code.Match.CQ_MatchStartNormal);
                start.Write(2000001L);
                byte[] bytes = start.ToArray();
                other.GetStream().Write(bytes, 0, bytes.Length);
                RunUntil(() => manager.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.MatchComplete);
            }

            Assert.Equal(LevelArenaNetReceiver_Swift.UIFlow.MatchComplete, manager.Entity.Logic.UIFLOW);
            // The completion is expected to name this server's port, its fixed room index and the
            // second user's id as the enemy.
            Assert.Equal(server.Port, ArenaNetManager.instance.PlayServerPort);
            Assert.Equal(GameServer.MatchServer.RoomIndex, ArenaNetManager.instance.RoomIndex);
            Assert.Equal(2000001L, ArenaNetManager.instance.EnemyUserID);
            manager.ShutDown();
        }
    }
}
