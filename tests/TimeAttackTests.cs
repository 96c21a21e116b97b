/*
 * Boots the game against the stub server with a world account plus a time attack account, then
 * taps through the game as a player would. The path is: open the time attack list, play a stage to
 * a new record, return to the lobby, then check the list, the ranking board and the reward tabs.
 * The helpers find stub files by walking up from the base directory, send taps and clicks after
 * unlocking UITouchBlocker, and read lobby flags from SceneState_SelectChar by reflection.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class TimeAttackTests
{
    // levels-world.json's account, then timeattack.json: the week open, the world's first three stages cleared,
    // the week's ranking board.
    static readonly string[] Accounts = { File.ReadAllText(FindUp("stubs/GameServer/accounts/levels-world.json")), File.ReadAllText(FindUp("stubs/GameServer/accounts/timeattack.json")) };

    [Fact]
    public void TimeAttackStageChosenFromItsListIsFoughtToItsNewRecordWhichTheListShowsBackInTheLobby()
    {
        using (var world = new BootWorld("timeattack"))
        {
            world.Login(Accounts).OnStartGame();
            BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnClick_TimeAttack");
            BootWorld.Run(300, () => UnityEngine.Object.FindObjectsOfType<UIItem_TimeAttackStage>().Length == 2);
            // The chosen stage is the enterable one whose record Index is 4, which matches the
            // stage ID checked after entering.
            UIItem_TimeAttackStage stage = Array.Find(UnityEngine.Object.FindObjectsOfType<UIItem_TimeAttackStage>(), s => s.m_Button_Enter.isEnabled && Record(s) == 4);
            // No record has been set yet, so the stage shows no ranking of the user's own.
            Assert.False(stage.MyRanking.activeSelf);

            // Its enter selects the stage on the world map; the start plays it with the party to
            // its clear, whose time is sent as the stage's record: the clear result says a new one.
            Tap(stage.gameObject, "OnClick_StartStage");
            BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_StageInfo>());
            Assert.Equal(4, Player_Info.instance.CurrentLevelInfo.StageID);
            Tap(PanelRoot.Get<UIPanel_StageInfo>().gameObject, "OnClick_Button_Start");
            BootWorld.Run(3000, () => Application.loadedLevelName == "Level");
            BootWorld.Run(6000, () => PanelRoot.Get<UIPanel_Level_Reward>() != null);
            UIPanel_Level_Reward reward = PanelRoot.Get<UIPanel_Level_Reward>();
            // The first reward card is clicked on every poll until the reward's buttons become
            // active.
            BootWorld.Run(3000, () => { Click(reward.m_RewardCardList[0].gameObject); return reward.buttons.activeSelf; });
            Click(reward.buttons.transform.Find("Button_Exit").gameObject);
            BootWorld.Run(3000, () => PanelRoot.Contains<UIPanel_Message_NewRecord_Slide>());
            Click(PanelRoot.Get<UIPanel_Level_ClearResult>().buttons.transform.Find("Button_Exit").gameObject);
            BootWorld.Run(3000, () => Application.loadedLevelName == "Character_select" && LobbyState("isStarted"));

            // Back in the lobby the list shows the stage's record as the server keeps it.
            Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnClick_TimeAttack");
            BootWorld.Run(300, () => UnityEngine.Object.FindObjectsOfType<UIItem_TimeAttackStage>().Length == 2);
            // After returning, the stage is matched by record alone, not by its enter button.
            stage = Array.Find(UnityEngine.Object.FindObjectsOfType<UIItem_TimeAttackStage>(), s => Record(s) == 4);
            Assert.True(stage.MyRanking.activeSelf);
            Assert.True(stage.TopRanking.activeSelf);
            Assert.Equal("Local", stage.m_Label_TopUserName.text);

            // Its ranking lists the week's board the rank service keeps, the user's own rank with it.
            Tap(PanelRoot.Get<UIPanel_TimeAttack>().gameObject, "OnClick_Ranking");
            // The wait needs both board rows and the user's own rank of 2 before the names are
            // checked.
            BootWorld.Run(600, () => RankingManager.instance.TimeAttackRankingInfoTotalList.Count == 2 && RankingManager.instance.MyTimeAttackRank == 2);
            Assert.Equal("Kim", RankingManager.instance.TimeAttackRankingInfoTotalList[0].user_name);

            // Its tabs, tapped as the Player taps them, each show their own list: the week's
            // rewards, then the board again.
            UIPanel_TimeAttackRanking ranking = PanelRoot.Get<UIPanel_TimeAttackRanking>();
            // The tabs are clicked through UICamera, not sent a message, so the radio buttons
            // switch as they would for a touch.
            Click(ranking.transform.Find("OnRadio_RewardList").gameObject);
            BootWorld.Run(300, () => ranking.m_Grid_RewardList.GetComponentsInChildren<UIItem_TotalRanking_Reward>().Length == 2);
            Assert.False(ranking.m_TotalRankingList.activeSelf);
            Assert.Equal(new[] { "1st place of the week", "2nd place of the week" }, Array.ConvertAll(ranking.m_Grid_RewardList.GetComponentsInChildren<UIItem_TotalRanking_Reward>(), r => r.label_RankDesc.text));
            Click(ranking.transform.Find("OnRadio_TotalRanking").gameObject);
            BootWorld.Run(300, () => ranking.m_Grid_TotalRanking.GetComponentsInChildren<UIItem_TotalRanking>().Length == 2);
            Assert.False(ranking.m_RewardList.activeSelf);
            Assert.Equal("Kim", ranking.m_Grid_TotalRanking.GetComponentsInChildren<UIItem_TotalRanking>()[0].Label_Nic.text);
        }
    }

    /// <summary>
    /// Reads the private m_Record field by reflection. A stage with no record gives 0, which never
    /// matches a real index.
    /// </summary>
    static int Record(UIItem_TimeAttackStage stage)
    {
        object record = typeof(UIItem_TimeAttackStage).GetField("m_Record", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(stage);
        return record == null ? 0 : (int)((Record_TimeAttackStageInfo)record).Index;
    }

    /// <summary>
    /// Checks the relative path against the base directory and then each parent in turn.
    /// GetDirectoryName returns null past the root, which ends the loop with FileNotFoundException.
    /// </summary>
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

    /// <summary>
    /// RequireReceiver makes Unity report an error when no component on the object handles the
    /// message.
    /// </summary>
    static void Tap(GameObject receiver, string message)
    {
        UITouchBlocker.Unlock();
        receiver.SendMessage(message, SendMessageOptions.RequireReceiver);
    }

    /// <summary>
    /// Looks up SceneState_SelectChar by name and reads the boolean property named by flag. It
    /// returns false while no such object exists, as during a scene load.
    /// </summary>
    static bool LobbyState(string flag)
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty(flag).GetValue(state, null);
    }
}
