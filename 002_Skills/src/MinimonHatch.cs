/*
 * Runs the minimon egg-hatching screen. Hatchery info from the server fills the price buttons,
 * event badges and free-coupon button. Each hatch response, whether paid, gift-mail coupon or
 * fusion, replaces the queue of HatchPetResult entries. The first entry plays the egg animation
 * and particle effect before the result popup opens, and each confirmation of the popup shows the
 * next entry directly. The buttons are locked while a hatch is pending, and a 5-second unlock is
 * scheduled with Invoke as a fallback. Gift-mail state (mail identifiers, coupon type and
 * free-button flag) is set by callers before InitMinimonHatch or the free button reads it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MinimonHatch : CaramelBehaviour
{
	public SpriteText _cash;
	public SpriteText _popcoin;
	public bool _whiteDayEvent;
	public PackedSprite _egg;
	public Sprite _halo;
	public GameObject _effect;
	public GameObject _effectHighLevel;
	public MinimonHatchResult _resultPopup;
	public GameObject _groupSilverHatchButton;
	public GameObject _groupGoldHatchButton;
	public GameObject _groupPlatinumHatchButton;
	public FreeButtonController _freeHatchButton;
	public UIButton _silverCashButton;
	public UIButton _silverPopCoinButton;
	public UIButton _goldCashButton;
	public UIButton _goldPopCoinButton;
	public UIButton _platinumCashButton;
	public HatchButtonController _silverCashButtonCtrl;
	public HatchButtonController _silverPopCoinButtonCtrl;
	public HatchButtonController _goldCashButtonCtrl;
	public HatchButtonController _goldPopCoinButtonCtrl;
	public HatchButtonController _platinumCashButtonCtrl;
	public GlobalSprite _silverDobuleChanceSprite;
	public GlobalSprite _goldDobuleChanceSprite;
	public GlobalSprite _PlatinumDobuleChanceSprite;
	public GlobalSprite _silverChanceUpSprite;
	public GlobalSprite _goldChanceUpSprite;
	public GlobalSprite _PlatinumChanceUpSprite;
	public GameObject _grade_3to4;
	public GameObject _grade_3to5;
	public GameObject _roundingEffect;
	/// <summary>
	/// Set while the screen was opened from a gift-mail reward, so closing returns to the message
	/// box instead of the pet main screen.
	/// </summary>
	private bool _bIsOpenFromGiftMailReward;
	/// <summary>
	/// Chooses the free-coupon button over the paid buttons in InitMinimonHatch, and is cleared
	/// after the first confirmed result.
	/// </summary>
	private bool _bEnableHatchFreeCouponButton;
	/// <summary>
	/// Coupon kind for the free button: GFCT_MINIMON sends the star-gift request, and any other
	/// kind sends the gatcha-gift request.
	/// </summary>
	private FreeButtonController.EGatchaFreeCouponType _giftMailRewardType;
	/// <summary>
	/// Gift-mail identifiers are stored by SetGiftMailInfo and echoed back unchanged in the
	/// free-button accept requests.
	/// </summary>
	private uint _mailIndex;
	private long _mailID;
	private long _sendUserNo;
	private long _recvUserNo;
	public UIButton _closeButton;
	/// <summary>
	/// Details of the pet currently being shown, copied from the queue head and then read later by
	/// PopupResult when the animation ends.
	/// </summary>
	private MinimonList _result;
	private int _resultStarGrade;
	private bool _isEvolvable;
	private int _petCount;
	private int _evolvablePetID;
	[SerializeField]
	private GlobalText _BottomLabel;
	private LpLobbyControl _controls;
	/// <summary>
	/// Pending results in display order; index 0 is shown next and removed once shown.
	/// </summary>
	private List<MinimonHatch.HatchPetResult> _hatchPetList = new List<MinimonHatch.HatchPetResult>();

	public static MinimonHatch instance
	{
		get;
		private set;
	}

	/// <summary>
	/// Caches LpLobbyControl.instance lazily; Unity's overloaded bool test makes a destroyed cached
	/// control count as missing, so it is fetched again.
	/// </summary>
	public LpLobbyControl controls
	{
		get
		{
			if (!this._controls)
			{
				this._controls = LpLobbyControl.instance;
			}
			return this._controls;
		}
	}

	private void Awake()
	{
		MinimonHatch.instance = this;
	}

	private void OpenEgg()
	{
		this._egg.PlayAnim(0);
	}

	/// <summary>
	/// Resets the egg to its default clip and frame, then re-enables the buttons 0.1 s later.
	/// </summary>
	public void StopHatchMinimonEffect()
	{
		Logger.Log.Invoke("StopHatchMinimonEffect");
		this._egg.animation.Play("HatchEgg_default");
		this._egg.StopAnim();
		this.Invoke(new Extensions.Method(this.UnlockOpenButton), 0.1f);
	}

	/// <summary>
	/// Plays the egg wobble clip on a paused sprite frame 0, and only after the clip's full length
	/// starts the sprite crack animation through OpenEgg. Results of grade 4 or higher use the
	/// high-level particle prefab. When the sprite animation completes, the particle object is
	/// destroyed and the popup opens, both 0.7 s later.
	/// </summary>
	private void StartHatchMinimonEffect()
	{
		Logger.Log.Invoke("StartHatchMinimonEffect");
		// Locking first also schedules the 5 s fallback unlock, which HatchMinimonFirst cancels
		// when more results are still queued.
		this.LockOpenButton();
		this._egg.PlayAnim(0, 0);
		this._egg.PauseAnim();
		this._halo.animation.Play();
		this._egg.animation.Play("HatchEgg");
		Speaker.instance.Play(SoundTags.HatchEgg);
		this.Invoke(new Extensions.Method(this.OpenEgg), this._egg.animation.GetClip("HatchEgg").length);
		GameObject original;
		if (this._resultStarGrade >= 4)
		{
			original = (UnityEngine.Object.Instantiate(this._effectHighLevel) as GameObject);
		}
		else
		{
			original = (UnityEngine.Object.Instantiate(this._effect) as GameObject);
		}
		ParticleSystem component = original.GetComponent<ParticleSystem>();
		component.transform.parent = base.transform;
		component.transform.localPosition = new Vector3(320f, -440f, -100f);
		component.enableEmission = true;
		component.loop = false;
		component.playbackSpeed = 2f;
		this._egg.SetAnimCompleteDelegate(delegate(SpriteBase sprite)
		{
			UnityEngine.Object.Destroy(component.gameObject, 0.7f);
			this.Invoke(new Extensions.Method(this.PopupResult), 0.7f);
		});
	}

	/// <summary>
	/// Shows the result popup for the values stored by HatchMonimonResult or HatchMinimonPopResult,
	/// then asks the lobby server for fresh hatchery info keyed by the user's number.
	/// </summary>
	private void PopupResult()
	{
		Logger.Log.Invoke("PopupResult");
		// Input locked by LockOpenButton is released before the popup appears.
		UIManager.instance.UnlockInput();
		UIManager.instance.UnlockInput();
		UIManager.instance.UnlockInput();
		Speaker.instance.Play(SoundTags.HatchEggResult);
		if (null != this._resultPopup)
		{
			this._resultPopup.gameObject.SetActive(true);
			this._resultPopup.transform.parent = base.transform;
			this._resultPopup.transform.localPosition = new Vector3(0f, 0f, -10f);
			// isMessageBox is passed as false, so the popup's OK button comes back to
			// MinimonHatchResultOK here rather than closing a message-box popup.
			this._resultPopup.SetMinimonResult((int)this._result, this._resultStarGrade, this._petCount, this._isEvolvable, this._evolvablePetID, false);
		}
		CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
		{
			CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V30_8_HatcheryInfoToS), new object[]
			{
				"userNo",
				(Int64)CaramelBehaviour.caramel.user._number
			})
		});
	}

	/// <summary>
	/// Disables the close and paid buttons and blocks UI input. Any pending unlock is cancelled and
	/// rescheduled 5 s out, so repeated locks restart the timer rather than stacking several
	/// unlocks.
	/// </summary>
	private void LockOpenButton()
	{
		UIManager.instance.LockInput();
		this._closeButton.controlIsEnabled = false;
		this._silverCashButton.controlIsEnabled = false;
		this._silverPopCoinButton.controlIsEnabled = false;
		this._goldCashButton.controlIsEnabled = false;
		this._goldPopCoinButton.controlIsEnabled = false;
		this._platinumCashButton.controlIsEnabled = false;
		if (this.IsInvoking(new Extensions.Method(this.UnlockOpenButton)))
		{
			this.CancelInvoke(new Extensions.Method(this.UnlockOpenButton));
		}
		this.Invoke(new Extensions.Method(this.UnlockOpenButton), 5f);
	}

	/// <summary>
	/// Reverses LockOpenButton and cancels any still-scheduled fallback unlock so it does not fire
	/// a second time later.
	/// </summary>
	public void UnlockOpenButton()
	{
		UIManager.instance.UnlockInput();
		this._closeButton.controlIsEnabled = true;
		this._silverCashButton.controlIsEnabled = true;
		this._silverPopCoinButton.controlIsEnabled = true;
		this._goldCashButton.controlIsEnabled = true;
		this._goldPopCoinButton.controlIsEnabled = true;
		this._platinumCashButton.controlIsEnabled = true;
		if (this.IsInvoking(new Extensions.Method(this.UnlockOpenButton)))
		{
			this.CancelInvoke(new Extensions.Method(this.UnlockOpenButton));
		}
	}

	public void OnRubyPlusButtonClicked()
	{
		this.controls.OnRubyPlusButtonClicked();
	}

	public void OnPopCoinButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		this.controls.OnPopCoinInfoWeb();
	}

	private void PetCheckSystem(MinimonList minimon)
	{
	}

	/// <summary>
	/// Stores one queued result and plays the full egg animation before the popup. Evolvability is
	/// kept only for the last popup of a batch, so the evolution offer appears once, after every
	/// pet has been shown.
	/// </summary>
	private void HatchMonimonResult(MinimonList petIDResult, int petGrade, int petCount, bool isEvolvable, int evolvedPetId, bool isLastPopup)
	{
		Logger.Log.Invoke(string.Concat(new object[]
		{
			"petID = ",
			petIDResult,
			" isLastPopup = ",
			isLastPopup,
			" isEvolvable = ",
			isEvolvable
		}));
		this._result = petIDResult;
		this._resultStarGrade = petGrade;
		this._petCount = petCount;
		this._isEvolvable = ((!isLastPopup) ? false : isEvolvable);
		this._evolvablePetID = evolvedPetId;
		this.PetCheckSystem(petIDResult);
		LpLobbyControl.instance._minimonMain.SetActiveMinimon((int)petIDResult);
		this.StartHatchMinimonEffect();
	}

	/// <summary>
	/// Same bookkeeping as HatchMonimonResult, but it opens the popup at once without the egg
	/// animation; it is used for the second and later results of a batch.
	/// </summary>
	private void HatchMinimonPopResult(MinimonList petIDResult, int petGrade, int petCount, bool isEvolvable, int evolvedPetId, bool isLastPopup)
	{
		Logger.Log.Invoke(string.Concat(new object[]
		{
			"petID = ",
			petIDResult,
			" isLastPopup = ",
			isLastPopup,
			" isEvolvable = ",
			isEvolvable
		}));
		this._result = petIDResult;
		this._resultStarGrade = petGrade;
		this._petCount = petCount;
		this._isEvolvable = ((!isLastPopup) ? false : isEvolvable);
		this._evolvablePetID = evolvedPetId;
		this.PetCheckSystem(petIDResult);
		LpLobbyControl.instance._minimonMain.SetActiveMinimon((int)petIDResult);
		this.PopupResult();
	}

	/// <summary>
	/// Shows the queue head with the animation. isLastPopup is true when exactly one entry remains
	/// before removal. If entries are still left afterwards, the fallback unlock is cancelled so
	/// the buttons stay locked until the batch ends. With an empty queue nothing is shown, and the
	/// 5 s unlock still releases the screen.
	/// </summary>
	public void HatchMinimonFirst()
	{
		Logger.Log.Invoke("_hatchPetList.Count = " + this._hatchPetList.Count);
		if (this._hatchPetList.Count > 0)
		{
			MinimonHatch.HatchPetResult hatchPetResult = this._hatchPetList[0];
			this.HatchMonimonResult((MinimonList)hatchPetResult.petIDResult, hatchPetResult.petGrade, hatchPetResult.petCount, hatchPetResult.isEvolvable, hatchPetResult.evolvedPetId, this._hatchPetList.Count == 1);
			this._hatchPetList.RemoveAt(0);
		}
		if (this._hatchPetList.Count > 0 && this.IsInvoking(new Extensions.Method(this.UnlockOpenButton)))
		{
			this.CancelInvoke(new Extensions.Method(this.UnlockOpenButton));
		}
	}

	/// <summary>
	/// Queue step used after each confirmation: with 3 results, this runs after the first and
	/// second confirmations, and the third confirmation finds the queue empty.
	/// </summary>
	public void HatchMinimonPop()
	{
		Logger.Log.Invoke("_hatchPetList.Count = " + this._hatchPetList.Count);
		if (this._hatchPetList.Count > 0)
		{
			MinimonHatch.HatchPetResult hatchPetResult = this._hatchPetList[0];
			this.HatchMinimonPopResult((MinimonList)hatchPetResult.petIDResult, hatchPetResult.petGrade, hatchPetResult.petCount, hatchPetResult.isEvolvable, hatchPetResult.evolvedPetId, this._hatchPetList.Count == 1);
			this._hatchPetList.RemoveAt(0);
		}
		if (this._hatchPetList.Count > 0 && this.IsInvoking(new Extensions.Method(this.UnlockOpenButton)))
		{
			this.CancelInvoke(new Extensions.Method(this.UnlockOpenButton));
		}
	}

	/// <summary>
	/// Called from the result popup's OK. StopHatchMinimonEffect schedules an unlock 0.1 s later,
	/// and HatchMinimonPop then cancels it if results are still queued. The paid buttons come back
	/// and the free-coupon mode ends.
	/// </summary>
	public void MinimonHatchResultOK()
	{
		this.StopHatchMinimonEffect();
		this.HatchMinimonPop();
		this.OpenHatchPaymentButton();
		if (this._bEnableHatchFreeCouponButton)
		{
			this.EnableHatchFreeCouponButton(false);
		}
	}

	/// <summary>
	/// Checks in order: white-day event first, then gift-mail origin, which it also clears, and
	/// otherwise the pet main screen.
	/// </summary>
	public void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		if (this._whiteDayEvent)
		{
			this.controls.OnQuestCollectionEventButtonClicked();
		}
		else if (this._bIsOpenFromGiftMailReward)
		{
			this.controls.OpenMessageBox();
			this.SetOpenFromGiftMailReward(false);
		}
		else
		{
			this.controls.RequestPetMain();
		}
	}

	public void InitCashNCoin()
	{
		this._cash.Text = this.controls.rubies.ToString();
		this._popcoin.Text = this.controls.popcoins.ToString();
	}

	/// <summary>
	/// Treats a fusion result as a one-pet hatch: it replaces the queue and starts the animated
	/// display.
	/// </summary>
	public void OnHatchPetFusion(XXP_LINEPANGPANG_V41_0_SynthesizePetToC msg)
	{
		this._hatchPetList.Clear();
		MinimonHatch.HatchPetResult item = default(MinimonHatch.HatchPetResult);
		item.petGrade = msg.result.petGrade;
		item.petIDResult = msg.result.petIDResult;
		item.petCount = (int)msg.result.petCount;
		item.isEvolvable = msg.result.isEvolvable;
		item.evolvedPetId = msg.result.evolvedPetId;
		this._hatchPetList.Add(item);
		this.HatchMinimonFirst();
	}

	/// <summary>
	/// A discount rate counts as active when it is greater than zero; for example, 0 gives false
	/// and 10 gives true.
	/// </summary>
	private bool HasSaleRate(uint rate)
	{
		if (rate > 0u)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Shows the three paid button groups and hides the free button; OpenHatchFreeCouponButton does
	/// the opposite.
	/// </summary>
	public void OpenHatchPaymentButton()
	{
		this.SetHideHatchButtons(false);
		this.SetHideFreeHatchButtons(true);
	}

	public void OpenHatchFreeCouponButton()
	{
		this.SetHideHatchButtons(true);
		this.SetHideFreeHatchButtons(false);
	}

	/// <summary>
	/// Applies the server's hatchery info. It refreshes the currency labels, picks free or paid
	/// mode from the gift-mail flag, and gives each of the five price controls its current price,
	/// original price, sale flag and rate, plus the accumulated-discount rate and whether it is
	/// above zero. Event badges follow the double-chance and chance-up flags.
	/// </summary>
	public void InitMinimonHatch(XXP_TELRERO_V30_8_HatcheryInfoToC msg)
	{
		Logger.Log.Invoke(string.Concat(new object[]
		{
			"InitMinimonHatch, silverCoin : ",
			msg.silverCoin,
			", silverCash : ",
			msg.silverCash,
			", goldCoin : ",
			msg.goldCoin,
			", goldCash : ",
			msg.goldCash,
			", platinumCash",
			msg.platinumCash
		}));
		this.InitCashNCoin();
		if (this._bEnableHatchFreeCouponButton)
		{
			this.OpenHatchFreeCouponButton();
		}
		else
		{
			this.OpenHatchPaymentButton();
		}
		this._silverCashButtonCtrl.InitMinimonHatch(msg.silverCash, msg.silverCashOrg, msg.onSale_silverCash, msg.onSaleDCRate_silverCash, this.HasSaleRate(msg.accDcRate_silverCash), msg.accDcRate_silverCash);
		this._silverPopCoinButtonCtrl.InitMinimonHatch(msg.silverCoin, msg.silverCoinOrg, msg.onSale_silverCoin, msg.onSaleDCRate_silverCoin, this.HasSaleRate(msg.accDcRate_silverCoin), msg.accDcRate_silverCoin);
		this._goldCashButtonCtrl.InitMinimonHatch(msg.goldCash, msg.goldCashOrg, msg.onSale_goldCash, msg.onSaleDCRate_goldCash, this.HasSaleRate(msg.accDcRate_goldCash), msg.accDcRate_goldCash);
		this._goldPopCoinButtonCtrl.InitMinimonHatch(msg.goldCoin, msg.goldCoinOrg, msg.onSale_goldCoin, msg.onSaleDCRate_goldCoin, this.HasSaleRate(msg.accDcRate_goldCoin), msg.accDcRate_goldCoin);
		this._platinumCashButtonCtrl.InitMinimonHatch(msg.platinumCash, msg.platinumCashOrg, msg.onSale_platinumCash, msg.onSaleDCRate_platinumCash, this.HasSaleRate(msg.accDcRate_platinumCash), msg.accDcRate_platinumCash);
		// Platinum also receives the separate high-pet discount, using the original platinum price
		// as its base.
		this._platinumCashButtonCtrl.SetHighPetSaleEvent(msg.platinumCashOrg, this.HasSaleRate(msg.highPet_DCRate_premiumCash), msg.highPet_DCRate_premiumCash);
		this._silverDobuleChanceSprite.gameObject.SetActive(msg.doubleEvt_silver);
		this._goldDobuleChanceSprite.gameObject.SetActive(msg.doubleEvt_gold);
		this._PlatinumDobuleChanceSprite.gameObject.SetActive(msg.doubleEvt_platinum);
		this._silverChanceUpSprite.gameObject.SetActive(msg.chanceUp_silver);
		this._goldChanceUpSprite.gameObject.SetActive(msg.chanceUp_gold);
		this._PlatinumChanceUpSprite.gameObject.SetActive(msg.chanceUp_platinum);
		// A platinum maximum of 5 stars or more swaps the grade art to 3-to-5, turns on the
		// rounding effect and marks the free button; below 5, the 3-to-4 art is shown.
		if (msg.platinumStarMax >= 5u)
		{
			this._grade_3to4.gameObject.SetActive(false);
			this._grade_3to5.gameObject.SetActive(true);
			this._roundingEffect.gameObject.SetActive(true);
		}
		else
		{
			this._grade_3to4.gameObject.SetActive(true);
			this._grade_3to5.gameObject.SetActive(false);
			this._roundingEffect.gameObject.SetActive(false);
		}
		this.SetGlobalText(this._BottomLabel, ELpUITextGuid.Minimon_Gacha_PlatinumBt);
		this._freeHatchButton.SetDescription(this._giftMailRewardType);
		// Re-enabling here undoes the disable done when the free button was pressed.
		this._freeHatchButton.SetButtonEnable(true);
		if (msg.platinumStarMax >= 5u)
		{
			this._freeHatchButton.SetPlatinum5StarExist();
		}
	}

	/// <summary>
	/// Writes the localized text into the current language's globalization slot when the index fits
	/// the array, and always into the displayed Text, so both agree.
	/// </summary>
	private void SetGlobalText(GlobalText kcGlobalText, ELpUITextGuid eUITextGuid)
	{
		if (null == kcGlobalText)
		{
			return;
		}
		if (null != kcGlobalText)
		{
			int num = GlobalText.GetLanguageIndex(LPUIManager.language);
			string value = Bootstrap.instance.GetUIText(eUITextGuid);
			if (num < kcGlobalText.globalization.Length)
				kcGlobalText.globalization[num] = value;
			kcGlobalText.Text = value;
		}
	}

	public string GetHatchSilverPopCoinPrice()
	{
		// Returns the text as displayed on the silver pop-coin price label, not a number.
		return this._silverPopCoinButtonCtrl._price.text;
	}

	public void OnAcceptGiftPetGotchaInMailBox(XXP_TELRERO_V41_0_AcceptGiftPetGotchaInMailBoxToC msg)
	{
		this.OnResultHatchPet(msg.result);
	}

	public void OnAcceptGiftPetStarInMailBox(XXP_TELRERO_V41_0_AcceptGiftPetStarInMailBoxToC msg)
	{
		this.OnResultHatchPet(msg.result);
	}

	public void OnHatchPetSilverCash(XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC msg)
	{
		this.OnResultHatchPet(msg.resultList);
	}

	public void OnHatchPetSilverCoin(XXP_LINEPANGPANG_V41_0_HatchPetSilverCoinToC msg)
	{
		this.OnResultHatchPet(msg.resultList);
	}

	public void OnHatchPetGoldCash(XXP_LINEPANGPANG_V41_0_HatchPetGoldCashToC msg)
	{
		this.OnResultHatchPet(msg.resultList);
	}

	public void OnHatchPetGoldCoin(XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToC msg)
	{
		this.OnResultHatchPet(msg.resultList);
	}

	public void OnHatchPetPlatinumCash(XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToC msg)
	{
		this.OnResultHatchPet(msg.resultList);
	}

	/// <summary>
	/// Single-result responses from gift-mail accepts replace the queue with one entry and start
	/// the animated display.
	/// </summary>
	private void OnResultHatchPet(XXP_LINEPANGPANG_V41_0_HatchPetResultInfo result)
	{
		this._hatchPetList.Clear();
		MinimonHatch.HatchPetResult item = default(MinimonHatch.HatchPetResult);
		item.petGrade = (int)result.petGrade;
		item.petIDResult = (int)result.petIDResult;
		item.petCount = (int)result.petCount;
		item.isEvolvable = result.isEvolvable;
		item.evolvedPetId = result.evolvedPetId;
		this._hatchPetList.Add(item);
		this.HatchMinimonFirst();
	}

	/// <summary>
	/// Multi-result responses keep the server's order in the queue. An empty list leaves the queue
	/// empty, so nothing is shown and only the 5 s fallback unlocks the buttons.
	/// </summary>
	private void OnResultHatchPet(List<XXP_LINEPANGPANG_V41_0_HatchPetResultInfo> resultList)
	{
		this._hatchPetList.Clear();
		for (int i = 0; i < resultList.Count; i++)
		{
			MinimonHatch.HatchPetResult item = default(MinimonHatch.HatchPetResult);
			item.petGrade = (int)resultList[i].petGrade;
			item.petIDResult = (int)resultList[i].petIDResult;
			item.petCount = (int)resultList[i].petCount;
			item.isEvolvable = resultList[i].isEvolvable;
			item.evolvedPetId = resultList[i].evolvedPetId;
			this._hatchPetList.Add(item);
		}
		this.HatchMinimonFirst();
	}

	/// <summary>
	/// Locks the buttons when a paid hatch is requested, so they stay disabled until a result
	/// arrives or the 5 s fallback runs.
	/// </summary>
	public void OnGatchaButtonClicked()
	{
		this.LockOpenButton();
	}

	public void OnHatchInfo_Silver_ButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		// While the lobby is disconnected, a reconnect is attempted and no rate-list request is
		// sent.
		if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
		{
			CaramelBehaviour.RetryConnect();
			return;
		}
		CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
		{
			CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_SilverHatchPetRateListToS), new object[]
			{
				"userNo",
				(Int64)CaramelBehaviour.caramel.user._number
			})
		});
	}

	public void OnHatchInfo_Gold_ButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
		{
			CaramelBehaviour.RetryConnect();
			return;
		}
		CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
		{
			CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_GoldHatchPetRateListToS), new object[]
			{
				"userNo",
				(Int64)CaramelBehaviour.caramel.user._number
			})
		});
	}

	public void OnHatchInfo_Platinum_ButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
		{
			CaramelBehaviour.RetryConnect();
			return;
		}
		CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
		{
			CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToS), new object[]
			{
				"userNo",
				(Int64)CaramelBehaviour.caramel.user._number
			})
		});
	}

	/// <summary>
	/// Disables the free button before any check so a second press cannot send a second accept. If
	/// the lobby is disconnected, the button stays disabled until InitMinimonHatch enables it
	/// again. The request type follows the coupon type, and both requests carry the stored mail
	/// identifiers.
	/// </summary>
	public void OnHatchInfo_Free_ButtonClicked()
	{
		this._freeHatchButton.SetButtonEnable(false);
		Speaker.instance.Play(SoundTags.Button);
		if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
		{
			CaramelBehaviour.RetryConnect();
			return;
		}
		if (this._freeHatchButton._freeCouponType == FreeButtonController.EGatchaFreeCouponType.GFCT_MINIMON)
		{
			CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
			{
				CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_AcceptGiftPetStarInMailBoxToS), new object[]
				{
					"userNo",
					(Int64)Caramel.instance.user._number,
					"mailIndex",
					this._mailIndex,
					"mailID",
					this._mailID,
					"sendUserNo",
					this._sendUserNo,
					"recvUserNo",
					this._recvUserNo
				})
			});
		}
		else
		{
			CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
			{
				CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_AcceptGiftPetGotchaInMailBoxToS), new object[]
				{
					"userNo",
					(Int64)Caramel.instance.user._number,
					"mailIndex",
					this._mailIndex,
					"mailID",
					this._mailID,
					"sendUserNo",
					this._sendUserNo,
					"recvUserNo",
					this._recvUserNo
				})
			});
		}
	}

	public void SetOpenFromGiftMailReward(bool bIsEnable)
	{
		this._bIsOpenFromGiftMailReward = bIsEnable;
	}

	public void EnableHatchFreeCouponButton(bool bIsEnable)
	{
		this._bEnableHatchFreeCouponButton = bIsEnable;
	}

	/// <summary>
	/// Maps 1 to silver, 2 to gold and 3 to platinum; any other value keeps the previous coupon
	/// type.
	/// </summary>
	public void SetGiftMailRewardType_Gatcha(uint rewardParam)
	{
		if (rewardParam == 1u)
		{
			this._giftMailRewardType = FreeButtonController.EGatchaFreeCouponType.GFCT_SILVER;
		}
		else if (rewardParam == 2u)
		{
			this._giftMailRewardType = FreeButtonController.EGatchaFreeCouponType.GFCT_GOLD;
		}
		else if (rewardParam == 3u)
		{
			this._giftMailRewardType = FreeButtonController.EGatchaFreeCouponType.GFCT_PLATINUM;
		}
	}

	public void SetGiftMailInfo(uint mailIndex, long mailID, long sendUserNo, long recvUserNo)
	{
		this._mailIndex = mailIndex;
		this._mailID = mailID;
		this._sendUserNo = sendUserNo;
		this._recvUserNo = recvUserNo;
	}

	/// <summary>
	/// Always selects the minimon coupon type; rewardParam is not read.
	/// </summary>
	public void SetGiftMailRewardType_Star(uint rewardParam)
	{
		this._giftMailRewardType = FreeButtonController.EGatchaFreeCouponType.GFCT_MINIMON;
	}

	/// <summary>
	/// true hides the three paid groups and false shows them.
	/// </summary>
	public void SetHideHatchButtons(bool bEnable)
	{
		this._groupSilverHatchButton.gameObject.SetActive(!bEnable);
		this._groupGoldHatchButton.gameObject.SetActive(!bEnable);
		this._groupPlatinumHatchButton.gameObject.SetActive(!bEnable);
	}

	public void SetHideFreeHatchButtons(bool bEnable)
	{
		this._freeHatchButton.gameObject.SetActive(!bEnable);
	}

	/// <summary>
	/// One queued hatch result; petIDResult holds a MinimonList value as an int.
	/// </summary>
	public struct HatchPetResult
	{
		public int petIDResult;
		public int petGrade;
		public int petCount;
		public int evolvedPetId;
		public bool isEvolvable;
	}
}
