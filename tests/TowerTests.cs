using System;
using System.IO;
using UnityEngine;
using Xunit;

public class TowerTests
{
    [Fact]
    public void TowersFirstFloorChosenAndStartedIsFoughtToItsRewardWhoseOkGoesBackToTheFloorsWithTheNextFloorOn()
    {
        using (var world = new BootWorld("tower"))
        {
            // The account of levels-world.json (two heroes, the tower's tickets), tower.json's ticket
            // answer after it.
            world.Login(File.ReadAllText(FindUp("stubs/GameServer/accounts/levels-world.json")),
                File.ReadAllText(FindUp("stubs/GameServer/accounts/tower.json"))).OnStartGame();
            BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnClick_Button_Challenge");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_CompetitionMode_Popup>());
            Tap(PanelRoot.Get<UIPanel_CompetitionMode_Popup>().gameObject, "OnClick_Button_Enter_Tower");
            BootWorld.Run(3000, () => GameObject.Find("TowerFloor_002") != null && (bool)Member("Panel_TowerFloors", "CanClickFloor"));

            // The first floor's tap chooses it; the menu's start (no supporters: asked first) opens
            // the start screen, whose start plays the floor with the tower's party.
            Tap(GameObject.Find("TowerFloor_001"), "OnButtonClick");
            Tap(GameObject.Find("Panel_TowerMenu"), "OnClick_TowerStart");
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            Tap(PanelRoot.Get<UIPanel_BuffShopNFriends>().gameObject, "OnClick_Button_Start");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            BootWorld.Run(6000, () => GameObject.Find("Panel_TowerReward") != null);
            Assert.Equal(Level.eType.Tower, Level.instance.type);
            Assert.Equal(Level.eResult.Success, Level.instance.result);
            Assert.Equal(100, Assert.Single(Reward_Info.instance.RewardItemList).Value.value);

            // Its OK goes back to the lobby's tower: the floor cleared, the next one shown, a ticket
            // spent; the tower's exit goes back to the modes.
            Tap(GameObject.Find("Panel_TowerReward"), "OnClick_OK");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && GameObject.Find("Panel_TowerInfo") != null
                && Member("Panel_TowerInfo", "Record") != null);
            Assert.True(StageManager.instance.FindStage(20001).isClear);
            Assert.Equal(20002, (int)((Record_TowerReward_Info)Member("Panel_TowerInfo", "Record")).Index);
            Assert.Equal(4, Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Tower).Current);
            Tap(GameObject.Find("Panel_TowerMenu"), "OnClick_TowerExit");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_CompetitionMode_Popup>() && GameObject.Find("Panel_TowerMenu") == null);
        }
    }

    [Fact]
    public void TheTowersResetPaidWithTheLastFiftyGemsLeavesTheTopBarShowingNoGems()
    {
        using (var world = new BootWorld("towerreset"))
        {
            // The same user with 50 gems (the reset's price) and the first floor cleared; the
            // server's answer to the reset: no gems left.
            world.Login(File.ReadAllText(FindUp("stubs/GameServer/accounts/levels-world.json")),
                File.ReadAllText(FindUp("stubs/GameServer/accounts/tower.json")),
                "{\"user_info\": [{ \"nick_name\": \"Local\", \"user_level\": 30, \"max_char_slot\": 20, \"max_item_slot\": 50, \"history_flags\": \"TwE=\", \"money\": 10000, \"gem_stone\": 50 }],"
                + " \"mission_clear_info\": [{ \"group_no\": 91, \"last_clear_mission\": 20001 }], \"P_GAME_TOWER_RESET\": { \"cur_gemstone\": 0 }}").OnStartGame();
            BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnClick_Button_Challenge");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_CompetitionMode_Popup>());
            Tap(PanelRoot.Get<UIPanel_CompetitionMode_Popup>().gameObject, "OnClick_Button_Enter_Tower");
            BootWorld.Run(3000, () => GameObject.Find("TowerFloor_002") != null && (bool)Member("Panel_TowerFloors", "CanClickFloor"));

            // The reset, its price accepted: the floors start again and the 50 gems are spent, as
            // the lobby's top bar shows once the tower and the modes are left.
            Tap(GameObject.Find("Panel_TowerInfo"), "OnClick_ResetStage");
            Tap(PanelRoot.Get<UIPanel_Message_YesNo_UseGem>().gameObject, "OnClick_Accept");
            BootWorld.Run(600, () => !StageManager.instance.FindStage(20001).isClear);
            Tap(GameObject.Find("Panel_TowerMenu"), "OnClick_TowerExit");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_CompetitionMode_Popup>());
            Tap(PanelRoot.Get<UIPanel_CompetitionMode_Popup>().gameObject, "OnClick_Button_Close");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_TopMenu>());
            // The bar redraws every half second of game time, so the test waits for its next redraw.
            GameWorld.WaitFor(60, () => PanelRoot.Get<UIPanel_TopMenu>().Label_Jam.text == "0");
            Assert.Equal("0", PanelRoot.Get<UIPanel_TopMenu>().Label_Jam.text);
        }
    }

    /// <summary>A tap on the screen's shown button sending the handler, as the Player taps it.</summary>
    static void Tap(GameObject screen, string handler)
    {
        UITouchBlocker.Unlock();
        UICamera.Click(Array.Find(screen.GetComponentsInChildren<UIButtonMessage>(), b => b.functionName == handler).gameObject);
        for (int frame = 0; frame < 10; frame++) EngineLoop.Step();
    }

    /// <summary>A member of the shown tower screen (its class, UI + the screen's name, is internal to the game).</summary>
    static object Member(string screen, string member)
    {
        Type type = typeof(RootScript).Assembly.GetType("UI" + screen);
        return type.GetProperty(member).GetValue(GameObject.Find(screen).GetComponent(type), null);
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
