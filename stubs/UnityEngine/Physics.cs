// Stand-in for the Unity engine's physics: boxes along the world axes, rays against them, and the
// trigger and collision messages of overlapping colliders. Bodies are not moved by their velocity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody != null)
						return t.rigidbody;
				return null;
			}
		}

		internal virtual Vector3 min { get { return transform.position; } }
		internal virtual Vector3 max { get { return transform.position; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal override Vector3 min { get { return transform.position + center - size / 2; } }
		internal override Vector3 max { get { return transform.position + center + size / 2; } }
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static List<Collider> Live() { return Engine.Live<Collider>().Where(c => c.enabled).ToList(); }

		// The nearest active collider on the ray; one that holds the origin is passed through.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			foreach (Collider c in Live())
			{
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					if (direction[i] == 0)
					{
						if (origin[i] < c.min[i] || origin[i] > c.max[i])
							near = float.PositiveInfinity;
						continue;
					}
					float t1 = (c.min[i] - origin[i]) / direction[i], t2 = (c.max[i] - origin[i]) / direction[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near <= far && near >= 0 && near <= distance)
				{
					distance = near;
					// Only the transform of the hit is stored here. Unity also fills the point,
					// normal, distance and collider.
					hitInfo.transform = c.transform;
				}
			}
			return hitInfo.transform != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo);
		}

		// Overlaps between the colliders of a body and any other collider send OnTrigger messages
		// where either is a trigger, else OnCollision ones, to the scripts on both sides.
		internal static void Step()
		{
			List<Collider> live = Live();
			Rigidbody[] bodies = live.Select(c => c.attachedRigidbody).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
			{
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					Rigidbody ra = bodies[i], rb = bodies[j];
					if ((ra != null || rb != null) && ra != rb && Overlap(a, b))
						now.Add((a, b));
				}
			}
			foreach ((Collider a, Collider b) in now)
				Notify(a, b, contacts.Contains((a, b)) ? "Stay" : "Enter");
			foreach ((Collider a, Collider b) in contacts.Where(p => !now.Contains(p) && live.Contains(p.Item1) && live.Contains(p.Item2)).ToList())
				Notify(a, b, "Exit");
			contacts = now;
		}

		static bool Overlap(Collider a, Collider b)
		{
			for (int i = 0; i < 3; i++)
				if (a.min[i] >= b.max[i] || b.min[i] >= a.max[i])
					return false;
			return true;
		}

		static void Notify(Collider a, Collider b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			Tell(a, b, trigger, phase);
			Tell(b, a, trigger, phase);
		}

		static void Tell(Collider self, Collider other, bool trigger, string phase)
		{
			object arg = trigger ? (object)other : new Collision { gameObject = other.gameObject };
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
			Engine.SendMessage(self.gameObject, message, arg);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject)
				Engine.SendMessage(body.gameObject, message, arg);
		}
	}
}
