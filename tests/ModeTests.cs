using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ModeTests
{
    // The account of stubs/GameServer/accounts/levels-world.json: past the tutorials, user level 30,
    // two heroes in its party, full stamina and the modes' tickets.
    static readonly string Account = File.ReadAllText(FindUp("stubs/GameServer/accounts/levels-world.json"));

    [Fact]
    public void WorldMapFlagOfALockedStageIsRefusedAndTheFirstStagesFlagOpensItsInfoWhoseStartFightsItToTheRewardAndBack()
    {
        using (var world = new BootWorld("modeworld"))
        {
            EnterLobby(world, Account);
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Start");
            BootWorld.Run(3000, () => GameObject.Find("Stage_2") != null);

            // The second stage waits for the first's clear: its flag's tap opens nothing.
            Click(GameObject.Find("Stage_2"));
            Assert.False(GameWorld.RunFrames(60, () => PanelRoot.Contains<UIPanel_StageInfo>()));
            Click(GameObject.Find("Stage_1"));
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_StageInfo>());
            Assert.Equal(1, Player_Info.instance.CurrentLevelInfo.StageID);
            // Its start takes the stamina and plays the stage with the party: the party's leader
            // fights the stage's goblin by itself to the level's win, whose reward shows; the
            // reward's exit and the clear result's go back to the lobby with the stage cleared.
            Tap(PanelRoot.Get<UIPanel_StageInfo>().gameObject, "OnClick_Button_Start");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            BootWorld.Run(6000, () => PanelRoot.Get<UIPanel_Level_Reward>() != null);
            Assert.Equal(Level.eResult.Success, Level.instance.result);
            UIPanel_Level_Reward reward = PanelRoot.Get<UIPanel_Level_Reward>();
            BootWorld.Run(3000, () => { Click(reward.m_RewardCardList[0].gameObject); return reward.buttons.activeSelf; });
            Click(reward.buttons.transform.Find("Button_Exit").gameObject);
            BootWorld.Run(3000, () => PanelRoot.Get<UIPanel_Level_ClearResult>() != null);
            Click(PanelRoot.Get<UIPanel_Level_ClearResult>().buttons.transform.Find("Button_Exit").gameObject);
            BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && LobbyState("isStarted"));
            Assert.True(StageManager.instance.FinedStageAllGroup(1).isClear);
        }
    }

    [Fact]
    public void SecondStagesGoblinChiefFightsThePartyDownAndTheLostLevelEndsByItsFailScreenBackToTheLobby()
    {
        using (var world = new BootWorld("modelost"))
        {
            // levels-lost.json: the first stage cleared, so the second opens.
            world.Login(Account, File.ReadAllText(FindUp("stubs/GameServer/accounts/levels-lost.json"))).OnStartGame();
            BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Start");
            BootWorld.Run(3000, () => GameObject.Find("Stage_2") != null);
            BootWorld.Run(300, () => { Click(GameObject.Find("Stage_2")); return GameWorld.RunFrames(10, () => PanelRoot.Contains<UIPanel_StageInfo>()); });

            // Its goblin chief (9002), too strong for the party, fights the leader down by itself
            // and the level is lost. The revive's cancel sends the round's end as lost (the first
            // fall's quest notice on the way), shows the fail screen and goes back to the lobby,
            // the stage not cleared.
            Tap(PanelRoot.Get<UIPanel_StageInfo>().gameObject, "OnClick_Button_Start");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            BootWorld.Run(6000, () => PanelRoot.Contains<UIPanel_Level_Resurrection>());
            Assert.Equal(Level.eResult.Fail, Level.instance.result);
            Assert.True(AvatarManager.instance.avatarPlayer.formula.isDead);
            Tap(PanelRoot.Get<UIPanel_Level_Resurrection>().gameObject, "OnClick_Button_Cancel");
            BootWorld.Run(3000, () =>
            {
                if (PanelRoot.Contains<UIPanel_Message_QuestAlarm>()) Tap(PanelRoot.Get<UIPanel_Message_QuestAlarm>().gameObject, "OnClick_OK");
                return PanelRoot.Contains<UIPanel_Level_Fail>();
            });
            BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && LobbyState("isStarted"));
            Assert.False(StageManager.instance.FinedStageAllGroup(2).isClear);
        }
    }

    [Fact]
    public void DailyMissionListsItsStageWithItsHeroWhoseEnterStartsTheMissionFoughtToItsRewardAndBack()
    {
        using (var world = new BootWorld("modedaily"))
        {
            EnterLobby(world, Account);
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnClick_Button_Challenge");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_CompetitionMode_Popup>());
            Tap(PanelRoot.Get<UIPanel_CompetitionMode_Popup>().gameObject, "OnClick_Button_Enter_PikunMountain");
            BootWorld.Run(3000, () => UnityEngine.Object.FindObjectOfType<UIItem_PikunMountain>() != null);
            UIItem_PikunMountain stage = UnityEngine.Object.FindObjectOfType<UIItem_PikunMountain>();
            Assert.Equal(9001, (int)stage.heroIcon.heroInfo.index);

            // With no supporters the enter asks first; its start plays the daily mission to its
            // reward, whose OK goes back to the lobby.
            Tap(stage.gameObject, "OnClick_Enter");
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            Tap(PanelRoot.Get<UIPanel_BuffShopNFriends>().gameObject, "OnClick_Button_Start");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            BootWorld.Run(6000, () => PanelRoot.Get<UIPanel_Level_Reward>() != null);
            Assert.Equal(Level.eType.DailyMission, Level.instance.type);
            UIPanel_Level_Reward reward = PanelRoot.Get<UIPanel_Level_Reward>();
            BootWorld.Run(3000, () => { Click(reward.m_RewardCardList[0].gameObject); return reward.Button_OK.activeSelf; });
            Click(reward.Button_OK);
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

    static void EnterLobby(BootWorld world, string account)
    {
        world.Login(account).OnStartGame();
        BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
    }

    static void Tap(GameObject receiver, string message)
    {
        UITouchBlocker.Unlock();
        receiver.SendMessage(message, SendMessageOptions.RequireReceiver);
    }

    static GameObject LobbyStateObject()
    {
        return ((Component)UnityEngine.Object.FindObjectOfType(typeof(RootScript).Assembly.GetType("SceneState_SelectChar"))).gameObject;
    }

    static bool LobbyState(string flag)
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty(flag).GetValue(state, null);
    }
}
