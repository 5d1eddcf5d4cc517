// Stand-in for Unity's Camera: a perspective projection between world points and screen pixels (origin bottom left).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public float aspect
		{
			get { return Screen.width / (float)Screen.height; }
		}

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera c in Enabled())
				{
					if (c.gameObject.tag == "MainCamera")
					{
						return c;
					}
				}
				return null;
			}
		}

		// The enabled cameras on active objects, in creation order.
		public static Camera[] allCameras
		{
			get { return Enabled().ToArray(); }
		}

		static List<Camera> Enabled()
		{
			return Host.ActiveComponents<Camera>().FindAll(c => c.enabled);
		}

		float TanHalfFov()
		{
			return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		// Pixels from the bottom left; z is the distance in front of the camera along its forward axis.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float tan = TanHalfFov();
			float nx = local.x / (local.z * tan * aspect);
			float ny = local.y / (local.z * tan);
			return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
		}

		// The ray from the camera's position through the given pixel (z ignored).
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = TanHalfFov();
			float nx = position.x / Screen.width * 2f - 1f;
			float ny = position.y / Screen.height * 2f - 1f;
			Vector3 local = new Vector3(nx * tan * aspect, ny * tan, 1f);
			return new Ray(transform.position, transform.rotation * local);
		}
	}
}
