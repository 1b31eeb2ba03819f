// Part of the stand-in for the game engine: asset bundles and the bundle cache.
//
// A bundle file here is plain: its bytes are its single main asset. If the bytes are `.prefab`-format text
// (see DataFiles.cs; the first line that is not empty or a `#` comment starts with `.:`), the main asset is a
// GameObject built from it (component field values may follow a type as JSON); otherwise it is a TextAsset
// of the bytes. The asset's name is the bundle's file name less its extensions.
// As with Resources, art (textures, materials, audio clips, fonts, ...) asked for by type and any name that is
// not the main asset is a blank placeholder of that type and name, the same object each time.
// For example a download list bundle `DownloadList.unity3d` could hold the one line:
//   .: UDownloadList {"_immediate": true, "_items": [{"_path": "Data/a.bytes", "_version": 1, "_bundle": 1}]}
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		Object _main;
		readonly Dictionary<string, Object> _blanks = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		internal static AssetBundle FromBytes(byte[] bytes, string name)
		{
			AssetBundle b = new AssetBundle { name = name };
			string text = null;
			try { text = new UTF8Encoding(false, true).GetString(bytes); } catch (ArgumentException) { }
			if (text != null && IsPrefab(text)) b._main = DataFiles.LoadPrefab(text, name);
			else b._main = new TextAsset(bytes) { name = name };
			return b;
		}
		static bool IsPrefab(string text)
		{
			foreach (string raw in text.Split('\n'))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				return line.StartsWith(".:");
			}
			return false;
		}

		public Object mainAsset { get { return _destroyed ? null : _main; } }
		public bool Contains(string name) { return _main != null && string.Equals(name, _main.name, StringComparison.OrdinalIgnoreCase); }
		public Object Load(string name) { return Load(name, typeof(Object)); }
		public Object Load(string name, Type type)
		{
			if (Contains(name) && type.IsInstanceOfType(_main)) return _main;
			if (Contains(name) && _main is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
			if (_destroyed || name == null || !Resources.IsArt(type)) return null;
			string key = name + "|" + type.FullName;
			if (!_blanks.TryGetValue(key, out Object o) || !o) _blanks[key] = o = Resources.Blank(type, name);
			return o;
		}
		public T Load<T>(string name) where T : Object { return Load(name, typeof(T)) as T; }
		public Object[] LoadAll() { return LoadAll(typeof(Object)); }
		public Object[] LoadAll(Type type) { return _main != null && type.IsInstanceOfType(_main) ? new[] { _main } : new Object[0]; }
		public AssetBundleRequest LoadAsync(string name, Type type) { return new AssetBundleRequest { asset = Load(name, type) }; }
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects && _main != null) Scene.DestroyNow(_main);
			if (unloadAllLoadedObjects) foreach (Object o in _blanks.Values) Scene.DestroyNow(o);
			_destroyed = true;
		}
	}

	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	// The engine's bundle cache: the bytes of each (url, version) fetched by WWW.LoadFromCacheOrDownload, in memory.
	public static class Caching
	{
		static readonly Dictionary<string, KeyValuePair<int, byte[]>> cached = new Dictionary<string, KeyValuePair<int, byte[]>>();

		internal static byte[] Get(string url, int version)
		{
			lock (cached) return cached.TryGetValue(url, out var e) && e.Key == version ? e.Value : null;
		}
		internal static void Put(string url, int version, byte[] bytes) { lock (cached) cached[url] = new KeyValuePair<int, byte[]>(version, bytes); }

		public static bool IsVersionCached(string url, int version) { return Get(url, version) != null; }
		public static bool CleanCache() { lock (cached) cached.Clear(); return true; }
		public static bool enabled { get; set; } = true;
	}
}
