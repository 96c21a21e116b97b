// Stand-in of Unity's engine: Debug (log to standard output and to the registered log callbacks).
using System;

namespace UnityEngine
{
    public sealed class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        /// <summary>
        /// Internal here, while Unity's LogException is public; all messages go to standard output
        /// rather than the Unity console.
        /// </summary>
        internal static void LogException(Exception exception) { Write(LogType.Exception, exception); }

        static void Write(LogType type, object message)
        {
            string text;
            string stack;
            Exception e = message as Exception;
            if (e != null)
            {
                text = e.GetType().Name + ": " + e.Message;
                stack = e.StackTrace ?? "";
            }
            else
            {
                text = message == null ? "Null" : message.ToString();
                stack = type == LogType.Log ? "" : Environment.StackTrace;
            }
            Console.Out.WriteLine(type == LogType.Log ? text : type + ": " + text);
            if (e != null) Console.Out.WriteLine(stack);
            if (s_dispatching) return;
            s_dispatching = true;
            try { Application.Dispatch(text, stack, type); }
            finally { s_dispatching = false; }
        }

        [ThreadStatic] static bool s_dispatching;
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }
}
