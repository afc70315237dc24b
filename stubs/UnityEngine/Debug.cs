// Part of the stand-in for the Unity engine: Debug, writing each message as one line to standard output.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Log(message); }

		// Drawing only shows in the editor; nothing to do here.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
