// Part of the stand-in for the sprite/UI toolkit: a scroll list holding real items (clones of a
// prefab, parented under the list). Scrolling only stores the position, and a user's drag (the host's)
// also tells the row it reaches; layout is inert.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PrefabListItem
{
	public GameObject item;
}

public class UIScrollList : MonoBehaviour
{
	public PrefabListItem[] prefabItems = { new PrefabListItem() };
	public Vector2 viewableArea;
	public float itemSpacing;
	protected List<IUIListObject> items = new List<IUIListObject>();
	float _scrollPos;

	public Action OnAutoScrollingFinished, OnPointerReleased;
	public Action<int> OnListDragged;

	protected virtual void Awake() { }
	protected virtual void Start() { }

	public int Count { get { return items.Count; } }
	public float ContentExtents { get { return items.Count * 100f + Math.Max(0, items.Count - 1) * itemSpacing; } }
	public float ScrollPosition { get { return _scrollPos; } set { _scrollPos = value; } }

	public IUIListObject GetItem(int index) { return index >= 0 && index < items.Count ? items[index] : null; }

	// A null prefab gives a blank item.
	public IUIListObject CreateItem(GameObject prefab) { return CreateItem(prefab, items.Count); }
	public IUIListObject CreateItem(GameObject prefab, int position)
	{
		GameObject go = prefab != null ? (GameObject)Instantiate(prefab) : new GameObject("Item");
		var item = go.GetComponent<UIListItemContainer>() ?? go.AddComponent<UIListItemContainer>();
		go.SetActive(true);
		InsertItem(item, position);
		return item;
	}

	public void AddItem(IUIListObject item) { InsertItem(item, items.Count); }
	public void AddItem(GameObject go)
	{
		var item = go.GetComponent<UIListItemContainer>() ?? go.AddComponent<UIListItemContainer>();
		AddItem(item);
	}

	public void InsertItem(IUIListObject item, int position)
	{
		position = Mathf.Clamp(position, 0, items.Count);
		item.transform.parent = transform;
		var c = item as UIListItemContainer;
		if (c != null)
			c.List = this;
		items.Insert(position, item);
		Reindex();
	}

	public void RemoveItem(int index, bool destroy)
	{
		if (index < 0 || index >= items.Count)
			return;
		var item = items[index];
		items.RemoveAt(index);
		Reindex();
		if (destroy && item != null && item.gameObject != null)
			Destroy(item.gameObject);
	}
	public void RemoveItem(IUIListObject item, bool destroy) { RemoveItem(items.IndexOf(item), destroy); }

	public void ClearList() { ClearList(true); }
	public void ClearList(bool destroy)
	{
		var old = new List<IUIListObject>(items);
		items.Clear();
		if (destroy)
			foreach (var item in old)
				if (item != null && item.gameObject != null)
					Destroy(item.gameObject);
	}

	void Reindex()
	{
		for (int i = 0; i < items.Count; ++i)
			items[i].Index = i;
	}

	public void ScrollListTo(float pos) { _scrollPos = pos; }
	// A user's drag to a position from 0 to 1: the row reached, as ScrollToItem maps rows, then the release.
	public void Drag(float pos)
	{
		_scrollPos = Mathf.Clamp01(pos);
		if (OnListDragged != null)
			OnListDragged(Mathf.RoundToInt(_scrollPos * Math.Max(0, items.Count - 1)));
		if (OnPointerReleased != null)
			OnPointerReleased();
	}
	public void ScrollToItem(int index, float scrollTime)
	{
		_scrollPos = items.Count > 1 ? Mathf.Clamp01((float)index / (items.Count - 1)) : 0f;
		if (OnAutoScrollingFinished != null)
			OnAutoScrollingFinished();
	}
	public void ScrollToItem(IUIListObject item, float scrollTime) { ScrollToItem(items.IndexOf(item), scrollTime); }

	public void UpdateCamera() { }
	public void RepositionItems() { }
}
