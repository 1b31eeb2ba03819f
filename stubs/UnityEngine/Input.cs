// Part of the stand-in for the game engine: input, as the host delivers it (Host.MousePosition,
// Host.MouseButtons, Host.Touches); none by default. The on-screen keyboard takes what the host types.
namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.MousePosition; } }
		public static bool GetMouseButton(int button) { return button >= 0 && button < Host.MouseButtons.Length && Host.MouseButtons[button]; }
		public static int touchCount { get { return Host.Touches.Count; } }
		public static Touch[] touches { get { return Host.Touches.ToArray(); } }
		public static Touch GetTouch(int index) { return Host.Touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	// The on-screen keyboard: shown from Open until the user's Done, which follows the host's typing into it.
	public sealed class TouchScreenKeyboard
	{
		// How long after typing the user presses Done.
		const float DoneDelay = 0.2f;
		static TouchScreenKeyboard _shown;
		float _doneAt = float.MaxValue;

		public static bool visible { get { return _shown != null && !_shown.done; } }
		public static TouchScreenKeyboard Open(string text) { return _shown = new TouchScreenKeyboard { text = text, active = true }; }

		// A user's clearing the keyboard shown and typing the text, then Done; false when none is shown.
		public static bool Type(string typed)
		{
			if (!visible) return false;
			_shown.text = typed;
			_shown._doneAt = Time.time + DoneDelay;
			return true;
		}

		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get { return Time.time >= _doneAt; } }
	}
}
