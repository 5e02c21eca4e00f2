// Stand-in for Unity physics (colliders, ray casts and overlap queries against collider world bounds, a kinematic-only Rigidbody integrator): the Unity engine can't be had here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Material sharedMaterial { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        internal virtual Bounds LocalBounds { get { return new Bounds(Vector3.zero, Vector3.zero); } }
        public Bounds bounds { get { var b = LocalBounds; return Physics.WorldBounds(transform, b.center, b.size); } }
        internal bool Active { get { return enabled && !m_destroyed && gameObject != null && gameObject.activeInHierarchy; } }

        // Ray against the world bounds (a sphere for SphereCollider).
        internal virtual bool Intersect(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            var b = bounds;
            Vector3 mn = b.min, mx = b.max, o = ray.origin, d = ray.direction;
            float tmin = 0f, tmax = maxDistance;
            int axis = -1; float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
                float lo = i == 0 ? mn.x : i == 1 ? mn.y : mn.z, hi = i == 0 ? mx.x : i == 1 ? mx.y : mx.z;
                if (Math.Abs(di) < 1e-9f) { if (oi < lo || oi > hi) return false; continue; }
                float t1 = (lo - oi) / di, t2 = (hi - oi) / di, s = -1f;
                if (t1 > t2) { var tmp = t1; t1 = t2; t2 = tmp; s = 1f; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            // A ray that starts inside the box leaves tmin at 0, so it hits at distance 0 with the
            // normal pointing back along the ray, while Unity does not detect a collider the ray
            // starts inside.
            var n = axis == 0 ? new Vector3(sign, 0f, 0f) : axis == 1 ? new Vector3(0f, sign, 0f) : axis == 2 ? new Vector3(0f, 0f, sign) : -d;
            hit = new RaycastHit { point = o + d * tmin, normal = n, distance = tmin, collider = this };
            return true;
        }
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            var r = new Ray(ray.origin, ray.direction.normalized);
            return Intersect(r, distance, out hitInfo);
        }
        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            var b = bounds;
            return Vector3.Max(b.min, Vector3.Min(b.max, position));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds LocalBounds { get { return new Bounds(center, size); } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;
        internal override Bounds LocalBounds { get { return new Bounds(center, Vector3.one * (radius * 2f)); } }
        internal float WorldRadius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
        internal override bool Intersect(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            var c = transform.TransformPoint(center);
            float r = WorldRadius;
            var oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction), cc = Vector3.Dot(oc, oc) - r * r, disc = b * b - cc;
            if (disc < 0f) return false;
            float sq = (float)Math.Sqrt(disc), t = -b - sq;
            // A ray starting inside the sphere (cc <= 0) likewise hits at distance 0, where Unity
            // reports no hit.
            if (t < 0f) t = cc <= 0f ? 0f : -b + sq;
            if (t < 0f || t > maxDistance) return false;
            var p = ray.origin + ray.direction * t;
            hit = new RaycastHit { point = p, normal = (p - c).normalized, distance = t, collider = this };
            return true;
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        internal override Bounds LocalBounds
        {
            get
            {
                var s = Vector3.one * (radius * 2f);
                float h = Math.Max(height, radius * 2f);
                if (direction == 0) s.x = h; else if (direction == 2) s.z = h; else s.y = h;
                return new Bounds(center, s);
            }
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }
        internal override Bounds LocalBounds
        {
            get
            {
                var m = sharedMesh;
                if (m == null) { var mf = gameObject.FindComponent(typeof(MeshFilter)) as MeshFilter; m = mf != null ? mf.sharedMesh : null; }
                return m != null ? m.bounds : new Bounds(Vector3.zero, Vector3.zero);
            }
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool freezeRotation { get; set; }
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        /// <summary>
        /// Velocity changes at once, while Unity applies the force during the next physics step.
        /// </summary>
        public void AddForce(Vector3 force) { if (!isKinematic) velocity += force * (Time.fixedDeltaTime / Math.Max(1e-6f, mass)); }
        /// <summary>
        /// This moves the transform immediately, while Unity's MovePosition and MoveRotation take
        /// effect in the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        /// <summary>
        /// Bodies have no sleep state in this stub, so this does nothing.
        /// </summary>
        public void WakeUp() { }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = ~4;
        public const int AllLayers = -1;
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        internal static Bounds WorldBounds(Transform t, Vector3 center, Vector3 size)
        {
            var h = size * 0.5f;
            Vector3 mn = Vector3.zero, mx = Vector3.zero;
            for (int i = 0; i < 8; i++)
            {
                var p = t.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
                if (i == 0) { mn = mx = p; } else { mn = Vector3.Min(mn, p); mx = Vector3.Max(mx, p); }
            }
            return new Bounds((mn + mx) * 0.5f, mx - mn);
        }

        static IEnumerable<Collider> Candidates(int layerMask)
        {
            foreach (var c in EngineLoop.s_colliders.ToArray())
                if (c.Active && !c.gameObject.IsAssetTree && ((1 << c.gameObject.layer) & layerMask) != 0) yield return c;
        }

        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float distance) { return RaycastAll(ray, distance, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
        {
            var r = new Ray(ray.origin, ray.direction.normalized);
            var hits = new List<RaycastHit>();
            foreach (var c in Candidates(layerMask)) if (c.Intersect(r, distance, out var h)) hits.Add(h);
            // Hits are sorted nearest first, while Unity's RaycastAll does not guarantee an order.
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return RaycastAll(new Ray(origin, direction), distance, layerMask);
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            var all = RaycastAll(ray, distance, layerMask);
            hitInfo = all.Length > 0 ? all[0] : default(RaycastHit);
            return all.Length > 0;
        }
        public static bool Raycast(Ray ray, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return RaycastAll(ray, distance, layerMask).Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            var l = new List<Collider>();
            foreach (var c in Candidates(layerMask))
            {
                if (c is SphereCollider sc)
                {
                    if ((sc.transform.TransformPoint(sc.center) - position).sqrMagnitude <= (radius + sc.WorldRadius) * (radius + sc.WorldRadius)) l.Add(c);
                    continue;
                }
                // Non-sphere colliders are tested by their world axis-aligned bounds, so they can
                // overlap here where Unity's real shapes would not.
                var b = c.bounds;
                var p = Vector3.Max(b.min, Vector3.Min(b.max, position));
                if ((p - position).sqrMagnitude <= radius * radius) l.Add(c);
            }
            return l.ToArray();
        }

        // One fixed step for non-kinematic bodies: gravity and velocity only (no contacts).
        internal static void Step(IEnumerable<Rigidbody> bodies, float dt)
        {
            foreach (var b in bodies)
            {
                if (b.isKinematic || b.m_destroyed || !b.gameObject.activeInHierarchy || b.gameObject.IsAssetTree) continue;
                if (b.useGravity) b.velocity += gravity * dt;
                if (b.drag > 0f) b.velocity *= Math.Max(0f, 1f - b.drag * dt);
                // angularVelocity is never applied, so bodies keep their rotation, unlike in
                // Unity.
                b.transform.position += b.velocity * dt;
            }
        }
    }
}
