// Stand-in for Unity's 2D physics (Collider2D, BoxCollider2D, CircleCollider2D, Rigidbody2D, Physics2D): not Unity.
// Plain shapes at their transform; the frame loop moves bodies and sends the trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Vector2 center => (Vector2)transform.position + offset;
        /// <summary>The Rigidbody2D on this object or the nearest parent.</summary>
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D r) return r;
                return null;
            }
        }
        public abstract bool OverlapPoint(Vector2 point);
        /// <summary>Half extents of the box this shape fits in.</summary>
        internal abstract Vector2 Extents { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Extents => size * 0.5f;
        public override bool OverlapPoint(Vector2 p) => Math.Abs(p.x - center.x) <= size.x / 2 && Math.Abs(p.y - center.y) <= size.y / 2;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 Extents => new Vector2(radius, radius);
        public override bool OverlapPoint(Vector2 p) => Vector2.Distance(p, center) <= radius;
    }

    public class PolygonCollider2D : Collider2D
    {
        /// <summary>The corners, around the object's position.</summary>
        public Vector2[] points = new Vector2[0];
        internal override Vector2 Extents => new Vector2(points.Max(p => Math.Abs(p.x)), points.Max(p => Math.Abs(p.y)));

        public override bool OverlapPoint(Vector2 p)
        {
            Vector2 local = p - center;
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
                if ((points[i].y > local.y) != (points[j].y > local.y)
                    && local.x < (points[j].x - points[i].x) * (local.y - points[i].y) / (points[j].y - points[i].y) + points[i].x)
                    inside = !inside;
            return inside;
        }

        /// <summary>Inside, or an edge within the radius of the point.</summary>
        internal bool Reaches(Vector2 p, float radius)
        {
            if (OverlapPoint(p)) return true;
            Vector2 local = p - center;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 edge = points[i] - points[j];
                float t = Math.Clamp(((local.x - points[j].x) * edge.x + (local.y - points[j].y) * edge.y) / (edge.x * edge.x + edge.y * edge.y), 0f, 1f);
                if (Vector2.Distance(local, points[j] + edge * t) <= radius) return true;
            }
            return false;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Transform transform => collider?.transform;
    }

    public static class Physics2D
    {
        /// <summary>The enabled colliders of active objects at a point, in creation order.</summary>
        public static List<Collider2D> AllAt(Vector2 point) => GameObject.scene.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && c.OverlapPoint(point)).ToList();

        /// <summary>The first collider at the origin (the game casts with a zero direction: a point query).</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = AllAt(origin).FirstOrDefault(), point = origin };
    }
}
