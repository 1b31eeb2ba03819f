// Part of the stand-in for the sprite/UI toolkit: places an object relative to the screen (inert).
using UnityEngine;

public class EZScreenPlacement : MonoBehaviour
{
	protected bool m_awake, m_started;

	protected virtual void Awake() { m_awake = true; }
	protected virtual void Start() { m_started = true; }
}
