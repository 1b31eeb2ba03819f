// Part of the stand-in for the game engine: calling script methods by name (messages, SendMessage,
// Invoke, StartCoroutine by name), private ones too. An exception in a script is logged, as the engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		// The methods of that name with no or one parameter, most derived first.
		static MethodInfo[] Lookup(Type type, string name)
		{
			lock (cache)
			{
				if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(Flags))
						if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract && !m.ContainsGenericParameters) list.Add(m);
				return cache[(type, name)] = list.ToArray();
			}
		}

		internal static MethodInfo Find(Type type, string name, object value)
		{
			MethodInfo none = null;
			foreach (MethodInfo m in Lookup(type, name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) { if (value == null && none == null) return m; none ??= m; }
				else if (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)) return m;
			}
			return none;
		}

		internal static object Call(MonoBehaviour mb, string name)
		{
			return Call(mb, name, null, false, out bool found);
		}

		internal static object Call(object target, string name, object value, bool withValue, out bool found)
		{
			MethodInfo m = Find(target.GetType(), name, value);
			found = m != null;
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		internal static void CallPlain(object target, string name) { Call(target, name, null, false, out bool found); }

		internal static bool Send(GameObject go, string name, object value)
		{
			bool any = false;
			foreach (Component c in go._components.ToArray())
			{
				if (!(c is MonoBehaviour) || c._destroyed) continue;
				Call(c, name, value, true, out bool found);
				any |= found;
			}
			return any;
		}
	}
}
