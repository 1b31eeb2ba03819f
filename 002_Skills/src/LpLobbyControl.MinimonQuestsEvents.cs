/*
 * Handles the server's replies for the minimon, quest, coupon, bingo, review and other lobby
 * events. Most handlers check errCode first: a nonzero code shows a dialog, and some codes get
 * their own localized text or an OK action that leads to a shop or a follow-up request. On success
 * they write the server's figures into the shared currency fields (rubies, popcoins, treasureKey,
 * hearts) and pass the message to the matching sub-view. Handlers that open a full screen call
 * SetState before initializing that screen with the message. Several handlers load a popup prefab
 * from Resources, instantiate it and rename the instance to the prefab name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class LpLobbyControl : CaramelBehaviour, Scene
{
	/// <summary>
	/// On success the player's equipped pet id is set to 0 in both ranking views, so their own row
	/// shows no minimon, and then the minimon screen drops its equipped pet.
	/// </summary>
	private void OnUnequipPet(XXP_LINEPANGPANG_V9_UnequipPetToC msg)
	{
		Debug.Log("OnUnequipPet");
		if (msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
		}
		else
		{
			this._rankingList.SetMyMinimon(0);
			this._leagueRanking.SetMyMinimon(0);
			this._minimonMain.UnEquipPet();
		}
	}

	private void OnEquipSubPet(XXP_TELRERO_V41_0_EquipSubPetToC msg)
	{
		Debug.Log("OnEquipSubPet");
		// The select button is unlocked before errCode is checked, so the popup takes input again
		// after both success and failure.
		if (null != this._minimonLeadOrHelpPopup)
		{
			this._minimonLeadOrHelpPopup.UnlockSelectButton();
		}
		if (msg.errCode != 0)
		{
			TELRERO_ERROR_CODE errorCode = (TELRERO_ERROR_CODE)msg.errCode;
			// ERR_DONT_OWN_PET and ERR_NOT_OPEN get fixed literal texts. Every other nonzero code
			// goes to the generic error dialog.
			if (errorCode != TELRERO_ERROR_CODE.ERR_DONT_OWN_PET)
			{
				if (errorCode != TELRERO_ERROR_CODE.ERR_NOT_OPEN)
				{
					CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
				}
				else
				{
					CaramelBehaviour.ShowOkayDialog("ERR_NOT_OPEN", null, null);
				}
			}
			else
			{
				CaramelBehaviour.ShowOkayDialog("not my minimon", null, null);
			}
		}
		else
		{
			// The popup is closed only on success, so after an error the player stays in it with
			// the button already unlocked.
			if (null != this._minimonLeadOrHelpPopup)
			{
				this._minimonLeadOrHelpPopup.ClosePopup();
			}
			this._minimonMain.EquipSubPet(msg.equipSubPetSlot);
		}
	}

	/// <summary>
	/// Unlike the sub-pet handler, this one unlocks no button. On success the new petId goes to
	/// both ranking views, which mirrors the SetMyMinimon(0) calls in OnUnequipPet.
	/// </summary>
	private void OnEquipPet(XXP_TELRERO_V41_0_EquipPetToC msg)
	{
		Debug.Log("OnEquipPet");
		if (msg.errCode != 0)
		{
			TELRERO_ERROR_CODE errorCode = (TELRERO_ERROR_CODE)msg.errCode;
			if (errorCode != TELRERO_ERROR_CODE.ERR_DONT_OWN_PET)
			{
				CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
			}
			else
			{
				CaramelBehaviour.ShowOkayDialog("not my minimon", null, null);
			}
		}
		else
		{
			if (null != this._minimonLeadOrHelpPopup)
			{
				this._minimonLeadOrHelpPopup.ClosePopup();
			}
			this._rankingList.SetMyMinimon(msg.equipPetSlot.petId);
			this._leagueRanking.SetMyMinimon(msg.equipPetSlot.petId);
			this._minimonMain.EquipPet(msg.equipPetSlot);
		}
	}

	private void OnExchangeStarPoint(XXP_LINEPANGPANG_V23_ExchangeStarPointToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V23_ExchangeStarPointToC");
		// Only a null message is rejected here; errCode is not read.
		if (msg != null)
		{
			UnityEngine.Object original = Resources.Load("Prefabs/StarPointRewardPopup");
			GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject.name = "StarPointRewardPopup";
			StarPointRewardPopup component = gameObject.GetComponent<StarPointRewardPopup>();
			component.SetStarPointReward(msg);
			// The server's cash and coin values replace the local fields by assignment, and
			// InitCashNCoin then redraws them on the minimon screen.
			rubies = (int)msg.cash;
			popcoins = (int)msg.coin;
			this._minimonMain.InitCashNCoin();
		}
	}

	private void OnOpenSubPetSlot(XXP_TELRERO_V41_0_OpenSubPetSlotToC msg)
	{
		Debug.Log("XXP_TELRERO_V41_0_OpenSubPetSlotToC");
		// Each link is checked with Unity's bool conversion, which is false for unassigned or
		// destroyed objects, so the slot button is unlocked only when the whole chain exists.
		if (this._minimonMain && this._minimonMain._minimonEquip && this._minimonMain._minimonEquip._helpMinimon)
		{
			this._minimonMain._minimonEquip._helpMinimon.UnlockSlotButton();
		}
		if (msg.errCode != 0)
		{
			TELRERO_ERROR_CODE errorCode = (TELRERO_ERROR_CODE)msg.errCode;
			switch (errorCode)
			{
			case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_TREASURE_KEYCOUNT:
				// On OK, the dialog opens the key shop through the singleton instance.
				CaramelBehaviour.ShowOkayDialog(StringValues.GemBoxNoKey, new Action(LpLobbyControl.instance.OpenShopBuyKey), null);
				break;
			case TELRERO_ERROR_CODE.ERR_NOT_COMPLEATED_MISSION:
				// The text uses openPrice from the first equipSubPetSlot entry, so this error
				// reply must carry at least one slot. On OK, the dialog requests the pop quest
				// screen.
				CaramelBehaviour.ShowOkayDialog(string.Format(StringValues.QuestSlotNeedClear40, msg.equipSubPetSlot[0].openPrice), new Action(LpLobbyControl.instance.RequestPopQuest), null);
				break;
			default:
				if (errorCode != TELRERO_ERROR_CODE.ERR_AREADY_OWNED)
				{
					CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
				}
				else
				{
					CaramelBehaviour.ShowOkayDialog("ERR_AREADY_OWNED", null, null);
				}
				break;
			}
		}
		else
		{
			// The confirmation dialog is shown first, and only then are the key count and the
			// minimon screen updated.
			CaramelBehaviour.ShowOkayDialog(StringValues.SubSlotwasOpend, null, null);
			treasureKey = msg.treasureKeyCount;
			this._minimonMain.OpenSubPetSlot(msg);
		}
	}

	private void OnPetMain(XXP_TELRERO_V41_0_PetMainToC msg)
	{
		Debug.Log("XXP_TELRERO_V41_0_PetMainToC");
		// A null reply or a nonzero code is dropped silently, with no dialog.
		if (msg != null && msg.errCode == 0)
		{
			rubies = (int)msg.cash;
			popcoins = (int)msg.coin;
			this.lobbyEquipMinimon = (MinimonList)msg.equipPetSlot.petId;
			this.lobbyEquipMinimonGrade = msg.equipPetSlot.petGrade;
			// The help-minimon fields change only when at least one sub slot is sent. With an
			// empty list they keep their earlier values.
			if (msg.equipSubPetSlot.Count > 0)
			{
				this.lobbyEquipHelpMinimon = (MinimonList)msg.equipSubPetSlot[0].petId;
				this.lobbyEquipHelpMinimonGrade = msg.equipSubPetSlot[0].petGrade;
			}
			// When the reply comes in during the hatch state, that state is closed before
			// switching, and SetState has to run before InitMinimonMain fills the screen.
			if (this.pCurrState == LobbyState.MinimonHatch)
			{
				this.OnCloseCommonLobbyState();
			}
			this.SetState(LobbyState.MinimonMain, true);
			this._minimonMain.InitMinimonMain(msg);
		}
	}

	private void OnFriendPetMain(XXP_TELRERO_V41_0_FriendPetInfoToC msg)
	{
		if (msg.errCode != 0)
		{
			TELRERO_ERROR_CODE errorCode = (TELRERO_ERROR_CODE)msg.errCode;
			// Both branches show the generic error dialog, so every nonzero code ends the same
			// way.
			if (errorCode != TELRERO_ERROR_CODE.ERR_LOAD_USERDATA_FAILED)
			{
				CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
			}
			else
			{
				CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
			}
		}
		else
		{
			// The friend's data goes through the same MinimonMain state but a separate init that
			// takes the friend message.
			this.SetState(LobbyState.MinimonMain, true);
			this._minimonMain.InitFriendMinimonMain(msg);
		}
	}

	private void OnLeagueFriendPetMain(XXP_TELRERO_V41_0_LeagueUserPetInfoToC msg)
	{
		if (msg.errCode != 0)
		{
			TELRERO_ERROR_CODE errorCode = (TELRERO_ERROR_CODE)msg.errCode;
			if (errorCode != TELRERO_ERROR_CODE.ERR_LOAD_USERDATA_FAILED)
			{
				CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
			}
			else
			{
				CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
			}
		}
		else
		{
			// League users' pets use the same screen and an InitFriendMinimonMain overload that
			// takes the league message.
			this.SetState(LobbyState.MinimonMain, true);
			this._minimonMain.InitFriendMinimonMain(msg);
		}
	}

	private void OnExchangeSally(XXP_TELRERO_V30_7_ExchangeSallyBlockToC msg)
	{
		Debug.Log("XXP_TELRERO_V30_7_ExchangeSallyBlockToC ");
		if (msg.errCode != 0)
		{
			TELRERO_ERROR_CODE errorCode = (TELRERO_ERROR_CODE)msg.errCode;
			// Three codes get their own texts. Whatever the code, the event's item type is reset
			// afterwards.
			if (errorCode == TELRERO_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT)
			{
				CaramelBehaviour.ShowOkayDialog(StringValues.ExceedTreasureKey, null, null);
			}
			else if (errorCode != TELRERO_ERROR_CODE.ERR_EXCEED_REWARD_ITEM)
			{
				if (errorCode != TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_EVENT_ITEM)
				{
					CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
				}
				else
				{
					CaramelBehaviour.ShowOkayDialog(StringValues.GoldenBallNotEnough, null);
				}
			}
			else
			{
				CaramelBehaviour.ShowOkayDialog(StringValues.ExceedRewardItem, null);
			}
			this._sallyEventMain.ResetItemEventType();
		}
		else
		{
			string text = string.Empty;
			Logger.Log("msg.rewardType = " + msg.rewardType);
			Action action = null;
			// Reward type 1000 gets the frame text plus an OK action. Every other type is turned
			// into text by GiftListItem from its type and parameter.
			if (msg.rewardType == 1000)
			{
				text = StringValues.GetFrame;
				action = delegate
				{
					// When OK is pressed, and only while a lobby is joined, the action relays a
					// frame-inventory request for the current user.
					if (Caramel.instance.joinedLobby != null)
					{
						// MakeMessage takes the message type and then alternating field names and
						// values: here "userNo" is set to the user's number as a long.
						CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
						{
							CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V9_5_FrameInventoryToS), new object[]
							{
								"userNo",
								(long)Caramel.instance.user._number
							})
						});
					}
				};
			}
			else
			{
				text = GiftListItem.GetGiftRewardString(msg.rewardType, (int)msg.rewardParam);
			}
			rubies = (int)msg.cash;
			this._sallyEventMain.SetCurIndex(msg.curSeq);
			this._sallyEventMain.ResetItemEventType();
			this._sallyEventMain.BellCount = (int)msg.sallyBlockCount;
			// The dialog comes last, after rubies, the sequence index and the bell count are
			// updated. So the action above runs only after the local state already matches the
			// reply.
			CaramelBehaviour.ShowOkayDialog(text, action, null);
		}
	}

	public void OnReviewEvent(XXP_TELRERO_V6_ReviewEventToC msg)
	{
		Debug.Log("XXP_TELRERO_V6_ReviewEventToC  reward =  " + msg.rewardCash);
		int num = 0;
		// Passing true also searches inactive children. Each transform named "EventPopup" is
		// counted, so two such popups under the main board give num = 2.
		Transform[] componentsInChildren = this._mainBoard.GetComponentsInChildren<Transform>(true);
		foreach (Transform transform in componentsInChildren)
		{
			if (transform.name == "EventPopup")
			{
				num++;
			}
		}
		UnityEngine.Object original = Resources.Load("Prefabs/ReviewEventPopup");
		GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
		gameObject.name = "ReviewEventPopup";
		ReviewEventPopup component = gameObject.GetComponent<ReviewEventPopup>();
		// When the result screen is active, bShowResult is true and the new popup is deactivated.
		// Otherwise it stays visible.
		component.bShowResult = this._result.gameObject.activeSelf;
		component.ShowReviewPopup(num, (int)msg.rewardCash);
		component.gameObject.SetActive(!component.bShowResult);
	}

	public void OnWriteReview(XXP_TELRERO_V6_WriteReviewToC msg)
	{
		if (msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
		}
		else
		{
			Debug.Log("XXP_TELRERO_V6_WriteReviewToC reward - " + msg.cash);
			// On success, rubies is updated before the store page opens.
			rubies = (int)msg.cash;
			Application.OpenURL(StringValues.AndroidMarket);
		}
	}

	private void OnCouponReward(XXP_LINEPANGPANG_V22_RegisterCouponToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V22_RegisterCouponToC");
		// The coupon popup leaves its waiting state before the result is checked, so it is
		// released on both error and success.
		this._couponRewardPopup.CancelWait();
		if (msg.errCode != 0)
		{
			TELRERO_ERROR_CODE errorCode = (TELRERO_ERROR_CODE)msg.errCode;
			switch (errorCode)
			{
			case TELRERO_ERROR_CODE.ERR_COUPON_EXPR_DATE:
				CaramelBehaviour.ShowOkayDialog(StringValues.Coupon_ERR_ExpiredDate, null);
				break;
			case TELRERO_ERROR_CODE.ERR_COUPON_DUPLICATION_USE:
				CaramelBehaviour.ShowOkayDialog(StringValues.Coupon_ERR_SameTypeUse, null);
				break;
			default:
				if (errorCode != TELRERO_ERROR_CODE.ERR_COUPON_AREADY_USED)
				{
					if (errorCode != TELRERO_ERROR_CODE.ERR_COUPON_SN_INVALID)
					{
						CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
					}
					else
					{
						CaramelBehaviour.ShowOkayDialog(StringValues.Coupon_ERR_InvalidNumber, null);
					}
				}
				else
				{
					CaramelBehaviour.ShowOkayDialog(StringValues.Coupon_ERR_AlreadyUse, null);
				}
				break;
			}
		}
		else
		{
			rubies = (int)msg.cash;
			// On success, rubies, hearts, treasure keys and popcoins are all taken from the reply
			// before the reward popup is filled.
			this._hearts.SetCount((int)msg.hp, -1);
			treasureKey = msg.treasureKeyCount;
			popcoins = (int)msg.coin;
			this._couponRewardPopup.SetCouponReward(msg);
		}
	}

	private void OnFrameInventory(XXP_TELRERO_V9_5_FrameInventoryToC msg)
	{
		Debug.Log("XXP_TELRERO_V9_5_FrameInventoryToC");
		if (msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
		}
		else
		{
			// Each sbyte is cast to byte, which keeps its bits: -1 becomes 255 and -128 becomes
			// 128. The resulting list keeps the same order and length as frameInventory.
			List<byte> list = new List<byte>();
			foreach (sbyte b in msg.frameInventory)
			{
				list.Add((byte)b);
			}
			// The list, the equipped index and the owner's nickname, photo and number open the
			// frame view. The true argument is passed as given.
			this.SetLobbyStateUserFrame(list, msg.equipFrameIndex, true, msg.nickname, msg.photoURL, msg.userNo);
		}
	}

	private void OnCashInfo(XXP_TELRERO_V41_0_CashInfoToC msg)
	{
		Debug.Log("XXP_TELRERO_V41_0_CashInfoToC");
		if (msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
		}
		else
		{
			// The whole reply goes to the shop, which shows the cash info popup.
			this._shop.ShowCashInfoPopup(msg);
		}
	}

	public void OnQuestComplete(XXP_LINEPANGPANG_V25_QuestCompleteToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V25_QuestCompleteToC");
		// No errCode check is made here. The completion popup is always created and shows the next
		// quest.
		UnityEngine.Object original = Resources.Load("Prefabs/PopQuestCompletePopup");
		GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
		gameObject.name = "PopQuestCompletePopup";
		PopQuestCompletePopup component = gameObject.GetComponent<PopQuestCompletePopup>();
		component.ShowPopup(msg.nextQestInfo);
		// In these four states the popup is kept in _popQuestcompletePopup and deactivated instead
		// of being shown over the current screen.
		if (this.pCurrState == LobbyState.DailyBonus || this.pCurrState == LobbyState.MinimonHatch || this.pCurrState == LobbyState.TreasureChest || this.pCurrState == LobbyState.LastRanking)
		{
			Debug.Log("close popup");
			this._popQuestcompletePopup = component;
			this._popQuestcompletePopup.gameObject.SetActive(false);
		}
	}

	public void OnQuestImmediateCommit(XXP_TELRERO_V31_QuestImmediateCommitToC msg)
	{
		Debug.Log("XXP_TELRERO_V31_QuestImmediateCommitToC");
		if (msg.errCode != 0)
		{
			TELRERO_ERROR_CODE errorCode = (TELRERO_ERROR_CODE)msg.errCode;
			if (errorCode != TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH)
			{
				CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
			}
			else
			{
				// On OK, the dialog goes to the ruby purchase flow.
				CaramelBehaviour.ShowOkayDialog(StringValues.NeedMoreRubies, new Action(LpLobbyControl.instance.OnRubyPlusButtonClicked), null);
			}
		}
		else
		{
			UnityEngine.Object original = Resources.Load("Prefabs/PopQuestCompletePopup");
			GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject.name = "PopQuestCompletePopup";
			PopQuestCompletePopup component = gameObject.GetComponent<PopQuestCompletePopup>();
			component.ShowPopup(msg.nextQestInfo);
			// This list of states leaves out LastRanking, which OnQuestComplete includes, so here
			// the popup stays visible in that state.
			if (this.pCurrState == LobbyState.DailyBonus || this.pCurrState == LobbyState.MinimonHatch || this.pCurrState == LobbyState.TreasureChest)
			{
				Debug.Log("close popup");
				this._popQuestcompletePopup = component;
				this._popQuestcompletePopup.gameObject.SetActive(false);
			}
			rubies = (int)msg.cash;
			// After rubies is updated, RequestPopQuest(0) asks for the quest data again.
			this.RequestPopQuest(0);
		}
	}

	public void OnQuestMain(XXP_TELRERO_V31_1_QuestMainToC msg)
	{
		Debug.Log("XXP_TELRERO_V31_QuestMainToC");
		// The reply is ignored entirely unless the pop quest control is open.
		if (PopQuestControl.instance.IsOpen())
		{
			if (msg.errCode != 0)
			{
				TELRERO_ERROR_CODE errorCode = (TELRERO_ERROR_CODE)msg.errCode;
				if (errorCode != TELRERO_ERROR_CODE.ERR_UNQUALIFIED)
				{
					CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
				}
				else
				{
					// ERR_UNQUALIFIED shows no error dialog. It opens the enable popup with the
					// remaining play count instead.
					this.PopQuestEnablePopup(false, (int)msg.remainPlayCount);
				}
			}
			else
			{
				this.SetState(LobbyState.PopQuest, true);
				this._popQuestMain.QuestMainInit(msg);
			}
		}
	}

	public void DailyinfoPopupToc(XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToC msg)
	{
		Debug.Log("DailyinfoPopupToc");
		if (msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
		}
		else
		{
			UnityEngine.Object original = Resources.Load("Prefabs/DailyInfoPopup");
			GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject.name = "DailyInfoPopup";
			DailyInfoPopup component = gameObject.GetComponent<DailyInfoPopup>();
			component.SetDailyInfoPopup(msg);
			// The popup is attached to the main board only after SetDailyInfoPopup has filled it.
			component.transform.parent = this._mainBoard;
		}
	}

	private void OnItemPackageInfo(XXP_TELRERO_V29_4_ItemPackageInfoToC msg)
	{
		Debug.Log("XXP_TELRERO_V29_4_ItemPackageInfoToC");
		if (msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
		}
		else
		{
			// An existing package popup is reused. Unity's == null also treats a destroyed popup
			// as null, so a destroyed one is replaced by a new instance.
			if (this._itemPackagePopup == null)
			{
				UnityEngine.Object original = Resources.Load("Prefabs/ItemPackageTicket");
				GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
				gameObject.name = "ItemPackageTicket";
				this._itemPackagePopup = gameObject.GetComponent<ItemPackageTicket>();
			}
			this._itemPackagePopup.transform.parent = this._mainBoard;
			this._itemPackagePopup.ShowInitPackageIcket(msg);
		}
	}

	private void RewardItemPackage(XXP_TELRERO_V29_4_RewardItemPacakgeToC msg)
	{
		Debug.Log("XXP_TELRERO_V29_4_RewardItemPacakgeToC");
		// The message's content is not read. The popup always shows the fixed package reward text.
		// Its name, "EventPopup", is the name OnReviewEvent counts under the main board.
		UnityEngine.Object original = Resources.Load("Prefabs/EventPopup");
		GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
		gameObject.name = "EventPopup";
		EventPopup component = gameObject.GetComponent<EventPopup>();
		component.ShowEventInfo(0, StringValues.PackageItemReward);
	}

	private void OnBuyItemPackage(XXP_TELRERO_V29_4_BuyItemPackageToC msg)
	{
		Debug.Log("XXP_TELRERO_V29_4_BuyItemPackageToC");
		if (msg.errCode != 0)
		{
			TELRERO_ERROR_CODE errorCode = (TELRERO_ERROR_CODE)msg.errCode;
			if (errorCode != TELRERO_ERROR_CODE.ERR_AREADY_OWNED)
			{
				if (errorCode != TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH)
				{
					CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
				}
				else
				{
					CaramelBehaviour.ShowOkayDialog(StringValues.NeedMoreRubies, null);
				}
			}
			else
			{
				CaramelBehaviour.ShowOkayDialog(StringValues.ItemPackageBuyAlready, null);
			}
		}
		else
		{
			// cash is assigned without a cast.
			rubies = msg.cash;
			CaramelBehaviour.ShowOkayDialog(StringValues.ItemPackageBuyComplete, delegate
			{
				// The OK action destroys the popup stored in _itemPackagePopup, which
				// OnItemPackageInfo creates.
				this._itemPackagePopup.DestroyThisPopUp();
			});
			// The package bucket is hidden and packageEventIsOpen is cleared, so the purchase also
			// closes the package event locally.
			this._packageItemBucket.SetActive(false);
			packageEventIsOpen = false;
		}
	}

	private void OpenCrossPromition(XXP_TELRERO_V29_3_OpenCrossPromotionToC msg)
	{
		Debug.LogWarning(string.Concat(new object[]
		{
			"isOpen = ",
			msg.isOpen,
			", url : ",
			msg.url,
			", pubId = ",
			msg.pubId
		}));
		// The last day this promotion ran is read from PlayerPrefs under the pubId key. The
		// default, "19991231", can never match today, so an id with no stored day always goes on.
		string @string = PlayerPrefs.GetString(msg.pubId, "19991231");
		Debug.Log(string.Concat(new string[]
		{
			"lastRunDay = ",
			@string,
			", today = ",
			DateTime.Now.ToString("yyyyMMdd")
		}));
		// Both sides use the local clock in yyyyMMdd form. A match means the promotion already ran
		// today, and no popup is built. This method itself never writes the key.
		if (@string == DateTime.Now.ToString("yyyyMMdd"))
		{
			return;
		}
		if (msg.isOpen)
		{
			UnityEngine.Object original = Resources.Load("Prefabs/CGPBasePopup");
			GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject.name = "CGPBasePopup";
			CGPBasePopup component = gameObject.GetComponent<CGPBasePopup>();
			component.PutImage(msg);
			component.setPubID(msg.pubId);
			// The popup is built inactive and attached to the main board, so filling it here does
			// not show it.
			component.gameObject.SetActive(false);
			component.transform.parent = this._mainBoard.transform;
			CaramelBehaviour.AdjustPosition(component.transform, 7f);
		}
	}

	private void OnRewardVsBrownEvent(XXP_TELRERO_V29_3_RewardVsBrownEventToC msg)
	{
		Debug.Log("XXP_TELRERO_V29_3_RewardVsBrownEventToC");
		string text = string.Empty;
		// Types 404 and 405 become the normal and premium minimon coupon texts. Every other type
		// is built by GiftListItem from its type and count.
		if (msg.rewardType == 404)
		{
			text = string.Format(StringValues.String_MinimonCoupon, StringValues.String_Normal);
		}
		else if (msg.rewardType == 405)
		{
			text = string.Format(StringValues.String_MinimonCoupon, StringValues.String_Premium);
		}
		else
		{
			text = GiftListItem.GetRewardString((int)msg.rewardType, (int)msg.rewardCount);
		}
		// The reward text and the win count are placed into the description template, which
		// EventPopup then shows.
		string msg2 = string.Format(StringValues.BrownVsRewardDesc, msg.winCount, text);
		UnityEngine.Object original = Resources.Load("Prefabs/EventPopup");
		GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
		gameObject.name = "EventPopup";
		EventPopup component = gameObject.GetComponent<EventPopup>();
		component.ShowEventInfo(0, msg2);
	}

	private void OnBuyBingoTicket(XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC");
		if (msg.errCode != 0)
		{
			TELRERO_ERROR_CODE errorCode = (TELRERO_ERROR_CODE)msg.errCode;
			switch (errorCode)
			{
			case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
				// When cash runs short, OK leads to ruby purchase. When coins run short, the
				// dialog has no action.
				CaramelBehaviour.ShowOkayDialog(StringValues.NeedMoreRubies, new Action(this.OnRubyPlusButtonClicked), null);
				break;
			case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_COIN:
				CaramelBehaviour.ShowOkayDialog(StringValues.NeedMorePopCoins, null, null);
				break;
			default:
				CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
				break;
			}
		}
		else
		{
			rubies = (int)msg.cash;
			Speaker.instance.Play(SoundTags.Buy);
			// The ticket count is replaced with the server's current count, not increased locally.
			this._minimonBingoMain.ticketCount = (int)msg.curTicketCount;
			CaramelBehaviour.ShowOkayDialog(StringValues.TicketPurchasingConfirm, null, null);
		}
	}

	private void OnGotchBingo(XXP_TELRERO_V41_0_GotchBingoPetToC msg)
	{
		Debug.Log("XXP_TELRERO_V41_0_GotchBingoPetToC");
		if (msg.errCode != 0)
		{
			TELRERO_ERROR_CODE errorCode = (TELRERO_ERROR_CODE)msg.errCode;
			if (errorCode != TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_EVENT_ITEM)
			{
				CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
			}
			else
			{
				// On OK, the ticket-shortage dialog requests the treasure box.
				CaramelBehaviour.ShowOkayDialog(StringValues.TicketNotEnough, delegate
				{
					LpLobbyControl.instance.RequestTreasureBox();
				}, null);
			}
			// The open button is unlocked only after an error. On success, GotchBingo receives the
			// reply and this handler unlocks nothing.
			this._minimonBingoMain.UnlockOpenButton();
		}
		else
		{
			this._minimonBingoMain.GotchBingo(msg);
		}
	}

	private void OnBingoReset(XXP_LINEPANGPANG_V29_9_ResetBingoToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V29_9_ResetBingoToC");
		if (msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
		}
		else
		{
			this._minimonBingoMain.BingoReset(msg);
		}
	}

	private void OnBingoEventMain(XXP_LINEPANGPANG_V29_9_BingoEventMainToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V29_9_BingoEventMainToC");
		if (msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
		}
		else
		{
			// SetState runs first so the bingo screen is active before InitBingoEvent fills it.
			this.SetState(LobbyState.MinimonBingo, true);
			this._minimonBingoMain.InitBingoEvent(msg);
		}
	}

	private void OnFairyTaleMinimonEventMain(XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC msg)
	{
		Debug.Log("XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC");
		if (msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
		}
		else
		{
			// SetState runs first so the collection event screen is active before it receives the
			// data.
			this.SetState(LobbyState.MinimonCollectionEvent, true);
			this._minimonCollectionEvent.OnFairyTaleMinimonEventMain(msg);
		}
	}

	public void OnRewardFairyTaleMinimonEvent(XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC msg)
	{
		Debug.Log("XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC");
		if (msg.errCode != 0)
		{
			TELRERO_ERROR_CODE errorCode = (TELRERO_ERROR_CODE)msg.errCode;
			switch (errorCode)
			{
			case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:
				CaramelBehaviour.ShowOkayDialog(StringValues.ExceedTreasureKey, null);
				break;
			default:
				if (errorCode != TELRERO_ERROR_CODE.ERR_INVALID_SEQ)
				{
					// ERR_AREADY_REWARDED goes past every branch and shows no dialog.
					// ERR_INVALID_SEQ and ERR_NOT_COMPLEATED_MISSION show their literal names.
					if (errorCode != TELRERO_ERROR_CODE.ERR_AREADY_REWARDED)
					{
						if (errorCode != TELRERO_ERROR_CODE.ERR_NOT_COMPLEATED_MISSION)
						{
							if (errorCode != TELRERO_ERROR_CODE.ERR_EXCEED_REWARD_ITEM)
							{
								CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
							}
							else
							{
								CaramelBehaviour.ShowOkayDialog(StringValues.ExceedInventory, null);
							}
						}
						else
						{
							CaramelBehaviour.ShowOkayDialog("ERR_NOT_COMPLEATED_MISSION", null);
						}
					}
				}
				else
				{
					CaramelBehaviour.ShowOkayDialog("ERR_INVALID_SEQ", null);
				}
				break;
			}
		}
		else
		{
			rubies = (int)msg.cash;
			treasureKey = msg.treasureKey;
			// hp is cast to ushort before SetCount, and treasure keys and rubies are updated
			// before the event view gets the reply.
			this._hearts.SetCount((ushort)msg.hp, -1);
			this._minimonCollectionEvent.OnRewardFairyTaleMinimonEvent(msg);
		}
	}

	private void OnSingleEventMain_BlockCollection(XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC");
		if (msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
		}
		else
		{
			this.SetState(LobbyState.BlockCollectionEvent, true);
			// The event to show is picked by openedBlockCollectionType, which is read here but not
			// set in this method. SetState runs before ActivateEvent.
			this._blockCollectionEventManager.ActivateEvent(openedBlockCollectionType, msg);
		}
	}
}
