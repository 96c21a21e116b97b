// Stand-in of the game's servers: the friends' name search, requests and lists on what the state keeps.
using System;
using System.Linq;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// A user's game friends are kept as friend_info_list, the requests it was sent as
    /// friend_request_info_list and those it sent as sended_req_list (the rows P_FRIEND_READ,
    /// P_FRIEND_REQUEST_READ and P_FRIEND_SENDED_REQUEST_READ answer). The name search answers the
    /// kept users whose nickname is the typed one; a request puts the asked user in the sender's sent
    /// requests and the sender in the asked user's requests, and its cancel takes both out; the answer
    /// to a request takes it out of both lists, and an acceptance puts each user in the other's
    /// friends, which a deletion takes each out of. A user's row is made from its account (nickname,
    /// level, public data), else from the row that named it.
    /// </summary>
    public static class Friends
    {
        public static void Answer(GameState top, GameState account, string methodName, object request, object answer)
        {
            long me = Convert.ToInt64(account.Get("user_no"));
            switch (methodName)
            {
                case "P_FRIEND_SEARCH_NICKNAME":
                    string name = (string)Field(request, "i_friend_nick_name") ?? string.Empty;
                    JsonData found = new JsonData();
                    found.SetJsonType(JsonType.Array);
                    foreach (GameState user in top.AllAccounts().Where(a => a != account && string.Equals(Own(top, a, "nick_name") as string, name, StringComparison.OrdinalIgnoreCase)))
                        found.Add(Row(top, user, null, "user_no"));
                    var results = answer.GetType().GetProperty("search_result");
                    results.SetValue(answer, JsonMapper.ToObject(found.ToJson(), results.PropertyType), null);
                    break;
                case "P_FRIEND_REQUEST_ADD":
                    long asked = (long)Field(request, "i_friend_user_no");
                    GameState target = top.OfUser(asked);
                    if (target == null)
                        break;
                    JsonData sent = Row(top, target, null, "user_no");
                    sent["upt_time"] = DateTime.Now.ToString("s");
                    Put(top, account, "sended_req_list", "user_no", asked, sent);
                    Put(top, target, "friend_request_info_list", "request_user_no", me, Row(top, account, null, "request_user_no"));
                    break;
                case "P_FRIEND_SENDED_REQUEST_D":
                    long recv = (long)Field(request, "i_recv_user_no");
                    Put(top, account, "sended_req_list", "user_no", recv, null);
                    Put(top, top.OfUser(recv), "friend_request_info_list", "request_user_no", me, null);
                    break;
                case "P_FRIEND_REQUEST_DELETE":
                    long from = (long)Field(request, "i_request_user_no");
                    GameState requester = top.OfUser(from);
                    JsonData asking = OwnRows(top, account, "friend_request_info_list").Cast<JsonData>().FirstOrDefault(r => Is(r, "request_user_no", from));
                    Put(top, account, "friend_request_info_list", "request_user_no", from, null);
                    Put(top, requester, "sended_req_list", "user_no", me, null);
                    if ((byte)Field(request, "i_accept") == 0 || (requester == null && asking == null))
                        break;
                    Put(top, account, "friend_info_list", "friend_user_no", from, Row(top, requester, asking, "friend_user_no"));
                    Put(top, requester, "friend_info_list", "friend_user_no", me, Row(top, account, null, "friend_user_no"));
                    break;
                case "P_FRIEND_DELETE":
                    long friend = (long)Field(request, "i_friend_user_no");
                    Put(top, account, "friend_info_list", "friend_user_no", friend, null);
                    Put(top, top.OfUser(friend), "friend_info_list", "friend_user_no", me, null);
                    break;
            }
        }

        /// <summary>A user's row: its number under numberKey, its nickname, level and public data; from its account where kept, else from the row that named it.</summary>
        static JsonData Row(GameState top, GameState user, JsonData named, string numberKey)
        {
            if (user == null)
            {
                JsonData copy = JsonMapper.ToObject(named.ToJson());
                copy[numberKey] = named["request_user_no"];
                copy.Remove("request_user_no");
                return copy;
            }
            JsonData row = new JsonData();
            row[numberKey] = Convert.ToInt64(user.Get("user_no"));
            row["nick_name"] = Convert.ToString(Own(top, user, "nick_name"));
            JsonData info = OwnRows(top, user, "user_info").Cast<JsonData>().FirstOrDefault(r => r.IsObject && r.Keys.Contains("user_level"));
            row["user_level"] = info != null ? (int)info["user_level"] : Convert.ToInt32(Own(top, user, "user_level") ?? 1);
            row["public_data"] = Convert.ToString(Own(top, user, "public_data"));
            row["user_status"] = 0;
            return row;
        }

        /// <summary>Puts the row in the user's list in place of the one of that number (none: takes it out); nothing for no user.</summary>
        static void Put(GameState top, GameState user, string key, string numberKey, long number, JsonData row)
        {
            if (user == null)
                return;
            JsonData rows = new JsonData();
            rows.SetJsonType(JsonType.Array);
            foreach (JsonData r in OwnRows(top, user, key).Cast<JsonData>().Where(r => !Is(r, numberKey, number)))
                rows.Add(r);
            if (row != null)
                rows.Add(row);
            user.Keep(key, rows);
        }

        static bool Is(JsonData row, string numberKey, long number)
        {
            return row.IsObject && row.Keys.Contains(numberKey) && Convert.ToInt64(row[numberKey].IsInt ? (int)row[numberKey] : (long)row[numberKey]) == number;
        }

        /// <summary>What the user's own account keeps under the key (not what it reads from the top level); null for none.</summary>
        static object Own(GameState top, GameState user, string key)
        {
            object v = user.Get(key);
            return user != top && ReferenceEquals(v, top.Get(key)) ? null : v;
        }

        static JsonData OwnRows(GameState top, GameState user, string key)
        {
            JsonData none = new JsonData();
            none.SetJsonType(JsonType.Array);
            return Own(top, user, key) == null ? none : user.Rows(key);
        }

        static object Field(object request, string name)
        {
            var p = request.GetType().GetProperty(name);
            return p == null ? null : p.GetValue(request, null);
        }
    }
}
