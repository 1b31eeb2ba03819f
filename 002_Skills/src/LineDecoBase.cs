/*
 * Abstract contract for line decorations that can be switched on, off and played.
 */
using UnityEngine;

public abstract class LineDecoBase : MonoBehaviour {
	public abstract void On ();
	public abstract void Off ();
	public abstract void Play ();
}
