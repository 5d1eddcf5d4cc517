// Stand-in for Unity's immediate-mode GUI: records what is drawn and answers buttons for the host's click (origin top left).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill,
		ScaleToFit = 2
	}

	public static class GUI
	{
		// Textures and their screen rects drawn by DrawTexture this frame (cleared before OnGUI).
		public static List<Texture> Drawn = new List<Texture>();
		public static List<Rect> DrawnRects = new List<Rect>();

		public static Color color = Color.white;

		static Vector2? pendingClick;
		static Vector2? click;
		// Open scroll views: the offset of their content and their visible rect on screen.
		static List<Vector2> offsets = new List<Vector2>();
		static List<Rect> clips = new List<Rect>();

		static Vector2 Offset
		{
			get { return offsets.Count > 0 ? offsets[offsets.Count - 1] : Vector2.zero; }
		}

		// Host: during the next frame's OnGUI, the first Button whose rect holds this point returns true.
		public static void Click(Vector2 guiPoint)
		{
			pendingClick = guiPoint;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Vector2 o = Offset;
			Drawn.Add(image);
			DrawnRects.Add(new Rect(position.x + o.x, position.y + o.y, position.width, position.height));
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
			DrawTexture(position, image);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			DrawTexture(position, image);
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			Vector2 o = Offset;
			offsets.Add(new Vector2(o.x + position.x - scrollPosition.x, o.y + position.y - scrollPosition.y));
			clips.Add(new Rect(o.x + position.x, o.y + position.y, position.width, position.height));
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			if (offsets.Count > 0)
			{
				offsets.RemoveAt(offsets.Count - 1);
				clips.RemoveAt(clips.Count - 1);
			}
		}

		// True (once) when this frame's click lies inside the button and inside the open scroll views.
		public static bool Button(Rect position, string text)
		{
			if (click == null)
			{
				return false;
			}
			Vector2 p = click.Value;
			Vector2 o = Offset;
			if (!new Rect(position.x + o.x, position.y + o.y, position.width, position.height).Contains(p))
			{
				return false;
			}
			foreach (Rect clip in clips)
			{
				if (!clip.Contains(p))
				{
					return false;
				}
			}
			click = null;
			return true;
		}

		internal static void BeginFrame()
		{
			Drawn.Clear();
			DrawnRects.Clear();
			offsets.Clear();
			clips.Clear();
			click = pendingClick;
			pendingClick = null;
		}

		internal static void Reset()
		{
			BeginFrame();
			click = null;
			color = Color.white;
		}
	}
}
