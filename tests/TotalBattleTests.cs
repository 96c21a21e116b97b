using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TotalBattleTests
{
    [Fact]
    public void TotalBattlesFirstStageIsStartedWithTheAutoPartyFoughtToItsClearWhoseExitGoesBackToItsScreen()
    {
        using (var world = new BootWorld("totalbattle"))
        {
            // accounts/levels-world.json's account, with the season a week from its end.
            world.Login(Account("levels-world.json"), Account("totalbattle.json")).OnStartGame();
            BootWorld.Run(6000, () => LobbyNoticesEnded());
            Tap("OnClick_Button_Challenge");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_CompetitionMode_Popup>());
            Tap("OnClick_Button_Enter_TotalBattle");
            BootWorld.Run(3000, () => Shown("m_StageList_0") != null);
            Assert.False(PanelRoot.Contains<UIPanel_Message_Confirm>());

            // The first stage's node opens its detail, whose ready opens the team setting; the auto
            // party (the two heroes) starts the stage's level, won by the party.
            Tap(Shown("m_StageList_0"));
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_TotalBattleStageDetail>());
            Tap("OnClick_BattleReady");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_TotalBattleTeamSetting>());
            BootWorld.Run(300, () => UnityEngine.Object.FindObjectsOfType<UIItem_TotalBattleHeroSelect>().Count(item => item.heroInfo != null) == 2);
            Tap("OnClick_AutoTeamSetting");
            Assert.Equal(2, TotalBattleManager.instance.CurrentParty.Count);
            Tap("OnClick_StartBattle");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            BootWorld.Run(6000, () => Shown("Button_Exit") != null);
            Assert.Equal(Level.eType.TotalBattle, Level.instance.type);
            Assert.Equal(Level.eResult.Success, Level.instance.result);

            // The clear scores the stage; its exit goes back to the lobby's total battle screen.
            Assert.True(TotalBattleManager.instance.GetMyStageRankPoint(1) > 0);
            Tap(Shown("Button_Exit"));
            BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && PanelRoot.Contains<UIPanel_TotalBattle>());
        }
    }

    static string Account(string file)
    {
        for (string dir = AppDomain.CurrentDomain.BaseDirectory; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
            if (File.Exists(Path.Combine(dir, "stubs/GameServer/accounts/" + file)))
                return File.ReadAllText(Path.Combine(dir, "stubs/GameServer/accounts/" + file));
        throw new FileNotFoundException(file);
    }

    /// <summary>A tap on the first shown button sending the handler, as the Player taps it.</summary>
    static void Tap(string handler)
    {
        foreach (UIButtonMessage message in UnityEngine.Object.FindObjectsOfType<UIButtonMessage>())
        {
            if (message.functionName == handler && message.gameObject.activeInHierarchy)
            {
                Tap(message.gameObject);
                return;
            }
        }
        Assert.Fail("no shown button sends " + handler);
    }

    static void Tap(GameObject button)
    {
        // The game's lock against repeated taps holds for real time, which the test's frames outrun.
        UITouchBlocker.Unlock();
        UICamera.Click(button);
        for (int frame = 0; frame < 10; frame++) EngineLoop.Step();
    }

    static GameObject Shown(string name)
    {
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
            if (go.name == name && go.activeInHierarchy) return go;
        return null;
    }

    static bool LobbyNoticesEnded()
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty("isAfterNoticeEnded").GetValue(state, null);
    }
}
