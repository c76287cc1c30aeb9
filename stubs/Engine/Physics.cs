// Stand-in for the Unity engine (not Unity itself): plain physics on collider bounds. Rigidbodies
// move under force and gravity; trigger and collision messages follow overlapping bounds under
// Unity's rule; raycasts hit collider bounds. There is no collision response.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents { get { return size * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Intersects(Bounds o)
        {
            // The comparisons are strict, so boxes that only touch do not intersect here, while
            // Unity's Bounds.Intersects counts touching faces.
            return min.x < o.max.x && max.x > o.min.x && min.y < o.max.y && max.y > o.min.y && min.z < o.max.z && max.z > o.min.z;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        internal virtual Vector3 Extent { get { return Vector3.one * 0.5f; } }
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale, e = Extent;
                // The box follows scale but not rotation, so a rotated collider keeps an unrotated
                // box, while Unity's bounds enclose the rotated shape.
                Vector3 size = new Vector3(Math.Abs(s.x) * e.x, Math.Abs(s.y) * e.y, Math.Abs(s.z) * e.z) * 2;
                return new Bounds(transform.TransformPoint(center), size);
            }
        }
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t is object; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody r && r) return r;
                return null;
            }
        }
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Extent { get { return size * 0.5f; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        /// <summary>
        /// A sphere is treated as a cube whose side is twice the scaled radius.
        /// </summary>
        internal override Vector3 Extent { get { return Vector3.one * radius; } }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public CharacterController controller;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class CharacterController : Collider
    {
        public float height = 2, radius = 0.5f;
        public bool isGrounded;
        internal override Vector3 Extent { get { return new Vector3(radius, height / 2, radius); } }

        /// <summary>
        /// There is no sliding or step-up as in Unity: the whole motion is taken, else only its
        /// horizontal part, else nothing, and a hit message goes out for each blocking collider.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            List<Collider> hits = Blocking(start + motion);
            if (hits.Count == 0) { transform.position = start + motion; isGrounded = false; }
            else
            {
                Vector3 flat = new Vector3(motion.x, 0, motion.z);
                isGrounded = motion.y < 0;
                if (Blocking(start + flat).Count == 0) transform.position = start + flat;
            }
            foreach (Collider c in hits)
                Host.SendMessage(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = c, controller = this });
        }

        List<Collider> Blocking(Vector3 at)
        {
            Bounds b = bounds;
            b.center += at - transform.position;
            return Physics.Colliders().Where(c => !c.isTrigger && c.gameObject != gameObject && b.Intersects(c.bounds)).ToList();
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        internal Vector3 force;

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            if (mode == ForceMode.Impulse) velocity += f / mass;
            else if (mode == ForceMode.VelocityChange) velocity += f;
            else force += mode == ForceMode.Acceleration ? f * mass : f;
        }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void AddRelativeForce(Vector3 f) { AddForce(transform.rotation * f); }

        internal void Integrate(float dt)
        {
            if (isKinematic) { force = velocity = Vector3.zero; return; }
            velocity += force / mass * dt;
            force = Vector3.zero;
            if (useGravity) velocity += Physics.gravity * dt;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            transform.position += velocity * dt;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() { touching.Clear(); }

        internal static IEnumerable<Collider> Colliders()
        {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live);
        }

        static bool Body(Collider c) { return c is CharacterController || c.attachedRigidbody; }
        static bool Dynamic(Collider c) { Rigidbody r = c.attachedRigidbody; return r && !r.isKinematic; }
        static bool Related(Collider a, Collider b)
        {
            for (Transform t = a.transform; t is object; t = t.parent) if (t == b.transform) return true;
            for (Transform t = b.transform; t is object; t = t.parent) if (t == a.transform) return true;
            return false;
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody r in Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
                r.Integrate(dt);
            List<Collider> all = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (Related(a, b) || !a.bounds.Intersects(b.bounds)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (trigger ? (Body(a) || Body(b)) : (Dynamic(a) || Dynamic(b))) now.Add((a, b));
                }
            foreach (var p in now.Where(p => !touching.Contains(p)).ToList()) Send(p, "Enter");
            foreach (var p in touching.Where(p => !now.Contains(p)).ToList())
                if (p.Item1.Live && p.Item2.Live) Send(p, "Exit");
            touching = now;
        }

        static void Send((Collider a, Collider b) p, string phase)
        {
            bool trigger = p.a.isTrigger || p.b.isTrigger;
            Deliver(p.a, p.b, trigger, phase);
            Deliver(p.b, p.a, trigger, phase);
        }

        static void Deliver(Collider self, Collider other, bool trigger, string phase)
        {
            if (!self.Live || !other.Live) return;
            object arg = trigger ? (object)other : new Collision { collider = other };
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
            Host.SendMessage(self.gameObject, message, arg);
            Rigidbody r = self.attachedRigidbody;
            if (r && r.gameObject != self.gameObject) Host.SendMessage(r.gameObject, message, arg);
        }

        /// <summary>
        /// Hits are tested against axis-aligned bounds, not collider shapes, and a ray starting
        /// inside a box hits it at distance 0, while Unity ignores colliders that contain the ray
        /// origin.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
        {
            hit = default(RaycastHit);
            float best = maxDistance;
            foreach (Collider c in Colliders())
            {
                float d = Hit(ray, c.bounds);
                if (d >= 0 && d < best) { best = d; hit = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d }; }
            }
            return hit.collider is object;
        }

        static float Hit(Ray r, Bounds b)
        {
            float tmin = 0, tmax = float.PositiveInfinity;
            float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
            float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) return -1;
            }
            return tmin;
        }
    }

    public class PhysicsMaterial2D : Object
    {
        public float bounciness, friction;
    }

    public class Collider2D : Component
    {
        public bool enabled = true;
        public Vector2 offset;
        public PhysicsMaterial2D sharedMaterial;
        internal virtual bool Contains(Vector2 p) { return false; }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override bool Contains(Vector2 p)
        {
            Vector3 c = transform.position + (Vector3)offset;
            float r = radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
            return (new Vector3(p.x, p.y, 0) - new Vector3(c.x, c.y, 0)).magnitude <= r;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool freezeRotation;
        public float gravityScale = 1;
        /// <summary>
        /// This sets the position at once, while Unity moves the body during the next physics step.
        /// No 2D simulation runs, so velocity and gravityScale move nothing.
        /// </summary>
        public void MovePosition(Vector2 p) { transform.position = new Vector3(p.x, p.y, transform.position.z); }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>())
                .FirstOrDefault(c => c.enabled && c.Contains(point));
        }
    }
}
