/*
 * Animates a row of reels. Each Slot cycles a pool of PackedSprite items: the visible sprite
 * slides down out of view while the next one slides in from above showing a random frame, until
 * the spin count runs out and a last sprite lands showing _digit. Items move from _items to
 * _busyItems while they animate and return when their move completes. Arrange places each slot's
 * first item at the origin and hides the rest above it. When every slot is idle again, the
 * subclass's OnSpinResult runs.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public abstract class Spinner : CaramelBehaviour
{
	[Serializable]
	public class Slot
	{
		public List<PackedSprite> _items;
		public List<PackedSprite> _busyItems;
		
		[SerializeField]
		bool _idle; public bool idle { get { return _idle; } set { _idle = value; } }
		
		public bool _logging;
		
		public int _digit;
		public int _spinCount;
		public float _roundTime;
		
		[NonSerialized]
		float _delay;
		
		public void Spin(int count, float roundTime, float distance)
		{
			// Fewer than three items logs an error and leaves the slot untouched.
			if (_items.Count < 3)
			{
				Debug.LogError("item count : " + _items.Count);
				
				return;
			}
			
			_idle = false;
			_spinCount = count;
			// Each move lasts half of roundTime, so 0.4 gives 0.2 seconds per move.
			_roundTime = roundTime * 0.5f;
			
			{
				PackedSprite top = null;
				
				// The first active item becomes the outgoing top and any later active items are
				// hidden; if none is active, nothing is animated.
				foreach (var item in _items)
					if (top)
					{
						if (item.gameObject.activeSelf)
							item.gameObject.SetActive(false);
					}
					else
					{
						if (item.gameObject.activeSelf)
							top = item;
					}
				
				if (!top)
					return;
				
				// With a sprite height of 2 and a distance of 1.5, incoming sprites start at y=3
				// and outgoing ones move by -3.
				_upper = new Vector3(0, top.height * distance);
				_lower = new Vector3(0, -top.height * distance);
				
				_items.Remove(top);
				_busyItems.Add(top);
				
				// Only the first outgoing move is delayed by one frame; later lower rounds start
				// with no delay.
				_delay = Time.deltaTime;
				
				SpinLowerRound(top);
				SpinUpperRound();
				
				_delay = 0.0f;
			}
		}
		
		/// <summary>
		/// Moves the first free item into the busy list, or returns null when the pool is empty.
		/// </summary>
		PackedSprite NextSprite
		{
			get
			{
				if (_items.Count == 0)
					return null;
				
				var sprite = _items[0];
				
				_items.Remove(sprite);
				_busyItems.Add(sprite);
				
				return sprite;
			}
		}
		
		void RandomizeFrame(PackedSprite sprite)
		{
			if (sprite.animations.Length == 1)
			{
				var anim = sprite.animations[0];
				
				sprite.SetFrame(0, UnityEngine.Random.Range(0, anim.GetFrameCount()));
			}
			else if (sprite.animations.Length > 1)
				sprite.PlayAnim(UnityEngine.Random.Range(0, sprite.animations.Length));
		}
		
		void FinalizeFrame(PackedSprite sprite)
		{
			if (sprite.animations.Length == 1)
				sprite.SetFrame(0, _digit);
			else if (sprite.animations.Length > 1)
				sprite.PlayAnim(_digit);
		}
		
		public System.Action completed;
		
		Vector3 _upper;
		Vector3 _lower;
		
		void SpinUpperRound()
		{
			PackedSprite sprite = NextSprite;
			
			sprite.gameObject.SetActive(true);
			
			RandomizeFrame(sprite);
			
			AnimatePosition.Do(sprite.gameObject, EZAnimation.ANIM_MODE.FromTo, _upper, Vector3.zero,
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), _roundTime, Time.deltaTime,
				null,
				anim => {
					// Each outgoing sprite decrements _spinCount when its move finishes, so this
					// branch reads the count left by earlier rounds.
					if (_spinCount > 0)
					{
						SpinLowerRound(sprite);
						SpinUpperRound();
					}
					else
					{
						SpinLowerRound(sprite);
						SpinFinally();
					}
				});
		}
		
		void SpinFinally()
		{
			PackedSprite sprite = NextSprite;
			
			sprite.gameObject.SetActive(true);
			
			FinalizeFrame(sprite);
			
			AnimatePosition.Do(sprite.gameObject, EZAnimation.ANIM_MODE.FromTo, _upper, Vector3.zero,
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring), _roundTime, Time.deltaTime,
				null,
				anim => {
					// The landed sprite goes back to the pool but stays active, showing the
					// result.
					_busyItems.Remove(sprite);
					_items.Add(sprite);
					
					_idle = true;
					
					if (completed != null)
						completed();
				});
		}
		
		void SpinLowerRound(PackedSprite sprite)
		{
			// By mode moves the sprite relative to its current position.
			AnimatePosition.Do(sprite.gameObject, EZAnimation.ANIM_MODE.By, Vector3.zero, _lower,
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BounceOut), _roundTime, _delay,
				null,
				anim => {
					_busyItems.Remove(sprite);
					_items.Add(sprite);
					
					sprite.gameObject.SetActive(false);
					
					_spinCount -= 1;
				});
		}
	}
	
	public List<Slot> _slots;
	
	[SerializeField] protected float _distance = 1.5f;
	
	protected abstract void OnSpinResult();
	
	#region implement
	protected virtual void Start()
	{
		Arrange();
	}
	
	protected void Arrange()
	{
		foreach (var slot in _slots)
		{
			slot.completed = OnSingleSpinResult;
			slot.idle = true;
			
			// Each slot needs at least one item here.
			var go = slot._items[0].gameObject;
			
			go.SetActive(true);
			
			slot._items[0].RevertToStatic();
			
			go.transform.localPosition = Vector3.zero;
			for (int i=1; i<slot._items.Count; i++)
			{
				PackedSprite item = slot._items[i];
				
				item.gameObject.SetActive(false);
				
				item.transform.localPosition = new Vector3(0, item.height * _distance, 0);
			}
		}
	}
	
	void OnSingleSpinResult()
	{
		// The result fires only after the last slot finishes.
		foreach (var slot in _slots)
			if (!slot.idle)
				return;
		
		OnSpinResult();
	}
	
	public void Spin(float roundTime, int spinCount, int index, int result)
	{
		Slot slot = _slots[index];
		// FinalizeFrame uses result as a frame index for single-animation sprites and as an
		// animation index otherwise.
		slot._digit = result;
		slot.Spin(spinCount, roundTime, _distance);
	}
	
	public bool spinning
	{
		get
		{
			foreach (var slot in _slots)
				if (!slot.idle)
					return true;
			
			return false;
		}
	}
	#endregion
}
