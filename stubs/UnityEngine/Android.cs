// Stand-in of Unity's engine: the Java bridge of Android builds. There is no Java VM here: a call
// reaches no Java object and gives the default of the asked type.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string m_className;

        public AndroidJavaObject(string className, params object[] args) { m_className = className; }

        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
        public T GetStatic<T>(string fieldName) { return default(T); }
        public void Dispose() { }

        public override string ToString() { return m_className; }
    }

    public delegate void AndroidJavaRunnable();

    public sealed class AndroidJNIHelper
    {
        public static bool debug { get; set; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
