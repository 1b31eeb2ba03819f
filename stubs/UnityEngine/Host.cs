// Part of the stand-in for the game engine: what the host program (or a test) drives.
// Step runs one frame; Quit ends the player; Reset clears the scene, the clock, PlayerPrefs memory, the quit flag and reseeds Random.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static string _resourcesRoot;
		static string _playerPrefsPath;

		// Where Resources.Load reads: the nearest 002_Skills/Resources up from the program, else up from the current
		// directory, else the checkout this was built from.
		public static string ResourcesRoot
		{
			get
			{
				if (_resourcesRoot != null) return _resourcesRoot;
				string source = null;
				foreach (var m in typeof(Host).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>())
					if (m.Key == "SourceRoot") source = m.Value;
				foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory(), source })
					for (DirectoryInfo d = start == null ? null : new DirectoryInfo(start); d != null; d = d.Parent)
					{
						string p = Path.Combine(d.FullName, "002_Skills", "Resources");
						if (Directory.Exists(p)) return _resourcesRoot = p;
					}
				return _resourcesRoot = Path.Combine(Directory.GetCurrentDirectory(), "002_Skills", "Resources");
			}
			set { _resourcesRoot = value; Resources.ClearCache(); }
		}

		// The file PlayerPrefs are read from and saved to; null keeps them in memory only.
		public static string PlayerPrefsPath
		{
			get { return _playerPrefsPath; }
			set { _playerPrefsPath = value; PlayerPrefs.Forget(); }
		}

		// Input the host delivers (none by default).
		public static Vector3 MousePosition;
		public static readonly bool[] MouseButtons = new bool[3];
		public static readonly List<Touch> Touches = new List<Touch>();

		// Set by Application.Quit: the host may end.
		public static bool Quitting;

		// One frame: the clock advances by deltaTime, then Start, Update, Invokes, coroutines, LateUpdate, destroys.
		public static void Step(float deltaTime)
		{
			Time.Advance(deltaTime);
			Scene.RunFrame();
		}

		// The player's end: OnApplicationQuit to each live script, then PlayerPrefs are saved.
		public static void Quit()
		{
			foreach (MonoBehaviour mb in Scene.behaviours.ToArray())
				if (mb._live && !mb._destroyed) Messages.Call(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		public static void Reset()
		{
			Scene.Clear();
			Time.Reset();
			PlayerPrefs.Forget();
			Random.InitState(0);
			Resources.ClearCache();
			Camera._main = null;
			MousePosition = Vector3.zero;
			Array.Clear(MouseButtons, 0, MouseButtons.Length);
			Touches.Clear();
			Quitting = false;
		}
	}
}
