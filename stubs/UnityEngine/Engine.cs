// Stands in for the Unity engine's services: Application, Screen, Random, Time and Debug, with only the members that the game's code calls.
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Where the program may keep its files.
	/// </summary>
	public static class Application
	{
		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "AntiChess")).FullName; }
		}
	}

	public struct Resolution
	{
		public int width, height;
	}

	/// <summary>
	/// The display; this machine has none, so it reports a 1920x1080 screen.
	/// </summary>
	public static class Screen
	{
		public static Resolution currentResolution
		{
			get { return new Resolution { width = 1920, height = 1080 }; }
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		/// <summary>
		/// A whole number from min up to max, max excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	/// <summary>
	/// Frame time, set by whatever runs the frames.
	/// </summary>
	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}
}
