/*
 * Drives the lobby's play-start flow, result screen, popups and Minimon hatch and equip screens,
 * mostly by handling server replies and button clicks. Play begins when a button seeds
 * `startupSequence` and calls `React` on its first entry. `OnMainPlayStart_V9` then replaces a
 * waiting `WaitForMainPlay` step with optional item selection followed by `StartupRequest`. The
 * item shop is moved under `_mainBoard` while shown and returned to `_popups` when hidden. Hatch
 * and equip replies update the coin and ruby totals, then pass the message to the Minimon screens.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class LobbyControl : CaramelBehaviour, Scene
{
	void OnLinkUpLine(XXP_LINEPANGPANG_LinkUpLineToC msg)
	{
		// Friend ranking is requested only after a successful link-up, from offset 0, which is the
		// top of the list.
		if(msg.errCode == 0)
		{
			Logger.Log("XXP_LINEPANGPANG_LinkUpLineToC Request FriendRankingList");
			LobbyRelay(new XDR.IMessage[] { MakeMessage(typeof(CYLERIX_TELRERO_V30_9_FriendRankingToS), new object[] { "userNo", (long)caramel.user._number, "rankingOffset", 0u, "isSingleMode", Settings.singleMode }) });
		}
	}

	void OnResult(XXP_LINEPANGPANG_V31_9_SinglePlayResultToC msg)
	{
		Logger.Log("XXP_LINEPANGPANG_V31_4_SinglePlayResultToC");
		// A result that arrives while the panel is already showing is dropped, so the drop
		// animation and sound do not play twice.
		if(_result.gameObject.activeInHierarchy)
		{
			Logger.Log("'result' is already activated..");
			return;
		}
		SwitchToLobby();
		_result.gameObject.SetActive(true);
		_result.SetInfo(msg);
		Speaker.instance.Play(SoundTags.Result);

		// The board is placed 1000 units above its resting spot and bounced back over 1.5 s. For
		// example, a resting y of -50 starts at 950. `EndofTweenAnimation` runs when the tween
		// ends.
		Vector3 pos = _mainBoard.localPosition;
		_mainBoard.localPosition = new Vector3(pos.x, pos.y + 1000.0f, pos.z);
		AnimatePosition.Do(_mainBoard.gameObject, EZAnimation.ANIM_MODE.To, pos, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BounceOut), 1.5f, 0.0f, null, EndofTweenAnimation);

		Scoreboard.instance.OnResultArrived();
		Logger.LogWarning("OnResult");
		OnMyInfo(msg.myInfo);
		RefreshLeagueTicketNum(msg.leagueTicketCount);
	}

	void EndofTweenAnimation(EZAnimation anim)
	{
		_result.ShowGlowStart();
		// Notifications stay off until the result board has landed, so nothing pops over it
		// mid-animation.
		controller.notificationEnabled = true;
	}

	void OnLevelup(XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC msg)
	{
		_result.SetInfo(msg);
		// Only stored here; it decides later whether the daily-bonus popup is shown.
		_bShowUseDialyBonusPopup = msg.unlockDailyBonus;
	}

	void OnNewRecord(XXP_LINEPANGPANG_SinglePlayNewRecordResultToC msg)
	{
		_result.SetInfo(msg);
	}

	public void OnFriendsButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);

		// When not signed in, sign-in is launched only if no "Loading.Social" flavor is active.
		// Otherwise the click does nothing.
		if(!caramel.SignedinAs(Caramel.SNS.Line))
		{
			Logger.Log("caramel.SignedinAs(Caramel.SNS.Line) == false");
			Flavor f = caramel.GetFlavor("Loading.Social");	// need to communication with line-server
			if(f == null)
			{
				Logger.Log("LaunchSignin");
				caramel.controller.LaunchSignin(Caramel.SNS.Line);
			}
		}
		else
		{
			SetState(LobbyState.Friends);
		}
	}

	void OnTopButtonDoubleClicked()
	{
		if(Input.touchCount > 0)
		{
			// Only a double tap by the first touch counts, and only while the ranking list is
			// visible.
			if(Input.GetTouch(0).tapCount == 2 && _rankingList.gameObject.activeInHierarchy)
			{
				StartCoroutine(_ScrollToFirst());
			}
		}
	}

	IEnumerator _ScrollToFirst()
	{
		// Waits one frame before reading `ScrollPosition`, so the scroll starts from a settled
		// value.
		yield return null;
		float from = _rankingList.ScrollPosition;
		float current = from;
		float started = 0.0f;
		// Eases from the current position to 0 over 0.4 s. From 300, after 0.2 s `started / 0.4`
		// is 0.5 and the position is 150. Once the ratio reaches 1, `Lerp` gives 0 and the loop
		// ends. A start at or below 0 skips the loop.
		while(current > 0.0f)
		{
			started += Time.deltaTime;
			current = Mathf.Lerp(from, 0.0f, started / 0.4f);
			_rankingList.ScrollPosition = current;
			yield return null;
		}
	}

	public BonusCoupon _bonusCouponPopup
	{
		get
		{
			// The popup is loaded from Resources, instantiated and parented under `_popups` the
			// first time it is read. Later reads return the cached instance.
			if (_bonusCouponPopup_ == null)
			{
				UnityEngine.Object prefab = Resources.Load("Prefabs/Lobby/BonusCoupon");
				GameObject clone = Instantiate(prefab) as GameObject;
				clone.name = "BonusCoupon";
				_bonusCouponPopup_ = clone.GetComponent<BonusCoupon>();
				_bonusCouponPopup_.transform.parent = _popups;				
			}
			return _bonusCouponPopup_;
		}
	}

	public BonusCouponRewardPopup _bonusCouponRewardPopup
	{
		get
		{
			if (_bonusCouponRewardPopup_ == null)
			{
				UnityEngine.Object prefab = Resources.Load("Prefabs/Lobby/BonusCouponRewardPopup");
				GameObject clone = Instantiate(prefab) as GameObject;
				clone.name = "BonusCouponRewardPopup";
				_bonusCouponRewardPopup_ = clone.GetComponent<BonusCouponRewardPopup>();
				_bonusCouponRewardPopup_.transform.parent = _popups;				
			}
			return _bonusCouponRewardPopup_;
		}
	}
	
	public MinimonLeadOrHelpPopup _minimonLeadOrHelpPopup
	{
		get
		{
			if (_minimonLeadOrHelpPopup_ == null)
			{
				UnityEngine.Object prefab = Resources.Load("Prefabs/Minimon/MinimonLeadOrHelpPopup");
				GameObject clone = Instantiate(prefab) as GameObject;
				clone.name = "MinimonLeadOrHelpPopup";
				_minimonLeadOrHelpPopup_ = clone.GetComponent<MinimonLeadOrHelpPopup>();
				// Parents the popup under the static `instance`'s `_popups`, not `this`'s, unlike
				// the other lazy popups.
				_minimonLeadOrHelpPopup_.transform.parent = instance._popups;				
			}
			return _minimonLeadOrHelpPopup_;
		}
	}

	public ItemShop itemShop
	{
		get
		{
			// Unity's bool test also treats a destroyed shop as missing. The lookup finds
			// "ItemShop" only while it is a direct child of `_popups`.
			if (!_itemShop)
			{
				_itemShop = _popups.Find("ItemShop").GetComponent<ItemShop>();
			}
			return _itemShop;
		}
	}

	public List<IReaction> startupSequence { get { return _startupSequence; } }

	bool hasRareItem
	{ 
		get
		{
			// Tests the rare-item bit of the `itemSettings` flags. Any other bits set alongside it
			// do not matter.
			if((itemSettings & CalvirixItem.RareItem) != 0)
			{
				Logger.LogWarning("already has rare-item");
				return true;
			}
			return false;
		}
	}
	void OnMainPlayStart_V9(XXP_TELRERO_V30_2_MainPlayStartToC msg)
	{
		try
		{
			// On an empty sequence, indexing `[0]` throws. The catch block logs it and ignores the
			// message.
			if(startupSequence[0] is WaitForMainPlay)
			{
				// Only a waiting `WaitForMainPlay` step is replaced. A repeated start message
				// finds another step first and is ignored.
				startupSequence.Clear();	//clear WaitForMainPlay waiting
			}
			else
			{
				Logger.LogWarning("already step in 'mainplay'");
				return;
			}
		}
		catch (Exception e)
		{
			Logger.LogWarning(e.StackTrace);
			Logger.LogError(e.Message);
			return;
		}

		Logger.Log("XXP_TELRERO_V30_2_MainPlayStartToC");

		// The equipped pets are stored before the game starts, because `SwitchToGame` later reads
		// them. Only the first sub pet is used.
		LobbyControl.instance.lobbyEquipMinimon = (MinimonList)msg.equipPet;
		if(msg.equipSubPet.Count > 0)
		{
			this.lobbyEquipHelpMinimon = (MinimonList)msg.equipSubPet[0];
		}
		itemShop.SetMinimonOrEgg(msg.petEvtType, msg.spinEvtType);
		itemShop._startBonus.Text = msg.startBonusScore.ToString("N0");
		Scoreboard.instance.startBonusScore = (int)msg.startBonusScore;

		//item initialize
		if(msg.enableGameItem)
		{
			Logger.Log("item enabled");
			if(!gameObject.activeInHierarchy) SwitchToLobby();
			controller.itemEnabled = true;
			itemShop.SetInventory(msg.inventory, msg.isInventoryItemfreeEvent);
			startupSequence.Add(new NormalItemSelection());
		}
		else
		{
			Logger.LogWarning("item disabled");
		}
				
		startupSequence.Add(new StartupRequest());
		// Starts the new sequence by running its first step, which is either item selection or the
		// startup request.
		startupSequence[0].React(this);

		//package items
		 itemShop.InitPAckageItem(msg.enableItemPackage, msg.ItemPackageMaxCount,msg.ItemPackageCount,msg.ItemPackageRemainSec);
	}

	void OnRankingResult(XXP_LINEPANGPANG_SinglePlayRankingResultToC msg)
	{	
		Logger.LogWarning("XXP_LINEPANGPANG_SinglePlayRankingResultToC");
		_result.SetInfo(msg);
	}
	public void OnLeaguePlayButtonClicked()
	{
		// Seeding the league ranking step here leaves the sequence non-empty, so
		// `OnPlayButtonClicked` does not add the normal `InitialStatus`. A sequence already in
		// progress is resumed as is.
		if(startupSequence.Count == 0)
		{
			startupSequence.Add(new LeagueRanking.InitialStatus());
		}
		
		OnPlayButtonClicked();
	}
	// 'Play' button and 'Continue' button are shared with this fucntion.
	// ----------------------------------------- started from here...
	public void OnPlayButtonClicked()
	{
		Logger.Log("OnPlayButtonClicked");

		// Without a Line sign-in the click always returns. A sign-in prompt is shown only when no
		// social loading is in progress.
		if(CaramelBehaviour.caramel.SignedinAs(Caramel.SNS.Line))
		{
		}
		else //!signed
		{
			Flavor f = CaramelBehaviour.caramel.GetFlavor("Loading.Social");	// need to communication with line-server
			if(f == null)	// caramel doesn't work(ignored or pressed signin-button) or already checked
			{
				Logger.Log("LaunchSignin");
				CaramelBehaviour.ShowOkayDialog(StringValues.GameStartLineLogin,
					delegate { CaramelBehaviour.caramel.controller.LaunchSignin(Caramel.SNS.Line);});
			}
			else
				Logger.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			return;
		}
		// With no joined lobby and no pending request, the click reconnects instead of playing.
		// The user must press again after the connection is made.
		if (CaramelBehaviour.caramel.joinedLobby == null && !waiting)
		{	// cannot connect with xxp for some reason!
			RetryConnect();
			return;
		}
		
		Speaker.instance.Play(SoundTags.PlayButton);

		// An empty sequence means a fresh start. A non-empty one is resumed at its current first
		// step, which is how 'Continue' works.
		if (startupSequence.Count == 0)
		{
			startupSequence.Add(new InitialStatus());


		}

		IReaction r = startupSequence[0];
		r.React(this);

		Logger.Log(r.ToString());
	}
	
	/// <summary>
	/// `heart` defaults to -1. Only a value above 0 is written to `_hearts` inside
	/// `fallingCompleted`.
	/// </summary>
	public void StartGameImmediately(int heart = -1)
	{
		Logger.LogWarning("StartGameImmediately");
		Scoreboard.instance.pausedInGame = false;
		waiting = false; // to prevent server-request when come backs to mainstage when mini-game is ended...
		
		System.Action fallingCompleted = delegate
		{
			HideItemPannel();
			_rankingList.ClearList(true);
			SwitchToGame(itemShop.selected, lobbyEquipMinimon, lobbyEquipHelpMinimon, treasures, bingoTickets, leagueTickets, eventBlocks, lastWeekScore, insertTicketRatio);
			if(heart > 0)	//when rare item used
			{
				_hearts.SetCount(heart);
			}
		};

		// Picks the start animation by which panel is visible: falling hearts from item selection
		// or ranking, a heart radiating from the restart button on the result panel, or the stage
		// effect otherwise.
		if(itemShop.gameObject.activeSelf || _rankingList.gameObject.activeSelf)	//item-state
		{
			_hearts.Fall(fallingCompleted);
		}
		else if(_result.gameObject.activeSelf)	//replay button clicked
		{
			StartCoroutine(_RadiateHeart(_result._restartButton.transform, delegate
			{
				fallingCompleted();
				_result.OnRestartResponse(false);
			}));
		}
		else
		{
			StageControl.instance.RadiateHeart();
			// In this branch the game is not switched here, and the heart count is set even when
			// `heart` is -1.
			_hearts.SetCount(heart);
		}
	}
	
	public void StartLeagueGameImmediately()
	{
		Logger.LogWarning("StartLeagueGameImmediately");
		Scoreboard.instance.pausedInGame = false;
		waiting = false; // to prevent server-request when come backs to mainstage when mini-game is ended...
		// The shown ticket count is lowered before the ticket animation runs. The game switch
		// happens only when the coroutine calls back.
		RefreshLeagueTicketNum(leagueTicketCount - 1);
		StartCoroutine(_ReduceLeagueTicket(delegate
		{
			ReduceLeagueTicketCompleted();
			_result.OnRestartResponse(false);
		}));
	}
	
	void ReduceLeagueTicketCompleted()
	{
		// same code with start game immediately - plus reduce ticket
		HideItemPannel();
		_rankingList.ClearList(true);
		SwitchToGame(itemShop.selected, lobbyEquipMinimon, lobbyEquipHelpMinimon, treasures, bingoTickets, leagueTickets, eventBlocks, lastWeekScore, insertTicketRatio);
	}

	public Transform GetLeaguePlayButtonTransform()
	{
		return _leaguePlayButton.transform;
	}
	
	void ShowResultPannel()
	{
		// Returning the shop to `_popups` lets it be closed from there and found again by the
		// `itemShop` getter.
		itemShop.transform.parent = _popups;	// can close the ItemShop
		if(itemShop.gameObject.activeSelf)
		{
			itemShop.gameObject.SetActive(false);
		}
		
		_result.transform.parent = _mainBoard;
		// The result panel is placed at a fixed offset inside `_mainBoard`.
		_result.transform.localPosition = new Vector3(-11.0f, -51.0f, 0);
		_result.gameObject.SetActive(true);		// must be last step
	}
	
	void ShowItemPannel()
	{
		Logger.Log("ShowItemPannel()");
		Transform item = itemShop.transform;
		// The shop is moved onto the main board at a fixed offset while item selection is shown.
		item.parent = _mainBoard.transform;
		item.localPosition = new Vector3(-9.0f, 0.0f, -1.0f);	//itemselect prefab must has desined size that ItemSelectControl script indicate
		if(!item.gameObject.activeSelf)
		{		
			item.gameObject.SetActive(true);
		}
		itemShop.SetButtonLabel(previousState);
		
		// item refresh or not
		if (itemShop._packageItemEnable) 
		{
			//nothing
		}
		else if(itemShop.selected == CalvirixItem.None)
			itemShop.Initialize();
		else
		{
			itemShop.CheckSpinItem();
		}

		_result.OnRestartResponse(true);

		// The main tabs are hidden while the item panel covers the board.
		_mainTabManager.gameObject.SetActive(false);

		if(_freeRareItemShow){
			_freeRareItemPop.SetActive(true);
			_freeRareRound.SetActive(true);
			// The free-rare badge is attached to the start button so it moves with it.
			_freeRareItemPop.transform.parent = itemShop._startButton.transform;
			_freeRareItemPop.transform.localPosition = new Vector3(0, 8, -1f);
		}else{
			_freeRareItemPop.SetActive(false);
		}
	}
	
	void HideItemPannel()
	{
		itemShop.transform.parent = _popups;	// can close the ItemShop
		if(itemShop.gameObject.activeSelf)
		{
			itemShop.gameObject.SetActive(false);
		}
	}
	
	public void ShowHeartRefillPopup()
	{
		_heartRefill.gameObject.SetActive(true);
		// The refill popup is parented under the second lobby state object at a fixed position.
		_heartRefill.transform.parent = _states[1].transform;
		_heartRefill.transform.localPosition = new Vector3(320.0f, -480.0f, -20.0f);
		
	}
	
	void OnCloseMessageButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		_messages._messageList.ClearList(true);
		_messages._giftList.ClearList(true);
		_messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
		// Closing the mailbox after evolution or hatching goes straight to Item or Main, chosen by
		// `_toForceReturnLobbyState`, instead of restoring the previous state.
		if(previousState == LobbyState.MiniMonEvolution || previousState == LobbyState.MinimonHatch)
		{
			if(_messages._toForceReturnLobbyState == LobbyState.Item){
				SetState(LobbyState.Item);
			}else{
				SetState(LobbyState.Main);
			}
		}
		else
		{
			RestoreState();
		}
		// Runs after the message and gift lists are cleared, so their freed assets can be
		// unloaded.
		Resources.UnloadUnusedAssets();
	}
	
	public void OnCloseFriendsButtonClicked()
	{
		// Stops every coroutine on this behaviour, including a running `_ScrollToFirst`, before
		// the friend list is cleared.
		StopAllCoroutines();
		Speaker.instance.Play(SoundTags.Close);

		_friendList.ClearList(true);
		LobbyState preState = state;
		RestoreState();
		Resources.UnloadUnusedAssets();
	}
	
	void OnCloseInvitationGuideButtonClicked()
	{
		
	}
	public void OnCloseCommonLobbyState()
	{
		Speaker.instance.Play(SoundTags.Close);
		RestoreState();
	}
	
	// user frame
	public void SetLobbyStateUserFrame(List<sbyte> frameInventory, int indexMyFrame, bool myFrame, string nickname, string photoUrl, long userNo)
	{
		Speaker.instance.Play(SoundTags.Button);
		// The photo is set before the state switch and the frames after it.
		_userFrame.SetPhotoInfo(photoUrl, userNo);
		SetState(LobbyState.UserFrame);
		_userFrame.InitFrames(frameInventory, indexMyFrame, myFrame, nickname);
		
	}
	
	// treasure chest
	public void OnTreasureInfo(XXP_TELRERO_V7_TreasureInfoToC msg)
	{
		// Both treasure messages store the chest and key counts before switching state, so the
		// chest screen opens with current values.
		treasureChest = msg.chestCount;
		treasureKey = msg.keyCount;
		SetState(LobbyState.TreasureChest);
	}
	
	public void OnTreasureInfoLoginToC(XXP_LINEPANGPANG_V8_2_TreasureInfoLoginToC msg)
	{
		treasureChest = msg.chestCount;
		treasureKey = msg.keyCount;
		SetState(LobbyState.TreasureChest);
	}
	
	void OnCloseDailyQuestButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		RestoreState();
	}
	
	public void OnDailyQuestButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);

		// Uses the same sign-in guard as the play button. A guest is shown a login prompt only
		// when social loading is not already in progress.
		if(!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			Logger.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			Flavor f = Caramel.instance.GetFlavor("Loading.Social");	// need to communication with line-server
			if(f == null)
			{
                ShowOkayDialog(StringValues.DailyMissionGuestLogin, delegate { Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line); });
			}
			else
				Logger.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			return;
		}

		SetState(LobbyState.DailyMission);
	}
	
	void OnHatchPetSilverCoin(XXP_TELRERO_V31_1_HatchPetSilverCoinToC msg)
	{
		Logger.Log("OnHatchPetSilverCoin");

		// On any error the hatch open button is unlocked again so the user can retry. No balances
		// change.
		if (msg.errCode != 0)
		{
			switch((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_COIN:
				ShowOkayDialog(string.Format(StringValues.HatchNotEnoughPopCoin, _minimonHatch.GetHatchSilverPopCoinPrice()));
				ShowOkayDialog("NOT_ENOUGH_COIN");	// for word check
				break;
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			_minimonHatch.UnlockOpenButton();
			return;
		}
		// The new coin total comes first, then the pet event, then the coin and cash display
		// refresh. The message is passed to the hatch screen last.
		popcoins = (int)msg.coin;
		itemShop.SetPetEvent(msg.petEvtType);
		_minimonMain.InitCashNCoin();
		_minimonHatch.OnHatchPetSilverCoin(msg);
	}
	
	void OnHatchPetSilverCash(XXP_TELRERO_V31_1_HatchPetSilverCashToC msg)
	{
		Logger.Log("OnHatchPetSilverCash");
		
		if (msg.errCode != 0)
		{
			switch((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
				ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked);
				break;
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			_minimonHatch.UnlockOpenButton();
			return;
		}
		// Ruby-paid hatches update `rubies` from `msg.cash`. Coin-paid hatches update `popcoins`
		// instead.
		rubies = (int)msg.cash;
		itemShop.SetPetEvent(msg.petEvtType);
		_minimonMain.InitCashNCoin();
		_minimonHatch.OnHatchPetSilverCash(msg);
	}
	
	void OnHatchPetGoldCoin(XXP_TELRERO_V31_1_HatchPetGoldCoinToC msg)
	{
		Logger.Log("OnHatchPetGoldCash");

		if (msg.errCode != 0)
		{
			switch((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_COIN:
				// The shortage dialog shows the price from `GetHatchSilverPopCoinPrice`.
				ShowOkayDialog(string.Format(StringValues.HatchNotEnoughPopCoin, _minimonHatch.GetHatchSilverPopCoinPrice()));
				ShowOkayDialog("NOT_ENOUGH_COIN");	// for word check
				break;
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			_minimonHatch.UnlockOpenButton();
			return;
		}
		popcoins = (int)msg.coin;
		itemShop.SetPetEvent(msg.petEvtType);
		_minimonMain.InitCashNCoin();
		_minimonHatch.OnHatchPetGoldCoin(msg);
	}
	
	void OnHatchPetGoldCash(XXP_TELRERO_V31_1_HatchPetGoldCashToC msg)
	{
		Logger.Log("OnHatchPetGoldCash");

		if (msg.errCode != 0)
		{
			switch((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
				ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked);
				break;
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			_minimonHatch.UnlockOpenButton();
			return;
		}
		rubies = (int)msg.cash;
		itemShop.SetPetEvent(msg.petEvtType);
		_minimonMain.InitCashNCoin();
		_minimonHatch.OnHatchPetGoldCash(msg);
	}
	
	void OnHatchPetPlatinumCash(XXP_LINEPANGPANG_V31_1_HatchPetPlatinumCashToC msg)
	{
		Logger.Log("OnHatchPetPlatinumCash");

		if (msg.errCode != 0)
		{
			switch((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
				ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked);
				break;
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			_minimonHatch.UnlockOpenButton();
			return;
		}
		rubies = (int)msg.cash;
		
		itemShop.SetPetEvent(msg.petEvtType);
		_minimonMain.InitCashNCoin();
		_minimonHatch.OnHatchPetPlatinumCash(msg);
	}
	
	void OnAcceptGiftPetGotchaInMailBox(XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToC msg)
	{
		if (msg.errCode != 0)
		{
			switch((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			// For an invalid mail id, the tab state is cleared to `MT_NONE` and then the gift tab
			// is opened again.
			case LINEPANGPANG_ERROR_CODE.ERR_INVALID_MAIL_ID:
				ShowOkayDialog(StringValues.RequestFail);
				_messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
				_messages.OnGiftTabClicked();
				break;
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			return;
		}

		_minimonHatch.OnAcceptGiftPetGotchaInMailBox(msg);
	}
	
	void OnAcceptGiftPetStarInMailBox(XXP_TELRERO_V31_1_AcceptGiftPetStarInMailBoxToC msg)
	{
		if (msg.errCode != 0)
		{
			switch((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_INVALID_MAIL_ID:
				ShowOkayDialog(StringValues.RequestFail);
				_messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
				_messages.OnGiftTabClicked();
				break;
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			return;
		}

		_minimonHatch.OnAcceptGiftPetStarInMailBox(msg);
	}
	
	void OnFusionMinimonRateList(XXP_TELRERO_V31_7_MinimonFusionResultInfoToC msg)
	{
		Logger.Log("OnMinimonFusionResultList");
		// A null message is ignored. Otherwise the state switches first, and then the rate list is
		// filled.
		if (msg != null)
		{
			SetState(LobbyState.HatchMinimonInfo);
			_hatchMinimonInfo.InitMinimonRateList(msg);
		}
	}
	
	void OnHatchMinimonRateListSilver(XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToC msg)
	{
		Logger.Log("OnHatchPetRateListSilver");
		if (msg != null)
		{
			SetState(LobbyState.HatchMinimonInfo);
			_hatchMinimonInfo.InitMinimonRateList(msg);
		}
	}
	
	void OnHatchMinimonRateListGold(XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToC msg)
	{
		Logger.Log("OnHatchPetRateListGold");
		if (msg != null)
		{
			SetState(LobbyState.HatchMinimonInfo);
			_hatchMinimonInfo.InitMinimonRateList(msg);
		}
	}
	
	void OnHatchMinimonRateListPlatinum(XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToC msg)
	{
		Logger.Log("XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToC");
		if (msg != null)
		{
			SetState(LobbyState.HatchMinimonInfo);
			_hatchMinimonInfo.InitMinimonRateList(msg);
		}
	}
	
	public void OnHatchWhiteDay(bool whiteDay)
	{
		_minimonHatch._whiteDayEvent = whiteDay;	
	}
	
	void OnHatchInfo(XXP_TELRERO_V30_8_HatcheryInfoToC msg)
	{
		Logger.Log("OnHatchInfo");

		if (msg.errCode != 0)
		{
			// Every error code goes to the generic error dialog.
			switch((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			return;
		}
		// Both balances are taken from the reply before the hatch screen is opened and filled.
		popcoins = (int)msg.coin;
		rubies = (int)msg.cash;
		SetState(LobbyState.MinimonHatch);
		_minimonHatch.InitMinimonHatch(msg);
	}
	
	void OnSetSubPetSlot(XXP_LINEPANGPANG_V29_6_SubPetSlotInfoToC msg)
	{
		Logger.Log("OnSetSubPetSlot");
		if (msg.errCode != 0)
		{
			switch((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			return;
		}
		// The slot info is applied only if the Minimon main screen exists. Unity's bool test also
		// treats a destroyed one as missing.
		if(_minimonMain)
		{
	 		_minimonMain.SettingSubPetSlot(msg);
		}
	}
	
	void OnUnequipSubPet(XXP_TELRERO_V29_6_UnequipSubPetToC msg)
	{
		Logger.Log("OnUnequipSubPet");
		if (msg.errCode != 0)
		{
			switch((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			return;
		}
		
		_minimonMain.UnEquipSubPet();
	}
	
	void OnUnequipPet(XXP_LINEPANGPANG_V9_UnequipPetToC msg)
	{
		Logger.Log("OnUnequipPet");
		if (msg.errCode != 0)
		{
			switch((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			return;
		}
		
		// Passing 0 clears the shown Minimon in both the normal and league rankings.
		_rankingList.SetMyMinimon(0);
		_leagueRanking.SetMyMinimon(0);
		_minimonMain.UnEquipPet();
	}
	
	void OnEquipSubPet(XXP_LINEPANGPANG_V29_6_EquipSubPetToC msg)
	{
		Logger.Log("OnEquipSubPet");

		// Reading the property loads the popup if needed. The select button is unlocked before the
		// error check, so it is re-enabled on both success and failure.
		if(_minimonLeadOrHelpPopup)
		{
			_minimonLeadOrHelpPopup.UnlockSelectButton();
		}
		
		if (msg.errCode != 0)
		{
			switch((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_DONT_OWN_PET:
				ShowOkayDialog("not my minimon");
				break;
			case LINEPANGPANG_ERROR_CODE.ERR_NOT_OPEN:
				ShowOkayDialog("ERR_NOT_OPEN");
				break;
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			return;
		}
		
		// The popup is closed only on success, so after an error it stays open for another try.
		if(_minimonLeadOrHelpPopup)
		{
			_minimonLeadOrHelpPopup.ClosePopup();
		}
		
		_minimonMain.EquipSubPet(msg.equipSubPetSlot);
	}
	
	void OnEquipPet(XXP_LINEPANGPANG_V29_6_EquipPetToC msg)
	{
		Logger.Log("OnEquipPet");

		if (msg.errCode != 0)
		{
			switch((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_DONT_OWN_PET:
				ShowOkayDialog("not my minimon");
				break;
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			return;
		}

		if(_minimonLeadOrHelpPopup)
		{
			_minimonLeadOrHelpPopup.ClosePopup();
		}
		
		// The new lead pet id goes to both rankings before the Minimon main screen is updated.
		_rankingList.SetMyMinimon(msg.equipPetSlot.petId);
		_leagueRanking.SetMyMinimon(msg.equipPetSlot.petId);
		_minimonMain.EquipPet(msg.equipPetSlot);
	}
}
