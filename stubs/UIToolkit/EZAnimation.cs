// Part of the stand-in for the sprite/UI toolkit: the base of the tween animations. An animation
// waits its delay, calls its start delegate, runs its duration on the engine clock (stepped by
// EZAnimator), sets the final value and calls its completion delegate.
using UnityEngine;

public abstract class EZAnimation
{
	public enum ANIM_MODE { To, FromTo, By }
	public enum EASING_TYPE { Linear, QuadOut, CubicInOut, ExponentialIn, ExponentialOut, BounceOut, Spring, EaseOutCirc, EaseInSine, SpringOut }

	public delegate void CompletionDelegate(EZAnimation anim);
	public delegate float Interpolator(float time, float start, float delta, float duration);

	protected ANIM_MODE mode;
	protected Interpolator interpolator;
	float _duration, _delay, _elapsed;
	bool _running, _begun;
	CompletionDelegate _startDel, _endDel;

	public bool running { get { return _running; } }

	protected void Setup(ANIM_MODE m, Interpolator interp, float duration, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		mode = m;
		interpolator = interp ?? GetInterpolator(EASING_TYPE.Linear);
		_duration = duration;
		_delay = delay;
		_startDel = startDel;
		_endDel = endDel;
		_running = true;
		EZAnimator.Add(this);
	}

	// The animated object is gone (destroyed).
	protected abstract bool TargetGone { get; }
	// Takes the start values from the object.
	protected abstract void Begin();
	// Puts the value at fraction t (0..1 of the eased way) on the object.
	protected abstract void Apply(float t);

	protected float Ease(float t) { return interpolator(t, 0f, 1f, 1f); }

	// Called by EZAnimator each frame; false when the animation is over.
	internal bool Step(float dt)
	{
		if (!_running)
			return false;
		if (TargetGone)
		{
			_running = false;
			return false;
		}
		_elapsed += dt;
		if (_elapsed < _delay)
			return true;
		if (!_begun)
		{
			_begun = true;
			Begin();
			if (_startDel != null)
				_startDel(this);
			if (!_running)
				return false;
		}
		float t = _duration > 0 ? (_elapsed - _delay) / _duration : 1f;
		if (t < 1f)
		{
			Apply(Ease(t));
			return true;
		}
		Apply(1f);
		_running = false;
		if (_endDel != null)
			_endDel(this);
		return false;
	}

	// Stops where it is, without calling the completion delegate.
	public void Stop() { _running = false; }
	public void _cancel() { _running = false; }

	public static Interpolator GetInterpolator(EASING_TYPE type)
	{
		switch (type)
		{
			case EASING_TYPE.QuadOut: return (t, b, c, d) => { t /= d; return b - c * t * (t - 2f); };
			case EASING_TYPE.CubicInOut: return (t, b, c, d) => { t /= d * 0.5f; if (t < 1f) return b + c * 0.5f * t * t * t; t -= 2f; return b + c * 0.5f * (t * t * t + 2f); };
			case EASING_TYPE.ExponentialIn: return (t, b, c, d) => t <= 0f ? b : b + c * Mathf.Pow(2f, 10f * (t / d - 1f));
			case EASING_TYPE.ExponentialOut: return (t, b, c, d) => t >= d ? b + c : b + c * (1f - Mathf.Pow(2f, -10f * t / d));
			case EASING_TYPE.BounceOut: return (t, b, c, d) => b + c * Bounce(t / d);
			case EASING_TYPE.Spring:
			case EASING_TYPE.SpringOut: return (t, b, c, d) => { t /= d; return b + c * (1f - Mathf.Cos(t * Mathf.PI * 4.5f) * Mathf.Pow(1f - t, 2.2f)); };
			case EASING_TYPE.EaseOutCirc: return (t, b, c, d) => { t = t / d - 1f; return b + c * Mathf.Sqrt(Mathf.Max(0f, 1f - t * t)); };
			case EASING_TYPE.EaseInSine: return (t, b, c, d) => b + c * (1f - Mathf.Cos(t / d * Mathf.PI * 0.5f));
			default: return (t, b, c, d) => b + c * t / d;
		}
	}

	static float Bounce(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
