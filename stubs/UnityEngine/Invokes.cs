// Part of the stand-in for the game engine: Invoke / InvokeRepeating by method name on the host clock.
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Invokes
	{
		sealed class Entry
		{
			public MonoBehaviour owner;
			public string name;
			public float at, repeat;
		}
		static readonly List<Entry> pending = new List<Entry>();

		internal static void Add(MonoBehaviour owner, string name, float time, float repeat)
		{
			if (Messages.Find(owner.GetType(), name, null) == null)
			{
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
				return;
			}
			pending.Add(new Entry { owner = owner, name = name, at = Time.time + time, repeat = repeat });
		}
		internal static void Cancel(MonoBehaviour owner, string name)
		{
			pending.RemoveAll(e => e.owner == (object)owner && (name == null || e.name == name));
		}
		internal static bool Has(MonoBehaviour owner, string name)
		{
			return pending.Exists(e => e.owner == (object)owner && (name == null || e.name == name));
		}
		internal static void Clear() { pending.Clear(); }

		internal static void Run()
		{
			List<Entry> due = pending.FindAll(e => e.at <= Time.time);
			due.Sort((a, b) => a.at.CompareTo(b.at));
			foreach (Entry e in due)
			{
				if (!pending.Contains(e)) continue;
				if (e.owner._destroyed) { pending.Remove(e); continue; }
				// A repeat at or below zero runs once here, while Unity's InvokeRepeating rejects
				// such a rate.
				if (e.repeat > 0f) e.at += e.repeat; else pending.Remove(e);
				Messages.Call(e.owner, e.name, null, false, out bool found);
			}
		}
	}
}
