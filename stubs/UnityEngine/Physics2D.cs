// Stand-in for the Unity engine's 2D physics: dynamic bodies fall and move each fixed step, and
// box colliders that begin to overlap send OnTriggerEnter2D or OnCollisionEnter2D to both objects.
// There is no collision response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool isKinematic;
        public float gravityScale = 1f;
        public float mass = 1f;
        Vector2 force;
        float torque;

        /// <summary>Applied over the next fixed step.</summary>
        public void AddForce(Vector2 f) { force += f; }

        public void AddTorque(float t) { torque += t; }

        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                velocity += (new Vector2(0, -9.81f * gravityScale) + force / mass) * dt;
                // Torque is divided by mass here, where Unity divides it by the body's rotational
                // inertia.
                angularVelocity += torque / mass * dt;
                transform.position += (Vector3)(velocity * dt);
                transform.rotation = transform.rotation * Quaternion.AngleAxis(angularVelocity * dt, Vector3.forward);
            }
            force = Vector2.zero;
            torque = 0;
        }
    }

    /// <summary>A box of size and offset, under its transform's position, rotation and scale.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Rigidbody2D body { get { return gameObject.GetComponentInParent<Rigidbody2D>(); } }

        internal Vector2[] Corners()
        {
            float hx = size.x / 2, hy = size.y / 2;
            return new[] { new Vector2(-hx, -hy), new Vector2(hx, -hy), new Vector2(hx, hy), new Vector2(-hx, hy) }
                .Select(c => (Vector2)transform.TransformPoint(offset + c))
                .ToArray();
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    internal static class Physics
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step(float dt)
        {
            foreach (Rigidbody2D rb in World.components.OfType<Rigidbody2D>().ToArray())
                if (rb && rb.gameObject.activeInHierarchy) rb.Step(dt);

            Collider2D[] colliders = World.components.OfType<Collider2D>().Where(Live).ToArray();
            var boxes = colliders.ToDictionary(c => c, c => c.Corners());
            var bodies = colliders.ToDictionary(c => c, c => c.body);
            var now = new HashSet<(Collider2D, Collider2D)>();
            var begun = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = bodies[a], rb = bodies[b];
                    if (ra == rb && ra != null) continue;
                    if (!(ra != null && !ra.isKinematic) && !(rb != null && !rb.isKinematic)) continue;
                    if (!Overlap(boxes[a], boxes[b])) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) begun.Add((a, b));
                }
            }
            // Only the Enter messages exist here; Unity also sends Stay and Exit messages while
            // and after contacts last, which this stub never does.
            touching = now;
            foreach ((Collider2D a, Collider2D b) in begun)
            {
                // Both sides of a contact hear of it; a collider disabled by an earlier contact of the step is out.
                if (!Live(a) || !Live(b)) continue;
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a, b, "OnTriggerEnter2D", b);
                    Send(b, a, "OnTriggerEnter2D", a);
                }
                else
                {
                    Send(a, b, "OnCollisionEnter2D", new Collision2D { collider = b });
                    Send(b, a, "OnCollisionEnter2D", new Collision2D { collider = a });
                }
            }
        }

        static bool Live(Collider2D c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

        static void Send(Collider2D to, Collider2D other, string message, object arg)
        {
            foreach (MonoBehaviour mb in to.gameObject.GetComponents<MonoBehaviour>())
                if (mb.enabled) World.Invoke(mb, message, arg);
        }

        /// <summary>Separating axis test of two convex quadrilaterals.</summary>
        static bool Overlap(Vector2[] p, Vector2[] q)
        {
            foreach (Vector2[] shape in new[] { p, q })
            {
                for (int i = 0; i < 4; i++)
                {
                    Vector2 edge = shape[(i + 1) % 4] - shape[i];
                    var axis = new Vector2(-edge.y, edge.x);
                    float pMin = p.Min(v => Vector2.Dot(v, axis)), pMax = p.Max(v => Vector2.Dot(v, axis));
                    float qMin = q.Min(v => Vector2.Dot(v, axis)), qMax = q.Max(v => Vector2.Dot(v, axis));
                    if (pMax < qMin || qMax < pMin) return false;
                }
            }
            return true;
        }
    }
}
