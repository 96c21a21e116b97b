using System;
using System.Collections;
using System.Text;
using GameKernel;
using UnionAssets.FLE;
using UnityEngine;
using Xunit;

public class CommerceJobTests
{
    static IEnumerator Frames(int count)
    {
        for (int i = 0; i < count; i++)
            yield return null;
    }

    // The game's loaders are internal: built by name, as TableLoading builds them with new.
    static ILoader MakeLoader(string loaderName, TableBase table)
    {
        return (ILoader)Activator.CreateInstance(typeof(GameDatabase).Assembly.GetType("GameKernel." + loaderName, true), table);
    }

    // The event manager is internal to the game: reached as the game reaches it, through Document.
    static object Events(string method, params object[] args)
    {
        Type type = typeof(GameDatabase).Assembly.GetType("EventManager", true);
        object manager = typeof(Document).GetMethod("GetClass").MakeGenericMethod(type).Invoke(null, null);
        return type.GetMethod(method, Array.ConvertAll(args, a => a.GetType())).Invoke(manager, args);
    }

    static void LoadEventHandlers(string rows)
    {
        if (GameDatabase.FindTable("Table_EventKey") == null)
            GameDatabase.LoadSimpleXml("Table_EventKey", "EventKey", typeof(Record_EventKey), Resources.Load<TextAsset>("GameDatabase/Table_EventKey").bytes);
        Events("ClearMemory");
        Assert.True(MakeLoader("TableLoader_EventHandler", new IntTable()).LoadBuffer(Encoding.UTF8.GetBytes("<T>" + rows + "</T>")));
    }

    [Fact]
    public void CashPurchaseTappedTwiceStartsOneStorePurchaseAndItsUnpaidAnswerGrantsNoGems()
    {
        using (var world = new GameWorld())
        {
            int purchases = 0;
            DataEventHandlerFunction count = e => purchases++;
            MarketService.instance.InitializeMarket(); // as the Patcher does at the start
            AndroidInAppPurchaseManager store = Singletone<AndroidInAppPurchaseManager>.instance;
            store.addEventListener(AndroidInAppPurchaseManager.ON_PRODUCT_PURCHASED, count);
            ShopManager.instance.Initialize();
            Player_Info.instance.Gem = 5;

            ShopManager.instance.Buy_Google("gem_100", "Gem");
            ShopManager.instance.Buy_Google("gem_100", "Gem");
            Assert.True(GameWorld.RunFrames(2000, () => PanelRoot.Contains<UIPanel_Message_Confirm>()));
            world.Run(Frames(20));
            store.removeEventListener(AndroidInAppPurchaseManager.ON_PRODUCT_PURCHASED, count);

            Assert.Equal(1, purchases);
            Assert.Equal(5u, Player_Info.instance.Gem);
            Assert.True(PanelRoot.Contains<UIPanel_Message_Confirm>());
            PanelRoot.Hide<UIPanel_Message_Confirm>();
        }
    }

    [Fact]
    public void MailboxCheckThenClaimingAPointMailRemovesItOnTheServersSuccess()
    {
        MailManager mail = MailManager.instance;
        mail.Initialize();
        using (var world = new GameWorld())
        {
            world.Run(mail.Coroutine_MailCheck(false, true, true));
            Assert.False(mail.RefreshTimeCheck());
            Assert.False(mail.RewardCheker || mail.NoticeMailCheker || mail.FriendGiftCheker);

            mail.InsertMailList(7, new mailinfo { mail_no = 7, expire_time = DateTime.Now.AddDays(1), attach_item_string = "{\"type\":1,\"amount\":100}" });
            world.Run(mail.Coroutine_GetPointReward(7));
        }
        Assert.True(mail.bGetPointReward);
        Assert.Null(mail.FindMail(7));
        Assert.Equal(0, mail.MailCount);
    }

    [Fact]
    public void QuestProgressReachesTheServerAndItsClaimOpensTheNextQuest()
    {
        foreach (string name in new[] { "Table_Quest_Info", "Table_Quest_Daily_Info", "Table_Quest_Illust_Info", "Table_Quest_Guild_Info", "Table_Quest_Of_Aphrodite_Info" })
            if (GameDatabase.FindTable(name) == null)
                GameDatabase.RegisterTable(name, new IntTable());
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

            quests.UpdateQuestProgress(Quest_Task.eType.arena_try, 1);
            quests.UpdateQuestProgress(Quest_Task.eType.arena_try, 1);
            world.Run(quests.Coroutine_FlushQuestCreateAndUpdate());
            Assert.True(quests.QuestList[901].IsEnableReward);
            Assert.NotEqual(DateTime.MinValue, quests.QuestList[901].StartTime);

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
            LoadEventHandlers("<EventHandler Index=\"1\" EventKey=\"AfterLobbyEnter\" RepeatMode=\"DoNotRepeat\"><SaveEventKey EventKey=\"EndTutorial\" /></EventHandler>");

            Events("TryExecute", "AfterLobbyEnter", false);
            world.Run(Frames(20));
            Assert.True((bool)Events("HasHistory", "EndTutorial"));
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
            LoadEventHandlers("<EventHandler Index=\"1\" EventKey=\"TutorialStart\" RepeatMode=\"DoNotRepeat\"><PopupShop ShopKey=\"first\" /></EventHandler>"
                + "<EventHandler Index=\"2\" EventKey=\"LevelUp\" RepeatMode=\"Always\"><SaveEventKey EventKey=\"LevelUpShown\" /></EventHandler>");
            Events("TryExecute", "TutorialStart", false);

            // The tutorial's skip button: saves its keys, then drops what is reserved and queued.
            Events("SaveEventKey", (object)new[] { "EndTutorial" });
            Events("ClearReservations");
            Events("CancelAll");

            Events("TryExecute", "LevelUp", false);
            Assert.True((bool)Events("HasHistory", "LevelUpShown"));
        }
    }

    [Fact]
    public void SettingsSavedThroughGameOptionAreReadBackAtTheNextStart()
    {
        int fps = GameOption.maxFPS;
        bool shadow = GameOption.EnableShadow;
        sbyte push = GameOption.PushAlarmFlags;
        try
        {
            GameOption.maxFPS = 30;
            GameOption.EnableShadow = false;
            GameOption.PushAlarmFlags = (sbyte)GameOption.AlarmOptionFlags.DayOn;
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
}
