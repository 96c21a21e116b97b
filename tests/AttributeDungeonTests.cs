using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AttributeDungeonTests
{
    [Fact]
    public void IceStageRefusesAFireEnterOnceAndTheFireStageIsFoughtToItsRewardAndClearResultBackToTheDungeon()
    {
        using (var world = new BootWorld("attribute"))
        {
            // The account of levels-world.json with attribute.json's party of two fire heroes.
            world.Login(File.ReadAllText(FindUp("stubs/GameServer/accounts/levels-world.json")),
                File.ReadAllText(FindUp("stubs/GameServer/accounts/attribute.json"))).OnStartGame();
            BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnClick_Button_Challenge");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_CompetitionMode_Popup>());
            Tap(PanelRoot.Get<UIPanel_CompetitionMode_Popup>().gameObject, "OnClick_Button_Enter_Attribute");
            BootWorld.Run(3000, () => UnityEngine.Object.FindObjectsOfType<UIItem_AttributeDungeon>().Length == 2);
            UIItem_AttributeDungeon[] stages = UnityEngine.Object.FindObjectsOfType<UIItem_AttributeDungeon>();
            UIItem_AttributeDungeon fire = Array.Find(stages, s => (int)s.StageInfo.Index == 11501);
            UIItem_AttributeDungeon ice = Array.Find(stages, s => (int)s.StageInfo.Index == 11502);

            // The ice stage refuses the fire party with one message, and nothing starts.
            Tap(ice.gameObject, "OnClick_Enter");
            Assert.Single(UnityEngine.Object.FindObjectsOfType<UIPanel_Message_Confirm>(), m => m.gameObject.activeInHierarchy);
            Assert.False(PanelRoot.Contains<UIPanel_Message_YesNo>() || PanelRoot.Contains<UIPanel_BuffShopNFriends>());
            Tap(PanelRoot.Get<UIPanel_Message_Confirm>().gameObject, "OnClick_Confirm");

            // The fire stage (no supporters: asked first) opens the start screen, whose start (the
            // auto battle part's) plays it with the party to its reward.
            Tap(fire.gameObject, "OnClick_Enter");
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            Tap(PanelRoot.Get<UIPanel_BuffShopNFriends>().gameObject, "OnClick_Button_Start");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            Assert.Equal(11501, (int)StartLevel_Info.recordStageInfo.Index);
            BootWorld.Run(6000, () => GameObject.Find("Panel_TowerReward") != null);
            Assert.Equal(Level.eType.AttributeDungeon, Level.instance.type);
            Assert.Equal(Level.eResult.Success, Level.instance.result);

            // Its OK shows the clear result, whose exit goes back to the lobby's attribute dungeon.
            Tap(GameObject.Find("Panel_TowerReward"), "OnClick_OK");
            BootWorld.Run(3000, () => PanelRoot.Get<UIPanel_Level_ClearResult>() != null);
            Tap(PanelRoot.Get<UIPanel_Level_ClearResult>().buttons, "OnClick_Button_Exit");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && LobbyState("isStarted")
                && PanelRoot.Contains<UIPanel_AttributeDungeonList>());
        }
    }

    [Fact]
    public void ARoundEndTheServerRefusesAfterTheFireStageIsClearedLeavesTheUsersEssencesAsTheyWere()
    {
        using (var world = new BootWorld("attribute-refused"))
        {
            // The fire party's account holding 250 fire essences, whose round end the server refuses.
            world.Login(File.ReadAllText(FindUp("stubs/GameServer/accounts/levels-world.json"))
                    .Replace("\"gem_stone\": 100", "\"gem_stone\": 100, \"elem_fire_point\": 250"),
                File.ReadAllText(FindUp("stubs/GameServer/accounts/attribute.json")),
                "{\"P_GAME_ATTRIBUTE_ROUND_END\": {\"result\": 1}}").OnStartGame();
            BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
            Assert.Equal(250, (int)Player_Info.instance.FireEssence);
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnClick_Button_Challenge");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_CompetitionMode_Popup>());
            Tap(PanelRoot.Get<UIPanel_CompetitionMode_Popup>().gameObject, "OnClick_Button_Enter_Attribute");
            BootWorld.Run(3000, () => UnityEngine.Object.FindObjectsOfType<UIItem_AttributeDungeon>().Length == 2);
            UIItem_AttributeDungeon fire = Array.Find(UnityEngine.Object.FindObjectsOfType<UIItem_AttributeDungeon>(),
                s => (int)s.StageInfo.Index == 11501);
            Tap(fire.gameObject, "OnClick_Enter");
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            Tap(PanelRoot.Get<UIPanel_BuffShopNFriends>().gameObject, "OnClick_Button_Start");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");

            // The cleared stage's round end is refused with the server's message; once it is confirmed
            // the stage goes on to its reward, the essences untouched by the refused answer.
            BootWorld.Run(6000, () => PanelRoot.Contains<UIPanel_Message_Confirm>()
                && PanelRoot.Get<UIPanel_Message_Confirm>().gameObject.activeInHierarchy);
            Tap(PanelRoot.Get<UIPanel_Message_Confirm>().gameObject, "OnClick_Confirm");
            BootWorld.Run(6000, () => GameObject.Find("Panel_TowerReward") != null);
            Assert.Equal(250, (int)Player_Info.instance.FireEssence);
        }
    }

    /// <summary>A tap on the screen's shown button sending the handler, as the Player taps it.</summary>
    static void Tap(GameObject screen, string handler)
    {
        UITouchBlocker.Unlock();
        UICamera.Click(Array.Find(screen.GetComponentsInChildren<UIButtonMessage>(), b => b.functionName == handler).gameObject);
        for (int frame = 0; frame < 10; frame++) EngineLoop.Step();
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
}
