// Part of the stand-in for the sprite/UI toolkit: a bar filled from 0 to 1.
using UnityEngine;

public class UIProgressBar : UIControl
{
	float _value;

	public float Value { get { return _value; } set { _value = Mathf.Clamp01(value); } }
}
