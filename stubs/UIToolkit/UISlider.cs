// Part of the stand-in for the sprite/UI toolkit: a slider from 0 to 1; a change calls its delegate.
using UnityEngine;

public class UISlider : UIControl
{
	public float defaultValue;
	float _value;

	public float Value
	{
		get { return _value; }
		set
		{
			value = Mathf.Clamp01(value);
			if (value == _value)
				return;
			_value = value;
			ValueChanged();
		}
	}
}
