// Stand-in for Unity's 2D physics (Unity is not on these machines): bodies, axis-aligned colliders,
// queries and the contact messages that the game's scripts use. No rotation, no friction.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float angularVelocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        // The body that moves this collider: its own object's, else the nearest parent's.
        internal Rigidbody2D body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var rb = t.GetComponent<Rigidbody2D>();
                    if (rb != null)
                        return rb;
                }
                return null;
            }
        }

        internal Vector2 center => transform.position;
        internal virtual Vector2 half => Vector2.zero;
        internal bool live => enabled && gameObject.activeInHierarchy;

        // How far a point lies outside this collider; 0 inside.
        internal virtual float Distance(Vector2 p)
        {
            float dx = MathF.Max(MathF.Abs(p.x - center.x) - half.x, 0f);
            float dy = MathF.Max(MathF.Abs(p.y - center.y) - half.y, 0f);
            return MathF.Sqrt(dx * dx + dy * dy);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override Vector2 half => new Vector2(size.x * MathF.Abs(transform.lossyScale.x), size.y * MathF.Abs(transform.lossyScale.y)) / 2f;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float worldRadius => radius * MathF.Max(MathF.Abs(transform.lossyScale.x), MathF.Abs(transform.lossyScale.y));
        internal override Vector2 half => new Vector2(worldRadius, worldRadius);

        internal override float Distance(Vector2 p) => MathF.Max((p - center).magnitude - worldRadius, 0f);
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit2D
    {
        /// <summary>
        /// Only the collider is filled here; Unity's RaycastHit2D also carries point, normal,
        /// distance and fraction, and converts to bool, which this struct does not.
        /// </summary>
        public Collider2D collider;
    }

    // While enabled with a connectedBody, the body keeps the offset it had to it when joined.
    public class FixedJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        internal Vector3? offset;
    }

    public struct LayerMask
    {
        // The project's layers, as its tag manager names them.
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Ground", "Furniture", "Enemy", "Box", "Camera" };

        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
    }

    public static class Physics2D
    {
        const float touch = 1e-3f;

        public static Vector2 gravity = new Vector2(0f, -9.81f);
        public static bool queriesStartInColliders = true;
        static readonly bool[,] ignored = new bool[32, 32];
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            ignored[layer1, layer2] = ignore;
            ignored[layer2, layer1] = ignore;
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Colliders(layerMask).FirstOrDefault(c => c.Distance(point) <= radius);

        // The nearest collider that the ray meets within distance.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 d = direction.normalized;
            Collider2D nearest = null;
            float best = distance;
            foreach (var c in Colliders(layerMask))
            {
                if (!queriesStartInColliders && c.Distance(origin) <= 0f)
                    continue;
                float near = 0f, far = distance;
                if (Slab(origin.x, d.x, c.center.x, c.half.x, ref near, ref far) && Slab(origin.y, d.y, c.center.y, c.half.y, ref near, ref far) && near <= best)
                {
                    best = near;
                    nearest = c;
                }
            }
            return new RaycastHit2D { collider = nearest };
        }

        static bool Slab(float o, float d, float c, float h, ref float near, ref float far)
        {
            if (MathF.Abs(d) < 1e-6f)
                return MathF.Abs(o - c) <= h;
            float t1 = (c - h - o) / d, t2 = (c + h - o) / d;
            near = MathF.Max(near, MathF.Min(t1, t2));
            far = MathF.Min(far, MathF.Max(t1, t2));
            return near <= far;
        }

        static List<Collider2D> Colliders(int layerMask = -1) =>
            Host.objects.Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0)
                .SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        static bool Ignored(Collider2D a, Collider2D b) => ignored[a.gameObject.layer, b.gameObject.layer];

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca)
                return b.Distance(a.center) <= ca.worldRadius + touch;
            if (b is CircleCollider2D cb)
                return a.Distance(b.center) <= cb.worldRadius + touch;
            return MathF.Abs(a.center.x - b.center.x) <= a.half.x + b.half.x + touch && MathF.Abs(a.center.y - b.center.y) <= a.half.y + b.half.y + touch;
        }

        internal static void Reset()
        {
            gravity = new Vector2(0f, -9.81f);
            queriesStartInColliders = true;
            Array.Clear(ignored);
            contacts.Clear();
        }

        // Moves the bodies, pushes them out of solid colliders that have no body, then sends the
        // trigger and collision messages for the contacts that began or ended.
        internal static void Step(float dt)
        {
            var colliders = Colliders();
            var bodies = Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList();
            // Joined bodies move last, after the bodies that they follow.
            foreach (var rb in bodies.OrderBy(rb => Joined(rb.GetComponent<FixedJoint2D>())))
            {
                var joint = rb.GetComponent<FixedJoint2D>();
                if (Joined(joint))
                {
                    joint.offset ??= rb.transform.position - joint.connectedBody.transform.position;
                    rb.transform.position = joint.connectedBody.transform.position + joint.offset.Value;
                    rb.velocity = joint.connectedBody.velocity;
                    continue;
                }
                if (joint != null)
                    joint.offset = null;
                rb.velocity = rb.velocity + gravity * rb.gravityScale * dt;
                rb.transform.position = rb.transform.position + (Vector3)(rb.velocity * dt);
                if (rb.angularVelocity != 0f)
                    rb.transform.rotation = Quaternion.AngleAxis(rb.angularVelocity * dt, Vector3.forward) * rb.transform.rotation;
                // Only bodies are pushed, and only out of solid colliders with no body, so solid
                // colliders on two different bodies overlap freely here while still getting
                // OnCollisionEnter2D; Unity would push them apart.
                foreach (var own in colliders.Where(c => !c.isTrigger && c.body == rb))
                    foreach (var wall in colliders.Where(c => !c.isTrigger && c.body == null && !Ignored(own, c)))
                        PushOut(rb, own, wall);
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ba = a.body, bb = b.body;
                    if ((ba != null || bb != null) && ba != bb && !Ignored(a, b) && Overlap(a, b))
                        now.Add((a, b));
                }
            var before = contacts;
            contacts = now;
            foreach (var pair in now.Where(p => !before.Contains(p)))
                Send(pair, "Enter");
            foreach (var pair in before.Where(p => !now.Contains(p) && p.Item1 && p.Item2))
                Send(pair, "Exit");
        }

        static bool Joined(FixedJoint2D joint) => joint != null && joint.enabled && joint.connectedBody != null;

        /// <summary>
        /// Both colliders are treated as their half-extent boxes, so a circle is pushed out of a
        /// wall as its bounding square, unlike Unity, which resolves the circle's real shape.
        /// </summary>
        static void PushOut(Rigidbody2D rb, Collider2D own, Collider2D wall)
        {
            Vector2 d = own.center - wall.center;
            float px = own.half.x + wall.half.x - MathF.Abs(d.x);
            float py = own.half.y + wall.half.y - MathF.Abs(d.y);
            if (px <= 0f || py <= 0f)
                return;
            float sx = d.x >= 0f ? 1f : -1f, sy = d.y >= 0f ? 1f : -1f;
            if (px < py)
            {
                rb.transform.position = rb.transform.position + new Vector3(sx * px, 0f);
                if (rb.velocity.x * sx < 0f)
                    rb.velocity = new Vector2(0f, rb.velocity.y);
            }
            else
            {
                rb.transform.position = rb.transform.position + new Vector3(0f, sy * py);
                if (rb.velocity.y * sy < 0f)
                    rb.velocity = new Vector2(rb.velocity.x, 0f);
            }
        }

        /// <summary>
        /// Only the Enter and Exit phases ever reach here; Unity also sends OnTriggerStay2D and
        /// OnCollisionStay2D on every step that a contact lasts.
        /// </summary>
        static void Send((Collider2D a, Collider2D b) pair, string phase)
        {
            if (pair.a.isTrigger || pair.b.isTrigger)
            {
                Host.Send(pair.a.gameObject, "OnTrigger" + phase + "2D", pair.b);
                Host.Send(pair.b.gameObject, "OnTrigger" + phase + "2D", pair.a);
            }
            else
            {
                Host.Send(pair.a.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = pair.b });
                Host.Send(pair.b.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = pair.a });
            }
        }
    }
}
