// Part of the stand-in for the game engine: Component and Behaviour, the parts of a GameObject.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject _go;

		public Component() { _go = GameObject.s_constructing; }

		public GameObject gameObject { get { return _go; } }
		public Transform transform { get { return _go._transform; } }
		public override string name { get { return _go.name; } set { _go.name = value; } }
		public string tag { get { return _go.tag; } set { _go.tag = value; } }

		public Component GetComponent(Type type) { return _go.GetComponent(type); }
		public T GetComponent<T>() { return _go.GetComponent<T>(); }
		public Component GetComponent(string type) { return _go.GetComponent(type); }
		public T[] GetComponents<T>() { return _go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return _go.GetComponentInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return _go.GetComponentsInChildren(type); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return _go.GetComponentsInChildren(type, includeInactive); }
		public T[] GetComponentsInChildren<T>() { return _go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return _go.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { _go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { _go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { _go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { _go.SendMessage(methodName, value, options); }

		/// <summary>
		/// These go through the GameObject accessors, which add a missing part, while Unity's
		/// legacy accessors return null in that case.
		/// </summary>
		public Renderer renderer { get { return _go.renderer; } }
		public Animation animation { get { return _go.animation; } }
		public Camera camera { get { return _go.camera; } }
		public AudioSource audio { get { return _go.audio; } }
		public ParticleSystem particleSystem { get { return _go.particleSystem; } }
		public Collider collider { get { return _go.collider; } }
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour mb) Scene.EnabledChanged(mb);
			}
		}
	}
}
