using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EventDungeonTests
{
    // stubs/GameServer/accounts/levels-world.json (user level 30, two heroes in its party, full
    // stamina) with eventdungeon.json: the weapon dungeon kept open, its two stages of group 116.
    static readonly string[] Account = { Read("levels-world.json"), Read("eventdungeon.json") };

    [Fact]
    public void KeptWeaponDungeonListsItsTwoStagesWhoseStartFightsTheFirstToItsRewardAndBack()
    {
        using (var world = new BootWorld("eventdungeon"))
        {
            world.Login(Account).OnStartGame();
            BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
            Tap("OnClick_Button_Challenge");
            Tap("OnClick_Button_Enter_Event");
            // The weapon card takes taps once it has shown; it opens the dungeon's stages.
            BootWorld.Run(600, () =>
            {
                GameObject card = Sender("OnClick_Button_WeaponDungeon");
                if (card != null) Tap(card);
                return PanelRoot.Contains<UIPanel_EventDungeonList>();
            });
            BootWorld.Run(600, () => Stages().Count == 2);
            Assert.Equal(new[] { 11601, 11602 }, Stages().Select(s => (int)s.StageInfo.Index).OrderBy(i => i));

            // With no supporters the enter asks first; the start panel's start plays the stage.
            Tap(Stages().First(s => (int)s.StageInfo.Index == 11601).transform.Find("OnClick_Enter").gameObject);
            Tap("OnClick_Yes");
            Tap("OnClick_Button_Start");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            BootWorld.Run(6000, () => PanelRoot.Get<UIPanel_Level_Reward>() != null);
            Assert.Equal(Level.eType.EventMission, Level.instance.type);
            Assert.Equal(Level.eResult.Success, Level.instance.result);
            UIPanel_Level_Reward reward = PanelRoot.Get<UIPanel_Level_Reward>();
            BootWorld.Run(3000, () => { Tap(reward.m_RewardCardList[0].gameObject); return reward.Button_OK.activeSelf; });
            Tap(reward.Button_OK);
            BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && LobbyState("isStarted"));
        }
    }

    static string Read(string name)
    {
        for (string dir = AppDomain.CurrentDomain.BaseDirectory; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
            if (File.Exists(Path.Combine(dir, "stubs/GameServer/accounts/" + name)))
                return File.ReadAllText(Path.Combine(dir, "stubs/GameServer/accounts/" + name));
        throw new FileNotFoundException(name);
    }

    static List<UIItem_EventDungeon> Stages()
    {
        return UnityEngine.Object.FindObjectsOfType<UIItem_EventDungeon>().Where(s => s.StageInfo != null).ToList();
    }

    /// <summary>A tap on the first shown button sending the handler, as the Player taps it.</summary>
    static void Tap(string handler)
    {
        GameObject button = Sender(handler);
        Assert.True(button != null, "no shown button sends " + handler);
        Tap(button);
    }

    static GameObject Sender(string handler)
    {
        return UnityEngine.Object.FindObjectsOfType<UIButtonMessage>()
            .Where(m => m.functionName == handler && m.gameObject.activeInHierarchy).Select(m => m.gameObject).FirstOrDefault();
    }

    static void Tap(GameObject button)
    {
        // The game's lock against repeated taps holds for real time, which the test's frames outrun.
        UITouchBlocker.Unlock();
        UICamera.Click(button);
        for (int frame = 0; frame < 30; frame++) EngineLoop.Step();
    }

    static bool LobbyState(string flag)
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty(flag).GetValue(state, null);
    }
}
