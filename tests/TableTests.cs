using System;
using System.Text;
using GameKernel;
using UnityEngine;
using Xunit;

public class TableTests
{
    // The game's loaders are internal to the game assembly; a test builds one by name, as
    // TableLoading does with new.
    static ILoader MakeLoader(string loaderName, TableBase table)
    {
        Type type = typeof(GameDatabase).Assembly.GetType("GameKernel." + loaderName, true);
        return (ILoader)Activator.CreateInstance(type, table);
    }

    [Fact]
    public void RuneTableLoadsFromShippedDataAndFindsRowByAnyIntKey()
    {
        TableBase table = new IntTable();
        Assert.True(GameDatabase.RegisterTable("Test_Rune_Info", table));
        Assert.True(GameDatabase.RegisterLoader("Test_Rune_Info", MakeLoader("TableLoader_RuneInfo", table)));

        TextAsset text = Resources.Load<TextAsset>("GameDatabase/Table_Rune_Info");
        Assert.True(GameDatabase.ExecuteLoader("Test_Rune_Info", text.bytes));

        var rune = GameDatabase.FindRecord("Test_Rune_Info", new SecureInt(401)) as Record_Rune_Info;
        Assert.NotNull(rune);
        Assert.Same(rune, GameDatabase.FindRecord("Test_Rune_Info", 401u));
        Assert.Equal(Record_Rune_Info.eType.gold, rune.Type);
        Assert.True(rune.IsKing);
        Assert.Equal(100f, (float)rune.RuneEffectList[0].Value);
        Assert.Equal(6, table.Values.Count);
        Assert.Null(GameDatabase.FindRecord("Test_Rune_Info", "not a number"));
    }

    [Fact]
    public void LoaderThatFailedOnceRefusesLaterBuffers()
    {
        ILoader loader = MakeLoader("TableLoader_HeroExpInfo", new IntTable());
        byte[] good = Encoding.UTF8.GetBytes("<T><HeroExpInfo Index=\"1\"><Exp Level=\"1\" LevelUpExp=\"100\" /></HeroExpInfo></T>");

        Assert.False(loader.LoadBuffer(Encoding.UTF8.GetBytes("<T><HeroExpInfo Index=\"1\">")));
        Assert.NotNull(loader.LastException);
        Assert.False(loader.LoadBuffer(good));
    }

    /// <summary>
    /// Tables load once a process, registering their event handlers with the first start's event
    /// manager; a later start's manager gets the shipped rows, as a fresh process's load gives them.
    /// </summary>
    internal static void RegisterShippedEventHandlers()
    {
        Assert.True(MakeLoader("TableLoader_EventHandler", new IntTable()).LoadBuffer(Resources.Load<TextAsset>("GameDatabase/Table_EventHandler").bytes));
    }

    [Fact]
    public void LobbyTutorialWalksAPlayerFromItsWelcomeToTheAdventureButtonAndItsSkipEndsEveryStep()
    {
        using (var world = new BootWorld("tabletutorial"))
        {
            // An account that has played the battle tutorial (event key 1) and not the lobby's.
            world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
                + "\"max_item_slot\":50,\"history_flags\":\"Ag==\"}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}]}");
            RegisterShippedEventHandlers();
            UnityEngine.Object.FindObjectOfType<Patcher>().OnStartGame();
            BootWorld.Run(6000, () => PanelRoot.Contains<UIPanel_TutorialDialog>() && PanelRoot.Get<UIPanel_TutorialDialog>().Dialog.activeSelf);
            Assert.Equal("Welcome to the lobby! Let me show you around.", PanelRoot.Get<UIPanel_TutorialDialog>().Label_Dialog.text);

            UICamera.Click(PanelRoot.Get<UIPanel_TutorialDialog>().gameObject);
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_PointerCover>());
            Assert.Equal("Tap here to go on an adventure.", PanelRoot.Get<UIPanel_PointerCover>().Label_Text.text);
            // The server keeps the step's key (index 3) beside the battle tutorial's.
            BootWorld.Run(300, () => ((member_login_v25_user_info)world.Server.State.Answer(typeof(member_login_v25_user_info))).history_flags == "Cg==");

            // The next lobby entry calls the strengthen step; the skip marks every step's keys, so none is called.
            object checker = Activator.CreateInstance(typeof(RootScript).Assembly.GetType("EventCheckerTutorialStep", true));
            Func<string> check = () => (string)checker.GetType().GetMethod("Check").Invoke(checker, new object[] { "AfterLobbyEnter" });
            Assert.Equal("TutorialStrengthen", check());
            typeof(RootScript).Assembly.GetType("UIEventReceiver_SelectCharState", true).GetMethod("exitTutorial").Invoke(null, null);
            Assert.Equal(string.Empty, check());
        }
    }
}
