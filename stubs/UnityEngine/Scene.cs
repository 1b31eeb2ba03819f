// Part of the stand-in for the game engine: the one scene, its objects and the lifecycle messages
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), Find by path and deferred Destroy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();

		internal static IEnumerable<Component> AllComponents()
		{
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g._components.ToArray()) if (!c._destroyed) yield return c;
		}

		internal static void OnComponentAdded(Component c)
		{
			if (c is MonoBehaviour mb) behaviours.Add(mb);
		}

		// Awake, then OnEnable when enabled; for an object that is active in the scene.
		internal static void Awaken(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb._destroyed || !mb._go.activeInHierarchy) return;
			if (!mb._awoken)
			{
				mb._awoken = true;
				Messages.Call(mb, "Awake");
			}
			if (mb._enabled && !mb._live && !mb._destroyed && mb._go.activeInHierarchy)
			{
				mb._live = true;
				Messages.Call(mb, "OnEnable");
			}
		}
		static void Disable(MonoBehaviour mb)
		{
			if (!mb._live) return;
			mb._live = false;
			Messages.Call(mb, "OnDisable");
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (mb._go._asset || !mb._go.activeInHierarchy) return;
			if (mb._enabled) Awaken(mb); else Disable(mb);
		}

		// After a change of activeSelf or parent: send the messages to the objects whose activeInHierarchy changed.
		internal static void ActivationChanged(GameObject go, bool was)
		{
			if (go._asset || go._destroyed) return;
			bool now = go.activeInHierarchy;
			if (was == now) return;
			if (now) Activate(go); else Deactivate(go, true);
		}
		static void Activate(GameObject go)
		{
			if (!go._activeSelf || go._destroyed) return;
			foreach (Component c in go._components.ToArray()) Awaken(c);
			foreach (Transform t in go._transform._children.ToArray()) Activate(t.gameObject);
		}
		static void Deactivate(GameObject go, bool top)
		{
			if (!top && !go._activeSelf) return;
			foreach (Component c in go._components.ToArray())
				if (c is MonoBehaviour mb)
				{
					Disable(mb);
					Coroutines.Stop(mb, co => true);
				}
			foreach (Transform t in go._transform._children.ToArray()) Deactivate(t.gameObject, false);
		}

		// One frame of script messages.
		internal static void RunFrame()
		{
			// No FixedUpdate or OnGUI message is sent in a frame here, though Unity's player loop
			// calls both.
			RunStarts();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb._started && mb._live && !mb._destroyed) Messages.Call(mb, "Update");
			Invokes.Run();
			Coroutines.Run();
			RunStarts();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb._started && mb._live && !mb._destroyed) Messages.Call(mb, "LateUpdate");
			RunDestroys();
		}
		static void RunStarts()
		{
			for (bool again = true; again; )
			{
				again = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					if (mb._started || !mb._live || mb._destroyed) continue;
					mb._started = true;
					again = true;
					object r = Messages.Call(mb, "Start", null, false, out bool found);
					if (r is IEnumerator e) mb.StartCoroutine(e);
				}
			}
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}
		static void RunDestroys()
		{
			foreach (var p in destroyQueue.ToArray())
			{
				if (p.Value > Time.time) continue;
				destroyQueue.Remove(p);
				DestroyNow(p.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go) DestroyObject(go, true);
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
			else if (obj is Component c) DestroyComponent(c);
			else obj._destroyed = true;
		}
		static void DestroyObject(GameObject go, bool top)
		{
			if (go._destroyed) return;
			if (top && go.activeInHierarchy) Deactivate(go, true);
			foreach (Component c in go._components.ToArray()) DestroyComponent(c);
			foreach (Transform t in go._transform._children.ToArray()) DestroyObject(t.gameObject, false);
			if (top && go._transform._parent != null) go._transform._parent._children.Remove(go._transform);
			go._destroyed = true;
			objects.Remove(go);
		}
		static void DestroyComponent(Component c)
		{
			if (c._destroyed) return;
			if (c is MonoBehaviour mb)
			{
				Disable(mb);
				Coroutines.Stop(mb, co => true);
				Invokes.Cancel(mb, null);
				if (mb._awoken) Messages.Call(mb, "OnDestroy");
				behaviours.Remove(mb);
			}
			c._destroyed = true;
			if (!(c is Transform)) c._go._components.Remove(c);
		}

		internal static void Clear()
		{
			// Objects that the destroyed ones make as they go (OnDisable, OnDestroy) are destroyed too.
			while (objects.Exists(g => g._transform._parent == null))
				foreach (GameObject g in objects.ToArray())
					if (g._transform._parent == null) DestroyObject(g, true);
			objects.Clear();
			behaviours.Clear();
			destroyQueue.Clear();
			Coroutines.Clear();
			Invokes.Clear();
		}

		internal static IEnumerable<GameObject> Roots()
		{
			foreach (GameObject g in objects.ToArray()) if (g._transform._parent == null && !g._destroyed) yield return g;
		}

		// Find: "/a/b" from a root, "a/b" from any object named a, "a" any object so named; active ones only.
		internal static GameObject Find(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			if (path.StartsWith("/"))
			{
				string rest = path.Substring(1);
				int slash = rest.IndexOf('/');
				string first = slash < 0 ? rest : rest.Substring(0, slash);
				foreach (GameObject r in Roots())
				{
					if (r.name != first) continue;
					Transform t = slash < 0 ? r.transform : r.transform.Find(rest.Substring(slash + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			int s = path.IndexOf('/');
			string head = s < 0 ? path : path.Substring(0, s);
			foreach (GameObject g in objects.ToArray())
			{
				if (g.name != head || g._destroyed) continue;
				Transform t = s < 0 ? g.transform : g.transform.Find(path.Substring(s + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		// The first live component of a type: within one object's tree, or (tree null) in the whole scene.
		internal static Component FindComponent(Type type, GameObject tree, bool includeInactive)
		{
			if (tree != null)
			{
				Component[] found = tree.GetComponentsInChildren(type, true);
				return found.Length > 0 ? found[0] : null;
			}
			foreach (Component c in AllComponents())
				if (type.IsInstanceOfType(c) && (includeInactive || c._go.activeInHierarchy)) return c;
			return null;
		}
	}
}
