// Stand-in for the Unity engine: the 2D physics that src/ uses (bodies, box colliders, triggers, rays).
using System;

namespace UnityEngine
{
    /// <summary>Its velocity moves its object each physics step; there is no gravity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box around its object.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector2 Min => (Vector2)transform.position + offset - size / 2;
        internal Vector2 Max => (Vector2)transform.position + offset + size / 2;

        internal bool Overlaps(BoxCollider2D other) =>
            Min.x < other.Max.x && other.Min.x < Max.x && Min.y < other.Max.y && other.Min.y < Max.y;

        internal bool Holds(Vector2 point) =>
            Min.x <= point.x && point.x <= Max.x && Min.y <= point.y && point.y <= Max.y;
    }

    /// <summary>The 3D box, only as a type.</summary>
    public class BoxCollider : Behaviour
    {
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }

        public Transform transform => collider == null ? null : collider.transform;
    }

    public static class Physics2D
    {
        /// <summary>
        /// The nearest enabled collider that the ray enters within distance. Colliders that hold the
        /// origin are skipped, so a ray cast from an object's centre does not hit the object itself.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity)
        {
            Vector2 d = direction.normalized;
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = distance;
            if (d == Vector2.zero) return hit;
            foreach (BoxCollider2D box in Host.Colliders())
            {
                if (box.Holds(origin)) continue;
                float enter = 0, leave = float.PositiveInfinity;
                if (!Slab(origin.x, d.x, box.Min.x, box.Max.x, ref enter, ref leave)) continue;
                if (!Slab(origin.y, d.y, box.Min.y, box.Max.y, ref enter, ref leave)) continue;
                if (enter <= leave && enter <= nearest)
                {
                    nearest = enter;
                    hit.collider = box;
                }
            }
            return hit;
        }

        /// <summary>Narrows [enter, leave] to where the ray lies between min and max on one axis.</summary>
        private static bool Slab(float origin, float d, float min, float max, ref float enter, ref float leave)
        {
            if (MathF.Abs(d) < 1e-9f) return min <= origin && origin <= max;
            float t1 = (min - origin) / d, t2 = (max - origin) / d;
            enter = MathF.Max(enter, MathF.Min(t1, t2));
            leave = MathF.Min(leave, MathF.Max(t1, t2));
            return true;
        }
    }
}
