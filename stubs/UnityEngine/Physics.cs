// Stand-in for the Unity engine's plain 2D physics: box colliders, rigidbodies, contacts, raycast (engine not available here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Concrete here: a box of `size` local units around the object's position plus `offset`.
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = Vector2.one;
		public Vector2 offset;
		[NonSerialized] internal long stamp;
		[NonSerialized] internal bool live;

		internal bool Active => live && enabled && !destroyed && gameObject.activeInHierarchy;
		internal Rigidbody2D Body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody2D>() is Rigidbody2D b && b) return b;
				return null;
			}
		}
		internal (Vector2 min, Vector2 max) Box()
		{
			Vector3 s = transform.lossyScale, p = transform.position;
			float hx = Math.Abs(size.x * s.x) / 2, hy = Math.Abs(size.y * s.y) / 2;
			float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
			return (new Vector2(cx - hx, cy - hy), new Vector2(cx + hx, cy + hy));
		}
		internal bool Overlaps(Collider2D o) => Physics.Overlap(Box(), o.Box());
		internal bool Holds(Vector3 p)
		{
			var (a0, a1) = Box();
			return p.x >= a0.x && p.x <= a1.x && p.y >= a0.y && p.y <= a1.y;
		}
	}

	public class BoxCollider2D : Collider2D { }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		[NonSerialized] internal Vector3 lastFree;
		[NonSerialized] internal bool hasFree;
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		// Contacts under way, with whether each began as a trigger contact.
		internal static readonly Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

		// The topmost (most recently made active) collider whose box holds the ray's point.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// The ray's direction is ignored and only boxes holding its origin count, whereas
			// Unity's Physics.Raycast casts along the direction against 3D colliders and never
			// reports a Collider2D.
			Collider2D best = Colliders().Where(c => c.Holds(ray.origin)).OrderBy(c => c.stamp).LastOrDefault();
			hit = best == null ? default : new RaycastHit { collider = best, transform = best.transform, point = new Vector3(ray.origin.x, ray.origin.y, best.transform.position.z) };
			return best != null;
		}

		static List<Collider2D> Colliders() =>
			EngineHost.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Collider2D>()).Where(c => c.Active).ToList();

		// One physics step: velocities, overlap messages, then solid overlaps put the mover back.
		internal static void Step()
		{
			float dt = Time.deltaTime;
			// Bodies move by velocity alone in this stub, whereas a Unity Rigidbody2D also falls
			// under gravity by default.
			foreach (var g in EngineHost.Live().Where(g => g.activeInHierarchy).ToList())
				foreach (var b in g.comps.OfType<Rigidbody2D>().Where(b => !b.destroyed))
					b.transform.position += (Vector3)(b.velocity * dt);

			var all = Colliders();
			var boxes = all.ToDictionary(c => c, c => c.Box());
			var moving = all.Select(c => (c, body: c.Body)).Where(p => p.body != null).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			foreach (var (a, body) in moving)
				foreach (var b in all)
				{
					if (b == a || !Overlap(boxes[a], boxes[b]) || now.Contains((a, b)) || now.Contains((b, a)) || b.transform.IsChildOf(body.transform)) continue;
					var key = contacts.ContainsKey((b, a)) ? (b, a) : (a, b);
					now.Add(key);
					if (!contacts.ContainsKey(key))
					{
						bool trigger = a.isTrigger || b.isTrigger;
						contacts[key] = trigger;
						Tell(a, b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger);
					}
				}
			// Only enter and exit messages are sent; Unity also sends OnTriggerStay2D and
			// OnCollisionStay2D while a contact lasts.
			foreach (var pair in contacts.Where(p => !now.Contains(p.Key)).ToList())
			{
				contacts.Remove(pair.Key);
				if (pair.Key.Item1.Active && pair.Key.Item2.Active)
					Tell(pair.Key.Item1, pair.Key.Item2, pair.Value ? "OnTriggerExit2D" : "OnCollisionExit2D", pair.Value);
			}
			foreach (var body in moving.Select(p => p.body).Distinct())
			{
				bool blocked = now.Any(k => !k.Item1.isTrigger && !k.Item2.isTrigger && k.Item1.Active && k.Item2.Active
					&& (k.Item1.Body == body || k.Item2.Body == body) && k.Item1.Overlaps(k.Item2));
				if (!blocked) { body.lastFree = body.transform.position; body.hasFree = true; }
				else if (body.hasFree) body.transform.position = body.lastFree;
			}
		}

		// Boxes that only touch do not overlap.
		internal static bool Overlap((Vector2 min, Vector2 max) a, (Vector2 min, Vector2 max) b)
		{
			const float skin = 1e-4f;
			return a.min.x + skin < b.max.x && b.min.x + skin < a.max.x && a.min.y + skin < b.max.y && b.min.y + skin < a.max.y;
		}

		// Each side's own object hears about the other.
		static void Tell(Collider2D a, Collider2D b, string message, bool trigger)
		{
			EngineHost.Send(a.gameObject, message, trigger ? b : new Collision2D { collider = b });
			EngineHost.Send(b.gameObject, message, trigger ? a : new Collision2D { collider = a });
		}
	}
}
