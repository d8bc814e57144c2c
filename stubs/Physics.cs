// Stand-in for Unity's physics, kept plain: sphere and box colliders, raycasts, rigidbodies that
// fall and move by their velocity, and trigger and collision messages when colliders come to
// overlap. Wheel colliders keep their values; there are no vehicle dynamics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        internal bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger;

        internal virtual bool Raycast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            distance = 0;
            normal = Vector3.zero;
            return false;
        }
        internal virtual bool Contains(Vector3 point) { return false; }
        internal virtual bool HasShape { get { return false; } }
        // World-space bounds, used for overlaps.
        internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
        internal virtual Vector3 ClosestPoint(Vector3 point) { return transform.position; }

        internal bool Live { get { return !destroyed && m_Enabled && gameObject.activeInHierarchy; } }

        internal Rigidbody attachedBody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.m_Parent)
                {
                    Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        internal override bool HasShape { get { return true; } }
        internal override bool Contains(Vector3 point) { return (point - WorldCenter).sqrMagnitude < WorldRadius * WorldRadius; }
        internal override Vector3 ClosestPoint(Vector3 point)
        {
            Vector3 d = point - WorldCenter;
            return d.magnitude <= WorldRadius ? point : WorldCenter + d.normalized * WorldRadius;
        }
        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 r = Vector3.one * WorldRadius;
            min = WorldCenter - r;
            max = WorldCenter + r;
        }

        internal override bool Raycast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            Vector3 c = WorldCenter;
            float r = WorldRadius;
            Vector3 m = origin - c;
            float b = Vector3.Dot(m, direction);
            float q = m.sqrMagnitude - r * r;
            distance = 0;
            normal = Vector3.zero;
            float disc = b * b - q;
            if (disc < 0) return false;
            distance = -b - (float)Math.Sqrt(disc);
            if (distance < 0) return false;
            normal = (origin + direction * distance - c).normalized;
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override bool HasShape { get { return true; } }

        Vector3 Local(Vector3 world) { return transform.InverseTransformPoint(world) - center; }

        internal override bool Contains(Vector3 point)
        {
            Vector3 p = Local(point);
            return Math.Abs(p.x) < size.x / 2 && Math.Abs(p.y) < size.y / 2 && Math.Abs(p.z) < size.z / 2;
        }

        internal override Vector3 ClosestPoint(Vector3 point)
        {
            Vector3 p = Local(point);
            Vector3 h = size / 2;
            p = new Vector3(Mathf.Clamp(p.x, -h.x, h.x), Mathf.Clamp(p.y, -h.y, h.y), Mathf.Clamp(p.z, -h.z, h.z));
            return transform.TransformPoint(p + center);
        }

        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            min = Vector3.one * float.MaxValue;
            max = Vector3.one * float.MinValue;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + Vector3.Scale(size / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                Vector3 w = transform.TransformPoint(corner);
                min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
                max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
            }
        }

        internal override bool Raycast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            distance = 0;
            normal = Vector3.zero;
            Vector3 o = Local(origin);
            Vector3 d = transform.InverseTransformPoint(origin + direction) - center - o;
            Vector3 h = size / 2;
            float tmin = 0, tmax = float.MaxValue;
            int axis = -1;
            float sign = 0;
            for (int i = 0; i < 3; i++)
            {
                float oi = i == 0 ? o.x : i == 1 ? o.y : o.z;
                float di = i == 0 ? d.x : i == 1 ? d.y : d.z;
                float hi = i == 0 ? h.x : i == 1 ? h.y : h.z;
                if (Math.Abs(di) < 1e-9f)
                {
                    if (oi < -hi || oi > hi) return false;
                    continue;
                }
                float t1 = (-hi - oi) / di, t2 = (hi - oi) / di;
                float s = -1;
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s = 1; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (axis < 0) return false;
            Vector3 hitLocal = o + d * tmin + center;
            Vector3 hit = transform.TransformPoint(hitLocal);
            distance = Vector3.Distance(origin, hit);
            Vector3 n = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
            normal = transform.TransformDirection(n).normalized;
            return true;
        }
    }

    public struct JointSpring
    {
        public float spring;
        public float damper;
        public float targetPosition;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float steerAngle;
        public float sprungMass = 400;
        public float radius = 0.4f;
        public JointSpring suspensionSpring = new JointSpring { spring = 35000, damper = 4500, targetPosition = 0.5f };
        public float suspensionDistance = 0.3f;
        public float forceAppPointDistance;

        /// <summary>
        /// This gives the collider's own position and its rotation turned by steerAngle. Unity's
        /// pose also includes suspension travel and the wheel's spin about its axle.
        /// </summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation * Quaternion.Euler(0, steerAngle, 0);
        }
    }

    public class Rigidbody : Component
    {
        Vector3 m_Velocity;
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 centerOfMass;
        [NonSerialized] internal bool resting;
        [NonSerialized] internal bool hasMove;
        [NonSerialized] internal Vector3 moveTo;

        public Vector3 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; resting = false; }
        }

        public void MovePosition(Vector3 position)
        {
            moveTo = position;
            hasMove = true;
        }

        internal void Stop()
        {
            m_Velocity = Vector3.zero;
            resting = true;
        }
    }

    public class Collision
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void ClearContacts() { contacts.Clear(); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, Mathf.Infinity);
        }

        // The nearest enabled collider of an active object along the ray, triggers included; a
        // collider that holds the origin is skipped.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero) return false;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Engine.Colliders)
            {
                if (!c.Live || !c.HasShape || c.Contains(origin)) continue;
                float d;
                Vector3 n;
                if (c.Raycast(origin, dir, out d, out n) && d <= best)
                {
                    best = d;
                    found = true;
                    hitInfo = new RaycastHit { point = origin + dir * d, normal = n, distance = d, collider = c };
                }
            }
            return found;
        }

        /// <summary>
        /// Two boxes, or any pair without a sphere, count as touching whenever their world
        /// axis-aligned bounds meet. A rotated box can therefore overlap here where Unity's exact
        /// shape test finds no contact.
        /// </summary>
        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin, amax, bmin, bmax;
            a.Bounds(out amin, out amax);
            b.Bounds(out bmin, out bmax);
            if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z)
                return false;
            SphereCollider s = a as SphereCollider ?? b as SphereCollider;
            if (s == null) return true;
            Collider other = ReferenceEquals(s, a) ? b : a;
            Vector3 c = s.WorldCenter;
            if (other is SphereCollider)
                return Vector3.Distance(c, ((SphereCollider)other).WorldCenter) <= s.WorldRadius + ((SphereCollider)other).WorldRadius;
            return Vector3.Distance(other.ClosestPoint(c), c) <= s.WorldRadius;
        }

        // Moves the bodies and agents, then reports the overlaps that began in this step.
        internal static void Step(float dt)
        {
            foreach (Rigidbody r in Engine.Bodies.ToArray())
            {
                if (r.destroyed || !r.gameObject.activeInHierarchy) continue;
                if (r.hasMove)
                {
                    r.transform.position = r.moveTo;
                    r.hasMove = false;
                }
                else if (!r.isKinematic && !r.resting && dt > 0)
                {
                    Vector3 v = r.velocity;
                    if (r.useGravity) v += gravity * dt;
                    r.velocity = v;
                    r.transform.position += v * dt;
                }
            }
            foreach (AI.NavMeshAgent a in Engine.Agents.ToArray()) a.Move(dt);

            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider)> began = new List<(Collider, Collider)>();
            List<Collider> live = Engine.Colliders.FindAll(c => c.Live && c.HasShape);
            foreach (Collider a in live)
            {
                Rigidbody ra = a.attachedBody;
                if (ra == null) continue;
                foreach (Collider b in live)
                {
                    if (ReferenceEquals(a, b)) continue;
                    Rigidbody rb = b.attachedBody;
                    if (ReferenceEquals(ra, rb)) continue;
                    (Collider, Collider) key = rb != null && b.GetHashCode() < a.GetHashCode() ? (b, a) : (a, b);
                    if (now.Contains(key) || !Overlap(a, b)) continue;
                    now.Add(key);
                    if (!contacts.Contains(key)) began.Add(key);
                }
            }
            // Overlaps that end are simply dropped from the set. No OnTriggerExit, OnTriggerStay,
            // OnCollisionExit or OnCollisionStay is ever sent, unlike Unity, which reports those
            // too.
            contacts = now;
            foreach ((Collider a, Collider b) in began)
            {
                if (a.destroyed || b.destroyed) continue;
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.SendToObject(a.gameObject, "OnTriggerEnter", b);
                    Engine.SendToObject(b.gameObject, "OnTriggerEnter", a);
                    continue;
                }
                // A collision does not resolve contact or bounce, unlike Unity. It zeroes the
                // velocity of each non-kinematic body and marks it resting, so gravity no longer
                // moves it until a script sets its velocity again.
                Rigidbody ra = a.attachedBody, rb = b.attachedBody;
                bool aMoves = ra != null && !ra.isKinematic, bMoves = rb != null && !rb.isKinematic;
                if (!aMoves && !bMoves) continue;
                if (aMoves) ra.Stop();
                if (bMoves) rb.Stop();
                Engine.SendToObject(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                Engine.SendToObject(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
            }
        }
    }
}
