// Stand-in of Unity's engine: colliders, rigidbodies and Physics (values only; no simulation).
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool m_enabled = true;
        bool m_isTrigger;

        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
        /// <summary>
        /// Here a collider without its own override, such as CapsuleCollider, reports a zero-size
        /// box at the transform's position. Unity gives the world-space box the collider fills.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public sealed class BoxCollider : Collider
    {
        Vector3 m_center;
        Vector3 m_size = Vector3.one;

        public Vector3 center { get { return m_center; } set { m_center = value; } }
        public Vector3 size { get { return m_size; } set { m_size = value; } }

        public override Bounds bounds
        {
            // The size is scaled but the box is not widened for rotation, so a rotated box gives
            // too small an axis-aligned box. Unity's bounds enclose the rotated collider.
            get { return new Bounds(transform.TransformPoint(m_center), Vector3.Scale(m_size, transform.lossyScale)); }
        }
    }

    public sealed class CapsuleCollider : Collider
    {
        Vector3 m_center;
        float m_radius = 0.5f;
        float m_height = 2f;
        int m_direction = 1;

        public Vector3 center { get { return m_center; } set { m_center = value; } }
        public float radius { get { return m_radius; } set { m_radius = value; } }
        public float height { get { return m_height; } set { m_height = value; } }
        public int direction { get { return m_direction; } set { m_direction = value; } }
    }

    public sealed class Rigidbody : Component
    {
        /// <summary>No physics scene is simulated, so a sweep meets no collider.</summary>
        public RaycastHit[] SweepTestAll(Vector3 direction, float distance) { return new RaycastHit[0]; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
    }

    public sealed class Physics
    {
        /// <summary>No physics scene is simulated, so a ray meets no collider.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, -1); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, -1); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { RaycastHit hit; return Raycast(new Ray(origin, direction), out hit, distance, layerMask); }
    }
}
