// Stand-in for Unity's Screen: the player's resolution in pixels (360 x 640 unless the host sets another).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 360;
		public static int height { get; private set; } = 640;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}

		internal static void Reset()
		{
			width = 360;
			height = 640;
		}
	}
}
