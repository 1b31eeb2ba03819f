// Part of the stand-in for the game engine: coroutines and what they can wait on.
// A coroutine runs at once to its first yield, then once a frame after Update while its wait holds:
// null (next frame), WaitForSeconds (game time), a nested IEnumerator or Coroutine (till it ends),
// WWW and AsyncOperation (till done). It stops when its host is disabled in the hierarchy or destroyed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour _owner;
		internal string _name;
		internal IEnumerator _root;
		internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		internal object _wait;
		internal float _resumeAt;
		internal int _frame;
		internal bool _done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float _seconds;
		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; } = true;
		public float progress { get { return isDone ? 1f : 0f; } }
		public int priority { get; set; }
	}

	internal static class Coroutines
	{
		static readonly List<Coroutine> running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { _owner = owner, _name = name, _root = routine };
			if (routine == null) { co._done = true; return co; }
			if (owner._destroyed || !owner._go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				co._done = true;
				return co;
			}
			co._stack.Push(routine);
			running.Add(co);
			Advance(co);
			return co;
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in running.ToArray())
				if (co._owner == (object)owner && which(co)) Finish(co);
		}
		static void Finish(Coroutine co)
		{
			co._done = true;
			co._stack.Clear();
			running.Remove(co);
		}
		internal static void Clear() { running.Clear(); }

		static bool Ready(Coroutine co)
		{
			object w = co._wait;
			if (Time.frameCount <= co._frame && !(w is Coroutine) && !(w is WWW) && !(w is AsyncOperation)) return false;
			if (w is WaitForSeconds) return Time.time >= co._resumeAt;
			if (w is Coroutine c) return c._done;
			if (w is WWW www) return www.isDone;
			if (w is AsyncOperation op) return op.isDone;
			return true;
		}

		// Runs the coroutine until its next yield or its end.
		static void Advance(Coroutine co)
		{
			while (!co._done)
			{
				IEnumerator top = co._stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish(co);
					return;
				}
				if (co._done) return;
				if (!more)
				{
					co._stack.Pop();
					if (co._stack.Count == 0) { Finish(co); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co._stack.Push(nested); continue; }
				co._wait = y;
				co._frame = Time.frameCount;
				if (y is WaitForSeconds ws) co._resumeAt = Time.time + ws._seconds;
				if (y is Coroutine c && c._done) continue;
				return;
			}
		}

		internal static void Run()
		{
			foreach (Coroutine co in running.ToArray())
			{
				if (co._done) continue;
				if (co._owner._destroyed || !co._owner._go.activeInHierarchy) { Finish(co); continue; }
				if (Ready(co)) Advance(co);
			}
		}
	}
}
