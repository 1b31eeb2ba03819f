/*
 * Lobby button handlers and server-reply handlers for the partial LobbyControl class. Most request
 * methods first check the connection, calling RetryConnect when the "Disconnected.Lobby" flavor is
 * set or joinedLobby is null. Otherwise they send a message through LobbyRelay(MakeMessage(type,
 * ...)), where the arguments after the type alternate between a field name and its value. The
 * matching ToC handlers copy server totals into shared fields such as rubies, popcoins and
 * treasureKey, switch the screen with SetState, and pass the reply to a sub-controller such as
 * _minimonMain. Shop entry points call SetState(LobbyState.Shop) before reaching the ShopControl
 * on _states[3]. Event buttons require a Line sign-in before any request is sent.
 */
using System;
using Doozy.Engine.UI;
using PathologicalGames;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Logging;
using Sfs2X.Util;
using UnityEngine;
using XDR;
using XXP_LINEPANGPANG_V23;
using XXP_LINEPANGPANG_V28;
using XXP_LINEPANGPANG_V29;
using XXP_LINEPANGPANG_V29_4;
using XXP_LINEPANGPANG_V29_6;
using XXP_LINEPANGPANG_V29_7;
using XXP_LINEPANGPANG_V29_8;
using XXP_LINEPANGPANG_V29_9;
using XXP_LINEPANGPANG_V29_9_2;
using XXP_LINEPANGPANG_V30;
using XXP_LINEPANGPANG_V30_1;
using XXP_LINEPANGPANG_V30_2;
using XXP_LINEPANGPANG_V30_5;
using XXP_LINEPANGPANG_V30_7;
using XXP_LINEPANGPANG_V30_9;
using XXP_LINEPANGPANG_V31_7;
using XXP_LINEPANGPANG_V31_9;
using XXP_LINEPANGPANG_V31_9_1;
using XXP_LINEPANGPANG_V6;
using XXP_LINEPANGPANG_V8;
using XXP_LINEPANGPANG_V9;
using XDebug = System.Diagnostics.Debug;

public partial class LobbyControl : CaramelBehaviour, Scene
{
	/// <summary>
	/// A null message only logs. Otherwise the reward popup prefab is loaded from Resources and
	/// instantiated without a parent, so it goes to the scene root, and is given the reply to
	/// display. The cash and coin totals then replace the local counters, and InitCashNCoin
	/// refreshes the minimon screen's display of them.
	/// </summary>
	private void OnExchangeStarPoint(XXP_LINEPANGPANG_V23_ExchangeStarPointToC msg)
	{
		Log("XXP_LINEPANGPANG_V23_ExchangeStarPointToC");
        if (msg != null) {
            var prefabLoad = Resources.Load("Prefabs/StarPointRewardPopup");
            var starpointpopup = Instantiate(prefabLoad) as GameObject;
            starpointpopup.name = "StarPointRewardPopup";
            var popup = starpointpopup.GetComponent<StarPointRewardPopup>();
            popup.SetStarPointReward(msg);
            // These are absolute server totals, not deltas, and casting to int drops any bits that
            // don't fit in an int.
            rubies = (int)msg.cash;
            popcoins = (int)msg.coin;
            _minimonMain.InitCashNCoin();
        }
    }

	/// <summary>
	/// Reply to opening a helper-pet slot.
	/// </summary>
	private void OnOpenSubPetSlot(XXP_LINEPANGPANG_V29_6_OpenSubPetSlotToC msg)
	{
		Log("XXP_LINEPANGPANG_V29_6_OpenSubPetSlotToC");
		// The slot button is unlocked before errCode is checked, so this runs on the success path
		// and every error path. Unity's bool conversion is false for a null or destroyed object,
		// so each link in the chain is tested before use.
		if ((bool)_minimonMain && (bool)_minimonMain._minimonEquip && (bool)_minimonMain._minimonEquip._helpMinimon)
		{
			_minimonMain._minimonEquip._helpMinimon.UnlockSlotButton();
		}
		if (msg.errCode != 0)
		{
			LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
			switch (errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_NOT_COMPLEATED_MISSION:
				// Reads equipSubPetSlot[0], so this error reply must carry at least one sub-slot
				// entry. Pressing OK runs RequestPopQuest.
				ShowOkayDialog(string.Format(StringValues.QuestSlotNeedClear40, msg.equipSubPetSlot[0].openPrice), instance.RequestPopQuest);
				break;
			case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_TREASURE_KEYCOUNT:
				// Pressing OK opens the shop on the treasure-key tab through OpenShopBuyKey.
				ShowOkayDialog(StringValues.GemBoxNoKey, instance.OpenShopBuyKey);
				break;
			case LINEPANGPANG_ERROR_CODE.ERR_AREADY_OWNED:
				ShowOkayDialog("ERR_AREADY_OWNED");
				break;
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
		}
		else
		{
			// On success the server's key count replaces the local one, and _minimonMain is given
			// the reply to open the slot.
			ShowOkayDialog(StringValues.SubSlotwasOpend);
			treasureKey = msg.treasureKeyCount;
			_minimonMain.OpenSubPetSlot(msg);
		}
	}

	/// <summary>
	/// Reply to RequestPetMain. A null message or a non-zero errCode is dropped silently, with no
	/// dialog and no state change.
	/// </summary>
	private void OnPetMain(XXP_TELRERO_V31_7_PetMainToC msg)
	{
		Log("XXP_TELRERO_V31_7_PetMainToC");
		if (msg != null && msg.errCode == 0)
		{
			rubies = (int)msg.cash;
			popcoins = (int)msg.coin;
			// The numeric petId is cast straight to the MinimonList enum, so the server's ids must
			// match that enum's values.
			lobbyEquipMinimon = (MinimonList)msg.equipPetSlot.petId;
			lobbyEquipMinimonGrade = msg.equipPetSlot.petGrade;
			// With an empty sub-slot list the previous helper pet and grade are kept, not cleared.
			if (msg.equipSubPetSlot.Count != 0)
			{
				lobbyEquipHelpMinimon = (MinimonList)msg.equipSubPetSlot[0].petId;
				lobbyEquipHelpMinimonGrade = msg.equipSubPetSlot[0].petGrade;
			}
			// The hatch screen is closed first, then the state becomes MinimonMain.
			// InitMinimonMain runs only after SetState.
			if (state == LobbyState.MinimonHatch) {
                OnCloseCommonLobbyState();
            }
			SetState(LobbyState.MinimonMain);
			_minimonMain.InitMinimonMain(msg);
		}
	}

	/// <summary>
	/// Both switch branches show the same error dialog and return with no state change. On success
	/// the minimon screen is entered in its friend view.
	/// </summary>
	private void OnFriendPetMain(XXP_TELRERO_V30_5_FriendPetInfoToC msg)
	{
		if (msg.errCode != 0)
		{
			LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
			switch (errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_LOAD_USERDATA_FAILED:
				ShowErrorDialog(msg.errCode);
				break;
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			return;
		}
		SetState(LobbyState.MinimonMain);
		_minimonMain.InitFriendMinimonMain(msg);
	}

	/// <summary>
	/// Same flow as OnFriendPetMain, but for a league member's pet reply, which is passed to
	/// InitFriendMinimonMain.
	/// </summary>
	private void OnLeagueFriendPetMain(XXP_TELRERO_V30_5_LeagueUserPetInfoToC msg)
	{
		if (msg.errCode != 0)
		{
			LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
			switch (errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_LOAD_USERDATA_FAILED:
				ShowErrorDialog(msg.errCode);
				break;
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			return;
		}
		SetState(LobbyState.MinimonMain);
		_minimonMain.InitFriendMinimonMain(msg);
	}

	/// <summary>
	/// When the lobby is flagged disconnected, a reconnect is attempted and no request is sent.
	/// Otherwise the reply arrives at OnPetMain.
	/// </summary>
	public void RequestPetMain()
	{
		LogWarning("RequestPetMain");
		if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
		{
			RetryConnect();
			return;
		}
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V31_7_PetMainToS), "userNo", CaramelBehaviour.caramel.user._number));
	}

	public void OnMinimonButtonClicked()
	{
		Log("OnMinimonButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		RequestPetMain();
	}

	/// <summary>
	/// friendSno is sent in the "friendUserNo" field. The reply is handled by OnFriendPetMain.
	/// </summary>
	public void OnRequestFriendMinimon(long friendSno)
	{
		LogWarning("OnRequestFriendMinimon");
		if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
		{
			RetryConnect();
			return;
		}
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V30_5_FriendPetInfoToS), "userNo", CaramelBehaviour.caramel.user._number, "friendUserNo", friendSno));
	}

	/// <summary>
	/// friendSno is sent in the "leagueUserNo" field. The reply is handled by
	/// OnLeagueFriendPetMain.
	/// </summary>
	public void OnRequestLeagueFriendMinimon(long friendSno)
	{
		LogWarning("OnRequestLeagueFriendMinimon");
		if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
		{
			RetryConnect();
			return;
		}
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V30_5_LeagueUserPetInfoToS), "userNo", CaramelBehaviour.caramel.user._number, "leagueUserNo", friendSno));
	}

	public void OnPopCoinButtonClicked()
	{
		LogWarning("OnPopCoinButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		OnPopCoinInfoWeb();
	}

	/// <summary>
	/// Opens the coin info page through controller.LaunchWeb, passing a single-space message and
	/// the URL from StringValues.PopCoinUrl_aos.
	/// </summary>
	public void OnPopCoinInfoWeb()
	{
		string message = " ";
		
		string hyperLink = StringValues.PopCoinUrl_aos;
		
		controller.LaunchWeb(message, hyperLink);
	}

	public void OnHeartPlusButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		// This entry point tests joinedLobby for null rather than the "Disconnected.Lobby" flavor.
		if (CaramelBehaviour.caramel.joinedLobby == null)
		{
			RetryConnect();
			return;
		}
		SetState(LobbyState.Shop);
		// Index 3 of _states must hold the shop's object. The same index is used by the other shop
		// entry points here.
		ShopControl component = _states[3].GetComponent<ShopControl>();
		component.OnHeartTabClicked();
	}

	/// <summary>
	/// No connection check here. The shop state is set first, then both cash-back info requests are
	/// sent, and the ruby tab is selected last.
	/// </summary>
	public void OnRubyPlusButtonClicked()
	{
		LogWarning("on ruby plus button clicked");
		SetState(LobbyState.Shop);
		Speaker.instance.Play(SoundTags.Button);
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V6_GotchaCashBackSimpleInfoToS), "userNo", CaramelBehaviour.caramel.user._number));
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V30_5_OpenCashBackEventToS), "userNo", CaramelBehaviour.caramel.user._number));
		ShopControl component = _states[3].GetComponent<ShopControl>();
		component.OnRubyTabClicked();
	}

	/// <summary>
	/// In-game variant that leaves the lobby state alone. It moves _shop under the stage object at
	/// a fixed local offset and activates it. OnRubyPurchasingNoticeOK hides it again when the game
	/// root is active.
	/// </summary>
	public void OnRubyPlusInGame()
	{
		LogWarning("OnRubyPlusInGame");
		Speaker.instance.Play(SoundTags.Button);
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V6_GotchaCashBackSimpleInfoToS), "userNo", CaramelBehaviour.caramel.user._number));
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V30_5_OpenCashBackEventToS), "userNo", CaramelBehaviour.caramel.user._number));
		_shop.OnRubyTabClicked();
		_shop.transform.parent = StageControl.instance.transform;
		_shop.transform.localPosition = new Vector3(-5f, -100f, -350f);
		_shop.gameObject.SetActive(true);
	}

	/// <summary>
	/// Same steps as OnRubyPlusButtonClicked. The treasure-key tab is selected after the ruby tab,
	/// so it is the tab left showing.
	/// </summary>
	public void OpenShopBuyKey()
	{
		LogWarning("OpenShopBuyKey");
		SetState(LobbyState.Shop);
		Speaker.instance.Play(SoundTags.Button);
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V6_GotchaCashBackSimpleInfoToS), "userNo", CaramelBehaviour.caramel.user._number));
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V30_5_OpenCashBackEventToS), "userNo", CaramelBehaviour.caramel.user._number));
		ShopControl component = _states[3].GetComponent<ShopControl>();
		component.OnRubyTabClicked();
		component.OnTreasureKeyTabClicked();
	}

	/// <summary>
	/// Opens the shop in gift mode for userNo, with no connection check.
	/// </summary>
	public void OnGiftButtonClicked(long userNo)
	{
		SetState(LobbyState.Shop);
		ShopControl component = _states[3].GetComponent<ShopControl>();
		component.OnGiftButtonClicked(userNo);
	}

	/// <summary>
	/// Execution continues after RetryConnect here, so the Messages state is entered even while
	/// disconnected. The tab state is reset to MT_NONE and the pending-gift flag is cleared before
	/// the gift tab opens.
	/// </summary>
	public void OnMessageGiftBox()
	{
		if (CaramelBehaviour.caramel.joinedLobby == null)
		{
			RetryConnect();
		}
		SetState(LobbyState.Messages);
		_messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
		_doHaveGiftMail = false;
		_messages.OnGiftTabClicked();
	}

	public void OnMessageButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		// The current state is recorded before the switch, so the message box knows which state to
		// return to.
		_messages.SetToForceReturnLobbyState(state);
		OpenMessageBox();
	}

	public void OpenMessageBox()
	{
		if (CaramelBehaviour.caramel.joinedLobby == null)
		{
			RetryConnect();
		}
		SetState(LobbyState.Messages);
		_messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
		// The gift tab is chosen when a gift is flagged, the box holds gifts, or the box is empty.
		// For example, with count 5, GiftCountInBox 0 and the flag false, the mail tab opens.
		if (_doHaveGiftMail || _messages.GiftCountInBox > 0 || _messages.count == 0)
		{
			_doHaveGiftMail = false;
			_messages.OnGiftTabClicked();
		}
		else
		{
			_messages.OnMailTabClicked();
		}
	}

	private void OnSettingButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		SetState(LobbyState.Settings);
	}

	/// <summary>
	/// Enters the RubyGift state and passes the item code and count strings, unparsed, to the
	/// friend list.
	/// </summary>
	public void RubyGiftSelect(string itemCode, string itemCount)
	{
		LogWarning("RubyGiftSelect itemcode = " + itemCode + ", itemCount = " + itemCount);
		SetState(LobbyState.RubyGift);
		_friendList.SetGiftItemCode(itemCode, itemCount);
	}

	private void OnBackButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		// The item shop total is reset to 0 before the connection check, so it is cleared even
		// when the method returns early.
		itemShop.SetTotalPrice(0);
		if (CaramelBehaviour.caramel.joinedLobby == null)
		{
			RetryConnect();
			return;
		}
		// When coming back from league ranking with an empty list, the ranking is requested again.
		if (previousState == LobbyState.LeagueRanking && leagueRanking._list.Count == 0)
		{
			leagueRanking.Request();
		}
		// The startup sequence is cleared and the item panel hidden before returning to the Main
		// state.
		startupSequence.Clear();
		HideItemPannel();
		SetState(LobbyState.Main);
	}

	/// <summary>
	/// The popup is parented to this object at its local origin. Its confirm callback continues
	/// into OpenDailyLeagueTabProcess.
	/// </summary>
	private void LoadEnterDailyLeaguePopup()
	{
		var prefabLoad = Resources.Load("Prefabs/EnterLeagueChannelPopup");
		var enterLeagueChannel = Instantiate(prefabLoad) as GameObject;
		enterLeagueChannel.name = "EnterLeagueChannelPopup";
		enterLeagueChannel.transform.parent = gameObject.transform;
		enterLeagueChannel.transform.localPosition = Vector3.zero;
		var popup = enterLeagueChannel.GetComponent<EnterLeagueChannelPopup>();
		popup.ShowPopup(delegate
		{
			OpenDailyLeagueTabProcess();
		});
	}

	public void OnTabDailyLeagueButtonClicked()
	{
		// A missing "EnterNewDailyLeague" key marks a first visit. The intro dialog's OK loads the
		// league popup; otherwise the tab process runs directly.
		if (!PlayerPrefs.HasKey("EnterNewDailyLeague"))
		{
			ShowOkayDialog(StringValues.FirstEnterToDailyLeague, LoadEnterDailyLeaguePopup);
		}
		else
		{
			OpenDailyLeagueTabProcess();
		}
	}

	/// <summary>
	/// Sends the league info request unless the lobby is flagged disconnected, in which case it
	/// reconnects instead.
	/// </summary>
	public void RequestLeagueInfo()
	{
		if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
		{
			RetryConnect();
			return;
		}
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V30_9_LeagueInfoToS), "userNo", CaramelBehaviour.caramel.user._number));
	}

	private void OpenDailyLeagueTabProcess()
	{
		// The league info request goes out before the sign-in check, so it is sent even for
		// guests.
		RequestLeagueInfo();
		// A guest gets a dialog offering Line sign-in, unless a social load ("Loading.Social") is
		// in progress, in which case it only logs. Only a signed-in user gets the daily league tab
		// enabled.
		if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if (Caramel.instance.GetFlavor("Loading.Social") == null)
			{
				ShowOkayDialog(StringValues.GameStartLineLogin, delegate
				{
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			}
			else
			{
				LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
		}
		else
		{
			_mainTabManager.EnableDailyLeagueTab();
		}
	}

	/// <summary>
	/// Requests the ranking with -1, and does nothing when leagueRanking is null.
	/// </summary>
	public void RequestLeagueRanking()
	{
		Log("RequestLeagueRanking");
		if (leagueRanking != null)
		{
			leagueRanking.Request(-1);
		}
	}

	public void ClearLeagueRanking()
	{
		Log("ClearLeagueRanking");
		if (leagueRanking != null)
		{
			leagueRanking.ClearLeagueRanking();
		}
	}

	public void OnCloseLeagueButtonClicked()
	{
		OnCloseCommonLobbyState();
	}

	public void OnLeagueInfoButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		string message = " ";
		
		string hyperLink = StringValues.InfoLeagueUrl_aos;
		
		controller.LaunchWeb(message, hyperLink);
	}

	public void OnDailyLeagueRewardButtonClicked()
	{
		SetState(LobbyState.LeagueReward);
	}

	/// <summary>
	/// Asks for the previous league ranking with rankingOffset -1, or reconnects when disconnected.
	/// </summary>
	public void OnDailyLeagueLastLeagueRankingButtonClicked()
	{
		if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
		{
			RetryConnect();
		}
		else
		{
			LobbyRelay(MakeMessage(typeof(CYLERIX_TELRERO_V30_9_LastLeagueRankingToS), "userNo", Caramel.instance.user._number, "rankingOffset", -1));
		}
	}

	/// <summary>
	/// Reply to the sally-block exchange. On any error a mapped dialog is shown and the event item
	/// type reset, and the method returns before any counter changes.
	/// </summary>
	private void OnExchangeSally(XXP_TELRERO_V30_7_ExchangeSallyBlockToC msg)
	{
		Log("XXP_TELRERO_V30_7_ExchangeSallyBlockToC ");
		if (msg.errCode != 0)
		{
			LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
			switch (errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_EVENT_ITEM:
				ShowOkayDialog(StringValues.GoldenBallNotEnough);
				break;
			case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:
				ShowOkayDialog(StringValues.ExceedTreasureKey);
				break;
			case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_REWARD_ITEM:
				ShowOkayDialog(StringValues.ExceedRewardItem);
				break;
			default:
				ShowErrorDialog(msg.errCode);
				break;
			}
			_sallyEventMain.ResetItemEventType();
			return;
		}
		// Everything below runs only on success.
		string message = string.Empty;
		Log("msg.rewardType = " + msg.rewardType);
		Action action = null;
		// Reward type 1000 gets the frame message. Its OK action re-requests the frame inventory,
		// but only if still in a lobby when pressed. Other types get text from GiftListItem built
		// from rewardType and rewardParam.
		if (msg.rewardType == 1000)
		{
			message = StringValues.GetFrame;
			action = delegate
			{
				if (Caramel.instance.joinedLobby != null)
				{
					LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V9_5_FrameInventoryToS), "userNo", (long)Caramel.instance.user._number));
				}
			};
		}
		else
		{
			message = GiftListItem.GetGiftRewardString(msg.rewardType, (int)msg.rewardParam);
		}
		// Rubies, the current index and the bell count come from the reply, and the dialog is
		// shown last.
		rubies = (int)msg.cash;
		_sallyEventMain.SetCurIndex(msg.curSeq);
		_sallyEventMain.ResetItemEventType();
		_sallyEventMain.BellCount = (int)msg.sallyBlockCount;
		ShowOkayDialog(message, action);
	}

	/// <summary>
	/// With the lobby root active, this may request cash-back info. Otherwise, with the game root
	/// active, it hides the in-game shop. If neither is active, nothing happens.
	/// </summary>
	private void OnRubyPurchasingNoticeOK()
	{
		if ((bool)lobbyRoot && lobbyRoot.activeSelf)
		{
			OnRubyBonusButtonClicked();
		}
		else if ((bool)gameRoot && gameRoot.activeSelf)
		{
			_shop.gameObject.SetActive(false);
		}
	}

	private void OnRubyBonusButtonClicked()
	{
		// The detailed cash-back info is requested only when the shop has cash-back enabled.
		if (_shop.cashBackEnabled)
		{
			LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V6_GotchaCashBackInfoToS), "userNo", CaramelBehaviour.caramel.user._number));
		}
	}

	public void OnReviewEvent(XXP_TELRERO_V6_ReviewEventToC msg)
	{
		Log("XXP_TELRERO_V6_ReviewEventToC  reward =  " + msg.rewardCash);
		int num = 0;
		// Counts every descendant of _mainBoard named "EventPopup", including inactive ones
		// because the argument is true. The count is passed to the review popup.
		Transform[] componentsInChildren = _mainBoard.GetComponentsInChildren<Transform>(true);
		foreach (Transform transform in componentsInChildren)
		{
			if (transform.name == "EventPopup")
			{
				num++;
			}
		}
		var prefabLoad = Resources.Load("Prefabs/ReviewEventPopup");
		var eventpopup = Instantiate(prefabLoad) as GameObject;
		eventpopup.name = "ReviewEventPopup";
		var component = eventpopup.GetComponent<ReviewEventPopup>();
		// While the result screen is active, bShowResult is true, so the popup is set up but left
		// inactive.
		component.bShowResult = _result.gameObject.activeSelf;
		component.ShowReviewPopup(num, (int)msg.rewardCash);
		component.gameObject.SetActive(!component.bShowResult);
	}

	/// <summary>
	/// An error shows a dialog and stops. Success updates rubies and then opens the store URL.
	/// </summary>
	public void OnWriteReview(XXP_TELRERO_V6_WriteReviewToC msg)
	{
		if (msg.errCode != 0)
		{
			ShowErrorDialog(msg.errCode);
			return;
		}
		Log("XXP_TELRERO_V6_WriteReviewToC reward - " + msg.cash);
		rubies = (int)msg.cash;
		Application.OpenURL(StringValues.AndroidMarket);
	}

	private void ClearSingleMode()
	{
		// The key is deleted and saved before Settings.singleMode is read into the cache. The
		// ranking list is then cleared and requested again.
		PlayerPrefs.DeleteKey("SingleMode");
		PlayerPrefs.Save();
		_settings._cachedSingleMode = Settings.singleMode;
		_rankingList.ClearList();
		RequestRanking();
	}

	/// <summary>
	/// Every event button below follows the same pattern. A click sound plays first. A guest gets a
	/// Line sign-in prompt, or only a log line while "Loading.Social" is set. A signed-in user is
	/// reconnected if disconnected, or otherwise sends that event's main-info request.
	/// </summary>
	public void PopMainEventButtonClicked()
	{
		Log("PopMainEventButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if (Caramel.instance.GetFlavor("Loading.Social") == null)
			{
				ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate
				{
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			}
			else
			{
				LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
		}
		else
		{
			if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
			{
				RetryConnect();
				return;
			}
			// Requests the sally-block collection event's main info.
			LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V30_7_CollectSallyBlockEventMainToS), "userNo", CaramelBehaviour.caramel.user._number));
		}
	}

	public void CrossPromotionButtonClicked()
	{
	}
	
	/// <summary>
	/// The log text "SingleEventButtonClicked" is shared with two other handlers here, so it does
	/// not identify which button fired. This one requests the quest collection event.
	/// </summary>
	public void OnQuestCollectionEventButtonClicked()
	{
		Log("SingleEventButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if (Caramel.instance.GetFlavor("Loading.Social") == null)
			{
				ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate
				{
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			}
			else
			{
				LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
		}
		else
		{
			if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
			{
				RetryConnect();
				return;
			}
			LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V31_7_QuestCollectionEventMainToS), "userNo", CaramelBehaviour.caramel.user._number));
		}
	}

	/// <summary>
	/// Requests the block collection event, using the same sign-in and connection gate.
	/// </summary>
	public void OnBlockCollectionEventButtonClicked()
	{
		Log("SingleEventButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if (Caramel.instance.GetFlavor("Loading.Social") == null)
			{
				ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate
				{
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			}
			else
			{
				LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
		}
		else
		{
			if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
			{
				RetryConnect();
				return;
			}
			LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToS), "userNo", CaramelBehaviour.caramel.user._number));
		}
	}

	/// <summary>
	/// Requests the lucky pocket event, using the same sign-in and connection gate.
	/// </summary>
	public void LuckyPocketEventButtonClicked()
	{
		Log("SingleEventButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if (Caramel.instance.GetFlavor("Loading.Social") == null)
			{
				ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate
				{
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			}
			else
			{
				LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
		}
		else
		{
			if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
			{
				RetryConnect();
				return;
			}
			LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V29_8_LuckyPocketEventMainToS), "userNo", CaramelBehaviour.caramel.user._number));
		}
	}

	/// <summary>
	/// Requests the Christmas package event, using the same sign-in and connection gate.
	/// </summary>
	public void ChristmasItemEventButtonClicked()
	{
		Log("ChristmasItemEventButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if (Caramel.instance.GetFlavor("Loading.Social") == null)
			{
				ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate
				{
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			}
			else
			{
				LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
		}
		else
		{
			if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
			{
				RetryConnect();
				return;
			}
			LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V29_7_XMasPackageEventMainToS), "userNo", CaramelBehaviour.caramel.user._number));
		}
	}

	/// <summary>
	/// Same gate as the other event buttons, but a guest sees the GuestItemPackage text. The
	/// request asks for item package info.
	/// </summary>
	public void PackageItemEventButtonClicked()
	{
		Log("PackageItemEventButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if (Caramel.instance.GetFlavor("Loading.Social") == null)
			{
				ShowOkayDialog(StringValues.GuestItemPackage, delegate
				{
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			}
			else
			{
				LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
		}
		else
		{
			if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
			{
				RetryConnect();
				return;
			}
			LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V29_4_ItemPackageInfoToS), "userNo", CaramelBehaviour.caramel.user._number));
		}
	}

	/// <summary>
	/// Requests the minimon bingo event's main info.
	/// </summary>
	public void MinimonBingoEventButtonClicked()
	{
		Log("MinimonBingoEventButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if (Caramel.instance.GetFlavor("Loading.Social") == null)
			{
				ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate
				{
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			}
			else
			{
				LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
		}
		else
		{
			if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
			{
				RetryConnect();
				return;
			}
			LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V29_9_BingoEventMainToS), "userNo", CaramelBehaviour.caramel.user._number));
		}
	}

	/// <summary>
	/// Requests the white-day candy event's main info.
	/// </summary>
	public void SuperCandyEventButtonClicked()
	{
		Log("SuperCandyEventButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if (Caramel.instance.GetFlavor("Loading.Social") == null)
			{
				ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate
				{
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			}
			else
			{
				LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
		}
		else
		{
			if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
			{
				RetryConnect();
				return;
			}
			LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToS), "userNo", CaramelBehaviour.caramel.user._number));
		}
	}
}
