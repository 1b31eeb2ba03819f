// Part of the stand-in for the game engine: the plain data files that take the place of the engine's assets.
//
// `.asset` (a ScriptableObject): line 1 the class name; the rest a JSON object whose keys are the object's
//   field names (public or [SerializeField] private), values as JSON: strings, numbers, bools, enums by name
//   or number, lists/arrays, and objects for plain [Serializable] classes (keys again their field names).
// `.prefab` (a GameObject tree): one line per object, `<path>: <ComponentType> <ComponentType> ...`; path `.`
//   is the root (named after the file), children `Child` or `Child/Grandchild`. Component types are class
//   names (game, toolkit or engine). A component type may be followed by a JSON object of field values, as in
//   `.asset` files: `.: UDownloadList {"_immediate": true, "_items": [{"_path": "a/b", "_version": 1}]}`.
//   Empty lines and lines starting with `#` are skipped. The blank-scene rule then fills null fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	internal static class DataFiles
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		[ThreadStatic] static GameObject _prefab;

		internal static Type FindType(string name)
		{
			Type found = null;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t == null)
					try { foreach (Type c in a.GetTypes()) if (c.Name == name) { t = c; break; } }
					catch (ReflectionTypeLoadException) { }
				if (t == null) continue;
				if (a.GetName().Name == Cloner.GameAssembly) return t;
				found ??= t;
			}
			return found;
		}

		internal static ScriptableObject LoadAsset(string text, string name)
		{
			int nl = text.IndexOf('\n');
			string typeName = (nl < 0 ? text : text.Substring(0, nl)).Trim();
			Type type = FindType(typeName);
			if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type))
			{
				Debug.LogError("Asset '" + name + "': unknown ScriptableObject class " + typeName);
				return null;
			}
			ScriptableObject so = ScriptableObject.CreateInstance(type, false);
			so.name = name;
			if (nl >= 0 && text.Substring(nl).Trim().Length > 0)
				using (JsonDocument doc = JsonDocument.Parse(text.Substring(nl)))
					Apply(so, doc.RootElement);
			Messages.CallPlain(so, "OnEnable");
			return so;
		}

		internal static GameObject LoadPrefab(string text, string name)
		{
			GameObject root = _prefab = new GameObject(name, true);
			List<Component> added = new List<Component>();
			foreach (string raw in text.Split('\n'))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				int colon = line.IndexOf(':');
				string path = (colon < 0 ? line : line.Substring(0, colon)).Trim();
				GameObject go = root;
				if (path != ".")
					foreach (string part in path.Split('/'))
					{
						Transform t = go.transform.Find(part);
						if (t == null)
						{
							GameObject child = new GameObject(part, true);
							child._transform.SetParent(go.transform, false);
							t = child.transform;
						}
						go = t.gameObject;
					}
				string rest = colon < 0 ? "" : line.Substring(colon + 1);
				int i = 0;
				while (i < rest.Length)
				{
					if (char.IsWhiteSpace(rest[i])) { i++; continue; }
					int start = i;
					while (i < rest.Length && !char.IsWhiteSpace(rest[i]) && rest[i] != '{') i++;
					string typeName = rest.Substring(start, i - start);
					while (i < rest.Length && char.IsWhiteSpace(rest[i])) i++;
					string json = null;
					if (i < rest.Length && rest[i] == '{')
					{
						int end = MatchBrace(rest, i);
						json = rest.Substring(i, end - i + 1);
						i = end + 1;
					}
					Type type = FindType(typeName);
					if (type == null || !typeof(Component).IsAssignableFrom(type))
					{
						Debug.LogError("Prefab '" + name + "': unknown component " + typeName);
						continue;
					}
					Component c = type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.Attach(type);
					if (json != null)
						using (JsonDocument doc = JsonDocument.Parse(json)) Apply(c, doc.RootElement);
					added.Add(c);
				}
			}
			_prefab = null;
			foreach (Component c in added) BlankScene.Fill(c);
			return root;
		}

		static int MatchBrace(string s, int i)
		{
			int depth = 0;
			bool str = false;
			for (; i < s.Length; i++)
			{
				char ch = s[i];
				if (str) { if (ch == '\\') i++; else if (ch == '"') str = false; }
				else if (ch == '"') str = true;
				else if (ch == '{') depth++;
				else if (ch == '}' && --depth == 0) return i;
			}
			return s.Length - 1;
		}

		static FieldInfo Field(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Flags | BindingFlags.DeclaredOnly);
				if (f != null) return f;
			}
			return null;
		}

		internal static void Apply(object target, JsonElement obj)
		{
			if (obj.ValueKind != JsonValueKind.Object) return;
			foreach (JsonProperty p in obj.EnumerateObject())
			{
				FieldInfo f = Field(target.GetType(), p.Name);
				if (f == null || f.IsStatic) { Debug.LogWarning("Data file: no field " + target.GetType().Name + "." + p.Name); continue; }
				f.SetValue(target, Convert(p.Value, f.FieldType, f.GetValue(target)));
			}
		}

		static object Convert(JsonElement v, Type type, object current)
		{
			if (v.ValueKind == JsonValueKind.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (type.IsEnum)
				return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString(), true) : Enum.ToObject(type, v.GetInt64());
			if (type == typeof(bool)) return v.ValueKind == JsonValueKind.String ? bool.Parse(v.GetString()) : v.GetBoolean();
			if (type.IsPrimitive || type == typeof(decimal))
			{
				object n = v.ValueKind == JsonValueKind.String ? (object)v.GetString() : v.GetDouble();
				return System.Convert.ChangeType(n, type, System.Globalization.CultureInfo.InvariantCulture);
			}
			if (type.IsArray)
			{
				Type et = type.GetElementType();
				Array a = Array.CreateInstance(et, v.GetArrayLength());
				int i = 0;
				foreach (JsonElement e in v.EnumerateArray()) a.SetValue(Convert(e, et, null), i++);
				return a;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = type.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(type);
				foreach (JsonElement e in v.EnumerateArray()) list.Add(Convert(e, et, null));
				return list;
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				Transform t = v.ValueKind == JsonValueKind.String && _prefab != null ? _prefab.transform.Find(v.GetString()) : null;
				if (t == null) return current;
				return type == typeof(GameObject) ? t.gameObject : type == typeof(Transform) ? t : (object)t.GetComponent(type);
			}
			object o = current ?? (type.GetConstructor(Type.EmptyTypes) != null || type.IsValueType
				? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type));
			Apply(o, v);
			return o;
		}
	}
}
