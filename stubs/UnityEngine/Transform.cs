// Part of the stand-in for the game engine: position, rotation, scale and the parent/child hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();
		Vector3 _localPosition;
		Quaternion _localRotation = Quaternion.identity;
		Vector3 _localScale = Vector3.one;

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
		public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

		public Vector3 position
		{
			get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
			set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
			set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		internal Vector3 lossyScale { get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); } }

		/// <summary>
		/// This is always an empty matrix, not the transform's real local-to-world matrix as in
		/// Unity.
		/// </summary>
		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4(); } }
		internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		public Transform parent { get { return _parent; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t._parent != null) t = t._parent; return t; } }
		public int childCount { get { return _children.Count; } }
		public Transform GetChild(int index) { return _children[index]; }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t._parent) if (t == p) return true; return false; }

		/// <summary>
		/// This is internal here, while Unity's SetParent is public, so code outside reaches it
		/// only through the parent setter.
		/// </summary>
		internal void SetParent(Transform p, bool worldPositionStays)
		{
			if ((object)p == _parent) return;
			if (p != null && p.IsChildOf(this)) { Debug.LogError("Cannot make a transform a child of itself"); return; }
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			_parent?._children.Remove(this);
			_parent = p;
			p?._children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				_localScale = new Vector3(ps.x == 0 ? scale.x : scale.x / ps.x, ps.y == 0 ? scale.y : scale.y / ps.y, ps.z == 0 ? scale.z : scale.z / ps.z);
			}
			if (!gameObject._asset) Scene.ActivationChanged(gameObject, was);
		}

		// The first child of the path's first name that holds the rest of the path.
		public Transform Find(string name)
		{
			name = name.TrimStart('/');
			if (name.Length == 0) return this;
			int slash = name.IndexOf('/');
			string part = slash < 0 ? name : name.Substring(0, slash);
			foreach (Transform c in _children)
			{
				Transform found = c.name != part ? null : slash < 0 ? c : c.Find(name.Substring(slash + 1));
				if (found != null) return found;
			}
			return null;
		}
		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return _children.ToArray().GetEnumerator(); }
	}
}
