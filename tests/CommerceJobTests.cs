/*
 * Runs the game's purchase, mail, quest, event-handler and option code inside a GameWorld or a
 * BootWorld, then checks the player's totals and which panels are still shown. The early tests
 * call managers directly and let frames pass with Frames or world.Run. The store tests log in with
 * a named account, tap objects by the name of their handler and wait with BootWorld.Run until a
 * panel or value appears. Internal game types are reached by reflection: MakeLoader builds a
 * loader by its type name, and Events calls methods on the event manager that Document.GetClass
 * returns. GameDatabase tables outlive a single test, so a table is registered or filled only when
 * FindTable or FindRecord finds nothing.
 */
using System;
using System.Collections;
using System.Text;
using GameKernel;
using UnionAssets.FLE;
using UnityEngine;
using Xunit;

public class CommerceJobTests
{
    /// <summary>
    /// Yields null count times, so running it one step per frame waits that many frames; a count of
    /// 0 ends at once.
    /// </summary>
    static IEnumerator Frames(int count)
    {
        for (int i = 0; i < count; i++)
            yield return null;
    }

    // The game's loaders are internal: built by name, as TableLoading builds them with new.
    static ILoader MakeLoader(string loaderName, TableBase table)
    {
        // The true argument makes GetType throw if the named type is missing, so a renamed loader
        // fails here rather than as a null cast. The table is the only constructor argument.
        return (ILoader)Activator.CreateInstance(typeof(GameDatabase).Assembly.GetType("GameKernel." + loaderName, true), table);
    }

    // The event manager is internal to the game: reached as the game reaches it, through Document.
    static object Events(string method, params object[] args)
    {
        Type type = typeof(GameDatabase).Assembly.GetType("EventManager", true);
        // GetClass takes no arguments; it is made generic over the EventManager type at run time
        // and invoked as a static method.
        object manager = typeof(Document).GetMethod("GetClass").MakeGenericMethod(type).Invoke(null, null);
        // The overload is chosen from the runtime types of args. A bool must therefore arrive
        // boxed as bool, and an array must be wrapped as one object, as the SaveEventKey call does
        // with its cast; otherwise params takes the array as the whole argument list. A null
        // argument would make a.GetType() throw.
        return type.GetMethod(method, Array.ConvertAll(args, a => a.GetType())).Invoke(manager, args);
    }

    static void LoadEventHandlers(string rows)
    {
        // The event-key table is loaded only once per process: a test that finds it already
        // registered skips the load.
        if (GameDatabase.FindTable("Table_EventKey") == null)
            GameDatabase.LoadSimpleXml("Table_EventKey", "EventKey", typeof(Record_EventKey), Resources.Load<TextAsset>("GameDatabase/Table_EventKey").bytes);
        // Clears history an earlier test may have saved. The handler test shows that ClearMemory
        // removes saved history.
        Events("ClearMemory");
        // Wraps the rows in a single <T> root so that the loader reads one XML document. A false
        // result from LoadBuffer fails the test at once. The IntTable is new and is not registered
        // under any name.
        Assert.True(MakeLoader("TableLoader_EventHandler", new IntTable()).LoadBuffer(Encoding.UTF8.GetBytes("<T>" + rows + "</T>")));
    }

    [Fact]
    public void CashPurchaseTappedTwiceStartsOneStorePurchaseAndItsUnpaidAnswerGrantsNoGems()
    {
        using (var world = new GameWorld())
        {
            int purchases = 0;
            // Counts every ON_PRODUCT_PURCHASED event the store raises. It is removed after the
            // run so that purchases made by later tests do not reach it.
            DataEventHandlerFunction count = e => purchases++;
            MarketService.instance.InitializeMarket(); // as the Patcher does at the start
            AndroidInAppPurchaseManager store = Singletone<AndroidInAppPurchaseManager>.instance;
            store.addEventListener(AndroidInAppPurchaseManager.ON_PRODUCT_PURCHASED, count);
            ShopManager.instance.Initialize();
            // Gems are set to 5 first, so any grant would show as a change from 5.
            Player_Info.instance.Gem = 5;

            // The same product is bought twice in a row, before any frame runs; only one store
            // purchase may start.
            ShopManager.instance.Buy_Google("gem_100", "Gem");
            ShopManager.instance.Buy_Google("gem_100", "Gem");
            // Waits, up to the limit of 2000, until the confirm panel shows. The 20 extra frames
            // give a late second purchase or a gem grant time to arrive before the checks.
            BootWorld.Run(2000, () => PanelRoot.Contains<UIPanel_Message_Confirm>());
            world.Run(Frames(20));
            store.removeEventListener(AndroidInAppPurchaseManager.ON_PRODUCT_PURCHASED, count);

            Assert.Equal(1, purchases);
            Assert.Equal(5u, Player_Info.instance.Gem);
            Assert.True(PanelRoot.Contains<UIPanel_Message_Confirm>());
            // Hidden so that the panel does not stay open into the next test.
            PanelRoot.Hide<UIPanel_Message_Confirm>();
        }
    }

    [Fact]
    public void MailboxCheckThenClaimingAPointMailRemovesItOnTheServersSuccess()
    {
        // The manager is set up before the world opens. Its state is read after the world is
        // disposed, because the manager keeps it.
        MailManager mail = MailManager.instance;
        mail.Initialize();
        using (var world = new GameWorld())
        {
            // After the check, no refresh may be due and no kind of mail may be flagged. That
            // leaves the mail inserted next as the only mail, so MailCount can fall to 0.
            world.Run(mail.Coroutine_MailCheck(false, true, true));
            Assert.False(mail.RefreshTimeCheck());
            Assert.False(mail.RewardCheker || mail.NoticeMailCheker || mail.FriendGiftCheker);

            // Mail 7 is stored under the key 7, matching its mail_no, so FindMail(7) finds it and,
            // after the claim, misses it. It expires a day from now, so it is still valid when
            // claimed.
            mail.InsertMailList(7, new mailinfo { mail_no = 7, expire_time = DateTime.Now.AddDays(1), attach_item_string = "{\"type\":1,\"amount\":100}" });
            // The mail is removed only when the server answers with success. bGetPointReward then
            // records that the claim went through.
            world.Run(mail.Coroutine_GetPointReward(7));
        }
        Assert.True(mail.bGetPointReward);
        Assert.Null(mail.FindMail(7));
        Assert.Equal(0, mail.MailCount);
    }

    [Fact]
    public void QuestProgressReachesTheServerAndItsClaimOpensTheNextQuest()
    {
        // Every quest table the manager may read is registered empty if it is missing, so
        // Initialize finds all of them even though only the normal table gets rows.
        foreach (string name in new[] { "Table_Quest_Info", "Table_Quest_Daily_Info", "Table_Quest_Illust_Info", "Table_Quest_Guild_Info", "Table_Quest_Of_Aphrodite_Info" })
            if (GameDatabase.FindTable(name) == null)
                GameDatabase.RegisterTable(name, new IntTable());
        // Loaded once per process. Quest 901 needs 2 arena tries. Quest 902 names 901 in
        // VisibleTerms, so 902 stays hidden until 901 is completed.
        if (GameDatabase.FindRecord("Table_Quest_Info", 901) == null)
            Assert.True(MakeLoader("TableLoader_QuestInfo", GameDatabase.FindTable("Table_Quest_Info")).LoadBuffer(Encoding.UTF8.GetBytes("<T>"
                + "<QuestInfo Index=\"901\" Type=\"normal\"><QuestTask Type=\"arena_try\" Goal=\"2\" /><QuestReward Type=\"gold\" Value=\"100\" /></QuestInfo>"
                + "<QuestInfo Index=\"902\" Type=\"normal\" VisibleTerms=\"901\"><QuestTask Type=\"arena_try\" Goal=\"1\" /><QuestReward Type=\"gold\" Value=\"100\" /></QuestInfo></T>")));
        QuestManager quests = QuestManager.instance;
        using (var world = new GameWorld())
        {
            world.Run(quests.Initialize());
            Assert.True(quests.QuestList[901].IsVisible);
            Assert.False(quests.QuestList[902].IsVisible);

            // Two tries of 1 each reach quest 901's goal of 2, which makes its reward claimable.
            quests.UpdateQuestProgress(Quest_Task.eType.arena_try, 1);
            quests.UpdateQuestProgress(Quest_Task.eType.arena_try, 1);
            // The flush sends the new and updated quests to the server; the quest's StartTime is
            // set from that exchange.
            world.Run(quests.Coroutine_FlushQuestCreateAndUpdate());
            Assert.True(quests.QuestList[901].IsEnableReward);
            Assert.NotEqual(DateTime.MinValue, quests.QuestList[901].StartTime);

            // The claim moves 901 into CompleteQuestList with StartTime reset to MinValue. That
            // meets the VisibleTerms of 902, which becomes visible.
            world.Run(quests.Coroutine_RequestQuestProgressComplete(901));
        }
        Assert.True(quests.CompleteQuestList.ContainsKey(901));
        Assert.False(quests.QuestList.ContainsKey(901));
        Assert.Equal(DateTime.MinValue, quests.CompleteQuestList[901].StartTime);
        Assert.True(quests.QuestList[902].IsVisible);
    }

    [Fact]
    public void EventHandlerFromTheTableRunsOnceAndItsHistoryComesBackAtTheNextLogin()
    {
        using (var world = new GameWorld())
        {
            // Handler 1 fires on AfterLobbyEnter, never repeats, and saves EndTutorial as history.
            LoadEventHandlers("<EventHandler Index=\"1\" EventKey=\"AfterLobbyEnter\" RepeatMode=\"DoNotRepeat\"><SaveEventKey EventKey=\"EndTutorial\" /></EventHandler>");

            // The false is boxed as a bool, so Events finds the (string, bool) overload. The 20
            // frames let the handler's action finish.
            Events("TryExecute", "AfterLobbyEnter", false);
            world.Run(Frames(20));
            Assert.True((bool)Events("HasHistory", "EndTutorial"));
            // ToBase64 gives the saved history as a string. Clearing memory and then loading that
            // string back shows that the history survives, as it would across logins.
            string flags = (string)Events("ToBase64");

            Events("ClearMemory");
            Assert.False((bool)Events("HasHistory", "EndTutorial"));
            Events("LoadFrom", flags);
            Assert.True((bool)Events("HasHistory", "EndTutorial"));
        }
    }

    [Fact]
    public void SkippingTheTutorialMidStepLetsLaterEventsRun()
    {
        using (new GameWorld())
        {
            // Handler 1 runs a PopupShop action on TutorialStart. Handler 2 saves LevelUpShown on
            // every LevelUp.
            LoadEventHandlers("<EventHandler Index=\"1\" EventKey=\"TutorialStart\" RepeatMode=\"DoNotRepeat\"><PopupShop ShopKey=\"first\" /></EventHandler>"
                + "<EventHandler Index=\"2\" EventKey=\"LevelUp\" RepeatMode=\"Always\"><SaveEventKey EventKey=\"LevelUpShown\" /></EventHandler>");
            Events("TryExecute", "TutorialStart", false);

            // The tutorial's skip button: saves its keys, then drops what is reserved and queued.
            Events("SaveEventKey", (object)new[] { "EndTutorial" });
            // Reservations are dropped first and the queue second, so nothing left over from the
            // tutorial stays pending.
            Events("ClearReservations");
            Events("CancelAll");

            // No frames run here, so the history can only be present if LevelUp's handler ran at
            // once, with nothing from the tutorial holding it back.
            Events("TryExecute", "LevelUp", false);
            Assert.True((bool)Events("HasHistory", "LevelUpShown"));
        }
    }

    [Fact]
    public void SettingsSavedThroughGameOptionAreReadBackAtTheNextStart()
    {
        // The current values are saved and restored in finally, because the options persist
        // through PlayerPrefs and would otherwise change later tests.
        int fps = GameOption.maxFPS;
        bool shadow = GameOption.EnableShadow;
        sbyte push = GameOption.PushAlarmFlags;
        try
        {
            GameOption.maxFPS = 30;
            GameOption.EnableShadow = false;
            GameOption.PushAlarmFlags = (sbyte)GameOption.AlarmOptionFlags.DayOn;
            // Setting maxFPS applies the value to Application.targetFrameRate at once, not only at
            // the next start.
            Assert.Equal(30, Application.targetFrameRate);

            // The start runs GameOption's initializer, which reloads every option from PlayerPrefs.
            using (new GameWorld())
            {
                Assert.Equal(30, GameOption.maxFPS);
                Assert.False(GameOption.EnableShadow);
                Assert.Equal((sbyte)GameOption.AlarmOptionFlags.DayOn, GameOption.PushAlarmFlags);
            }
        }
        finally
        {
            GameOption.maxFPS = fps;
            GameOption.EnableShadow = shadow;
            GameOption.PushAlarmFlags = push;
        }
    }

    // The store from the lobby of an account with 100 gems and 1,000 gold
    // (stubs/GameServer/accounts/store.json), opened as its button does; the server counts a
    // purchase's totals from what the account holds and answers each draw with what is kept for it.

    [Fact]
    public void StoreHeroRuneAndEquipmentDrawsShowTheirOwnResultWithInputOnAndKeepTheTotals()
    {
        using (var world = new BootWorld("storedraws"))
        {
            // OpenStore logs in with the store account and waits for the hero tab's goods.
            UIPanel_Store store = OpenStore(world);
            ArenaScreenTests.Tap(UnityEngine.Object.FindObjectOfType<UIGachaHero_ShopItem>().gameObject, "OnClick_GachaHero");
            Accept<UIPanel_Message_YesNo_UseGem>();
            // Waits for both the popup and touch input being enabled again, so the next tap is not
            // lost.
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Rooting_Hero_Popup>() && Player_Info.instance.IsUseTouch());
            Assert.StartsWith("[ffff00]Lv.1[-] ", PanelRoot.Get<UIPanel_Rooting_Hero_Popup>().label_LvnName.text);
            // The draw's own hero, not the party leader's kind the lobby's requests left.
            Assert.Equal(1002, (int)Player_Info.instance.FindHero(502).index);
            // From 100 gems, the hero draw leaves 70. The rune draw then takes 40, leaving 30, and
            // the equipment draw takes the last 30, leaving 0. Gold stays at 1000 throughout.
            Assert.Equal(70u, Player_Info.instance.Gem);
            Assert.Equal(1000, Player_Info.instance.Gold);
            PanelRoot.Hide<UIPanel_Rooting_Hero_Popup>();

            // The hero tab's goods hide with it.
            UICamera.Click(store.Radio_Rune.gameObject);
            // A tab switch takes frames, so the test waits for the HighGoldRune row before looking
            // for it.
            BootWorld.Run(300, () => Goods<UIGachaRune_ShopItem>(ShopItem.eType.HighGoldRune) != null);
            Assert.Null(UnityEngine.Object.FindObjectOfType<UIGachaHero_ShopItem>());
            ArenaScreenTests.Tap(Goods<UIGachaRune_ShopItem>(ShopItem.eType.HighGoldRune).gameObject, "OnClick_GachaRune");
            Accept<UIPanel_Message_YesNo_UseGem>();
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Rooting_Item_Popup>() && Player_Info.instance.IsUseTouch());
            Assert.NotNull(Player_Info.instance.FindRune(401));
            Assert.Equal(30u, Player_Info.instance.Gem);
            PanelRoot.Hide<UIPanel_Rooting_Item_Popup>();

            ArenaScreenTests.Tap(Goods<UIGachaRune_ShopItem>(ShopItem.eType.EquipItem).gameObject, "OnClick_GachaRune");
            Accept<UIPanel_Message_YesNo_UseGem>();
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Rooting_Item_Popup>() && Player_Info.instance.IsUseTouch());
            Assert.NotNull(Player_Info.instance.FindEquipItem(601));
            Assert.Equal(0u, Player_Info.instance.Gem);
        }
    }

    [Fact]
    public void StoreTabsListTheirGoodsWhichGemsBuyOnceEnoughEachPurchaseFromTheLastTotalsAndARealMoneyPackAnsweredUnpaidGrantsNothing()
    {
        using (var world = new BootWorld("storegoods"))
        {
            UIPanel_Store store = OpenStore(world);
            UICamera.Click(store.Radio_Gold.gameObject);
            BootWorld.Run(300, () => Goods<UIGold_ShopItem>() != null);
            // A pile of 10,000 gold shows the smallest pile's picture.
            Assert.True(GoldPile(10).sprite_GoldList[0].activeSelf);
            // Each buy of the 10-gem pile adds 10,000 gold and takes 10 gems from the last totals:
            // 11,000 gold and 90 gems after the first, 21,000 and 80 after the second.
            for (int purchase = 1; purchase <= 2; purchase++)
            {
                ArenaScreenTests.Tap(GoldPile(10).gameObject, "OnClick_BuyGold");
                Accept<UIPanel_Message_YesNo_UseGem>();
                BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_Message_Notice>());
                // The notice shows the amount with a thousands separator, followed by the
                // localized message text.
                Assert.Equal("10,000" + LocaleString.Find("Shop.BuyGoldMessage"), PanelRoot.Get<UIPanel_Message_Notice>().Label_messageTxt.text);
                Assert.Equal(1000 + purchase * 10000, Player_Info.instance.Gold);
                Assert.Equal(100u - 10u * (uint)purchase, Player_Info.instance.Gem);
                PanelRoot.Hide<UIPanel_Message_Notice>();
            }

            UICamera.Click(store.Radio_Function.gameObject);
            BootWorld.Run(300, () => Goods<UIFunction_ShopItem>(ShopItem.eType.Stamina) != null);
            Assert.Null(Goods<UIGold_ShopItem>());
            ArenaScreenTests.Tap(Goods<UIFunction_ShopItem>(ShopItem.eType.Stamina).gameObject, "OnClick_BuyFunction");
            Accept<UIPanel_Store_StaminaRecovery>();
            // Waits until the Mission play coin reads 20. The stamina purchase takes gems from 80
            // to 75 and leaves gold at 21,000.
            BootWorld.Run(300, () => Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current == 20);
            Assert.Equal(75u, Player_Info.instance.Gem);
            Assert.Equal(21000, Player_Info.instance.Gold);
            PanelRoot.Hide<UIPanel_Message_Notice>();

            // Too few gems for the big pile (90 of the 75 left): refused with the offer of the gem store.
            UICamera.Click(store.Radio_Gold.gameObject);
            ArenaScreenTests.Tap(GoldPile(90).gameObject, "OnClick_BuyGold");
            Assert.True(PanelRoot.Contains<UIPanel_Message_YesNo>());
            // The gem-use question may still exist but hidden, so it counts as showing only while
            // it is active.
            Assert.False(PanelRoot.Contains<UIPanel_Message_YesNo_UseGem>() && PanelRoot.Get<UIPanel_Message_YesNo_UseGem>().gameObject.activeSelf);
            PanelRoot.Hide<UIPanel_Message_YesNo>();

            // The gem pack is bought from the phone's store, which answers unpaid.
            UICamera.Click(store.Radio_Gem.gameObject);
            BootWorld.Run(300, () => Goods<UIGem_ShopItem>() != null);
            ArenaScreenTests.Tap(Goods<UIGem_ShopItem>().gameObject, "OnClick_BuyGem");
            // After the store's unpaid answer, a confirm message shows and gems stay at 75.
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Message_Confirm>());
            Assert.Equal(75u, Player_Info.instance.Gem);
        }
    }

    [Fact]
    public void SoulStoneHeroChosenFromTheSoulStoneTabIsDrawnShownAndDrawnAgainForGems()
    {
        using (var world = new BootWorld("storesoulstone"))
        {
            UIPanel_Store store = OpenStore(world);
            UICamera.Click(store.Radio_SoulStone.gameObject);
            BootWorld.Run(300, () => Goods<UIItem_SoulStoneShop>() != null);
            ArenaScreenTests.Tap(Goods<UIItem_SoulStoneShop>().gameObject, "OnClick_SelectHero");
            // Waits until the hero picker lists a hero, then takes the first row that has
            // heroInfo.
            BootWorld.Run(300, () => Array.Exists(UnityEngine.Object.FindObjectsOfType<UIItem>(), hero => hero.heroInfo != null));
            UIItem choice = Array.Find(UnityEngine.Object.FindObjectsOfType<UIItem>(), hero => hero.heroInfo != null);
            Assert.Equal(1002, (int)choice.heroInfo.index);
            ArenaScreenTests.Tap(choice.gameObject, "OnClickItem");
            // The tap on the row must fill the selection before the draw is asked for.
            Assert.False(PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().IsHeroSelectedEmpty);
            ArenaScreenTests.Tap(PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().gameObject, "OnClick_Gacha");
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_SoulStone_Result_Popup>() && Player_Info.instance.IsUseTouch());
            Assert.StartsWith("[ffff00]Lv.1[-] ", PanelRoot.Get<UIPanel_SoulStone_Result_Popup>().label_LvnName.text);
            // The picked hero, not the party leader's kind the lobby's requests left.
            Assert.Equal(1002, (int)Player_Info.instance.FindHero(503).index);
            Assert.Equal(90u, Player_Info.instance.SoulStone);

            ArenaScreenTests.Tap(PanelRoot.Get<UIPanel_SoulStone_Result_Popup>().gameObject, "OnClick_Button_RetryByGem");
            Accept<UIPanel_Message_YesNo_UseGem>();
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_SoulStone_Result_Select_Popup>() && Player_Info.instance.IsUseTouch());
            Assert.StartsWith("[ffff00]Lv.1[-] ", PanelRoot.Get<UIPanel_SoulStone_Result_Select_Popup>().label_LvnName.text);
            // From the store account's 100 gems, the retry by gem leaves 95.
            Assert.Equal(95u, Player_Info.instance.Gem);
        }
    }

    [Fact]
    public void MileageShopListsTheKeptGoodsAndRefusesOneBeyondThePoints()
    {
        using (var world = new BootWorld("mileage"))
        {
            ArenaScreenTests.EnterLobby(world, "store");
            // Replaces the server's account state with mileage.json after the lobby is entered.
            // The path is resolved from the test binaries' folder.
            world.Server.State.Load(System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/GameServer/accounts/mileage.json")));
            ArenaScreenTests.Tap(PanelRoot.Get<UIPanel_TopMenu>().gameObject, "OnClick_Mileage");
            // Rows without shopItemInfo are left out, so the count reaches 3 only once the goods
            // are filled in.
            Func<UIEvent_Mileage_ShopItem[]> goods = () => Array.FindAll(UnityEngine.Object.FindObjectsOfType<UIEvent_Mileage_ShopItem>(), row => row.shopItemInfo != null);
            BootWorld.Run(600, () => goods().Length == 3);
            // Picks the good priced 300 points.
            UIEvent_Mileage_ShopItem ticket = Array.Find(goods(), row => row.shopItemInfo.Price == 300);
            Assert.Equal("Random evolution ticket", ticket.label_Title.text);
            ArenaScreenTests.Tap(ticket.gameObject, "OnClick_BuyItem");
            // A price beyond the points gives a confirm message, not the question that spends
            // goods.
            Assert.True(PanelRoot.Contains<UIPanel_Message_Confirm>());
            Assert.False(PanelRoot.Contains<UIPanel_Message_YesNo_UseGoods>());
        }
    }

    /// <summary>Enters the lobby with the store's account and opens the store on its hero tab.</summary>
    static UIPanel_Store OpenStore(BootWorld world)
    {
        ArenaScreenTests.EnterLobby(world, "store");
        ArenaScreenTests.Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Store");
        // Waits, up to the limit of 900, for a hero goods row, since the store opens on its hero
        // tab.
        BootWorld.Run(900, () => UnityEngine.Object.FindObjectOfType<UIGachaHero_ShopItem>() != null);
        return PanelRoot.Get<UIPanel_Store>();
    }

    /// <summary>The confirmation's accept, once it shows.</summary>
    static void Accept<T>() where T : MonoBehaviour
    {
        // The wait is capped at 60 and the tap follows whether or not the wait succeeded.
        BootWorld.Run(60, () => PanelRoot.Contains<T>());
        ArenaScreenTests.Tap(PanelRoot.Get<T>().gameObject, "OnClick_Accept");
    }

    static UIGold_ShopItem GoldPile(int price)
    {
        // Matches by price alone. It returns the first row with that price, or null while no such
        // row is shown.
        return Array.Find(UnityEngine.Object.FindObjectsOfType<UIGold_ShopItem>(), row => row.shopItemInfo.Price == price);
    }

    /// <summary>A row of the store's shown goods (of the kind, if one is named); null while none shows.</summary>
    static T Goods<T>(ShopItem.eType? kind = null) where T : MonoBehaviour
    {
        // T is only known to be a MonoBehaviour, so shopItemInfo is read by reflection. Every T
        // given a kind must have a public shopItemInfo property. With no kind, the property is
        // never read.
        return Array.Find(UnityEngine.Object.FindObjectsOfType<T>(), row => kind == null
            || ((ShopItemInfo)row.GetType().GetProperty("shopItemInfo").GetValue(row, null)).Type == kind);
    }
}
