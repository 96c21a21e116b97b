using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StageBattleTests
{
    [Fact]
    public void StageStartedFromTheLobbySpawnsThePartyAndMonstersAndOnceWonCheersGivesItsRewardAndGoesBackToTheLobby()
    {
        using (var world = new BootWorld("stagetest"))
        {
            // An account past the battle tutorial, with one hero leading its party.
            Patcher patcher = world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
                + "\"max_item_slot\":50,\"history_flags\":\"Ag==\"}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}]}");
            patcher.OnStartGame();
            BootWorld.Run(6000, () => Application.loadedLevelName == "Character_select");

            // The first stage, picked on the world map and started from its info screen.
            Player_Info.instance.CurrentLevelInfo.StageID = 1;
            PanelRoot.Show<UIPanel_StageInfo>().OnStartGame(false);
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            BootWorld.Run(3000, () => SceneState_Level.instance != null && SceneState_Level.instance.isLevelStart);
            BootWorld.Run(300, () => Level.instance.state == Level.eState.InLevel);

            // The party's leader is the player, standing at the level's start; the stage's goblin
            // (its appear table's monster) is its enemy.
            Assert.Equal(Level.eType.Annihilation, Level.instance.type);
            Avatar player = AvatarManager.instance.avatarPlayer;
            Assert.Equal(501L, player.formula.currentStatus.playHeroInfo.char_no);
            Assert.Equal("Level_Forest_01", Level.instance.levelDesignManager.currentLevelDesign.name);
            Avatar enemy = null;
            var avatars = AvatarManager.instance.avatarEnumerator;
            while (avatars.MoveNext())
                if (avatars.Current.Value.Group == Avatar.eGroup.Enemy)
                {
                    Assert.Null(enemy);
                    enemy = avatars.Current.Value;
                }
            Assert.Equal(9001, (int)enemy.formula.currentStatus.playHeroInfo.recordHeroInfo.Index);

            // Frames run the fight: the level stays in play while the enemy lives, and its death
            // clears the design and ends the level as won.
            for (int frame = 0; frame < 30; frame++) EngineLoop.Step();
            Assert.Equal(Level.eState.InLevel, Level.instance.state);
            // The round's reward as the server drew it: gold, the two cards it could have been,
            // and the money the user holds with it.
            world.Server.State.Load("{\"mission_reward\":{\"rewarded_list\":[{\"type\":1,\"value\":100,\"index\":1}],"
                + "\"candidate_list\":[{\"type\":1,\"value\":50,\"index\":2},{\"type\":1,\"value\":200,\"index\":3}]},\"cur_money\":1100}");
            enemy.Kill();
            BootWorld.Run(300, () => Level.instance.state == Level.eState.EndLevel);
            Assert.Equal(Level.eResult.Success, Level.instance.result);
            // The won stage's player cheers.
            BootWorld.Run(300, () => player.stateCurrent.ToString() == "Cheer");

            // The round's end and reward calls give the user the money and show the reward's cards;
            // the card drawn shows the reward.
            BootWorld.Run(3000, () => PanelRoot.Get<UIPanel_Level_Reward>() != null);
            Assert.Equal(1100L, (long)Player_Info.instance.Gold);
            UIPanel_Level_Reward reward = PanelRoot.Get<UIPanel_Level_Reward>();
            UIRewardCardItem card = reward.m_RewardCardList[2];
            BootWorld.Run(3000, () => { UICamera.Click(card.gameObject); return reward.buttons.activeSelf; });
            Assert.Same(Reward_Info.instance.RewardItemList[1], card.RewardItemInfo);

            // Leaving the reward shows the clear result, whose exit goes back to the lobby with the
            // stage cleared.
            UICamera.Click(reward.buttons.transform.Find("Button_Exit").gameObject);
            BootWorld.Run(3000, () => PanelRoot.Get<UIPanel_Level_ClearResult>() != null);
            UIPanel_Level_ClearResult result = PanelRoot.Get<UIPanel_Level_ClearResult>();
            UICamera.Click(result.buttons.transform.Find("Button_Exit").gameObject);
            BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && LobbyStarted());
            Assert.True(StageManager.instance.FinedStageAllGroup(1).isClear);
        }
    }

    [Fact]
    public void FirstLaunchWithoutTheBattleTutorialPlaysTheTutorialStageWithTheScenesPartyAndItsClearGoesBackToTheLobby()
    {
        using (var world = new BootWorld("tutorialtest"))
        {
            // An account that has not played the battle tutorial (no history flags).
            Patcher patcher = world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
                + "\"max_item_slot\":50}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}]}");
            patcher.OnStartGame();

            // After the intro the tutorial's stage loads, played by the scene's party, not the account's.
            BootWorld.Run(6000, () => Application.loadedLevelName == "Level");
            BootWorld.Run(3000, () => Level.instance != null && Level.instance.state == Level.eState.InLevel);
            Assert.Equal(100000, (int)SceneState_Level.instance.stageInfo.Index);
            Assert.IsType<Level_Tutorial>(Level.instance);
            Assert.Equal(1001, (int)AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Index);
            Assert.Equal(0L, AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.char_no);
            Avatar enemy = null;
            var avatars = AvatarManager.instance.avatarEnumerator;
            while (avatars.MoveNext())
                if (avatars.Current.Value.Group == Avatar.eGroup.Enemy)
                    enemy = avatars.Current.Value;

            // Its clear saves the battle tutorial as played, sends the round's end log as cleared and
            // goes back to the lobby.
            TextWriter stdout = Console.Out;
            var output = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                enemy.Kill();
                BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && LobbyStarted());
            }
            finally
            {
                Console.SetOut(stdout);
            }
            // The history the server keeps for the user: BattleTutorial's flag (index 1) alone.
            var kept = (member_login_v25_user_info)world.Server.State.Answer(typeof(member_login_v25_user_info));
            Assert.Equal("Ag==", kept.history_flags);
            Assert.Contains("[soap] raw P_TUTORIAL_ROUND_END_LOG", output.ToString());
            Assert.Contains("TutorialRoundEndLog clear: True", output.ToString());
        }
    }

    [Fact]
    public void GemRedrawTheServerRefusesIsToldAndLeavesTheRewardWhoseExitStillEndsTheLevel()
    {
        using (var world = new BootWorld("stageredraw"))
        {
            // An account past both tutorials with the gems a redraw costs, whose redraw the server
            // refuses (not enough gems on its side).
            Patcher patcher = world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
                + "\"max_item_slot\":50,\"history_flags\":\"Aw==\",\"gem_stone\":10}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}],\"cur_gemstone\":10,"
                + "\"mission_reward\":{\"rewarded_list\":[{\"type\":1,\"value\":100,\"index\":1}],"
                + "\"candidate_list\":[{\"type\":1,\"value\":50,\"index\":2},{\"type\":1,\"value\":200,\"index\":3}]},"
                + "\"P_GAME_ROUND_REWARD_BYGEM\":{\"result\":2}}");
            patcher.OnStartGame();
            BootWorld.Run(6000, () => Application.loadedLevelName == "Character_select");

            // The first stage won: its reward's card drawn.
            Player_Info.instance.CurrentLevelInfo.StageID = 1;
            PanelRoot.Show<UIPanel_StageInfo>().OnStartGame(false);
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            BootWorld.Run(3000, () => Level.instance != null && Level.instance.state == Level.eState.InLevel);
            var avatars = AvatarManager.instance.avatarEnumerator;
            Avatar enemy = null;
            while (avatars.MoveNext())
                if (avatars.Current.Value.Group == Avatar.eGroup.Enemy)
                    enemy = avatars.Current.Value;
            enemy.Kill();
            BootWorld.Run(3000, () => PanelRoot.Get<UIPanel_Level_Reward>() != null);
            UIPanel_Level_Reward reward = PanelRoot.Get<UIPanel_Level_Reward>();
            UIRewardCardItem card = reward.m_RewardCardList[0];
            BootWorld.Run(3000, () => { UICamera.Click(card.gameObject); return reward.buttons.activeSelf; });

            // The redraw's refusal is told; its confirm leaves the drawn reward and the gems.
            Click(reward.buttons.transform.Find("Button_ReDice").gameObject);
            BootWorld.Run(3000, () => PanelRoot.Contains<UIPanel_Message_Confirm>());
            Assert.Equal(LocaleString.Find("Shop.GemShortage"), PanelRoot.Get<UIPanel_Message_Confirm>().Label_messageTxt.text);
            PanelRoot.Get<UIPanel_Message_Confirm>().SendMessage("OnClick_Confirm");
            Assert.Same(card.RewardItemInfo, Reward_Info.instance.RewardItemList[1]);
            Assert.Equal(10u, Player_Info.instance.Gem);

            // The reward's exit still closes it and shows the clear result.
            Click(reward.buttons.transform.Find("Button_Exit").gameObject);
            BootWorld.Run(3000, () => PanelRoot.Get<UIPanel_Level_ClearResult>() != null);
        }
    }

    /// <summary>A tap on a button; the tap lock of an earlier tap is let go first.</summary>
    static void Click(GameObject button)
    {
        UITouchBlocker.Unlock();
        UICamera.Click(button);
    }

    /// <summary>Whether the lobby's scene state (an internal class of the game) has started.</summary>
    static bool LobbyStarted()
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty("isStarted").GetValue(state, null);
    }
}
