// Stand-in for Unity's 2D physics: plain integration of Rigidbody2D and overlap tests of circle
// and axis-aligned box colliders, sending trigger and collision enter messages; no bouncing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        Vector2 force;
        float torque;

        public void AddForce(Vector2 f)
        {
            force += f;
        }

        public void AddTorque(float t)
        {
            torque += t;
        }

        internal void Step(float dt)
        {
            // No gravity is applied, and torque is divided by mass rather than by rotational
            // inertia as in Unity.
            velocity += force / mass * dt;
            velocity *= 1f / (1f + drag * dt);
            angularVelocity += torque / mass * dt;
            angularVelocity *= 1f / (1f + angularDrag * dt);
            force = Vector2.zero;
            torque = 0f;
            transform.position = transform.position + (Vector3)(velocity * dt);
            transform.rotation = Quaternion.Euler(0f, 0f, angularVelocity * dt) * transform.rotation;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal Vector3 Center { get { return transform.position; } }

        internal abstract Vector2 Extents { get; }

        internal abstract bool Circle { get; }

        public bool OverlapPoint(Vector2 point)
        {
            Vector2 d = point - (Vector2)Center;
            if (Circle) return d.magnitude <= Extents.x;
            // Boxes are tested axis-aligned, ignoring rotation, where Unity rotates a box collider
            // with its transform.
            return Math.Abs(d.x) <= Extents.x && Math.Abs(d.y) <= Extents.y;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Circle { get { return true; } }

        internal override Vector2 Extents
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
                return new Vector2(r, r);
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override bool Circle { get { return false; } }

        internal override Vector2 Extents
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector2(Math.Abs(size.x * s.x) / 2f, Math.Abs(size.y * s.y) / 2f);
            }
        }
    }

    public class Collision2D
    {
        public Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; private set; }

        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static List<Collider2D> Colliders()
        {
            var list = new List<Collider2D>();
            foreach (Component c in World.ActiveComponents())
            {
                if (c is Collider2D col) list.Add(col);
            }
            return list;
        }

        internal static void Forget()
        {
            touching.Clear();
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector2 d = (Vector2)(b.Center - a.Center);
            Vector2 ea = a.Extents, eb = b.Extents;
            if (a.Circle && b.Circle) return d.magnitude <= ea.x + eb.x;
            if (!a.Circle && !b.Circle) return Math.Abs(d.x) <= ea.x + eb.x && Math.Abs(d.y) <= ea.y + eb.y;
            Collider2D circle = a.Circle ? a : b, box = a.Circle ? b : a;
            Vector2 c = (Vector2)(circle.Center - box.Center);
            Vector2 e = box.Extents;
            Vector2 nearest = new Vector2(Math.Clamp(c.x, -e.x, e.x), Math.Clamp(c.y, -e.y, e.y));
            return (c - nearest).magnitude <= circle.Extents.x;
        }

        internal static void Step(float dt)
        {
            foreach (Component c in World.ActiveComponents())
            {
                if (c is Rigidbody2D rb) rb.Step(dt);
            }
            List<Collider2D> cols = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    // Contacts are reported even when neither object has a Rigidbody2D, which
                    // Unity requires, and any two colliders under the same root never touch, where
                    // Unity skips only colliders of the same body.
                    if (a.transform.root == b.transform.root || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            }
            touching = now;
            // Only enter messages are sent; Unity also sends stay and exit messages.
            foreach (var (a, b) in entered)
            {
                Send(a, b);
                Send(b, a);
            }
        }

        static void Send(Collider2D self, Collider2D other)
        {
            if (!World.Runs(self)) return;
            if (self.isTrigger || other.isTrigger) self.gameObject.SendMessage("OnTriggerEnter2D", other);
            else self.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));
        }
    }
}
