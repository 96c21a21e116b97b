using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The user's taps as the Player plays them: on the buttons and checkboxes that the screens'
/// placeholders hold for their handlers, through NGUI's event path.
/// </summary>
public class PlayerTapTests
{
    [Fact]
    public void LobbyScreensHoldAButtonForEachHandlerACheckboxForEachChoiceAndTheFieldsButtonsTheCodeHides()
    {
        using (var world = new BootWorld("playertaps"))
        {
            world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
                + "\"max_item_slot\":50,\"history_flags\":\"Ag==\"}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}]}").OnStartGame();
            BootWorld.Run(6000, () => LobbyNoticesEnded());

            // The quests' tab for the daily quests is a checkbox sending its state.
            Tap("OnCkick_Button_Quest");
            Tap("OnClick_Button_Common_Quest");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_Quest>());
            UIPanel_Quest quests = PanelRoot.Get<UIPanel_Quest>();
            Tap("OnClick_Button_Quest_Daily");
            Assert.True(quests.Daily.activeSelf);
            Tap(quests.transform.Find("OnClick_Button_Close").gameObject);
            BootWorld.Run(300, () => !PanelRoot.Contains<UIPanel_Quest>());

            // The bottom menu's button named after its handler opens the team setting.
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().transform.Find("OnCkick_Button_TeamSetting").gameObject);
            BootWorld.Run(600, () => Senders("OnClickItem").Count > 0);
            Tap("OnClickItem");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_HeroInfo_Popup>());

            // The leader's info hides the button that takes a hero out of the party: the field's
            // object, so no shown button sends it; the party move button shows.
            UIPanel_HeroInfo_Popup info = PanelRoot.Get<UIPanel_HeroInfo_Popup>();
            Assert.Empty(Senders("OnClick_Button_PartyExit"));
            Assert.Equal(new[] { info.Button_PartyMove }, Senders("OnClick_Button_PartyMove"));
        }
    }

    /// <summary>A tap on the first shown button or checkbox sending the handler, as the Player taps it.</summary>
    static void Tap(string handler)
    {
        List<GameObject> senders = Senders(handler);
        Assert.NotEmpty(senders);
        Tap(senders[0]);
    }

    static void Tap(GameObject button)
    {
        // The game's lock against repeated taps holds for real time, which the test's frames outrun.
        UITouchBlocker.Unlock();
        UICamera.Click(button);
        for (int frame = 0; frame < 10; frame++) EngineLoop.Step();
    }

    static List<GameObject> Senders(string handler)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (UIButtonMessage message in UnityEngine.Object.FindObjectsOfType<UIButtonMessage>())
            if (message.functionName == handler) found.Add(message.gameObject);
        foreach (UICheckbox box in UnityEngine.Object.FindObjectsOfType<UICheckbox>())
            if (box.functionName == handler) found.Add(box.gameObject);
        return found;
    }

    /// <summary>Whether the lobby's entry notices have ended (its scene state is an internal class of the game).</summary>
    static bool LobbyNoticesEnded()
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty("isAfterNoticeEnded").GetValue(state, null);
    }
}
