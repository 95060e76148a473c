// Stand-in for the Unity engine: plain 2D physics. Bodies move by their velocity each fixed step,
// dynamic ones gain gravity; colliders are boxes that report when they start to overlap.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1f;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        internal Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        internal virtual Vector2 HalfSize => new Vector2(0.5f, 0.5f);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 HalfSize => size * 0.5f;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 HalfSize => new Vector2(radius, radius);
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        internal Collision2D(Collider2D collider) { this.collider = collider; }
    }

    public static class Physics2D
    {
        private static readonly Vector2 gravity = new Vector2(0, -9.81f);
        private static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>The layer collision matrix of the project's settings.</summary>
        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignoredLayers.Add((layer1, layer2));
            ignoredLayers.Add((layer2, layer1));
        }

        internal static void Clear()
        {
            ignoredLayers.Clear();
            touching.Clear();
        }

        internal static void Simulate(float step)
        {
            var live = Engine.LiveObjects().SelectMany(go => go.components).ToList();
            foreach (var body in live.OfType<Rigidbody2D>())
            {
                if (!body.isKinematic) body.velocity += gravity * (body.gravityScale * step);
                body.transform.position += (Vector3)body.velocity * step;
            }

            var colliders = live.OfType<Collider2D>().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D bodyA = a.attachedRigidbody, bodyB = b.attachedRigidbody;
                    if ((bodyA == null && bodyB == null) || bodyA == bodyB) continue;
                    if (ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer)) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    Report(a, bodyA, trigger ? (object)b : new Collision2D(b), trigger);
                    Report(b, bodyB, trigger ? (object)a : new Collision2D(a), trigger);
                }
            touching = now;
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 gap = a.transform.position - b.transform.position;
            Vector2 sizeA = Vector3.Scale(a.HalfSize, a.transform.lossyScale), sizeB = Vector3.Scale(b.HalfSize, b.transform.lossyScale);
            return System.Math.Abs(gap.x) < System.Math.Abs(sizeA.x) + System.Math.Abs(sizeB.x)
                && System.Math.Abs(gap.y) < System.Math.Abs(sizeA.y) + System.Math.Abs(sizeB.y);
        }

        /// <summary>The message goes to the collider's object and to its body's object.</summary>
        private static void Report(Collider2D collider, Rigidbody2D body, object other, bool trigger)
        {
            var targets = new List<GameObject> { collider.gameObject };
            if (body != null && body.gameObject != collider.gameObject) targets.Add(body.gameObject);
            foreach (var behaviour in targets.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
                if (behaviour.gameObject.IsLive) Engine.Send(behaviour, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", other);
        }
    }
}
