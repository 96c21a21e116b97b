using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void BootRunsFromRootScriptThroughLoginAndStartButtonIntoLobbyReads()
    {
        DateTime begun = DateTime.Now;
        using (var world = new BootWorld("boottest"))
        {
            // The existing account, and one hero in the first party's leader slot.
            Patcher patcher = world.Login(File.ReadAllText(FindUp("stubs/GameServer/account.json")),
                "{\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}]}");
            Assert.NotNull(GameKernel.GameDatabase.FindRecord("Table_Hero_Info", 1001) as Record_Hero_Info);
            Assert.Equal(1000001L, Player_Info.instance.User_no);
            // The session setup stamps the anti-cheat seed only once the login's session is taken.
            Assert.True(CryptoFacade.XcSeedUpdated >= begun);
            Assert.Null(Player_Info.instance.FindHero(501));

            // Scene data: the button's UIButtonMessage sends OnClick_Btn_Start to UIPanel_Patch,
            // which calls Patcher.OnStartGame.
            UIPanel_Patch panel = MakePatchPanel(patcher);
            UIButtonMessage message = patcher.btn_Start.AddComponent<UIButtonMessage>();
            message.target = panel.gameObject;
            message.functionName = "OnClick_Btn_Start";
            UICamera.Click(patcher.btn_Start);

            // After the hero, friend and guild reads, a first launch goes on to the intro movie.
            BootWorld.Run(3000, () => Application.loadedLevelName == "IntroMovie");
            HeroInfo hero = Player_Info.instance.FindHero(501);
            Assert.NotNull(hero);
            Assert.Same(hero, Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_1)[Player_Info.ePartySlot.eLeader]);
        }
    }

    /// <summary>The patch screen's panel as the scene holds it: its labels, bar and camera, pointing at the Patcher.</summary>
    static UIPanel_Patch MakePatchPanel(Patcher patcher)
    {
        UIPanel_Patch panel = new GameObject("UIPanel_Patch").AddComponent<UIPanel_Patch>();
        panel.patcher = patcher;
        panel.stateLabel = Child<UILabel>(panel, "stateLabel");
        panel.loginStateLabel = Child<UILabel>(panel, "loginStateLabel");
        panel.progressBar = Child<UISlider>(panel, "progressBar");
        panel.progressLabel = Child<UILabel>(panel, "progressLabel");
        panel.fileSizeCountLabel = Child<UILabel>(panel, "fileSizeCountLabel");
        panel.GUICamera = Child<Camera>(panel, "GUICamera");
        return panel;
    }

    static T Child<T>(Component parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    static string FindUp(string relative)
    {
        for (string dir = AppDomain.CurrentDomain.BaseDirectory; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
            if (File.Exists(Path.Combine(dir, relative)))
                return Path.Combine(dir, relative);
        throw new FileNotFoundException(relative);
    }
}
