using System.Diagnostics;
using Xunit;

public class SwiftMatchTests
{
    static void RunUntil(System.Func<bool> done)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.ElapsedMilliseconds < 5000)
        {
            Swift.Infra.Manager.INSTANCE.Update();
            System.Threading.Thread.Sleep(5);
        }
    }

    [Fact]
    public void MatchRequestIsAnsweredAndCompletedThroughTheReceiver()
    {
        using (var server = new GameServer.MatchServer(0))
        {
            server.Start();
            var manager = Swift.Infra.Manager.INSTANCE;
            manager.Start("127.0.0.1", (ushort)server.Port, 1000001UL, SwiftProxy.Protocol.Code.Match.CQ_MatchStartNormal);
            RunUntil(() => manager.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Online);

            manager.Entity.SendMatchStart();
            RunUntil(() => manager.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.MatchComplete);

            Assert.Equal(LevelArenaNetReceiver_Swift.UIFlow.MatchComplete, manager.Entity.Logic.UIFLOW);
            Assert.Equal(server.Port, ArenaNetManager.instance.PlayServerPort);
            Assert.Equal(GameServer.MatchServer.RoomIndex, ArenaNetManager.instance.RoomIndex);
            manager.ShutDown();
        }
    }
}
