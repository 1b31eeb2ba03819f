// Part of the stand-in for the game engine: Resources, read from plain files under Host.ResourcesRoot.
// `<name>.txt/.csv/.bytes/.xml/.json` is a TextAsset, `<name>.asset` a ScriptableObject, `<name>.prefab` a
// GameObject (see DataFiles.cs for both formats). A missing name gives null, except art (textures,
// materials, audio clips, fonts, ...) asked for by type, which is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] TextExts = { ".txt", ".csv", ".bytes", ".xml", ".json", ".html", ".htm", ".yaml" };
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		internal static void ClearCache() { cache.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string key = path + "|" + type.FullName;
			if (cache.TryGetValue(key, out Object hit) && hit) return hit;
			Object o = LoadFile(path, type);
			// Unity returns null for any missing resource, art included.
			if (o == null && IsArt(type)) o = Blank(type, Path.GetFileName(path));
			if (o != null) cache[key] = o;
			return o;
		}

		internal static Object Blank(Type type, string name)
		{
			Object o = type == typeof(Material) ? new Material((Shader)null) : (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}

		internal static bool IsArt(Type t)
		{
			return typeof(Texture).IsAssignableFrom(t) || t == typeof(Material) || t == typeof(AudioClip) || t == typeof(Font)
				|| t == typeof(Shader) || t == typeof(Mesh) || t == typeof(AnimationClip);
		}

		static Object LoadFile(string path, Type type)
		{
			bool any = type == typeof(Object);
			if (any || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				string f = Locate(path, ".prefab");
				if (f != null)
				{
					GameObject go = DataFiles.LoadPrefab(File.ReadAllText(f), Path.GetFileName(path));
					return type == typeof(GameObject) || any ? go : go.GetComponent(type);
				}
			}
			if (any || typeof(ScriptableObject).IsAssignableFrom(type))
			{
				string f = Locate(path, ".asset");
				if (f != null)
				{
					ScriptableObject so = DataFiles.LoadAsset(File.ReadAllText(f), Path.GetFileName(path));
					return so != null && type.IsInstanceOfType(so) ? so : null;
				}
			}
			if (any || type == typeof(TextAsset))
				foreach (string ext in TextExts)
				{
					string f = Locate(path, ext);
					if (f != null) return new TextAsset(File.ReadAllBytes(f)) { name = Path.GetFileName(path) };
				}
			return null;
		}

		// The file for a resource path and extension; names match without regard to case, as in the engine.
		static string Locate(string path, string ext)
		{
			string dir = Host.ResourcesRoot;
			string[] parts = (path + ext).Replace('\\', '/').Split('/', StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Length; i++)
			{
				string exact = Path.Combine(dir, parts[i]);
				bool last = i == parts.Length - 1;
				if (last ? File.Exists(exact) : Directory.Exists(exact)) { dir = exact; continue; }
				if (!Directory.Exists(dir)) return null;
				string match = null;
				foreach (string e in last ? Directory.GetFiles(dir) : Directory.GetDirectories(dir))
					if (string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase)) { match = e; break; }
				if (match == null) return null;
				dir = match;
			}
			return dir;
		}

		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static T[] LoadAll<T>(string path) where T : Object { return Array.ConvertAll(LoadAll(path, typeof(T)), o => (T)o); }
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> list = new List<Object>();
			string dir = Path.Combine(Host.ResourcesRoot, path);
			if (!Directory.Exists(dir)) return list.ToArray();
			HashSet<string> seen = new HashSet<string>();
			foreach (string f in Directory.GetFiles(dir))
			{
				string name = Path.GetFileNameWithoutExtension(f);
				if (!seen.Add(name)) continue;
				Object o = Load(path.TrimEnd('/') + "/" + name, systemTypeInstance);
				if (o != null && systemTypeInstance.IsInstanceOfType(o)) list.Add(o);
			}
			return list.ToArray();
		}

		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
		/// <summary>
		/// The asset is loaded at once, before the request is returned, while Unity completes the
		/// request over later frames.
		/// </summary>
		public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { asset = Load(path, type) }; }

		// Takes a project path such as "Assets/.../Resources/x.txt": the part after "Resources/", less the extension.
		public static Object LoadAssetAtPath(string assetPath, Type type)
		{
			string p = assetPath.Replace('\\', '/');
			int i = p.LastIndexOf("Resources/", StringComparison.OrdinalIgnoreCase);
			// A path outside any Resources folder gives null here, though the editor's
			// AssetDatabase.LoadAssetAtPath loads any asset path.
			if (i < 0) return null;
			p = p.Substring(i + "Resources/".Length);
			string ext = Path.GetExtension(p);
			return Load(ext.Length > 0 ? p.Substring(0, p.Length - ext.Length) : p, type);
		}
		public static T LoadAssetAtPath<T>(string assetPath) where T : Object { return LoadAssetAtPath(assetPath, typeof(T)) as T; }

		/// <summary>
		/// This frees nothing and the cache keeps every loaded object, while Unity unloads assets
		/// that nothing references.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}
}
