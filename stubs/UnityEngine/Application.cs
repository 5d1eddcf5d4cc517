// Stand-in for Unity's Application: the loaded level, level loading at the end of the frame, OpenURL (recorded) and Quit.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static readonly List<string> openedURLs = new List<string>();

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate { get; set; } = -1;

		public static void LoadLevel(int index)
		{
			Host.RequestLevel(index);
		}

		public static void LoadLevel(string name)
		{
			Host.RequestLevel(Host.LevelIndex(name));
		}

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Debug.Log("OpenURL: " + url);
		}

		public static void Quit()
		{
			foreach (MonoBehaviour mb in Host.LiveBehaviours())
				Host.Send(mb, "OnApplicationQuit");
			Host.QuitRequested = true;
		}

		internal static void Reset()
		{
			openedURLs.Clear();
			loadedLevel = 0;
			loadedLevelName = "";
			targetFrameRate = -1;
		}
	}
}
