// Stand-in for Unity's 2D physics: colliders, Rigidbody2D and the layer matrix. Plain overlap tests, no forces.
using System;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal Vector2 Center { get { return transform.position; } }

        internal Vector2 Scale
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector2(Math.Abs(s.x), Math.Abs(s.y));
            }
        }

        // A circle gives its radius; a box gives its half size.
        internal abstract bool IsCircle { get; }
        internal abstract Vector2 Extent { get; }

        internal static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector2 d = b.Center - a.Center;
            if (a.IsCircle && b.IsCircle)
            {
                float r = a.Extent.x + b.Extent.x;
                return d.sqrMagnitude < r * r;
            }
            if (!a.IsCircle && !b.IsCircle)
                return Math.Abs(d.x) < a.Extent.x + b.Extent.x && Math.Abs(d.y) < a.Extent.y + b.Extent.y;
            Collider2D circle = a.IsCircle ? a : b, box = a.IsCircle ? b : a;
            Vector2 rel = circle.Center - box.Center;
            var nearest = new Vector2(Math.Clamp(rel.x, -box.Extent.x, box.Extent.x), Math.Clamp(rel.y, -box.Extent.y, box.Extent.y));
            return (rel - nearest).sqrMagnitude < circle.Extent.x * circle.Extent.x;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool IsCircle { get { return true; } }

        internal override Vector2 Extent
        {
            get
            {
                Vector2 s = Scale;
                float r = radius * Math.Max(s.x, s.y);
                return new Vector2(r, r);
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override bool IsCircle { get { return false; } }

        internal override Vector2 Extent
        {
            get
            {
                Vector2 s = Scale;
                return new Vector2(size.x * s.x / 2, size.y * s.y / 2);
            }
        }
    }

    // Treated as its bounding box.
    public class CapsuleCollider2D : BoxCollider2D { }

    public class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; private set; }

        public GameObject gameObject { get { return collider.gameObject; } }
    }

    // One flag: every axis held; its complement frees them all.
    [Flags]
    public enum RigidbodyConstraints2D
    {
        /// <summary>
        /// Unity gives FreezeAll the value 7, the union of FreezePositionX, FreezePositionY and
        /// FreezeRotation, flags that this stub lacks.
        /// </summary>
        FreezeAll = 1
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public RigidbodyConstraints2D constraints;
    }

    public static class Physics2D
    {
        static readonly bool[,] ignored = new bool[32, 32];

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2)
        {
            return ignored[layer1, layer2];
        }

        internal static void Reset()
        {
            Array.Clear(ignored);
        }
    }
}
