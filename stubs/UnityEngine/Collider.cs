// Stand-in for Unity's Collider, BoxCollider and SphereCollider: boxes and spheres scaled by the transform, rotation ignored.
using System;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal abstract bool IntersectRay(Vector3 origin, Vector3 direction, out float distance);

		internal abstract bool Overlaps(Collider other);

		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			Collider c = (Collider)source;
			enabled = c.enabled;
			isTrigger = c.isTrigger;
		}

		internal static bool BoxSphere(BoxCollider box, SphereCollider sphere)
		{
			Vector3 min, max, center;
			box.WorldBox(out min, out max);
			float radius = sphere.WorldSphere(out center);
			Vector3 nearest = new Vector3(Mathf.Clamp(center.x, min.x, max.x), Mathf.Clamp(center.y, min.y, max.y), Mathf.Clamp(center.z, min.z, max.z));
			return (nearest - center).sqrMagnitude <= radius * radius;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// The world box is axis-aligned: the centre goes through the full transform, but the size
		/// is only scaled, so rotation is ignored, unlike Unity, whose BoxCollider turns with its
		/// object.
		/// </summary>
		internal void WorldBox(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
			min = c - half;
			max = c + half;
		}

		internal override bool IntersectRay(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 min, max;
			WorldBox(out min, out max);
			distance = 0f;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				float o = Get(origin, axis), d = Get(direction, axis), lo = Get(min, axis), hi = Get(max, axis);
				if (Math.Abs(d) < 1e-12f)
				{
					if (o < lo || o > hi)
					{
						return false;
					}
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2)
				{
					float swap = t1;
					t1 = t2;
					t2 = swap;
				}
				if (t1 > near)
				{
					near = t1;
				}
				far = Math.Min(far, t2);
				if (near > far)
				{
					return false;
				}
			}
			if (near < 0f)
			{
				return false;
			}
			distance = near;
			return true;
		}

		/// <summary>
		/// Two boxes touch when their ranges meet on all three axes, so for rotated objects the
		/// result can differ from Unity, which tests oriented boxes.
		/// </summary>
		internal override bool Overlaps(Collider other)
		{
			BoxCollider box = other as BoxCollider;
			if (box != null)
			{
				Vector3 aMin, aMax, bMin, bMax;
				WorldBox(out aMin, out aMax);
				box.WorldBox(out bMin, out bMax);
				return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
			}
			SphereCollider sphere = other as SphereCollider;
			return sphere != null && BoxSphere(this, sphere);
		}

		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			BoxCollider b = (BoxCollider)source;
			center = b.center;
			size = b.size;
		}

		static float Get(Vector3 v, int axis)
		{
			return axis == 0 ? v.x : (axis == 1 ? v.y : v.z);
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal float WorldSphere(out Vector3 worldCenter)
		{
			worldCenter = transform.TransformPoint(center);
			Vector3 s = transform.lossyScale;
			return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}

		internal override bool IntersectRay(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 c;
			float r = WorldSphere(out c);
			distance = 0f;
			Vector3 m = origin - c;
			float b = Vector3.Dot(m, direction);
			float k = Vector3.Dot(m, m) - r * r;
			float disc = b * b - k;
			if (k <= 0f || b > 0f || disc < 0f)
			{
				return false;
			}
			distance = -b - (float)Math.Sqrt(disc);
			return true;
		}

		internal override bool Overlaps(Collider other)
		{
			SphereCollider sphere = other as SphereCollider;
			if (sphere != null)
			{
				Vector3 a, b;
				float ra = WorldSphere(out a), rb = sphere.WorldSphere(out b);
				return (a - b).sqrMagnitude <= (ra + rb) * (ra + rb);
			}
			BoxCollider box = other as BoxCollider;
			return box != null && BoxSphere(box, this);
		}

		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			SphereCollider s = (SphereCollider)source;
			center = s.center;
			radius = s.radius;
		}
	}
}
