/*
 * Runs the game against a local server that answers from the JSON each test signs in with: users,
 * coupons, shop lists and notices. Each test opens a BootWorld, signs in through world.Login and
 * runs the game's coroutines through Run, which waits until a wrapper flags their end. For the
 * raid, a raw TcpClient plays a second user; it sends framed packets with Send and skips ahead to
 * the packet it expects with Receive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using Swift.Infra.Network.Packet;
using UnityEngine;
using Xunit;
using Code = SwiftProxy.Protocol.Code;

public class ServerTests
{
    // The signed-in user ("local-user", the sign-in's default) and a rival, each an account of its
    // own; the server's time kept on a day whose attendance the user's row names.
    const string Users = "{\"ServerDateTime\":\"2026-03-04T09:30:00\",\"users\":{"
        + "\"local-user\":{\"user_no\":1000001,\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,"
        + "\"max_char_slot\":20,\"max_item_slot\":50,\"history_flags\":\"Ag==\",\"attend_reward_date\":20260304}],"
        + "\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}]},"
        + "\"rival\":{\"user_no\":2000001,\"nick_name\":\"Rival\",\"character_info_list\":[{\"char_no\":601,\"char_index\":1002,\"char_level\":7}]}}}";

    [Fact]
    public void EachSignedInUserHasItsOwnAccountAndAnOpponentAnswersWithItsOwnHeroes()
    {
        using (var world = new BootWorld("serverusers"))
        {
            // Login returns the patcher, which is used again below to sign in a user the server
            // does not know.
            Patcher patcher = world.Login(Users);
            // The user number, login time and attendance number all come from the local-user entry
            // and the server time in Users.
            Assert.Equal(1000001L, Player_Info.instance.User_no);
            Assert.Equal(new DateTime(2026, 3, 4, 9, 30, 0), Player_Info.instance.LoginRealTime);
            Assert.Equal(20260304, AttendRewardManager.instance.attendRewardDate);

            // The arena's opponent: its own heroes and name, not the user's.
            Run(ArenaManager.instance.Coroutine_P_ARENA_OPPONENT_INFO_R(2000001));
            o_arena_opponent_info_r rival = ArenaManager.instance.EnemyUserInfo_ReNew;
            Assert.Equal(601L, Assert.Single(rival.character_info_list).char_no);
            Assert.Equal("Rival", rival.o_target_nick_name);

            // A user the server does not hold yet is made as a new member: a number of its own, and
            // the login asks its nickname.
            patcher.GameServerUserLogin("newcomer", (int)PlatformService.PLATFORM.KAKAO);
            // The nickname panel opening marks the end of the new member's login.
            BootWorld.Run(3000, () => patcher.panelNickName.activeSelf);
            Assert.Equal(2000002L, Player_Info.instance.User_no);
        }
    }

    [Fact]
    public void KeptCouponGivesItsMailOnceAnotherIsRefusedAndAClaimedMailDoesNotComeBack()
    {
        using (var world = new BootWorld("servermails"))
        {
            // The server keeps one coupon, SPRING, whose mail 41 carries its attachment as an
            // escaped JSON string.
            world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"history_flags\":\"Ag==\"}],"
                + "\"coupons\":{\"SPRING\":{\"mail_no\":41,\"title\":\"Spring gift\",\"attach_item_string\":\"{\\\"type\\\":1,\\\"value\\\":100}\"}}}");
            MailManager mails = MailManager.instance;

            Run(mails.Coroutine_FttCouponReward("SPRING"));
            // MailCheck reads the mail list so that FindMail can find mail 41.
            Run(mails.Coroutine_MailCheck());
            Assert.Equal("Spring gift", mails.FindMail(41).title);

            // The same code again, and a code the server does not keep: each refused with its message.
            Run(mails.Coroutine_FttCouponReward("SPRING"));
            // Both refusals show in the same confirm panel, so each text is read right after its
            // own attempt.
            Assert.Equal("This coupon was used already.", PanelRoot.Get<UIPanel_Message_Confirm>().Label_messageTxt.text);
            Run(mails.Coroutine_FttCouponReward("WINTER"));
            Assert.Equal("This coupon is not valid.", PanelRoot.Get<UIPanel_Message_Confirm>().Label_messageTxt.text);

            // Claims mail 41; MailCheck(true) then reads the list again, and the claimed mail is
            // gone from it.
            Run(mails.Coroutine_GetPointReward(41));
            Run(mails.Coroutine_MailCheck(true));
            Assert.Null(mails.FindMail(41));
        }
    }

    [Fact]
    public void StoreListsAndNoticesAreWhatTheServerKeeps()
    {
        using (var world = new BootWorld("serverlists"))
        {
            world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"history_flags\":\"Ag==\"}],"
                + "\"ReadShopTable Gold\":[{\"Index\":3,\"Quantity\":1000,\"Price\":5}],"
                + "\"ReadCashShopTable Gem\":[{\"shop_no\":7,\"quantity\":50,\"product_id\":\"gem50\"}],"
                + "\"EventAndNotice\":{\"Event\":{\"List\":[]},\"Notice\":{\"List\":[{\"URL\":\"notice.png\",\"Link\":\"\"}]}}}");

            Run(ShopManager.instance.Coroutine_CreateGoldInfoList());
            Run(ShopManager.instance.Coroutine_CreateGemInfoList());
            Assert.Equal(1000, Assert.Single(ShopManager.instance.GoldInfoList).Quantity);
            Assert.Equal("gem50", Assert.Single(ShopManager.instance.GemInfoList).StoreProductId);

            // Notices are read straight over HTTP from GetUrl and parsed with LitJson, outside the
            // game's coroutines; DownloadString blocks until the reply arrives.
            var notices = LitJson.JsonMapper.ToObject<Protocol_beldetix_EventAndNotice>(
                new System.Net.WebClient().DownloadString(Protocol_beldetix_EventAndNotice.GetUrl()));
            Assert.Equal("notice.png", Assert.Single(notices.Notice.List).URL);
        }
    }

    [Fact]
    public void RaidRoomTakesTheUserWhoEntersItsNumberAndTheMastersStartPlaysWithBoth()
    {
        using (var world = new BootWorld("serverraid"))
        {
            // Signs in the user described in Users, starts the game and waits for the
            // Character_select scene.
            world.Login(Users).OnStartGame();
            BootWorld.Run(6000, () => Application.loadedLevelName == "Character_select");
            // The user makes a raid room from the lobby and is its master.
            NetBossRaidGameMode mode = NetGameMode.GetGameModet<NetBossRaidGameMode>();
            NetPlay_BossRaidGame game = mode.GetGame();
            Run(game.WebBossRaidServerIPandPort());
            Run(game.Coroutine_CreateRoom(1));
            uint room = mode.GetRoomInfo().GetRoomKey();
            // Waits until the maker is master, so the master info sent to the friend names it.
            BootWorld.Run(300, () => mode.IsMaster());

            // A friend's client enters the room by its number: both are in it, the maker master.
            using (var friend = new TcpClient("127.0.0.1", world.Server.MatchPort))
            {
                var hero = new BossRaidPacket.UserInfo.HeroBase(0, 7, 100, 1002, 1, 0, 0, null, null, null);
                var empty = new BossRaidPacket.UserInfo.HeroBase(1, 0L, 0, 0, 0, 0, 0, null, null, null);
                // The friend logs in as 1000002, a number neither configured user holds, with one
                // hero and two empty slots.
                Send(friend, Code.NetRaidCode.RaidMatch_CQ_Login, w => new BossRaidPacket.UserInfo(1, 1000002, "Friend",
                    new List<NetGameUserInfo.BaseExtensionStatus>(), hero, empty, empty, 0, 0).Write(w));
                Send(friend, Code.NetRaidCode.RaidMatch_CQ_RoomEnter, w => w.Write(room));
                BootWorld.Run(300, () => mode.GetUserInfos().Count == 2);
                long masterNo;
                // Receive skips other packets until the master info arrives, which names the local
                // user, 1000001.
                Receive(friend, Code.NetRaidCode.RaidMatch_SN_UserMasterInfo).Read(out masterNo);
                Assert.Equal(1000001L, masterNo);

                // The master's start names the battle room to both, for two users.
                IEnumerator start = mode.Match_CoroutineBattleStart();
                Run(start);
                Assert.Equal(NetBossRaidGameMode.ResultCode.SUCCESS, start.Current);
                Reader started = Receive(friend, Code.NetRaidCode.RaidMatch_SN_Start);
                string ip;
                ushort port;
                uint key;
                byte users;
                // The start packet's fields are read in order: address, port, room key, user
                // count.
                started.Read(out ip);
                started.Read(out port);
                started.Read(out key);
                started.Read(out users);
                Assert.Equal(room, key);
                Assert.Equal(2, users);
            }
        }
    }

    /// <summary>
    /// Writes one whole packet, built by Writer with its code, in a single stream write.
    /// </summary>
    static void Send(TcpClient client, uint code, Action<Writer> body)
    {
        var writer = new Writer(code);
        body(writer);
        byte[] bytes = writer.ToArray();
        client.GetStream().Write(bytes, 0, bytes.Length);
    }

    /// <summary>Reads the client's packets until one of the code comes; its reader.</summary>
    static Reader Receive(TcpClient client, uint code)
    {
        // Each read waits at most 5000 ms; a timeout throws instead of hanging the test.
        client.ReceiveTimeout = 5000;
        var buffer = new byte[64 * 1024];
        int count = 0;
        while (true)
        {
            int length;
            // Takes every whole packet at the front of the buffer before reading more;
            // Frame.Complete returns 0 when no packet is whole.
            while ((length = Frame.Complete(buffer, count)) > 0)
            {
                // Each packet is copied out before the rest shifts down, so the returned Reader
                // keeps its own bytes; packets of other codes are dropped.
                byte[] packet = new byte[length];
                Buffer.BlockCopy(buffer, 0, packet, 0, length);
                Buffer.BlockCopy(buffer, length, buffer, 0, count - length);
                count -= length;
                var reader = new Reader(packet);
                if (reader.Code == code)
                    return reader;
            }
            count += client.GetStream().Read(buffer, count, buffer.Length - count);
        }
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
