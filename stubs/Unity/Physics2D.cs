// Stand-in for the Unity engine's 2D physics: colliders answer point and sweep queries, rigid bodies keep
// their settings and the forces pushed on them; there is no simulation (the host reports contacts).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class PhysicsMaterial2D : Object { }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;

        /// <summary>The collider's outline in world space, or null for a circle.</summary>
        internal virtual Vector2[] Outline() => null;

        /// <summary>Whether a circle of radius r at world point p touches this collider.</summary>
        internal virtual bool Touches(Vector2 p, float r)
        {
            var o = Outline();
            if (o == null || o.Length == 0) return false;
            bool inside = false;
            for (int i = 0, j = o.Length - 1; i < o.Length; j = i++)
            {
                if ((o[i].y > p.y) != (o[j].y > p.y) && p.x < (o[j].x - o[i].x) * (p.y - o[i].y) / (o[j].y - o[i].y) + o[i].x) inside = !inside;
                var e = o[i] - o[j];
                float t = e.sqrMagnitude == 0 ? 0 : Mathf.Clamp01(Vector2.Dot(p - o[j], e) / e.sqrMagnitude);
                if (Vector2.Distance(p, o[j] + e * t) <= r) return true;
            }
            return inside;
        }

        internal static IEnumerable<Collider2D> Active() =>
            Engine.all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Collider2D>()).Where(c => c.enabled);

        /// <summary>Sweeps this collider along direction and lists the colliders of other objects that it meets, nearest first.</summary>
        public int Cast(Vector2 direction, RaycastHit2D[] results, float distance = float.PositiveInfinity, bool ignoreSiblingColliders = true)
        {
            Vector2 from = transform.TransformPoint(offset);
            float r = this is CircleCollider2D c ? c.WorldRadius : 0;
            distance = Math.Min(distance, 1e4f);
            int steps = Math.Min(200, (int)Math.Ceiling(distance / Math.Max(r / 2, 0.5f)));
            var hits = new List<RaycastHit2D>();
            foreach (var other in Active().Where(o => o.gameObject != gameObject))
                for (int i = 0; i <= steps; i++)
                {
                    float d = steps == 0 ? 0 : distance * i / steps;
                    var p = from + direction.normalized * d;
                    if (!other.Touches(p, r)) continue;
                    hits.Add(new RaycastHit2D { collider = other, distance = d, point = p });
                    break;
                }
            int n = 0;
            foreach (var h in hits.OrderBy(h => h.distance).Take(results.Length)) results[n++] = h;
            return n;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float WorldRadius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
        internal override bool Touches(Vector2 p, float r) => Vector2.Distance(p, transform.TransformPoint(offset)) <= WorldRadius + r;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2[] Outline() => new[] { new Vector2(-1, -1), new Vector2(1, -1), new Vector2(1, 1), new Vector2(-1, 1) }
            .Select(k => (Vector2)transform.TransformPoint(offset + new Vector2(k.x * size.x / 2, k.y * size.y / 2))).ToArray();
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
        public void SetPath(int index, Vector2[] path) { points = path; }
        internal override Vector2[] Outline() => points.Select(p => (Vector2)transform.TransformPoint(offset + p)).ToArray();
    }

    public class CompositeCollider2D : Collider2D
    {
        public enum GeometryType { Outlines, Polygons }
        public enum GenerationType { Synchronous, Manual }
        public GeometryType geometryType;
        public GenerationType generationType;
    }

    /// <summary>A 3D box, as the UI's buttons carry for taps; its enabled flag is what matters here.</summary>
    public class BoxCollider : Behaviour { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
        public Transform transform => collider ? collider.transform : null;
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1, mass = 1, drag, angularDrag = 0.05f, angularVelocity;
        public PhysicsMaterial2D sharedMaterial;
        /// <summary>The sum of the forces pushed on the body.</summary>
        public Vector2 totalForce;
        public void AddForce(Vector2 force) { totalForce += force; }
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapPointAll(Vector2 point) => Collider2D.Active().Where(c => c.Touches(point, 0)).ToArray();
    }
}
