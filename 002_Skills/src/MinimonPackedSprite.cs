/*
 * A PackedSprite that stops its parent object's animation when the sprite becomes clipped and
 * resets its own local transform. It plays that animation again on unclip. The clippedCheck flag
 * records that the stop already ran, so the reset happens once per clip.
 */
using UnityEngine;

public class MinimonPackedSprite : PackedSprite
{
	public GameObject _parent;
	
	bool clippedCheck = false;
	bool _firstItem = false;
	
	public void SetFirstItem() {
		_firstItem = true;	
	}
	
	public void PlayAnimationCheck() {
		if(clippedCheck == false) {
			_parent.animation.Play();
		}
	}
	
	public override Rect3D ClippingRect {
		get {
			return base.ClippingRect;
		} set {	
			base.ClippingRect = value;
			
			if(clippedCheck == false && base.clipped) {
				_parent.animation.Stop();
				base.transform.localRotation = Quaternion.identity;
				base.transform.localPosition = Vector3.zero;
				base.transform.localScale = Vector3.one;				
				clippedCheck = true;
			} else if (_firstItem && clippedCheck == true && base.clipped == false) {
				_parent.animation.Play();
				clippedCheck = false;	
			}
		}
	}
	
	public override void Unclip()
	{
        base.Unclip();

        if (clippedCheck == true)
        {
            _parent.animation.Play();
            clippedCheck = false;
        }
	}
}
