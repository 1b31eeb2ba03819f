// Part of the stand-in for the game engine: a scene object holding components and a transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[ThreadStatic] internal static GameObject s_constructing;
		internal readonly List<Component> _components = new List<Component>();
		internal Transform _transform;
		internal bool _activeSelf = true;
		internal bool _asset;	// part of a loaded prefab, not of the scene

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			_asset = asset;
			_transform = (Transform)Attach(typeof(Transform));
			if (!asset) Scene.objects.Add(this);
		}

		internal Component Attach(Type type)
		{
			GameObject prev = s_constructing;
			s_constructing = this;
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			finally { s_constructing = prev; }
			c._go = this;
			_components.Add(c);
			if (!_asset) Scene.OnComponentAdded(c);
			return c;
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy
		{
			get { return !_destroyed && _activeSelf && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			Scene.ActivationChanged(this, was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			Component c = Attach(componentType);
			BlankScene.Fill(c);
			if (!_asset && activeInHierarchy) Scene.Awaken(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in _components) if (type.IsInstanceOfType(c) && !c._destroyed) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in _components) if (c.GetType().Name == type && !c._destroyed) return c;
			return null;
		}
		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in _components) if (type.IsInstanceOfType(c) && !c._destroyed) list.Add(c);
			return list.ToArray();
		}
		public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }

		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			Component[] all = GetComponentsInChildren(type, includeInactive);
			return all.Length > 0 ? all[0] : null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			Collect(this, type, includeInactive, list);
			return list.ToArray();
		}
		static void Collect(GameObject go, Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go._components) if (type.IsInstanceOfType(c) && !c._destroyed) list.Add(c);
			foreach (Transform t in go._transform._children) Collect(t.gameObject, type, includeInactive, list);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		// Legacy accessors: the blank scene gives an object the part it is asked for.
		internal T Part<T>() where T : Component { return GetComponent<T>() ?? AddComponent<T>(); }
		/// <summary>
		/// In Unity these accessors never add a component: a missing one gives null, or newer
		/// releases do not support them at all; here each adds the part when it is absent.
		/// </summary>
		public Renderer renderer { get { return Part<Renderer>(); } }
		public Animation animation { get { return Part<Animation>(); } }
		public Camera camera { get { return Part<Camera>(); } }
		public AudioSource audio { get { return Part<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return Part<ParticleSystem>(); } }
		public Collider collider { get { return Part<Collider>(); } }

		public static GameObject Find(string name) { return Scene.Find(name); }
	}
}
