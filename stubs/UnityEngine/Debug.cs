// Stands in for the Unity engine's Debug: log lines go to the standard error stream, as a player's
// log would, so they stay apart from what a program prints. Not the real engine.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine("[log] " + message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("[warning] " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("[error] " + message);
		}
	}
}
