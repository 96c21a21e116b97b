using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Swift.Infra.Network.Packet;
using UnityEngine;
using Xunit;
using Code = SwiftProxy.Protocol.Code;

public class RealTimeLevelTests
{
    const long OpponentUserNo = 2000001;

    [Fact]
    public void ArenaMatchPlaysTheArenaLevelWithBothSidesWhichTheOpponentsLossEndsWonBackToTheLobby()
    {
        using (var world = new BootWorld("arenaleveltest"))
        {
            // An account with three heroes in its party and arena entries left.
            world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
                + "\"max_item_slot\":50,\"history_flags\":\"Ag==\"}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3},"
                + "{\"char_no\":502,\"char_index\":1002,\"char_level\":3},{\"char_no\":503,\"char_index\":9001,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0},{\"char_no\":502,\"group_no\":0,\"slot_no\":1},"
                + "{\"char_no\":503,\"group_no\":0,\"slot_no\":2}],\"p_boards\":[{\"game_type\":\"V\",\"p_coin\":5}]}").OnStartGame();
            BootWorld.Run(6000, () => Application.loadedLevelName == "Character_select" && LobbyStarted());

            // The exhibition match's screens as the lobby opens them, and the screen's ready: the
            // match server pairs the user with the opponent asking the same match, and both enter
            // the play server's room the match names.
            ArenaNetManager.instance.Mode = ArenaNetManager.eMode.ArenaNet;
            PanelRoot.Show<UIPanel_BattleArenaNetReward>();
            PanelRoot.Show<UIPanel_BattleArenaNet>().OnReady();
            using (var opponent = new Opponent(world.Server.MatchPort))
            {
                opponent.Send(Code.Match.CQ_MatchStartNormal, w => { });
                opponent.Send(Code.Play.NN_EnterRoom, w => { w.Write(GameServer.MatchServer.RoomIndex); w.Write((byte)1); w.Write(1u); w.Write("Rival");
                    w.Write(0); w.Write(0); w.Write((byte)0); });
                // The character select the room starts: the round starts and the ready screen opens,
                // whose time running out picks the user's party. The opponent's pick: one priest.
                BootWorld.Run(3000, () => PanelRoot.Contains<UIPanel_BattleArenaNetReady>());
                opponent.Send(Code.Play.NN_CharacterInfos, w => { w.Write(0); w.Write(1); w.Write(0L); w.Write(0);
                    w.Write(0); w.Write(601L); w.Write(1002); w.Write(3); w.Write(0); w.Write(0); w.Write(""); w.Write(0); w.Write(0); w.Write(0); });
                BootWorld.Run(3000, () => Application.loadedLevelName == "Level");

                // Both sides loaded and saw the intro: the battle runs with the user's party
                // against the opponent's.
                opponent.Send(Code.Play.CN_Loading, w => w.Write(100));
                opponent.Send(Code.Play.CN_MotionComplete, w => { });
                BootWorld.Run(3000, () => Level.instance != null && Level.instance.state == Level.eState.InLevel);
                Assert.IsType<Level_ArenaNet>(Level.instance);
                Assert.Equal(16001, (int)SceneState_Level.instance.stageInfo.Index);
                Assert.Equal(501L, AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.char_no);
                Avatar_NetUnit enemy = (Avatar_NetUnit)AvatarManager.instance.avatarEnemyLeader;
                Assert.Equal(OpponentUserNo, (long)enemy.user_no);
                Assert.Equal(601L, enemy.formula.currentStatus.playHeroInfo.char_no);

                // The user's units are the locally controlled ones: their hits on the opponent's
                // unit go to the opponent as broadcasts, and the opponent's report of a hit on the
                // user's player lands on it here.
                Avatar player = AvatarManager.instance.avatarPlayer;
                BootWorld.Run(3000, () => opponent.Got(Code.Play.NN_BroadcastExceptMe));
                Effect_Info hit = ((Record_Hero_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Info", 1002)).ComboAttackList[0].recordSkillInfo.ActionList[0].EffectList[0];
                int hp = player.formula.currentStatus.hp;
                opponent.Send(Code.Play.NN_BroadcastExceptMe, w => { w.Write((byte)Avatar_NetPlayer.eReport.CreateFormulaEffect);
                    w.Write(Swift.Infra.Manager.INSTANCE.Entity.UserId); w.Write(0L); w.Write(0); w.Write((int)hit.NetworkSyncID); w.Write(0f); w.Write(-40f); w.Write(false); });
                BootWorld.Run(300, () => player.formula.currentStatus.hp <= hp - 40);

                // The battle goes on until a side loses: the opponent's loss is the user's win, whose
                // round end is reported, the user's unit cheers in its own state; the win screen's
                // exit goes back to the lobby.
                Assert.False(GameWorld.RunFrames(90, () => Level.instance.state != Level.eState.InLevel));
                opponent.Send(Code.Play.CN_Lose, w => { });
                BootWorld.Run(3000, () => Level.instance.state == Level.eState.EndLevel);
                Assert.Equal(Level.eResult.Success, Level.instance.result);
                BootWorld.Run(3000, () => player.stateCurrent != null && player.stateCurrent.ToString() == "Cheer");
                BootWorld.Run(3000, () => PanelRoot.Get<UIPanel_Level_Win>() != null);
                Assert.True(ArenaNetManager.instance.IsPvpRoundEnd);
                UIPanel_Level_Win win = PanelRoot.Get<UIPanel_Level_Win>();
                BootWorld.Run(300, () => !win.Panel_2Buttons.gameObject.activeSelf);
                BootWorld.Run(3000, () => win.Panel_2Buttons.gameObject.activeSelf);
                UICamera.Click(win.Button_Exit);
                BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && LobbyStarted());
            }
        }
    }

    [Fact]
    public void ExhibitionReadyRefusesAPartyWhoseHeroIsInTrainingThoughTheServerBlocksNoHero()
    {
        using (var world = new BootWorld("arenatrainingtest"))
        {
            // The three heroes' party above, the third in training (the training table's group 1).
            Patcher patcher = world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
                + "\"max_item_slot\":50,\"history_flags\":\"Ag==\"}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3},"
                + "{\"char_no\":502,\"char_index\":1002,\"char_level\":3},{\"char_no\":503,\"char_index\":9001,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0},{\"char_no\":502,\"group_no\":0,\"slot_no\":1},"
                + "{\"char_no\":503,\"group_no\":0,\"slot_no\":2}],\"traning_list\":[{\"group_no\":1,\"slot_list\":[{\"slot_no\":0,\"char_no\":503}]}]}");
            Assert.True(GameKernel.GameDatabase.LoadSimpleXml("Table_Practise_Info", "PractiseInfo", typeof(Record_PractiseInfo),
                System.Text.Encoding.UTF8.GetBytes("<T><PractiseInfo Index=\"1\" /></T>")));
            patcher.OnStartGame();
            BootWorld.Run(6000, () => Application.loadedLevelName == "Character_select" && LobbyStarted());
            Assert.True(Player_Info.instance.FindHero(503).IsPractiseHero);

            // Two heroes left for the match's three: the ready asks no match.
            ArenaNetManager.instance.Mode = ArenaNetManager.eMode.ArenaNet;
            PanelRoot.Show<UIPanel_BattleArenaNetReward>();
            PanelRoot.Show<UIPanel_BattleArenaNet>().OnReady();
            Assert.True(PanelRoot.Contains<UIPanel_Message_Confirm>());
            Assert.Equal(LocaleString.Find("Arena.Net.Party.Error"), PanelRoot.Get<UIPanel_Message_Confirm>().Label_messageTxt.text);
        }
    }

    [Fact]
    public void LeagueReadyOfTwoUsersAccountAsksALeagueMatchAndSendsItsLeaguePartyToTheRoom()
    {
        string oldUser = Environment.GetEnvironmentVariable("GAME_LOCAL_USER");
        Environment.SetEnvironmentVariable("GAME_LOCAL_USER", FindUp("stubs/GameServer/accounts/player-one.json"));
        try
        {
            using (var world = new BootWorld("leaguetest"))
            {
                world.Login(System.IO.File.ReadAllText(FindUp("stubs/GameServer/accounts/two-users.json"))).OnStartGame();
                BootWorld.Run(6000, () => Application.loadedLevelName == "Character_select" && LobbyStarted());

                // The league's screen as its button opens it, and its ready: the league is open and
                // a coin is left, so the user asks a match, which pairs it with the opponent.
                PanelRoot.Show<UIPanel_RealTimePVPEnter>().SendMessage("OnClick_Button_Enter_RankingMatch");
                BootWorld.Run(3000, () => PanelRoot.Contains<UIPanel_BattleArenaNet>());
                UITouchBlocker.Unlock();
                PanelRoot.Get<UIPanel_BattleArenaNet>().SendMessage("OnClick_Ready");
                using (var opponent = new Opponent(world.Server.MatchPort))
                {
                    opponent.Send(Code.Match.CQ_MatchStartNormal, w => { });
                    opponent.Send(Code.Play.NN_EnterRoom, w => { w.Write(GameServer.MatchServer.RoomIndex); w.Write((byte)2); w.Write(1u); w.Write("Rival");
                        w.Write(0); w.Write(0); w.Write((byte)0); });
                    // The league's ready screen sends the user's league party by itself.
                    BootWorld.Run(3000, () => opponent.Got(Code.Play.NN_CharacterInfos));
                    Assert.True(PanelRoot.Contains<UIPanel_BattleArenaNetLeagueReady>());
                    Assert.Equal(OpponentUserNo, ArenaNetManager.instance.EnemyUserID);
                }
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_LOCAL_USER", oldUser);
        }
    }

    [Fact]
    public void TwoUsersAccountLeadsTheWeakerPartyWithTheSameHeroAsTheStrongerSoTheRealTimeFightFollowsTheirLevels()
    {
        // A real-time fight is between the two parties' leaders: player-two's level-3 party is led
        // by its knight, as player-one's level-30 one is, so the levels alone decide which falls first.
        string oldUser = Environment.GetEnvironmentVariable("GAME_LOCAL_USER");
        Environment.SetEnvironmentVariable("GAME_LOCAL_USER", FindUp("stubs/GameServer/accounts/player-two.json"));
        try
        {
            using (var world = new BootWorld("twouserstest"))
            {
                world.Login(System.IO.File.ReadAllText(FindUp("stubs/GameServer/accounts/two-users.json"))).OnStartGame();
                BootWorld.Run(6000, () => Application.loadedLevelName == "Character_select" && LobbyStarted());
                HeroInfo leader = Player_Info.instance.CurrentPartyList[Player_Info.ePartySlot.eLeader];
                Assert.Equal(1001, (int)leader.index);
                Assert.Equal(3, (int)leader.lv);
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_LOCAL_USER", oldUser);
        }
    }

    static string FindUp(string relative)
    {
        for (var dir = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            if (System.IO.File.Exists(System.IO.Path.Combine(dir.FullName, relative)))
                return System.IO.Path.Combine(dir.FullName, relative);
        throw new System.IO.FileNotFoundException(relative);
    }

    [Fact]
    public void RaidRoomStartedByItsMasterPlaysTheRaidLevelAgainstTheRoomsBossWhoseFallEndsItWonBackToTheLobby()
    {
        using (var world = new BootWorld("raidleveltest"))
        {
            world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
                + "\"max_item_slot\":50,\"history_flags\":\"Ag==\"}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1002,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}]}").OnStartGame();
            BootWorld.Run(6000, () => Application.loadedLevelName == "Character_select" && LobbyStarted());

            // The raid's room the user makes, then its master's start: the battle room loads the
            // raid's level.
            NetPlay_BossRaidGame game = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
            Run(game.WebBossRaidServerIPandPort());
            Run(game.Coroutine_CreateRoom(1));
            Run(game.BossRaidStart());
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            BootWorld.Run(3000, () => Level.instance != null && Level.instance.state == Level.eState.InLevel);
            Assert.IsType<Level_NetworkPlay_Raid>(Level.instance);
            Assert.Equal(100001, (int)SceneState_Level.instance.stageInfo.Index);
            Avatar player = AvatarManager.instance.avatarPlayer;
            Assert.Equal(501L, player.formula.currentStatus.playHeroInfo.char_no);
            Avatar boss = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetFinalBossAvatar();
            Assert.Equal(Avatar.eGroup.Enemy, boss.Group);

            // The boss (a priest, as the user's leader is) fights by itself: its hits on the user's
            // hero go to the room, whose answer lowers the hero's health.
            int hp = player.formula.currentStatus.hp;
            BootWorld.Run(3000, () => player.formula.currentStatus.hp < hp);

            // The leader's hit for all the boss's hit points: the room takes them off, the boss
            // falls and the game ends won; the round's end is reported, and the clear result
            // credits the user with all the damage.
            boss.formula.OnDamage(player, -boss.formula.currentStatus.hp, false);
            BootWorld.Run(3000, () => Level.instance.state == Level.eState.EndLevel);
            Assert.Equal(Level.eResult.Success, Level.instance.result);
            Assert.Equal(0, boss.formula.currentStatus.hp);
            BootWorld.Run(3000, () => PanelRoot.Get<UIPanel_RaidClearResult>() != null);
            UIPanel_RaidClearResult result = PanelRoot.Get<UIPanel_RaidClearResult>();
            Assert.Equal(100f, Assert.Single(result.m_RaidResultInfo).mRating);
            UICamera.Click(result.transform.Find("Button_Exit").gameObject);
            BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && LobbyStarted());
        }
    }

    /// <summary>The opponent the match names, on a client of its own; each packet carries its user number first.</summary>
    sealed class Opponent : IDisposable
    {
        readonly TcpClient client;
        readonly List<uint> received = new List<uint>();

        public Opponent(int port)
        {
            client = new TcpClient("127.0.0.1", port);
            new Thread(Read) { IsBackground = true }.Start();
        }

        /// <summary>Whether a packet of the code came to the opponent.</summary>
        public bool Got(uint code)
        {
            lock (received)
                return received.Contains(code);
        }

        void Read()
        {
            byte[] buffer = new byte[64 * 1024];
            int count = 0, length, n;
            try
            {
                while ((n = client.GetStream().Read(buffer, count, buffer.Length - count)) > 0)
                    for (count += n; (length = Frame.Complete(buffer, count)) > 0; count -= length)
                    {
                        lock (received)
                            received.Add(BitConverter.ToUInt32(buffer, 4));
                        Buffer.BlockCopy(buffer, length, buffer, 0, count - length);
                    }
            }
            catch (Exception)
            {
            }
        }

        public void Send(uint code, Action<Writer> body)
        {
            var writer = new Writer(code);
            writer.Write(OpponentUserNo);
            body(writer);
            byte[] bytes = writer.ToArray();
            client.GetStream().Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            client.Close();
        }
    }

    /// <summary>Whether the lobby's scene state (an internal class of the game) has started.</summary>
    static bool LobbyStarted()
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty("isStarted").GetValue(state, null);
    }

    // Runs a coroutine of the game on the root object until it ends.
    static void Run(IEnumerator routine)
    {
        bool done = false;
        RootScript.StartRootCoroutine(Wrap(routine, () => done = true));
        BootWorld.Run(3000, () => done);
    }

    static IEnumerator Wrap(IEnumerator routine, Action done)
    {
        yield return RootScript.StartRootCoroutine(routine);
        done();
    }
}
