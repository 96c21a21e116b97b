using System;
using System.IO;
using UnityEngine;
using Xunit;

public class NewPlayerTests
{
    [Fact]
    public void FirstLaunchAcceptsTheTermsTakesANicknameAndCreatesTheMemberUpToTheIntro()
    {
        using (var world = new BootWorld("newplayertest"))
        {
            // A first launch: no saved options (the terms not read yet) and no account on the server.
            File.Delete(Path.Combine(EngineLoop.PersistentDataPath, "PlayerPrefs.txt"));
            EngineLoop.PersistentDataPath = EngineLoop.PersistentDataPath;
            world.Start();

            // The terms screen: both boxes ticked switch its OK button on; the agreement message tells the day and goes on to the patch.
            Tap("Checkbox_Terms");
            Tap("Checkbox_Privacy");
            Tap("Button_OK");
            Assert.Contains(DateTime.Now.Year + "-", PanelRoot.Get<UIPanel_Message_Confirm>().Label_messageTxt.text);
            Tap("Button_Confirm");
            Assert.Equal(1, PlayerPrefs.GetInt("readTerms", 0));

            // The login finds no nickname: the nickname panel takes one, and its OK button creates the member.
            Patcher patcher = UnityEngine.Object.FindObjectOfType<Patcher>();
            BootWorld.Run(6000, () => patcher.panelNickName.activeSelf);
            patcher.panelNickName.GetComponentInChildren<UIInput>().text = "Newcomer";
            Tap("Button_NickNameOK");
            BootWorld.Run(6000, () => patcher.btn_Start.activeSelf);
            Assert.Equal("Newcomer", Player_Info.instance.NicName);
            // The server keeps the name: the next launch's login finds it and asks for none.
            Assert.Equal("Newcomer", ((o_user_login_v20)world.Server.State.Answer(typeof(o_user_login_v20))).o_user_login_info.nick_name);

            // Start: the new member's friend login finds the member (the same row) and the reads go on to the intro.
            Tap("btn_Start");
            BootWorld.Run(6000, () => Application.loadedLevelName == "IntroMovie");
            Assert.True(CommunityManager.instance.isLogined);
            Assert.Equal("Newcomer", CommunityManager.instance.UserCountInfo.nick_name);
        }
    }

    /// <summary>Taps the object of that name once it shows, as the Player does.</summary>
    static void Tap(string name)
    {
        BootWorld.Run(6000, () => GameObject.Find(name) != null);
        UICamera.Click(GameObject.Find(name));
    }
}
