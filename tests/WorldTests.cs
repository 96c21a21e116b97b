/*
 * Checks that the hero reuse gem cost adds up a price for each selected hero, looked up by that
 * hero's reuse count, with a fixed cap once the count is past the table.
 */
using System.Text;
using GameKernel;
using Xunit;

public class WorldTests
{
    [Fact]
    public void HeroReuseCostFollowsEachHerosReuseCountAndCapsBeyondTheTable()
    {
        GameDatabase.LoadSimpleXml("Table_TotalBattle_HeroReuse", "TotalBattleHeroReuse", typeof(Record_TotalBattle_HeroReuse),
            Encoding.UTF8.GetBytes("<T><TotalBattleHeroReuse Index=\"0\" GemCount=\"10\" /><TotalBattleHeroReuse Index=\"1\" GemCount=\"20\" /></T>"));
        TotalBattleManager manager = new TotalBattleManager();
        HeroInfo fresh = new HeroInfo { char_no = 1, used_totalbattle_useCount = 0 };
        HeroInfo often = new HeroInfo { char_no = 2, used_totalbattle_useCount = 5 };

        manager.AddReuseSelectHero(fresh);
        manager.AddReuseSelectHero(often);
        // Adding the same hero again still leaves two selected, so duplicates are ignored.
        manager.AddReuseSelectHero(fresh);

        Assert.Equal(2, manager.GetReuseSelectHeroCount());
        // The fresh hero's count of 0 maps to row 0, which costs 10. The other hero's count of 5
        // is past both rows, so it costs the cap.
        Assert.Equal(10 + TotalBattleManager.MAX_HERO_REUSE_GEM_COST, manager.GetReuseGemCost());

        manager.DeleteReuseSelectHero(often);
        Assert.Equal(10, manager.GetReuseGemCost());
    }
}
