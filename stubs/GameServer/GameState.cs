// Stand-in of the game's servers: the in-memory state that requests store and later answers read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// Keeps what requests send (a field i_x is kept as x) and builds answers: result 0, each field
    /// o_x or x filled from what was kept under x, other strings empty, arrays and lists empty,
    /// nested records made the same way; a date not kept is the server's time (now) for the
    /// server's time fields and the zero date for the others.
    /// The top level keeps what every user reads; each signed-in user has an account of its own,
    /// read first, that requests of its session store into. The first user who signs in and is not
    /// kept under "users" has the top level itself as its account (the single-account state file).
    /// </summary>
    public class GameState
    {
        /// <summary>The fields that answer the server's current time unless a time is kept.</summary>
        static readonly string[] serverTimes = { "server_time", "ServerDateTime" };

        readonly Dictionary<string, object> kept = new Dictionary<string, object>();
        readonly object gate;
        /// <summary>The top level an account reads what it does not hold from; null for the top level.</summary>
        readonly GameState shared;
        // The top level's: the accounts by the sign-in's user id and by session, and whether a user
        // has the top level as its account.
        readonly Dictionary<string, GameState> users;
        readonly Dictionary<long, GameState> sessions;
        bool topTaken;
        long lastSession;

        public GameState()
        {
            gate = new object();
            users = new Dictionary<string, GameState>();
            sessions = new Dictionary<long, GameState>();
            kept["user_no"] = 1000001L;
        }

        GameState(GameState shared)
        {
            this.shared = shared;
            gate = shared.gate;
        }

        GameState Top { get { return shared ?? this; } }

        static string Key(string name, string prefix)
        {
            return name.StartsWith(prefix, StringComparison.Ordinal) ? name.Substring(prefix.Length) : name;
        }

        public void Store(object request)
        {
            if (request == null || request is byte[] || request is string)
                return;
            lock (gate)
            {
                foreach (PropertyInfo p in request.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!p.CanRead || p.GetIndexParameters().Length > 0)
                        continue;
                    object v = p.GetValue(request, null);
                    if (v != null)
                        kept[Key(p.Name, "i_")] = v;
                }
            }
        }

        public object Answer(Type type)
        {
            return Answer(type, null);
        }

        /// <summary>The answer of this account; a field o_target_x, and each field the target holds, from the target user's account.</summary>
        public object Answer(Type type, GameState target)
        {
            return Answer(type, target, null);
        }

        /// <summary>
        /// The answer of an operation: each field the object kept under the operation's name holds
        /// ({"P_CHARACTER_SELL": {"current_money": 101000}}) answers first, so that what another
        /// request stored does not answer for it; the other fields as Answer(type, target).
        /// </summary>
        public object Answer(Type type, GameState target, string operation)
        {
            lock (gate)
            {
                JsonData own = operation == null ? null : Find(operation) as JsonData;
                return Make(type, 0, target, own != null && own.IsObject ? own : null);
            }
        }

        /// <summary>What this account holds under the key, else the top level; null when nothing is kept.</summary>
        public object Get(string key)
        {
            lock (gate)
                return Find(key);
        }

        object Find(string key)
        {
            object v;
            if (kept.TryGetValue(key, out v))
                return v;
            return shared != null ? shared.Find(key) : null;
        }

        /// <summary>The value kept under the key, made a value of the type; null when none is kept or it does not fit.</summary>
        public object Get(string key, Type type)
        {
            object v = Get(key);
            return v != null && Fits(ref v, type) ? v : null;
        }

        /// <summary>Whether a kept value can stand in a field of the type (numbers converted, dates read).</summary>
        static bool Fits(ref object v, Type type)
        {
            if (type.IsInstanceOfType(v))
                return true;
            if (v is JsonData)
            {
                try { v = JsonMapper.ToObject(((JsonData)v).ToJson(), type); return true; }
                catch (Exception) { return false; }
            }
            if (type == typeof(DateTime) && v is string)
            {
                DateTime date;
                if (!DateTime.TryParse((string)v, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
                    return false;
                v = date;
                return true;
            }
            if (!(v is IConvertible) || !(type.IsPrimitive || type == typeof(string)))
                return false;
            try { v = Convert.ChangeType(v, type); return true; }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Keeps the members of a JSON object as if requests had sent them (an existing account):
        /// {"nick_name": "Local", "user_info": [{"user_level": 1}]} answers o_nick_name and the rows of o_user_info.
        /// A member "users" holds accounts by the user id their sign-in gives:
        /// {"users": {"local-user": {"user_no": 1000001, ...}, "friend-user": {"user_no": 1000002, ...}}}.
        /// </summary>
        public void Load(string json)
        {
            JsonData data = JsonMapper.ToObject(json);
            foreach (string key in data.Keys)
            {
                if (key == "users" && shared == null && data[key].IsObject)
                {
                    lock (gate)
                    {
                        foreach (string id in data[key].Keys)
                        {
                            GameState account;
                            if (!users.TryGetValue(id, out account) || account == this)
                                users[id] = account = NewAccount();
                            account.Load(data[key][id].ToJson());
                        }
                    }
                    continue;
                }
                Keep(key, Plain(data[key]));
            }
        }

        static object Plain(JsonData v)
        {
            return v.IsString ? (object)(string)v : v.IsBoolean ? (object)(bool)v : v.IsDouble ? (object)(double)v
                : v.IsInt ? (object)(int)v : v.IsLong ? (object)(long)v : v;
        }

        /// <summary>Keeps a value as if a request had sent it.</summary>
        public void Keep(string key, object value)
        {
            lock (gate)
                kept[key] = value;
        }

        /// <summary>
        /// The account of the user the sign-in names: the one kept for it, else the top level for the
        /// first user not kept (with a number no kept user has), else a new account, made as a new
        /// member is (a user number of its own and no nickname yet).
        /// </summary>
        public GameState SignIn(string userId)
        {
            GameState top = Top;
            lock (gate)
            {
                GameState account;
                if (top.users.TryGetValue(userId ?? string.Empty, out account))
                    return account;
                if (!top.topTaken)
                {
                    top.topTaken = true;
                    long userNo = Convert.ToInt64(top.kept["user_no"]);
                    if (top.users.Values.Any(a => Convert.ToInt64(a.kept["user_no"]) == userNo))
                        top.kept["user_no"] = top.Accounts().Select(a => Convert.ToInt64(a.kept["user_no"])).Max() + 1;
                    return top.users[userId ?? string.Empty] = top;
                }
                account = top.NewAccount();
                account.kept["nick_name"] = string.Empty;
                return top.users[userId ?? string.Empty] = account;
            }
        }

        /// <summary>A new account with the next free user number (a number kept later replaces it).</summary>
        GameState NewAccount()
        {
            long last = Accounts().Select(a => Convert.ToInt64(a.kept["user_no"])).Max();
            var account = new GameState(this);
            account.kept["user_no"] = last + 1;
            return account;
        }

        /// <summary>The kept accounts, then the top level.</summary>
        IEnumerable<GameState> Accounts()
        {
            return users.Values.Concat(new[] { this }).Distinct();
        }

        /// <summary>The kept accounts (signed in or only kept), then the top level.</summary>
        public List<GameState> AllAccounts()
        {
            lock (gate)
                return Top.Accounts().ToList();
        }

        /// <summary>Opens a new session for this account: its number is kept as session_no, and later requests name it.</summary>
        public long OpenSession()
        {
            GameState top = Top;
            lock (gate)
            {
                long session = ++top.lastSession;
                kept["session_no"] = session;
                top.sessions[session] = this;
                return session;
            }
        }

        /// <summary>The account whose session this is; the top level for none.</summary>
        public GameState OfSession(long session)
        {
            GameState top = Top;
            lock (gate)
            {
                GameState account;
                return top.sessions.TryGetValue(session, out account) ? account : top;
            }
        }

        /// <summary>The account of the user number (signed in or only kept), or null.</summary>
        public GameState OfUser(long userNo)
        {
            GameState top = Top;
            lock (gate)
                return top.Accounts().FirstOrDefault(a => a.kept.ContainsKey("user_no") && Convert.ToInt64(a.kept["user_no"]) == userNo);
        }

        /// <summary>
        /// Keeps a one-row array made from what is kept (a new member's row), as JSON so that every
        /// service's row type reads it, unless the account holds the key already; tells whether it made one.
        /// </summary>
        public bool KeepNewRow(string key, Type rowType)
        {
            lock (gate)
            {
                if (kept.ContainsKey(key))
                    return false;
                Array rows = Array.CreateInstance(rowType, 1);
                rows.SetValue(Make(rowType, 1, null, null), 0);
                kept[key] = JsonMapper.ToObject(JsonMapper.ToJson(rows));
                return true;
            }
        }

        /// <summary>The rows of a kept list (JSON), as this account sees them; an empty list for none.</summary>
        public JsonData Rows(string key)
        {
            lock (gate)
            {
                JsonData rows = Find(key) as JsonData;
                JsonData copy = rows != null && rows.IsArray ? JsonMapper.ToObject(rows.ToJson()) : new JsonData();
                copy.SetJsonType(JsonType.Array);
                return copy;
            }
        }

        object Make(Type type, int depth, GameState target, JsonData own)
        {
            if (type == typeof(string))
                return string.Empty;
            if (type.IsArray)
                return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsValueType || type.IsAbstract || type.IsInterface || type.GetConstructor(Type.EmptyTypes) == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            object o = Activator.CreateInstance(type);
            if (o is IList || depth > 2 || type.Namespace == "System")
                return o;
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanWrite || p.GetIndexParameters().Length > 0)
                    continue;
                string key = Key(p.Name, "o_");
                object v = null;
                if (own != null && ((IDictionary)own).Contains(key))
                    v = Plain(own[key]);
                if (v == null && target != null)
                    target.kept.TryGetValue(key.StartsWith("target_", StringComparison.Ordinal) ? key.Substring(7) : key, out v);
                if (v == null)
                    v = Find(key);
                if (v != null && (p.Name != "o_result" || own != null && ((IDictionary)own).Contains(key)) && Fits(ref v, p.PropertyType))
                    p.SetValue(o, v, null);
                else if (p.PropertyType == typeof(DateTime) && serverTimes.Contains(key))
                    p.SetValue(o, DateTime.Now, null);
                else if (!p.PropertyType.IsValueType)
                    p.SetValue(o, Make(p.PropertyType, depth + 1, target, null), null);
            }
            return o;
        }
    }
}
