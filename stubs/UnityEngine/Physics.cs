// Stand-in for the Unity engine: rigid bodies and box colliders, with collision and trigger
// messages, raycasts and overlap queries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic;
		[NonSerialized] internal Vector3 force, torque;

		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: force += f; break;
				case ForceMode.Acceleration: force += f * mass; break;
				case ForceMode.Impulse: velocity += f / mass; break;
				default: velocity += f; break;
			}
		}
		public void AddRelativeForce(Vector3 f) { AddForce(transform.rotation * f); }
		public void AddTorque(Vector3 t) { AddTorque(t, ForceMode.Force); }
		public void AddTorque(Vector3 t, ForceMode mode)
		{
			// In this stub, turning divides by mass, both for an impulse here and for a torque in
			// Integrate. Unity divides by the body's inertia tensor, so the same torque spins a
			// body at a different rate than in Unity.
			if (mode == ForceMode.Impulse) angularVelocity += t / mass;
			else if (mode == ForceMode.VelocityChange) angularVelocity += t;
			else torque += mode == ForceMode.Acceleration ? t * mass : t;
		}
		public void AddRelativeTorque(float x, float y, float z) { AddTorque(transform.rotation * new Vector3(x, y, z)); }

		internal void Integrate(float dt)
		{
			if (isKinematic) { force = torque = Vector3.zero; return; }
			if (useGravity) velocity += Physics.gravity * dt;
			velocity += force / mass * dt;
			angularVelocity += torque / mass * dt;
			// Damping as Unity (PhysX) applies it each step: v *= clamp01(1 - drag * dt).
			velocity *= Mathf.Clamp01(1f - drag * dt);
			angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
			force = torque = Vector3.zero;
			transform.position += velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 0f) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.zero; } }

		/// <summary>The world box: the local box turned with the transform, as its bounding box.</summary>
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Quaternion r = transform.rotation;
			Vector3 c = transform.position + r * Center, h = Size / 2f;
			Vector3 ax = r * new Vector3(h.x, 0, 0), ay = r * new Vector3(0, h.y, 0), az = r * new Vector3(0, 0, h.z);
			Vector3 e = new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x), Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y), Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
			min = c - e; max = c + e;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = new Vector3(1, 1, 1);
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		internal override Vector3 Center { get { return center; } }
		/// <summary>
		/// This stub collides a capsule as its bounding box. Unity collides against the rounded
		/// capsule shape.
		/// </summary>
		internal override Vector3 Size { get { return new Vector3(2 * radius, Mathf.Max(height, 2 * radius), 2 * radius); } }
	}

	/// <summary>A wheel: it reports its turning speed and takes a steering angle; it takes no part in contacts.</summary>
	public class WheelCollider : Collider
	{
		public float rpm, steerAngle;
	}

	public struct ContactPoint { public Vector3 point; }

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Min(a.z, b.z)); }
		static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y), Mathf.Max(a.z, b.z)); }

		internal static void Reset() { ignored.Clear(); touching.Clear(); }

		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
			else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
		}

		static List<Collider> Colliders()
		{
			return Engine.ActiveObjects().SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled && !(c is WheelCollider)).ToList();
		}

		internal static void Step(float dt)
		{
			foreach (GameObject g in Engine.ActiveObjects()) foreach (Rigidbody r in g.GetComponents<Rigidbody>()) r.Integrate(dt);
			List<Collider> all = Colliders();
			Rigidbody[] bodies = all.Select(c => c.attachedRigidbody).ToArray(); // once a step, not once a pair
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = bodies[i], rb = bodies[j];
					// This stub sends collision messages for any pair where at least one collider
					// has a body, kinematic or not. Unity sends collision messages only when at
					// least one of the bodies is non-kinematic.
					if (ra == null && rb == null || ra == rb || ignored.Contains((a, b))) continue;
					a.Bounds(out Vector3 amin, out Vector3 amax);
					b.Bounds(out Vector3 bmin, out Vector3 bmax);
					Vector3 lo = Max(amin, bmin), hi = Min(amax, bmax);
					if (lo.x > hi.x || lo.y > hi.y || lo.z > hi.z) continue;
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger) Separate(a, ra, b, rb, amin, amax, bmin, bmax);
					bool entered = !touching.Contains((a, b));
					if (trigger) { Message(a, b, entered ? "OnTriggerEnter" : "OnTriggerStay", null); }
					else if (entered) Message(a, b, "OnCollisionEnter", (lo + hi) / 2f);
				}
			foreach (var pair in touching)
				if (!now.Contains(pair) && pair.Item1 && pair.Item2)
				{
					if (pair.Item1.isTrigger || pair.Item2.isTrigger) Message(pair.Item1, pair.Item2, "OnTriggerExit", null);
					else Message(pair.Item1, pair.Item2, "OnCollisionExit", (pair.Item1.transform.position + pair.Item2.transform.position) / 2f);
				}
			touching = now;
		}

		/// <summary>Pushes a dynamic body out along the axis of least overlap; it loses its speed along it.</summary>
		static void Separate(Collider a, Rigidbody ra, Collider b, Rigidbody rb, Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
		{
			bool da = ra != null && !ra.isKinematic, db = rb != null && !rb.isKinematic;
			if (!da && !db) return;
			float[] push = { bmax.x - amin.x, amax.x - bmin.x, bmax.y - amin.y, amax.y - bmin.y, bmax.z - amin.z, amax.z - bmin.z };
			int k = Array.IndexOf(push, push.Min());
			Vector3 axis = k < 2 ? Vector3.right : k < 4 ? Vector3.up : Vector3.forward;
			Vector3 move = axis * (k % 2 == 0 ? push[k] : -push[k]);
			float share = da && db ? 0.5f : 1f;
			if (da) { ra.transform.position += move * share; ra.velocity -= axis * (axis.x * ra.velocity.x + axis.y * ra.velocity.y + axis.z * ra.velocity.z); }
			if (db) { rb.transform.position -= move * share; rb.velocity -= axis * (axis.x * rb.velocity.x + axis.y * rb.velocity.y + axis.z * rb.velocity.z); }
		}

		static void Message(Collider a, Collider b, string name, Vector3? point)
		{
			Deliver(a, b, name, point);
			Deliver(b, a, name, point);
		}

		static void Deliver(Collider self, Collider other, string name, Vector3? point)
		{
			if (!self || !other) return;
			object arg = point.HasValue ? new Collision { collider = other, contacts = new[] { new ContactPoint { point = point.Value } } } : (object)other;
			Engine.SendToObject(self.gameObject, name, arg);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject) Engine.SendToObject(body.gameObject, name, arg);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				c.Bounds(out Vector3 min, out Vector3 max);
				// Because near starts at 0, a ray that begins inside a box hits that box at
				// distance 0. Unity's Raycast does not report colliders that contain the ray's
				// origin.
				float near = 0f, far = maxDistance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
					float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
					float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
					if (Mathf.Abs(d) < 1e-8f) { if (o < lo || o > hi) far = -1f; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				if (near <= far && near < hit.distance) hit = new RaycastHit { distance = near, point = ray.GetPoint(near), collider = c };
			}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().Where(c =>
			{
				c.Bounds(out Vector3 min, out Vector3 max);
				Vector3 nearest = Min(Max(position, min), max);
				return Vector3.Distance(nearest, position) <= radius;
			}).ToArray();
		}
	}
}
