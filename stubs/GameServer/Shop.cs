// Stand-in of the game's servers: the store's purchases for gold, gems and soul stones (the draws, gold piles, stamina) on what the state keeps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// A purchase takes its good's price from the account's totals (the first user row's money,
    /// gem_stone and soul_stone, the stamina board's p_coin) and adds the good's amount; the totals
    /// are kept, so the next purchase answers from there, and its answer holds them (each field
    /// naming money, gems, soul stones or play coins). The goods are those the stand-in serves: the
    /// gold piles (ReadShopTable Gold, by the gems paid), the store's table in the patch
    /// (Table_Shop_Info: the hero, rune, stamina and equipment draws, by tab and index) and the soul
    /// stone draw's steps (ReadTableSoulStoneHeroList). A draw answers what is kept for it: under the
    /// operation and the good's index ("P_MEMBER_RUNE_GACHA_CU 2"), else under the operation; a soul
    /// stone draw (and its retry) one of the heroes its request picked.
    /// </summary>
    public static class Shop
    {
        // The purchases of goods in the store's table: the tab, and the request's field naming the good.
        static readonly Dictionary<string, string[]> drawn = new Dictionary<string, string[]>
        {
            { "P_CHARACTER_CREATE_BUY", new[] { "1", "i_shop_info_index" } },
            { "P_MEMBER_RUNE_GACHA_CU", new[] { "2", "gacha_group" } },
            { "P_GAME_RECORD_PLAYCOIN_MAX_U", new[] { "3", "i_function_index" } },
            { "P_MEMBER_ITEM_GACHA_C", new[] { "8", "shop_index" } },
        };
        const string GoldPiles = "P_GAME_RECORD_ADD_MONEY_USE_GEMSTONE", SoulStoneDraw = "P_CHARACTER_SOUL_STONE_G", SoulStoneRetry = "P_CHARACTER_SOUL_STONE_GACHA_RETRY_U";
        static readonly Random random = new Random();

        public static bool Sells(string operation)
        {
            return drawn.ContainsKey(operation) || operation == GoldPiles || operation == SoulStoneDraw || operation == SoulStoneRetry;
        }

        /// <summary>The answer of the purchase: the totals after it, and what is kept for the good drawn.</summary>
        public static object Buy(GameState account, string operation, object request, object answer)
        {
            JsonData users = account.Rows("user_info");
            if (users.Count == 0)
                return answer;
            JsonData user = users[0];
            long money = Total(user, "money"), gems = Total(user, "gem_stone"), soulStones = Total(user, "soul_stone");
            long playCoins = -1;
            if (operation == GoldPiles)
            {
                long paid = Convert.ToInt64(Field(request, "i_gem_stone_sub"));
                JsonData pile = account.Rows("ReadShopTable Gold").Cast<JsonData>().FirstOrDefault(g => Total(g, "Price") == paid);
                if (pile == null)
                    return answer;
                gems -= paid;
                money += Total(pile, "Quantity") + Total(pile, "BonusQuantity");
            }
            else if (operation == SoulStoneDraw || operation == SoulStoneRetry)
            {
                int step = Convert.ToInt32(Field(request, "i_step"));
                JsonData steps = account.Rows("ReadTableSoulStoneHeroList").Cast<JsonData>().FirstOrDefault(s => Total(s, "Step") == step);
                Array picked = (operation == SoulStoneDraw ? Field(request, "selectHeroList") : account.Get("selectHeroList")) as Array;
                if (steps == null || picked == null || picked.Length == 0)
                    return answer;
                if (operation == SoulStoneDraw)
                    soulStones -= Total(steps, "SoulStone");
                else
                    gems -= Total(steps, "ReTryGemStone");
                Set(answer, "o_char_index", Field(picked.GetValue(random.Next(picked.Length)), "char_index"));
            }
            else
            {
                int index = Convert.ToInt32(Field(request, drawn[operation][1]));
                XmlElement good = Good(drawn[operation][0], index);
                if (good == null)
                    return answer;
                string own = operation + " " + index;
                if (account.Get(own) is JsonData)
                    answer = account.Answer(answer.GetType(), null, own);
                long price = Convert.ToInt64(good.GetAttribute("Price"));
                string cash = good.GetAttribute("CashType");
                if (cash == "Gem")
                    gems -= price;
                else if (cash == "Gold")
                    money -= price;
                else
                    return answer;
                if (good.GetAttribute("Type") == "Stamina")
                    playCoins = AddStamina(account, Convert.ToInt64(good.GetAttribute("Quantity")));
            }
            user["money"] = money;
            user["gem_stone"] = gems;
            user["soul_stone"] = soulStones;
            account.Keep("user_info", users);
            foreach (var p in answer.GetType().GetProperties())
            {
                string name = p.Name;
                long? total = name.Contains("money") ? money : name.Contains("soul_stone") ? soulStones
                    : name.Contains("gem") ? gems : name.Contains("play_coin") && playCoins >= 0 ? playCoins : (long?)null;
                if (total != null)
                    p.SetValue(answer, Convert.ChangeType(total.Value, p.PropertyType), null);
            }
            return answer;
        }

        /// <summary>The stamina board (game_type M) with the amount added; returns its play coins.</summary>
        static long AddStamina(GameState account, long amount)
        {
            JsonData boards = account.Rows("p_boards");
            JsonData board = boards.Cast<JsonData>().FirstOrDefault(b => b.IsObject && b.Keys.Contains("game_type") && (string)b["game_type"] == "M");
            if (board == null)
                return -1;
            board["p_coin"] = Total(board, "p_coin") + amount;
            account.Keep("p_boards", boards);
            return Total(board, "p_coin");
        }

        /// <summary>A good of a tab of the store's table, as the patch serves it (Table_Shop_Info); null for none.</summary>
        static XmlElement Good(string tab, int index)
        {
            string root = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
            for (string dir = AppDomain.CurrentDomain.BaseDirectory; string.IsNullOrEmpty(root) && !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
                if (Directory.Exists(Path.Combine(dir, "src", "Resources")))
                    root = Path.Combine(dir, "src", "Resources");
            string table = Path.Combine(root ?? string.Empty, "GameDatabase/Table_Shop_Info.xml");
            if (!File.Exists(table))
                return null;
            var doc = new XmlDocument();
            doc.Load(table);
            return (XmlElement)doc.SelectSingleNode("/Table_Shop_Info/Tab[@Index='" + tab + "']/Item[@Index='" + index + "']");
        }

        static long Total(JsonData row, string key)
        {
            if (!row.IsObject || !row.Keys.Contains(key))
                return 0;
            JsonData v = row[key];
            return v.IsInt ? (int)v : v.IsLong ? (long)v : v.IsDouble ? (long)(double)v : 0;
        }

        static object Field(object o, string name)
        {
            var p = o == null ? null : o.GetType().GetProperty(name);
            return p == null ? null : p.GetValue(o, null);
        }

        static void Set(object o, string name, object value)
        {
            var p = o.GetType().GetProperty(name);
            if (p != null && value != null)
                p.SetValue(o, Convert.ChangeType(value, p.PropertyType), null);
        }
    }
}
