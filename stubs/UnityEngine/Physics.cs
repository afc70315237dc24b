// Part of the stand-in for the Unity engine: plain box physics. Every collider is an axis-aligned box;
// Physics.Raycast tests the boxes of active objects, nearest first.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		internal const int DefaultRaycastLayers = ~(1 << 2);
		internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}

		internal static bool Ignored(Collider a, Collider b) { return ignored.Contains((a, b)); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero) return false;
			float best = float.MaxValue;
			foreach (var c in EngineHost.LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 center, half;
				c.GetBox(out center, out half);
				float tMin = float.MinValue, tMax = float.MaxValue;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = Get(origin, i), d = Get(dir, i), lo = Get(center, i) - Get(half, i), hi = Get(center, i) + Get(half, i);
					if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) miss = true; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					tMin = Math.Max(tMin, t1); tMax = Math.Min(tMax, t2);
					if (tMin > tMax) miss = true;
				}
				// A ray that starts inside a box does not hit it.
				if (miss || tMin < 0f || tMin > maxDistance || tMin >= best) continue;
				best = tMin;
				// Only the collider is recorded in this stub; Unity's hit also carries the point,
				// normal and distance.
				hitInfo = new RaycastHit { collider = c };
			}
			return best != float.MaxValue;
		}

		// Every enabled box of an active object that touches the sphere.
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			var found = new List<Collider>();
			foreach (var c in EngineHost.LiveColliders())
			{
				Vector3 center, half;
				c.GetBox(out center, out half);
				float d2 = 0f;
				for (int i = 0; i < 3; i++)
				{
					float p = Get(position, i), lo = Get(center, i) - Get(half, i), hi = Get(center, i) + Get(half, i);
					float q = p < lo ? lo - p : p > hi ? p - hi : 0f;
					d2 += q * q;
				}
				if (d2 <= radius * radius) found.Add(c);
			}
			return found.ToArray();
		}

		internal static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		internal static void Set(ref Vector3 v, int axis, float value)
		{
			if (axis == 0) v.x = value; else if (axis == 1) v.y = value; else v.z = value;
		}

		internal static bool Overlap(Vector3 ca, Vector3 ha, Vector3 cb, Vector3 hb)
		{
			const float eps = 1e-4f;
			for (int i = 0; i < 3; i++)
				if (Math.Abs(Get(ca, i) - Get(cb, i)) >= Get(ha, i) + Get(hb, i) - eps) return false;
			return true;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	/// <summary>
	/// An empty body here, unlike Unity's Ray, which holds an origin and a direction.
	/// </summary>
	public struct Ray { }

	public struct LayerMask
	{
		public int value { get; set; }

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }
	}

	public class Collider : Component
	{
		[field: SerializeField] public bool enabled { get; set; } = true;
		[field: SerializeField] public bool isTrigger { get; set; }

		// The world box: a unit box scaled by the object's scale.
		internal virtual void GetBox(out Vector3 center, out Vector3 half)
		{
			center = transform.position;
			half = WorldHalf(transform, transform.lossyScale * 0.5f);
		}

		/// <summary>
		/// A rotated box becomes the axis-aligned box around it, where Unity tests the turned box
		/// itself: a unit cube turned 45 degrees about y gets half width 0.354 + 0.354 = 0.707 in x
		/// and z, not 0.5.
		/// </summary>
		internal static Vector3 WorldHalf(Transform t, Vector3 half)
		{
			half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
			Quaternion r = t.rotation;
			Vector3 a = r * new Vector3(half.x, 0f, 0f), b = r * new Vector3(0f, half.y, 0f), c = r * new Vector3(0f, 0f, half.z);
			return new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
		}
	}

	public class BoxCollider : Collider
	{
		[field: SerializeField] public Vector3 center { get; set; } = Vector3.zero;
		[field: SerializeField] public Vector3 size { get; set; } = Vector3.one;

		internal override void GetBox(out Vector3 worldCenter, out Vector3 half)
		{
			worldCenter = transform.TransformPoint(center);
			half = WorldHalf(transform, Vector3.Scale(size, transform.lossyScale) * 0.5f);
		}
	}

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	/// <summary>
	/// Only the collider is set in this stub; Unity's hit also gives the contact point, normal and
	/// move direction.
	/// </summary>
	public class ControllerColliderHit
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class CharacterController : Collider
	{
		readonly HashSet<Collider> inside = new HashSet<Collider>();

		[field: SerializeField] public Vector3 center { get; set; } = Vector3.zero;
		[field: SerializeField] public float radius { get; set; } = 0.5f;
		[field: SerializeField] public float height { get; set; } = 2f;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		/// <summary>
		/// The capsule is taken as a box here, unlike Unity's rounded capsule.
		/// </summary>
		internal override void GetBox(out Vector3 worldCenter, out Vector3 half)
		{
			Vector3 s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.z));
			worldCenter = transform.TransformPoint(center);
			half = new Vector3(r, Math.Max(height * 0.5f * Math.Abs(s.y), r), r);
		}

		// Moves in steps no longer than a quarter of the box, so fast movers do not pass through boxes;
		// each axis stops against the first non-trigger box it meets.
		public CollisionFlags Move(Vector3 motion)
		{
			if (!enabled || !gameObject.activeInHierarchy) return CollisionFlags.None;
			Vector3 c, h;
			GetBox(out c, out h);
			Vector3 c0 = c;
			var solids = new List<Collider>();
			var triggers = new List<Collider>();
			foreach (var other in EngineHost.LiveColliders())
			{
				if (other == this || Physics.Ignored(this, other) || other.transform.IsChildOf(transform)) continue;
				if (other.isTrigger) { triggers.Add(other); continue; }
				Vector3 oc, oh;
				other.GetBox(out oc, out oh);
				if (!Physics.Overlap(c, h, oc, oh)) solids.Add(other);
			}
			float stepLength = Math.Max(0.02f, Math.Min(h.x, Math.Min(h.y, h.z)) * 0.5f);
			int steps = (int)Math.Min(2000, Math.Max(1, Math.Ceiling(motion.magnitude / stepLength)));
			Vector3 step = motion / steps;
			var blocked = new bool[3];
			var flags = CollisionFlags.None;
			var hits = new List<Collider>();
			var touched = new List<Collider>();
			int[] order = { 1, 0, 2 };
			for (int s = 0; s < steps; s++)
			{
				foreach (int axis in order)
				{
					float d = Physics.Get(step, axis);
					if (blocked[axis] || d == 0f) continue;
					float target = Physics.Get(c, axis) + d;
					Physics.Set(ref c, axis, target);
					foreach (var other in solids)
					{
						Vector3 oc, oh;
						other.GetBox(out oc, out oh);
						if (!Physics.Overlap(c, h, oc, oh)) continue;
						float stop = d > 0f ? Physics.Get(oc, axis) - Physics.Get(oh, axis) - Physics.Get(h, axis)
							: Physics.Get(oc, axis) + Physics.Get(oh, axis) + Physics.Get(h, axis);
						if (d > 0f ? stop < target : stop > target) target = stop;
						blocked[axis] = true;
						flags |= axis != 1 ? CollisionFlags.Sides : d < 0f ? CollisionFlags.Below : CollisionFlags.Above;
						if (!hits.Contains(other)) hits.Add(other);
					}
					Physics.Set(ref c, axis, target);
				}
				foreach (var t in triggers)
				{
					Vector3 tc, th;
					t.GetBox(out tc, out th);
					if (!touched.Contains(t) && Physics.Overlap(c, h, tc, th)) touched.Add(t);
				}
			}
			transform.position += c - c0;
			isGrounded = (flags & CollisionFlags.Below) != 0 || (motion.y == 0f && Standing(c, h, solids));
			velocity = Time.deltaTime > 0f ? (c - c0) / Time.deltaTime : Vector3.zero;
			var now = new HashSet<Collider>();
			foreach (var t in triggers)
			{
				Vector3 tc, th;
				t.GetBox(out tc, out th);
				if (Physics.Overlap(c, h, tc, th)) now.Add(t);
			}
			foreach (var t in touched)
				if (!inside.Contains(t)) EngineHost.QueueTrigger(this, t);
			inside.Clear();
			inside.UnionWith(now);
			foreach (var other in hits)
				if (this && other) EngineHost.SendToScripts(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = other });
			return flags;
		}

		// Resting on top of a box: bottom level with its top and overlapping it across.
		static bool Standing(Vector3 c, Vector3 h, List<Collider> solids)
		{
			foreach (var other in solids)
			{
				Vector3 oc, oh;
				other.GetBox(out oc, out oh);
				if (Math.Abs((c.y - h.y) - (oc.y + oh.y)) < 1e-3f && Math.Abs(c.x - oc.x) < h.x + oh.x && Math.Abs(c.z - oc.z) < h.z + oh.z)
					return true;
			}
			return false;
		}
	}
}
