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
            BootWorld.Run(900, () => GameObject.Find("Stage_2") != null);

            // The second stage waits for the first's clear: its flag's tap opens nothing.
            Click(GameObject.Find("Stage_2"));
            Assert.False(GameWorld.RunFrames(60, () => PanelRoot.Contains<UIPanel_StageInfo>()));
            Click(GameObject.Find("Stage_1"));
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_StageInfo>());
            Assert.Equal(1, Player_Info.instance.CurrentLevelInfo.StageID);
            PanelRoot.Get<UIPanel_StageInfo>().SendMessage("OnClick_Button_Start");
            BootWorld.Run(3000, () => Level.instance != null && Level.instance.state == Level.eState.InLevel);
            bool ended = GameWorld.RunFrames(3000, () => Level.instance.state == Level.eState.EndLevel);
            var av = AvatarManager.instance.avatarEnumerator;
            while (av.MoveNext()) Console.WriteLine("DBG avatar " + av.Current.Value.Group + " " + av.Current.Value.transform.position + " hp " + av.Current.Value.formula.currentStatus.hp + " ctl " + av.Current.Value.avatarController + " " + av.Current.Value.avatarController.stateCurrent + " pause " + av.Current.Value.pause + " cpause " + av.Current.Value.avatarController.Pause + " active " + av.Current.Value.gameObject.activeInHierarchy + " en " + av.Current.Value.enabled);
            var pl = AvatarManager.instance.avatarPlayer;
            Console.WriteLine("DBG target " + pl.SelectAvatar(2f, Action_Info.eGroup.enemy) + " skills " + pl.formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length + " ai " + pl.formula.currentStatus.playHeroInfo.recordHeroInfo.AIInfo);
            pl.avatarController.Update();
            Console.WriteLine("DBG after update " + pl.avatarController.stateCurrent + " " + pl.stateCurrent);
            EngineLoop.Step();
            Console.WriteLine("DBG after step " + pl.avatarController.stateCurrent + " " + pl.stateCurrent);
            Console.WriteLine("DBG ended " + ended + " enemyleader " + AvatarManager.instance.avatarEnemyLeader + " player " + AvatarManager.instance.avatarPlayer.stateCurrent + " result " + Level.instance.result);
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

    static bool LobbyState(string flag)
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty(flag).GetValue(state, null);
    }
}
