// Stand-in of Unity's engine: Application (levels, quit, platform, data path, log callbacks).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static string s_loadedLevelName = "";
        static string s_persistentDataPath;
        static readonly List<LogCallback> s_callbacks = new List<LogCallback>();
        static LogCallback s_callback;
        static LogCallback s_threadedCallback;

        public static RuntimePlatform platform { get { return EngineLoop.Platform; } }

        /// <summary>
        /// Always true here, while in the Unity editor it is false outside play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Stored only: Step never reads it, so it does not pace frames as Unity's does.
        /// </summary>
        public static int targetFrameRate { get; set; }
        public static string loadedLevelName { get { return s_loadedLevelName; } }

        /// <summary>EngineLoop.PersistentDataPath, else UNITY_PERSISTENT_DATA_PATH, else a folder under the user's local data.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_persistentDataPath == null)
                {
                    string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                    if (string.IsNullOrEmpty(path))
                        path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityPlayer");
                    Directory.CreateDirectory(path);
                    s_persistentDataPath = path;
                }
                return s_persistentDataPath;
            }
        }

        internal static void SetPersistentDataPath(string path)
        {
            if (path != null) Directory.CreateDirectory(path);
            s_persistentDataPath = path;
            PlayerPrefs.Reload();
        }

        /// <summary>
        /// Unlike Unity, nothing exits: Step then sends OnApplicationQuit once, and the host has to
        /// stop stepping itself.
        /// </summary>
        public static void Quit() { EngineLoop.RequestQuit(); }

        /// <summary>
        /// Only prints the address; unlike Unity, nothing is opened.
        /// </summary>
        public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL " + url); }

        public static void LoadLevel(string name) { EngineLoop.QueueLevel(name, false); }
        public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return EngineLoop.QueueLevel(levelName, true); }

        public static void RegisterLogCallback(LogCallback handler) { lock (s_callbacks) s_callback = handler; }
        public static void RegisterLogCallbackThreaded(LogCallback handler) { lock (s_callbacks) s_threadedCallback = handler; }

        internal static void Dispatch(string condition, string stackTrace, LogType type)
        {
            LogCallback a, b;
            lock (s_callbacks) { a = s_callback; b = s_threadedCallback; }
            if (a != null) a(condition, stackTrace, type);
            if (b != null && b != a) b(condition, stackTrace, type);
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        OSXDashboardPlayer = 4,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }
}
