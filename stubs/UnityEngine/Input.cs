// Part of the stand-in for the game engine: input, as the host delivers it (Host.MousePosition,
// Host.MouseButtons, Host.Touches); none by default. The on-screen keyboard is inert.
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

	public sealed class TouchScreenKeyboard
	{
		public static bool visible { get { return false; } }
		public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard { text = text }; }
		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get { return false; } }
	}
}
