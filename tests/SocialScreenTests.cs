using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The lobby's friends, visit, guild and hall of heroes screens, opened as their buttons do, with
/// the account of stubs/GameServer/accounts (friends.json: game friends Kim and Han, two requests;
/// friends-local-user.json: four messenger friends, Kim and Lee in the game).
/// </summary>
public class SocialScreenTests
{
    [Fact]
    public void FriendsScreenListsTheFriendsAndAcceptsARequestAndDeletesAFriend()
    {
        using (var world = new BootWorld("socialfriends"))
        using (new LocalUser())
        {
            EnterLobby(world, "friends.json");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Community");
            // It opens on the messenger friends in the game: Kim and Lee.
            BootWorld.Run(900, () => Rows<UIButton_kakao_Friend>().Length == 2);
            Assert.Equal(new[] { "Kim(Kim)", "Lee(Lee)" }, Rows<UIButton_kakao_Friend>().Select(row => row.label_Name.text).OrderBy(name => name));

            UIPanel_Community community = PanelRoot.Get<UIPanel_Community>();
            Tap(community.Button_kakaoFriendsInvite.gameObject, "OnClick");
            BootWorld.Run(300, () => Rows<UIButton_Kakao_Invite>().Length == 2);
            Assert.Equal(new[] { "Choi", "Park" }, Rows<UIButton_Kakao_Invite>().Select(row => row.label_Name.text).OrderBy(name => name));

            Tap(community.Button_GameFriendsRequest.gameObject, "OnClick");
            BootWorld.Run(300, () => Rows<UIButtonFriendWaitAcceptEvent>().Length == 2);
            UIButtonFriendWaitAcceptEvent request = Rows<UIButtonFriendWaitAcceptEvent>().First(row => row.friend.NickName == "Jung");
            Tap(request.gameObject, "OnPress_Button_Reward");
            BootWorld.Run(600, () => Rows<UIButtonFriendWaitAcceptEvent>().Length == 1);
            Assert.Equal("Yoon", Rows<UIButtonFriendWaitAcceptEvent>()[0].friend.NickName);
            // The accepted user is a friend now, as the server's friends list answers.
            BootWorld.Run(600, () => CommunityManager.instance.FindFriendInfo(2000005) != null);

            Tap(community.Button_GameFriends.gameObject, "OnClick");
            BootWorld.Run(300, () => Rows<UIButtonGameFriendEvent>().Any(row => row.friendInfo != null && row.friendInfo.NicName == "Han"));
            Tap(Rows<UIButtonGameFriendEvent>().First(row => row.friendInfo.NicName == "Han").gameObject, "OnPress_Button_Delete");
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            BootWorld.Run(600, () => CommunityManager.instance.FindFriendInfo(2000004) == null);
        }
    }

    [Fact]
    public void FriendsScreenSearchesATypedNameAndAsksItInvitesAMessengerFriendAndSendsStamina()
    {
        using (var world = new BootWorld("socialsearch"))
        using (new LocalUser())
        {
            // The next stamina to a friend an hour after one is sent; a sending earns friendship points.
            EnterLobby(world, "friends.json", "\"remain_sec\":3600,\"cur_friendship_point\":10");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Community");
            BootWorld.Run(900, () => Rows<UIButton_kakao_Friend>().Length == 2);
            UIPanel_Community community = PanelRoot.Get<UIPanel_Community>();

            // Stamina to Kim, from the messenger friends' list: its row's button waits then.
            UIButton_kakao_Friend kim = Rows<UIButton_kakao_Friend>().First(row => row.friendInfo.NicName == "Kim");
            Tap(kim.gameObject, "OnButton_SendStamina");
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            BootWorld.Run(600, () => (int)Player_Info.instance.Friendship_point == 10);
            Assert.True(kim.keyButtonDisable_Sprite.activeSelf);

            Tap(community.Button_kakaoFriendsInvite.gameObject, "OnClick");
            BootWorld.Run(300, () => Rows<UIButton_Kakao_Invite>().Length == 2);
            Tap(Rows<UIButton_Kakao_Invite>().First(row => row.kakaoFriend.nickname == "Park").gameObject, "OnButton_SendKakaoMessage");
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            BootWorld.Run(600, () => CommunityManager.instance.FindInviteID("k-park") != null);

            Tap(community.Button_GameFriendsRequest.gameObject, "OnClick");
            UIGrid_FriendRequest requests = community.GameFriendsRequest.GetComponent<UIGrid_FriendRequest>();
            // A name no user has finds nobody.
            requests.Serch_Name.GetComponent<UIInput>().text = "Nobody";
            Tap(requests.gameObject, "On_Button_Regster");
            Assert.False(GameWorld.RunFrames(200, () => PanelRoot.Contains<UIPanel_Message_YesNo>()));
            requests.Serch_Name.GetComponent<UIInput>().text = "Seo";
            Tap(requests.gameObject, "On_Button_Regster");
            // The found user (Seo) is offered; the ask names the user and sends, then its success shows.
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Message_YesNo>());
            Assert.Contains(PanelRoot.Get<UIPanel_Message_YesNo>().GetComponentsInChildren<UILabel>(), label => label.text.StartsWith("Seo"));
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Message_Confirm>());

            // The sent requests list it; its cancel takes it out of the server's list too.
            Tap(requests.gameObject, "On_Button_SendedRequest");
            BootWorld.Run(600, () => Rows<UIItem_FriendSendedRequest>().Any(row => row.sendedRequestInfo != null && row.Label_UserNick.text == "Seo"));
            Tap(Rows<UIItem_FriendSendedRequest>().First(row => row.sendedRequestInfo != null).gameObject, "OnClick_SendedDelete");
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            BootWorld.Run(600, () => world.Server.State.Rows("sended_req_list").Count == 0 && CommunityManager.instance.FindFriendSendedRequestList(2000007) == null);
        }
    }

    [Fact]
    public void VisitOfAGameFriendShowsTheVisitsMenusAndItsExitBringsTheLobbyBack()
    {
        using (var world = new BootWorld("socialvisit"))
        using (new LocalUser())
        {
            EnterLobby(world, "friends.json");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Community");
            UIPanel_Community community = null;
            BootWorld.Run(900, () => (community = PanelRoot.Get<UIPanel_Community>()) != null);
            Tap(community.Button_GameFriends.gameObject, "OnClick");
            BootWorld.Run(600, () => Rows<UIButtonGameFriendEvent>().Any(row => row.friendInfo != null && row.friendInfo.NicName == "Han"));
            Tap(Rows<UIButtonGameFriendEvent>().First(row => row.friendInfo.NicName == "Han").gameObject, "OnPress_Button_Visit");
            BootWorld.Run(900, () => PanelRoot.Get<UIPanel_TopMenu_Visit>().gameObject.activeSelf && !PanelRoot.Get<UIPanel_BottomMenu>().gameObject.activeSelf);
            // The page is the friend's own, from its account.
            Assert.Equal("Han", VisitFriendManager.instance.VisitUserInfo.NickName);
            Assert.Equal(20, VisitFriendManager.instance.VisitUserInfo.AccountLV);
            for (int frame = 0; frame < 60; frame++) EngineLoop.Step();

            Tap(PanelRoot.Get<UIPanel_BottomMenu_Visit>().gameObject, "OnClick_Button_Close");
            BootWorld.Run(900, () => !PanelRoot.Get<UIPanel_TopMenu_Visit>().gameObject.activeSelf && PanelRoot.Get<UIPanel_BottomMenu>().gameObject.activeSelf);
        }
    }

    [Fact]
    public void GuildJoinListsTheRecommendedGuildWhoseFreeJoinMakesTheUserAMember()
    {
        using (var world = new BootWorld("socialguildjoin"))
        {
            EnterLobby(world, "guild-join.json");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Guild");
            BootWorld.Run(900, () => Rows<UIItem_GuildInfo_Recommend>().Any(row => row.RecommendGuildInfo != null));
            UIItem_GuildInfo_Recommend lions = Rows<UIItem_GuildInfo_Recommend>().Single(row => row.RecommendGuildInfo != null);
            Assert.Equal("Lions", lions.RecommendGuildInfo.guild_name);

            Tap(lions.gameObject, "OnClick_Request");
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            BootWorld.Run(900, () => PanelRoot.Contains<UIPanel_Guild_Info>() && !PanelRoot.Contains<UIPanel_Guild>());
            Assert.True(GuildManager.instance.guildBaseInfo.joined_Guild);
            // The joined guild is the row the list showed: its level too.
            Assert.Equal(3, GuildManager.instance.MyGuildInfo.Lv);
            Assert.Equal(new[] { "Kim", "Lee", "Local" }, GuildManager.instance.GuildUserinfoList.Select(member => member.nick_name).OrderBy(name => name));
        }
    }

    [Fact]
    public void GuildJoinsFreeJoinTabOrdersTheRecommendedGuildsByTheirFreeJoin()
    {
        using (var world = new BootWorld("socialguildfreejoin"))
        {
            // Lions (level 3) asks its applicants to be accepted, Tigers (level 1) is free to join.
            EnterLobby(world, "guild-join.json", "\"clan_infos\":[{\"clan_no\":9,\"clan_name\":\"Lions\",\"grade\":3,\"need_accept_confirm\":1},"
                + "{\"clan_no\":10,\"clan_name\":\"Tigers\",\"grade\":1,\"need_accept_confirm\":0}]");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Guild");
            BootWorld.Run(900, () => Rows<UIItem_GuildInfo_Recommend>().Count(row => row.RecommendGuildInfo != null) == 2);
            Assert.Equal(new[] { "Tigers", "Lions" }, GuildManager.instance.RecommendGuildInfoList.Select(info => info.guild_name));

            UITouchBlocker.Unlock();
            UICamera.Click(UnityEngine.Object.FindObjectOfType<UIGuild_Join>().m_Tab_Recommend[1].gameObject);
            BootWorld.Run(300, () => GuildManager.instance.RecommendGuildInfoList[0].guild_name == "Lions");
        }
    }

    [Fact]
    public void GuildFoundationRefusesAnEmptyNameThenFoundsTheGuildWithItsEmblemAndBackground()
    {
        using (var world = new BootWorld("socialguildfound"))
        {
            EnterLobby(world, "guild-join.json");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Guild");
            BootWorld.Run(900, () => Rows<UIItem_GuildInfo_Recommend>().Any(row => row.RecommendGuildInfo != null));
            Tap(PanelRoot.Get<UIPanel_Guild>().Radio_Guild_Foundation.gameObject, "OnClick");
            UIGuild_Foundation foundation = PanelRoot.Get<UIPanel_Guild>().GetComponent<UIGuild_Foundation>();
            BootWorld.Run(600, () => foundation.Grid_GuildMarkIconBack.transform.childCount == 10);

            Tap(foundation.gameObject, "OnClick_GuildFoundation");
            BootWorld.Run(100, () => PanelRoot.Contains<UIPanel_Message_Confirm>());
            Assert.True(OptionsTests.Shows(PanelRoot.Get<UIPanel_Message_Confirm>().transform, "Enter a guild name."));
            Tap(PanelRoot.Get<UIPanel_Message_Confirm>().gameObject, "OnClick_Confirm");
            foundation.Input_GuildName.text = "Tigers";
            Tap(foundation.gameObject, "OnClick_GuildName_DuplicationCheck");
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Message_Confirm>());
            Tap(PanelRoot.Get<UIPanel_Message_Confirm>().gameObject, "OnClick_Confirm");
            Tap(foundation.Grid_GuildMarkIcon.transform.GetChild(1).gameObject, "OnClick_GuildMark");
            Tap(foundation.Grid_GuildMarkIconBack.transform.GetChild(2).gameObject, "OnClick_GuildMark");
            Tap(foundation.gameObject, "OnClick_GuildFoundation");
            BootWorld.Run(100, () => PanelRoot.Contains<UIPanel_Message_YesNo>());
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");

            // The guild screen opens on the new guild, its founder its master.
            BootWorld.Run(900, () => PanelRoot.Contains<UIPanel_Guild_Info>() && !PanelRoot.Contains<UIPanel_Guild>());
            GuildInfo guild = GuildManager.instance.MyGuildInfo;
            Assert.Equal(new object[] { "Tigers", 2, 3 }, new object[] { guild.guild_name, guild.mark_icon_index, guild.markBack_icon_index });
            Assert.True(GuildManager.instance.FindGuildUser(Player_Info.instance.User_no).IsGuildMaster);
        }
    }

    [Fact]
    public void GuildMasterListsTheMembersMakesOneSubMasterAndListsTheGuildShop()
    {
        using (var world = new BootWorld("socialguild"))
        {
            // Every member has attended today, so the screen makes no attendance call.
            string today = DateTime.Now.Date.AddHours(12).ToString("s");
            EnterLobby(world, "guild.json", "\"clanners\":[" + string.Join(",", new[] { "1000001,\"Local\",1", "2000002,\"Kim\",0", "2000003,\"Lee\",0" }.Select(member =>
                "{\"user_no\":" + member.Split(',')[0] + ",\"nick_name\":" + member.Split(',')[1] + ",\"clanner_grade\":" + member.Split(',')[2] + ",\"char_index\":1001,\"attend_date\":\"" + today + "\"}")) + "]");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Guild");
            BootWorld.Run(900, () => UIGuild_MyGuild_Renewal.current != null && UIGuild_MyGuild_Renewal.current.gameObject.activeSelf);
            Transform guild = PanelRoot.Get<UIPanel_Guild_Info>().transform;

            Tap(guild.Find("Tab_3").gameObject, "OnClick");
            // By contribution, the user's own row on top, then the three members.
            BootWorld.Run(600, () => Rows<UIItem_GuildInfo_User>().Length == 4);
            UIItem_GuildInfo_User kim = Rows<UIItem_GuildInfo_User>().First(row => row.GuildUserinfo.user_no == 2000002);
            Assert.Equal("Kim", kim.Label_UserName.text);
            Assert.True(kim.Button_SubMasterSetting.activeSelf);
            Assert.False(kim.Button_SubMasterRelease.activeSelf);
            Tap(kim.Button_SubMasterSetting, "OnClick");
            BootWorld.Run(600, () => GuildManager.instance.FindGuildUser(2000002).IsGuildSubMaster);
            // The row's buttons switch: the release shows in place of the setting, and takes it back.
            BootWorld.Run(100, () => kim.Button_SubMasterRelease.activeSelf && !kim.Button_SubMasterSetting.activeSelf);
            Tap(kim.Button_SubMasterRelease, "OnClick");
            BootWorld.Run(600, () => !GuildManager.instance.FindGuildUser(2000002).IsGuildSubMaster && kim.Button_SubMasterSetting.activeSelf);

            Tap(guild.Find("Tab_1").gameObject, "OnClick");
            BootWorld.Run(600, () => Rows<UIItem_GuildShop>().Length > 0);
        }
    }

    [Fact]
    public void GuildMastersNameChangeFromTheShopTakesTheCheckedNameAndTheGuildsOwnTabShowsIt()
    {
        using (var world = new BootWorld("socialguildrename"))
        {
            // The guild's points pay the change (500 in the guild shop's table).
            EnterLobby(world, "guild.json", OnlyTheUserAttendedToday() + ",\"score\":1000");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Guild");
            BootWorld.Run(900, () => UIGuild_MyGuild_Renewal.current != null && UIGuild_MyGuild_Renewal.current.gameObject.activeSelf);
            Transform guild = PanelRoot.Get<UIPanel_Guild_Info>().transform;
            Tap(guild.Find("Tab_1").gameObject, "OnClick");
            BootWorld.Run(600, () => Rows<UIItem_GuildShop>().Length > 0);
            // The change is among the master's goods.
            Tap(UIGuild_Shop_Renewal.current.transform.Find("OnTab_MasterProduct").gameObject, "OnClick");
            UIItem_GuildShop nameChange = null;
            BootWorld.Run(600, () => (nameChange = Rows<UIItem_GuildShop>().FirstOrDefault(row => OptionsTests.Shows(row.transform, "Guild Name Change"))) != null);
            Tap(nameChange.gameObject, "OnClick_Purchase");
            // The change's screen shows its price once it has started.
            BootWorld.Run(100, () => PanelRoot.Contains<UIPanel_ChangeName>() && OptionsTests.Shows(PanelRoot.Get<UIPanel_ChangeName>().transform, "500"));
            UIPanel_ChangeName change = PanelRoot.Get<UIPanel_ChangeName>();

            change.GetComponentInChildren<UIInput>().text = "Tigers";
            Tap(change.gameObject, "OnClick_Duplicate");
            // The change's button works once the server has passed the name.
            UIButton changeButton = change.GetComponentsInChildren<UIButtonMessage>(true).Single(button => button.functionName == "OnClick_ChangeName").GetComponent<UIButton>();
            BootWorld.Run(600, () => changeButton.isEnabled);
            Tap(changeButton.gameObject, "OnClick");
            BootWorld.Run(100, () => PanelRoot.Contains<UIPanel_Message_YesNo>());
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            BootWorld.Run(600, () => !PanelRoot.Contains<UIPanel_ChangeName>() && PanelRoot.Contains<UIPanel_Message_Confirm>());
            Tap(PanelRoot.Get<UIPanel_Message_Confirm>().gameObject, "OnClick_Confirm");

            Assert.Equal("Tigers", GuildManager.instance.MyGuildInfo.guild_name);
            Tap(guild.Find("Tab_0").gameObject, "OnClick");
            BootWorld.Run(100, () => OptionsTests.Shows(UIGuild_MyGuild_Renewal.current.transform, "Tigers"));
        }
    }

    [Fact]
    public void GuildDungeonWithALeaderlessPartyOfItsOwnSetsThatPartyAnewAndLeavesTheGuildPartyWhole()
    {
        using (var world = new BootWorld("socialguildparty"))
        {
            // An earlier session chose the second guild party (group 15) for the dungeon; it holds
            // only hero 503, no leader. The guild party (group 11) is 501 leading and 502 beside it.
            File.AppendAllText(Path.Combine(EngineLoop.PersistentDataPath, "PlayerPrefs.txt"), "GuildDungeonParty1000001\ti\t15\n");
            EnterLobby(world, "guild.json", OnlyTheUserAttendedToday() + ",\"character_info_list\":["
                + "{\"char_no\":501,\"char_index\":1001,\"char_level\":3},{\"char_no\":502,\"char_index\":1002,\"char_level\":3},{\"char_no\":503,\"char_index\":9001,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0},{\"char_no\":501,\"group_no\":11,\"slot_no\":0},"
                + "{\"char_no\":502,\"group_no\":11,\"slot_no\":1},{\"char_no\":503,\"group_no\":15,\"slot_no\":1}]");

            OpenContent("OnBtnClick_GuildTower", () => Screen("UIPanel_GuildDungeonMenu") != null
                && Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Guild1, Player_Info.ePartySlot.eLeader) != null);
            // The guild party is untouched; the dungeon's is the main party's leader alone, and the
            // user is told so.
            Assert.Equal(new[] { "eLeader 501", "eParty_1 502" }, Slots(Player_Info.ePartyGroup.eGroup_Guild));
            Assert.Equal(new[] { "eLeader 501" }, Slots(Player_Info.ePartyGroup.eGroup_Guild1));
            Assert.True(PanelRoot.Contains<UIPanel_Message_Confirm>());
        }
    }

    [Fact]
    public void GuildsOwnTabOpensItsDungeonGiantBossGuildBattleAndSiegeScreens()
    {
        using (var world = new BootWorld("socialguildcontents"))
        {
            EnterLobby(world, "guild.json", OnlyTheUserAttendedToday());
            // The dungeon's floors, one for each stage of its tower (two).
            OpenContent("OnBtnClick_GuildTower", () => Screen("UIPanel_GuildDungeonMenu") != null
                && UnityEngine.Object.FindObjectsOfType(typeof(RootScript).Assembly.GetType("UINode_GuildDungeonFloor")).Length == 2);
            Tap(Screen("UIPanel_GuildDungeonMenu").gameObject, "OnClick_TowerExit");
            BootWorld.Run(600, () => Screen("UIPanel_GuildDungeonFloors") == null);

            OpenContent("OnBtnClick_BigBoss", () => PanelRoot.Contains<UIPanel_GuildGiantBoss>());
            Tap(PanelRoot.Get<UIPanel_GuildGiantBoss>().gameObject, "OnClick_Close");
            BootWorld.Run(600, () => !PanelRoot.Contains<UIPanel_GuildGiantBoss>());

            OpenContent("OnBtnClick_GuildBattle", () => PanelRoot.Contains<UIPanel_GuildBattle>());
            Tap(PanelRoot.Get<UIPanel_GuildBattle>().gameObject, "OnClick_Close");
            BootWorld.Run(600, () => !PanelRoot.Contains<UIPanel_GuildBattle>());

            // The castle choice loads its first page's map, marking that page.
            OpenContent("OnBtnClick_Siege", () => PanelRoot.Contains<UIPanel_Guild_SelectCastle>());
            UIPanel_Guild_SelectCastle castles = PanelRoot.Get<UIPanel_Guild_SelectCastle>();
            BootWorld.Run(600, () => !castles.IsLoading && castles.m_Sprite_PageButton_Activate[0].activeSelf);
        }
    }

    [Fact]
    public void HallOfHeroesListsTheRankersTheRankServiceKeeps()
    {
        using (var world = new BootWorld("socialhall"))
        {
            // The account's season is a week from its end, its story mode's rankers Kim and Han.
            EnterLobby(world, "friends.json");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnClick_Button_HallOfHeroes");
            // A row for each ranker, beside the user's own rank.
            Func<UIItem_HallOfHeroes_Ranking[]> rankers = () => Rows<UIItem_HallOfHeroes_Ranking>().Where(row => !row.IsMyRank && row.UserRankingInfo != null).ToArray();
            BootWorld.Run(900, () => rankers().Length == 2);
            Assert.Equal(new[] { "Han", "Kim" }, rankers().Select(row => row.Label_Nic.text).OrderBy(name => name));
        }
    }

    /// <summary>The guild's members as only the user, who has attended today, so that the guild screen makes no attendance call.</summary>
    static string OnlyTheUserAttendedToday()
    {
        return "\"clanners\":[{\"user_no\":1000001,\"nick_name\":\"Local\",\"clanner_grade\":1,\"char_index\":1001,\"attend_date\":\""
            + DateTime.Now.Date.AddHours(12).ToString("s") + "\"}]";
    }

    /// <summary>A party's filled slots, as "slot char_no".</summary>
    static string[] Slots(Player_Info.ePartyGroup group)
    {
        return Player_Info.instance.GetPartyList(group).OrderBy(slot => slot.Key).Select(slot => slot.Key + " " + slot.Value.char_no).ToArray();
    }

    /// <summary>Opens the guild from the lobby's menu and taps a content of its own tab, until its screen shows.</summary>
    static void OpenContent(string content, Func<bool> shown)
    {
        // A content's close brings the guild back; else the lobby's menu opens it.
        BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Guild_Info>() || PanelRoot.Get<UIPanel_BottomMenu>().gameObject.activeSelf);
        if (!PanelRoot.Contains<UIPanel_Guild_Info>())
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Guild");
        BootWorld.Run(900, () => PanelRoot.Contains<UIPanel_Guild_Info>() && UIGuild_MyGuild_Renewal.current != null && UIGuild_MyGuild_Renewal.current.gameObject.activeInHierarchy);
        Tap(UIGuild_MyGuild_Renewal.current.gameObject, content);
        BootWorld.Run(900, shown);
    }

    /// <summary>The shown screen of a class of the game's (internal), null while there is none.</summary>
    static Component Screen(string name)
    {
        return (Component)UnityEngine.Object.FindObjectOfType(typeof(RootScript).Assembly.GetType(name));
    }

    /// <summary>Shown rows of a list.</summary>
    static T[] Rows<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>();
    }

    /// <summary>
    /// Logs in with an account of stubs/GameServer/accounts and enters the lobby, running frames
    /// until its entry notices end.
    /// </summary>
    static void EnterLobby(BootWorld world, string account, string more = "")
    {
        world.Login(File.ReadAllText(FindUp("stubs/GameServer/accounts/" + account)), "{" + more + "}").OnStartGame();
        BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
    }

    /// <summary>A tap on a button, which sends its message to the object, the earlier tap's lock let go.</summary>
    static void Tap(GameObject receiver, string message)
    {
        UITouchBlocker.Unlock();
        receiver.SendMessage(message, SendMessageOptions.RequireReceiver);
    }

    static bool LobbyState(string flag)
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty(flag).GetValue(state, null);
    }

    static string FindUp(string relative)
    {
        for (string dir = AppDomain.CurrentDomain.BaseDirectory; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
            if (File.Exists(Path.Combine(dir, relative)))
                return Path.Combine(dir, relative);
        throw new FileNotFoundException(relative);
    }

    /// <summary>The signed-in user and messenger friends of friends-local-user.json, while it lives.</summary>
    sealed class LocalUser : IDisposable
    {
        readonly string old = Environment.GetEnvironmentVariable("GAME_LOCAL_USER");

        public LocalUser()
        {
            Environment.SetEnvironmentVariable("GAME_LOCAL_USER", FindUp("stubs/GameServer/accounts/friends-local-user.json"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_LOCAL_USER", old);
        }
    }
}
