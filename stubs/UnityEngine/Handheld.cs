// Stand-in for Unity's Handheld activity indicator: keeps whether it is running.
namespace UnityEngine
{
	public enum AndroidActivityIndicatorStyle
	{
		Small = 2
	}

	public static class Handheld
	{
		public static bool activityIndicatorRunning { get; private set; }

		/// <summary>
		/// Style ignored here; Unity applies it to later indicators.
		/// </summary>
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator()
		{
			activityIndicatorRunning = true;
		}

		public static void StopActivityIndicator()
		{
			activityIndicatorRunning = false;
		}

		internal static void Reset()
		{
			activityIndicatorRunning = false;
		}
	}
}
