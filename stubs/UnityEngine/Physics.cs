// Stands in for Unity's engine: the plainest physics the game needs (box triggers, a character controller that stands on colliders, falling rigidbodies).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		static int count;
		internal readonly int id = ++count;
		internal Vector3 lastMin, lastMax;
		internal bool swept;

		public bool enabled = true;
		public bool isTrigger;

		internal bool Live { get { return enabled && !IsDead && gameObject.activeInHierarchy; } }

		internal virtual void Bounds(out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
		}

		internal static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
		{
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++) {
				Vector3 corner = center + new Vector3((i & 1) == 0 ? -size.x : size.x, (i & 2) == 0 ? -size.y : size.y, (i & 4) == 0 ? -size.z : size.z) * 0.5f;
				Vector3 p = transform.TransformPoint(corner);
				min = Vector3.Min(min, p);
				max = Vector3.Max(max, p);
			}
		}
	}

	public class CharacterController : Collider
	{
		const float Skin = 0.08f;
		const float StepOffset = 0.3f;
		const float Radius = 0.5f;

		public Vector3 center;
		public float height = 2f;

		public bool isGrounded { get; private set; }

		/// <summary>
		/// The controller is an upright box: half as wide as the fixed radius 0.5 times scale, and
		/// height times scale tall. Unity's controller is a capsule with rounded ends and a
		/// settable radius.
		/// </summary>
		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 s = transform.lossyScale;
			Vector3 half = new Vector3(Math.Abs(Radius * s.x), Math.Abs(height * s.y) / 2, Math.Abs(Radius * s.z));
			min = c - half;
			max = c + half;
		}

		/// <summary>Moves by the motion, comes to rest on the top of a solid collider that it would pass through going down, and is stopped by one in its way.</summary>
		public void Move(Vector3 motion)
		{
			if (!enabled) return;
			Bounds(out Vector3 before, out Vector3 beforeMax);
			transform.position = transform.position + motion;
			Bounds(out Vector3 min, out Vector3 max);
			isGrounded = false;
			float best = float.MinValue;
			Collider ground = null;
			List<Collider> solids = new List<Collider>(Physics.Solids(this));
			foreach (Collider c in solids) {
				c.Bounds(out Vector3 bmin, out Vector3 bmax);
				if (motion.y > 0 || min.x > bmax.x || max.x < bmin.x || min.z > bmax.z || max.z < bmin.z) continue;
				if (bmax.y <= before.y + Skin && bmax.y >= min.y - Skin && bmax.y > best) {
					best = bmax.y;
					ground = c;
				}
			}
			if (ground != null) {
				transform.position = transform.position + new Vector3(0, best - min.y, 0);
				isGrounded = true;
				Engine.Message(gameObject, "OnControllerColliderHit", new ControllerColliderHit { gameObject = ground.gameObject });
			}
			// A solid collider higher than the step offset stops the motion along the ground, as a wall does.
			Bounds(out min, out max);
			foreach (Collider c in solids) {
				c.Bounds(out Vector3 bmin, out Vector3 bmax);
				if (c == ground || bmax.y <= min.y + StepOffset || !Overlap(min, max, bmin, bmax)) continue;
				// A blocking collider undoes the whole horizontal motion, where Unity's controller
				// slides along the surface. Move also returns nothing, unlike Unity's, which gives
				// CollisionFlags.
				transform.position = transform.position - new Vector3(motion.x, 0, motion.z);
				Engine.Message(gameObject, "OnControllerColliderHit", new ControllerColliderHit { gameObject = c.gameObject });
				break;
			}
			// The triggers' sweep covers the moves since their last check: a position set outright is a jump, not a sweep.
			Bounds(out min, out max);
			lastMin = Vector3.Min(swept ? lastMin : before, Vector3.Min(before, min));
			lastMax = Vector3.Max(swept ? lastMax : beforeMax, Vector3.Max(beforeMax, max));
			swept = true;
		}
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Collision
	{
		public Transform transform { get; internal set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;

		/// <summary>
		/// Mass is not used here: the force acts as on a body of mass one, where Unity's default
		/// force mode divides by the rigidbody's mass.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force * Engine.FixedTime; }
	}

	public static class Physics
	{
		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		static readonly HashSet<(int, int)> ignoredPairs = new HashSet<(int, int)>();
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();
		static readonly HashSet<(int, int)> colliding = new HashSet<(int, int)>();

		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			(int, int) key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore) ignoredLayers.Add(key);
			else ignoredLayers.Remove(key);
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return ignoredLayers.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			(int, int) key = Pair(collider1, collider2);
			if (ignore) ignoredPairs.Add(key);
			else ignoredPairs.Remove(key);
		}

		static (int, int) Pair(Collider a, Collider b) { return (Math.Min(a.id, b.id), Math.Max(a.id, b.id)); }

		static bool Ignored(Collider a, Collider b)
		{
			return GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer) || ignoredPairs.Contains(Pair(a, b));
		}

		static List<Collider> Live()
		{
			return Engine.colliders.FindAll(c => c.Live);
		}

		static bool Moves(Collider c) { return c is CharacterController || c.gameObject.GetComponent<Rigidbody>() != null; }

		internal static IEnumerable<Collider> Solids(Collider mover)
		{
			foreach (Collider c in Live()) {
				if (c != mover && !c.isTrigger && !(c is CharacterController) && !Ignored(mover, c)) yield return c;
			}
		}

		/// <summary>Trigger enter, stay and exit between moving colliders and the colliders they overlap, sent to both sides.</summary>
		internal static void Triggers()
		{
			List<Collider> live = Live();
			Dictionary<Collider, (Vector3, Vector3)> box = new Dictionary<Collider, (Vector3, Vector3)>();
			foreach (Collider c in live) {
				c.Bounds(out Vector3 min, out Vector3 max);
				if (Moves(c)) {
					// Swept from the last check, so a fast mover does not pass through a thin trigger;
					// a controller over its moves, unless it has been put somewhere else since.
					if (c.swept && (!(c is CharacterController) || Collider.Overlap(min, max, c.lastMin, c.lastMax))) {
						min = Vector3.Min(min, c.lastMin);
						max = Vector3.Max(max, c.lastMax);
					}
					c.Bounds(out c.lastMin, out c.lastMax);
					c.swept = !(c is CharacterController);
				}
				box[c] = (min, max);
			}
			HashSet<(int, int)> now = new HashSet<(int, int)>();
			List<(Collider, Collider, string)> messages = new List<(Collider, Collider, string)>();
			foreach (Collider a in live) {
				if (!Moves(a)) continue;
				foreach (Collider b in live) {
					if (a == b || !(a.isTrigger || b.isTrigger) || (Moves(b) && b.id < a.id) || Ignored(a, b)) continue;
					if (!Collider.Overlap(box[a].Item1, box[a].Item2, box[b].Item1, box[b].Item2)) continue;
					(int, int) key = Pair(a, b);
					if (!now.Add(key)) continue;
					messages.Add((a, b, touching.Contains(key) ? "OnTriggerStay" : "OnTriggerEnter"));
				}
			}
			Dictionary<int, Collider> byId = new Dictionary<int, Collider>();
			foreach (Collider c in live) byId[c.id] = c;
			foreach ((int, int) key in touching) {
				if (!now.Contains(key) && byId.TryGetValue(key.Item1, out Collider a) && byId.TryGetValue(key.Item2, out Collider b)) messages.Add((a, b, "OnTriggerExit"));
			}
			touching = now;
			foreach ((Collider a, Collider b, string message) in messages) {
				if (!a.IsDead && !b.IsDead) Engine.Message(a.gameObject, message, b);
				if (!a.IsDead && !b.IsDead) Engine.Message(b.gameObject, message, a);
			}
		}

		/// <summary>Falling rigidbodies: gravity, then OnCollisionEnter on the first solid collider they meet.</summary>
		internal static void FixedStep(float dt)
		{
			foreach (Component c in Engine.components.ToArray()) {
				if (!(c is Rigidbody rb) || rb.IsDead || rb.isKinematic || !rb.gameObject.activeInHierarchy) continue;
				if (rb.useGravity) rb.velocity = rb.velocity + gravity * dt;
				Vector3 from = rb.transform.position;
				rb.transform.position = from + rb.velocity * dt;
				Collider own = rb.gameObject.collider;
				if (own == null || !own.Live || own.isTrigger) continue;
				own.Bounds(out Vector3 min, out Vector3 max);
				foreach (Collider other in Solids(own)) {
					if (other.transform == rb.transform) continue;
					other.Bounds(out Vector3 omin, out Vector3 omax);
					(int, int) key = Pair(own, other);
					if (!Collider.Overlap(min, max, omin, omax)) {
						colliding.Remove(key);
						continue;
					}
					if (!colliding.Add(key)) continue;
					rb.transform.position = from;
					rb.velocity = Vector3.zero;
					// The body is put back and stopped, and only its own object gets
					// OnCollisionEnter. Unity sends the message to both objects and resolves the
					// contact instead.
					Engine.Message(rb.gameObject, "OnCollisionEnter", new Collision { transform = other.transform });
					break;
				}
			}
		}

		internal static void Reset()
		{
			ignoredLayers.Clear();
			ignoredPairs.Clear();
			touching.Clear();
			colliding.Clear();
			gravity = new Vector3(0, -9.81f, 0);
		}
	}
}
