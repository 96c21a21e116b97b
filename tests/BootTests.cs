using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void BootRunsFromRootScriptThroughLoginAndStartButtonIntoLobbyReads()
    {
        DateTime begun = DateTime.Now;
        using (var world = new BootWorld("boottest"))
        {
            // The existing account the README's start gives the server: one hero, the first party's leader.
            Patcher patcher = world.Login(File.ReadAllText(FindUp("stubs/GameServer/account.json")));
            Assert.NotNull(GameKernel.GameDatabase.FindRecord("Table_Hero_Info", 1001) as Record_Hero_Info);
            Assert.Equal(1000001L, Player_Info.instance.User_no);
            // The session setup stamps the anti-cheat seed only once the login's session is taken.
            Assert.True(CryptoFacade.XcSeedUpdated >= begun);
            Assert.Null(Player_Info.instance.FindHero(501));

            // The scene's Start button sends its tap to the patch panel, which starts the game.
            UICamera.Click(patcher.btn_Start);

            // After the hero, friend and guild reads, a first launch goes on to the intro movie.
            BootWorld.Run(3000, () => Application.loadedLevelName == "IntroMovie");
            HeroInfo hero = Player_Info.instance.FindHero(501);
            Assert.NotNull(hero);
            Assert.Same(hero, Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_1)[Player_Info.ePartySlot.eLeader]);
        }
    }

    static string FindUp(string relative)
    {
        for (string dir = AppDomain.CurrentDomain.BaseDirectory; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
            if (File.Exists(Path.Combine(dir, relative)))
                return Path.Combine(dir, relative);
        throw new FileNotFoundException(relative);
    }
}
