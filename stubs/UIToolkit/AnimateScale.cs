// Part of the stand-in for the sprite/UI toolkit: scales an object (local scale).
using UnityEngine;

public class AnimateScale : EZAnimation
{
	GameObject _go;
	Vector3 _start, _dest, _from, _to;
	bool _hasStart;

	public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float duration, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		var a = new AnimateScale { _go = sub, _dest = dest };
		a.Setup(mode, interp, duration, delay, startDel, endDel);
		return a;
	}

	public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 start, Vector3 dest, Interpolator interp, float duration, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		var a = new AnimateScale { _go = sub, _start = start, _dest = dest, _hasStart = true };
		a.Setup(mode, interp, duration, delay, startDel, endDel);
		return a;
	}

	protected override bool TargetGone { get { return _go == null; } }

	protected override void Begin()
	{
		Vector3 cur = _go.transform.localScale;
		switch (mode)
		{
			case ANIM_MODE.FromTo: _from = _hasStart ? _start : cur; _to = _dest; break;
			default: _from = cur; _to = _dest; break;
		}
	}

	protected override void Apply(float t) { _go.transform.localScale = _from + (_to - _from) * t; }
}
