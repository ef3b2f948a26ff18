// Stand-in for Unity's engine (UnityEngine): colliders as axis-aligned boxes around their object's
// position, raycasts, and contact messages. No solver: nothing falls or bounces by itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 Size => new Vector3(1, 1, 1);
		internal virtual Vector3 Center => Vector3.zero;
		/// <summary>
		/// Boxes stay aligned to the world axes whatever the object's rotation, unlike Unity's
		/// colliders, which turn with their transform.
		/// </summary>
		internal Vector3 Min => transform.position + Center - Size / 2;
		internal Vector3 Max => transform.position + Center + Size / 2;

		internal bool Holds(Vector3 p)
		{
			Vector3 lo = Min, hi = Max;
			return p.x >= lo.x && p.x <= hi.x && p.y >= lo.y && p.y <= hi.y && p.z >= lo.z && p.z <= hi.z;
		}

		internal bool Touches(Collider o)
		{
			Vector3 lo = Min, hi = Max, olo = o.Min, ohi = o.Max;
			return lo.x <= ohi.x && olo.x <= hi.x && lo.y <= ohi.y && olo.y <= hi.y && lo.z <= ohi.z && olo.z <= hi.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 Size => size;
		internal override Vector3 Center => center;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		/// <summary>
		/// A capsule counts as its bounding box, so corners that Unity's rounded capsule misses
		/// still hit.
		/// </summary>
		internal override Vector3 Size => new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2);
		internal override Vector3 Center => center;
	}

	public class CharacterController : CapsuleCollider
	{
		public bool isGrounded { get; private set; }

		/// <summary>
		/// Moves by motion and stops at the ground: the active terrain's height, else y = 0.
		/// </summary>
		public void Move(Vector3 motion)
		{
			// Passes through every collider and stops only at the ground height, whereas Unity's
			// controller is blocked by colliders and slides along them.
			Vector3 p = transform.position + motion;
			Terrain t = Terrain.activeTerrain;
			float ground = t ? t.SampleHeight(p) : 0;
			isGrounded = p.y <= ground;
			if (isGrounded)
				p.y = ground;
			transform.position = p;
		}
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public Vector3 position { get => transform.position; set => transform.position = value; }

		/// <summary>Moves to p along the axes whose position is not frozen.</summary>
		public void MovePosition(Vector3 p)
		{
			Vector3 at = transform.position;
			transform.position = new Vector3((constraints & RigidbodyConstraints.FreezePositionX) != 0 ? at.x : p.x,
				(constraints & RigidbodyConstraints.FreezePositionY) != 0 ? at.y : p.y, (constraints & RigidbodyConstraints.FreezePositionZ) != 0 ? at.z : p.z);
		}
	}

	public class Collision
	{
		public GameObject gameObject => collider.gameObject;
		public Collider collider { get; internal set; }
	}

	public class Terrain : Behaviour
	{
		public static Terrain activeTerrain => Host.Active().Select(o => o.GetComponent<Terrain>()).FirstOrDefault(t => t != null);
		/// <summary>
		/// Ignores worldPosition and gives the terrain object's own world y, a flat ground; Unity
		/// samples the heightmap and gives the height in the terrain's local space.
		/// </summary>
		public float SampleHeight(Vector3 worldPosition) => transform.position.y;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider a, Collider b)
		{
			ignored.Add((a, b));
			ignored.Add((b, a));
		}

		internal static List<Collider> Colliders() =>
			Host.Active().SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
			Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity);

		/// <summary>
		/// The nearest collider that the ray enters; one that holds the ray's origin is passed over.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			float best = maxDistance;
			Vector3 o = ray.origin, d = ray.direction;
			foreach (Collider c in Colliders().Where(c => !c.Holds(o)))
			{
				Vector3 lo = c.Min, hi = c.Max;
				float near = 0, far = best;
				int nearAxis = 0;
				bool missed = false;
				for (int axis = 0; axis < 3 && !missed; axis++)
				{
					if (Math.Abs(d[axis]) < 1e-9)
					{
						missed = o[axis] < lo[axis] || o[axis] > hi[axis];
						continue;
					}
					float t1 = (lo[axis] - o[axis]) / d[axis], t2 = (hi[axis] - o[axis]) / d[axis];
					if (Math.Min(t1, t2) > near)
					{
						near = Math.Min(t1, t2);
						nearAxis = axis;
					}
					far = Math.Min(far, Math.Max(t1, t2));
					missed = near > far;
				}
				if (!missed && near < best)
				{
					best = near;
					hitInfo = new RaycastHit { collider = c, point = o + d * near, normal = Axis(nearAxis) * (d[nearAxis] > 0 ? -1 : 1) };
				}
			}
			return hitInfo.collider != null;
		}

		static Vector3 Axis(int i) => i == 0 ? Vector3.right : i == 1 ? Vector3.up : Vector3.forward;

		/// <summary>
		/// Sends OnTriggerEnter or OnCollisionEnter to both objects of each pair that began to
		/// touch this frame, where at least one of the two has a Rigidbody.
		/// </summary>
		internal static void Contacts()
		{
			List<Collider> all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all.Where(c => c.GetComponent<Rigidbody>() != null))
				foreach (Collider b in all)
				{
					if (a == b || a.gameObject == b.gameObject || ignored.Contains((a, b)) || !a.Touches(b) || now.Contains((b, a)))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || touching.Contains((b, a)))
						continue;
					// No Stay or Exit messages follow in this stub, unlike Unity.
					Send(a, b);
					Send(b, a);
				}
			touching = now;
		}

		static void Send(Collider to, Collider other)
		{
			bool trigger = to.isTrigger || other.isTrigger;
			foreach (MonoBehaviour m in to.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (trigger)
					Host.Call(m, "OnTriggerEnter", other);
				else
					Host.Call(m, "OnCollisionEnter", new Collision { collider = other });
		}
	}
}
