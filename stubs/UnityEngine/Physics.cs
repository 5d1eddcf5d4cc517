// Stand-in for Unity's Physics and RaycastHit: ray casts against box and sphere colliders, and trigger messages.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		// Overlapping pairs with a trigger, as of the last check, in the order first found.
		static List<Collider[]> touching = new List<Collider[]>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		}

		// Nearest hit on an enabled collider of an active object in the layer mask; a ray that starts
		// inside a collider does not hit that collider.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir.sqrMagnitude == 0f)
			{
				return false;
			}
			bool found = false;
			foreach (Collider c in LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
				{
					continue;
				}
				float d;
				if (c.IntersectRay(origin, dir, out d) && d <= maxDistance && (!found || d < hitInfo.distance))
				{
					found = true;
					hitInfo = new RaycastHit { point = origin + dir * d, distance = d, collider = c };
				}
			}
			return found;
		}

		static List<Collider> LiveColliders()
		{
			return Host.ActiveComponents<Collider>().FindAll(c => c.enabled);
		}

		// Called by the host after FixedUpdate: OnTriggerEnter on the first check two colliders (one a trigger)
		// overlap, OnTriggerStay on each later check, OnTriggerExit once they part or one is gone.
		internal static void CheckTriggers()
		{
			List<Collider> live = LiveColliders();
			List<Collider[]> now = new List<Collider[]>();
			for (int i = 0; i < live.Count; i++)
			{
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					if ((a.isTrigger || b.isTrigger) && !ReferenceEquals(a.gameObject, b.gameObject) && a.Overlaps(b))
					{
						now.Add(new[] { a, b });
					}
				}
			}
			List<Collider[]> before = touching;
			touching = now;
			foreach (Collider[] pair in before)
			{
				if (IndexOf(now, pair) < 0)
				{
					SendPair(pair, "OnTriggerExit");
				}
			}
			foreach (Collider[] pair in now)
			{
				SendPair(pair, IndexOf(before, pair) < 0 ? "OnTriggerEnter" : "OnTriggerStay");
			}
		}

		static int IndexOf(List<Collider[]> pairs, Collider[] pair)
		{
			for (int i = 0; i < pairs.Count; i++)
			{
				Collider[] p = pairs[i];
				if ((ReferenceEquals(p[0], pair[0]) && ReferenceEquals(p[1], pair[1]))
					|| (ReferenceEquals(p[0], pair[1]) && ReferenceEquals(p[1], pair[0])))
				{
					return i;
				}
			}
			return -1;
		}

		static void SendPair(Collider[] pair, string message)
		{
			Send(pair[0], message, pair[1]);
			Send(pair[1], message, pair[0]);
		}

		// Sends to every enabled MonoBehaviour of the collider's object, if that object is still alive and active.
		static void Send(Collider target, string message, Collider other)
		{
			if (target == null || target.gameObject == null || !target.gameObject.activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour mb in target.gameObject.GetComponents<MonoBehaviour>())
			{
				if (mb != null && mb.enabled)
				{
					Host.Send(mb, message, other);
				}
			}
		}

		internal static void Reset()
		{
			touching = new List<Collider[]>();
		}
	}
}
