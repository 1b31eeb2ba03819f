// Part of the stand-in for the sprite/UI toolkit: a control that can report a change.
using UnityEngine;

public interface IUIObject
{
	GameObject gameObject { get; }
	Transform transform { get; }
}

public delegate void EZValueChangedDelegate(IUIObject obj);
