/*
 * Runs a fusion screen where the player fills five deck slots with pets of one star level, sends a
 * synthesize request, and plays a hatch sequence when the result arrives. InitMinimonFusion resets
 * the decks. It rebuilds the scrolling frame grid only when the inventory changed, copies the
 * three price tiers and fills the frames in sorted order. Picks go through OnMinimonSelect into
 * SetMinimonDeck, and cancels go through ClearMinimonDeck; both keep _lstDeckInfo, _curStarLevel
 * and the buttons in step. OnFusionResult runs ShowFusionResult, HatchEggEff and ShowResultPopup
 * in that order, and the last calls InitFusionDeck, which unlocks input again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class MinimonFusion : CaramelBehaviour
{
    [UnityEngine.SerializeField] private GlobalText _BottomLabel;
	
	public UIScrollList _list;
	public MinimonFrameListItem _minimonFrameListItem;
	/// <summary>
	/// Sized to MinimonManager's pet count and indexed by pet id, so ids at or above that count get
	/// no entry.
	/// </summary>
	private MinimonFrame[] _frame;
	
	/// <summary>
	/// One list item per sheet of frames; ShowSelectMark and SettingFrameSet assume InitFrameSet
	/// has built it.
	/// </summary>
	private MinimonFrameListItem[] _minimonFrames;

	
	public MinimonFusionDeck[] _fusionDeck;
	public SpriteText _desc;
	public SpriteText _descShadow;
	public GameObject[] _starArray;
	
	public SpriteText _fusionPrice;
	public GameObject _rubyButtonIcon;
	public GameObject _popCoinButtonIcon;
	
	public UIButton _fusionButton;
	public UIButton _fusionDisableButton;
	public UIButton _fusionMinimonInfoButton;
	
	public PackedSprite _saleMark;
	public PackedSprite _saleMark_Disable;
	public MinimonHatchResult _resultPopup;
	public GameObject _deckRing;
	
	public PackedSprite _egg;
	public GameObject _questionMark;	
	public GameObject _effect;
	public GameObject _eggLight;
	public GameObject _haloNormal;
	public GameObject _haloHatch;
	
	private GameObject _star;
    private int _curStarLevel;
	/// <summary>
	/// Indices of occupied _fusionDeck slots in the order they were filled; its Count decides ready
	/// state, the first pick and the reset on empty.
	/// </summary>
	private List<int> _lstDeckInfo = new List<int>();	
	private List<XXP_TELRERO_V41_0_PetSlot> _petInventory;
	private XXP_LINEPANGPANG_V41_0_HatchPetResultInfo _info;
	
    /// <summary>
    /// Three price tiers indexed by star level minus one, replaced wholesale from each init
    /// message.
    /// </summary>
    sbyte[] priceType = new sbyte[3];
    uint[] price = new uint[3];
    bool[] onPriceEvent = new bool[3];

    public Transform _LimitedMarkBase;
    public GlobalSprite _LimitedMark;
	
	public void InitMinimonFusion(XXP_TELRERO_V41_0_SynthesizePetMainToC msg)
	{
		Logger.Log.Invoke("InitMinimonFusion");
		InitFusionDeck();
		
		// The cached inventory is compared by position, so the same ids in a different order also
		// force a rebuild.
		bool isReload = false;
		if(_petInventory != null)
		{
			if(_petInventory.Count == msg.petInventory.Count)
			{
				for(int i = 0; i < msg.petInventory.Count; i++)
				{
					if(_petInventory[i].id != msg.petInventory[i].id)
					{
						isReload = true;
						break;
					}
				}
			}
			else
				isReload = true;
		}
		
		if(_minimonFrames == null || isReload)
		{
			Logger.Log.Invoke("InitFrameSet");
			InitFrameSet(msg.petInventory);
			_petInventory = msg.petInventory;
		}
		
        // These array references come straight from the message; SetMinimonDeck later indexes them
        // at starLevel-1 for levels 1 to 3.
        priceType = msg.priceType;
        price = msg.price;
        onPriceEvent = msg.onPriceEvent;

		// The disabled-button sale mark shows if any tier is on sale: the first true flag turns it
		// on and stops the loop, and each false flag before that hides it.
		for(int i = 0; i < 3; i++)
		{
			if(onPriceEvent[i])
			{
				_saleMark_Disable.gameObject.SetActive(true);
				_saleMark_Disable.PlayAnim(0);
				break;
			}
			else
			{
				_saleMark_Disable.gameObject.SetActive(false);
			}	
		}
			
		
		// Runs after InitFrameSet because it walks _minimonFrames.
		SettingFrameSet(msg.petInventory);
        ShowSelectMark(0);

        _LimitedMark.gameObject.SetActive(msg.onFusionEvent);
	}
	
	private void InitFusionDeck()
	{
        _curStarLevel = 0;
		_lstDeckInfo.Clear();
		for(int i= 0; i < _fusionDeck.Length; i++)
			_fusionDeck[i].InitDeck();

		if(null != _star)
			Destroy(_star);
		
		_egg.StopAnim();
		_questionMark.SetActive(true);
		_questionMark.animation.Play();
		_deckRing.SetActive(false);

		_rubyButtonIcon.SetActive(false);
		_popCoinButtonIcon.SetActive(false);

		_fusionPrice.gameObject.SetActive(false);
		
		_fusionMinimonInfoButton.controlIsEnabled = false;
		_fusionMinimonInfoButton.gameObject.SetActive(false);
		
		_fusionButton.controlIsEnabled = false;
		_fusionButton.gameObject.SetActive(false);
		
		_fusionDisableButton.controlIsEnabled = true;
		_fusionDisableButton.gameObject.SetActive(true);
		
		_saleMark.gameObject.SetActive(false);
		_saleMark.StopAnim();
		
		_eggLight.SetActive(false);
		_haloNormal.SetActive(true);
		_haloHatch.SetActive(false);
		
		SetDescription();
		SetButtonEnable(true);

        // Assigning a parent keeps world position, so the saved local position is put back to keep
        // the mark at the same offset on its new parent.
        Vector3 pos = _LimitedMarkBase.transform.localPosition;
        _LimitedMarkBase.transform.parent = _fusionDisableButton.transform;
        _LimitedMarkBase.transform.localPosition = pos;
	}
	
	public void InitFrameSet(List<XXP_TELRERO_V41_0_PetSlot> petInventory)
	{
		_list.ClearList(true);
		// The first prefab item is created ahead of the frame sheets, so it sits above them in the
		// list.
		_list.CreateItem(_list.prefabItems[0].item);
		
		_frame = new MinimonFrame[MinimonManager.Instance.GetMinimonCount()];
		
		// Four frames per sheet, rounded up: 10 pets give Mathf.CeilToInt(2.5) = 3 sheets, and any
		// frames past the tenth are hidden below.
		int sheetCount = Mathf.CeilToInt(petInventory.Count / 4f);
		
		Logger.LogWarning.Invoke("minimon count = " + petInventory.Count + ", frameSet Count = " + sheetCount);
		
		_minimonFrames = new MinimonFrameListItem[sheetCount];
		
		int count = 0;
		for(int i = 0; i < _minimonFrames.Length; i++)
		{			
			_minimonFrames[i] = _list.CreateItem(_minimonFrameListItem.gameObject) as MinimonFrameListItem;

			foreach(MinimonFrame frame in _minimonFrames[i].frames)
			{
				// A frame stays visible only while inventory remains and the id fits _frame;
				// otherwise it is hidden, yet count still advances.
				if(count < petInventory.Count && petInventory[count].id < _frame.Length)
				{
					_frame[petInventory[count].id] = frame;
				}
				else
					frame.gameObject.SetActive(false);
					
				count++;
			}
		}
	}
	
	public void SettingFrameSet(List<XXP_TELRERO_V41_0_PetSlot> petInventory)
	{		
		int count = 0;
		// Sorts the caller's list in place, and that same list is cached as _petInventory by
		// InitMinimonFusion.
		petInventory.Sort(SortMinimon);
		
        for (int i = 0; i < _minimonFrames.Length; i++ )
		{
			for(int j = 0; j < _minimonFrames[i].frames.Length; j++)
			{
				if(count >= petInventory.Count)
					break;
				
				// The lambda captures i, j and count, so the values it reads are the ones current
				// when DoActiveTask runs it.
				_minimonFrames[i].frames[j].DoActiveTask(()=>{
					_minimonFrames[i].frames[j].InitMinimonFrame(petInventory[count], true, false);
				});
				count++;		
			}
		}		
		
		_list.UpdateCamera();
        _list.ScrollListTo(0f);
	}
	
	/// <summary>
	/// Orders the list descending by grade, then pet count, then id. For example, grade 3 sorts
	/// before grade 2, and with equal grades 5 copies sort before 2.
	/// </summary>
	private	int SortMinimon(XXP_TELRERO_V41_0_PetSlot lhs, XXP_TELRERO_V41_0_PetSlot rhs) 
	{
		if(lhs.grade > rhs.grade)
			return -1;
		else if(lhs.grade < rhs.grade)
			return 1;
		else
		{
			if(lhs.petCount > rhs.petCount)
				return -1;
			else if(lhs.petCount < rhs.petCount)
				return 1;
			else
			{	
				if(lhs.id > rhs.id)
					return -1;
				else if(lhs.id < rhs.id)
					return 1;
				else
					return 0;
			}				
		}
	}
	
	public void OnMinimonSelect(int minimonIndex, int starLevel, MinimonFrame frame)
	{
		Speaker.instance.Play(SoundTags.Button);
		// Takes the lowest free slot; when all slots are occupied, the pick does nothing.
		for(int i = 0; i < _fusionDeck.Length; i++)
		{
			if(_lstDeckInfo.Contains(i))
				continue;
			
			SetMinimonDeck(minimonIndex, i, starLevel, frame);
			return;
		}		
	}
	
	private void SetDescription()
	{
		if(_lstDeckInfo.Count == 5)
		{
			_desc.Text = StringValues.MinimonFusionReady;
			_descShadow.Text = StringValues.MinimonFusionReady;
			
		}
		else
		{
			_desc.Text = StringValues.MinimonFusionDesc;
			_descShadow.Text = StringValues.MinimonFusionDesc;
		}	

        SetGlobalText(_BottomLabel, ELpUITextGuid.MinimonFusion_Rateinfo_Subtitle);
    }
	
	private void SetGlobalText(GlobalText kcGlobalText, ELpUITextGuid eUITextGuid)
    {
        if(null == kcGlobalText)
            return;

        if(null != kcGlobalText)
        {
            // The text is also stored in the label's slot for the current language when that index
            // exists, and it is shown either way.
            int language_index = GlobalText.GetLanguageIndex(LPUIManager.language);
            string resultText = Bootstrap.instance.GetUIText(eUITextGuid);
            if (language_index < kcGlobalText.globalization.Length)
                kcGlobalText.globalization[language_index] = resultText;
            kcGlobalText.Text = resultText;
        }
    }

	private void SetMinimonDeck(int minimonIndex, int deck, int starLevel, MinimonFrame frame)
	{
		// Once any slot is filled, only picks at the same star level are accepted; the first pick
		// sets the level.
		if(_lstDeckInfo.Count > 0 && _curStarLevel != starLevel)
			return;
		
		_fusionDeck[deck].AddMinimonDeck(minimonIndex, frame);	
		_lstDeckInfo.Add(deck);
		
		SetDescription();
		
        SetFusionDeck();		
		
		// Only the first pick sets level, star icon and price; later picks just move the selection
		// marks.
		if(_lstDeckInfo.Count == 1)
		{
			_curStarLevel = starLevel;
            // MakeStar takes 1 to 5, so star levels 0 to 4 map to _starArray[0] through [4].
            MakeStar(starLevel+1);
            
            ShowSelectMark(starLevel);
			
			// Prices exist only for levels 1 to 3, at index starLevel-1. For levels 0 and 4 the
			// fusion button stays hidden and the disabled button remains.
			if(starLevel >= 1 && starLevel < 4)
			{
				_fusionPrice.Text = price[starLevel-1].ToString();
				_fusionPrice.gameObject.SetActive(true);
				
				_fusionButton.controlIsEnabled = true;
				_fusionButton.gameObject.SetActive(true);
                
                _fusionMinimonInfoButton.controlIsEnabled = true;
                _fusionMinimonInfoButton.gameObject.SetActive(true);
				
				_fusionDisableButton.controlIsEnabled = false;
				_fusionDisableButton.gameObject.SetActive(false);

                Vector3 pos = _LimitedMarkBase.transform.localPosition;
                _LimitedMarkBase.transform.parent = _fusionButton.transform;
                _LimitedMarkBase.transform.localPosition = pos;
			
				// Price type 1 shows the ruby icon and type 4 shows the pop coin icon; any other
				// type shows neither.
				_rubyButtonIcon.SetActive(priceType[starLevel-1] == 1);
				_popCoinButtonIcon.SetActive(priceType[starLevel-1] == 4);
				
				bool onSale = onPriceEvent[starLevel-1];
				
				_saleMark.gameObject.SetActive(onSale);
				if(onSale)
					_saleMark.PlayAnim(0);

				Logger.Log.Invoke("priceType = " + priceType[starLevel-1] + " price = " + price[starLevel-1]);
            }

		}
		else if(_lstDeckInfo.Count == 5)
		{
            // A full deck passes level 0 to the frames, and partial decks pass the locked level.
            ShowSelectMark(0);
		}
        else
        {
            ShowSelectMark(starLevel);
        }
	}

    /// <summary>
    /// Passes the level to every frame in every sheet, hidden ones included.
    /// </summary>
    private void ShowSelectMark(int starLevel)
    {
        for (int i = 0; i < _minimonFrames.Length; i++)
        {
            for (int j = 0; j < _minimonFrames[i].frames.Length; j++)
            {
                _minimonFrames[i].frames[j].SetSelectFusionMark(starLevel);
            }
        }        
    }
	
	public void ClearMinimonDeck(int deck)
	{
		_fusionDeck[deck].RemoveMinimonDeck();
		_lstDeckInfo.Remove(deck);
		
		SetDescription();
		SetFusionDeck();
		
		// An emptied deck resets everything, including the star level, so the next pick may use
		// any level.
		if(_lstDeckInfo.Count == 0)
		{
			InitFusionDeck();
            ShowSelectMark(0);
		}
        else
        {
            ShowSelectMark(_curStarLevel);
        }
	}	
	
	public void OnFusionCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		LpLobbyControl.instance.RequestPetMain();
	}
	
	public void OnCancelDeck01()
	{
		Speaker.instance.Play(SoundTags.Close);
		ClearMinimonDeck(0);		
	}
	public void OnCancelDeck02()
	{
		Speaker.instance.Play(SoundTags.Close);
		ClearMinimonDeck(1);		
	}
	public void OnCancelDeck03()
	{
		Speaker.instance.Play(SoundTags.Close);
		ClearMinimonDeck(2);		
	}
	public void OnCancelDeck04()
	{
		Speaker.instance.Play(SoundTags.Close);
		ClearMinimonDeck(3);		
	}

	public void OnCancelDeck05()
	{
		Speaker.instance.Play(SoundTags.Close);
		ClearMinimonDeck(4);		
	}
	
	/// <summary>
	/// Any earlier star is destroyed first; values outside 1 to 5 leave no star.
	/// </summary>
	private void MakeStar (int star)
	{
		
		if(null != _star)
			Destroy(_star);
		
		switch(star)
		{
			case 1:
				_star = Instantiate(_starArray[0]) as GameObject;
				break;
			case 2:
				_star = Instantiate(_starArray[1]) as GameObject;
				break;
			case 3:
				_star = Instantiate(_starArray[2]) as GameObject;
				break;
			case 4:
				_star = Instantiate(_starArray[3]) as GameObject;
				break;
			case 5:
				_star = Instantiate(_starArray[4]) as GameObject;
				break;
			default:
				break;
		}
				
		if(null != _star)
		{
			_star.transform.parent = transform;
			// Placed under this object at a fixed local spot at half scale.
			_star.transform.localPosition = new Vector3(320f, -352f, -5);
			_star.transform.localScale = new Vector3(.5f, .5f, .5f);
		}
	}
	
	public void OnFusionButtonClicked()
	{
		Logger.Log.Invoke("OnFusionButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		// A partial deck only shows the instruction dialog.
		if(_lstDeckInfo.Count != 5)
		{
			ShowOkayDialog(StringValues.MinimonFusionDesc, null, null);
			return;			
		}
		
		// The request below is still sent after this reconnect call.
		if(CaramelBehaviour.caramel.joinedLobby == null)
			RetryConnect();

		// Pet ids are taken from every slot in slot order and narrowed to ushort.
		List<ushort> petID = new List<ushort>();
		for(int i = 0; i < _fusionDeck.Length; i++)
		{
			petID.Add((ushort)_fusionDeck[i].minimonID);
		}

		LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V41_0_SynthesizePetToS), 
			"userNo", (long)caramel.user._number,
			"petId", petID));		
		
		// Input stays locked until ShowResultPopup calls InitFusionDeck, which calls
		// SetButtonEnable(true).
		SetButtonEnable(false);
	}
	
	public void OnFusionDisableButtonClicked()
	{
        Logger.Log.Invoke("OnFusionDisableButtonClicked");
		ShowOkayDialog(StringValues.MinimonFusionDesc, null, null);
    }
	
	public void OnFusionResult(XXP_LINEPANGPANG_V41_0_HatchPetResultInfo info)
	{
		Logger.Log.Invoke("OnFusionResult");
		// Kept for ShowResultPopup, which runs later from a delayed call and has no parameter.
		_info = info;
		StartCoroutine(ShowFusionResult(info));
	}
	
	private void SetFusionDeck()
	{
		bool bShow = false;
		if(_lstDeckInfo.Count == 5)
			bShow = true;
		
		_deckRing.SetActive(bShow);		
		for(int i = 0; i < _fusionDeck.Length; i++)
			_fusionDeck[i].SetFusionEff (bShow);		
	}
	
	IEnumerator ShowFusionResult(XXP_LINEPANGPANG_V41_0_HatchPetResultInfo info)
	{
		// Yields one frame before the sequence starts.
		yield return 0;
		
		Speaker.instance.Play(SoundTags.Fusion);
		_questionMark.SetActive(false);
		_haloNormal.SetActive(false);
		
		for(int i = 0; i < _fusionDeck.Length; i++)
			_fusionDeck[i].StartFusionAni();
		
		// Waits for the first slot's pet clip, then its ball clip, plus half a second, matching
		// the steps of MinimonFusionDeck.ShowMinimonAni.
		yield return new WaitForSeconds(_fusionDeck[0]._minimonAni.animation.clip.length	+ _fusionDeck[0]._ballAni.animation.clip.length + .5f);
		
		// After the egg shake ends, the egg light plays for its clip length before HatchEggEff
		// runs.
		Shake.Do(_egg.gameObject, new Vector3(6f, 0, 0), 4, .4f, 0f, null, (s)=>
		{
			_eggLight.animation.Play();
			_eggLight.SetActive(true);
			Invoke("HatchEggEff", _eggLight.animation.clip.length);
		});
	}
	
	private void HatchEggEff()
	{
		_eggLight.animation.Stop();
		_eggLight.SetActive(false);
		_egg.PlayAnim(0);
		Speaker.instance.Play(SoundTags.HatchEgg);
		GameObject effectPrefab = Instantiate(_effect) as GameObject;
		ParticleSystem emitter = effectPrefab.GetComponent<ParticleSystem>();
		emitter.transform.parent = transform;
		emitter.transform.localPosition = new Vector3(320f, -300f, -100f);
		emitter.enableEmission = true;	
		emitter.loop = false;
		emitter.playbackSpeed = 2f;
		
		_haloHatch.SetActive(true);
		_haloHatch.animation.Play();
		
		// When the egg animation completes, the particle object is destroyed and the popup shown,
		// each after one second.
		_egg.SetAnimCompleteDelegate((sprite)=>{
			Destroy(emitter.gameObject, 1f);
			this.Invoke<MinimonFusion>(ShowResultPopup, 1f);
		});
	}
	
	private void ShowResultPopup()
	{
		if(null != _resultPopup)
		{
			_resultPopup.gameObject.SetActive(true);
			_resultPopup.transform.parent = transform;
			_resultPopup.transform.localPosition = new Vector3(0f, -50, -10);
			_resultPopup.SetMinimonResult(_info.petIDResult, _info.petGrade, (int)_info.petCount, _info.isEvolvable, _info.evolvedPetId, false);
		}
		
		// Resetting here also clears the decks behind the popup and unlocks input.
		InitFusionDeck();
	}
	
	public void SetButtonEnable(bool enable)
	{
		// Locks or unlocks input for the whole UIManager, not just this screen.
		if(enable)
			UIManager.instance.UnlockInput();
		else
			UIManager.instance.LockInput();
		
		_fusionButton.controlIsEnabled = enable;
		_fusionMinimonInfoButton.controlIsEnabled = enable;
	}
	
	private bool CheckConnection()
	{
		// Returns false and starts a reconnect while the lobby disconnect flag is set.
		if(caramel.HasFlavor("Disconnected.Lobby"))
		{
			RetryConnect();
			return false;
		}
		else
		{
			return true;
		}
	}
	
	public void OnInfoButtonClicked()
	{
        if (CheckConnection())
        {
            // Asks for fusion info at the current star level, which is 0 when no slot is filled.
            var toS = MakeMessage(typeof(XXP_TELRERO_V41_0_MinimonFusionResultInfoToS),
            	"userNo", (long)caramel.user._number,
                "fusionGrade", _curStarLevel);
            if (toS != null)
            {
                LobbyRelay(toS);
            }
        }
    }

}
