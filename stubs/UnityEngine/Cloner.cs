// Part of the stand-in for the game engine: Instantiate as a deep clone. The tree of objects is copied
// with its components and their field values (lists, arrays and serializable plain objects copied by value);
// references to objects inside the cloned tree point to their clones.
// Fields copied: of scripts (game and toolkit) those the engine would save (public or [SerializeField], not
// static, [NonSerialized], readonly or delegates); of the engine's own parts every instance field but delegates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal const string GameAssembly = "Assembly-CSharp";
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly object Skip = new object();

		internal static Object Instantiate(Object original, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				Object copy = original is Material m ? new Material(m) : original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			bool fromAsset = src._asset;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree(src, map);
			clone.name = src.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map, 0);
			if (parent != null) clone.transform.SetParent(parent, false);
			// A clone of an asset has its null inspector fields filled by the blank-scene rule, so
			// it can gain placeholder children or scripts found in the scene; in Unity a clone
			// holds only the references its asset held.
			if (fromAsset)
				foreach (Component c in clone.GetComponentsInChildren<Component>(true)) BlankScene.Fill(c);
			if (clone.activeInHierarchy)
				foreach (Component c in clone.GetComponentsInChildren<Component>()) Scene.Awaken(c);
			return original is GameObject ? clone : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name, false);
			map[src] = go;
			go._activeSelf = src._activeSelf;
			go.tag = src.tag;
			go.layer = src.layer;
			Transform st = src._transform, t = go._transform;
			map[st] = t;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			foreach (Component c in src._components)
			{
				if (c is Transform || c._destroyed) continue;
				Component cc = go.Attach(c.GetType());
				if (c is Behaviour b) ((Behaviour)cc)._enabled = b._enabled;
				map[c] = cc;
			}
			foreach (Transform child in st._children)
			{
				GameObject cg = CloneTree(child.gameObject, map);
				cg._transform._parent = t;
				t._children.Add(cg._transform);
			}
			return go;
		}

		static FieldInfo[] Fields(Type type)
		{
			lock (fieldCache)
			{
				if (fieldCache.TryGetValue(type, out FieldInfo[] fs)) return fs;
				List<FieldInfo> list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				{
					if (t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform)) continue;
					bool script = t.Assembly != typeof(Object).Assembly;
					foreach (FieldInfo f in t.GetFields(Flags))
					{
						if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0 || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
						if (script && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
						list.Add(f);
					}
				}
				return fieldCache[type] = list.ToArray();
			}
		}
		static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
		{
			foreach (FieldInfo f in Fields(src.GetType()))
			{
				object v = Copy(f.GetValue(src), map, depth);
				if (v != Skip) f.SetValue(dst, v);
			}
		}

		static object Copy(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
			if (v is Object o) return map.TryGetValue(o, out object c) ? c : o;
			if (v is Delegate || depth > 8) return Skip;
			if (t.IsValueType) return v;
			if (v is Array a)
			{
				Array na = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { object e = Copy(a.GetValue(i), map, depth + 1); na.SetValue(e == Skip ? null : e, i); }
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList nl = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) { object ce = Copy(e, map, depth + 1); nl.Add(ce == Skip ? null : ce); }
				return nl;
			}
			if ((t.Attributes & TypeAttributes.Serializable) == 0 || v is IEnumerable) return Skip;
			object copy = RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(v, copy, map, depth + 1);
			return copy;
		}
	}
}
