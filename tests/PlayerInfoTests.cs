using Xunit;

public class PlayerInfoTests
{
    [Fact]
    public void UserLvExtensionInfoJoinsTheStatusCountsAndTheBuffsOfBothPieces()
    {
        Player_Info player = new Player_Info();
        player.UserLvExtensionInfo.Clear();

        // InsertStatus keeps a count already there; UpdateStatus overwrites it.
        player.UserLvExtensionInfo.InsertStatus("ExtendedGoldBuff", 2);
        player.UserLvExtensionInfo.InsertStatus("ExtendedGoldBuff", 9);
        Assert.Equal(2, (int)player.UserLvExtensionInfo.FindStatusCount("ExtendedGoldBuff"));
        player.UserLvExtensionInfo.UpdateStatus("ExtendedGoldBuff", 7);
        Assert.Equal(7, (int)player.UserLvExtensionInfo.FindStatusCount("ExtendedGoldBuff"));
        Assert.Equal(0, (int)player.UserLvExtensionInfo.FindStatusCount("EXP_Rate"));

        // Init resets the buffs (the soul stone rate to 1) and leaves the counts and points alone.
        player.UserLvExtensionInfo.own_RedPoint = 3;
        player.UserLvExtensionInfo.own_BluePoint = 4;
        player.UserLvExtensionInfo.ExtendedGoldBuff = 0.5f;
        player.UserLvExtensionInfo.Init();
        Assert.Equal(0f, player.UserLvExtensionInfo.ExtendedGoldBuff);
        Assert.Equal(1f, player.UserLvExtensionInfo.ExtendedSoulStoneGet);
        Assert.Equal(7, player.UserLvExtensionInfo.TotalOwnPoint);
        Assert.Equal(7, (int)player.UserLvExtensionInfo.FindStatusCount("ExtendedGoldBuff"));

        // Its finalizer releases the game's managers, which a test has not started.
        System.GC.SuppressFinalize(player);
    }
}
