// Stand-in for the Unity engine's 2D physics, not the engine itself: gravity and velocity for bodies
// (all dynamic), push-out from boxes, trigger and collision messages, a point query and a circle query.
// Boxes are axis-aligned; a circle counts as its bounding square; no rotation, bounce or friction.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Step moves each active body by gravity and velocity and pushes its solid colliders out of
    /// non-trigger boxes. It then sends OnCollisionEnter2D for pairs that have just started
    /// touching, and trigger enter and exit messages for overlaps that changed since the last step.
    /// Forget and Sweep drop colliders that have been removed.
    /// </summary>
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public float mass = 1;
        public Vector2 velocity;

        /// <summary>
        /// The position argument is ignored here, so no torque arises, unlike Unity.
        /// </summary>
        public void AddForceAtPosition(Vector2 force, Vector2 position, ForceMode2D mode)
        {
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        /// <summary>Half the size of its box in the world (a circle: of its bounding square).</summary>
        public abstract Vector2 Extents { get; }
        public Vector2 Center => (Vector2)(transform.position + Vector3.Scale(transform.lossyScale, offset));
        internal bool Live => gameObject.activeInHierarchy;

        internal bool Contains(Vector2 point)
        {
            Vector2 c = Center, e = Extents;
            return Math.Abs(point.x - c.x) <= e.x && Math.Abs(point.y - c.y) <= e.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public override Vector2 Extents => new Vector2(Math.Abs(size.x * transform.lossyScale.x), Math.Abs(size.y * transform.lossyScale.y)) / 2;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        public override Vector2 Extents
        {
            get
            {
                float r = radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
                return new Vector2(r, r);
            }
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static List<Collider2D> colliders = new List<Collider2D>();
        internal static List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        static HashSet<(Collider2D, Collider2D)> triggers = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset()
        {
            colliders.Clear(); bodies.Clear(); triggers.Clear(); contacts.Clear();
            gravity = new Vector2(0, -9.81f);
        }

        /// <summary>With a zero direction: the non-trigger collider that contains the point, if any.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored, unlike Unity, which casts along it; the first registered
            // match is returned, not the nearest.
            foreach (var c in colliders)
                if (!c.isTrigger && c.Live && c.Contains(origin)) return new RaycastHit2D { collider = c };
            return new RaycastHit2D();
        }

        /// <summary>Every collider that the circle touches.</summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            var found = new List<Collider2D>();
            foreach (var c in colliders)
            {
                if (!c.Live) continue;
                Vector2 center = c.Center, e = c.Extents;
                float dx = Math.Max(Math.Abs(point.x - center.x) - e.x, 0), dy = Math.Max(Math.Abs(point.y - center.y) - e.y, 0);
                if (dx * dx + dy * dy <= radius * radius) found.Add(c);
            }
            return found.ToArray();
        }

        /// <summary>Where a live collider is during a step.</summary>
        class Shape
        {
            public Collider2D collider;
            public Vector2 center, extents;
            public Shape(Collider2D c) { collider = c; center = c.Center; extents = c.Extents; }

            public bool Overlaps(Shape other, out Vector2 depth)
            {
                depth = new Vector2(extents.x + other.extents.x - Math.Abs(center.x - other.center.x), extents.y + other.extents.y - Math.Abs(center.y - other.center.y));
                return depth.x > 1e-5f && depth.y > 1e-5f;
            }
        }

        internal static void Step(float dt)
        {
            var shapes = new List<Shape>();
            var index = new Dictionary<Collider2D, Shape>();
            foreach (var c in colliders)
                if (c.Live) shapes.Add(index[c] = new Shape(c));
            var boxes = shapes.FindAll(s => s.collider is BoxCollider2D && !s.collider.isTrigger);
            var touching = new HashSet<(Collider2D, Collider2D)>();
            foreach (var body in bodies.ToArray())
            {
                if (!body.gameObject.activeInHierarchy) continue;
                body.velocity += gravity * body.gravityScale * dt;
                if (body.velocity == Vector2.zero) continue;
                body.transform.position += (Vector3)(body.velocity * dt);
                foreach (var component in body.gameObject.components.ToArray())
                    if (component is Collider2D own && index.TryGetValue(own, out var shape))
                    {
                        shape.center = own.Center;
                        if (!own.isTrigger) PushOut(body, shape, boxes, touching);
                    }
            }
            // Only the enter message is sent, whereas Unity also sends OnCollisionStay2D and
            // OnCollisionExit2D.
            foreach (var pair in touching)
                if (!contacts.Contains(pair)) Collide(pair.Item1, pair.Item2);
            contacts = touching;

            var overlapping = new HashSet<(Collider2D, Collider2D)>();
            // Trigger pairs are found between any colliders, with no Rigidbody2D needed on either
            // side, unlike Unity; no stay messages are sent.
            for (int i = 0; i < shapes.Count; i++)
            {
                if (!shapes[i].collider.isTrigger) continue;
                for (int j = 0; j < shapes.Count; j++)
                    if (shapes[j].collider.gameObject != shapes[i].collider.gameObject && shapes[i].Overlaps(shapes[j], out _))
                        overlapping.Add(i < j ? (shapes[i].collider, shapes[j].collider) : (shapes[j].collider, shapes[i].collider));
            }
            foreach (var pair in overlapping)
                if (!triggers.Contains(pair)) Trigger("OnTriggerEnter2D", pair);
            foreach (var pair in triggers)
                if (!overlapping.Contains(pair)) Trigger("OnTriggerExit2D", pair);
            triggers = overlapping;
        }

        /// <summary>Moves the body out of each box it overlaps, along the axis of least overlap.</summary>
        static void PushOut(Rigidbody2D body, Shape own, List<Shape> boxes, HashSet<(Collider2D, Collider2D)> touching)
        {
            foreach (var box in boxes)
            {
                if (box == own || !own.Overlaps(box, out Vector2 depth)) continue;
                if (box.collider.transform.IsChildOf(body.transform) || body.transform.IsChildOf(box.collider.transform)) continue;
                Vector2 a = own.center, b = box.center, push;
                if (depth.x < depth.y)
                {
                    push = new Vector2((a.x != b.x ? Math.Sign(a.x - b.x) : -Math.Sign(body.velocity.x)) * depth.x, 0);
                    body.velocity.x = 0;
                }
                else
                {
                    push = new Vector2(0, (a.y != b.y ? Math.Sign(a.y - b.y) : -Math.Sign(body.velocity.y)) * depth.y);
                    body.velocity.y = 0;
                }
                body.transform.position += (Vector3)push;
                own.center += push;
                touching.Add((own.collider, box.collider));
            }
        }

        static void Collide(Collider2D a, Collider2D b)
        {
            Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
            Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
        }

        static void Trigger(string message, (Collider2D, Collider2D) pair)
        {
            Engine.Send(pair.Item1.gameObject, message, pair.Item2);
            Engine.Send(pair.Item2.gameObject, message, pair.Item1);
        }

        /// <summary>A collider destroyed or deactivated leaves its triggers: both sides get the exit.</summary>
        internal static void Forget(Collider2D collider)
        {
            contacts.RemoveWhere(p => ReferenceEquals(p.Item1, collider) || ReferenceEquals(p.Item2, collider));
            foreach (var pair in new List<(Collider2D, Collider2D)>(triggers))
                if (ReferenceEquals(pair.Item1, collider) || ReferenceEquals(pair.Item2, collider))
                {
                    triggers.Remove(pair);
                    Trigger("OnTriggerExit2D", pair);
                }
        }

        internal static void Sweep()
        {
            colliders.RemoveAll(c => c.gameObject.destroyed);
            bodies.RemoveAll(b => b.gameObject.destroyed);
        }
    }
}
