// Part of the stand-in for the sprite/UI toolkit: fades a label's colour.
using UnityEngine;

public class FadeText : EZAnimation
{
	SpriteText _text;
	Color _start, _dest, _from, _to;

	public static FadeText Do(SpriteText text, ANIM_MODE mode, Color start, Color dest, Interpolator interp, float duration, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		var a = new FadeText { _text = text, _start = start, _dest = dest };
		a.Setup(mode, interp, duration, delay, startDel, endDel);
		return a;
	}

	protected override bool TargetGone { get { return _text == null; } }
	protected override void Begin() { _from = mode == ANIM_MODE.FromTo ? _start : _text.color; _to = _dest; }
	protected override void Apply(float t) { _text.SetColor(_from + (_to - _from) * t); }
}
