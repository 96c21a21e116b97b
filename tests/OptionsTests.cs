using System;
using System.IO;
using System.Linq;
using GameKernel;
using UnityEngine;
using Xunit;

public class OptionsTests
{
    // An account past the battle tutorial (event key 1), with one hero leading its party.
    internal const string Account = "{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
        + "\"max_item_slot\":50,\"history_flags\":\"Ag==\"}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],"
        + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}]";

    [Fact]
    public void ANewPlayerIsWalkedThroughTheLobbyTutorialAndTheBackKeyLeavesIt()
    {
        using (var world = new BootWorld("tutorial"))
        {
            // The account has played the battle tutorial only.
            Patcher patcher = world.Login(Account + "}");
            TableTests.RegisterShippedEventHandlers();
            EnterLobby(patcher);
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_TutorialDialog>() && PanelRoot.Get<UIPanel_TutorialDialog>().Dialog.activeSelf);
            UIPanel_TutorialDialog dialog = PanelRoot.Get<UIPanel_TutorialDialog>();
            Assert.Equal(LocaleString.Find("Tutorial.Lobby.Welcome"), dialog.Label_Dialog.text);
            Click(dialog);
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_PointerCover>());
            Assert.Equal(LocaleString.Find("Tutorial.Lobby.Adventure"), PanelRoot.Get<UIPanel_PointerCover>().Label_Text.text);

            // The back key closes what the lobby opened, then asks whether to leave the tutorial.
            BackKeyUntil(() => PanelRoot.Contains<UIPanel_Message_YesNo>());
            Assert.Equal(LocaleString.Find("Tutorial.Exit.Message"), PanelRoot.Get<UIPanel_Message_YesNo>().Label_messageTxt.text);
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
            BootWorld.Run(300, () => !PanelRoot.Contains<UIPanel_PointerCover>() && !PanelRoot.Contains<UIPanel_Message_YesNo>());
            // Out of the tutorial, the back key asks whether to leave the game.
            BackKeyUntil(() => PanelRoot.Contains<UIPanel_GameExit>());
        }
    }

    [Fact]
    public void TheDaysAttendanceOpensAtTheLobbysEntryWithTheEventsTableAndThenTheMonthsDays()
    {
        using (var world = new BootWorld("attend"))
        {
            // The login paid the second day of the attendance event (key 5) and today's daily
            // reward, the third of the month.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            world.Server.State.Keep("ServerDateTime", DateTime.Now);
            Patcher patcher = world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
                + "\"max_item_slot\":50,\"history_flags\":\"Aw==\",\"attend_count\":2,\"attend_reward_date\":" + DateTime.Now.ToString("yyyyMMdd") + "}],"
                + "\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}],"
                + "\"rewarded\":[{\"reward_type\":\"DD\",\"reward_value\":5,\"reward_value2\":2,\"upt_time\":\"" + today + "\"}],"
                + "\"attend_event\":{\"title\":\"Spring\",\"body\":\"Come every day\",\"attend_infos\":["
                + "{\"attend_no\":1,\"attach_item_string\":\"{\\\"type\\\":1,\\\"amount\\\":100}\"},"
                + "{\"attend_no\":2,\"attach_item_string\":\"{\\\"type\\\":2,\\\"amount\\\":5}\"}]}}");
            patcher.OnStartGame();
            BootWorld.Run(6000, () => PanelRoot.Contains<UIPanel_AttendEventReward>());
            UIPanel_AttendEventReward attend = PanelRoot.Get<UIPanel_AttendEventReward>();
            Frames(5);
            Assert.True(Shows(attend, "Spring") && Shows(attend, "Come every day"));
            UIAttendEventRewardInfo[] days = attend.GetComponentsInChildren<UIAttendEventRewardInfo>();
            Assert.Equal(new[] { 1, 2 }, days.Select(day => day.attendNo));
            Assert.Equal(100, days[0].ItemInfo.amount);

            Tap(attend.gameObject, "OnBtnClick_Close");
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_AttendRewardLoginEvent>());
            UIPanel_AttendRewardLoginEvent month = PanelRoot.Get<UIPanel_AttendRewardLoginEvent>();
            Frames(5);
            Assert.Equal(AttendRewardManager.DAYS_OF_MONTH, month.Grid.GetComponentsInChildren<UIAttendRewardInfo>().Length);
            BootWorld.Run(600, () => month.showFinished);
        }
    }

    [Fact]
    public void AHelpTopicChosenInTheHelpsListOpensItsGuide()
    {
        using (var world = new BootWorld("help"))
        {
            EnterLobby(world.Login(Account.Replace("Ag==", "Aw==") + "}"));
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_TeamSetting");
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_TeamSetting>());
            Tap(PanelRoot.Get<UIPanel_TeamSetting>().gameObject, "OnBtnClick_Help");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_Help>());
            UIPanel_Help help = PanelRoot.Get<UIPanel_Help>();
            UIPanel_HelpItem[] topics = help.GetComponentsInChildren<UIPanel_HelpItem>();
            Assert.Equal(Enum.GetValues(typeof(UIPanel_Help.eHelpType)).Length, topics.Length);

            UIPanel_HelpItem rune = topics.Single(topic => topic.m_HelpType == UIPanel_Help.eHelpType.Rune);
            Click(rune);
            Assert.Equal("s2_btn_default_r", rune.m_Background.spriteName);
            Assert.All(topics.Where(topic => topic != rune), topic => Assert.Equal("s2_btn_default_g", topic.m_Background.spriteName));
        }
    }

    [Fact]
    public void AnOptionSetOffStaysOffAfterTheNextStart()
    {
        string prefs;
        using (var world = new BootWorld("setting"))
        {
            EnterLobby(world.Login(Account.Replace("Ag==", "Aw==") + "}"));
            UIPanel_Setting setting = OpenSetting();
            Assert.True(setting.shadowOnCheckBox.isChecked);
            Assert.False(setting.shadowOffCheckBox.isChecked);
            Click(setting.shadowOffCheckBox);
            Assert.False(setting.shadowOnCheckBox.isChecked);
            // The program ends, saving what it keeps.
            Application.Quit();
            Frames(2);
            prefs = File.ReadAllText(Path.Combine(EngineLoop.PersistentDataPath, "PlayerPrefs.txt"));
        }
        using (var world = new BootWorld("setting"))
        {
            File.WriteAllText(Path.Combine(EngineLoop.PersistentDataPath, "PlayerPrefs.txt"), prefs);
            EnterLobby(world.Login(Account.Replace("Ag==", "Aw==") + "}"));
            UIPanel_Setting setting = OpenSetting();
            Assert.True(setting.shadowOffCheckBox.isChecked);
            Assert.False(setting.shadowOnCheckBox.isChecked);
        }
    }

    static UIPanel_Setting OpenSetting()
    {
        Tap(PanelRoot.Get<UIPanel_TopMenu>().gameObject, "OnClick_Button_Setting");
        BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_Setting>());
        Frames(10);
        return PanelRoot.Get<UIPanel_Setting>();
    }

    [Fact]
    public void AStagesClearPlaysItsStoryInTheLobbyWhichThenGoesOn()
    {
        using (var world = new BootWorld("story"))
        {
            // An account past the lobby tutorial (event keys 0 and 1): its first stage, started
            // from its info screen and won, with no reward kept.
            EnterLobby(world.Login(Account.Replace("Ag==", "Aw==") + "}"));
            Player_Info.instance.CurrentLevelInfo.StageID = 1;
            PanelRoot.Show<UIPanel_StageInfo>().OnStartGame(false);
            BootWorld.Run(6000, () => Level.instance != null && Level.instance.state == Level.eState.InLevel);
            var avatars = AvatarManager.instance.avatarEnumerator;
            while (avatars.MoveNext())
                if (avatars.Current.Value.Group == Avatar.eGroup.Enemy)
                    avatars.Current.Value.Kill();

            // With no reward kept, the server draws the three cards from the gold of the stage's drop
            // bag (10 to 20), the first the reward, which is the user's money; the cards lead back.
            BootWorld.Run(3000, () => PanelRoot.Get<UIPanel_Level_Reward>() != null);
            UIPanel_Level_Reward reward = PanelRoot.Get<UIPanel_Level_Reward>();
            Candidate_RewardItem drawn = Reward_Info.instance.RewardItemList[1];
            Assert.InRange(drawn.value, 10, 20);
            Assert.Equal(2, Reward_Info.instance.CandidateRewardItemList.Count);
            Assert.Equal(drawn.value, (long)Player_Info.instance.Gold);
            BootWorld.Run(3000, () => { Click(reward.m_RewardCardList[0]); return reward.buttons.activeSelf; });
            Click(reward.buttons.transform.Find("Button_Exit"));
            BootWorld.Run(3000, () => PanelRoot.Get<UIPanel_Level_ClearResult>() != null);
            Click(PanelRoot.Get<UIPanel_Level_ClearResult>().buttons.transform.Find("Button_Exit"));

            // Back in the lobby the story of the stage plays, and the lobby waits for it.
            BootWorld.Run(6000, () => Application.loadedLevelName == "Character_select" && PanelRoot.Contains<UIPanel_Story>()
                && PanelRoot.Get<UIPanel_Story>().gameObject.activeSelf);
            UIPanel_Story story = PanelRoot.Get<UIPanel_Story>();
            BootWorld.Run(300, () => story.storyWindow.commentLabel.text == LocaleString.Find("Story.Level_1"));
            Frames(60);
            Assert.False(LobbyState("isAfterNoticeEnded"));
            // A tap once the comment has shown its while ends the story, and the lobby goes on.
            BootWorld.Run(3000, () => { Click(story); return !story.gameObject.activeSelf; });
            BootWorld.Run(600, () => LobbyState("isAfterNoticeEnded"));
        }
    }

    /// <summary>The back key, pressed (as a tap, once the tap lock lets go) until the condition holds.</summary>
    static void BackKeyUntil(Func<bool> until)
    {
        for (int press = 0; press < 6 && !until(); press++)
        {
            UITouchBlocker.Unlock();
            UndoRoot.Undo();
            Frames(30);
        }
        BootWorld.Run(30, until);
    }

    /// <summary>The Start tap after the login, then frames until the lobby waits for the user.</summary>
    internal static void EnterLobby(Patcher patcher)
    {
        // Taps an earlier test's screens held (its objects ended without their own release) are
        // let go, as a fresh process starts with none held.
        for (int held = 0; held < 10 && !UITouchBlocker.TryLock(); held++)
        {
            UITouchBlocker.ForcedUnlock();
            UITouchBlocker.Unlock();
        }
        UITouchBlocker.Unlock();
        patcher.OnStartGame();
        BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
    }

    /// <summary>
    /// A tap on a button, which sends its message to the object; the tap lock of an earlier
    /// test's frames is let go first.
    /// </summary>
    internal static void Tap(GameObject receiver, string message)
    {
        UITouchBlocker.Unlock();
        receiver.SendMessage(message, SendMessageOptions.RequireReceiver);
    }

    /// <summary>A tap on an object a screen holds, through NGUI's event path.</summary>
    internal static void Click(Component target)
    {
        UITouchBlocker.Unlock();
        UICamera.Click(target.gameObject);
    }

    internal static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++) EngineLoop.Step();
    }

    /// <summary>Whether a shown label under the object reads the text.</summary>
    internal static bool Shows(Component holder, string text)
    {
        return holder.GetComponentsInChildren<UILabel>().Any(label => label.text == text);
    }

    /// <summary>A flag of the lobby's scene state (an internal class of the game), false while there is none.</summary>
    internal static bool LobbyState(string flag)
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty(flag).GetValue(state, null);
    }
}
