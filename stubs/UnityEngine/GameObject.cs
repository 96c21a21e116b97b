// Stand-in of Unity's engine: GameObject (components, activation, tags, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_components = new List<Component>();
        [NonSerialized] internal Transform m_transform;
        [NonSerialized] internal bool m_activeSelf = true;
        [NonSerialized] internal string m_tag = "Untagged";
        [NonSerialized] internal int m_layer;
        [NonSerialized] internal bool m_isAsset;
        [NonSerialized] internal bool m_placeholder;
        [NonSerialized] internal int m_placeholderDepth;
        [NonSerialized] internal bool m_dontDestroyOnLoad;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            m_name = name;
            m_isAsset = asset;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (!asset) EngineLoop.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_transform; } }

        /// <summary>
        /// Any string is stored as the tag here. Unity instead throws for a tag that is not defined
        /// in its tag manager.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value; } }
        public int layer { get { return m_layer; } set { m_layer = value; } }

        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_activeSelf || m_destroyed) return false;
                Transform p = m_transform.m_parent;
                return p == null || p.m_gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            m_activeSelf = value;
            ObjectModel.RefreshActivation(this);
        }

        public T AddComponent<T>() where T : Component { return (T)ObjectModel.AddComponent(this, typeof(T)); }
        public Component AddComponent(Type componentType) { return ObjectModel.AddComponent(this, componentType); }

        // The old by-name form: the class is looked up in the loaded assemblies.
        public Component AddComponent(string className)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(className, false);
                if (type != null) return ObjectModel.AddComponent(this, type);
            }
            return ObjectModel.AddComponent(this, (Type)null);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            Component c = ObjectModel.FindComponent(this, type);
            // On a miss this stub falls back to ObjectModel.AddBlankComponent when m_placeholder
            // is set, so the lookup can add a component. Unity's GetComponent only returns null on
            // a miss.
            if (c == null && m_placeholder) c = ObjectModel.AddBlankComponent(this, type);
            return c;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }

        public T[] GetComponents<T>() { return ObjectModel.Collect<T>(this, false, true, false); }
        public Component[] GetComponents(Type type) { return ObjectModel.Collect(this, type, false, true, false); }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

        public Component GetComponentInChildren(Type type)
        {
            Component[] found = ObjectModel.Collect(this, type, true, false, true);
            if (found.Length > 0) return found[0];
            // Like GetComponent above, a miss on a placeholder object goes to AddBlankComponent
            // instead of returning null as in Unity.
            return m_placeholder ? ObjectModel.AddBlankComponent(this, type) : null;
        }

        public T[] GetComponentsInChildren<T>() { return ObjectModel.Collect<T>(this, true, false, false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return ObjectModel.Collect<T>(this, true, includeInactive, false); }
        public Component[] GetComponentsInChildren(Type type) { return ObjectModel.Collect(this, type, true, false, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return ObjectModel.Collect(this, type, true, includeInactive, false); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_transform; t != null; t = t.m_parent)
            {
                Component c = ObjectModel.FindComponent(t.m_gameObject, typeof(T));
                if (c != null) return (T)(object)c;
            }
            return default(T);
        }

        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            for (Transform t = m_transform; t != null; t = t.m_parent)
                if (includeInactive || t.m_gameObject.activeInHierarchy)
                    found.AddRange(ObjectModel.Collect<T>(t.m_gameObject, false, true, false));
            return found.ToArray();
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Messages.Send(this, methodName, value, options, false, false);
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy || go.m_name != first) continue;
                if (slash < 0) return go;
                if (go.m_transform.m_parent != null) continue;
                Transform t = go.m_transform.Find(path.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An unknown tag simply matches nothing here, so this gives an empty array and
            // FindGameObjectWithTag gives null. Unity throws for a tag that is not defined.
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in EngineLoop.SceneObjects())
                if (go.activeInHierarchy && go.m_tag == tag) found.Add(go);
            return found.ToArray();
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
