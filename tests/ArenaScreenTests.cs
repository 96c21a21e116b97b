using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The arena, its ranking and revenge lists, the raid list and its room, from the lobby of an
/// account at rank 40 with two opponents offered and one raid (stubs/GameServer/accounts/arena.json);
/// each screen opened as its button does, its tabs and list items tapped as the screen holds them.
/// </summary>
public class ArenaScreenTests
{
    [Fact]
    public void ArenaListsItsOpponentsWithTheirHeroesAndATapOnOneFightsItInTheArenaLevel()
    {
        using (var world = new BootWorld("arenaready"))
        {
            EnterLobby(world, "arena");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Arena");
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_BattleArena>());
            Tap(PanelRoot.Get<UIPanel_BattleArena>().gameObject, "OnClick_BattleStart");
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_BattleArenaReady_RW>());
            var opponents = PanelRoot.Get<UIPanel_BattleArenaReady_RW>().m_EnemiesList;
            BootWorld.Run(30, () => !string.IsNullOrEmpty(opponents[0].EnemyInfo.public_data));
            Assert.Equal(new[] { "Rival", "Other", "" }, opponents.ConvertAll(o => o.gameObject.activeSelf ? o.label_NickName.text : "").ToArray());
            UIHero_Icon_Sub hero = opponents[0].m_PartySlotInfoList[0];
            Assert.Equal(1002, (int)hero.heroInfo.index);
            Assert.Equal("character_frame_icon_c", hero.TypeIcon.GetComponent<UITypeIcon>().TypeIcon.spriteName);

            Tap(opponents[0].gameObject, "OnClick_Fight");
            BootWorld.Run(1200, () => Application.loadedLevelName == "Level");
            Assert.True(StartLevel_Info.arenaMode);
            Assert.Equal(9000, (int)StartLevel_Info.recordStageInfo.Index);
            // The opponent fights with the heroes its account holds.
            Assert.Equal("Rival", StartLevel_Info.enemyNickName);
            Assert.Equal(1002, (int)Assert.Single(StartLevel_Info.enemyList).recordHeroInfo.Index);
            // The intro names the user's arena buff by its text.
            BootWorld.Run(1200, () => PanelRoot.Get<UIPanel_Level_ArenaIntro>() != null && PanelRoot.Get<UIPanel_Level_ArenaIntro>().label_user_buff.text != "");
            Assert.Equal(LocaleString.Find("Skill.2004.Name"), PanelRoot.Get<UIPanel_Level_ArenaIntro>().label_user_buff.text);
        }
    }

    [Fact]
    public void ArenaRankingListsTheKeptRanksOnItsFirstTabAndTheRevengeListShowsTheRecords()
    {
        using (var world = new BootWorld("arenaranking"))
        {
            EnterLobby(world, "arena");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Arena");
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_BattleRanking>());
            UIPanel_BattleRanking ranking = PanelRoot.Get<UIPanel_BattleRanking>();
            BootWorld.Run(600, () => Ranks(ranking.TotalRankingGrid).Length == 2);
            Assert.True(ranking.Radio_TotalRankingList.isChecked);
            Assert.Equal(new long[] { 2000001, 1000001 }, Array.ConvertAll(Ranks(ranking.TotalRankingGrid), rank => rank.ArenaUserInfo.user_no));
            Assert.Equal(40, ranking.MyRanking_ReNew.ArenaUserInfo.rank);

            // The reward tab shows the season's rewards in place of the ranks.
            UICamera.Click(ranking.Radio_RewardList.gameObject);
            Assert.True(ranking.RewardList.activeSelf);
            Assert.False(ranking.TotalRanking.activeSelf);

            // The friends' tab shows the friends' list alone, not the total one's: the user has no
            // friends.
            UICamera.Click(ranking.Radio_FriendRankingList.gameObject);
            Assert.False(GameWorld.RunFrames(60, () => ranking.TotalRankingGrid.activeInHierarchy || Ranks(ranking.FriendsRankingGrid).Length > 0));
            Assert.True(ranking.FriendsRankingGrid.activeInHierarchy);

            Tap(ranking.gameObject, "OnClick_Revenge");
            BootWorld.Run(300, () => UnityEngine.Object.FindObjectOfType<UIItem_Revenge>() != null);
            UIItem_Revenge revenge = UnityEngine.Object.FindObjectOfType<UIItem_Revenge>();
            Assert.Equal("Rival", revenge.Label_UserNick.text);
            Assert.Equal("5", revenge.Label_Rank_m.text);
            Assert.True(revenge.sprite_ResultDown.activeSelf);
        }
    }

    [Fact]
    public void RaidListShowsTheRaidWhoseRoomTheUserMakesAndMastersWithItsPartyShown()
    {
        using (var world = new BootWorld("raidroom"))
        {
            EnterLobby(world, "arena");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnClick_Button_Challenge");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_CompetitionMode_Popup>());
            UIPanel_CompetitionMode_Popup modes = PanelRoot.Get<UIPanel_CompetitionMode_Popup>();
            // At level 10 the arena shows open and the attribute dungeon (from level 30) locked,
            // the pikun mode open or not.
            BootWorld.Run(30, () => !modes.arenaCover.activeSelf);
            Assert.True(modes.attributeCover.activeSelf);
            // The real-time entry names the friendly and the ranked match's pictures (blank here:
            // a picture whose bundle is missing is hidden).
            Tap(modes.gameObject, "OnClick_Button_Enter_RealTimeArana");
            Assert.Equal(new[] { false, false }, PanelRoot.Get<UIPanel_RealTimePVPEnter>().m_textureList.ConvertAll(t => t.enabled).ToArray());
            PanelRoot.Hide<UIPanel_RealTimePVPEnter>();

            Tap(modes.gameObject, "OnClick_Button_Enter_Raid");
            BootWorld.Run(600, () => UnityEngine.Object.FindObjectOfType<UIItem_BossRaid>() != null);
            UIItem_BossRaid raid = UnityEngine.Object.FindObjectOfType<UIItem_BossRaid>();
            Assert.Equal(100001, (int)raid.StageInfo.Index);
            Assert.True(PanelRoot.Get<UIPanel_NetPlayRanking>().Radio_BossRaideList.isChecked);

            Tap(raid.gameObject, "OnClick_Button_CreatRoom");
            BootWorld.Run(60, () => PanelRoot.Contains<UIPanel_Message_YesNo>());
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            BootWorld.Run(1200, () => UnityEngine.Object.FindObjectOfType<UIItem_BossRaidPartySlot>() != null);
            Assert.True(PanelRoot.Contains<UIPanel_NetPlayWaitRoom>());
            Assert.True(NetGameMode.GetGameModet<NetGameMode>().IsMaster());
            UIItem_BossRaidPartySlot slot = UnityEngine.Object.FindObjectOfType<UIItem_BossRaidPartySlot>();
            Assert.True(slot.master_sprite.activeSelf);
            Assert.Equal(501L, slot.m_PartyLeader.heroInfo.char_no);
            Assert.Equal("character_frame_icon_f", slot.m_PartyLeader.TypeIcon.GetComponent<UITypeIcon>().TypeIcon.spriteName);
        }
    }

    [Fact]
    public void WeeklyWinRewardRowTheUsersWinsReachIsClaimableThoughTheNextIsNotAndItsClaimOpensTheNext()
    {
        using (var world = new BootWorld("arenanetreward"))
        {
            // 12 wins this week (the login's row and the record the arena screen reads), none claimed.
            world.Login(File.ReadAllText(AccountFile("arena")).Replace("\"money\": 1000", "\"money\": 1000, \"pvp_win_cnt\": 12"),
                "{\"users\": {\"local-user\": {\"win_cnt\": 12}}}").OnStartGame();
            BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
            // The week's rewards at 5, 10 and 15 wins.
            Assert.True(GameKernel.GameDatabase.LoadSimpleXml("Table_Arena_Net_WeeklyReward", "ArenaNetWeeklyReward", typeof(Record_ArenaNetWeeklyReward), System.Text.Encoding.UTF8.GetBytes("<T>"
                + "<ArenaNetWeeklyReward Index=\"1\" WinCount=\"5\" RewardType=\"1\" RewardCount=\"10\" />"
                + "<ArenaNetWeeklyReward Index=\"2\" WinCount=\"10\" RewardType=\"1\" RewardCount=\"20\" />"
                + "<ArenaNetWeeklyReward Index=\"3\" WinCount=\"15\" RewardType=\"1\" RewardCount=\"30\" /></T>")));

            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnClick_Button_Challenge");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_CompetitionMode_Popup>());
            Tap(PanelRoot.Get<UIPanel_CompetitionMode_Popup>().gameObject, "OnClick_Button_Enter_RealTimeArana");
            Tap(PanelRoot.Get<UIPanel_RealTimePVPEnter>().gameObject, "OnClick_Button_Enter_ExhibitionMatch");
            BootWorld.Run(1200, () => PanelRoot.Contains<UIPanel_BattleArenaNetReward>());
            // The arena's party, set from the first one, is told first.
            BootWorld.Run(60, () => PanelRoot.Contains<UIPanel_Message_Confirm>());
            Tap(PanelRoot.Get<UIPanel_Message_Confirm>().gameObject, "OnClick_Confirm");
            UICamera.Click(PanelRoot.Get<UIPanel_BattleArenaNetReward>().transform.Find("OnRadio_Reward").gameObject);
            BootWorld.Run(300, () => UnityEngine.Object.FindObjectsOfType<UIItem_ArenaNet_Reward>().Length == 3);
            UIButton[] claims = Array.ConvertAll(new[] { 5, 10, 15 }, wins => Array.Find(UnityEngine.Object.FindObjectsOfType<UIItem_ArenaNet_Reward>(),
                row => row.transform.Find("m_Lable_WinCount").GetComponent<UILabel>().text == string.Format(LocaleString.Find("Arena.Net.WinCount"), wins))
                .transform.Find("m_Button_Reward").GetComponent<UIButton>());
            // The rows of 5 and 10 wins show their claim, 15 not yet; only the first is claimable.
            Assert.Equal(new[] { true, true, false }, Array.ConvertAll(claims, claim => claim.gameObject.activeSelf));
            Assert.Equal(new[] { true, false }, new[] { claims[0].isEnabled, claims[1].isEnabled });

            // The claim marks its row claimed and opens the next one's.
            UITouchBlocker.Unlock();
            UICamera.Click(claims[0].gameObject);
            UILabel claimed = claims[0].transform.parent.Find("m_Label_RewardButton").GetComponent<UILabel>();
            BootWorld.Run(600, () => claimed.text == LocaleString.Find("Arena.Net.Reward.Complete"));
            Assert.Equal(5, (int)Player_Info.instance.Pvp_reward_win_cnt);
            Assert.Equal(new[] { false, true }, new[] { claims[0].isEnabled, claims[1].isEnabled });
        }
    }

    /// <summary>The rank rows a ranking tab shows.</summary>
    static UIItem_ArenaRanking[] Ranks(GameObject tab)
    {
        return Array.FindAll(tab.GetComponentsInChildren<UIItem_ArenaRanking>(), rank => rank.ArenaUserInfo != null);
    }

    /// <summary>
    /// Logs in with an account of stubs/GameServer/accounts and enters the lobby, running frames
    /// until its entry notices end.
    /// </summary>
    internal static void EnterLobby(BootWorld world, string account)
    {
        world.Login(File.ReadAllText(AccountFile(account))).OnStartGame();
        BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
    }

    static string AccountFile(string name)
    {
        for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
        {
            string file = Path.Combine(dir.FullName, "stubs/GameServer/accounts/" + name + ".json");
            if (File.Exists(file))
                return file;
        }
        throw new FileNotFoundException(name);
    }

    static bool LobbyState(string flag)
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty(flag).GetValue(state, null);
    }

    /// <summary>
    /// A tap on a button, which sends its message to the object; the tap lock of an earlier tap is
    /// let go first.
    /// </summary>
    internal static void Tap(GameObject receiver, string message)
    {
        UITouchBlocker.Unlock();
        receiver.SendMessage(message, SendMessageOptions.RequireReceiver);
    }
}
