// Part of the stand-in for the sprite/UI toolkit: a scroll list item made of several child objects.
using System.Collections.Generic;
using UnityEngine;

public class UIListItemContainer : MonoBehaviour, IUIListObject
{
	public bool limitedActive;
	protected List<GameObject> children = new List<GameObject>();
	bool _clipped;

	public int Index { get; set; }
	// Whatever the game keeps with the item.
	public object Data { get; set; }
	public UIScrollList List { get; set; }
	public bool Clipped { get { return _clipped; } set { _clipped = value; } }

	public virtual void Start() { }
	public virtual void OnEnable() { }
	public virtual void OnDisable() { }
	public virtual void OnDestroy() { }

	public void AddChild(GameObject go)
	{
		if (go != null && !children.Contains(go))
			children.Add(go);
	}
	public void RemoveChild(GameObject go) { children.Remove(go); }
	// Makes go one of this item's children, also in the hierarchy.
	public void MakeChild(GameObject go)
	{
		if (go == null)
			return;
		if (!go.transform.IsChildOf(transform))
			go.transform.parent = transform;
		AddChild(go);
	}
}
