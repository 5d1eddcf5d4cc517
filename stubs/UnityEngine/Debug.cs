// Stand-in for Unity's Debug: Log writes a console line and records it; DrawLine/DrawRay draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static readonly List<string> Logged = new List<string>();

		public static bool isDebugBuild { get { return false; } }

		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}

		public static void Log(object message)
		{
			string text = Text(message);
			Logged.Add(text);
			Console.WriteLine(text);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
			DrawLine(start, start + dir, color);
		}

		internal static void Reset()
		{
			Logged.Clear();
		}
	}
}
