// Part of the stand-in for the sprite/UI toolkit: a button that steps through named states
// (a blank one has UnChecked = 0 and Checked = 1); a click moves to the next state.
public class UIStateToggleBtn : UIControl
{
	public static class StateString
	{
		public const string UnChecked = "UnChecked";
		public const string Checked = "Checked";
	}

	public string[] stateNames = { StateString.UnChecked, StateString.Checked };
	public int defaultState;
	int _state = -1;

	public int StateNum { get { return _state < 0 ? defaultState : _state; } }
	public string StateName { get { return stateNames[StateNum]; } }

	public void SetToggleState(int s)
	{
		if (s >= 0 && s < stateNames.Length)
			_state = s;
	}
	public void SetToggleState(string name) { SetToggleState(System.Array.IndexOf(stateNames, name)); }
	public void SetState(int s) { SetToggleState(s); }

	protected override void OnClicked() { _state = (StateNum + 1) % stateNames.Length; }
}
