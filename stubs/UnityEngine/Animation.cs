// Part of the stand-in for the game engine: legacy Animation, timed on the host clock. Nothing moves; a
// played state is playing until its clip's length has passed. A clip asked
// for by a name the object lacks is a blank clip of DefaultLength seconds, as the scene's would be.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		internal const float DefaultLength = 0.5f;
		/// <summary>
		/// Unity's clip length is read-only and comes from the clip's curves. Here it can be set,
		/// and it starts at DefaultLength.
		/// </summary>
		public float length { get; set; } = DefaultLength;
	}

	[System.Serializable]
	public sealed class AnimationState
	{
		internal float _start;
		internal bool _playing;
		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public float speed { get; set; } = 1f;
		public float weight { get; set; } = 1f;
		public bool enabled { get { return _playing; } set { _playing = value; } }
		public float length { get { return clip.length; } }
		public float time
		{
			get { return _playing ? Mathf.Max(0f, (Time.time - _start) * speed) : 0f; }
			set { _start = Time.time - (speed != 0f ? value / speed : 0f); }
		}
		internal bool Playing
		{
			get
			{
				if (!_playing || Time.time < _start) return _playing;
				return speed == 0f || time < length;
			}
		}
		internal float Remaining { get { return Playing ? Mathf.Max(0f, length / Mathf.Abs(speed == 0 ? 1f : speed) - (Time.time - _start)) : 0f; } }
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> _states = new List<AnimationState>();
		AnimationClip _clip;

		public AnimationClip clip
		{
			get { if (_clip == null) _clip = State(_go.name).clip; return _clip; }
			set { _clip = value; if (value != null && Find(value.name) == null) AddClip(value, value.name); }
		}

		AnimationState Find(string name) { return _states.Find(s => s.name == name); }
		/// <summary>
		/// Unity's indexer and GetClip give null for an unknown name. Here a blank clip of that
		/// name is added instead.
		/// </summary>
		AnimationState State(string name)
		{
			AnimationState s = Find(name);
			if (s == null) AddClip(new AnimationClip { name = name }, name);
			return Find(name);
		}

		public AnimationState this[string name] { get { return State(name); } }
		public AnimationClip GetClip(string name) { return State(name).clip; }
		public void AddClip(AnimationClip clip, string newName)
		{
			_states.RemoveAll(s => s.name == newName);
			_states.Add(new AnimationState { name = newName, clip = clip });
		}
		public int GetClipCount() { return _states.Count; }

		public bool isPlaying { get { return _states.Exists(s => s.Playing); } }

		public bool Play() { return Play(clip.name); }
		public bool Play(string name)
		{
			AnimationState s = State(name);
			foreach (AnimationState o in _states) o._playing = false;
			s._playing = true;
			s._start = Time.time;
			return true;
		}
		public AnimationState CrossFadeQueued(string name) { return PlayQueued(name); }
		/// <summary>
		/// Unity plays a queued copy of the state. This reuses the same state and delays its start
		/// until the longest remaining state ends.
		/// </summary>
		AnimationState PlayQueued(string name)
		{
			float wait = 0f;
			foreach (AnimationState o in _states) wait = Mathf.Max(wait, o.Remaining);
			AnimationState s = State(name);
			s._playing = true;
			s._start = Time.time + wait;
			return s;
		}
		public void Stop() { foreach (AnimationState s in _states) s._playing = false; }
		public void Stop(string name) { AnimationState s = Find(name); if (s != null) s._playing = false; }

		public IEnumerator GetEnumerator() { return _states.ToArray().GetEnumerator(); }
	}

	// Inert: state machines are not run.
	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1f;
		public void Play(string stateName) { }
		public void Play(int stateNameHash) { }
	}
}
