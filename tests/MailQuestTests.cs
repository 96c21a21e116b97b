using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The lobby's mailbox, quests, coupon, name change and events, each run by taps from the lobby's
/// start on the account of stubs/GameServer/accounts/mail-quests.json (over account.json and
/// lobby.json, as the Player's commands give them).
/// </summary>
public class MailQuestTests
{
    [Fact]
    public void AClaimedMailGivesItsGoldAndTheNextMailboxReadDoesNotBringItBack()
    {
        using (var world = new BootWorld("mail"))
        {
            EnterLobby(world, false);
            Tap(Lobby(), "OnClick_Button_Mail");
            // The mailbox opens on its first tab alone; the gold tab's tap shows its list instead.
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_Mail>());
            UIPanel_Mail mailbox = PanelRoot.Get<UIPanel_Mail>();
            Assert.True(mailbox.Grid_HeroRune.gameObject.activeSelf);
            Assert.False(mailbox.Grid_GoldGem.gameObject.activeSelf);
            UICamera.Click(mailbox.transform.Find("OnCheck_GoldGem").gameObject);
            Assert.False(mailbox.Grid_HeroRune.gameObject.activeSelf);
            BootWorld.Run(600, () => Mail(30) != null);
            Tap(Mail(30), "OnPress_Button_Get");
            BootWorld.Run(600, () => MailManager.instance.FindMail(30) == null && PanelRoot.Contains<UIPanel_Message_Confirm>());
            Assert.Equal(1500L, (long)Player_Info.instance.Gold);

            Tap(PanelRoot.Get<UIPanel_Mail>(), "OnClick_Refresh");
            OptionsTests.Frames(200);
            Assert.NotNull(MailManager.instance.FindMail(32));
            Assert.Null(MailManager.instance.FindMail(30));
        }
    }

    [Fact]
    public void TheQuestsListTheDailiesAndAClaimedQuestOpensTheNext()
    {
        using (var world = new BootWorld("quest"))
        {
            EnterLobby(world, false);
            Tap(PanelRoot.Get<UIPanel_BottomMenu>(), "OnCkick_Button_Quest");
            Tap(PanelRoot.Get<UIPanel_BottomMenu>(), "OnClick_Button_Common_Quest");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_Quest>());
            UIPanel_Quest quests = PanelRoot.Get<UIPanel_Quest>();
            BootWorld.Run(600, () => quests.GridDaily.GetComponentsInChildren<UIQuestInfo>().Length > 0);

            Tap(quests, "OnClick_Button_Quest_Normal");
            Assert.True(quests.Normal.activeSelf && !quests.Daily.activeSelf);
            Tap(Quest(quests, 1), "OnPress_Button_Reward");
            BootWorld.Run(1500, () => Quest(quests, 2) != null && Quest(quests, 1) == null);
        }
    }

    [Fact]
    public void AKeptCouponGivesItsMailAndAnotherIsRefusedWithItsMessage()
    {
        using (var world = new BootWorld("coupon"))
        {
            EnterLobby(world, false);
            Tap(PanelRoot.Get<UIPanel_TopMenu>(), "OnClick_Button_CouponEvent");
            BootWorld.Run(100, () => PanelRoot.Contains<UIPanel_Coupon>());
            UIPanel_Coupon coupon = PanelRoot.Get<UIPanel_Coupon>();
            coupon.input_Coupon.text = "WINTER";
            Tap(coupon, "OnClick_Confirm");
            BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Message_Confirm>());
            Assert.True(OptionsTests.Shows(PanelRoot.Get<UIPanel_Message_Confirm>(), "This coupon is not valid."));
            Tap(PanelRoot.Get<UIPanel_Message_Confirm>(), "OnClick_Confirm");

            coupon.input_Coupon.text = "SPRING";
            Tap(coupon, "OnClick_Confirm");
            BootWorld.Run(600, () => MailManager.instance.FindMail(31) != null && !PanelRoot.Contains<UIPanel_Coupon>());
        }
    }

    [Fact]
    public void ANameChangeMailTakesTheTypedNameAndTheTopMenuShowsIt()
    {
        using (var world = new BootWorld("name"))
        {
            EnterLobby(world, false);
            Tap(Lobby(), "OnClick_Button_Mail");
            Tap(PanelRoot.Get<UIPanel_Mail>(), "OnCheck_HeroRune");
            BootWorld.Run(600, () => Mail(32) != null);
            Tap(Mail(32), "OnPress_Button_Get");
            BootWorld.Run(100, () => PanelRoot.Contains<UIPanel_ChangeName>());
            UIPanel_ChangeName change = PanelRoot.Get<UIPanel_ChangeName>();
            change.GetComponentInChildren<UIInput>().text = "Hana";
            // The change waits for the name's check.
            Tap(change, "OnClick_ChangeName");
            Assert.False(GameWorld.RunFrames(100, () => PanelRoot.Contains<UIPanel_Message_YesNo>()));
            // Once the check answers, the change asks first (tapped again until then, as a user would).
            Tap(change, "OnClick_Duplicate");
            BootWorld.Run(100, () => { Tap(change, "OnClick_ChangeName"); return PanelRoot.Contains<UIPanel_Message_YesNo>(); });
            Tap(PanelRoot.Get<UIPanel_Message_YesNo>(), "OnClick_Yes");
            BootWorld.Run(600, () => PanelRoot.Get<UIPanel_TopMenu>().Label_NicName.text == "Hana");
            // Its mail is not kept any more.
            BootWorld.Run(100, () => !world.Server.State.Rows("mailitem_list").ToJson().Contains("\"mail_no\":32"));
        }
    }

    [Fact]
    public void TheKeptNoticeShowsAtTheLobbysEntryAndTheEventButtonOpensTheEvents()
    {
        using (var world = new BootWorld("events"))
        {
            EnterLobby(world, true);
            Tap(PanelRoot.Get<UIPanel_TopMenu>(), "OnClick_Button_Event");
            BootWorld.Run(100, () => PanelRoot.Contains<UIPanel_ShortcutEvents>());
        }
    }

    /// <summary>
    /// Logs in with the account's files and enters the lobby; with the lobby's kept notice, it
    /// shows first and is closed.
    /// </summary>
    static void EnterLobby(BootWorld world, bool notice)
    {
        string[] files = notice ? new[] { "account.json", "accounts/lobby.json", "accounts/mail-quests.json" } : new[] { "account.json", "accounts/mail-quests.json" };
        world.Login(files.Select(file => File.ReadAllText(FindUp("stubs/GameServer/" + file))).ToArray()).OnStartGame();
        if (notice)
        {
            BootWorld.Run(6000, () => PanelRoot.Contains<UIPanel_SystemNotice>());
            Assert.Equal("notice/spring.png", PanelRoot.Get<UIPanel_SystemNotice>().PageURL);
            Tap(PanelRoot.Get<UIPanel_SystemNotice>(), "OnClickClose");
        }
        BootWorld.Run(6000, () => OptionsTests.LobbyState("isAfterNoticeEnded"));
    }

    /// <summary>A tap, through NGUI's event path, on the shown button or checkbox under the object sending the handler.</summary>
    static void Tap(Component holder, string handler)
    {
        GameObject button = holder.GetComponentsInChildren<UIButtonMessage>().Where(m => m.functionName == handler).Select(m => m.gameObject)
            .Concat(holder.GetComponentsInChildren<UICheckbox>().Where(b => b.functionName == handler).Select(b => b.gameObject)).First();
        UITouchBlocker.Unlock();
        UICamera.Click(button);
        OptionsTests.Frames(10);
    }

    /// <summary>The lobby's event receiver (an internal class of the game), which holds its mail button.</summary>
    static Component Lobby()
    {
        return (Component)UnityEngine.Object.FindObjectOfType(typeof(RootScript).Assembly.GetType("UIEventReceiver_SelectCharState"));
    }

    /// <summary>The mailbox's shown row of the mail, null while there is none.</summary>
    static UIMailInfo Mail(long mailNo)
    {
        return UnityEngine.Object.FindObjectsOfType<UIMailInfo>().FirstOrDefault(row => row.MailIndex == mailNo && row.gameObject.activeInHierarchy);
    }

    /// <summary>The quest screen's row of the quest, null while there is none.</summary>
    static UIQuestInfo Quest(UIPanel_Quest quests, int index)
    {
        return quests.GetComponentsInChildren<UIQuestInfo>().FirstOrDefault(row => row.questIndex == index);
    }

    static string FindUp(string relative)
    {
        for (string dir = AppDomain.CurrentDomain.BaseDirectory; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
            if (File.Exists(Path.Combine(dir, relative)))
                return Path.Combine(dir, relative);
        throw new FileNotFoundException(relative);
    }
}
