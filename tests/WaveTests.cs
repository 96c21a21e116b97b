/*
 * Boots the game with the world account plus the wave account and opens the wave mode from the
 * challenge popup. It checks that the wave party holds only the main party's leader, then plays
 * the normal wave stage through its waves to the clear and exits back to the lobby. The file
 * lookup, tap, click and lobby-flag helpers match those of the other boot tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class WaveTests
{
    [Fact]
    public void WaveStageListsStartsTheChosenStageWithTheWavePartyFoughtThroughItsWavesToItsClearAndBack()
    {
        using (var world = new BootWorld("wave"))
        {
            world.Login(File.ReadAllText(FindUp("stubs/GameServer/accounts/levels-world.json")), File.ReadAllText(FindUp("stubs/GameServer/accounts/wave.json"))).OnStartGame();
            BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnClick_Button_Challenge");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_CompetitionMode_Popup>());
            Tap(PanelRoot.Get<UIPanel_CompetitionMode_Popup>().gameObject, "OnClick_Button_Enter_Wave");
            // Both the panel's stage data and the drawn stage items must count four before a stage
            // is chosen.
            BootWorld.Run(3000, () => PanelRoot.Contains<UIPanel_WaveRanking>() && PanelRoot.Get<UIPanel_WaveRanking>().WaveStageList.Count == 4 && UnityEngine.Object.FindObjectsOfType<UIItem_WaveStage>().Length == 4);
            // The wave party is the main party's leader alone, set for the mode as it opened.
            HeroInfo leader = Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_InfiniteWave, Player_Info.ePartySlot.eLeader);
            // An empty first party slot shows the wave party holds only the leader.
            Assert.Null(Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_InfiniteWave, Player_Info.ePartySlot.eParty_1));

            // The normal stage's join, with no supporters asked first, and the start open its
            // round and play its waves with the wave party to the level's clear.
            UIItem_WaveStage normal = Array.Find(UnityEngine.Object.FindObjectsOfType<UIItem_WaveStage>(), item => item.WaveStageInfo.MapIndex == 10000);
            Tap(normal.gameObject, "OnClick_Join");
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            Tap(PanelRoot.Get<UIPanel_BuffShopNFriends>().gameObject, "OnClick_Button_Start");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            // The round number 7001 is expected to come from the server's answer to the start.
            Assert.Equal(7001L, WaveManager.instance.Wave_game_no);
            // Only the first start slot is filled, and it holds the leader's hero index.
            Assert.Equal((int)leader.index, (int)StartLevel_Info.partyList[0].recordHeroInfo.Index);
            Assert.Null(StartLevel_Info.partyList[1]);
            BootWorld.Run(9000, () => PanelRoot.Get<UIPanel_Level_WaveClear>() != null);
            Level_InfiniteWave level = (Level_InfiniteWave)Level.instance;
            Assert.Equal(Level.eResult.Success, level.result);
            // The level is expected to end with success after two cleared waves.
            Assert.Equal(2, (int)level.clearWave);

            // The clear's exit, shown once its result is up, goes back to the lobby's wave screen.
            GameObject exit = PanelRoot.Get<UIPanel_Level_WaveClear>().Panel_Buttons.transform.Find("Button_Exit").gameObject;
            // The exit is clicked only once it is active, which happens when the clear's result is
            // up.
            BootWorld.Run(3000, () => exit.activeInHierarchy);
            Click(exit);
            BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && LobbyState("isStarted"));
        }
    }

    static string FindUp(string relative)
    {
        for (string dir = AppDomain.CurrentDomain.BaseDirectory; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
            if (File.Exists(Path.Combine(dir, relative)))
                return Path.Combine(dir, relative);
        throw new FileNotFoundException(relative);
    }

    static void Click(GameObject button)
    {
        UITouchBlocker.Unlock();
        UICamera.Click(button);
    }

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
}
