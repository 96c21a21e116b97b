// Stand-in of Unity's engine: PlayerPrefs, kept in a file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public sealed class PlayerPrefs
    {
        static Dictionary<string, object> s_values;
        static readonly object s_lock = new object();

        /// <summary>
        /// Preferences live in this text file in the stub, while Unity keeps them in platform
        /// storage such as the Windows registry.
        /// </summary>
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        // One line a key: escaped key, tab, type letter (i, f, s), tab, escaped value.
        static Dictionary<string, object> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return s_values;
                foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    string key = Unescape(parts[0]), text = Unescape(parts[2]);
                    switch (parts[1])
                    {
                        case "i": s_values[key] = int.Parse(text, CultureInfo.InvariantCulture); break;
                        case "f": s_values[key] = float.Parse(text, CultureInfo.InvariantCulture); break;
                        default: s_values[key] = text; break;
                    }
                }
                return s_values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }

        static void Set(string key, object value) { lock (s_lock) Values[key] = value; }

        static object Get(string key) { lock (s_lock) { object v; return Values.TryGetValue(key, out v) ? v : null; } }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v = Get(key); return v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { object v = Get(key); return v is float ? (float)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v = Get(key); return v is string ? (string)v : defaultValue; }

        public static bool HasKey(string key) { return Get(key) != null; }
        public static void DeleteKey(string key) { lock (s_lock) Values.Remove(key); }

        /// <summary>
        /// In this stub only Save writes the file, so values set after the last Save are lost at
        /// exit. Unity also writes preferences when the application quits.
        /// </summary>
        public static void Save()
        {
            lock (s_lock)
            {
                if (s_values == null) return;
                StringBuilder b = new StringBuilder();
                foreach (KeyValuePair<string, object> kv in s_values)
                {
                    string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                    string text = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture)
                        : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                    b.Append(Escape(kv.Key)).Append('\t').Append(type).Append('\t').Append(Escape(text)).Append('\n');
                }
                File.WriteAllText(FilePath, b.ToString(), Encoding.UTF8);
            }
        }

        // The host switches data folders between runs (tests): read again from the new file.
        internal static void Reload() { lock (s_lock) s_values = null; }
    }
}
