// Stands in for the engine's player: it loads the first scene (the boot object), runs frames at a
// fixed step and delivers a user's input from typed lines:
//   click <object path> <handler>   a user's tap on that object: the handler is called on the first of the
//                                   object and its parents whose script has it, as its button would call it;
//                                   refused when the object is hidden or is a disabled control
//   type <object path> <text>       a user's typing into that field (in place of what it holds), on the
//                                   keyboard a tap on it has opened, then Done; refused as a click is
//   slide <object path> <value>     a user's drag of that slider, or of that scroll list, to a value from 0
//                                   (top) to 1 (end); refused as a click is
//   drop                            the game server stand-in cuts every client's connection
//   wait <seconds>                  lets the frames run before the next line is read
//   board                           prints the jewels' colours, a row of columns 0-6 a line
//   swap <col> <row> <col2> <row2>  a user's drag from one jewel onto another: the touch begins on the
//                                   first, moves onto the second and ends there, a frame each
//   quit                            ends (as does the end of the input): OnApplicationQuit, PlayerPrefs saved
// An object path is the engine's (GameObject.Find: of several children of a name, the first that holds
// the rest of the path); a part name#N names the Nth (from 0) of the children of that name, such as
// a list's rows: /Lobby/_shop/_shopList/_keyItem(Clone)#1 is the second.
// The game server stand-in runs in the same process, on the port of the game's settings (or the
// port given as the first argument, which the client is then pointed at). PlayerPrefs live in
// PlayerPrefs.txt under the user's local data folder, so that a setting survives a restart.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;

static class Program
{
	const float Step = 1f / 30f;
	static readonly Queue<Touch> touches = new Queue<Touch>();

	static int Main(string[] args)
	{
		Host.PlayerPrefsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "puzzle-client", "PlayerPrefs.txt");
		Bootstrap boot = new GameObject("Bootstrap").AddComponent<Bootstrap>();
		GameServer server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : Caramel.instance.controller._port);
		Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Port);
		Caramel.instance.controller._port = server.Port;
		boot._downloadUrl = UDownload.FileScheme + Path.GetFullPath(Path.Combine(Host.ResourcesRoot, "..", "Downloads"));

		BlockingCollection<string> lines = new BlockingCollection<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) lines.Add(line);
			lines.CompleteAdding();
		});
		reader.IsBackground = true;
		reader.Start();

		float now = 0, waitUntil = 0;
		while (true)
		{
			Host.Touches.Clear();
			if (touches.Count > 0) Host.Touches.Add(touches.Dequeue());
			Host.Step(Step);
			if (Host.Quitting) break;
			now += Step;
			Thread.Sleep((int)(Step * 1000));

			string command;
			if (now < waitUntil || !lines.TryTake(out command))
			{
				if (lines.IsCompleted && now >= waitUntil) break;
				continue;
			}
			string[] words = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + command.Trim());
			switch (words[0])
			{
			case "quit":
				Host.Quit();
				return 0;
			case "wait":
				waitUntil = now + (words.Length > 1 ? float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) : 1f);
				break;
			case "click":
				if (words.Length < 3) Console.WriteLine("usage: click <object path> <handler>");
				else Click(words[1], words[2]);
				break;
			case "type":
				if (words.Length < 3) Console.WriteLine("usage: type <object path> <text>");
				else if (Shown(words[1]) != null && !TouchScreenKeyboard.Type(command.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries)[2].Trim()))
					Console.WriteLine("no keyboard open");
				break;
			case "slide":
				if (words.Length < 3) Console.WriteLine("usage: slide <object path> <value>");
				else Slide(words[1], float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "drop":
				server.Drop();
				break;
			case "board":
				for (int row = 0; row < 7; row++)
				{
					string cells = "";
					for (int col = 0; col < 7; col++) cells += Jewel.board[col, row] ? " " + (int)Jewel.board[col, row].category : " .";
					Console.WriteLine("board" + cells);
				}
				break;
			case "swap":
				if (words.Length < 5) Console.WriteLine("usage: swap <col> <row> <col2> <row2>");
				else
				{
					Jewel from = Jewel.board[int.Parse(words[1]), int.Parse(words[2])], to = Jewel.board[int.Parse(words[3]), int.Parse(words[4])];
					if (from && to) Swap(from, to);
					else Console.WriteLine("no jewel there (yet)");
				}
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
			}
		}
		Host.Quit();
		return 0;
	}

	/// <summary>
	/// A user's tap: refused on a hidden object or a hidden or disabled control; else the handler is
	/// called on the components of the first of the object and its parents that have it, as the
	/// button's methodToInvoke is called on its script.
	/// </summary>
	static void Click(string path, string handler)
	{
		GameObject go = Shown(path);
		if (go == null)
			return;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			bool found = false;
			foreach (MonoBehaviour component in t.gameObject.GetComponents<MonoBehaviour>())
			{
				MethodInfo method = component.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (method == null) continue;
				found = true;
				method.Invoke(component, null);
			}
			if (found) return;
		}
		Console.WriteLine("no handler " + handler + " on " + path + " or its parents");
	}

	/// <summary>
	/// The object a user can touch at that path: null (and why, printed) for a hidden object or a
	/// hidden or disabled control.
	/// </summary>
	static GameObject Shown(string path)
	{
		GameObject go = Find(path);
		if (go == null)
		{
			Console.WriteLine("no object " + path + " (or hidden)");
			return null;
		}
		foreach (SpriteRoot control in go.GetComponents<SpriteRoot>())
		{
			if (control.IsHidden() || control is UIControl && !((UIControl)control).controlIsEnabled)
			{
				Console.WriteLine("refused: " + path + " is hidden or disabled");
				return null;
			}
		}
		return go;
	}

	/// <summary>
	/// The object at the path; a part name#N is the Nth of its parent's children of that name.
	/// </summary>
	static GameObject Find(string path)
	{
		int hash = path.LastIndexOf('#'), n;
		if (hash < 0) return GameObject.Find(path);
		int slash = path.LastIndexOf('/', hash), end = path.IndexOf('/', hash);
		if (end < 0) end = path.Length;
		string name = path.Substring(slash + 1, hash - slash - 1);
		GameObject parent = slash > 0 ? Find(path.Substring(0, slash)) : null;
		if (parent == null || !int.TryParse(path.Substring(hash + 1, end - hash - 1), out n)) return null;
		foreach (Transform row in parent.transform)
			if (row.name == name && n-- == 0)
			{
				Transform t = end == path.Length ? row : row.Find(path.Substring(end + 1));
				return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
		return null;
	}

	/// <summary>
	/// A drag of the slider's thumb: the slider takes the value and calls its delegate. A drag of a
	/// scroll list moves it there and tells the row reached.
	/// </summary>
	static void Slide(string path, float value)
	{
		GameObject go = Shown(path);
		UIScrollList list = go != null ? go.GetComponent<UIScrollList>() : null;
		if (list != null)
		{
			list.Drag(value);
			Console.WriteLine("list " + path + " = " + list.ScrollPosition);
			return;
		}
		UISlider slider = go != null ? go.GetComponent<UISlider>() : null;
		if (go != null && slider == null) Console.WriteLine("no slider or list at " + path);
		if (slider == null)
			return;
		slider.Value = value;
		Console.WriteLine("slider " + path + " = " + slider.Value);
	}

	/// <summary>
	/// A drag as a finger makes it (the camera maps the screen one to one onto the world).
	/// </summary>
	static void Swap(Jewel from, Jewel to)
	{
		touches.Enqueue(new Touch { position = from.transform.position, phase = TouchPhase.Began });
		touches.Enqueue(new Touch { position = to.transform.position, phase = TouchPhase.Moved });
		touches.Enqueue(new Touch { position = to.transform.position, phase = TouchPhase.Ended });
	}
}
