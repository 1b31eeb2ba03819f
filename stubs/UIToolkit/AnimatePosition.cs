// Part of the stand-in for the sprite/UI toolkit: moves an object's local position.
// By mode: start and dest are offsets from where the object is when the move begins.
using UnityEngine;

public class AnimatePosition : EZAnimation
{
	GameObject _go;
	Vector3 _start, _dest, _from, _to;
	bool _hasStart;

	public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float duration, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		var a = new AnimatePosition { _go = sub, _dest = dest };
		a.Setup(mode, interp, duration, delay, startDel, endDel);
		return a;
	}

	public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 start, Vector3 dest, Interpolator interp, float duration, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		var a = new AnimatePosition { _go = sub, _start = start, _dest = dest, _hasStart = true };
		a.Setup(mode, interp, duration, delay, startDel, endDel);
		return a;
	}

	protected override bool TargetGone { get { return _go == null; } }

	protected override void Begin()
	{
		Vector3 cur = _go.transform.localPosition;
		switch (mode)
		{
			case ANIM_MODE.By: _from = cur + (_hasStart ? _start : Vector3.zero); _to = cur + _dest; break;
			case ANIM_MODE.FromTo: _from = _hasStart ? _start : cur; _to = _dest; break;
			default: _from = cur; _to = _dest; break;
		}
	}

	protected override void Apply(float t) { _go.transform.localPosition = _from + (_to - _from) * t; }
}
