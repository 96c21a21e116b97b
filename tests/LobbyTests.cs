using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LobbyTests
{
    [Fact]
    public void StartGoesThroughTheIntroMovieIntoTheLobbyWhichStandsThePartyOnItsBackground()
    {
        using (var world = new BootWorld("lobbytest"))
        {
            // An account that has played the battle tutorial (event key 1), with one hero as its party's
            // leader, and a mileage event an hour from its end.
            Patcher patcher = world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
                + "\"max_item_slot\":50,\"history_flags\":\"Ag==\"}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}],\"is_active\":true,\"remain_sec\":3600,\"evnet_no\":7}");
            patcher.OnStartGame();

            // A first launch plays the intro; the app resumes after it and goes on to the lobby.
            BootWorld.Run(6000, () => Application.loadedLevelName == "Character_select");
            DateTime loginMileageEnd = Player_Info.instance.MileageRemainTime;
            world.Server.State.Keep("remain_sec", 0L);
            BootWorld.Run(3000, () => LobbyState("isAfterNoticeEnded"));
            Assert.True(LobbyState("isStarted"));
            // The lobby reads the mileage event again, and takes its end from the new answer.
            Assert.True(Player_Info.instance.MileageRemainTime < loginMileageEnd);
            Assert.Equal(7, Player_Info.instance.MileageSeason);

            HeroInfo leader = Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_1)[Player_Info.ePartySlot.eLeader];
            LobbyBGHeroNode node = RootScript.Get<LobbyBGRoot>().GetNode(Player_Info.ePartySlot.eLeader);
            Assert.NotNull(leader.heroAvatar);
            Assert.Same(leader.heroAvatar, node.Avatar);
        }
    }

    [Fact]
    public void LobbyTutorialsLastPointerOnTheStageInfoStartsTheFirstStageOnTheStartAccountsStamina()
    {
        using (var world = new BootWorld("lobbytutorial"))
        {
            // The README's account: past the battle tutorial only, with 50 stamina two minutes into
            // the five of its next point.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs/GameServer/account.json")))
                dir = Path.GetDirectoryName(dir);
            world.Login(File.ReadAllText(Path.Combine(dir, "stubs/GameServer/account.json")));
            TableTests.RegisterShippedEventHandlers();
            OptionsTests.EnterLobby(UnityEngine.Object.FindObjectOfType<Patcher>());
            UIPanel_TopMenu top = PanelRoot.Get<UIPanel_TopMenu>();
            BootWorld.Run(300, () => top.Label_Stamina_Num.text == "50/100");
            Assert.Matches("^[23]:[0-5][0-9]$", top.Label_Stamina_Time.text);

            // The README's taps: each dialog and pointer, once the screens have settled, the last
            // pointing at the stage info's start.
            string[] steps = { "Tutorial.Lobby.Welcome", "Tutorial.Lobby.Adventure", "Tutorial.Lobby.FirstStage", "Tutorial.Lobby.Stage", "Tutorial.Lobby.StageStart" };
            foreach (string step in steps)
            {
                BootWorld.Run(900, () => TutorialShowing(step) != null);
                for (int frame = 0; frame < 30; frame++) EngineLoop.Step();
                UITouchBlocker.Unlock();
                UICamera.Click(TutorialShowing(step));
            }
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            Assert.Equal(1, (int)StartLevel_Info.recordStageInfo.Index);
        }
    }

    // The lobby's menus, each tapped as its button sends its message to the menu; the screens they
    // open hold lists and parts that their prefabs wire.

    [Fact]
    public void TeamSettingListsThePartyHeroWhoseTapShowsItsInfoAndItsRuneSlotsOpenAsTheUserLevelAllows()
    {
        using (var world = new BootWorld("lobbyheroes"))
        {
            EnterLobby(world);
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_TeamSetting");
            BootWorld.Run(600, () => HeroItem() != null);
            UIItem item = HeroItem();
            Assert.Equal("Lv.3", item.label_LV.text);

            Tap(item.gameObject, "OnClickItem");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_HeroInfo_Popup>());
            UIPanel_HeroInfo_Popup info = PanelRoot.Get<UIPanel_HeroInfo_Popup>();
            Assert.Same(item.heroInfo, info.heroInfo);

            // A level 1 user has the first of the hero's rune slots open.
            Tap(info.gameObject, "OnClick_Button_RuneSetting");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_RuneSetting>());
            for (int frame = 0; frame < 30; frame++) EngineLoop.Step();
            var slots = PanelRoot.Get<UIPanel_RuneSetting>().m_RuneSlotInfoList;
            Assert.False(slots[0].IsLock);
            Assert.True(slots[1].IsLock);
        }
    }

    [Fact]
    public void WorldMapPutsThePartyAwayAndItsCloseBringsTheNameTagsAndTheLeaderBack()
    {
        using (var world = new BootWorld("lobbyworldmap"))
        {
            EnterLobby(world);
            UIPanel_ShowWindowMain names = PanelRoot.Get<UIPanel_ShowWindowMain>();
            UIPanel_BottomMenu menu = PanelRoot.Get<UIPanel_BottomMenu>();
            Tap(menu.gameObject, "OnCkick_Button_Start");
            BootWorld.Run(600, () => !names.gameObject.activeSelf && Leader().heroAvatar == null && menu.moveLobby.activeSelf);
            for (int frame = 0; frame < 30; frame++) EngineLoop.Step();

            // The name tags the scene holds come back with the party.
            Tap(menu.gameObject, "OnClick_Button_CloseWorldmap");
            BootWorld.Run(600, () => Leader().heroAvatar != null);
            Assert.Same(names, PanelRoot.Get<UIPanel_ShowWindowMain>());
            Assert.True(names.gameObject.activeSelf);
            Assert.Same(Leader().heroAvatar, RootScript.Get<LobbyBGRoot>().GetNode(Player_Info.ePartySlot.eLeader).Avatar);
        }
    }

    [Fact]
    public void ArenaShowsTheBuffTheServerKeepsChosenAndATapChoosesAnother()
    {
        using (var world = new BootWorld("lobbyarena"))
        {
            EnterLobby(world);
            // The arena's lobby read names the defence buff (2 of attack, defence, resistance).
            world.Server.State.Keep("buff_idx", 2);
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Arena");
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_BattleArena>());
            for (int frame = 0; frame < 30; frame++) EngineLoop.Step();
            GameObject[] buffs = PanelRoot.Get<UIPanel_BattleArena>().Button_Buff;
            Assert.Equal(2005, Player_Info.instance.player_buff);
            Assert.Equal(new[] { false, true, false }, Array.ConvertAll(buffs, buff => buff.activeSelf));

            Tap(PanelRoot.Get<UIPanel_BattleArena>().gameObject, "OnClick_AddReg");
            Assert.Equal(2006, Player_Info.instance.player_buff);
            Assert.Equal(new[] { false, false, true }, Array.ConvertAll(buffs, buff => buff.activeSelf));
        }
    }

    [Fact]
    public void RuneBookListsTheTablesRunesByColourWithTheirNamesAndClasses()
    {
        using (var world = new BootWorld("lobbyrunebook"))
        {
            EnterLobby(world);
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnClick_Button_RuneBook");
            BootWorld.Run(600, () => UnityEngine.Object.FindObjectOfType<UIitem_RuneInfo>() != null);
            for (int frame = 0; frame < 30; frame++) EngineLoop.Step();

            // The red tab shows rune 101, class 1 of 5.
            UIitem_RuneInfo rune = Array.Find(PanelRoot.Get<UIPanel_RuneBook>().RuneBook_Red.GetComponentsInChildren<UIitem_RuneInfo>(), r => r.runeInfo.Index == 101);
            Assert.Equal(101, rune.runeInfo.Index);
            Assert.Equal(rune.runeInfo.Name, rune.label_Name.text);
            Assert.Equal(5, rune.runeClass.StarList.FindAll(star => star.activeSelf).Count);
        }
    }

    [Fact]
    public void MailboxListsAGoldMailWhoseGetTakesTheServersGoldTotalAndEmptiesTheBox()
    {
        using (var world = new BootWorld("lobbymail"))
        {
            // A mail of 100 gold; the server's total after it is 1100.
            EnterLobby(world, ",\"mailitem_list\":[{\"mail_no\":77,\"expire_time\":\"2099-01-01T00:00:00\",\"title\":\"\",\"message\":\"\","
                + "\"attach_item_string\":\"{\\\"type\\\":1,\\\"index\\\":0,\\\"amount\\\":100}\"}],\"cur_money\":1100");
            Tap(LobbyStateObject(), "OnClick_Button_Mail");
            // The mailbox opens on its first tab; the gold tab chosen.
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_Mail>() && !PanelRoot.Get<UIPanel_Mail>().Grid_GoldGem.gameObject.activeSelf);
            UICamera.Click(PanelRoot.Get<UIPanel_Mail>().transform.Find("OnCheck_GoldGem").gameObject);
            BootWorld.Run(600, () => UnityEngine.Object.FindObjectOfType<UIMailInfo>() != null);
            UIMailInfo mail = UnityEngine.Object.FindObjectOfType<UIMailInfo>();
            Assert.Equal(77, mail.MailIndex);
            Assert.True(mail.gold.activeSelf);

            Tap(mail.gameObject, "OnPress_Button_Get");
            BootWorld.Run(300, () => MailManager.instance.MailCount == 0);
            Assert.Equal(1100, (long)Player_Info.instance.Gold);
        }
    }

    [Fact]
    public void HeroInfoEquipmentListsTheBagsWeaponWhoseEquipPutsItOnTheHero()
    {
        using (var world = new BootWorld("lobbyequip"))
        {
            // A weapon (item 1) in the bag, with its one effect (attackpower_add, 7).
            EnterLobby(world, ",\"item_info_list\":[{\"item_no\":88,\"item_index\":1,\"ability_list\":[{\"t\":7,\"v\":15}]}]");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_TeamSetting");
            BootWorld.Run(600, () => HeroItem() != null);
            Tap(HeroItem().gameObject, "OnClickItem");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_HeroInfo_Popup>());
            Tap(PanelRoot.Get<UIPanel_HeroInfo_Popup>().gameObject, "OnClick_Button_EquipItemSetting");
            BootWorld.Run(600, () => EquipItem() != null);
            UIItem_EquipItem item = EquipItem();
            Assert.Equal(item.equipItemInfo.Name, item.label_Name.text);

            Tap(item.gameObject, "OnClickItem");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>());
            UIPanel_EquipItemInfo_Popup info = PanelRoot.Get<UIPanel_EquipItemInfo_Popup>();
            Assert.Same(item.equipItemInfo, info.equipItemInfo);
            Assert.True(info.button_Equip.activeSelf);

            // The server's equip call, then the hero holds the weapon and the bag no longer.
            Tap(info.gameObject, "OnClick_Equip");
            BootWorld.Run(600, () => Leader().FindEquipItemInfo((sbyte)Record_EquipItem_Info.eType.Weapon) != null);
            Assert.Null(Player_Info.instance.FindEquipItem(88));
        }
    }

    [Fact]
    public void GuildOfAJoinedUserOpensOnItsOwnTabShowingTheGuildTheServerKeeps()
    {
        using (var world = new BootWorld("lobbyguild"))
        {
            // The user (1000001) is the master of guild 9, Lions, its one member, who has attended
            // today (so the screen makes no attendance call, which holds the taps for its reward).
            string today = DateTime.Now.Date.AddHours(12).ToString("s");
            EnterLobby(world, ",\"clan_joined\":1,\"clanner_grade\":1,\"clan_no\":9,\"clan_name\":\"Lions\","
                + "\"clanners\":[{\"user_no\":1000001,\"nick_name\":\"Local\",\"clanner_grade\":1,\"attend_date\":\"" + today + "\"}]");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Guild");
            BootWorld.Run(900, () => UIGuild_MyGuild_Renewal.current != null && Label("Lions") != null);
            Assert.True(UIGuild_MyGuild_Renewal.current.gameObject.activeSelf);
        }
    }

    [Fact]
    public void StoreOpensOnItsHeroTabListingTheShopTablesHeroGoods()
    {
        using (var world = new BootWorld("lobbystore"))
        {
            EnterLobby(world);
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Store");
            BootWorld.Run(900, () => UnityEngine.Object.FindObjectOfType<UIGachaHero_ShopItem>() != null);
            UIGachaHero_ShopItem item = UnityEngine.Object.FindObjectOfType<UIGachaHero_ShopItem>();
            Assert.Equal(ShopItem.eType.HighHero, item.shopItemInfo.recordShopItem.Type);
        }
    }

    /// <summary>
    /// Logs in with an account past the battle tutorial, one hero leading its party, and enters the
    /// lobby, running frames until its entry notices end.
    /// </summary>
    static void EnterLobby(BootWorld world, string more = "")
    {
        world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
            + "\"max_item_slot\":50,\"history_flags\":\"Ag==\"}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],"
            + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}]" + more + "}").OnStartGame();
        BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
    }

    /// <summary>
    /// A tap on a button, which sends its message to the object; the tap lock of an earlier
    /// test's frames (the engine's frame count starts again with each test) is let go first.
    /// </summary>
    static void Tap(GameObject receiver, string message)
    {
        UITouchBlocker.Unlock();
        receiver.SendMessage(message, SendMessageOptions.RequireReceiver);
    }

    static HeroInfo Leader()
    {
        return Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_1)[Player_Info.ePartySlot.eLeader];
    }

    /// <summary>The shown tutorial dialog or pointer with the text of the key, null while there is none.</summary>
    static GameObject TutorialShowing(string key)
    {
        UIPanel_TutorialDialog dialog = PanelRoot.Get<UIPanel_TutorialDialog>();
        if (dialog != null && dialog.gameObject.activeInHierarchy && dialog.Dialog.activeSelf && dialog.Label_Dialog.text == LocaleString.Find(key))
            return dialog.gameObject;
        UIPanel_PointerCover cover = PanelRoot.Get<UIPanel_PointerCover>();
        return cover != null && cover.gameObject.activeInHierarchy && cover.Label_Text.text == LocaleString.Find(key) ? cover.gameObject : null;
    }

    /// <summary>The team setting's item showing the party's hero, null until the list shows it.</summary>
    static UIItem HeroItem()
    {
        foreach (UIItem item in UnityEngine.Object.FindObjectsOfType<UIItem>())
            if (item.heroInfo != null && item.heroInfo.char_no == 501)
                return item;
        return null;
    }

    /// <summary>The equipment inventory's item showing the bag's weapon, null until the list shows it.</summary>
    static UIItem_EquipItem EquipItem()
    {
        foreach (UIItem_EquipItem item in UnityEngine.Object.FindObjectsOfType<UIItem_EquipItem>())
            if (item.equipItemInfo != null && item.equipItemInfo.item_no == 88)
                return item;
        return null;
    }

    /// <summary>A shown label with the text, null while there is none.</summary>
    static UILabel Label(string text)
    {
        foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
            if (label.text == text)
                return label;
        return null;
    }

    /// <summary>The lobby's scene state's object, which holds its event receiver (internal classes of the game).</summary>
    static GameObject LobbyStateObject()
    {
        return ((Component)UnityEngine.Object.FindObjectOfType(typeof(RootScript).Assembly.GetType("SceneState_SelectChar"))).gameObject;
    }

    /// <summary>A flag of the lobby's scene state (an internal class of the game), false while there is none.</summary>
    static bool LobbyState(string flag)
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty(flag).GetValue(state, null);
    }
}
