// Stand-in of the game's servers: a user's application to a guild on what the state keeps.
using System;
using System.Linq;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// The guilds a user may join are kept as clan_infos (the rows P_CLAN_RECOMMEND_SEARCH answers),
    /// a guild's members as clanners. An application to a kept guild that needs no acceptance
    /// (need_accept_confirm 0) joins the user at once: the answer says joined, and the user's
    /// account keeps the guild (clan_joined, a plain member's grade, its number and name) and its
    /// members with the user's row added; to one that needs acceptance it is submitted.
    /// </summary>
    public static class Clans
    {
        public static void Apply(GameState account, int clanNo, object answer)
        {
            JsonData guild = account.Rows("clan_infos").Cast<JsonData>()
                .FirstOrDefault(g => g.IsObject && g.Keys.Contains("clan_no") && (int)g["clan_no"] == clanNo);
            if (guild == null)
                return;
            bool free = !guild.Keys.Contains("need_accept_confirm") || (int)guild["need_accept_confirm"] == 0;
            answer.GetType().GetProperty(free ? "o_joined" : "o_submitted").SetValue(answer, 1, null);
            if (!free)
            {
                account.Keep("clan_appl_submmitted", 1);
                return;
            }
            account.Keep("clan_joined", 1);
            account.Keep("clanner_grade", 0);
            account.Keep("clan_no", clanNo);
            account.Keep("clan_name", guild.Keys.Contains("clan_name") ? (string)guild["clan_name"] : string.Empty);
            JsonData members = account.Rows("clanners");
            JsonData me = new JsonData();
            me["user_no"] = Convert.ToInt64(account.Get("user_no"));
            me["nick_name"] = Convert.ToString(account.Get("nick_name"));
            me["clanner_grade"] = 0;
            members.Add(me);
            account.Keep("clanners", members);
        }
    }
}
