// Part of the stand-in for the sprite/UI toolkit: fades a sprite's colour.
using UnityEngine;

public class FadeSprite : EZAnimation
{
	SpriteRoot _sprite;
	Color _start, _dest, _from, _to;

	public static FadeSprite Do(SpriteRoot sprite, ANIM_MODE mode, Color start, Color dest, Interpolator interp, float duration, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		var a = new FadeSprite { _sprite = sprite, _start = start, _dest = dest };
		a.Setup(mode, interp, duration, delay, startDel, endDel);
		return a;
	}

	protected override bool TargetGone { get { return _sprite == null; } }
	protected override void Begin() { _from = mode == ANIM_MODE.FromTo ? _start : _sprite.color; _to = _dest; }
	protected override void Apply(float t) { _sprite.SetColor(_from + (_to - _from) * t); }
}
