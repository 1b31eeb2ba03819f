// Part of the stand-in for the sprite/UI toolkit: a sprite that plays frame animations on the engine
// clock (stepped by EZAnimator) and calls its completion delegate when a played animation ends.
using UnityEngine;

public class SpriteBase : SpriteRoot
{
	public delegate void AnimCompleteDelegate(SpriteBase sprite);

	// A blank sprite holds this many blank animations; a higher index adds blanks up to it.
	public const int BLANK_ANIMATIONS = 32;

	public UVAnimation[] animations = Blanks(BLANK_ANIMATIONS);
	public bool playAnimOnStart;
	public int defaultAnim;

	// What is playing is not copied to a clone.
	[System.NonSerialized] protected UVAnimation curAnim;
	[System.NonSerialized] protected bool animating;
	[System.NonSerialized] float _frameTime;
	AnimCompleteDelegate _animComplete;

	static UVAnimation[] Blanks(int count)
	{
		var a = new UVAnimation[count];
		for (int i = 0; i < count; ++i)
			a[i] = new UVAnimation(null, i);
		return a;
	}

	public override void Start()
	{
		base.Start();
		if (playAnimOnStart)
			PlayAnim(defaultAnim);
	}

	public int CurAnimIndex { get { return curAnim != null ? curAnim.index : -1; } }
	public UVAnimation GetCurAnim() { return curAnim; }
	public bool IsAnimating() { return animating; }

	UVAnimation Anim(int index)
	{
		if (index < 0)
			return null;
		if (animations == null)
			animations = new UVAnimation[0];
		if (index >= animations.Length)
		{
			int n = animations.Length;
			System.Array.Resize(ref animations, index + 1);
			for (int i = n; i <= index; ++i)
				animations[i] = new UVAnimation(null, i);
		}
		return animations[index] ?? (animations[index] = new UVAnimation(null, index));
	}

	UVAnimation Anim(string name)
	{
		if (animations != null)
			foreach (var a in animations)
				if (a != null && a.name == name)
					return a;
		var anim = Anim(animations == null ? 0 : animations.Length);
		anim.name = name;
		return anim;
	}

	public void PlayAnim(UVAnimation anim, int frame)
	{
		if (anim == null)
			return;
		curAnim = anim;
		anim.Reset();
		anim.SetCurrentFrame(frame);
		_frameTime = 0;
		animating = true;
		EZAnimator.Pump(this);
	}
	public void PlayAnim(UVAnimation anim) { PlayAnim(anim, 0); }
	public virtual void PlayAnim(int index) { PlayAnim(Anim(index), 0); }
	public void PlayAnim(int index, int frame) { PlayAnim(Anim(index), frame); }
	public void PlayAnim(string name) { PlayAnim(Anim(name), 0); }
	public void PlayAnim(string name, int frame) { PlayAnim(Anim(name), frame); }
	public void PlayAnim() { PlayAnim(curAnim ?? Anim(defaultAnim), 0); }

	public void StopAnim()
	{
		animating = false;
		if (curAnim != null)
			curAnim.Reset();
	}
	public void PauseAnim() { animating = false; }
	public void RevertToStatic()
	{
		animating = false;
		curAnim = null;
	}

	public void SetCurFrame(int frame)
	{
		if (curAnim != null)
			curAnim.SetCurrentFrame(frame);
	}
	// Shows a frame of an animation without playing it.
	public void SetFrame(int anim, int frame) { ShowFrame(Anim(anim), frame); }
	public void SetFrame(string anim, int frame) { ShowFrame(Anim(anim), frame); }
	void ShowFrame(UVAnimation anim, int frame)
	{
		animating = false;
		curAnim = anim;
		anim.Reset();
		anim.SetCurrentFrame(frame);
	}

	public void SetAnimCompleteDelegate(AnimCompleteDelegate del) { _animComplete = del; }

	// Called by EZAnimator each frame; false once the sprite no longer animates.
	internal bool StepAnim(float dt)
	{
		if (!animating || curAnim == null)
			return false;
		if (!gameObject.activeInHierarchy)
			return true;
		float spf = 1f / (curAnim.framerate > 0 ? curAnim.framerate : UVAnimation.FRAMERATE);
		for (_frameTime += dt; _frameTime >= spf; _frameTime -= spf)
		{
			if (curAnim.StepAnim())
				continue;
			animating = false;
			if (_animComplete != null)
				_animComplete(this);
			return animating;
		}
		return true;
	}
}
