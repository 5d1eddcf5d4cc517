// Stand-in for Unity's Time: simulated frame time, scaled by timeScale; real time counts frames, not the wall clock.
namespace UnityEngine
{
	public static class Time
	{
		static double now;
		static double real;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static int frameCount { get; private set; }

		internal static void Advance(float frameTime)
		{
			frameCount++;
			deltaTime = frameTime * timeScale;
			now += deltaTime;
			real += frameTime;
		}

		internal static void Reset()
		{
			now = 0;
			real = 0;
			deltaTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}
}
