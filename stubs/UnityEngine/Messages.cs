// Stand-in of Unity's engine: the reflection calls behind messages (Awake, Update, SendMessage, ...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        // The script's own method of that name (searched from the script's class up to MonoBehaviour).
        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                MethodInfo none = null, one = null;
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0) none = none ?? m;
                    else if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) one = one ?? m;
                }
                if (arg != null && one != null) return one;
                if (none != null) return none;
                if (one != null) return one;
            }
            return null;
        }

        static MethodInfo Lifecycle(Type type, string name)
        {
            lock (s_cache)
            {
                Dictionary<string, MethodInfo> methods;
                if (!s_cache.TryGetValue(type, out methods)) s_cache[type] = methods = new Dictionary<string, MethodInfo>();
                MethodInfo m;
                if (methods.TryGetValue(name, out m)) return m;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object) && m == null; t = t.BaseType)
                    m = t.GetMethod(name, Flags, null, Type.EmptyTypes, null);
                methods[name] = m;
                return m;
            }
        }

        // Calls a message method without arguments; an exception is logged and the frame goes on.
        internal static void Call(Behaviour b, string name)
        {
            if (!(b is MonoBehaviour)) return;
            MethodInfo m = Lifecycle(b.GetType(), name);
            if (m == null) return;
            Invoke((MonoBehaviour)b, m, null, name);
        }

        internal static void Call(Behaviour b, string name, object arg)
        {
            if (!(b is MonoBehaviour)) return;
            MethodInfo m = FindMethod(b.GetType(), name, arg);
            if (m == null) return;
            Invoke((MonoBehaviour)b, m, m.GetParameters().Length == 0 ? null : new object[] { arg }, name);
        }

        static void Invoke(MonoBehaviour b, MethodInfo m, object[] args, string name)
        {
            try
            {
                object r = m.Invoke(b, args);
                IEnumerator routine = r as IEnumerator;
                if (routine != null) Coroutines.Start(b, routine, name);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        internal static void Send(GameObject go, string methodName, object value, SendMessageOptions options, bool broadcast, bool upwards)
        {
            List<GameObject> targets = new List<GameObject>();
            if (broadcast) Gather(go, targets);
            else if (upwards) for (Transform t = go.m_transform; t != null; t = t.m_parent) targets.Add(t.m_gameObject);
            else targets.Add(go);
            bool received = false;
            foreach (GameObject target in targets)
            {
                if (!target.activeInHierarchy && !target.m_isAsset) continue;
                foreach (Component c in target.m_components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null || b.m_destroyed) continue;
                    MethodInfo m = FindMethod(b.GetType(), methodName, value);
                    if (m == null) continue;
                    received = true;
                    Invoke(b, m, m.GetParameters().Length == 0 ? null : new object[] { value }, methodName);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        static void Gather(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.m_transform.m_children.ToArray()) Gather(child.m_gameObject, into);
        }
    }
}
