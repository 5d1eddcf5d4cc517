// Stand-in for Unity's Input, Touch and KeyCode: keys, touches and the mouse as fed by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}

	public struct Touch
	{
		public Touch(Vector2 position)
		{
			this.position = position;
			tapCount = 1;
		}

		public Vector2 position { get; internal set; }
		public int tapCount { get; internal set; }
	}

	public static class Input
	{
		static List<Touch> touches = new List<Touch>();
		static List<Touch> pendingTouches;
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		static bool mouseDown;
		static Vector3 mouse;

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		// Follows the first held touch.
		public static Vector3 mousePosition
		{
			get { return mouse; }
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		// Host: these touches are held from the next frame on until set again (none = released).
		public static void SetTouches(params Touch[] held)
		{
			pendingTouches = new List<Touch>(held);
		}

		// Host: GetKeyDown(key) is true during the next frame only.
		public static void PressKey(KeyCode key)
		{
			pendingKeys.Add(key);
		}

		internal static void BeginFrame()
		{
			bool wasHeld = touches.Count > 0;
			if (pendingTouches != null)
			{
				touches = pendingTouches;
				pendingTouches = null;
			}
			keysDown = pendingKeys;
			pendingKeys = new HashSet<KeyCode>();
			mouseDown = !wasHeld && touches.Count > 0;
			if (touches.Count > 0)
			{
				mouse = touches[0].position;
			}
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			mouseDown = false;
		}

		internal static void Reset()
		{
			touches = new List<Touch>();
			pendingTouches = null;
			keysDown = new HashSet<KeyCode>();
			pendingKeys = new HashSet<KeyCode>();
			mouseDown = false;
			mouse = Vector3.zero;
		}
	}
}
