/*
 * xUnit tests of hero stats, stage progress and the boss raid's network play, each run inside a
 * GameWorld or BootWorld. The static constructor loads the shipped tables into GameDatabase once,
 * so every test can read hero, rune, equipment and level records, and Hero builds heroes through
 * Player_Info the way the character read does. The raid tests talk over TCP to world.Server's
 * match port: the game's own mode connects there, while RaidClient opens extra sockets that play a
 * friend's client and collect relayed actions on a background thread. Run and Wrap drive game
 * coroutines on the root object until they end, and NetUpdates pumps the raid connection every
 * frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using GameKernel;
using Swift.Infra.Network.Packet;
using UnityEngine;
using Xunit;
using Code = SwiftProxy.Protocol.Code;

public class PlayJobTests
{
    /// <summary>
    /// Runs once, before the first test of this class. If any load's assert throws here, every test
    /// of the class fails with a TypeInitializationException.
    /// </summary>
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
        // This table is read with LoadSimpleXml and the record type Record_UserLv_Extension_Info
        // rather than through a named loader, but it is skipped in the same way when already
        // registered.
        if (GameDatabase.FindTable("Table_UserLv_Extension_Info") == null)
            GameDatabase.LoadSimpleXml("Table_UserLv_Extension_Info", "ExtensionStatus", typeof(Record_UserLv_Extension_Info), Text("Table_UserLv_Extension_Info"));
    }

    // The shipped table through the loader TableLoading gives it (loaders are internal to the game).
    static void Load(string table, string loaderName)
    {
        // The database is static and outlives a single test class, so a table another class
        // already loaded is kept with its records and not loaded again.
        if (GameDatabase.FindTable(table) != null)
            return;
        TableBase t = new IntTable();
        GameDatabase.RegisterTable(table, t);
        // The loader type is found by name in GameDatabase's assembly; passing true to GetType
        // makes a missing or renamed loader throw at once, not leave an empty table. Activator
        // hands the new table to the loader's constructor.
        GameDatabase.RegisterLoader(table, (ILoader)Activator.CreateInstance(typeof(GameDatabase).Assembly.GetType("GameKernel." + loaderName, true), t));
        // A failed parse of the shipped text fails the load here instead of surfacing later as
        // missing records.
        Assert.True(GameDatabase.ExecuteLoader(table, Text(table)));
    }

    static byte[] Text(string table)
    {
        // Resources.Load returns null for a missing asset, so a table absent from
        // Resources/GameDatabase fails here with a NullReferenceException.
        return Resources.Load<TextAsset>("GameDatabase/" + table).bytes;
    }

    // A hero as the character read makes it from one server row.
    static HeroInfo Hero(long charNo, int level, int transcendStep)
    {
        // Every hero shares char_index 1001, so only the number, level and transcend step differ;
        // a bare hero can then serve as the baseline for an equipped one.
        return Player_Info.instance.CreateHeroInfo(new CreateHeroDesc { char_no = charNo, char_index = 1001, char_level = level, transcend_Step = (byte)transcendStep });
    }

    [Fact]
    public void HeroFromTheCharacterReadTakesItsTranscendLevelsFromTheTable()
    {
        using (new GameWorld())
        {
            HeroInfo hero = Hero(7, 63, 1);
            // Creating the hero also registers it: FindHero returns the very same instance.
            Assert.Same(hero, Player_Info.instance.FindHero(7));
            Assert.Equal(65, hero.Total_LvMax);
            Assert.Equal(3, (int)hero.transcend_AddLv);

            // Level 63 with transcend step 1 rises to 65, the maximum asserted above.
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
            // Each hero needs its own char_no. The bare hero's HP is the baseline, so the asserts
            // below hold whatever base HP the table gives level 10.
            int bare = Hero(1, 10, 0).HpMax;
            HeroInfo red = Hero(2, 10, 0);
            red.InsertRuneInfo(0, new RuneInfo { recordRuneInfo = (Record_Rune_Info)GameDatabase.FindRecord("Table_Rune_Info", 101) });
            HeroInfo gold = Hero(3, 10, 0);
            gold.InsertRuneInfo(0, new RuneInfo { recordRuneInfo = (Record_Rune_Info)GameDatabase.FindRecord("Table_Rune_Info", 401) });

            // Rune record 101 in slot 0 adds 50 HP, while record 401 in the same slot adds
            // nothing.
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
            // The effect list is set by hand, so the expected bonus rests on this 20 and not on
            // the table's effects for record 1.
            sword.itemEffectValues = new[] { new EquipItemEffectInfo { ValueName = Formula.eValue.attackpower_add, value = 20f } };
            armed.InsertEquipItemInfo(3, sword);

            // 20 plus 5 enchant levels of a tenth of it.
            Assert.Equal(bare + 30, armed.AttackPower);
        }
    }

    [Fact]
    public void StageProgressFromTheServerStartsAtTheFirstStageAndAClearUnlocksTheNext()
    {
        // The stage groups are built before any world exists, from every Level_Info record.
        foreach (IRecord record in GameDatabase.FindTable("Table_Level_Info").Values)
            StageManager.instance.CreateStageGroup((Record_Level_Info)record);
        StageManager.StageGroup group = StageManager.instance.FindStageGroup(1);
        // The second stage is marked clear without an event; after the clear coroutine runs, the
        // world map still reports stage 2 not clear and the first stage stays current.
        group.stageList[1].SetStageClearWithoutEvent();

        using (var world = new GameWorld())
        {
            // The clear coroutine runs with the story panel already shown.
            PanelRoot.Show<UIPanel_Story>();
            world.Run(StageManager.instance.Coroutine_SetStageClear());
        }
        Assert.False(WorldMapManager.instance.IsStageClear(2));
        Assert.Same(group.stageList[0], StageManager.instance.FindCurrentStageGroup().FindCurrentStage());

        // Clearing stage 1 of group 1 marks it clear on the world map and makes the group's second
        // stage current.
        StageManager.instance.StageClearGroup(1, 1);
        Assert.True(WorldMapManager.instance.IsStageClear(1));
        Assert.True(group.stageList[1].isCurrent);
        // Following the shipped table, stage 1 leads to 2 and stage 2 to 3, while stage 4 gives 0.
        Assert.Equal(2, WorldMapManager.instance.FindRecordNextStageInfoIndex(1));
        Assert.Equal(3, WorldMapManager.instance.FindRecordNextStageInfoIndex(2));
        Assert.Equal(0, WorldMapManager.instance.FindRecordNextStageInfoIndex(4));
    }

    [Fact]
    public void RaidMatchOpensARoomRefusesRequestsOutOfTurnAndEntersTheBattleRoom()
    {
        using (var world = new GameWorld())
        {
            // The room's user info is built from the party, so the leader must be in place before
            // the match login; the asserts below expect hero 1 in slot 0.
            Player_Info.instance.CurrentPartyList[Player_Info.ePartySlot.eLeader] = Hero(1, 10, 0);
            var mode = new NetBossRaidGameMode();
            mode.Init();
            NetPlayManager.instance.SetGameMode(mode);
            // Nothing else pumps the raid connection in a bare GameWorld, so this coroutine calls
            // NetUpdate every frame.
            RootScript.StartRootCoroutine(NetUpdates());
            try
            {
                world.Run(mode.Match_ConnectToServer("127.0.0.1", (ushort)world.Server.MatchPort));
                Assert.True(mode.Match_IsConnectedToServer());

                // Each of these coroutines yields its result code last, so Current holds that code
                // once world.Run has run the coroutine to its end.
                IEnumerator create = mode.Match_CoroutineEnterRoom(NetBossRaidGameMode.EnterRoomType.CraeteRoom, 1, 0);
                world.Run(create);
                // The room's entry is only confirmed after the coroutine ends, so the test waits
                // for the Match_EnterRoom state before reading the room info.
                world.Run(Until(() => mode.IsProgressState(NetGameMode.ELogicProgressState.Match_EnterRoom)));
                Assert.Equal(NetBossRaidGameMode.ResultCode.SUCCESS, create.Current);
                Assert.Equal(GameServer.MatchServer.RoomIndex, mode.GetRoomInfo().GetRoomKey());
                Assert.Equal(1, (int)mode.GetRoomInfo().GetRaidIndex());
                // The room holds this user as the login packed it: the leader hero, then empty slots.
                var user = (BossRaidPacket.UserInfo)Assert.Single(mode.GetUserInfos());
                Assert.Equal(1L, user.GetHero(0).GetNo());
                Assert.Equal(0L, user.GetHero(1).GetNo());

                // Already in a room: entering another and cancelling a match are refused; nobody made this
                // user master.
                IEnumerator again = mode.Match_CoroutineEnterRoom(NetBossRaidGameMode.EnterRoomType.RoomEnter, 1, 1);
                world.Run(again);
                Assert.Equal(NetBossRaidGameMode.ResultCode.RADEMATCH_FAIL, again.Current);
                IEnumerator cancel = mode.Match_CoroutineMatchingCancel();
                world.Run(cancel);
                Assert.Equal(NetBossRaidGameMode.ResultCode.RADEMATCH_FAIL, cancel.Current);
                IEnumerator start = mode.Match_CoroutineBattleStart();
                world.Run(start);
                Assert.Equal(NetBossRaidGameMode.ResultCode.RADEMATCH_NOT_MASTER, start.Current);
                // Because the refused requests changed nothing, the match info is still invalid.
                Assert.False(mode.GetMatchInfo().IsValid());

                // The battle room on the same stand-in port: its login, then entry with the room's key.
                world.Run(mode.Room_ConnectToServer("127.0.0.1", (ushort)world.Server.MatchPort, GameServer.MatchServer.RoomIndex, 1, 1));
                Assert.True(mode.Room_IsConnectedToServer());
                IEnumerator enter = mode.Room_CoroutineEnterRoom();
                world.Run(enter);
                Assert.Equal(NetBossRaidGameMode.ResultCode.SUCCESS, enter.Current);

                // Alone in it, the room starts the loading; the answer to a hero's transform leaves
                // the room where it is.
                world.Run(Until(() => mode.IsProgressState(NetGameMode.ELogicProgressState.Room_LoadingStart)));
                mode.MetamorphosisPacket(null, 1001, 1002);
                // Up to 300 frames, stopping early if the state leaves Room_LoadingStart; the
                // assert then checks that it never left.
                GameWorld.RunFrames(300, () => !mode.IsProgressState(NetGameMode.ELogicProgressState.Room_LoadingStart));
                Assert.True(mode.IsProgressState(NetGameMode.ELogicProgressState.Room_LoadingStart));
            }
            finally
            {
                // Shutting down in finally ends the manager's connections even when an assert
                // throws.
                NetPlayManager.instance.ShutDown();
            }
        }
    }

    [Fact]
    public void RaidUnitsActThroughTheirRaidStatesTheUsersHeroSendsItsCombosTheFriendsCopyPlaysTheFriends()
    {
        using (var world = new BootWorld("raidstates"))
        {
            world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
                + "\"max_item_slot\":50,\"history_flags\":\"Ag==\"}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}]}").OnStartGame();
            BootWorld.Run(6000, () => Application.loadedLevelName == "Character_select");
            NetBossRaidGameMode mode = NetGameMode.GetGameModet<NetBossRaidGameMode>();
            NetPlay_BossRaidGame game = mode.GetGame();
            // The raid server's address is fetched first, and the room for raid 1 is then created
            // on it; its key is what the friend's packets carry.
            Run(game.WebBossRaidServerIPandPort());
            Run(game.Coroutine_CreateRoom(1));
            uint room = mode.GetRoomInfo().GetRoomKey();

            // A friend's client enters the user's room; the master's start takes both to the battle
            // room, which the friend enters after the user, loaded at once.
            const long friendNo = 1000009;
            var priest = new BossRaidPacket.UserInfo.HeroBase(0, 7, 100, 1002, 3, 0, 0, null, null, null);
            var empty = new BossRaidPacket.UserInfo.HeroBase(1, 0L, 0, 0, 0, 0, 0, null, null, null);
            // The same login body serves both of the friend's sockets: a UserInfo with a hero in
            // slot 0 and two empty slots.
            Action<Writer> login = w => new BossRaidPacket.UserInfo(1, friendNo, "Friend", new List<NetGameUserInfo.BaseExtensionStatus>(),
                priest, empty, empty, 0, 0).Write(w);
            // There are two sockets to the same port, one for the match room and one for the
            // battle room, because the friend needs both logins.
            using (var match = new RaidClient(world.Server.MatchPort))
            using (var battle = new RaidClient(world.Server.MatchPort))
            {
                match.Send(Code.NetRaidCode.RaidMatch_CQ_Login, login);
                match.Send(Code.NetRaidCode.RaidMatch_CQ_RoomEnter, w => w.Write(room));
                // The master's start is sent only once the friend shows in the room, making two
                // users.
                BootWorld.Run(300, () => mode.GetUserInfos().Count == 2);
                Run(game.BossRaidStart());
                battle.Send(Code.NetRaidCode.RaidBattle_CQ_Login, login);
                BootWorld.Run(3000, () => mode.IsProgressState(NetGameMode.ELogicProgressState.Room_EnteredRoom));
                battle.Send(Code.NetRaidCode.RaidBattle_CQ_EnterRoom, w => { w.Write(room); w.Write((ushort)1); w.Write((byte)2); });
                // The friend reports that loading is complete, so the level can begin without
                // waiting for it.
                battle.Send(Code.NetRaidCode.RaidBattle_CN_LoadingComplete, w => w.Write(0));
                BootWorld.Run(3000, () => Level.instance != null && Level.instance.state == Level.eState.InLevel);
                Assert.IsType<Level_NetworkPlay_Raid>(Level.instance);

                // The user's hero fights through the raid's states: its combo is the raid's combo
                // state, which sends each of its actions to the room, and the friend hears them.
                Avatar player = AvatarManager.instance.avatarPlayer;
                BootWorld.Run(3000, () => player.stateCurrent is AvatarState_NetUnit_ComboAttack_Raid);
                BootWorld.Run(300, () => battle.Heard(Player_Info.instance.User_no, Avatar_NetRaid.NetCommand_Type.ComboAttackStart));

                // The friend's hero here is its copy, which plays the combo the friend's client sends
                // through the raid's combo state.
                Avatar_NetRaid copy = mode.FindAvatarNet(NetInfo.Type.Player, new NetInfo.NetID(friendNo, 0, 0));
                Assert.True(copy.IsNetLocal());
                Assert.False(copy.stateCurrent is AvatarState_NetUnit_ComboAttack_Raid);
                // The fields start with the friend's number, servant 0, character 0 and then the
                // command byte, the same order RaidClient reads from a relayed action.
                battle.Send(Code.NetRaidCode.RaidBattle_CN_HeroAction, w => { w.Write(friendNo); w.Write(0u); w.Write(0L);
                    w.Write((byte)Avatar_NetRaid.NetCommand_Type.ComboAttackStart); w.Write(0); w.Write(0);
                    w.Write((short)0); w.Write((short)0); w.Write((short)0); w.Write(0f); w.Write(Vector3.zero); });
                BootWorld.Run(300, () => copy.stateCurrent is AvatarState_NetUnit_ComboAttack_Raid);
            }
        }
    }

    /// <summary>A friend's raid client: it sends packets, and keeps the heroes' actions the room relays to it.</summary>
    sealed class RaidClient : IDisposable
    {
        readonly TcpClient client;
        /// <summary>
        /// This list of (user, command) pairs is written by the reader thread and read by the test
        /// thread; every access locks the list itself.
        /// </summary>
        readonly List<KeyValuePair<long, byte>> actions = new List<KeyValuePair<long, byte>>();

        public RaidClient(int port)
        {
            client = new TcpClient("127.0.0.1", port);
            // As a background thread it cannot keep the process alive, and it ends when the socket
            // closes.
            new Thread(Read) { IsBackground = true }.Start();
        }

        public void Send(uint code, Action<Writer> body)
        {
            // The Writer starts from the packet code, body appends the fields, and ToArray gives
            // the bytes written straight to the socket.
            var writer = new Writer(code);
            body(writer);
            byte[] bytes = writer.ToArray();
            client.GetStream().Write(bytes, 0, bytes.Length);
        }

        /// <summary>Whether the room relayed an action of that kind of the user's hero.</summary>
        public bool Heard(long userNo, Avatar_NetRaid.NetCommand_Type command)
        {
            lock (actions)
                return actions.Contains(new KeyValuePair<long, byte>(userNo, (byte)command));
        }

        void Read()
        {
            // count is the number of unhandled bytes at the buffer's start, and each read appends
            // after them.
            byte[] buffer = new byte[256 * 1024];
            int count = 0, length, n;
            try
            {
                // Frame.Complete gives the length of the first whole frame, or nothing positive
                // while the frame is still partial. For example, a read leaving 70 bytes that hold
                // a 40-byte frame handles that frame, moves the 30 bytes behind it to the front
                // and sets count to 30, then waits for more data.
                while ((n = client.GetStream().Read(buffer, count, buffer.Length - count)) > 0)
                    for (count += n; (length = Frame.Complete(buffer, count)) > 0; count -= length)
                    {
                        // Each frame sits at the buffer's start once the previous one has been
                        // moved out, so the Reader always begins at offset 0.
                        var reader = new Reader(buffer);
                        if (reader.Code == Code.NetRaidCode.RaidBattle_SN_HeroAction)
                        {
                            long user, character;
                            uint servant;
                            byte command;
                            // The reads follow the packet's field order: user, servant, character,
                            // then the command.
                            reader.Read(out user);
                            reader.Read(out servant);
                            reader.Read(out character);
                            reader.Read(out command);
                            lock (actions)
                                actions.Add(new KeyValuePair<long, byte>(user, command));
                        }
                        Buffer.BlockCopy(buffer, length, buffer, 0, count - length);
                    }
            }
            catch (Exception)
            {
                // The connection closed at the test's end.
            }
        }

        public void Dispose()
        {
            // Closing the socket ends the reader thread's pending Read, and the catch there
            // absorbs the resulting exception.
            client.Close();
        }
    }

    // Runs a coroutine of the game on the root object until it ends.
    static void Run(IEnumerator routine)
    {
        bool done = false;
        // The inner coroutine's end sets done, and BootWorld.Run waits for that within its limit
        // of 3000.
        RootScript.StartRootCoroutine(Wrap(routine, () => done = true));
        BootWorld.Run(3000, () => done);
    }

    static IEnumerator Wrap(IEnumerator routine, Action done)
    {
        // Yielding the inner Coroutine makes Unity resume Wrap only after that coroutine finishes,
        // so done is called at its true end.
        yield return RootScript.StartRootCoroutine(routine);
        done();
    }

    // The lobby's LateUpdate pumps the raid connection each frame.
    static IEnumerator NetUpdates()
    {
        while (true)
        {
            // Each pass pumps the connection once and then yields until the next frame, with no
            // end of its own.
            NetPlayManager.instance.NetUpdate();
            yield return null;
        }
    }

    static IEnumerator Until(Func<bool> done)
    {
        // Yields one frame at a time until the condition holds; passed to world.Run, it waits for
        // a state.
        while (!done())
            yield return null;
    }
}
