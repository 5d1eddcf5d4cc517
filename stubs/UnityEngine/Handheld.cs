// Stand-in for Unity's Handheld activity indicator: keeps the style and whether it is running.
namespace UnityEngine
{
	public enum AndroidActivityIndicatorStyle
	{
		DontShow = -1,
		Large = 0,
		InversedLarge = 1,
		Small = 2,
		InversedSmall = 3
	}

	public static class Handheld
	{
		public static AndroidActivityIndicatorStyle activityIndicatorStyle { get; private set; } = AndroidActivityIndicatorStyle.DontShow;
		public static bool activityIndicatorRunning { get; private set; }

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
			activityIndicatorStyle = style;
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
			activityIndicatorStyle = AndroidActivityIndicatorStyle.DontShow;
			activityIndicatorRunning = false;
		}
	}
}
