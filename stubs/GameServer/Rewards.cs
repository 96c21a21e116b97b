// Stand-in of the game's servers: the draw of a won stage's reward cards on what the state keeps.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// A won round's reward (P_GAME_ROUND_REWARD) is the mission_reward the account keeps. With no
    /// drawn reward kept, the server draws the round's three cards from the gold of the stage's drop
    /// bag (Table_Level_Info's DropBagIndex, Table_DropBag's gold, from QuantityMin to QuantityMax;
    /// none for a stage without one): the first is the reward, added to the user's money, which is
    /// kept as cur_money and answered; the other two are the candidates.
    /// </summary>
    public static class Rewards
    {
        const int GoldType = 1, Cards = 3;
        static readonly Random random = new Random();

        public static void RoundReward(GameState account, object answer)
        {
            o_game_round_reward_v19 reward = (o_game_round_reward_v19)answer;
            if (reward.o_mission_reward.rewarded_list.Length > 0)
                return;
            XElement bag = StageBag(Convert.ToInt32(account.Get("mission_index")));
            XElement gold = bag == null ? null : bag.Elements("Drop").FirstOrDefault(d => (string)d.Attribute("Name") == "gold");
            UserResult[] cards = new UserResult[Cards];
            for (int card = 0; card < Cards; card++)
            {
                int amount = gold == null ? 0 : random.Next((int)gold.Attribute("QuantityMin"), (int)gold.Attribute("QuantityMax") + 1);
                cards[card] = new UserResult { type = GoldType, value = amount, index = card + 1 };
            }
            reward.o_mission_reward.rewarded_list = cards.Take(1).ToArray();
            reward.o_mission_reward.candidate_list = cards.Skip(1).ToArray();
            JsonData users = account.Rows("user_info");
            object kept = account.Get("cur_money");
            long money = kept != null ? Convert.ToInt64(kept) : users.Count > 0 && users[0].Keys.Contains("money") ? Convert.ToInt64(users[0]["money"].ToString()) : 0;
            reward.o_db.o_cur_money = money + cards[0].value;
            account.Keep("cur_money", reward.o_db.o_cur_money);
        }

        /// <summary>The drop bag of the stage (the data folder's tables, as the patch serves them), or null.</summary>
        static XElement StageBag(int stage)
        {
            string root = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
            for (string dir = AppDomain.CurrentDomain.BaseDirectory; string.IsNullOrEmpty(root) && !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
                if (Directory.Exists(Path.Combine(dir, "src", "Resources")))
                    root = Path.Combine(dir, "src", "Resources");
            string tables = Path.Combine(root ?? string.Empty, "GameDatabase");
            if (!File.Exists(Path.Combine(tables, "Table_Level_Info.xml")))
                return null;
            XElement info = XDocument.Load(Path.Combine(tables, "Table_Level_Info.xml")).Descendants("StageInfo").FirstOrDefault(s => (int)s.Attribute("Index") == stage);
            int bag = info == null || info.Attribute("DropBagIndex") == null ? 0 : (int)info.Attribute("DropBagIndex");
            return XDocument.Load(Path.Combine(tables, "Table_DropBag.xml")).Descendants("DropBag").FirstOrDefault(b => (int)b.Attribute("Index") == bag);
        }
    }
}
