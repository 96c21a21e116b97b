// Stand-in of Unity's engine: cameras, lights, renderers, materials, shaders and textures. Nothing is
// drawn: they hold their values, and the camera does its projection maths.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        float m_fieldOfView = 60f;
        float m_orthographicSize = 5f;
        bool m_orthographic;
        float m_nearClipPlane = 0.3f;
        float m_farClipPlane = 1000f;
        float m_depth;
        int m_cullingMask = -1;
        Rect m_rect = new Rect(0f, 0f, 1f, 1f);
        Color m_backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        CameraClearFlags m_clearFlags = CameraClearFlags.Skybox;

        public float fieldOfView { get { return m_fieldOfView; } set { m_fieldOfView = value; } }
        public float orthographicSize { get { return m_orthographicSize; } set { m_orthographicSize = value; } }
        public bool orthographic { get { return m_orthographic; } set { m_orthographic = value; } }
        public float nearClipPlane { get { return m_nearClipPlane; } set { m_nearClipPlane = value; } }
        public float depth { get { return m_depth; } set { m_depth = value; } }
        public int cullingMask { get { return m_cullingMask; } set { m_cullingMask = value; } }
        public Rect rect { get { return m_rect; } set { m_rect = value; } }
        public Color backgroundColor { get { return m_backgroundColor; } set { m_backgroundColor = value; } }
        public CameraClearFlags clearFlags { get { return m_clearFlags; } set { m_clearFlags = value; } }
        public float aspect { get { return pixelWidth / Math.Max(1f, pixelHeight); } }
        float pixelWidth { get { return Screen.width * m_rect.width; } }
        float pixelHeight { get { return Screen.height * m_rect.height; } }
        Rect pixelRect { get { return new Rect(Screen.width * m_rect.x, Screen.height * m_rect.y, pixelWidth, pixelHeight); } }

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = ObjectModel.FindComponent(go, typeof(Camera)) as Camera;
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        // Camera space: x right, y up, looking down +z.
        Vector3 ViewportFromCamera(Vector3 c)
        {
            if (m_orthographic)
            {
                float h = m_orthographicSize, w = h * aspect;
                return new Vector3(c.x / (2f * w) + 0.5f, c.y / (2f * h) + 0.5f, c.z);
            }
            float t = Mathf.Tan(m_fieldOfView * 0.5f * Mathf.Deg2Rad);
            float z = c.z == 0f ? 1e-6f : c.z;
            return new Vector3(c.x / (z * t * aspect) * 0.5f + 0.5f, c.y / (z * t) * 0.5f + 0.5f, c.z);
        }

        Vector3 CameraFromViewport(Vector3 v)
        {
            if (m_orthographic)
            {
                float h = m_orthographicSize, w = h * aspect;
                return new Vector3((v.x - 0.5f) * 2f * w, (v.y - 0.5f) * 2f * h, v.z);
            }
            float t = Mathf.Tan(m_fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3((v.x - 0.5f) * 2f * v.z * t * aspect, (v.y - 0.5f) * 2f * v.z * t, v.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position) { return ViewportFromCamera(transform.InverseTransformPoint(position)); }
        public Vector3 ViewportToWorldPoint(Vector3 position) { return transform.TransformPoint(CameraFromViewport(position)); }

        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

        Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3((position.x - r.x) / Math.Max(1f, r.width), (position.y - r.y) / Math.Max(1f, r.height), position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 viewport = ScreenToViewportPoint(position);
            Vector3 near = ViewportToWorldPoint(new Vector3(viewport.x, viewport.y, m_nearClipPlane));
            Vector3 far = ViewportToWorldPoint(new Vector3(viewport.x, viewport.y, m_farClipPlane));
            return new Ray(near, far - near);
        }

        /// <summary>
        /// Empty here, while in Unity this call renders the camera's view once.
        /// </summary>
        public void Render() { }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public sealed class Light : Behaviour
    {
        float m_intensity = 1f;
        Color m_color = Color.white;
        float m_range = 10f;

        public float intensity { get { return m_intensity; } set { m_intensity = value; } }
        public Color color { get { return m_color; } set { m_color = value; } }
        public float range { get { return m_range; } set { m_range = value; } }
    }

    public sealed class LightProbes : Object
    {
    }

    public sealed class LightmapSettings
    {
        public static LightProbes lightProbes { get; set; }
    }

    public sealed class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public class Renderer : Component
    {
        bool m_enabled = true;
        Material[] m_materials = new Material[0];
        bool m_castShadows;
        bool m_receiveShadows;
        int m_sortingOrder;

        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
        /// <summary>
        /// True whenever the renderer is enabled and its object is active, unlike Unity, which is
        /// true only while some camera sees the renderer.
        /// </summary>
        public bool isVisible { get { return m_enabled && gameObject.activeInHierarchy; } }
        /// <summary>
        /// Built from the transform's position and lossy scale, ignoring mesh and rotation, unlike
        /// Unity's world-space box around the rendered geometry.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }

        Material sharedMaterial
        {
            get { return m_materials.Length > 0 ? m_materials[0] : null; }
            set { if (m_materials.Length == 0) m_materials = new Material[1]; m_materials[0] = value; }
        }

        Material[] sharedMaterials { get { return m_materials; } set { m_materials = value ?? new Material[0]; } }

        /// <summary>This renderer's own copy of its first material (made on first use, as Unity does).</summary>
        public Material material
        {
            get
            {
                if (m_materials.Length == 0) m_materials = new Material[] { new Material((Shader)null) };
                else if (!m_materials[0].m_instance) m_materials[0] = MakeInstance(m_materials[0]);
                return m_materials[0];
            }
            set { sharedMaterial = value; }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_materials.Length; i++)
                    if (m_materials[i] != null && !m_materials[i].m_instance) m_materials[i] = MakeInstance(m_materials[i]);
                // Hands back the renderer's own array, so writing into it changes the renderer;
                // Unity returns a copy, and the array must be assigned back.
                return m_materials;
            }
            set { sharedMaterials = value; }
        }

        static Material MakeInstance(Material m)
        {
            Material copy = m == null ? new Material((Shader)null) : new Material(m);
            copy.m_instance = true;
            return copy;
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        [NonSerialized] internal bool m_instance;
        Shader m_shader;
        readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        public Material(Shader shader) { m_shader = shader; m_name = shader == null ? "" : shader.name; }

        public Material(Material source)
        {
            m_shader = source.m_shader;
            m_name = source.m_name;
            foreach (KeyValuePair<string, object> kv in source.m_values) m_values[kv.Key] = kv.Value;
        }

        internal Material() : this((Shader)null) { }

        public Shader shader { get { return m_shader; } set { m_shader = value; } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return Get<Texture>("_MainTex", null); } set { SetTexture("_MainTex", value); } }

        T Get<T>(string key, T fallback) { object v; return m_values.TryGetValue(key, out v) && v is T ? (T)v : fallback; }

        /// <summary>
        /// True for any key set before and always for _Color and _MainTex, whatever the shader;
        /// Unity answers from the shader's declared properties.
        /// </summary>
        public bool HasProperty(string propertyName) { return m_values.ContainsKey(propertyName) || propertyName == "_Color" || propertyName == "_MainTex"; }
        public void SetColor(string propertyName, Color color) { m_values[propertyName] = color; }
        public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
        public void SetFloat(string propertyName, float value) { m_values[propertyName] = value; }
        public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
        public void SetInt(string propertyName, int value) { m_values[propertyName] = value; }
        public void SetTexture(string propertyName, Texture texture) { m_values[propertyName] = texture; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { m_values[propertyName + "#offset"] = offset; }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

        /// <summary>Shaders are looked up by name; every name resolves (drawing is a stand-in).</summary>
        public static Shader Find(string name)
        {
            // An unknown name makes and caches a new shader, unlike Unity, which returns null for
            // a shader it cannot find.
            Shader s;
            if (!s_shaders.TryGetValue(name, out s))
            {
                s = new Shader();
                s.m_name = name;
                s_shaders[name] = s;
            }
            return s;
        }
    }

    public class Texture : Object
    {
        internal int m_width;
        internal int m_height;

        public virtual int width { get { return m_width; } set { m_width = value; } }
        public virtual int height { get { return m_height; } set { m_height = value; } }
    }

    public sealed class Texture2D : Texture
    {
        Color[] m_pixels;

        public Texture2D(int width, int height) { m_width = width; m_height = height; m_pixels = new Color[width * height]; }
        internal Texture2D() : this(2, 2) { }

        /// <summary>
        /// Nothing is uploaded; in Unity, Apply sends the pixel changes to the GPU.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public bool Resize(int width, int height) { m_width = width; m_height = height; m_pixels = new Color[width * height]; return true; }
    }


    public struct LayerMask
    {
        static readonly List<string> s_names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        /// <summary>The built-in layers by name; any other name gets the next free user layer (8 up).</summary>
        public static int NameToLayer(string layerName)
        {
            // A new name takes the next free slot from 8 up, and -1 comes only once 32 slots are
            // used; Unity returns -1 for any name not defined in the project.
            lock (s_names)
            {
                int i = s_names.IndexOf(layerName);
                if (i >= 0) return i;
                while (s_names.Count < 8) s_names.Add("");
                if (s_names.Count >= 32) return -1;
                s_names.Add(layerName);
                return s_names.Count - 1;
            }
        }
    }
}
