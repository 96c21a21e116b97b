/*
 * Drives the game end to end in a booted world to check a guild castle's under dungeon. Each test
 * logs in with stub account files, walks the lobby's guild and siege screens by sending UI
 * messages, and joins the dungeon. It then steps the world with BootWorld.Run against conditions
 * on scene, panel and manager state. The first test plays to the reward and back to the castle
 * map. The second kills the player with auto play on and counts the dungeon-end requests written
 * to the console.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class UnderDungeonTests
{
    [Fact]
    public void GuildsCastleOpensItsUnderDungeonWhoseJoinFightsItToTheRewardAndBackToTheCastle()
    {
        // The using block disposes the world when the test ends, including after a failed assert.
        using (var world = new BootWorld("underdungeon"))
        {
            // The user's guild holds castle 1 between sieges (stubs/GameServer/accounts/underdungeon.json).
            world.Login(Account("guild.json"), Account("underdungeon.json")).OnStartGame();
            // LobbyState reads this flag by reflection from the live lobby state object.
            BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
            // The message name must match the receiver's method exactly as spelled, because Tap
            // sends it with RequireReceiver.
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Guild");
            BootWorld.Run(900, () => PanelRoot.Contains<UIPanel_Guild_Info>() && UIGuild_MyGuild_Renewal.current != null && UIGuild_MyGuild_Renewal.current.gameObject.activeInHierarchy);
            // The day's attendance in the guild is told first.
            BootWorld.Run(900, () => PanelRoot.Contains<UIPanel_Message_Confirm>() && GuildManager.instance.MyGuildInfo.attend_date == DateTime.Now.Date);
            Tap(PanelRoot.Get<UIPanel_Message_Confirm>().gameObject, "OnClick_Confirm");
            BootWorld.Run(300, () => !PanelRoot.Contains<UIPanel_Message_Confirm>());
            Tap(UIGuild_MyGuild_Renewal.current.gameObject, "OnBtnClick_Siege");
            // The castle object is looked up only after the select-castle panel has stopped
            // loading.
            BootWorld.Run(3000, () => GameObject.Find("Castle_1") != null && !PanelRoot.Get<UIPanel_Guild_SelectCastle>().IsLoading);

            // The held castle's tap (not taken while the map still fades in) opens its siege screen,
            // listing the under dungeon alone.
            GameObject castle = GameObject.Find("Castle_1");
            BootWorld.Run(3000, () =>
            {
                // The click is retried on each step until the siege panel is open, so a tap lost
                // during the fade-in is repeated; once the panel shows, no more clicks are sent.
                if (!PanelRoot.Contains<UIPanel_Guild_SiegeBattle>()) Click(castle);
                return UnityEngine.Object.FindObjectOfType<UIItem_SiegeBattle_Stage>() != null;
            });
            UIItem_SiegeBattle_Stage stage = UnityEngine.Object.FindObjectOfType<UIItem_SiegeBattle_Stage>();
            // Exactly one stage item must exist, and it must carry map index 50004.
            Assert.Single(UnityEngine.Object.FindObjectsOfType<UIItem_SiegeBattle_Stage>());
            Assert.Equal(50004, stage.GetMapIndex());

            // Its join, once confirmed, plays the under dungeon with the party to its reward, the
            // guild's points those its end answers; the reward's exit goes back to the lobby on the
            // castle's map and its dungeon, still open.
            Tap(stage.gameObject, "OnClick_Join");
            Tap(PanelRoot.Get<UIPanel_Message_SiegeBattle>().gameObject, "OnClick_Yes");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            BootWorld.Run(6000, () => PanelRoot.Get<UIPanel_Level_Reward>() != null);
            Assert.IsType<Level_UnderDungeon>(Level.instance);
            Assert.Equal(Level.eResult.Success, Level.instance.result);
            // The guild point total is checked after the dungeon's end has been answered.
            Assert.Equal(1250UL, GuildManager.instance.MyGuildInfo.guild_Point);
            UIPanel_Level_Reward reward = PanelRoot.Get<UIPanel_Level_Reward>();
            // The first reward card is clicked on each step until the exit buttons become active.
            BootWorld.Run(3000, () => { Click(reward.m_RewardCardList[0].gameObject); return reward.buttons.activeSelf; });
            Click(reward.buttons.transform.Find("Button_Exit").gameObject);
            BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && PanelRoot.Contains<UIPanel_Guild_SelectCastle>()
                && UnityEngine.Object.FindObjectOfType<UIItem_SiegeBattle_Stage>() != null);
        }
    }

    [Fact]
    public void AFallInTheUnderDungeonWithAutoPlayOnIsReportedLostOnceAndGoesBackToTheLobby()
    {
        using (var world = new BootWorld("underdungeonfall"))
        {
            // The castle's under dungeon joined as above.
            world.Login(Account("guild.json"), Account("underdungeon.json")).OnStartGame();
            BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_Guild");
            BootWorld.Run(900, () => PanelRoot.Contains<UIPanel_Guild_Info>() && UIGuild_MyGuild_Renewal.current != null && UIGuild_MyGuild_Renewal.current.gameObject.activeInHierarchy);
            BootWorld.Run(900, () => PanelRoot.Contains<UIPanel_Message_Confirm>() && GuildManager.instance.MyGuildInfo.attend_date == DateTime.Now.Date);
            Tap(PanelRoot.Get<UIPanel_Message_Confirm>().gameObject, "OnClick_Confirm");
            BootWorld.Run(300, () => !PanelRoot.Contains<UIPanel_Message_Confirm>());
            Tap(UIGuild_MyGuild_Renewal.current.gameObject, "OnBtnClick_Siege");
            BootWorld.Run(3000, () => GameObject.Find("Castle_1") != null && !PanelRoot.Get<UIPanel_Guild_SelectCastle>().IsLoading);
            GameObject castle = GameObject.Find("Castle_1");
            BootWorld.Run(3000, () =>
            {
                if (!PanelRoot.Contains<UIPanel_Guild_SiegeBattle>()) Click(castle);
                return UnityEngine.Object.FindObjectOfType<UIItem_SiegeBattle_Stage>() != null;
            });
            Tap(UnityEngine.Object.FindObjectOfType<UIItem_SiegeBattle_Stage>().gameObject, "OnClick_Join");
            Tap(PanelRoot.Get<UIPanel_Message_SiegeBattle>().gameObject, "OnClick_Yes");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            // The fall must happen during play, so the test waits for the InLevel state.
            BootWorld.Run(3000, () => Level.instance != null && Level.instance.state == Level.eState.InLevel);

            // With auto play on, the party's fall asks no revival: the fail screen shows, the
            // dungeon's end goes out once as lost and the game goes back to the lobby.
            TextWriter stdout = Console.Out;
            // Console output goes into a synchronized writer so log lines from any thread are
            // captured; the original writer is restored in the finally block.
            var output = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(output));
            // This is a global option, so the finally block resets it to keep other tests
            // unaffected.
            GameOption.enableAutoGame = true;
            try
            {
                AvatarManager.instance.avatarPlayer.Kill();
                BootWorld.Run(3000, () => PanelRoot.Contains<UIPanel_Level_Fail>());
                BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && LobbyState("isStarted"));
                // Sixty extra engine steps after returning to the lobby give any repeated end
                // request time to be logged before counting.
                for (int frame = 0; frame < 60; frame++) EngineLoop.Step();
            }
            finally
            {
                GameOption.enableAutoGame = false;
                Console.SetOut(stdout);
            }
            // One match only: a second raw dungeon-end log line fails the test.
            Assert.Single(Regex.Matches(output.ToString(), @"\[soap\] raw P_CASTLE_DUNGEON_END"));
            Assert.DoesNotContain("Exception", output.ToString());
        }
    }

    /// <summary>
    /// Starts at the base directory and climbs through each parent until the stub path exists, then
    /// returns that file's text. The loop ends when GetDirectoryName yields null or empty at the
    /// root, and a FileNotFoundException carrying the name is thrown.
    /// </summary>
    static string Account(string name)
    {
        for (string dir = AppDomain.CurrentDomain.BaseDirectory; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
            if (File.Exists(Path.Combine(dir, "stubs/GameServer/accounts/" + name)))
                return File.ReadAllText(Path.Combine(dir, "stubs/GameServer/accounts/" + name));
        throw new FileNotFoundException(name);
    }

    /// <summary>
    /// Goes through UICamera, unlike Tap, and unlocks the touch blocker first so the click is not
    /// held back.
    /// </summary>
    static void Click(GameObject button)
    {
        UITouchBlocker.Unlock();
        UICamera.Click(button);
    }

    /// <summary>
    /// Bypasses the camera by sending the named message straight to the receiver after unlocking
    /// touch.
    /// </summary>
    static void Tap(GameObject receiver, string message)
    {
        UITouchBlocker.Unlock();
        receiver.SendMessage(message, SendMessageOptions.RequireReceiver);
    }

    /// <summary>
    /// Finds the SceneState_SelectChar type by name in RootScript's assembly, then its live
    /// instance, and returns the named bool property; it is false while no instance exists.
    /// </summary>
    static bool LobbyState(string flag)
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty(flag).GetValue(state, null);
    }
}
