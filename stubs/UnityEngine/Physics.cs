// Stand-in for the Unity engine's 2D physics (the engine is not available here), kept plain:
// Rigidbody2D bodies move under velocity, gravity and forces (no collision response); overlapping
// collider bounds where one is a trigger and one has a Rigidbody2D send OnTriggerEnter2D / Stay2D
// to both objects; Physics2D.Raycast hits BoxCollider2D and EdgeCollider2D, and
// Physics.Raycast tests the same colliders in the plane of the game.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		Vector2 m_force;
		/// <summary>
		/// There is no mass: Step adds the summed force to velocity times dt, as if mass were 1.
		/// Unity divides the force by the body's mass.
		/// </summary>
		public void AddForce(Vector2 force) { m_force += force; }

		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity += (Physics2D.gravity + m_force) * dt;
				transform.position += (Vector3)(velocity * dt);
			}
			m_force = Vector2.zero;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody2D>() != null) return t.GetComponent<Rigidbody2D>();
				return null;
			}
		}
		internal virtual bool Raycast(Vector2 o, Vector2 d, float max, out float dist, out Vector2 normal)
		{
			dist = 0;
			normal = Vector2.zero;
			return false;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.TransformPoint(offset), new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0));
			}
		}
		internal override bool Raycast(Vector2 o, Vector2 d, float max, out float dist, out Vector2 normal)
		{
			Bounds b = bounds;
			dist = 0;
			normal = -d;
			if (o.x >= b.min.x && o.x <= b.max.x && o.y >= b.min.y && o.y <= b.max.y) return true;
			float tmin = 0, tmax = max;
			Vector2 n = Vector2.zero;
			float[] lo = { b.min.x, b.min.y }, hi = { b.max.x, b.max.y }, os = { o.x, o.y }, ds = { d.x, d.y };
			for (int i = 0; i < 2; i++)
			{
				if (Mathf.Abs(ds[i]) < 1e-7f)
				{
					if (os[i] < lo[i] || os[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - os[i]) / ds[i], t2 = (hi[i] - os[i]) / ds[i];
				float sign = -1;
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; sign = 1; }
				if (t1 > tmin) { tmin = t1; n = i == 0 ? new Vector2(sign, 0) : new Vector2(0, sign); }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			dist = tmin;
			normal = n;
			return true;
		}
	}

	/// <summary>A line through points given in the object's local space.</summary>
	public class EdgeCollider2D : Collider2D
	{
		public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
		Vector2 World(int i) { return transform.TransformPoint(points[i] + offset); }
		public override Bounds bounds
		{
			get
			{
				Vector2 min = World(0), max = min;
				for (int i = 1; i < points.Length; i++)
				{
					Vector2 p = World(i);
					min = new Vector2(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y));
					max = new Vector2(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y));
				}
				return new Bounds((min + max) / 2, max - min);
			}
		}
		internal override bool Raycast(Vector2 o, Vector2 d, float max, out float dist, out Vector2 normal)
		{
			dist = max;
			normal = Vector2.zero;
			bool hit = false;
			for (int i = 0; i + 1 < points.Length; i++)
			{
				Vector2 a = World(i), e = World(i + 1) - a;
				float den = d.x * e.y - d.y * e.x;
				if (Mathf.Abs(den) < 1e-7f) continue;
				Vector2 ao = a - o;
				float t = (ao.x * e.y - ao.y * e.x) / den, u = (ao.x * d.y - ao.y * d.x) / den;
				if (t < 0 || t > dist || u < 0 || u > 1) continue;
				dist = t;
				normal = new Vector2(-e.y, e.x).normalized;
				if (Vector2.Dot(normal, d) > 0) normal = -normal;
				hit = true;
			}
			return hit;
		}
	}

	public struct RaycastHit2D
	{
		public Vector2 point, normal;
		public float distance;
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static readonly HashSet<int> s_ignored = new HashSet<int>();
		static HashSet<(Collider2D, Collider2D)> s_touching = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) s_ignored.Add(Key(layer1, layer2)); else s_ignored.Remove(Key(layer1, layer2));
		}
		static int Key(int a, int b) { return System.Math.Min(a, b) * 32 + System.Math.Max(a, b); }
		static bool Ignored(int a, int b) { return s_ignored.Contains(Key(a, b)); }

		internal static void Reset()
		{
			s_ignored.Clear();
			s_touching.Clear();
			gravity = new Vector2(0, -9.81f);
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return Raycast(origin, direction, distance, DefaultRaycastLayers); }
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D best = new RaycastHit2D();
			Vector2 d = direction.normalized;
			float max = distance;
			foreach (Collider2D c in Colliders())
			{
				float dist;
				Vector2 n;
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || !c.Raycast(origin, d, max, out dist, out n)) continue;
				if (best.collider != null && dist >= best.distance) continue;
				best = new RaycastHit2D { point = origin + d * dist, normal = n, distance = dist, collider = c };
				max = dist;
			}
			return best;
		}

		static IEnumerable<Collider2D> Colliders()
		{
			return EngineHost.Objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.m_components.OfType<Collider2D>()).Where(c => c && c.enabled).ToList();
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody2D body in EngineHost.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.m_components.OfType<Rigidbody2D>()).ToList())
				if (body) body.Step(dt);
			List<Collider2D> all = Colliders().ToList();
			List<Bounds> bounds = all.Select(c => c.bounds).ToList();
			List<Rigidbody2D> bodies = all.Select(c => c.attachedRigidbody).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger) || (bodies[i] == null && bodies[j] == null) || bodies[i] == bodies[j]) continue;
					if (Ignored(a.gameObject.layer, b.gameObject.layer) || !bounds[i].Intersects(bounds[j])) continue;
					now.Add((a, b));
				}
			foreach ((Collider2D a, Collider2D b) in now)
			{
				foreach (string message in s_touching.Contains((a, b)) ? new[] { "OnTriggerStay2D" } : new[] { "OnTriggerEnter2D", "OnTriggerStay2D" })
				{
					if (a && b) EngineHost.SendTrigger(a.gameObject, message, b);
					if (a && b) EngineHost.SendTrigger(b.gameObject, message, a);
				}
			}
			// Pairs that stopped overlapping are simply dropped from the set, so no
			// OnTriggerExit2D is ever sent. Unity sends it when a trigger contact ends.
			s_touching = now;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>Tests the 2D colliders in the plane of the game, along the ray's x-y direction.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector2 d = ray.direction;
			if (d.magnitude < 1e-5f) return false;
			RaycastHit2D hit = Physics2D.Raycast(ray.origin, d, maxDistance);
			if (!hit) return false;
			hitInfo = new RaycastHit { point = hit.point, normal = hit.normal, distance = hit.distance };
			return true;
		}
	}
}
