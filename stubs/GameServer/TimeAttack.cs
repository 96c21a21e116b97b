// Stand-in of the game's servers: the time attack's records (each stage's best clear of the week) on what the state keeps.
using System;
using System.Linq;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// A won round that sends a score (a time attack stage's, P_GAME_ROUND_END) is a record of the
    /// round's stage (the mission its start named) when it beats the user's kept one: the user's
    /// account keeps it in my_score_infos (the rows P_GAME_ROUND_MY_SCORE_R answers, the stage, score
    /// and clear time), and the answer says a high score. The top level keeps each stage's best of
    /// every user in top_score_infos (P_GAME_ROUND_TOP_SCORE_R: nickname, score and the round's
    /// ranking data).
    /// </summary>
    public static class TimeAttack
    {
        public static void RoundEnd(GameState account, GameState top, int score, float playSec, string pubData, object answer)
        {
            object mission = account.Get("mission_index");
            if (score <= 0 || mission == null)
                return;
            int stage = Convert.ToInt32(mission);
            JsonData mine = account.Rows("my_score_infos");
            JsonData kept = mine.Cast<JsonData>().FirstOrDefault(r => r.IsObject && r.Keys.Contains("mission_index") && (int)r["mission_index"] == stage);
            if (kept != null && (int)kept["score"] >= score)
                return;
            if (kept == null)
            {
                kept = new JsonData();
                mine.Add(kept);
            }
            kept["mission_index"] = stage;
            kept["score"] = score;
            kept["play_sec"] = (double)playSec;
            account.Keep("my_score_infos", mine);
            answer.GetType().GetProperty("o_is_high_score").SetValue(answer, 1, null);

            // The stage's best of every user: the ranking data names the stage as its fifth field.
            JsonData best = top.Rows("top_score_infos");
            JsonData row = best.Cast<JsonData>().FirstOrDefault(r => r.IsObject && Stage(r) == stage);
            if (row != null && (int)row["score"] >= score)
                return;
            if (row == null)
            {
                row = new JsonData();
                best.Add(row);
            }
            row["nick_name"] = Convert.ToString(account.Get("nick_name"));
            row["score"] = score;
            row["pub_data"] = pubData ?? string.Empty;
            top.Keep("top_score_infos", best);
        }

        static int Stage(JsonData row)
        {
            string[] data = row.Keys.Contains("pub_data") ? ((string)row["pub_data"]).Split('|') : new string[0];
            int stage;
            return data.Length > 4 && int.TryParse(data[4], out stage) ? stage : 0;
        }
    }
}
