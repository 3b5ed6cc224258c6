// Stand-in for Unity's 2D physics: box colliders, rigidbodies with gravity, contact messages, point and
// ray queries. Only what the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal virtual Bounds box { get { return new Bounds(transform.position, new Vector3(0, 0, 0)); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Bounds box
        {
            get
            {
                Vector3 p = transform.position, s = transform.lossyScale;
                return new Bounds(new Vector3(p.x + offset.x * s.x, p.y + offset.y * s.y, 0),
                                  new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // Boxes this close still touch, so a body resting on the ground keeps its contact.
        const float Gravity = 9.81f, Slop = 0.001f;
        internal static HashSet<KeyValuePair<Collider2D, Collider2D>> contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

        static List<Collider2D> Colliders()
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (GameObject g in Engine.objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is Collider2D && ((Collider2D)c).enabled) found.Add((Collider2D)c);
            return found;
        }

        static bool Live(Collider2D c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

        static bool Contains(Bounds b, Vector2 p) { return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y; }

        /// <summary>
        /// No layer mask is applied here, so objects on the Ignore Raycast layer are found too;
        /// Unity's default mask for OverlapPoint leaves that layer out.
        /// </summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            foreach (Collider2D c in Colliders())
                if (Contains(c.box, point)) return c;
            return null;
        }

        public static int OverlapPointNonAlloc(Vector2 point, Collider2D[] results)
        {
            int n = 0;
            foreach (Collider2D c in Colliders())
                if (n < results.Length && Contains(c.box, point)) results[n++] = c;
            return n;
        }

        /// <summary>
        /// The direction is not normalised here, so the ray reaches distance times the direction's
        /// length, while Unity measures distance along the unit direction; only collider is set in
        /// the result, where Unity also fills point, normal and distance.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float best = float.MaxValue;
            foreach (Collider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Bounds b = c.box;
                float near = 0, far = distance;
                if (Slab(origin.x, direction.x, b.min.x, b.max.x, ref near, ref far)
                    && Slab(origin.y, direction.y, b.min.y, b.max.y, ref near, ref far) && near < best)
                {
                    best = near;
                    hit.collider = c;
                }
            }
            return hit;
        }

        static bool Slab(float from, float dir, float lo, float hi, ref float near, ref float far)
        {
            if (Math.Abs(dir) < 1e-9f) return from >= lo && from <= hi;
            float a = (lo - from) / dir, b = (hi - from) / dir;
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
            return near <= far;
        }

        /// <summary>
        /// Gravity and velocity move each rigidbody; a rigidbody's collider meeting one without a rigidbody
        /// sends OnTriggerEnter2D or, between solids, is pushed out and sends OnCollisionEnter2D, once until
        /// the two separate. The rigidbody's side is told first.
        /// </summary>
        internal static void Step(float dt)
        {
            List<Collider2D> moving = new List<Collider2D>(), fixedOnes = new List<Collider2D>();
            foreach (Collider2D c in Colliders()) (c.GetComponent<Rigidbody2D>() ? moving : fixedOnes).Add(c);
            foreach (GameObject g in Engine.objects.ToArray())
            {
                Rigidbody2D body = g.GetComponent<Rigidbody2D>();
                if (!body || !g.activeInHierarchy) continue;
                body.velocity.y -= Gravity * body.gravityScale * dt;
                Vector3 p = g.transform.position;
                g.transform.position = new Vector3(p.x + body.velocity.x * dt, p.y + body.velocity.y * dt, p.z);
            }
            HashSet<KeyValuePair<Collider2D, Collider2D>> now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            foreach (Collider2D a in moving)
            {
                Rigidbody2D body = a.GetComponent<Rigidbody2D>();
                foreach (Collider2D b in fixedOnes)
                {
                    if (!Live(a) || !Live(b)) continue;
                    Bounds x = a.box, y = b.box;
                    float overlapX = Math.Min(x.max.x, y.max.x) - Math.Max(x.min.x, y.min.x);
                    float overlapY = Math.Min(x.max.y, y.max.y) - Math.Max(x.min.y, y.min.y);
                    if (overlapX < -Slop || overlapY < -Slop) continue;
                    KeyValuePair<Collider2D, Collider2D> pair = new KeyValuePair<Collider2D, Collider2D>(a, b);
                    now.Add(pair);
                    bool solid = !a.isTrigger && !b.isTrigger;
                    if (solid && overlapX > 0 && overlapY > 0)
                    {
                        Vector3 p = a.transform.position;
                        if (overlapX < overlapY)
                        {
                            a.transform.position = new Vector3(p.x + (x.center.x < y.center.x ? -overlapX : overlapX), p.y, p.z);
                            body.velocity.x = 0;
                        }
                        else
                        {
                            a.transform.position = new Vector3(p.x, p.y + (x.center.y < y.center.y ? -overlapY : overlapY), p.z);
                            body.velocity.y = 0;
                        }
                    }
                    if (contacts.Contains(pair)) continue;
                    if (solid) Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
                    else Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
                    if (!Live(b)) continue;
                    if (solid) Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
                    else Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
                }
            }
            // No exit or stay messages are sent when a pair drops out of contacts, unlike Unity's
            // OnCollisionExit2D and OnTriggerExit2D.
            contacts = now;
        }
    }
}
