/*
 * Two popup effects that attach to the stage's rainbow ball and play a one-shot animation. Animate
 * re-parents and places the object, then restarts the _Animate coroutine by name. The _latch flag
 * marks a run in progress, so a repeat call stops the old run before starting again. OnDisable
 * clears the flag because deactivating the object ends its coroutines.
 */
using System.Collections;
using UnityEngine;
public class CandyBar : MonoBehaviour
{
	public PackedSprite _combo;
	Transform _parent;
    bool _latch = false;
	
	public Transform parent
	{
		get
		{
            if (_parent == null)
            {
                StageControl stage = StageControl.instance;
				if (null != stage)
				{
					_parent = stage._stageComponents;
				}
            }

            return _parent;
		}
	}
	
	public void Animate() {
        RainbowBall stageRainbow = StageControl.instance._rainbowBall;
		gameObject.SetActive(true);
		transform.parent = stageRainbow.transform;
		// The offset is in the rainbow ball's local space, so the effect follows the ball.
		transform.localPosition = new Vector3(72, 5, -1);
		// Stopping by name only reaches coroutines started with the string overload, which is why
		// StartCoroutine below also passes the name.
		if(_latch) {
			_latch = false;
			StopCoroutine("_Animate");
		}
		StartCoroutine("_Animate");
	}
	
	void OnDisable() {
		_latch = false;
	}
	
	IEnumerator _Animate() {
		if(_latch) yield break;
		_latch = true;
		
		// Waits one frame after activation before the clip plays.
		yield return null;
		
		animation.Play();
		// Schedules _CandyBarAnim to hide the object after one clip length; the latch is released
		// right away, not when the clip ends.
		this.Invoke(_CandyBarAnim, animation.clip.length);
        _latch = false;
	}
	
	void _CandyBarAnim() {
		gameObject.SetActive(false);
	}
}

public class DoubleCandy : MonoBehaviour
{
	public PackedSprite _multiplier;
	public PackedSprite _surfLight;
	public Animation _spinLight;
	Transform _parent;
    bool _latch = false;
	
	public Transform parent
	{
		get
		{
            if (_parent == null)
            {
                StageControl stage = StageControl.instance;
				if (null != stage)
				{
					_parent = stage._stageComponents;
				}
            }

            return _parent;
		}
	}
	

	public void Animate() {	
		// Both lights start hidden, so only the multiplier shows until its animation is done.
		_surfLight.gameObject.SetActive(false);
		_spinLight.gameObject.SetActive(false);

		RainbowBall stageRainbow = StageControl.instance._rainbowBall;
		gameObject.SetActive(true);
		transform.parent = stageRainbow.transform;
		transform.localPosition = new Vector3(-3, 6, -1);
		if(_latch) {
			_latch = false;
			StopCoroutine("_Animate");
		}
		StartCoroutine("_Animate");
	}
	
	void OnDisable() {
		_latch = false;
	}
	
	IEnumerator _Animate() {
		if(_latch) yield break;
		_latch = true;
		
		yield return null;
		
		_multiplier.gameObject.SetActive(true);
		_multiplier.RevertToStatic();
		var anim = _multiplier.animation;
		anim.Play();
		float started = Time.time;
		// Waits for the multiplier clip to end, capped at 2 seconds, so a looping or stalled clip
		// cannot hold up the lights.
		while(anim.isPlaying && Time.time - started < 2f) {
			yield return null;
		}
		anim.Stop();
		_multiplier.PlayAnim(0);

		_surfLight.gameObject.SetActive(true);
		_spinLight.gameObject.SetActive(true);
		_surfLight.PlayAnim(0);
		_spinLight.Play();
		// The lights run for a fixed 2 seconds and are then stopped and hidden; the multiplier
		// stays visible.
		yield return new WaitForSeconds(2f);
		_surfLight.StopAnim();
		_spinLight.Stop();
		_spinLight.gameObject.SetActive(false);
		_surfLight.gameObject.SetActive(false);

        _latch = false;
	}
}
