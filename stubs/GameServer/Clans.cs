// Stand-in of the game's servers: a user's application to a guild, and a guild's foundation, on what the state keeps.
using System;
using System.Linq;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// The guilds a user may join are kept as clan_infos (the rows P_CLAN_RECOMMEND_SEARCH answers),
    /// a guild's members as clanners. An application to a kept guild that needs no acceptance
    /// (need_accept_confirm 0) joins the user at once: the answer says joined, and the user's
    /// account keeps the guild (clan_joined, a plain member's grade and the guild's row as the list
    /// showed it, which P_CLAN_READ answers) and its members with the user's row added; to one that
    /// needs acceptance it is submitted. A guild founded (P_CLAN_CREATE) gets the next free number
    /// and joins the guilds' list, its founder its master and only member, kept as a joined guild.
    /// </summary>
    public static class Clans
    {
        // The clanner grades the client reads: a plain member, the guild's master.
        const int Member = 0, Master = 1;

        public static void Apply(GameState account, object request, object answer)
        {
            int clanNo = (int)Field(request, "i_clan_no");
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
            Join(account, guild, account.Rows("clanners"), Member, request);
        }

        public static void Create(GameState top, GameState account, object request, object answer)
        {
            JsonData guilds = top.Rows("clan_infos");
            int clanNo = guilds.Cast<JsonData>().Where(g => g.IsObject && g.Keys.Contains("clan_no")).Select(g => (int)g["clan_no"]).DefaultIfEmpty(0).Max() + 1;
            JsonData guild = new JsonData();
            guild["clan_no"] = clanNo;
            foreach (string key in new[] { "clan_name", "comment_message", "master_nick" })
                guild[key] = Convert.ToString(Field(request, key == "master_nick" ? "i_nick_name" : "i_" + key));
            foreach (string key in new[] { "mark_icon", "mark_back", "need_accept_confirm" })
                guild[key] = Convert.ToInt32(Field(request, "i_" + key));
            guild["grade"] = 1;
            guilds.Add(guild);
            top.Keep("clan_infos", guilds);
            JsonData members = new JsonData();
            members.SetJsonType(JsonType.Array);
            Join(account, guild, members, Master, request);
            answer.GetType().GetProperty("o_clan_no").SetValue(answer, clanNo, null);
        }

        /// <summary>Keeps the user in the guild of that row, of the grade, its members with the user's row added.</summary>
        static void Join(GameState account, JsonData guild, JsonData members, int grade, object request)
        {
            JsonData me = new JsonData();
            me["user_no"] = Convert.ToInt64(account.Get("user_no"));
            me["nick_name"] = Convert.ToString(account.Get("nick_name"));
            me["clanner_grade"] = grade;
            me["user_level"] = Convert.ToInt32(Field(request, "i_user_level"));
            me["char_index"] = Convert.ToInt32(Field(request, "i_char_index"));
            members.Add(me);
            foreach (string key in guild.Keys)
                account.Keep(key, guild[key].IsString ? (object)(string)guild[key] : guild[key].IsInt ? (object)(int)guild[key] : guild[key]);
            account.Keep("member_count", members.Count);
            account.Keep("clan_joined", 1);
            account.Keep("clanner_grade", grade);
            account.Keep("clanners", members);
        }

        static object Field(object request, string name)
        {
            var p = request.GetType().GetProperty(name);
            return p == null ? null : p.GetValue(request, null);
        }
    }
}
