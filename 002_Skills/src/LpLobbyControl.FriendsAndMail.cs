/*
 * Handles server replies for the lobby's shop, hearts, friend lists, friend ranking and mail box.
 * Most handlers check errCode first, send a few known codes to their own dialogs and the rest to
 * ShowErrorDialog, and on success copy the server's totals into the shared lobby fields (rubies,
 * popcoins, treasureKey, the _hearts counter, the _messages counts). OnMainUI runs OnMyInfo before
 * its refresh helpers, so playCount is current when it decides on the welcome popup.
 * RefreshFriendRanking rebuilds the ranking list and scrolls it toward the player's own row.
 * Several handlers load a popup prefab from Resources, instantiate it and pass the message to its
 * component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using XDR;


#pragma warning disable 114

public partial class LpLobbyControl : CaramelBehaviour, Scene
{
	/// <summary>
	/// Three error codes show their own dialog and return. The invalid-key and not-enough-chest/key
	/// codes, and any code not listed, break out of the switch and reach the generic
	/// ShowErrorDialog below it. On success the server's cash, coin and key totals replace the
	/// local ones, and both minimon panels reread them.
	/// </summary>
	void OnTreasureKeyBought(XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC");

		if (msg.errCode != 0)
		{
			switch ((TELRERO_ERROR_CODE)msg.errCode)
			{
				case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:
					ShowOkayDialog(StringValues.ExceedTreasureKey);
					return;
				case TELRERO_ERROR_CODE.ERR_INVALID_TREASUERKEY_CODE:
				case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_TREASURE_CHESTCOUNT:
				case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_TREASURE_KEYCOUNT:
					// Falls through to the generic error dialog after the switch.
					break;
				case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
					ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked);
					return;
				case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_COIN:
					ShowOkayDialog(StringValues.NeedMorePopCoins);
					return;
				default:
					break;
			}
			ShowErrorDialog(msg.errCode);
		}
		else
		{
			rubies = (int)msg.cash;
			popcoins = (int)msg.coin;

			Speaker.instance.Play(SoundTags.Buy);

			treasureKey = (int)msg.curCount;
			_minimonMain.InitCashNCoin();
			_minimonHatch.InitCashNCoin();

			// The shop's owned-count label is refreshed only while the shop is visible. Key mode
			// shows the new key total and ruby mode the new ruby total, because this reply carries
			// both. Any other mode keeps its label unchanged.
			if (_shop.gameObject.activeSelf)
			{
				if (_shop.IsMode(SHOP_MODE.KEY))
				{
					_shop._ownCount.Text = treasureKey.ToString();
				}
				else if (_shop.IsMode(SHOP_MODE.RUBY))
				{
					_shop._ownCount.Text = rubies.ToString();
				}
			}

			ShowOkayDialog(StringValues.KeyPurchasingNotice);
		}



	}
	/// <summary>
	/// Copies msg.cash and plays the purchase sound without reading an error code.
	/// </summary>
	void OnBuyCashItem(XXP_TELRERO_BuyCashItemInShopToC msg)
	{
		rubies = (int)msg.cash;
		Speaker.instance.Play(SoundTags.Buy);
		ShowOkayDialog(StringValues.RubyPurchasingNotice);
	}

	void OnHeartsItemBought(XXP_LINEPANGPANG_BuyHPItemInShopToC msg)
	{
		// The heart count and rubies are applied before the error switch, so they take the
		// message's values whatever errCode is. -1 goes where other handlers pass the server's
		// remaining seconds.
		_hearts.SetCount((int)msg.hp, -1);

		rubies = (int)msg.cash;

		Speaker.instance.Play(SoundTags.Buy);
		Debug.LogWarning("BuyHPItemInShopToC : " + msg.hp);

		// Only success and not-enough-cash give feedback. Any other error code is silent here.
		switch ((TELRERO_ERROR_CODE)msg.errCode)
		{
			case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
				{
					ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked);
				}
				break;
			case TELRERO_ERROR_CODE.ERR_SUCCESS:
				{
					// buyCount fills the placeholder in the purchase notice.
					ShowOkayDialog(string.Format(StringValues.HeartPurchasingNotice, msg.buyCount));
				}
				break;
		}
	}

	void OnCashGiftFriendList(XXP_LINEPANGPANG_V24_CashGiftFriendListToC msg)
	{
		// Clearing and repositioning first means the ruby-gift list is built on an empty list.
		_friendList.ClearList(true);
		_friendList._list.RepositionItems();
		_friendList.OnGiftRubyFriendList(msg);
	}

	/// <summary>
	/// One reply type serves two screens, and pCurrState picks which view is filled. In any other
	/// state the list is only cleared.
	/// </summary>
	void OnFriendList(XXP_LINEPANGPANG_FriendListToC msg)
	{
		_friendList.ClearList(true);
		_friendList._list.RepositionItems();
		if (pCurrState == LobbyState.Friends)
			_friendList.OnInviteFriends(msg);
		else if (pCurrState == LobbyState.RequestHeart)
			_friendList.OnRequestHP(msg);
	}

	void OnAddNewHeart(XXP_LINEPANGPANG_AddHPToC msg)
	{
		// An error here is only logged, as hex (errCode 26 prints "0x1A"). The heart counter is
		// still set from the message together with its refill seconds.
		if (msg.errCode != (uint)TELRERO_ERROR_CODE.ERR_SUCCESS)
		{
			Debug.LogWarning(string.Format("error code = 0x{0:X},", msg.errCode));
		}

		_hearts.SetCount((int)msg.hp, (int)msg.remainHPSec);
	}

	/// <summary>
	/// Copies the profile snapshot into the lobby fields and the level, experience, heart, currency
	/// and mail widgets.
	/// </summary>
	void OnMyInfo(XXP_TELRERO_V20_MyInfo info)
	{
		level = info.lv;

		playCount = info.playCount;

		// At MAX_LEVEL the numeric label is swapped for the max label, the percentage text is
		// blanked and the bar is filled. Otherwise expRate is a percentage: 45 shows "45%" and
		// sets the bar to 0.45.
		if (info.lv == MAX_LEVEL)
		{
			_level.gameObject.SetActive(false);
			_levelMax.gameObject.SetActive(true);
			_levelMax.Text = StringValues.String_Max2;
			_experience.Text = string.Empty;
			_experienceProgress.Value = 1f;
		}
		else
		{
			_level.gameObject.SetActive(true);
			_levelMax.gameObject.SetActive(false);
			_level.Text = info.lv.ToString();
			_experience.Text = info.expRate + "%";
			_experienceProgress.Value = info.expRate / 100f;
		}

		_hearts.SetCount((int)info.hp, (int)info.remainSec);
		rubies = (int)info.cash;
		treasureChest = info.treasureChestCount;
		treasureKey = (int)info.treasureKeyCount;
		popcoins = (int)info.coin;

		Debug.Log("new mail Count = " + info.newMailCount);

		// Sets the new-mail and new-gift-mail counts from the server's numbers.
		_messages.count = (int)info.newMailCount;
        _messages.giftCount = (int)info.newGiftMailCount;
	}
	
	void OnMainUI(XXP_TELRERO_V30_9_MainUIToC msg)
	{
		Debug.LogWarning("onmainui");
		// Must run first, because the playCount test below reads the value this call stores.
		OnMyInfo(msg.myInfo);
        RefreshDailyLeagueResetGuide(msg.remainLeagueSec);
		RefreshLeagueTicketNum(msg.leagueTicketCount);
		// A zero play count instantiates the welcome popup under _states[1], at a fixed local
		// position.
		if(playCount == 0)
		{
			UnityEngine.Object welcome_popup = Resources.Load("Prefabs/welcome_popup");
			GameObject popup_go = GameObject.Instantiate(welcome_popup) as GameObject;
			popup_go.name = "welcome_popup";
			popup_go.transform.parent = _states[1].transform;
			popup_go.transform.localPosition = new Vector3(320,-500,-97);
			
		}
	}

	void OnRewardLeague(XXP_TELRERO_V30_9_RewardLeagueToC msg)
	{
		// The reward popup is instantiated with no parent set, and its component fills itself from
		// the message.
		UnityEngine.Object dailyLeagueRewardPopup = Resources.Load("Prefabs/EtcPopup/DailyLeagueRewardPopup");
		GameObject popup_go = GameObject.Instantiate(dailyLeagueRewardPopup) as GameObject;
		popup_go.name = "DailyLeagueRewardpopup";
		DailyLeagueRewardPopup drp = popup_go.GetComponent<DailyLeagueRewardPopup>();
		drp.PopupLeagueReward(msg);
	}
	void OnSetOpenDormantFriendEvent(XXP_TELRERO_V31_6_OpenDormantFriendEventToC msg) {
		// Only stores the server's open flag; nothing is shown here.
		isOpenDormantFriendEvent = msg.isOpen;
	}
	void OnNotifyComebackUser(XXP_TELRERO_V31_6_NotifyComebackUserToC msg) {

		UnityEngine.Object notifyComebackUserPopup = Resources.Load("Prefabs/EtcPopup/NotifyComebackUserPopup");
		GameObject popup_go = GameObject.Instantiate(notifyComebackUserPopup) as GameObject;
		popup_go.name = "NotifyComebackUserPopup";
		NotifyComebackUserPopup n = popup_go.GetComponent<NotifyComebackUserPopup>();
		n.PopupNotifyCombackUser(msg);
	}

	/// <summary>
	/// Rebuilds the friend ranking from scratch. MyIndex stays -1 unless a row matches the
	/// signed-in user's number, and the portrait loader's latch is reset before new downloads are
	/// queued.
	/// </summary>
	void RefreshFriendRanking(List<XXP_TELRERO_V41_0_FriendRankingInfo> list)
	{
		Debug.LogWarning("CALVIRIX.RefreshFriendRanking");
		
		_rankingList.ClearList(true);
		_rankingList.MyIndex = -1;
		PortraitLoader.InitLatchFalse();
		_loading.SetActive(false);
		
		float autoScrollTarget = 0;
		foreach (XXP_TELRERO_V41_0_FriendRankingInfo info in list)
		{
			RankingListItem listItem = _rankingList.CreateItem(_rankingItem.gameObject) as RankingListItem;
			listItem.SetInfo(info);
			// A portrait is requested only when a photo URL exists and the row's profile image is
			// not hidden.
			if (!string.IsNullOrEmpty(info.photoURL) && !listItem._profile.IsHidden())
			{
				PortraitLoader.Download(listItem._profile, info.photoURL, listItem._userNo);
			}
			
			if (listItem._userNo == (long)Caramel.instance.user._number)
			{
				// Aims the scroll a little over one row above the player's own row. Index 5 gives
				// 3.9, while Index 0 or 1 clamps to 0.
				autoScrollTarget = Mathf.Clamp(listItem.Index - 1.1f, 0, listItem.Index);
				_rankingList.MyIndex = listItem.Index;
			}

		}
		
		// Outside single mode, extra rows follow the friends. The Cony and Moon rows appear only
		// when the user is not signed in with Line, and the add-friend row always appears. These
		// rows count toward Count in the scroll formula below.
		if(!_settings._cachedSingleMode)
		{
			if (!CaramelBehaviour.caramel.SignedinAs(Caramel.SNS.Line))
			{
				_rankingList.CreateItem(_rankingItem_Cony.gameObject);
				_rankingList.CreateItem(_rankingItem_Moon.gameObject);
			}
			
			_rankingList.CreateItem(_rankingItem_AddFriend.gameObject);
		}
		
		
		// Converts a row position into a normalized scroll value: one row's extent divided by the
		// scrollable range. With extents 1000, Count 10 and viewable height 400, this is 100/600 ≈
		// 0.167; a target of 3.9 gives about 0.65, and the clamp keeps the result within 0 to 1.
		float autoScrollValue = (_rankingList.ContentExtents / _rankingList.Count)/(_rankingList.ContentExtents - _rankingList.viewableArea.y);
		_rankingList.ScrollListTo( Mathf.Clamp(autoScrollValue * autoScrollTarget, 0, 1));
		PortraitLoader.instance.ProcessText();
		
		// The daily-bonus notice appears once, on the first refresh after the flag is set, and the
		// flag is then cleared.
		if (_bShowUseDialyBonusPopup)
		{
			_bShowUseDialyBonusPopup = false;
			ShowOkayDialog(StringValues.UseDailyBonus);
		}
	}	




	void OnFriendRanking(XXP_TELRERO_V41_0_FriendRankingToC msg)
	{
		// Replies that arrive while the lobby object is inactive in the hierarchy are dropped
		// without touching the list.
		if( !gameObject.activeInHierarchy)
			return;
		
		RefreshFriendRanking(msg.friendRankingList);
		RefreshFriendRankingResetGuide(msg.remainInitSec);
		RefreshLeagueTicketNum(msg.leagueTicketCount);
	}
	
	void OnMailList(XXP_TELRERO_V2_MailListToC msg)
	{
		Debug.LogWarning("XXP_TELRERO_V2_MailListToC");
		_messages.ShowMailList(msg.mailList);
	}

	void OnGiftMailList(XXP_LINEPANGPANG_V24_GiftMailListToC msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_V24_GiftMailListToC");
		_messages.ShowGiftMailList(msg.giftMailList);
	}
	void OnSuccessInviteFriend(XXP_LINEPANGPANG_V9_3_InviteFriendToC msg)
	{
		// Set whatever the outcome, before the error code is looked at.
		_onBirthDayInviteFriend = true;
		switch ((TELRERO_ERROR_CODE)msg.errCode)
		{
			case TELRERO_ERROR_CODE.ERR_EXCEED_INVITE_COUNT:
				ShowOkayDialog(StringValues.WarningInviteFriend);
				break;
			// Hitting the daily free-coin limit still counts as a completed invite. It applies the
			// coin, heart and key totals and removes the friend row, like the success branch, but
			// also shows a warning.
			case TELRERO_ERROR_CODE.ERR_EXCEED_DAILY_FREE_COIN:
				ShowOkayMediumDialog(StringValues.WarningMaxDailyGetPopCoin);
				_friendList.RemoveFriendItem((int)msg.friendIndex);
				popcoins = (int)msg.coin;
				_hearts.SetCount((int)msg.hp, -1);
				treasureKey = (int)msg.treasureKeyCount;
				break;
			case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT:
				ShowOkayDialog(StringValues.WarningExceedRecieveHearts);
				break;
			case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:
				// Japanese text uses the medium dialog for this notice; every other language uses
				// the standard one.
				if(LPUIManager.language == SystemLanguage.Japanese)
				{
					ShowOkayMediumDialog(StringValues.ExceedTreasureKeyInvite);
				}
				else
				{
					ShowOkayDialog(StringValues.ExceedTreasureKeyInvite);
				}
				break;
			default:
				// Reached by success (0) and by any unlisted code; only 0 applies the totals and
				// removes the invited friend.
				if (msg.errCode == 0)
				{
					popcoins = (int)msg.coin;
					treasureKey = (int)msg.treasureKeyCount;
					_hearts.SetCount((int)msg.hp, -1);
					_friendList.RemoveFriendItem((int)msg.friendIndex);
				}
				else
				{
					ShowErrorDialog(msg.errCode);
				}
				break;
		}
	}

	/// <summary>
	/// Applies an accepted heart-request mail. On success it may offer to send a heart back to the
	/// sender.
	/// </summary>
	void OnSuccessUseHPRequest(XXP_LINEPANGPANG_UseHPInMailBoxToC_2 msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_UseHPInMailBoxToC");

		if (msg.errCode != 0)
		{
			switch ((TELRERO_ERROR_CODE)msg.errCode)
			{
				case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT:
					ShowOkayDialog(StringValues.WarningExceedRecieveHearts);
					break;

				default:
					ShowErrorDialog(msg.errCode);
					break;
			}
		}
		else
		{
			// The item is fetched before RemoveMailItem runs below. The Yes callback, which fires
			// later, therefore still holds the sender's _userNo and the mail index it needs to
			// relay GiveHPFriendInMailBoxToS.
			MsgListItem msgItem = _messages._messageList.GetItem((int)msg.mailIndex) as MsgListItem;
			// If no list item matches the mail index, no return-gift prompt appears, but the heart
			// count and mail removal still go ahead.
			if (msgItem)
				ShowYesNoDialog(StringValues.SuccessUseHPRequest,
				                () =>
				                {
					LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V2_GiveHPFriendInMailBoxToS),
						"userNo", (long)caramel.user._number,
						"mailIndex", (int)msg.mailIndex,
						"friendUserNo", msgItem._userNo));
				}
				);
			   

			_hearts.SetCount((int)msg.hp, -1);
			_messages.count = (int)msg.newMailCount;
			_messages.RemoveMailItem((int)msg.mailIndex);
		}
	}
	/// <summary>
	/// Accepts a mail carrying hearts and rubies. Success applies both totals, updates the mail
	/// count and removes the mail row; the heart-limit code gets its own warning.
	/// </summary>
	void OnSuccessUseHPnCash(XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC msg)
	{
		Debug.Log("XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC");
		
		if (msg.errCode != 0)
		{
			switch ((TELRERO_ERROR_CODE)msg.errCode)
			{
				case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT:
					ShowOkayDialog(StringValues.WarningExceedRecieveHearts);
					break;
					
				default:
					ShowErrorDialog(msg.errCode);
					break;
			}
		}
		else
		{
			ShowOkayDialog(StringValues.ReceiveAcceptRubyAndHeart);
			
			_hearts.SetCount((int)msg.hp, -1);
			rubies = (int)msg.cash;
			_messages.count = (int)msg.newMailCount;
			_messages.RemoveMailItem((int)msg.mailIndex);
		}
	}
	

	/// <summary>
	/// Same pattern as the heart-request handler, but on success it only confirms the gift and
	/// removes the mail row.
	/// </summary>
	void OnSuccessGiveHPRequest(XXP_LINEPANGPANG_GiveHPInMailBoxToC_2 msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_GiveHPInMailBoxToC");
		
		if (msg.errCode != 0)
		{
			switch ((TELRERO_ERROR_CODE)msg.errCode)
			{
				case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT:
					ShowOkayDialog(StringValues.WarningExceedRecieveHearts);
					break;
				default:
					ShowErrorDialog(msg.errCode);
					break;
			}
		}
		else
		{
			ShowOkayDialog(StringValues.SuccessGiveHPRequest);
			_hearts.SetCount((int)msg.hp, -1);
			_messages.count = (int)msg.newMailCount;
			_messages.RemoveMailItem((int)msg.mailIndex);
		}
			
	}

	void OnGiveHPFriendInMailBox(XXP_TELRERO_V2_GiveHPFriendInMailBoxToC msg)
	{
		// Errors are written to the log by name only; no dialog is shown.
		if (msg.errCode != 0)
		{
			TELRERO_ERROR_CODE error = (TELRERO_ERROR_CODE)msg.errCode;
			Debug.LogError(error.ToString());
			return;
		}

		// Finds the first ranking row whose user number matches the friend and disables its gift
		// button through DoActiveTask, then stops searching.
		for (int i = 0; i < _rankingList.Count; ++i)
		{
			RankingListItem rankingItem = _rankingList.GetItem(i) as RankingListItem;
			if (null != rankingItem && rankingItem._userNo == msg.friendUserNo)
			{
				rankingItem._giftButton.DoActiveTask(() => {
					rankingItem._giftButton.controlIsEnabled = false;
				});
				break;
			}
		}

		return;
	}
	
	void OnDailyMissionComplete(XXP_LINEPANGPANG_V24_MissionCompleteToC msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_V24_MissionCompleteToC");

		// Shows the mission reward popup and raises the gift badge count by one locally, without a
		// server count.
		UnityEngine.Object dailyMissionRewardPopup = Resources.Load("Prefabs/DailyMissionRewardPopup");
		GameObject popup_go = GameObject.Instantiate(dailyMissionRewardPopup) as GameObject;
		popup_go.name = "DailyMissionRewardPopup";
		DailyMissionRewardPopup dmp = popup_go.GetComponent<DailyMissionRewardPopup>();
		_messages.giftCount = _messages.giftCount + 1;
		dmp.ShowCompletePopup(msg);
	}

	void OnAcceptLeagueGiftInMailBox(XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_V23_AcceptLeagueGiftInMailBoxToC");
		if (msg.errCode != 0)
		{
			switch ((TELRERO_ERROR_CODE)msg.errCode)
			{
				// Clearing _currentState to MT_NONE before OnGiftTabClicked makes the gift tab be
				// entered from no state, so the list is shown again after the failed accept.
				case TELRERO_ERROR_CODE.ERR_INVALID_MAIL_ID:
					{
						ShowOkayDialog(StringValues.RequestFail);
						_messages._currentState = MESSAGE_TAB_STATE.MT_NONE;//초기화
						_messages.OnGiftTabClicked();
					}
					break;
				case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT:
					ShowOkayDialog(StringValues.WarningExceedRecieveHearts);
					break;
				case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_CASH:
					ShowOkayDialog(StringValues.WarningExceedRuby);
					break;
				case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:
					ShowOkayDialog(StringValues.ExceedTreasureKey);
					break;
				case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_POPCOIN:
					ShowOkayDialog(StringValues.ExceedPopCoin);
					break;
				case TELRERO_ERROR_CODE.ERR_EXCEED_REWARD_ITEM:
					ShowOkayDialog(StringValues.ExceedRewardItem);
					break;
				default:
					ShowErrorDialog(msg.errCode);
					break;

			}
		}
		else
		{
			// Inventory and currency totals are applied before _messages handles the accepted
			// gift, and the gift count then takes the server's newMailCount.
			itemShop.SetInventory(msg.inventory, null);

			_hearts.SetCount((int)msg.hp, -1);
			rubies = (int)msg.cash;
			popcoins = (int)msg.popCoin;
			treasureKey = (int)msg.TreasureKey;

			_messages.OnAcceptLeagueGiftInMailBox(msg);
			_messages.giftCount = (int)msg.newMailCount;
        }
    }
	void OnAcceptGiftInMailBox(XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_V20_AcceptGiftInMailBoxToC");
		if (msg.errCode != 0)
		{
			
			// Same error map as the league gift handler, plus the block-cookie limit.
			switch ((TELRERO_ERROR_CODE)msg.errCode)
			{
				case TELRERO_ERROR_CODE.ERR_INVALID_MAIL_ID:
					{
						ShowOkayDialog(StringValues.RequestFail);
						_messages._currentState = MESSAGE_TAB_STATE.MT_NONE;//초기화
						_messages.OnGiftTabClicked();
					}
					break;
				case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT:
					ShowOkayDialog(StringValues.WarningExceedRecieveHearts);
					break;
				case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_CASH:
					ShowOkayDialog(StringValues.WarningExceedRuby);
					break;
				case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:
					ShowOkayDialog(StringValues.ExceedTreasureKey);
					break;
				case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_POPCOIN:
					ShowOkayDialog(StringValues.ExceedPopCoin);
					break;
				case TELRERO_ERROR_CODE.ERR_EXCEED_REWARD_ITEM:
					ShowOkayDialog(StringValues.ExceedRewardItem);
					break;

				case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_BLOCK_COOKIE:
					ShowOkayDialog(StringValues.ExceedBlockCookie);
					break;
				default:
					ShowErrorDialog(msg.errCode);
					break;
			}
		}
		else
		{
			string rewardMsg = string.Empty;

			// Picks the dialog text by mail title type. The daily mission types use fixed strings,
			// GMTT_LEAGUE_REWARD leaves the text empty, and the other listed types build it from
			// itemType and rewardCount. An unlisted type also leaves it empty.
			switch ((GiftMailTitleType)msg.titleType)
			{
				case GiftMailTitleType.GMTT_DAILYMISSION_REWARD:
					rewardMsg = StringValues.DMRewardString;
					break;
				case GiftMailTitleType.GMTT_DAILYMISSION_PERFECT_REWARD:
					rewardMsg = StringValues.DMPerfectRewardString;
					break;

				case GiftMailTitleType.GMTT_LEAGUE_REWARD:
					break;

				case GiftMailTitleType.GMTT_ADMIN_REWARD:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;

				case GiftMailTitleType.GMTT_EVENT_REWARD:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;

				case GiftMailTitleType.GMTT_CASH_GIFT_FROM_FRIEND:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;

				case GiftMailTitleType.GMTT_COUPON_CASH_REWARD:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;
				case GiftMailTitleType.GMTT_QUEST_REWARD:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;
				case GiftMailTitleType.GMTT_VSBROWN_EVENT_REWARD:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;
				case GiftMailTitleType.GMTT_BINGO_EVENT_REWARD:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;
				case GiftMailTitleType.GMTT_LEAGUE_REWARD_NEW:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;
				case GiftMailTitleType.GMTT_COMEBACK_REWARD:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;
				case GiftMailTitleType.GMTT_LINE_CROSSPROMOTION:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;
				case GiftMailTitleType.GMTT_LOGIN_EVENT_REWARD:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;
				case GiftMailTitleType.GMTT_RAID_EVENT_REWARD:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;
				case GiftMailTitleType.GMTT_BLOCK_COOKIE_REWARD:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;
				case GiftMailTitleType.GMTT_RAID_EVENT_LEAGUE_REWARD:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;
				case GiftMailTitleType.GMTT_BINGO_QUEST_EVENT_REWARD:
					{
						rewardMsg = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
					}
					break;
			}

			// Shown even when rewardMsg is still the empty string.
			ShowOkayDialog(rewardMsg);

			itemShop.SetInventory(msg.inventory, null);

			_hearts.SetCount((int)msg.hp, -1);
			rubies = (int)msg.cash;
			popcoins = (int)msg.popCoin;
			treasureKey = (int)msg.TreasureKey;
			
			_messages.RemoveGiftItem((int)msg.mailIndex);
			_messages.giftCount = (int)msg.newMailCount;
		}
	}
	void OnAcceptGiftPetInMailBox(XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToC msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_V30_5_AcceptGiftPetInMailBoxToC");
		if (msg.errCode != 0)
		{
			
			switch ((TELRERO_ERROR_CODE)msg.errCode)
			{
				case TELRERO_ERROR_CODE.ERR_INVALID_MAIL_ID:
					{
						ShowOkayDialog(StringValues.RequestFail);
						_messages._currentState = MESSAGE_TAB_STATE.MT_NONE;//초기화
						_messages.OnGiftTabClicked();
					}
					break;
				
				default:
					ShowErrorDialog(msg.errCode);
					break;
			}
		}
		else
		{
			// Success is handed to _messages, and the gift badge is reset to the server's count.
			_messages.OnAceptGiftPetInMailBox(msg);
			_messages.giftCount = (int)msg.newMailCount;
		}
	}

	void OnAcceptGiftPetLimitedInMailBox(XXP_TELRERO_V41_0_AcceptGiftPetLimitedInMailBoxToC msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_V30_5_AcceptGiftPetLimitedInMailBoxToC");
		if (msg.errCode != 0)
		{
			
			switch ((TELRERO_ERROR_CODE)msg.errCode)
			{
				case TELRERO_ERROR_CODE.ERR_INVALID_MAIL_ID:
					{
						ShowOkayDialog(StringValues.RequestFail);
						_messages._currentState = MESSAGE_TAB_STATE.MT_NONE;//초기화
						_messages.OnGiftTabClicked();
					}
					break;
				
				default:
					ShowErrorDialog(msg.errCode);
					break;
			}
		}
		else
		{
			// Same flow as the pet gift handler, but with the limited-pet message and handler.
			_messages.OnAcceptGiftLimitedPetInMailBox(msg);
			_messages.giftCount = (int)msg.newMailCount;
		}
	}
	void OnAcceptGiftStampInMailBox(XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC msg)
	{
		Debug.LogWarning("XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC");
		if (msg.errCode != 0)
		{
			
			switch ((TELRERO_ERROR_CODE)msg.errCode)
			{
				case TELRERO_ERROR_CODE.ERR_INVALID_MAIL_ID:
					{
						ShowOkayDialog(StringValues.RequestFail);
						_messages._currentState = MESSAGE_TAB_STATE.MT_NONE;//초기화
						_messages.OnGiftTabClicked();
					}
					break;
				
				default:
					ShowErrorDialog(msg.errCode);
					break;
			}
		}
		else
		{
			// A value of exactly 0 from this call shows the install-Line alert. Any other value,
			// or no value, shows the stamp notice, whose OK callback opens the Line shop at the
			// message's packageID.
			int? install2 = CaramelController.CaramelInt(null, -5L, 3L);


			if ( install2.HasValue && install2.Value == 0)
			{
				ShowOkayDialog(StringValues.AlertInstallLine_Stamp);
				
			}else{
			ShowOkayDialog(StringValues.DMStampRewardString,
			               ()=>{CaramelController.LaunchLineShop(msg.packageID);});
			}
		}
	}
}
