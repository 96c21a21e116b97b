// Stand-in of the game's servers: the in-memory state that requests store and later answers read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// Keeps what requests send (a field i_x is kept as x) and builds answers: result 0, each field
    /// o_x or x filled from what was kept under x, other strings empty, arrays and lists empty,
    /// nested records made the same way.
    /// </summary>
    public class GameState
    {
        readonly Dictionary<string, object> kept = new Dictionary<string, object>();
        readonly object gate = new object();

        public GameState()
        {
            kept["user_no"] = 1000001L;
        }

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
            lock (gate)
                return Make(type, 0);
        }

        /// <summary>Whether a kept value can stand in a field of the type (numbers converted).</summary>
        static bool Fits(ref object v, Type type)
        {
            if (type.IsInstanceOfType(v))
                return true;
            if (v is JsonData)
            {
                try { v = JsonMapper.ToObject(((JsonData)v).ToJson(), type); return true; }
                catch (Exception) { return false; }
            }
            if (!(v is IConvertible) || !(type.IsPrimitive || type == typeof(string)))
                return false;
            try { v = Convert.ChangeType(v, type); return true; }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Keeps the members of a JSON object as if requests had sent them (an existing account):
        /// {"nick_name": "Local", "user_info": [{"user_level": 1}]} answers o_nick_name and the rows of o_user_info.
        /// </summary>
        public void Load(string json)
        {
            JsonData data = JsonMapper.ToObject(json);
            foreach (string key in data.Keys)
            {
                JsonData v = data[key];
                Keep(key, v.IsString ? (object)(string)v : v.IsBoolean ? (object)(bool)v : v.IsDouble ? (object)(double)v
                    : v.IsInt ? (object)(int)v : v.IsLong ? (object)(long)v : v);
            }
        }

        /// <summary>Keeps a value as if a request had sent it.</summary>
        public void Keep(string key, object value)
        {
            lock (gate)
                kept[key] = value;
        }

        /// <summary>
        /// Keeps a one-row array made from what is kept (a new member's row), as JSON so that every
        /// service's row type reads it, unless the key is kept already; tells whether it made one.
        /// </summary>
        public bool KeepNewRow(string key, Type rowType)
        {
            lock (gate)
            {
                if (kept.ContainsKey(key))
                    return false;
                Array rows = Array.CreateInstance(rowType, 1);
                rows.SetValue(Make(rowType, 1), 0);
                kept[key] = JsonMapper.ToObject(JsonMapper.ToJson(rows));
                return true;
            }
        }

        object Make(Type type, int depth)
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
                object v;
                if (kept.TryGetValue(Key(p.Name, "o_"), out v) && p.Name != "o_result" && Fits(ref v, p.PropertyType))
                    p.SetValue(o, v, null);
                else if (!p.PropertyType.IsValueType)
                    p.SetValue(o, Make(p.PropertyType, depth + 1), null);
            }
            return o;
        }
    }
}
