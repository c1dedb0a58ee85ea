// Stand-in for UnityEngine (Unity engine): physics — colliders and rigidbodies hold their values; raycasts hit the enabled box and sphere colliders of active objects; collision messages are never sent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }
    public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2, ContinuousSpeculative = 3 }

    public partial struct RaycastHit
    {
        internal Collider m_Collider;
        internal float m_Distance;
        public Collider collider { get { return m_Collider; } }
        public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }
        public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
    }

    public static partial class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            RaycastHit[] hits = Hits(ray, maxDistance);
            hitInfo = hits.Length > 0 ? hits[0] : default(RaycastHit);
            return hits.Length > 0;
        }
        public static RaycastHit[] RaycastAll(Ray ray) { return Hits(ray, float.PositiveInfinity); }

        /// <summary>The enabled box and sphere colliders of active objects that the ray enters within maxDistance, nearest first (a ray starting inside one does not hit it).</summary>
        static RaycastHit[] Hits(Ray ray, float maxDistance)
        {
            var hits = new List<RaycastHit>();
            foreach (var go in GameObject.AllLiveObjects())
                foreach (var c in go.GetComponents<Collider>())
                {
                    // Capsule and mesh colliders keep the base Enter, which always gives -1.
                    // Raycasts therefore never hit them in this stub, unlike Unity, which tests
                    // their real shapes.
                    float d = c.enabled ? c.Enter(ray) : -1f;
                    if (d >= 0f && d <= maxDistance) hits.Add(new RaycastHit { m_Collider = c, m_Distance = d });
                }
            hits.Sort((a, b) => a.m_Distance.CompareTo(b.m_Distance));
            return hits.ToArray();
        }
    }

    public partial class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return gameObject == null ? null : GetComponentInParent<Rigidbody>(); } }
        /// <summary>Distance along the ray to where it enters the collider, or -1.</summary>
        internal virtual float Enter(Ray ray) { return -1f; }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        /// <summary>The slabs of the box in its own space, where the ray's parameter is still the world distance.</summary>
        internal override float Enter(Ray ray)
        {
            Vector3 o = transform.InverseTransformPoint(ray.m_Origin) - center;
            Vector3 d = transform.InverseTransformPoint(ray.m_Origin + ray.m_Direction) - transform.InverseTransformPoint(ray.m_Origin);
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            Slab(o.x, d.x, size.x, ref near, ref far);
            Slab(o.y, d.y, size.y, ref near, ref far);
            Slab(o.z, d.z, size.z, ref near, ref far);
            return near >= 0f && near <= far ? near : -1f;
        }
        static void Slab(float o, float d, float size, ref float near, ref float far)
        {
            float half = Math.Abs(size) / 2f;
            if (d == 0f) { if (Math.Abs(o) > half) far = float.NegativeInfinity; return; }
            float a = (-half - o) / d, b = (half - o) / d;
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
        }
    }

    public partial class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override float Enter(Ray ray)
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            Vector3 oc = ray.m_Origin - transform.TransformPoint(center);
            float b = Vector3.Dot(oc, ray.m_Direction), disc = b * b - (Vector3.Dot(oc, oc) - r * r);
            return disc < 0f ? -1f : -b - (float)Math.Sqrt(disc);
        }
    }

    public partial class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        /// <summary>0 = X, 1 = Y, 2 = Z.</summary>
        public int direction { get; set; } = 1;
    }

    public partial class MeshCollider : Collider
    {
        public bool convex { get; set; }
    }

    public partial class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public RigidbodyInterpolation interpolation { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        /// <summary>
        /// Force and Acceleration change nothing here. The stored velocity is never moved by time,
        /// drag or gravity, since nothing is simulated. In Unity all four modes act on the body
        /// during the physics step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic && (mode == ForceMode.Impulse || mode == ForceMode.VelocityChange)) velocity += mode == ForceMode.Impulse ? force / Math.Max(mass, 1e-6f) : force; }
    }

    public partial class Joint : Component
    {
    }
    public partial class CharacterJoint : Joint
    {
    }}
