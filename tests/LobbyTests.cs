using System;
using UnityEngine;
using Xunit;

public class LobbyTests
{
    [Fact]
    public void StartGoesThroughTheIntroMovieIntoTheLobbyWhichStandsThePartyOnItsBackground()
    {
        using (var world = new BootWorld("lobbytest"))
        {
            // An account that has played the battle tutorial (event key 1), with one hero as its party's
            // leader, and a mileage event an hour from its end.
            Patcher patcher = world.Login("{\"nick_name\":\"Local\",\"user_info\":[{\"nick_name\":\"Local\",\"user_level\":1,\"max_char_slot\":20,"
                + "\"max_item_slot\":50,\"history_flags\":\"Ag==\"}],\"character_info_list\":[{\"char_no\":501,\"char_index\":1001,\"char_level\":3}],"
                + "\"char_party\":[{\"char_no\":501,\"group_no\":0,\"slot_no\":0}],\"is_active\":true,\"remain_sec\":3600,\"evnet_no\":7}");
            patcher.OnStartGame();

            // A first launch plays the intro; the app resumes after it and goes on to the lobby.
            BootWorld.Run(6000, () => Application.loadedLevelName == "Character_select");
            DateTime loginMileageEnd = Player_Info.instance.MileageRemainTime;
            world.Server.State.Keep("remain_sec", 0L);
            BootWorld.Run(3000, () => LobbyState("isAfterNoticeEnded"));
            Assert.True(LobbyState("isStarted"));
            // The lobby reads the mileage event again, and takes its end from the new answer.
            Assert.True(Player_Info.instance.MileageRemainTime < loginMileageEnd);
            Assert.Equal(7, Player_Info.instance.MileageSeason);

            HeroInfo leader = Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_1)[Player_Info.ePartySlot.eLeader];
            LobbyBGHeroNode node = RootScript.Get<LobbyBGRoot>().GetNode(Player_Info.ePartySlot.eLeader);
            Assert.NotNull(leader.heroAvatar);
            Assert.Same(leader.heroAvatar, node.Avatar);
        }
    }

    /// <summary>A flag of the lobby's scene state (an internal class of the game), false while there is none.</summary>
    static bool LobbyState(string flag)
    {
        Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
        UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
        return state != null && (bool)type.GetProperty(flag).GetValue(state, null);
    }
}
