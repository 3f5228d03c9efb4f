// Stand-in for the Unity engine: 2D colliders, Physics2D.Raycast against enabled Box/CircleColliders on the
// masked layers (nearest hit first), and trigger enter/exit between overlapping colliders when one is a
// trigger and one side has a Rigidbody2D. No forces, no collisions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1, mass = 1;
		public bool isKinematic, simulated = true;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
		public Bounds bounds { get { Rect b = Box; return new Bounds(new Vector3(b.center.x, b.center.y, transform.position.z), new Vector3(b.width, b.height, 0)); } }
		internal Vector2 Center { get { Vector3 s = transform.lossyScale; return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y); } }
		internal virtual Rect Box { get { Vector2 c = Center; return new Rect(c.x, c.y, 0, 0); } }
		public bool OverlapPoint(Vector2 p) { return Box.Contains(p) && Contains(p); }
		internal virtual bool Contains(Vector2 p) { return Box.Contains(p); }
		internal virtual float? Hit(Vector2 origin, Vector2 dir, float max)
		{
			// Slab test against the box.
			Rect b = Box;
			float tmin = 0, tmax = max;
			for (int axis = 0; axis < 2; axis++)
			{
				float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? dir.x : dir.y;
				float lo = axis == 0 ? b.xMin : b.yMin, hi = axis == 0 ? b.xMax : b.yMax;
				if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) return null; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return null;
			}
			return tmin;
		}
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Rect Box
		{
			get { Vector3 s = transform.lossyScale; float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y); Vector2 c = Center; return new Rect(c.x - w / 2, c.y - h / 2, w, h); }
		}
	}
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
		internal override Rect Box { get { float r = WorldRadius; Vector2 c = Center; return new Rect(c.x - r, c.y - r, 2 * r, 2 * r); } }
		internal override bool Contains(Vector2 p) { return (p - Center).magnitude <= WorldRadius; }
		internal override float? Hit(Vector2 origin, Vector2 dir, float max)
		{
			Vector2 m = origin - Center;
			float r = WorldRadius, b = Vector2.Dot(m, dir), c = m.sqrMagnitude - r * r;
			if (c <= 0) return 0;
			float disc = b * b - c;
			if (b > 0 || disc < 0) return null;
			float t = -b - (float)Math.Sqrt(disc);
			return t <= max ? t : (float?)null;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point, normal;
		public float distance, fraction;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public static implicit operator bool(RaycastHit2D h) { return h.collider != null; }
	}

	public static class Physics2D
	{
		/// <summary>
		/// Raycasts here hit trigger colliders whatever this flag says, unlike Unity, which leaves
		/// triggers out of its queries when it is false.
		/// </summary>
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		public static Vector2 gravity = new Vector2(0, -9.81f);
		public static bool queriesHitTriggers = true;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static IEnumerable<Collider2D> Colliders(int mask)
		{
			return Engine.AllSceneObjects().Where(g => g.activeInHierarchy && (mask & (1 << g.layer)) != 0)
				.SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled);
		}
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			Vector2 dir = direction.normalized;
			var hits = new List<RaycastHit2D>();
			foreach (Collider2D c in Colliders(layerMask))
			{
				float? t = c.Hit(origin, dir, distance);
				// The normal is always the reversed ray direction here, unlike Unity, which gives
				// the surface normal of the collider at the hit point.
				if (t.HasValue) hits.Add(new RaycastHit2D { collider = c, distance = t.Value, point = origin + dir * t.Value, normal = -dir, fraction = float.IsInfinity(distance) ? 0 : t.Value / distance });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			return RaycastAll(origin, direction, distance, layerMask).FirstOrDefault();
		}
		static float Distance(Collider2D c, Vector2 p)
		{
			if (c is CircleCollider2D cc) return Math.Max(0, (p - cc.Center).magnitude - cc.WorldRadius);
			Rect b = c.Box;
			float dx = Math.Max(Math.Max(b.xMin - p.x, 0), p.x - b.xMax), dy = Math.Max(Math.Max(b.yMin - p.y, 0), p.y - b.yMax);
			return (float)Math.Sqrt(dx * dx + dy * dy);
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			if (a is CircleCollider2D ca && b is CircleCollider2D cb) return (ca.Center - cb.Center).magnitude <= ca.WorldRadius + cb.WorldRadius;
			if (a is CircleCollider2D c1) return Distance(b, c1.Center) <= c1.WorldRadius;
			if (b is CircleCollider2D c2) return Distance(a, c2.Center) <= c2.WorldRadius;
			return a.Box.Overlaps(b.Box) || a.Box == b.Box;
		}

		/// <summary>One physics step: velocities move their bodies, then trigger enter/exit messages go out.</summary>
		internal static void Step()
		{
			foreach (Rigidbody2D rb in Engine.AllSceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody2D>()).ToList())
				if (!rb.isKinematic && rb.velocity != Vector2.zero) rb.transform.position += (Vector3)(rb.velocity * Time.fixedDeltaTime);
			List<Collider2D> all = Colliders(AllLayers).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
					if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
					if (Overlap(a, b)) now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
				}
			// Only enter and exit go out here; OnTriggerStay2D and the collision messages are
			// never sent, unlike Unity.
			foreach (var p in now.Where(p => !touching.Contains(p)).ToList()) Message(p, "OnTriggerEnter2D");
			foreach (var p in touching.Where(p => !now.Contains(p)).ToList()) Message(p, "OnTriggerExit2D");
			touching = now;
		}
		static void Message((Collider2D a, Collider2D b) p, string name)
		{
			if (p.a && p.a.gameObject.activeInHierarchy && p.b) Engine.Send(p.a.gameObject, name, p.b);
			if (p.b && p.b.gameObject.activeInHierarchy && p.a) Engine.Send(p.b.gameObject, name, p.a);
		}
		internal static void Reset() { touching.Clear(); }
	}
}
