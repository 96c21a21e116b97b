// Stand-in of the game's servers: a hero's rune put into a slot, on the runes the state keeps.
using System.Linq;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// The user's runes are kept as member_rune_list (rune_index, rune_count). A rune put into a
    /// hero's slot leaves the list one fewer: the answer's count is the kept count less one, kept.
    /// </summary>
    public static class Heroes
    {
        public static void RuneIn(GameState account, int runeIndex, object answer)
        {
            JsonData runes = account.Rows("member_rune_list");
            JsonData rune = runes.Cast<JsonData>().FirstOrDefault(r => r.IsObject && r.Keys.Contains("rune_index") && (int)r["rune_index"] == runeIndex);
            if (rune == null)
                return;
            int left = (int)rune["rune_count"] - 1;
            rune["rune_count"] = left;
            account.Keep("member_rune_list", runes);
            answer.GetType().GetProperty("o_cur_rune_count").SetValue(answer, left, null);
        }
    }
}
