/*
 * Tests that run the social managers' coroutines and chat handlers against a stub game server,
 * then check the state those process-wide singletons hold afterwards. Most tests run inside a
 * GameWorld, whose Run drives one coroutine and whose Server.State.Load sets the JSON the stub
 * answers with. The chat test boots the whole client with BootWorld, logs in, enters the lobby and
 * taps the chat panel's buttons. Several tests reset the singletons they touch (Initialize, Clear)
 * in a finally block or after the world, so that a later test does not inherit their friends,
 * guild or chat data.
 */
using System;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test reaches the managers through their static instance, so state left by one test is
/// visible to the next unless it is reset.
/// </summary>
public class SocialJobTests
{
    [Fact]
    public void DeletingFriendsDropsGameOnlyFriendsAndKeepsMessengerFriendsAsMessengerOnly()
    {
        CommunityManager community = CommunityManager.instance;
        // Starts from an empty community, so friends from an earlier test cannot change the counts
        // asserted below.
        community.Initialize();
        try
        {
            using (var world = new GameWorld())
            {
                community.isLogined = true;
                // Friend 11 is known on one platform only and friend 12 on both, which gives the
                // two outcomes the assertions check.
                community.InsertFriendInfoList(11, new FriendInfo { ID = 11, Flatform_Logined = FriendInfo.E_FlatformType.System });
                community.InsertFriendInfoList(12, new FriendInfo { ID = 12, Flatform_Logined = FriendInfo.E_FlatformType.Both });

                world.Run(community.Coroutine_UpdateDeleteFriend(11));
                world.Run(community.Coroutine_UpdateDeleteFriend(12));

                // Deleting friend 11 removes it, while friend 12 stays, reduced to the Kakao
                // platform.
                Assert.Null(community.FindFriendInfo(11));
                Assert.Equal(FriendInfo.E_FlatformType.Kakao, community.FindFriendInfo(12).Flatform_Logined);
                // Friend 12 still exists but no longer counts as a friend, so the count is 0; each
                // of the two deletes adds one to the day's delete count, giving 2.
                Assert.Equal(0, community.FriendCount);
                Assert.Equal(2, community.UserCountInfo.delete_count_today);
            }
        }
        finally
        {
            community.Initialize();
        }
    }

    [Fact]
    public void CreatingAGuildLogsTheClannerInWithTheNewGuild()
    {
        GuildManager guild = GuildManager.instance;
        using (var world = new GameWorld())
        {
            // Guild creation runs with a hero in the first party's leader slot and 500 gold, and
            // the gold is expected to be spent down to 0.
            Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_1)[Player_Info.ePartySlot.eLeader] = new HeroInfo { index = 1001 };
            Player_Info.instance.Gold = 500;

            // The 4 passed here is the value the assertion reads back as mark_icon_index.
            world.Run(guild.Coroutine_CreateGuild("Lions", 4, 5, "hello", 1));

            Assert.True(guild.ServerReadOK);
            Assert.Equal("Lions", guild.guildBaseInfo.guild_name);
            Assert.Equal(4, guild.guildBaseInfo.mark_icon_index);
            Assert.Equal(0L, Player_Info.instance.Gold);
        }
        // Clears the guild singleton so later tests do not see the new guild.
        guild.guildBaseInfo.Clear();
        guild.MyGuildInfo.Clear();
    }

    [Fact]
    public void GiantBossWithNoParticipantsYetShowsNoMemberAsParticipating()
    {
        GuildManager guild = GuildManager.instance;
        using (var world = new GameWorld())
        {
            // Kim has fought the boss; after a forced regen the server has no participants yet.
            world.Server.State.Load("{\"clanners\":[{\"user_no\":2000002,\"nick_name\":\"Kim\"}],\"clanner_boss_players\":[{\"user_no\":2000002,\"damage_amount\":500,\"ranking\":1}]}");
            // Reads every member first, so that FindGuildUser finds Kim with the boss record from
            // the loaded state.
            world.Run(guild.Coroutine_Guild_User_Read_All());
            Assert.True(guild.FindGuildUser(2000002).guildGiantBossClannerInfo.IsParticipate);

            // The stub answers with the GUILD_CLANNERBOSS_YET result code, which is expected to
            // clear Kim's participation and reset its ranking to 0.
            world.Server.State.Load("{\"P_CLANNER_BOSS_PLAYERS_R\":{\"result\":" + (int)WebCommon._ERROR.GUILD_CLANNERBOSS_YET + "}}");
            world.Run(guild.Coroutine_CLANNER_BOSS_PLAYERS_R());

            Assert.False(guild.FindGuildUser(2000002).guildGiantBossClannerInfo.IsParticipate);
            Assert.Equal(0, guild.FindGuildUser(2000002).guildGiantBossClannerInfo.Ranking);
        }
        guild.GuildUserinfoList.Clear();
    }

    [Fact]
    public void RankResetTakesTheServersRankPoints()
    {
        using (var world = new GameWorld())
        {
            Player_Info.instance.Arena_rank_point = 77;
            // The server's answer replaces the local 77, so the rank points end at 0.
            world.Run(RankingManager.instance.Coroutine_P_GAME_RECORD_RANK_RESET_U());
            Assert.Equal(0, (int)Player_Info.instance.Arena_rank_point);
        }
    }

    [Fact]
    public void TopRanksFromTheRankServiceListTheRankersWithTheNameTheirOptCarries()
    {
        using (var world = new GameWorld())
        {
            // The rank service answers bare (no wrapper element): its rows reach the arena ranking.
            world.Server.State.Load("{\"Data\":[{\"rank\":1,\"userIdx\":5,\"score\":30,\"opt\":\"1|1001|12|Kim\"},{\"rank\":2,\"userIdx\":6,\"score\":20,\"opt\":\"\"}]}");
            // Of the two rows, only the one with a filled opt is listed: "1|1001|12|Kim" gives
            // hero 1001 and the name Kim, while the row with an empty opt adds no ranker.
            world.Run(RankingManager.instance.Coroutine_GetTopRank(RankingManager.eRankingType.Arena, 50));

            Assert.True(RankingManager.instance.GetTopRank_OK);
            UserRankingInfo_Total ranker = Assert.Single(RankingManager.instance.ArenaRankingInfoTotalList);
            Assert.Equal("Kim", ranker.user_name);
            Assert.Equal(1001, ranker.user_HeroIndex);
            Assert.Equal(30, ranker.user_RankingPoint);
        }
    }

    [Fact]
    public void TypedChatLinesComeBackAndAreDrawnADoubledLineWarnsAndAChannelChangeMovesTheUser()
    {
        ChattingManager chat = ChattingManager.instance;
        // Keeps the chat URL variable so the finally block can restore it.
        string chatUrl = Environment.GetEnvironmentVariable(WebSocketClient.UrlVariable);
        try
        {
            using (var world = new BootWorld("chat"))
            {
                // A fresh process holds no chat listener of an earlier test's.
                RootScript.UnRegster<BestHttpChattingListener>();
                Patcher patcher = world.Login(OptionsTests.Account + "}");
                // Points the client's chat socket at the stub before the lobby is entered.
                Environment.SetEnvironmentVariable(WebSocketClient.UrlVariable, world.Server.ChatUrl);
                OptionsTests.EnterLobby(patcher);
                // Waits until the chat has joined the server's first room.
                BootWorld.Run(2000, () => chat.room_no == ChatServer.FirstRoom);
                // The chat lets the user in with its login's session only: another session's number is refused.
                using (ClientWebSocket other = new ClientWebSocket())
                    Assert.ThrowsAny<WebSocketException>(() => other.ConnectAsync(new Uri(world.Server.ChatUrl + "?user_no=" + Player_Info.instance.User_no
                        + "&session_key=" + (CryptoFacade.SessionNo + 1)), CancellationToken.None).GetAwaiter().GetResult());
                OptionsTests.Tap(PanelRoot.Get<UIPanel_TopMenu>().gameObject, "OnClick_Chatting");
                BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Chatting>());
                UIPanel_Chatting panel = PanelRoot.Get<UIPanel_Chatting>();
                UIInput input = panel.GetComponentsInChildren<UIInput>()[0];
                OptionsTests.Frames(30);

                // Each line is submitted, then the frames run until the chat grid draws it.
                foreach (string line in new[] { "hello", "again" })
                {
                    input.text = line;
                    input.Submit();
                    BootWorld.Run(600, () => OptionsTests.Shows(panel.Grid.transform, line));
                }
                // An empty line is not sent.
                int lines = chat.pushMessage.Count;
                input.text = string.Empty;
                input.Submit();
                OptionsTests.Frames(60);
                // The message count is unchanged after the empty submit.
                Assert.Equal(lines, chat.pushMessage.Count);

                // The same line at once again gives the game's own warning, and the list goes on
                // drawing the lines after it.
                input.text = "twice";
                input.Submit();
                BootWorld.Run(600, () => OptionsTests.Shows(panel.Grid.transform, "twice"));
                input.text = "twice";
                input.Submit();
                // The expected warning is the locale text with {0} replaced by the user number,
                // {1} by "Local" and {2} by "3".
                BootWorld.Run(600, () => OptionsTests.Shows(panel.Grid.transform, LocaleString.Find("Lobby.Chatting.Frequently")
                    .Replace("{0}", Player_Info.instance.User_no.ToString()).Replace("{1}", "Local").Replace("{2}", "3")));
                OptionsTests.Frames(200);
                input.text = "next";
                input.Submit();
                BootWorld.Run(600, () => OptionsTests.Shows(panel.Grid.transform, "next"));

                // A channel chosen from the channel list moves the user to its room.
                OptionsTests.Tap(panel.gameObject, "OnButton_Click_Channel");
                // Waits for the channel list to draw a row for channel 2, then taps that row and
                // waits for the room number to become 2.
                BootWorld.Run(600, () => UnityEngine.Object.FindObjectsOfType<UIChannelRow>().Any(row => row.Channel == 2));
                OptionsTests.Tap(UnityEngine.Object.FindObjectsOfType<UIChannelRow>().First(row => row.Channel == 2).gameObject, "OnButton_Click_Channel");
                BootWorld.Run(600, () => chat.room_no == 2);
            }
        }
        finally
        {
            // Closes the client socket, restores the URL variable and resets the chat, whether or
            // not the test passed.
            WebSocketClient.ReadyToDestroy();
            Environment.SetEnvironmentVariable(WebSocketClient.UrlVariable, chatUrl);
            chat.Initialize();
        }
    }

    [Fact]
    public void AdminNoticesShowInTheirPanelAndStayOutOfTheChatHistory()
    {
        ChattingManager chat = ChattingManager.instance;
        chat.Initialize();
        try
        {
            using (var world = new GameWorld())
            {
                // A listener on a fresh GameObject is fed raw server JSON, whose body is itself a
                // JSON string.
                BestHttpChattingListener listener = new GameObject("Chat").AddComponent<BestHttpChattingListener>();

                listener.OnMessage("{\"type\":\"AdminNoti\",\"body\":\"{\\\"text\\\":\\\"maintenance\\\"}\",\"group_no\":0}");

                // The notice opens its own panel and adds nothing to the chat history.
                Assert.True(PanelRoot.Contains<UIPanel_Message_ServerNotice>());
                Assert.Empty(chat.pushMessage);
            }
        }
        finally
        {
            chat.Initialize();
        }
    }

    [Fact]
    public void ArenaRoundStartsAgainstTheChosenOpponentAndEndsWithTheServersRecord()
    {
        // A session released before (Player_Info.Release) leaves the manager usable for the next.
        ArenaManager arena = ArenaManager.instance;
        arena.Release();
        arena.Initialize();
        using (var world = new GameWorld())
        {
            arena.Arena_no = 9;
            // After the opponents call, there is no opponent flag, no opponents and an arena
            // number of 0, although 9 was set before the call.
            world.Run(arena.Coroutine_P_ARENA_OPPONENTS_R());
            Assert.False(arena.arenaopponents);
            Assert.Empty(arena.EnemyUserInfo_Three);
            Assert.Equal(0, arena.Arena_no);

            world.Run(arena.Coroutine_P_ARENA_OPPONENT_INFO_R(4242));
            // The opponent info call keeps the asked user number as the target.
            Assert.Equal(4242, arena.EnemyUserInfo_ReNew.o_target_user_no);

            world.Run(arena.Coroutine_P_ARENA_ROUND_START_RENEW());
            Assert.True(arena.CheckBattleStart);

            Player_Info.instance.Arena_win_count = 5;
            // The round's end takes the server's win count, so the local 5 becomes 0.
            world.Run(arena.Coroutine_P_ARENA_ROUND_END_RENEW(true));
            Assert.Equal(0, (int)Player_Info.instance.Arena_win_count);
        }
    }

    [Fact]
    public void PublicDataThePlayerPushesReadsBackAsFriendsSeeIt()
    {
        CommunityManager community = CommunityManager.instance;
        community.Initialize();
        // Keeps the player's blocking option so the finally block restores it.
        bool blocked = GameOption.kakaoMessageBlocked;
        try
        {
            using (var world = new GameWorld())
            {
                Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_1)[Player_Info.ePartySlot.eLeader] = new HeroInfo { index = 1001, lv = 30, enchant_lv = 3, transcend_Step = 2 };
                GameOption.kakaoMessageBlocked = true;
                community.isLogined = true;
                // These hero, blocking and login-time values are what the coroutine packs into
                // currentPubData.
                community.currentLoginTime = 636000000000000000L;

                world.Run(community.Coroutine_UpdateMakeMeta());

                // Parses the pushed data back, and each field must match what was set above.
                CommunityManager.Meta_public_data meta = community.PublicData_Ver1_Parser(community.currentPubData);
                Assert.Equal(1001, meta.heroIndex);
                Assert.Equal(30, meta.level);
                Assert.Equal(3, meta.enchantLevel);
                Assert.Equal(2, meta.transcend_Lv);
                Assert.Equal(636000000000000000L, meta.loginTime);
                Assert.True(meta.messageBlocked);
                // The profile-block flag was never set, so it reads false.
                Assert.False(meta.kakaoIProfileBlocked);
            }
        }
        finally
        {
            GameOption.kakaoMessageBlocked = blocked;
            community.Initialize();
        }
    }

    [Fact]
    public void ClanAttendanceNoticesFromTheChatCountMembersPerDay()
    {
        GuildInfo info = GuildManager.instance.MyGuildInfo;
        using (var world = new GameWorld())
        {
            Player_Info.instance.NicName = "Me";
            // The guild's last attendance is the 13th with 5 members, so a notice on the 14th
            // starts a new day.
            info.attend_date = new System.DateTime(2026, 12, 13);
            info.attend_cnt = 5;
            BestHttpChattingListener listener = new GameObject("Chat").AddComponent<BestHttpChattingListener>();

            foreach (string who in new[] { "Kim", "Me", "Lee" })
                listener.OnMessage("{\"type\":\"ClanAction\",\"body\":\"{\\\"a\\\":" + (int)ClanActivityType.ATTEND_CHECK
                    + ",\\\"b\\\":\\\"" + who + "\\\",\\\"c\\\":\\\"2026-12-14 09:30:00\\\",\\\"d\\\":\\\"1200\\\"}\"}");
            // Handles the queued notices in one pass.
            GuildActionReceiver.instance.ProcessAction();

            // On the new day, the old date and count move to the previous fields, the date becomes
            // the 14th and the points 1200. The assertion expects 2 for attend_cnt, though three
            // notices came and one sender matches the player's nickname set above.
            Assert.Equal(new System.DateTime(2026, 12, 13), info.prev_attend_date);
            Assert.Equal(5, info.prev_attend_cnt);
            Assert.Equal(new System.DateTime(2026, 12, 14), info.attend_date);
            Assert.Equal(2, info.attend_cnt);
            Assert.Equal(1200UL, info.guild_Point);
        }
        // Clears the guild info and the chat for the following tests.
        info.Clear();
        ChattingManager.instance.Initialize();
    }
}
