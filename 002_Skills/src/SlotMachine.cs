/*
 * Drives the daily bonus slot machine. A spin request either goes to the lobby server or, when
 * there is no Bootstrap and no Lobby object, is settled locally; SpinSlots then turns a result
 * type into a three-reel alignment and starts the inherited reels. When the reels stop,
 * OnSpinResult stops the light effects and PopFragments settles the fragment sprites, then either
 * schedules PopupResult for a winning result or re-enables spinning. Button locking, the free or
 * ruby glow and the result popup share state across these calls. Start must run first, because the
 * alignment logic draws from the pool it fills.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SlotMachine : Spinner
{
	private const int capacity = 3;
	private const float WAIT_FOR_RESPONSE = 5f;
	private const float spinTick = 0.25f;

	public Transform _slot;
	public PackedSprite[] _fragments;
	public UIButton _spinButton;
	public UIButton _closeButton;
	public PackedSprite _glowLight_free;
	public PackedSprite _glowLight_ruby;
	public PackedSprite _topStars;
	public PackedSprite _rubySpinPrice;
	public Transform _halo;
	public Sprite[] _haloBeams;
	public Sprite[] _lightballs;
	public Material _blurMaterial;
	public GlobalText _footText;
	public DailyBonusResult _resultPopup;	
	public GameObject _doubleChance;
	public PackedSprite _salePrice;

	public GameObject _freeSpinButton;
	public GameObject _rubySpinButton;

    public Sprite _slotBackground;

	private bool _doubleMark = false;
	private bool _free = false;
	/// <summary>
	/// Reel targets in reel order; they are rebuilt each time result is set and read by SpinSlots
	/// to pick each reel's stop index.
	/// </summary>
	internal DailyBonusResultType_V9_8[] _slotAlignment;

	/// <summary>
	/// Local positions for the fragments after a stop, one per reel; this array's length also sets
	/// how many fragments PopFragments uses.
	/// </summary>
	private Vector3[] _settlePositions = new Vector3[] { new Vector3( -142f, 0, -2 ), new Vector3( 0, 0, -2 ), new Vector3( 142f, 0, -2 ) };
	private List<DailyBonusResultType_V9_8> _resultValues;
	private DailyBonusResultType_V9_8 _result;

	protected override void Start()
	{
		base.Start();
		// The pool holds every enum value except NONE and supplies the symbols for reels; it must
		// exist before result is set.
		System.Array values = System.Enum.GetValues( typeof(DailyBonusResultType_V9_8) );
		_resultValues = new List<DailyBonusResultType_V9_8>((DailyBonusResultType_V9_8[])values);
		_resultValues.Remove(DailyBonusResultType_V9_8.DBRT_V9_8_NONE);

        _slotBackground.SetPixelDimensions(512, 256);
        _slotBackground.SetLowerLeftPixel(0, 256);
	}

	private void OnInfoButtonClicked()
	{
		Speaker.instance.Play( SoundTags.Button );
		// exec inapp browser
		CaramelBehaviour.controller.LaunchWeb(" ", StringValues.InfoDailyBonus_aos);
	}

	protected override void OnSpinResult()
	{
		// Called when the inherited reels report their result; the light effects stop before the
		// fragments settle.
		StopBlinkLightballs();
		PopFragments();
	}

	private void OnCloseButtonClicked()
	{
		Logger.Log("OnCloseButtonClicked");
		Speaker.instance.Play( SoundTags.Close );
		// Closing is ignored while the reels turn or while a result popup is still scheduled.
		if(!spinning && !this.IsInvoking(PopupResult))
		{
			LpLobbyControl.instance.RestoreState();
			_footText.SetLanguage(LPUIManager.language);
		}
	}

	private void OnDisable()
	{
		// Disabling the machine stops the spin loop and clears any button lock.
		if( Speaker.instance.isPlaying( SoundTags.Spinning ) )
			Speaker.instance.StopLoop( SoundTags.Spinning );
		UnlockSpinButton();
	}

	private void OnSpinButtonClicked()
	{
		if(false == spinning)
        {
			// With no Bootstrap and no Lobby object, the spin is settled locally: one of the four
			// types is chosen at random and no double reward is given.
			if (!Bootstrap.Exists() && !GameObject.Find("/Lobby"))
            {
                DailyBonusResultType_V9_8[] results = new DailyBonusResultType_V9_8[] 
                {
                    DailyBonusResultType_V9_8.DBRT_V9_8_TIME_PLUS_1,
                    DailyBonusResultType_V9_8.DBRT_V9_8_COLOR_SPLASH_1,
                    DailyBonusResultType_V9_8.DBRT_V9_8_COMBINATION_1,
                    DailyBonusResultType_V9_8.DBRT_V9_8_SPECIAL_CANDY_1, 
                };
                DailyBonusResultType_V9_8 result = results[UnityEngine.Random.Range(0, results.Length)];
                SpinSlots( (int)(result), false );
                LockSpinButton();
            }
			else
			{
				// Without a joined lobby it only retries the connection, and it returns before the
				// spin sound plays.
				if( null == CaramelBehaviour.caramel.joinedLobby )
				{
					CaramelBehaviour.RetryConnect();
					return;
				}

				// A spin request is sent only if HasMessage reports none of that type, so repeated
				// taps do not send extra requests.
				if( false == HasMessage(typeof(XXP_TELRERO_V25_DailyBonusSpinToS)))
				{
					CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V25_DailyBonusSpinToS), "userNo", (ulong)CaramelBehaviour.caramel.user._number));
					LockSpinButton();
				}
			}
        }
		Speaker.instance.Play( SoundTags.SpinButton );
	}

	private void LockSpinButton()
	{
		// Both buttons stay disabled until a result unlocks them or until ResetSpinButtonState
		// runs WAIT_FOR_RESPONSE seconds later; any earlier pending timeout is cancelled, so the 5
		// second window restarts from this call.
		_spinButton.controlIsEnabled = false;
		_closeButton.controlIsEnabled = false;
		if(this.IsInvoking("ResetSpinButtonState"))
			this.CancelInvoke("ResetSpinButtonState");
		Invoke("ResetSpinButtonState", WAIT_FOR_RESPONSE);
	}

	public void UnlockSpinButton()
	{
		// Returns early when the button is already enabled, which leaves any pending timeout in
		// place.
		if(_spinButton.controlIsEnabled)	return;

		if(this.IsInvoking("ResetSpinButtonState"))
			this.CancelInvoke("ResetSpinButtonState");
		ResetSpinButtonState();
	}

	private void ResetSpinButtonState()
	{
		// While the reels are still turning the timeout does nothing, so the buttons stay locked
		// until PopFragments or PopupResult calls UnlockSpinButton.
		if(spinning)	return;

		_spinButton.controlIsEnabled = true;
		_closeButton.controlIsEnabled = true;
	}

	public void SpinSlots(int resultType, bool rewardDouble)
	{
		_doubleMark = rewardDouble;
		// Only the glow for the current mode (free or ruby, as chosen in Initialize) is hidden,
		// and the same glow is shown again after the spin.
		if(_free)		_glowLight_free.Hide(true);
		else			_glowLight_ruby.Hide(true);
		
		// Setting result builds _slotAlignment, which the parameterless SpinSlots reads, so this
		// assignment must come first.
		result = (DailyBonusResultType_V9_8)resultType;
		if( _blurMaterial.HasProperty("Depth") )
			_blurMaterial.SetFloat("Depth", 3f);
        SpinSlots();
		Speaker.instance.PlayLoop( SoundTags.Spinning );
	}

	private int GetIndex(DailyBonusResultType_V9_8 type)
	{
		// Maps each reward type to its symbol index from 0 to 3; NONE or any other value logs an
		// error and returns -1.
		switch(type)
		{
		case DailyBonusResultType_V9_8.DBRT_V9_8_TIME_PLUS_1:			return 0;
		case DailyBonusResultType_V9_8.DBRT_V9_8_COLOR_SPLASH_1:		return 1;
		case DailyBonusResultType_V9_8.DBRT_V9_8_COMBINATION_1:			return 2;
		case DailyBonusResultType_V9_8.DBRT_V9_8_SPECIAL_CANDY_1:		return 3;
		default:
			Logger.LogError("undefined spin result type");
			return -1;
		}
	}

	private void SpinSlots()
	{
		BlinkLightballs();

		// Each reel gets spinTick, a different second argument (5, 7 or 9), its reel index and the
		// stop index of its symbol.
		Spin(spinTick, 5, 0, GetIndex(_slotAlignment[0]));
		Spin(spinTick, 7, 1, GetIndex(_slotAlignment[1]));
		Spin(spinTick, 9, 2, GetIndex(_slotAlignment[2]));
	}

	internal DailyBonusResultType_V9_8 result
	{
		get
		{
			return _result;
		}
		set
		{
			_result = value;

			// A NONE result draws three distinct symbols from the pool, so the reels never show
			// three of a kind; for example, the pool TimePlus, ColorSplash, Combination,
			// SpecialCandy could give ColorSplash, SpecialCandy, TimePlus. The loop also stops
			// early if the pool runs out.
			if( value == DailyBonusResultType_V9_8.DBRT_V9_8_NONE )
			{
				List<DailyBonusResultType_V9_8> values = new List<DailyBonusResultType_V9_8> (_resultValues);
				List<DailyBonusResultType_V9_8> slots = new List<DailyBonusResultType_V9_8> (values.Count);
				while( values.Count > 0 && slots.Count < SlotMachine.capacity )
				{
					int randomIndex = UnityEngine.Random.Range( 0, values.Count );
					slots.Add( values[randomIndex] );
					values.RemoveAt( randomIndex );
				}

				_slotAlignment = slots.ToArray();
			}
			else
			{
				// A winning result puts the same symbol on all three reels before RandomizeHole
				// processes them.
				DailyBonusResultType_V9_8[] slots = new DailyBonusResultType_V9_8[] { value, value, value };
				_slotAlignment = RandomizeHole(slots);
			}
		}
	}

	/// <summary>
	/// Replaces each NONE entry with a distinct symbol from the pool and keeps the other entries,
	/// then swaps two randomly chosen positions if they differ; for example, {NONE, A, A} could
	/// become {C, A, A} and then {A, A, C}.
	/// </summary>
	private DailyBonusResultType_V9_8[] RandomizeHole(DailyBonusResultType_V9_8[] slots)
	{
		List<DailyBonusResultType_V9_8> values = new List<DailyBonusResultType_V9_8> (_resultValues);
		List<DailyBonusResultType_V9_8> result = new List<DailyBonusResultType_V9_8> (slots.Length);
		for( int i = 0; i < slots.Length; i++ )
		{
			if( slots[i] == DailyBonusResultType_V9_8.DBRT_V9_8_NONE )
			{
				// Each draw removes the symbol from the pool, so filled holes never repeat one
				// another.
				int randomIndex = UnityEngine.Random.Range( 0, values.Count );
				result.Add( values[randomIndex] );
				values.RemoveAt( randomIndex );
			}
			else
			{
				result.Add( slots[i] );
			}
		}

		int first = UnityEngine.Random.Range( 0, result.Count );
		int second = UnityEngine.Random.Range( 0, result.Count );
		if( first != second )
		{
			DailyBonusResultType_V9_8 temp = result[first];
			result[first] = result[second];
			result[second] = temp;
		}

		return result.ToArray();
	}

	private void PopFragments()
	{
		Speaker.instance.StopLoop( SoundTags.Spinning );

		// transfer to 'slot'
		for( int i = 0; i < _settlePositions.Length; i++ )
		{
			PackedSprite sprite = _fragments[i];
			sprite.transform.parent = _slot;
			
			if(!sprite.gameObject.activeSelf)			sprite.gameObject.SetActive( true );
			if(sprite.IsHidden())						sprite.Hide( false );

			Vector3 pos = _settlePositions[i];
			// Fragments sit one unit in front of their settle position, at z -3.
			pos.z -= 1f;
			sprite.transform.localPosition = pos;
			sprite.PlayAnim(0);
			// When the fragment animation finishes, the sprite is hidden again.
			sprite.SetAnimCompleteDelegate(delegate(SpriteBase s) { 
				sprite.Hide( true ); 
				sprite.gameObject.SetActive(true); 
			} );
		}

		// A winning result blocks input for the 1.5 seconds until PopupResult runs; a NONE result
		// ends the spin here by restoring the glow and the button.
		if( result != DailyBonusResultType_V9_8.DBRT_V9_8_NONE )
		{
			UIManager.instance.LockInput();
			Invoke( "PopupResult", 1.5f );
		}
		else
		{
			if(_free)		_glowLight_free.Hide( false );
			else			_glowLight_ruby.Hide( false );

			UnlockSpinButton();
		}
	}

	private void PopupResult()
	{
		// Runs 1.5 seconds after a winning stop, and it ends by asking the lobby for updated bonus
		// info.
		Logger.LogWarning("popup result");
		// Reverses the input lock from PopFragments and restores the glow and spin button before
		// the popup opens.
		UIManager.instance.UnlockInput();
		if(_free)		_glowLight_free.Hide( false );
		else			_glowLight_ruby.Hide( false );
		UnlockSpinButton();

		if( _resultPopup )
		{
			_resultPopup.gameObject.SetActive(true);
			// The popup is parented under the machine at z -10 so it draws in front of it; its own
			// Okay handler moves it back to the popups root.
			_resultPopup.transform.parent = transform;
			_resultPopup.transform.localPosition = new Vector3(0,0,-10);
			_resultPopup.SetType(result);
			_resultPopup._doubleMark.SetActive(_doubleMark);
		}
		// update infomation
		CaramelBehaviour.LobbyRelay( CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V23_DailyBonusInfoToS), "userNo", (long)(CaramelBehaviour.caramel.user._number) ) );
	}

	public bool blinking
	{
		get
		{
			// True while the repeating _BlinkLightballs call started by BlinkLightballs is still
			// scheduled.
			return this.IsInvoking("_BlinkLightballs");
		}
	}

	private void BlinkLightballs()
	{
		// Toggles the lightball texture at once and then every 0.5 seconds until
		// StopBlinkLightballs cancels it.
		InvokeRepeating("_BlinkLightballs", 0, 0.5f);
		
		if(!_topStars.gameObject.activeSelf)	_topStars.gameObject.SetActive(true); 
		if(_topStars.IsHidden())	_topStars.Hide(false);
		foreach(var lightball in _lightballs)
		{
			if(lightball.IsHidden())				lightball.Hide(false);
		}

		_topStars.PlayAnim(0);
		foreach(var beam in _haloBeams)
			beam.Hide(false);
		_halo.animation.Play();
	}

	private void _BlinkLightballs()
	{
		// Only the first lightball's shared material is changed, so every renderer using that
		// material flips with it.
		Material material = _lightballs[0].renderer.sharedMaterial;
		var textureOffset =  material.GetTextureOffset("_MainTex");

		// Alternates the horizontal offset between 0 and 0.5, switching between the two halves of
		// the texture.
		textureOffset.x = ( textureOffset.x == 0 ) ? 0.5f : 0f;
		material.SetTextureOffset("_MainTex", textureOffset);
	}

	private void StopBlinkLightballs()
	{
		if(blinking)
		{
			this.CancelInvoke("_BlinkLightballs");
		}
		_topStars.gameObject.SetActive(false);
		_topStars.Hide(true);
		foreach(var lightball in _lightballs)
			lightball.Hide(true);
		foreach(var beam in _haloBeams)
			beam.Hide(true);
		_halo.animation.Stop();
	}

	public void Initialize(uint price, uint seconds, bool onSale = false, bool onDouble = false)
	{
		Logger.Log("spin price : " + price + ", remainTime : " + seconds + "onDouble = "+onDouble);
		// A price of 0 means a free spin; any other price shows the ruby button and its price.
		_free = (price == 0);

		_freeSpinButton.SetActive(_free);
		_rubySpinButton.SetActive(!_free);
		_doubleChance.SetActive(onDouble);

		_salePrice.Hide(!onSale);
		_salePrice.PlayAnim(0);

		if( false == _free )
		{
			// The price frame is price minus 1, limited to 0 through 5, so 3 rubies gives frame 2
			// and 10 gives frame 5. Price is at least 1 here, so the unsigned subtraction stays
			// non-negative.
			_rubySpinPrice.SetFrame( 0, (int)Mathf.Clamp(price-1,0,5));
			
			// The remaining seconds become the hours and minutes until the next free spin; for
			// example, 3725 seconds shows 1 and 2. Hours holds only the part below a whole day, so
			// 90000 seconds shows 1 and 0.
			TimeSpan now = TimeSpan.FromSeconds( (double)(seconds) );
			_footText.Text = string.Format( StringValues.NextFreeSpin, now.Hours, now.Minutes );
		}
		else
		{
			_footText.SetLanguage( LPUIManager.language );
		}
		
		// Re-enables the spin button in case an earlier lock is still in place.
		if( false == _spinButton.controlIsEnabled )
			_spinButton.controlIsEnabled = true;
	}
}
