// Part of the stand-in for the sprite/UI toolkit: shakes an object about its local position,
// dying away to rest where it started.
using UnityEngine;

public class Shake : EZAnimation
{
	GameObject _go;
	Vector3 _magnitude, _origin;
	float _oscillations;

	public static Shake Do(GameObject sub, Vector3 magnitude, float oscillations, float duration, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		var a = new Shake { _go = sub, _magnitude = magnitude, _oscillations = oscillations };
		a.Setup(ANIM_MODE.By, null, duration, delay, startDel, endDel);
		return a;
	}

	protected override bool TargetGone { get { return _go == null; } }
	protected override void Begin() { _origin = _go.transform.localPosition; }
	protected override void Apply(float t)
	{
		_go.transform.localPosition = _origin + _magnitude * (Mathf.Sin(t * _oscillations * 2f * Mathf.PI) * (1f - t));
	}
}
