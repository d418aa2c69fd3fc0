// Stands in for the engine (UnityEngine): plain 2D physics. Bodies fall with gravity and move by
// their velocity; a falling body rests on top of a solid collider that has no body; colliders are
// boxes centred on their object (a circle's box is its diameter wide).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float mass = 1f;
		[NonSerialized] internal Vector2 force;

		public void AddForce(Vector2 f) => force = force + f;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal virtual Vector2 HalfSize => new Vector2();
		internal Vector2 Min => (Vector2)go.tf.position - HalfSize;
		internal Vector2 Max => (Vector2)go.tf.position + HalfSize;
		internal bool HasBody => go.GetComponent<Rigidbody2D>() != null;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 HalfSize => new Vector2(radius, radius);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 HalfSize => size * 0.5f;
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public static class Physics2D
	{
		public const float Gravity = -9.81f;
		const float Touch = 0.01f, StepUp = 0.1f;
		static HashSet<(Collider2D, Collider2D)> triggers = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>The first enabled collider on a layer in the mask that overlaps the circle, else null.</summary>
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
			=> Colliders().FirstOrDefault(c => (layerMask & (1 << c.go.layer)) != 0 && Distance(c, point) <= radius);

		static float Distance(Collider2D c, Vector2 p)
		{
			float dx = Math.Max(Math.Max(c.Min.x - p.x, p.x - c.Max.x), 0), dy = Math.Max(Math.Max(c.Min.y - p.y, p.y - c.Max.y), 0);
			return (float)Math.Sqrt(dx * dx + dy * dy);
		}

		static List<Collider2D> Colliders() => Engine.Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

		static bool Overlap(Collider2D a, Collider2D b)
			=> a.Min.x <= b.Max.x + Touch && b.Min.x <= a.Max.x + Touch && a.Min.y <= b.Max.y + Touch && b.Min.y <= a.Max.y + Touch;

		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			var colliders = Colliders();
			foreach (var body in Engine.Live().Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList())
			{
				if (!body.isKinematic)
					body.velocity = body.velocity + body.force * (dt / body.mass) + new Vector2(0, Gravity * dt);
				body.force = new Vector2();
				var own = colliders.Where(c => c.go == body.go && !c.isTrigger).ToList();
				float before = own.Count > 0 ? own.Min(c => c.Min.y) : 0;
				body.go.tf.position = body.go.tf.position + (Vector3)(body.velocity * dt);
				// Only a falling body landing on a solid without a body is stopped; every other
				// overlap passes through, unlike Unity, which separates all solid colliders.
				if (body.isKinematic || own.Count == 0 || body.velocity.y > 0)
					continue;
				float after = own.Min(c => c.Min.y);
				var ground = colliders.FirstOrDefault(g => !g.isTrigger && !g.HasBody && after < g.Max.y && before >= g.Max.y - StepUp
					&& own.Any(c => c.Min.x < g.Max.x && g.Min.x < c.Max.x));
				if (ground != null)
				{
					body.go.tf.position = body.go.tf.position + new Vector3(0, ground.Max.y - after, 0);
					body.velocity = new Vector2(body.velocity.x, 0);
				}
			}
			Contacts(colliders);
		}

		/// <summary>Sends OnTriggerEnter2D when a pair with a trigger begins to overlap, OnCollisionStay2D
		/// at every step while two solid colliders touch, and OnCollisionExit2D when they part.</summary>
		static void Contacts(List<Collider2D> colliders)
		{
			// No OnCollisionEnter2D, OnTriggerStay2D or OnTriggerExit2D is ever sent from here,
			// whereas Unity sends all three.
			var nowTriggers = new HashSet<(Collider2D, Collider2D)>();
			var nowContacts = new HashSet<(Collider2D, Collider2D)>();
			var messages = new List<(string, Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.go == b.go || !(a.HasBody || b.HasBody) || !Overlap(a, b))
						continue;
					if (a.isTrigger || b.isTrigger)
					{
						nowTriggers.Add((a, b));
						if (!triggers.Contains((a, b)))
							messages.Add(("OnTriggerEnter2D", a, b));
					}
					else
					{
						nowContacts.Add((a, b));
						messages.Add(("OnCollisionStay2D", a, b));
					}
				}
			foreach (var (a, b) in contacts.Where(p => !nowContacts.Contains(p)))
				if (!a.Dead && !b.Dead)
					messages.Add(("OnCollisionExit2D", a, b));
			triggers = nowTriggers;
			contacts = nowContacts;
			foreach (var (message, a, b) in messages)
			{
				Send(message, a, b);
				Send(message, b, a);
			}
		}

		static void Send(string message, Collider2D to, Collider2D other)
		{
			bool exit = message == "OnCollisionExit2D";
			if (to.Dead || other.Dead || !to.go.activeInHierarchy || (!exit && !(to.enabled && other.enabled)))
				return;
			object arg = message == "OnTriggerEnter2D" ? other : new Collision2D { collider = other };
			to.go.SendMessage(message, arg);
		}
	}
}
