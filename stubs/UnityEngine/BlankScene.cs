// Part of the stand-in for the game engine: the blank scene. Scenes are not written; as if a scene of blank
// placeholders were loaded, a component that is added gets, for each null field the inspector would set
// (public or [SerializeField], not static, [NonSerialized], [HideInInspector], const or readonly):
// - of type GameObject or Transform, or an engine or UI toolkit component: a new active child object named
//   after the field, holding a component of that type, itself filled the same way;
// - of a game script's type: the object of that type in the component's own tree or else in the scene,
//   else a placeholder as above (a game type built on a toolkit widget, such as a label, is a widget of the
//   component's own: it gets a placeholder);
// - of an array or List<T> type (of elements the engine saves): an empty array or list, never filled;
// - of a [Serializable] plain class type: a new instance, its own such fields filled the same way, its object
//   and component fields placed on the component's object.
// Each component or plain class type is placed once per chain, which stops the recursion.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class BlankScene
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();
		static readonly HashSet<Type> chain = new HashSet<Type>();

		static FieldInfo[] InspectorFields(Type type)
		{
			lock (cache)
			{
				if (cache.TryGetValue(type, out FieldInfo[] fs)) return fs;
				List<FieldInfo> list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(Flags))
					{
						Type ft = f.FieldType;
						if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0 || f.GetCustomAttribute<HideInInspector>() != null) continue;
						if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
						if (ft != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract
							&& ft != typeof(Component) && ft != typeof(Behaviour) && ft != typeof(MonoBehaviour))
							&& !(ft.IsArray && ft.GetArrayRank() == 1 && Saved(ft.GetElementType())) && !IsList(ft) && !IsPlain(ft)) continue;
						list.Add(f);
					}
				return cache[type] = list.ToArray();
			}
		}

		static bool IsScript(Type t)
		{
			while (t.Assembly.GetName().Name == Cloner.GameAssembly) t = t.BaseType;
			return t == typeof(MonoBehaviour);
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Saved(t.GetGenericArguments()[0]); }
		static bool IsPlain(Type t)
		{
			return t.IsClass && !t.IsAbstract && !t.IsGenericType && !t.IsArray && (t.Attributes & TypeAttributes.Serializable) != 0 && t != typeof(string)
				&& !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
		}
		// An element type the engine saves in an array or list.
		static bool Saved(Type t)
		{
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && !t.IsGenericType) || IsPlain(t);
		}

		internal static void Fill(Component c)
		{
			if (c is Transform) return;
			Fill(c, c);
		}

		static void Fill(object o, Component c)
		{
			Type type = o.GetType();
			chain.Add(type);
			try
			{
				foreach (FieldInfo f in InspectorFields(type))
				{
					if (f.GetValue(o) != null) continue;
					Type ft = f.FieldType;
					object value = null;
					if (ft.IsArray) value = Array.CreateInstance(ft.GetElementType(), 0);
					else if (IsList(ft)) value = Activator.CreateInstance(ft);
					else if (IsPlain(ft))
					{
						if (chain.Contains(ft)) continue;
						value = ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
							? Activator.CreateInstance(ft, true) : RuntimeHelpers.GetUninitializedObject(ft);
						Fill(value, c);
					}
					else if (ft.Assembly.GetName().Name == Cloner.GameAssembly && IsScript(ft))
					{
						value = Scene.FindComponent(ft, c.transform.root.gameObject, true);
						if (value == null && !c.gameObject._asset) value = Scene.FindComponent(ft, null, true);
						if (value == null && c.gameObject._asset) continue;	// looked up again once instantiated
					}
					if (value == null)
					{
						if (ft != typeof(GameObject) && ft != typeof(Transform) && chain.Contains(ft)) continue;
						GameObject child = new GameObject(f.Name, c.gameObject._asset);
						child._transform.SetParent(c.transform, false);
						if (ft == typeof(GameObject)) value = child;
						else if (ft == typeof(Transform)) value = child.transform;
						else value = child.AddComponent(ft);
					}
					f.SetValue(o, value);
				}
			}
			finally { chain.Remove(type); }
		}
	}
}
