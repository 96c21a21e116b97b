// Stand-in of Unity's engine: component lookup, activation (Awake/OnEnable/OnDisable), cloning,
// destruction and the placeholder rule for objects made from missing prefabs (with the UI plug-in's
// buttons for a screen's handlers).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class SameObject : IEqualityComparer<Object>
    {
        public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
        public int GetHashCode(Object o) { return o.m_instanceId; }
    }

    internal static class ObjectModel
    {
        const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        // How deep the blank children of a placeholder are themselves wired.
        const int PlaceholderDepth = 3;

        internal static Component FindComponent(GameObject go, Type type)
        {
            foreach (Component c in go.m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        internal static T[] Collect<T>(GameObject go, bool children, bool includeInactive, bool firstOnly)
        {
            Component[] found = Collect(go, typeof(T), children, includeInactive, firstOnly);
            T[] result = new T[found.Length];
            for (int i = 0; i < found.Length; i++) result[i] = (T)(object)found[i];
            return result;
        }

        internal static Component[] Collect(GameObject go, Type type, bool children, bool includeInactive, bool firstOnly)
        {
            List<Component> found = new List<Component>();
            Gather(go, type, children, includeInactive, firstOnly, found);
            return found.ToArray();
        }

        static void Gather(GameObject go, Type type, bool children, bool includeInactive, bool firstOnly, List<Component> found)
        {
            if (!includeInactive && !go.activeInHierarchy && !go.m_isAsset) return;
            foreach (Component c in go.m_components)
            {
                if (c.m_destroyed || !type.IsInstanceOfType(c)) continue;
                found.Add(c);
                if (firstOnly) return;
            }
            if (!children) return;
            foreach (Transform child in go.m_transform.m_children)
            {
                Gather(child.m_gameObject, type, true, includeInactive, firstOnly, found);
                if (firstOnly && found.Count > 0) return;
            }
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            // Only the first type named by each RequireComponent is added here, while Unity also
            // adds the second and third types the attribute can name.
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (FindComponent(go, req.m_Type0) == null && !req.m_Type0.IsAbstract) AddComponent(go, req.m_Type0);
            Component c;
            try
            {
                c = (Component)Activator.CreateInstance(type, true);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
            c.m_gameObject = go;
            go.m_components.Add(c);
            // Unity never creates components or child objects to fill a new component's fields,
            // but on a placeholder object this stub does, so adding a component there can also add
            // blank child objects.
            if (go.m_placeholder) FillPlaceholder(c);
            Behaviour b = c as Behaviour;
            if (b != null) RefreshBehaviour(b);
            return c;
        }

        // A placeholder object holds whatever component is asked of it.
        internal static Component AddBlankComponent(GameObject go, Type type)
        {
            if (type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type)) return null;
            return AddComponent(go, type);
        }

        internal static GameObject AddBlankChild(GameObject parent, string name)
        {
            GameObject child = new GameObject(name, parent.m_isAsset);
            child.m_placeholder = true;
            child.m_placeholderDepth = parent.m_placeholderDepth + 1;
            child.m_layer = parent.m_layer;
            child.m_transform.SetParent(parent.m_transform, false);
            return child;
        }

        // Fills a placeholder component's serialized fields the way a prefab would have wired them:
        // object references with blank children, lists and arrays empty, strings "", serializable
        // classes (an AnimationCurve, ...) as new ones; a game component's button handlers get their
        // buttons (see WireUi).
        static void FillPlaceholder(Component c)
        {
            Type type = c.GetType();
            if (type.Assembly == typeof(Object).Assembly) return;
            GameObject go = c.m_gameObject;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(FieldFlags))
                {
                    if (!IsSerialized(f)) continue;
                    Type ft = f.FieldType;
                    object current = f.GetValue(c);
                    if (ft == typeof(string)) { if (current == null) f.SetValue(c, ""); }
                    else if (ft.IsArray) { if (current == null) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0)); }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) { if (current == null) f.SetValue(c, Activator.CreateInstance(ft)); }
                    else if (ft.IsClass && ft.IsSerializable && !ft.IsAbstract && !typeof(Object).IsAssignableFrom(ft) && ft.Assembly != typeof(object).Assembly
                        && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    { if (current == null) f.SetValue(c, Activator.CreateInstance(ft, true)); }
                    else if (typeof(Object).IsAssignableFrom(ft))
                    {
                        // Blank children stop at PlaceholderDepth: on an object at depth 3 or
                        // more, reference fields stay null. For example, a chain of references
                        // ends at the third blank child.
                        if ((Object)current != null || go.m_placeholderDepth >= PlaceholderDepth) continue;
                        if (ft == typeof(GameObject)) f.SetValue(c, AddBlankChild(go, f.Name));
                        else if (ft == typeof(Transform)) f.SetValue(c, AddBlankChild(go, f.Name).m_transform);
                        else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract)
                            f.SetValue(c, AddBlankChild(go, f.Name).GetComponent(ft));
                    }
                }
            }
            WireUi(c);
        }

        // The UI plug-in's part of a prefab's wiring (a screen's buttons for its handlers), found by
        // name so that the engine builds without the plug-in.
        static Action<Component> s_uiWiring;
        static bool s_uiWiringLooked;

        static void WireUi(Component c)
        {
            if (!s_uiWiringLooked)
            {
                s_uiWiringLooked = true;
                Type wiring = Type.GetType("UIHandlerButtons, Plugins");
                MethodInfo wire = wiring != null ? wiring.GetMethod("Wire", BindingFlags.Public | BindingFlags.Static) : null;
                if (wire != null) s_uiWiring = (Action<Component>)Delegate.CreateDelegate(typeof(Action<Component>), wire);
            }
            if (s_uiWiring != null) s_uiWiring(c);
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        // Awake/OnEnable/OnDisable for every behaviour of the object and its children whose state changed.
        internal static void RefreshActivation(GameObject go)
        {
            if (go == null || go.m_isAsset || go.m_destroyed) return;
            foreach (Component c in go.m_components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null) RefreshBehaviour(b);
            }
            if (!go.activeInHierarchy)
                foreach (Component c in go.m_components)
                    if (c is MonoBehaviour) Coroutines.StopAll((MonoBehaviour)c);
            foreach (Transform child in go.m_transform.m_children.ToArray()) RefreshActivation(child.m_gameObject);
        }

        internal static void RefreshBehaviour(Behaviour b)
        {
            GameObject go = b.m_gameObject;
            if (go == null || go.m_isAsset || b.m_destroyed) return;
            if (!b.m_awoken && go.activeInHierarchy)
            {
                b.m_awoken = true;
                Messages.Call(b, "Awake");
            }
            bool shouldEnable = b.m_enabled && b.m_awoken && !b.m_destroyed && go.activeInHierarchy;
            if (shouldEnable && !b.m_onEnableCalled)
            {
                b.m_onEnableCalled = true;
                Messages.Call(b, "OnEnable");
            }
            else if (!shouldEnable && b.m_onEnableCalled)
            {
                b.m_onEnableCalled = false;
                Messages.Call(b, "OnDisable");
            }
        }

        // ---- Instantiate ----

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (srcComp != null) srcGo = srcComp.m_gameObject;
            if (srcGo == null)
            {
                // The copy is made by MemberwiseClone, so the clone shares the original's lists,
                // arrays and class instances. Unity's Instantiate instead copies an asset's
                // serialized data into new values.
                Object copy = (Object)CloneAsset(original);
                copy.m_name = original.m_name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(new SameObject());
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = CloneTree(srcGo, map, pairs);
            clone.m_name = srcGo.m_name + "(Clone)";
            foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
            if (position.HasValue) clone.m_transform.position = position.Value;
            if (rotation.HasValue) clone.m_transform.rotation = rotation.Value;
            RefreshActivation(clone);
            return srcComp != null ? map[srcComp] : clone;
        }

        static object CloneAsset(Object original)
        {
            MethodInfo mc = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            Object copy = (Object)mc.Invoke(original, null);
            copy.m_instanceId = new Object().m_instanceId;
            copy.m_destroyed = false;
            return copy;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(src.m_name, false);
            go.m_tag = src.m_tag;
            go.m_layer = src.m_layer;
            go.m_activeSelf = src.m_activeSelf;
            go.m_placeholder = src.m_placeholder;
            go.m_placeholderDepth = src.m_placeholderDepth;
            map[src] = go;
            map[src.m_transform] = go.m_transform;
            pairs.Add(new KeyValuePair<Component, Component>(src.m_transform, go.m_transform));
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component copy;
                try { copy = (Component)Activator.CreateInstance(c.GetType(), true); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); continue; }
                copy.m_gameObject = go;
                Behaviour b = copy as Behaviour;
                if (b != null) { b.m_awoken = false; b.m_onEnableCalled = false; b.m_started = false; }
                go.m_components.Add(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in src.m_transform.m_children)
            {
                if (child.m_gameObject.m_destroyed) continue;
                GameObject childCopy = CloneTree(child.m_gameObject, map, pairs);
                childCopy.m_transform.m_parent = go.m_transform;
                go.m_transform.m_children.Add(childCopy.m_transform);
            }
            return go;
        }

        // Engine and plug-in stand-ins keep their whole state (Unity serializes it natively); game
        // scripts keep their serialized fields, as Unity's serializer copies them.
        static bool CopiesAllFields(Type t)
        {
            string asm = t.Assembly.GetName().Name;
            return asm == "UnityEngine" || asm == "Plugins";
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                bool all = CopiesAllFields(t);
                foreach (FieldInfo f in t.GetFields(FieldFlags))
                {
                    if (f.IsStatic || f.IsLiteral || f.IsNotSerialized) continue;
                    if (!all && !IsSerialized(f)) continue;
                    object value;
                    if (CopyValue(f.GetValue(src), f.FieldType, map, 0, all, out value)) f.SetValue(dst, value);
                }
            }
        }

        static bool CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth, bool all, out object result)
        {
            result = v;
            if (v == null) return true;
            Object uo = v as Object;
            if (uo != null)
            {
                Object mapped;
                if (map.TryGetValue(uo, out mapped)) result = mapped;
                return true;
            }
            Type vt = v.GetType();
            if (v is Delegate) return false;
            if (vt.IsPrimitive || vt.IsEnum || v is string || vt.IsValueType) return true;
            if (vt.IsArray)
            {
                Array src = (Array)v;
                if (src.Rank != 1) { result = src.Clone(); return true; }
                Array dst = Array.CreateInstance(vt.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    object e;
                    if (CopyValue(src.GetValue(i), vt.GetElementType(), map, depth + 1, all, out e)) dst.SetValue(e, i);
                }
                result = dst;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)v;
                IList dst = (IList)Activator.CreateInstance(vt);
                Type et = vt.GetGenericArguments()[0];
                foreach (object item in src)
                {
                    object e;
                    dst.Add(CopyValue(item, et, map, depth + 1, all, out e) ? e : null);
                }
                result = dst;
                return true;
            }
            if (vt.IsSerializable && depth < 7 && vt.GetConstructor(Type.EmptyTypes) != null && !typeof(IDictionary).IsAssignableFrom(vt))
            {
                object copy = Activator.CreateInstance(vt);
                for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(FieldFlags))
                    {
                        if (f.IsStatic || f.IsLiteral || f.IsNotSerialized || (!all && !IsSerialized(f))) continue;
                        object e;
                        if (CopyValue(f.GetValue(v), f.FieldType, map, depth + 1, all, out e)) f.SetValue(copy, e);
                    }
                result = copy;
                return true;
            }
            return all;
        }

        // ---- Destroy ----

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go != null) { DestroyGameObject(go, true); return; }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
                DestroyComponent(c);
                c.m_gameObject.m_components.Remove(c);
                return;
            }
            obj.m_destroyed = true;
        }

        static void DestroyGameObject(GameObject go, bool detach)
        {
            if (go.m_destroyed) return;
            foreach (Transform child in go.m_transform.m_children.ToArray()) DestroyGameObject(child.m_gameObject, false);
            foreach (Component c in go.m_components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
            go.m_destroyed = true;
            go.m_transform.m_destroyed = true;
            if (detach && go.m_transform.m_parent != null) go.m_transform.m_parent.m_children.Remove(go.m_transform);
            EngineLoop.Unregister(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_destroyed) return;
            Behaviour b = c as Behaviour;
            if (b != null)
            {
                if (b.m_onEnableCalled)
                {
                    b.m_onEnableCalled = false;
                    Messages.Call(b, "OnDisable");
                }
                if (b.m_awoken) Messages.Call(b, "OnDestroy");
            }
            c.m_destroyed = true;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                Coroutines.StopAll(mb);
                EngineLoop.CancelInvoke(mb, null);
            }
        }
    }
}
