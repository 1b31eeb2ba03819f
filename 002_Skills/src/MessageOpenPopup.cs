/*
 * Runs the popup for opening a pet gift attached to a mail entry, from the hatch prompt through
 * the egg animation to the reward result. OpenHatchMinimonPopup stores the mail identifiers and
 * shows the hatch view. The OK button then sends those identifiers in an accept request to the
 * lobby relay and locks input. A SetHatchResult method later stores the reward fields and starts
 * the egg effect. When the egg's sprite animation completes, PopupResult reads those same fields,
 * so they must be set before the effect starts.
 */
using UnityEngine;

public class MessageOpenPopup : MonoBehaviour {
		
	/// <summary>
	/// Set only through SetPopupMode; OnOkButtonClicked switches on it to decide whether OK sends a
	/// request or closes the popup.
	/// </summary>
	private MESSAGE_OPEN_MODE _popupMode;

	public GameObject _minimonHatch;
	public GameObject _minimonResult;			
	public GameObject _rubyResult;
	public MinimonHatchResult _resultPopup;
	public GameObject _newVersionMinimon;
	
	public PackedSprite _egg;
	public Sprite _halo;
	public GameObject _effect;
		
	public UIButton _closeButton;
	public UIButton _okButton;	
	
	public GameObject _resultHalo;
	public GameObject _minimon1Star;
	public GameObject _minimon2Star;	
	public GameObject _minimon3Star;
	
	/// <summary>
	/// These four values are copied in by OpenHatchMinimonPopup and sent unchanged by
	/// OnOkButtonClicked, with _listIndex cast to uint as "mailIndex".
	/// </summary>
	public long _mailID;
	public long _sendUserNo;
	public long _recvUserNo;
	public int  _listIndex;
	
	public GameObject _minimon;
	public SpriteText _popupDesc;
	
	/// <summary>
	/// Reward fields are written by the SetHatchResult methods and read later by PopupResult,
	/// MakeMinimon and ShowStarPointPopup.
	/// </summary>
	int _rewardPetID;
	int _rewardPetGrade;
	int _rewardPetCount;
	bool _isEvolvable;
	int _evolvedPetId;
	
	MinimonStarPointPopup _minimonStarPointPopup;

	/// <summary>
	/// Any index at or past the manager's pet count shows the new-version view instead of a model.
	/// For example, with a count of 10, index 10 takes that branch and index 9 builds the model.
	/// </summary>
	void MakeMinimon(int minimon) {		
		if (null != _minimon) {
			Destroy(_minimon);
		}
		int count = MinimonManager.Instance.GetMinimonCount();
		if(count <= minimon ) {
			_minimonResult.SetActive(false);
			_newVersionMinimon.SetActive(true);
			_minimonHatch.SetActive(true);
			_popupDesc.Text = StringValues.GTPopupResultMinimon_newversion;
		} else {
			_minimon = MinimonManager.Instance.CreateBigMinimon(minimon, _minimonResult.transform);
			_popupDesc.Text = string.Format(StringValues.GTPopupResultMinimon, MinimonManager.GetMinimonName((MinimonList)minimon));
			
			_minimon1Star.SetActive(false);
			_minimon2Star.SetActive(false);
			_minimon3Star.SetActive(false);

			// Only grades 1 to 3 have a star object here, so any other grade leaves all three
			// hidden.
			switch(_rewardPetGrade) {
				case 1:
					_minimon1Star.SetActive(true);
					break;
				case 2:
					_minimon2Star.SetActive(true);
					break;
				case 3:
					_minimon3Star.SetActive(true);
					break;
			}
			
			// Re-parents the created model and places it at a fixed local offset and 0.8 scale
			// inside the result view.
			if(null != _minimon) {
				_minimon.transform.parent = _minimonResult.transform;
				_minimon.transform.localPosition = new Vector3(0, 45, -2);
				_minimon.transform.localScale = new Vector3(0.8f, 0.8f, 1);
	        }
	        
	        MinimonManager.Instance.PlayMinimonSound(minimon);
        }
	}
	
	/// <summary>
	/// Hides every section and resets the egg first, so only the sections for the new mode stay
	/// visible. The reset also schedules UnlockOpenButton 0.1 s later.
	/// </summary>
	void SetPopupMode( MESSAGE_OPEN_MODE mode ) {
     	_popupMode = mode;
					
		_newVersionMinimon.SetActive(false);
		
		_minimonHatch.SetActive(false);
		_minimonResult.SetActive(false);		
		_rubyResult.SetActive(false);
		_resultHalo.SetActive(false);
		StopHatchMinimonEffect();
		
		switch (_popupMode) {
			case MESSAGE_OPEN_MODE.MINIMON_HATCH:
					_minimonHatch.SetActive(true);
				break;
			case MESSAGE_OPEN_MODE.LIMITED_MINIMON_HATCH:
					_minimonHatch.SetActive(true);
				break;
			case MESSAGE_OPEN_MODE.MINIMON_RESULT:
					_minimonResult.SetActive (true);
					_resultHalo.SetActive (true);
				break;
			case MESSAGE_OPEN_MODE.RUBY_RESULT:
					_rubyResult.SetActive (true);
					_resultHalo.SetActive(true);
				break;
		}
	}	
	
	/// <summary>
	/// Must run before OK is pressed, because the accept request is built from the values stored
	/// here.
	/// </summary>
	public void OpenHatchMinimonPopup( long mailID, long sendUserNo, long recvUserNo, int index, bool isLimited )
	{
		_mailID = mailID;
		_sendUserNo = sendUserNo;
		_recvUserNo = recvUserNo;
		_listIndex = index;
		
		if(isLimited) {
			SetPopupMode( MESSAGE_OPEN_MODE.LIMITED_MINIMON_HATCH );
		} else {
			SetPopupMode( MESSAGE_OPEN_MODE.MINIMON_HATCH );
		}
		
		_popupDesc.Text = StringValues.GTPopupHatchMinimon;

		gameObject.SetActive(true);
		CaramelBehaviour.AdjustPosition(transform, 35);		
	}

    public void OnCloseButtonClicked() {
        Logger.Log("OnCloseButtonClicked");
        Speaker.instance.Play(SoundTags.Close);

        ClosePopup();
    }
	
	/// <summary>
	/// Besides hiding, moves the popup back under the "/popups" object when it exists.
	/// </summary>
	public void ClosePopup() { 
        gameObject.SetActive( false );
        GameObject popups = GameObject.Find("/popups");
		if (null != popups) {
			transform.parent = popups.transform;
        }
    }
	
	/// <summary>
	/// The two hatch modes send their accept request and lock the buttons. The result modes just
	/// close the popup.
	/// </summary>
	void OnOkButtonClicked() {
		switch( _popupMode ) {		
		case MESSAGE_OPEN_MODE.MINIMON_HATCH:			
			CaramelBehaviour.LobbyRelay(
				CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToS),
				     "userNo", (long)Caramel.instance.user._number   ,
				     "mailIndex", ((uint)_listIndex),
				     "mailID"   , _mailID,
				     "sendUserNo",_sendUserNo,     
				     "recvUserNo",_recvUserNo));
			
			LockOpenButton();
			break;
		case MESSAGE_OPEN_MODE.LIMITED_MINIMON_HATCH:
			CaramelBehaviour.LobbyRelay(
				CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_AcceptGiftPetLimitedInMailBoxToS),
				     "userNo", (long)Caramel.instance.user._number   ,
				     "mailIndex", ((uint)_listIndex),
				     "mailID"   , _mailID,
				     "sendUserNo",_sendUserNo,     
				     "recvUserNo",_recvUserNo));
			
			LockOpenButton();
			break;
		case MESSAGE_OPEN_MODE.MINIMON_RESULT:
			OnCloseButtonClicked();
			break;
		case MESSAGE_OPEN_MODE.RUBY_RESULT:
			OnCloseButtonClicked();
			break;
		}
	}

	/// <summary>
	/// Restarting the 5 s timer means repeated locks extend the window instead of queueing extra
	/// unlocks. The timer re-enables the buttons if nothing else unlocks them first.
	/// </summary>
	void LockOpenButton()
	{
		UIManager.instance.LockInput();
		_okButton.controlIsEnabled = false;
		_closeButton.controlIsEnabled = false;
		if(this.IsInvoking(UnlockOpenButton)) {
			this.CancelInvoke(UnlockOpenButton);
		}
		this.Invoke(UnlockOpenButton, 5f);
	}
	
	/// <summary>
	/// Cancels any pending timed unlock so it does not fire again after this call.
	/// </summary>
	public void UnlockOpenButton () {
		UIManager.instance.UnlockInput();
		_okButton.controlIsEnabled = true;
		_closeButton.controlIsEnabled = true;
		if(this.IsInvoking(UnlockOpenButton)) {
			this.CancelInvoke(UnlockOpenButton);
		}
	}

	/// <summary>
	/// Rewinds the egg to its default clip and stops the sprite animation.
	/// </summary>
	void StopHatchMinimonEffect() {
		Logger.Log("StopHatchMinimonEffect");
		_egg.animation.Play("HatchEgg_default");
		_egg.StopAnim();		
		this.Invoke(UnlockOpenButton, 0.1f);
	}

	void OpenEgg() {
		_egg.PlayAnim(0);
	}

	/// <summary>
	/// The egg sprite is frozen on frame 0 while the "HatchEgg" clip plays. OpenEgg then starts the
	/// sprite animation once that clip's length has elapsed. A non-looping particle effect is
	/// parented to the egg. When the sprite animation completes, the effect is destroyed and
	/// PopupResult runs, both after 0.7 s.
	/// </summary>
	void StartHatchMinimonEffect() {
		Logger.Log("StartHatchMinimonEffect");
		LockOpenButton();
		_egg.PlayAnim(0,0);
		_egg.PauseAnim();
		_halo.animation.Play();
		
		_egg.animation.Play("HatchEgg");
		
		Speaker.instance.Play(SoundTags.HatchEgg);
		
		this.Invoke(OpenEgg, _egg.animation.GetClip("HatchEgg").length);
		
		GameObject fx = Instantiate(_effect) as GameObject;
		ParticleSystem emitter = fx.GetComponent<ParticleSystem>();			
		emitter.transform.parent = _egg.transform;
		emitter.transform.localPosition = new Vector3(0, 0, -30);
		emitter.transform.localScale = Vector3.one;
		emitter.enableEmission = true;
		emitter.loop = false;
		emitter.playbackSpeed = 2;
		
		_egg.SetAnimCompleteDelegate( delegate(SpriteBase sprite) {
			Destroy(emitter.gameObject, 0.7f);		
			this.Invoke( PopupResult, 0.7f );
		});
	}

	/// <summary>
	/// Releases the input lock and re-enables the buttons before showing the result popup. The
	/// result popup is parented to this popup at a fixed offset and filled from the stored reward
	/// fields.
	/// </summary>
	void PopupResult() {
		Logger.Log("PopupResult");
		UIManager.instance.UnlockInput();
		UIManager.instance.UnlockInput();
		UIManager.instance.UnlockInput();
		UnlockOpenButton();
		Speaker.instance.Play(SoundTags.HatchEggResult);
		if(null != _resultPopup) {
			_resultPopup.gameObject.SetActive(true);
			_resultPopup.transform.parent = transform;
			_resultPopup.transform.localPosition = new Vector3(-320, 480, -10);
			_resultPopup.SetMinimonResult(_rewardPetID, _rewardPetGrade, _rewardPetCount, _isEvolvable, _evolvedPetId, true);
		}		
	}
	
	/// <summary>
	/// Copies the server result into the reward fields, casting petCount to int, and then starts
	/// the egg effect.
	/// </summary>
	public void SetHatchResultMinimon( XXP_LINEPANGPANG_V41_0_HatchPetResultInfo result )
	{
		Logger.Log ("SetHatchResultMinimon rewardID = " + result.petIDResult + ", grade = " + result.petGrade + " , isEvolvable = " + result.isEvolvable);
		_rewardPetID = result.petIDResult;
		_rewardPetGrade = result.petGrade;
		_rewardPetCount = (int)result.petCount;
		_isEvolvable = result.isEvolvable;
		_evolvedPetId = result.evolvedPetId;
		StartHatchMinimonEffect();		
	}

	/// <summary>
	/// Unlike SetHatchResultMinimon, this does not write _evolvedPetId, so PopupResult uses
	/// whatever value an earlier result left there.
	/// </summary>
	public void SetHatchResultLimitedMinimon ( int rewardPetID, int rewardPetGrade, int rewardPetCount, bool isEvolvable )
	{
		Logger.Log ("SetHatchResultLimitedMinimon rewardID = " + rewardPetID + ", grade = " + rewardPetGrade + ", count = " + rewardPetCount + ", isEvolve = " + isEvolvable);
		_rewardPetID = rewardPetID;
		_rewardPetGrade = rewardPetGrade;
		_rewardPetCount = rewardPetCount;
		_isEvolvable = isEvolvable;
		StartHatchMinimonEffect();		
	}
	
	/// <summary>
	/// Loads and instantiates the prefab only on the first call, then reuses the cached component
	/// afterwards. Only the star matching grade 1 to 5 is shown; any other grade shows none.
	/// </summary>
	public void ShowStarPointPopup() {
		if(_minimonStarPointPopup == null) {
			Object resource = Resources.Load ("Prefabs/Minimon/MinimonStarPointPopup");      
			GameObject popup = Instantiate(resource) as GameObject;
			popup.name = "MinimonStarPointPopup";
			_minimonStarPointPopup = popup.GetComponent<MinimonStarPointPopup>();
		}
        
		if(null != _minimonStarPointPopup) {
            Speaker.instance.Play(SoundTags.StarPointPopup);
			_minimonStarPointPopup.gameObject.SetActive(true);
			_minimonStarPointPopup._star1.SetActive(false);
			_minimonStarPointPopup._star2.SetActive(false);			
			_minimonStarPointPopup._star3.SetActive(false);
			_minimonStarPointPopup._star4.SetActive(false);
			_minimonStarPointPopup._star5.SetActive(false);
			switch(_rewardPetGrade) {
				case 1:
					_minimonStarPointPopup._star1.SetActive(true);
					break;
				case 2:
					_minimonStarPointPopup._star2.SetActive(true);
					break;
				case 3:
					_minimonStarPointPopup._star3.SetActive(true);
					break;
				case 4:
					_minimonStarPointPopup._star4.SetActive(true);
					break;
				case 5:
					_minimonStarPointPopup._star5.SetActive(true);
					break;
			}
			CaramelBehaviour.AdjustPosition(_minimonStarPointPopup.transform, 18);
		}
	}
}
