// Part of the stand-in for the game engine: the application (paths under a temp folder of this run,
// a desktop platform, English), the screen and the device.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static readonly string _root = Path.Combine(Path.GetTempPath(), "engine-run-" + Environment.ProcessId);
		static string Dir(string name) { string p = Path.Combine(_root, name); Directory.CreateDirectory(p); return p; }

		public static string dataPath { get { return Dir("Data"); } }
		public static string persistentDataPath { get { return Dir("Persistent"); } }
		public static string temporaryCachePath { get { return Dir("Cache"); } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string version { get { return "1.0"; } }

		public static void OpenURL(string url) { Debug.Log("[OpenURL] " + url); }
		public static void Quit() { Debug.Log("[Quit]"); Host.Quitting = true; }
		public static void LoadLevel(string name) { Debug.Log("[LoadLevel] " + name); }
	}

	// A tall phone's screen (640x1136), on which the lobby shows its slide news.
	public static class Screen
	{
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 1136;
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return 2048; } }
	}
}
