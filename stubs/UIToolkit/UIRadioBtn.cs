// Part of the stand-in for the sprite/UI toolkit: a radio button; a click turns it on.
public class UIRadioBtn : UIControl
{
	bool _value;

	public bool Value
	{
		get { return _value; }
		set
		{
			if (value == _value)
				return;
			_value = value;
			ValueChanged();
		}
	}

	protected override void OnClicked() { _value = true; }
}
