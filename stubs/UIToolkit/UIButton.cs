// Part of the stand-in for the sprite/UI toolkit: a push button; disabling it is its DISABLED state.
using UnityEngine;

public class UIButton : UIControl
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

	CONTROL_STATE _state;

	public override bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set { m_controlIsEnabled = value; _state = value ? CONTROL_STATE.NORMAL : CONTROL_STATE.DISABLED; }
	}

	public void SetControlState(CONTROL_STATE s)
	{
		_state = s;
		m_controlIsEnabled = s != CONTROL_STATE.DISABLED;
	}

	public Vector2 ImageSize { get { return new Vector2(width, height); } }
}
