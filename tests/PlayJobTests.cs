using System;
using System.Collections;
using GameKernel;
using UnityEngine;
using Xunit;

public class PlayJobTests
{
    static PlayJobTests()
    {
        Load("Table_Hero_Info", "TableLoader_HeroInfo");
        Load("Table_Skill_Info", "TableLoader_SkillInfo");
        Load("Table_Hero_Resist_Info", "TableLoader_HeroResistInfo");
        Load("Table_Hero_Exp_Info", "TableLoader_HeroExpInfo");
        Load("TranscendenceConfiguration", "TableLoader_HeroTranscendInfo");
        Load("Table_Rune_Info", "TableLoader_RuneInfo");
        Load("Table_EquipItem_Info", "TableLoader_EquipItemInfo");
        Load("Table_Level_Info", "TableLoader_LevelInfo");
        if (GameDatabase.FindTable("Table_UserLv_Extension_Info") == null)
            GameDatabase.LoadSimpleXml("Table_UserLv_Extension_Info", "ExtensionStatus", typeof(Record_UserLv_Extension_Info), Text("Table_UserLv_Extension_Info"));
    }

    // The shipped table through the loader TableLoading gives it (loaders are internal to the game).
    static void Load(string table, string loaderName)
    {
        if (GameDatabase.FindTable(table) != null)
            return;
        TableBase t = new IntTable();
        GameDatabase.RegisterTable(table, t);
        GameDatabase.RegisterLoader(table, (ILoader)Activator.CreateInstance(typeof(GameDatabase).Assembly.GetType("GameKernel." + loaderName, true), t));
        Assert.True(GameDatabase.ExecuteLoader(table, Text(table)));
    }

    static byte[] Text(string table)
    {
        return Resources.Load<TextAsset>("GameDatabase/" + table).bytes;
    }

    // A hero as the character read makes it from one server row.
    static HeroInfo Hero(long charNo, int level, int transcendStep)
    {
        return Player_Info.instance.CreateHeroInfo(new CreateHeroDesc { char_no = charNo, char_index = 1001, char_level = level, transcend_Step = (byte)transcendStep });
    }

    [Fact]
    public void HeroFromTheCharacterReadTakesItsTranscendLevelsFromTheTable()
    {
        using (new GameWorld())
        {
            HeroInfo hero = Hero(7, 63, 1);
            Assert.Same(hero, Player_Info.instance.FindHero(7));
            Assert.Equal(65, hero.Total_LvMax);
            Assert.Equal(3, (int)hero.transcend_AddLv);

            hero.UpdateTranscend(true);
            Assert.Equal(65, (int)hero.lv);

            int levelUpExp;
            Player_Info.instance.GetLevelUpExp(2, hero.ExpInfoIndex, out levelUpExp);
            Assert.Equal(200, levelUpExp);
        }
    }

    [Fact]
    public void RuneInASlotOfItsColourRaisesTheHerosHpAndOneOfAnotherColourIsRefused()
    {
        using (new GameWorld())
        {
            int bare = Hero(1, 10, 0).HpMax;
            HeroInfo red = Hero(2, 10, 0);
            red.InsertRuneInfo(0, new RuneInfo { recordRuneInfo = (Record_Rune_Info)GameDatabase.FindRecord("Table_Rune_Info", 101) });
            HeroInfo gold = Hero(3, 10, 0);
            gold.InsertRuneInfo(0, new RuneInfo { recordRuneInfo = (Record_Rune_Info)GameDatabase.FindRecord("Table_Rune_Info", 401) });

            Assert.Equal(bare + 50, red.HpMax);
            Assert.Equal(bare, gold.HpMax);
        }
    }

    [Fact]
    public void EnchantedWeaponAddsItsEnchantedAttackToTheHeroWearingIt()
    {
        using (new GameWorld())
        {
            int bare = Hero(1, 10, 0).AttackPower;
            HeroInfo armed = Hero(2, 10, 0);
            var sword = new EquipItemInfo { recordEquipItemInfo = (Record_EquipItem_Info)GameDatabase.FindRecord("Table_EquipItem_Info", 1), enchant_lv = 5 };
            sword.itemEffectValues = new[] { new EquipItemEffectInfo { ValueName = Formula.eValue.attackpower_add, value = 20f } };
            armed.InsertEquipItemInfo(3, sword);

            // 20 plus 5 enchant levels of a tenth of it.
            Assert.Equal(bare + 30, armed.AttackPower);
        }
    }

    [Fact]
    public void StageProgressFromTheServerStartsAtTheFirstStageAndAClearUnlocksTheNext()
    {
        foreach (IRecord record in GameDatabase.FindTable("Table_Level_Info").Values)
            StageManager.instance.CreateStageGroup((Record_Level_Info)record);
        StageManager.StageGroup group = StageManager.instance.FindStageGroup(1);
        group.stageList[1].SetStageClearWithoutEvent();

        using (var world = new GameWorld())
        {
            PanelRoot.Show<UIPanel_Story>();
            world.Run(StageManager.instance.Coroutine_SetStageClear());
        }
        Assert.False(WorldMapManager.instance.IsStageClear(2));
        Assert.Same(group.stageList[0], StageManager.instance.FindCurrentStageGroup().FindCurrentStage());

        StageManager.instance.StageClearGroup(1, 1);
        Assert.True(WorldMapManager.instance.IsStageClear(1));
        Assert.True(group.stageList[1].isCurrent);
        Assert.Equal(2, WorldMapManager.instance.FindRecordNextStageInfoIndex(1));
        Assert.Equal(3, WorldMapManager.instance.FindRecordNextStageInfoIndex(2));
        Assert.Equal(0, WorldMapManager.instance.FindRecordNextStageInfoIndex(4));
    }

    [Fact]
    public void RaidMatchOpensARoomRefusesRequestsOutOfTurnAndEntersTheBattleRoom()
    {
        using (var world = new GameWorld())
        {
            Player_Info.instance.CurrentPartyList[Player_Info.ePartySlot.eLeader] = Hero(1, 10, 0);
            var mode = new NetBossRaidGameMode();
            mode.Init();
            NetPlayManager.instance.SetGameMode(mode);
            RootScript.StartRootCoroutine(NetUpdates());
            try
            {
                world.Run(mode.Match_ConnectToServer("127.0.0.1", (ushort)world.Server.MatchPort));
                Assert.True(mode.Match_IsConnectedToServer());

                IEnumerator create = mode.Match_CoroutineEnterRoom(NetBossRaidGameMode.EnterRoomType.CraeteRoom, 1, 0);
                world.Run(create);
                world.Run(Until(() => mode.IsProgressState(NetGameMode.ELogicProgressState.Match_EnterRoom)));
                Assert.Equal(NetBossRaidGameMode.ResultCode.SUCCESS, create.Current);
                Assert.Equal(GameServer.MatchServer.RoomIndex, mode.GetRoomInfo().GetRoomKey());
                Assert.Equal(1, (int)mode.GetRoomInfo().GetRaidIndex());
                // The room holds this user as the login packed it: the leader hero, then empty slots.
                var user = (BossRaidPacket.UserInfo)Assert.Single(mode.GetUserInfos());
                Assert.Equal(1L, user.GetHero(0).GetNo());
                Assert.Equal(0L, user.GetHero(1).GetNo());

                // Already in a room: entering another is refused; nobody made this user master.
                IEnumerator again = mode.Match_CoroutineEnterRoom(NetBossRaidGameMode.EnterRoomType.RoomEnter, 1, 1);
                world.Run(again);
                Assert.Equal(NetBossRaidGameMode.ResultCode.RADEMATCH_FAIL, again.Current);
                IEnumerator start = mode.Match_CoroutineBattleStart();
                world.Run(start);
                Assert.Equal(NetBossRaidGameMode.ResultCode.RADEMATCH_NOT_MASTER, start.Current);
                Assert.False(mode.GetMatchInfo().IsValid());

                // The battle room on the same stand-in port: its login, then entry with the room's key.
                world.Run(mode.Room_ConnectToServer("127.0.0.1", (ushort)world.Server.MatchPort, GameServer.MatchServer.RoomIndex, 1, 1));
                Assert.True(mode.Room_IsConnectedToServer());
                IEnumerator enter = mode.Room_CoroutineEnterRoom();
                world.Run(enter);
                Assert.Equal(NetBossRaidGameMode.ResultCode.SUCCESS, enter.Current);
            }
            finally
            {
                NetPlayManager.instance.ShutDown();
            }
        }
    }

    // The lobby's LateUpdate pumps the raid connection each frame.
    static IEnumerator NetUpdates()
    {
        while (true)
        {
            NetPlayManager.instance.NetUpdate();
            yield return null;
        }
    }

    static IEnumerator Until(Func<bool> done)
    {
        while (!done())
            yield return null;
    }
}
