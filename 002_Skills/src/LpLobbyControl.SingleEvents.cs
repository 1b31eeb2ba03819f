/*
 * Handlers on the lobby controller for server responses to single, time-limited events: quest and
 * block collections, lucky pockets, minimon rewards, cross-promotion, White Day, candy, coupon and
 * bingo. Most handlers log the message type first. Many then check errCode and, when it is
 * nonzero, show a dialog and return before touching any state. On success a handler either
 * switches the lobby state and passes the message to that event's manager, or loads a popup prefab
 * from Resources, instantiates it and hands it the message. Several handlers also copy the
 * server's cash, treasure key, coin or heart totals into the controller's shared fields, and some
 * read event types stored in the controller before the request was sent.
 */
using UnityEngine;

public partial class LpLobbyControl : CaramelBehaviour, Scene
{
	#region On Single Event
	/// <summary>
	/// Opens the quest-collection event. Any nonzero errCode goes to the generic error dialog, and
	/// the lobby state is left unchanged.
	/// </summary>
	private void OnSingleEventMain_QuestCollection(XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC");
		
		if(0 != msg.errCode)
		{
			TELRERO_ERROR_CODE errCode = (TELRERO_ERROR_CODE)msg.errCode;
			CaramelBehaviour.ShowErrorDialog(msg.errCode);

			return;
		}
		
		// The state switch runs before the manager is activated. The manager receives
		// openedQuestCollectionType, which this handler reads but never sets, so it must already
		// hold the type of the event being opened.
		SetState(LobbyState.QuestCollectionEvent, true);
		
		if(null != _questCollectionEventManager)
		{
			_questCollectionEventManager.ActivateEvent(openedQuestCollectionType, msg);
		}
	}
	/// <summary>
	/// Opens the lucky-pocket event. _luckyPocketEvent is used here without a null check, so it
	/// must be assigned before this response can arrive.
	/// </summary>
	public void OnSingleEventMain_LuckyPocket(XXP_TELRERO_V29_8_LuckyPocketEventMainToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC");
		
		if(0 != msg.errCode)
		{
			TELRERO_ERROR_CODE errCode = (TELRERO_ERROR_CODE)msg.errCode;
			CaramelBehaviour.ShowErrorDialog(msg.errCode);

			return;
		}
		
		SetState(LobbyState.LuckyPocketEvent, true);
		
		_luckyPocketEvent.EventMainInit(msg);
	}
	/// <summary>
	/// Handles the result of exchanging collected blocks for a reward. The reward text and the
	/// button action both depend on rewardType and on the block-collection type that was opened.
	/// </summary>
	public void OnRewardSingleEvent_BlockCollection(XXP_TELRERO_V31_6_ExchangeBlockCollectionToC msg)
	{
		// The block count is applied before the error check, so the manager takes the server's
		// collectionCount even when the exchange failed.
		_blockCollectionEventManager.SetBlockCount((int)msg.collectionCount);
		Debug.Log("XXP_TELRERO_V31_6_ExchangeBlockCollectionToC");
		
		if(0 != msg.errCode)
		{
			// Three known failures get specific localized dialogs: not enough event currency, too
			// many treasure keys, and too many reward items. Every other code falls through to the
			// generic error dialog.
			switch((TELRERO_ERROR_CODE)msg.errCode)
			{
			case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_EVENT_ITEM:		// 이벤트 재화가 부족합니다.
				CaramelBehaviour.ShowOkayDialog(StringValues.BlockCollectionNotEnough, null);
				break;
			case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:	// 보물열쇠를 더 이상 지급할 수 없습니다. 게임에 입장하여 사용한 후 시도해 주십시오. (ERR: 35)
				CaramelBehaviour.ShowOkayDialog(StringValues.ExceedTreasureKey, null, null);
				break;
			case TELRERO_ERROR_CODE.ERR_EXCEED_REWARD_ITEM:
				CaramelBehaviour.ShowOkayDialog(StringValues.ExceedRewardItem, null);
				break;
			default:
				CaramelBehaviour.ShowErrorDialog(msg.errCode);
				break;
			}

			// The pending item-event type is cleared on this failure path and again on success, so
			// it never outlives one response.
			_blockCollectionEventManager.ResetItemEventType();

			return;
		}
		
		// rewardString stays empty for BCT_TP_NONE and for any type no case lists, so the dialog
		// would then show no text.
		string rewardString = string.Empty;
		Logger.Log("msg.rewardType = " + msg.rewardType);
		// The type comes from the static instance, not from the message, so it reflects whichever
		// collection the client recorded as opened.
		BlockCollectionType type = (BlockCollectionType)instance.openedBlockCollectionType;
		System.Action onOK = null;
		
		// The rewardType values 1000, 801, 802, 803 and 400 each have their own branch, and
		// anything else falls to the final else. Each branch sets both the text and the onOK
		// action.
		if(msg.rewardType == 1000)
		{
			// Candy and Cherry use the manager's frame message. All the other listed themed types
			// share one message built from popup texts 01 and 04.
			switch(type)
			{
			case BlockCollectionType.BCT_TP_NONE:			break;
			case BlockCollectionType.BCT_TP_CANDY:			rewardString = BlockCollectionEventManager.instance.GetRewardFrameMessage();					break;
			case BlockCollectionType.BCT_TP_CHERRY:			rewardString = BlockCollectionEventManager.instance.GetRewardFrameMessage();					break;
			case BlockCollectionType.BCT_TP_COSMOS:
			case BlockCollectionType.BCT_TP_HALLOWEEN:
			case BlockCollectionType.BCT_TP_HARVEST:
			case BlockCollectionType.BCT_TP_NEWYEAR:
			case BlockCollectionType.BCT_TP_LOVEHEART:
			case BlockCollectionType.BCT_TP_STEAMPUNK:
			case BlockCollectionType.BCT_TP_TRAVEL:
			case BlockCollectionType.BCT_TP_EARTH:
			case BlockCollectionType.BCT_TP_CONCERT:
			case BlockCollectionType.BCT_TP_SPACE:
			case BlockCollectionType.BCT_TP_BIRTHDAY:
			case BlockCollectionType.BCT_TP_SNOWFIGHT:	
			case BlockCollectionType.BCT_TP_DOGYEAR:					
				string str0_2 = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_01);
				string str1_2 = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_04);
				rewardString = string.Format("{0}\n{1}", str0_2, str1_2);
				break;
			}
			// Pressing OK asks the server for the frame inventory, but only while a lobby is
			// joined. The user number is sent as a long under the key "userNo".
			onOK = delegate()
			{
				if (
					(null != Caramel.instance.joinedLobby)
					)
				{
					CaramelBehaviour.LobbyRelay(
						CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V9_5_FrameInventoryToS),
													 "userNo", (long)Caramel.instance.user._number
													 )
												 );
				}
			};
			
		}
		else if(msg.rewardType == 801)
		{
			// Example: with type Candy, the GDCouonMinimonCoupon format is filled with
			// String_Silver. A newline and the mailbox notice are then appended. The 802 and 803
			// branches are the same but pass String_Gold and String_Platinum.
			switch(type)
			{
			case BlockCollectionType.BCT_TP_NONE:			break;
			case BlockCollectionType.BCT_TP_CANDY:			
				rewardString = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Silver);
				rewardString += "\n";
				// string.Format is called with no arguments, so the mailbox text must contain no
				// {n} placeholders, or Format throws a FormatException.
				rewardString += string.Format(StringValues.ChristMasRewardCheckMailBox);
				break;
			case BlockCollectionType.BCT_TP_CHERRY:			
				rewardString = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Silver);
				rewardString += "\n";
				rewardString += string.Format(StringValues.ChristMasRewardCheckMailBox);
				break;
			case BlockCollectionType.BCT_TP_COSMOS:
			case BlockCollectionType.BCT_TP_HALLOWEEN:
			case BlockCollectionType.BCT_TP_HARVEST:
			case BlockCollectionType.BCT_TP_NEWYEAR:
			case BlockCollectionType.BCT_TP_LOVEHEART:
			case BlockCollectionType.BCT_TP_STEAMPUNK:
			case BlockCollectionType.BCT_TP_TRAVEL:
			case BlockCollectionType.BCT_TP_EARTH:
			case BlockCollectionType.BCT_TP_CONCERT:
			case BlockCollectionType.BCT_TP_SPACE:
			case BlockCollectionType.BCT_TP_BIRTHDAY:
			case BlockCollectionType.BCT_TP_SNOWFIGHT:	
			case BlockCollectionType.BCT_TP_DOGYEAR:					
				// For the themed types, the 801, 802 and 803 branches, and the final else, all
				// build the same text from popup texts 01 and 02; only Candy and Cherry vary by
				// reward tier.
				string str0_3 = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_01);
				string str1_3 = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_02);
				rewardString = string.Format("{0}\n{1}", str0_3, str1_3);
				break;
			}
			// For coupon rewards, OK calls OnMessageButtonClicked. The 802, 803 and final branches
			// do the same.
			onOK = delegate()
			{
				OnMessageButtonClicked();
			};
		}
		else if(msg.rewardType == 802)
		{
			// Same as the 801 branch, except that Candy and Cherry name String_Gold.
			switch(type)
			{
			case BlockCollectionType.BCT_TP_NONE:			break;
			case BlockCollectionType.BCT_TP_CANDY:			
				rewardString = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Gold);
				rewardString += "\n";
				rewardString += string.Format(StringValues.ChristMasRewardCheckMailBox);
				break;
			case BlockCollectionType.BCT_TP_CHERRY:			
				rewardString = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Gold);
				rewardString += "\n";
				rewardString += string.Format(StringValues.ChristMasRewardCheckMailBox);
				break;
			case BlockCollectionType.BCT_TP_COSMOS:
			case BlockCollectionType.BCT_TP_HALLOWEEN:
			case BlockCollectionType.BCT_TP_HARVEST:
			case BlockCollectionType.BCT_TP_NEWYEAR:
			case BlockCollectionType.BCT_TP_LOVEHEART:
			case BlockCollectionType.BCT_TP_STEAMPUNK:
			case BlockCollectionType.BCT_TP_TRAVEL:
			case BlockCollectionType.BCT_TP_EARTH:
			case BlockCollectionType.BCT_TP_CONCERT:
			case BlockCollectionType.BCT_TP_SPACE:
			case BlockCollectionType.BCT_TP_BIRTHDAY:
			case BlockCollectionType.BCT_TP_SNOWFIGHT:	
			case BlockCollectionType.BCT_TP_DOGYEAR:					
				string str0_4 = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_01);
				string str1_4 = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_02);
				rewardString = string.Format("{0}\n{1}", str0_4, str1_4);
				break;
			}
			onOK = delegate()
			{
				OnMessageButtonClicked();
			};
		}
		else if(msg.rewardType == 803)
		{
			// Same as the 801 branch, except that Candy and Cherry name String_Platinum.
			switch(type)
			{
			case BlockCollectionType.BCT_TP_NONE:			break;
			case BlockCollectionType.BCT_TP_CANDY:			
				rewardString = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Platinum);
				rewardString += "\n";
				rewardString += string.Format(StringValues.ChristMasRewardCheckMailBox);
				break;
			case BlockCollectionType.BCT_TP_CHERRY:			
				rewardString = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Platinum);
				rewardString += "\n";
				rewardString += string.Format(StringValues.ChristMasRewardCheckMailBox);
				break;
			case BlockCollectionType.BCT_TP_COSMOS:
			case BlockCollectionType.BCT_TP_HALLOWEEN:
			case BlockCollectionType.BCT_TP_HARVEST:
			case BlockCollectionType.BCT_TP_NEWYEAR:
			case BlockCollectionType.BCT_TP_LOVEHEART:
			case BlockCollectionType.BCT_TP_STEAMPUNK:
			case BlockCollectionType.BCT_TP_TRAVEL:
			case BlockCollectionType.BCT_TP_EARTH:
			case BlockCollectionType.BCT_TP_CONCERT:
			case BlockCollectionType.BCT_TP_SPACE:
			case BlockCollectionType.BCT_TP_BIRTHDAY:
			case BlockCollectionType.BCT_TP_SNOWFIGHT:	
			case BlockCollectionType.BCT_TP_DOGYEAR:					
				string str0_5 = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_01);
				string str1_5 = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_02);
				rewardString = string.Format("{0}\n{1}", str0_5, str1_5);
				break;
			}

			onOK = delegate()
			{
				OnMessageButtonClicked();
			};
		}
		else if(msg.rewardType == 400)
		{
			// In the 400 branch, rewardParam is cast to MinimonList to look up a minimon name for
			// Candy and Cherry. The themed types use popup texts 01 and 03.
			switch(type)
			{
			case BlockCollectionType.BCT_TP_NONE:			break;
			case BlockCollectionType.BCT_TP_CANDY:			
				rewardString = 
					string.Format(StringValues.GTPopupResultMinimon, 
								  MinimonManager.GetMinimonName((MinimonList)msg.rewardParam)
								  );
				break;
			case BlockCollectionType.BCT_TP_CHERRY:			
				rewardString = 
					string.Format(StringValues.GTPopupResultMinimon, 
								  MinimonManager.GetMinimonName((MinimonList)msg.rewardParam)
								  );
				break;
			case BlockCollectionType.BCT_TP_COSMOS:
			case BlockCollectionType.BCT_TP_HALLOWEEN:
			case BlockCollectionType.BCT_TP_HARVEST:
			case BlockCollectionType.BCT_TP_NEWYEAR:
			case BlockCollectionType.BCT_TP_LOVEHEART:
			case BlockCollectionType.BCT_TP_STEAMPUNK:
			case BlockCollectionType.BCT_TP_TRAVEL:
			case BlockCollectionType.BCT_TP_EARTH:
			case BlockCollectionType.BCT_TP_CONCERT:
			case BlockCollectionType.BCT_TP_SPACE:
			case BlockCollectionType.BCT_TP_BIRTHDAY:
			case BlockCollectionType.BCT_TP_SNOWFIGHT:	
			case BlockCollectionType.BCT_TP_DOGYEAR:					
				string str0_1 = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_01);
				string str1_1 = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_03);
				rewardString = string.Format("{0}\n{1}", str0_1, str1_1);
				break;
			}
			// Only this branch sends OK to OnMinimonButtonClicked instead of the message handler.
			onOK = delegate()
			{
				OnMinimonButtonClicked();
			};
		}
		else
		{
			//포인트
			// msg.rewardParam, param명
			switch(type)
			{
			case BlockCollectionType.BCT_TP_NONE:			break;
			case BlockCollectionType.BCT_TP_CANDY:			
				rewardString = GiftListItem.GetGiftRewardString(msg.rewardType, (int)msg.rewardParam);
				rewardString += "\n";
				rewardString += string.Format(StringValues.ChristMasRewardCheckMailBox);
				break;
			case BlockCollectionType.BCT_TP_CHERRY:
				rewardString = GiftListItem.GetGiftRewardString(msg.rewardType, (int)msg.rewardParam);
				rewardString += "\n";
				rewardString += string.Format(StringValues.ChristMasRewardCheckMailBox);
				break;
			case BlockCollectionType.BCT_TP_COSMOS:
			case BlockCollectionType.BCT_TP_HALLOWEEN:
			case BlockCollectionType.BCT_TP_HARVEST:
			case BlockCollectionType.BCT_TP_NEWYEAR:
			case BlockCollectionType.BCT_TP_LOVEHEART:
			case BlockCollectionType.BCT_TP_STEAMPUNK:
			case BlockCollectionType.BCT_TP_TRAVEL:
			case BlockCollectionType.BCT_TP_EARTH:
			case BlockCollectionType.BCT_TP_CONCERT:
			case BlockCollectionType.BCT_TP_SPACE:
			case BlockCollectionType.BCT_TP_BIRTHDAY:
			case BlockCollectionType.BCT_TP_SNOWFIGHT:	
			case BlockCollectionType.BCT_TP_DOGYEAR:					
				string str0 = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_01);
				string str1 = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_02);
				rewardString = string.Format("{0}\n{1}", str0, str1);
				break;
			}
			onOK = delegate()
			{
				OnMessageButtonClicked();
			};
		}

		// Totals are applied only after the text is chosen and before the dialog opens. rubies
		// takes the server's cash and the manager moves to curSeq, so the lobby is already updated
		// while the dialog is showing.
		rubies = (int)msg.cash;
		_blockCollectionEventManager.SetCurIndex(msg.curSeq);
		_blockCollectionEventManager.ResetItemEventType();
		CaramelBehaviour.ShowOkayDialog(rewardString, onOK, null);
	}
	
	/// <summary>
	/// Shows the quest-collection reward popup. There is no errCode check here, and the prefab is
	/// chosen from openedQuestCollectionType.
	/// </summary>
	public void OnRewardSingleEvent_QuestCollection(XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V31_7_QuestCollectionEventRewardToC");

		string path = null;

		// A type with no case leaves path null, so the IsNullOrEmpty check below skips the popup
		// entirely.
		switch((QuestCollectionType)openedQuestCollectionType)
		{
		case QuestCollectionType.QCT_TP_CHRISTMAS:			path = "Prefabs/EtcPopup/QuestCollectionEventRewardPopup_Christmas";		break;
		case QuestCollectionType.QCT_TP_VALENTINE_DAY:		path = "Prefabs/EtcPopup/QuestCollectionEventRewardPopup_ValentineDay";		break;
		case QuestCollectionType.QCT_TP_GREEN_FESTIVAL:		path = "Prefabs/EtcPopup/QuestCollectionEventRewardPopup_GreenFestival";		break;
		case QuestCollectionType.QCT_TP_ROSE_FESTIVAL:		path = "Prefabs/EtcPopup/QuestCollectionEventRewardPopup_RoseFestival";		break;
		case QuestCollectionType.QCT_TP_BROWN_LUV_CONY:		path = "Prefabs/EtcPopup/QuestCollectionEventRewardPopup_JulyEvent";			break;
		case QuestCollectionType.QCT_TP_SAMBA_FESTIVAL:		path = "Prefabs/EtcPopup/QuestCollectionEventRewardPopup_SambaCarnival";		break;
		}

		if(!string.IsNullOrEmpty(path))
		{
			// Resources.Load returns null when no asset exists at the path, and that case is
			// skipped.
			var prefab = Resources.Load(path);

			if(null != prefab)
			{
				var obj = Instantiate(prefab) as GameObject;
				obj.name = "questCollectionEventRewardPopup";
				QuestCollectionEventRewardPopup popup = obj.GetComponent<QuestCollectionEventRewardPopup>();
				
				if(null != popup)
				{
					popup.ShowPopup(msg);
				}
			}
		}
	}
	
	/// <summary>
	/// Handles the fairy-tale minimon reward. Its error mapping matches the White Day reward
	/// handler below.
	/// </summary>
	public void OnRewardSingleEvent_MinimonColection(XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC msg)
	{
		Debug.Log("XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC");
		
		if(0 != msg.errCode)
		{
			switch((TELRERO_ERROR_CODE)msg.errCode)
			{
			case TELRERO_ERROR_CODE.ERR_INVALID_SEQ:				// 정해진 저금알을 깨뜨리지 않았습니다.
				CaramelBehaviour.ShowOkayDialog("ERR_INVALID_SEQ", null);
				break;
			// An already-claimed reward shows nothing, but the handler still returns before any
			// state is updated.
			case TELRERO_ERROR_CODE.ERR_AREADY_REWARDED:			// 이미 보상을 받았습니다.
				break;
			case TELRERO_ERROR_CODE.ERR_NOT_COMPLEATED_MISSION:	// 미션이 완료되지 않았습니다.
				CaramelBehaviour.ShowOkayDialog("ERR_NOT_COMPLEATED_MISSION", null);
				break;
			case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:	// 보물열쇠를 더 이상 지급할 수 없습니다. 게임에 입장하여 사용한 후 시도해 주십시오. (ERR: 35)
				CaramelBehaviour.ShowOkayDialog(StringValues.ExceedTreasureKey, null);
				break;
			case TELRERO_ERROR_CODE.ERR_EXCEED_REWARD_ITEM:			// 인벤토리가 모두 찼습니다.
				CaramelBehaviour.ShowOkayDialog(StringValues.ExceedInventory, null);
				break;
			default:
				CaramelBehaviour.ShowErrorDialog(msg.errCode);
				break;
			}
			return;
		}

		// On success, cash, treasure keys and hearts come from the message. hp is narrowed to
		// ushort before it is stored, and only then is the message passed to the event object.
		rubies = (int)msg.cash;
		treasureKey = msg.treasureKey;
		_hearts.SetCount((ushort)msg.hp, -1);

		if(null != _minimonCollectionEvent)
		{
			_minimonCollectionEvent.OnRewardFairyTaleMinimonEvent(msg);
		}
	}

	/// <summary>
	/// Only failures are acted on here: the three cross-promotion errors show their code name, and
	/// others get the generic dialog. A zero errCode does nothing beyond the log.
	/// </summary>
	public void OnLineGameCrossPromotionAdvertiserCookieInfo(XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC");

		if(0 != msg.errCode)
		{
			switch((TELRERO_ERROR_CODE)msg.errCode)
			{
			case TELRERO_ERROR_CODE.ERR_LINE_CROSSPROMOTION_INVALID_COOKIE:
				CaramelBehaviour.ShowOkayDialog("LINE_CROSSPROMOTION_INVALID_COOKIE", null);
				break;
			case TELRERO_ERROR_CODE.ERR_LINE_CROSSPROMOTION_NOT_OPENED:
				CaramelBehaviour.ShowOkayDialog("LINE_CROSSPROMOTION_NOT_OPENED", null);
				break;
			case TELRERO_ERROR_CODE.ERR_LINE_CROSSPROMOTION_STOPPED:
				CaramelBehaviour.ShowOkayDialog("LINE_CROSSPROMOTION_STOPPED", null);
				break;
			default:
				CaramelBehaviour.ShowErrorDialog(msg.errCode);
				break;
			}
		}
	}
	
	/// <summary>
	/// Same handling as the advertiser response, applied to the publisher cookie reply.
	/// </summary>
	public void OnLineGameCrossPromotionPublisherCookieInfo(XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC");

		if(0 != msg.errCode)
		{
			switch((TELRERO_ERROR_CODE)msg.errCode)
			{
			case TELRERO_ERROR_CODE.ERR_LINE_CROSSPROMOTION_INVALID_COOKIE:
				CaramelBehaviour.ShowOkayDialog("LINE_CROSSPROMOTION_INVALID_COOKIE", null);
				break;
			case TELRERO_ERROR_CODE.ERR_LINE_CROSSPROMOTION_NOT_OPENED:
				CaramelBehaviour.ShowOkayDialog("LINE_CROSSPROMOTION_NOT_OPENED", null);
				break;
			case TELRERO_ERROR_CODE.ERR_LINE_CROSSPROMOTION_STOPPED:
				CaramelBehaviour.ShowOkayDialog("LINE_CROSSPROMOTION_STOPPED", null);
				break;
			default:
				CaramelBehaviour.ShowErrorDialog(msg.errCode);
				break;
			}
		}
	}
	
	/// <summary>
	/// Shows the cross-promotion reward popup without checking errCode. The loaded prefab is not
	/// null-checked, so it must exist at this path.
	/// </summary>
	public void OnRewardLineGameCrossPromotion(XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC");

		var prefab = Resources.Load("Prefabs/EtcPopup/CrossPromotionRewardPopup");
		var obj = Instantiate(prefab) as GameObject;
		// This popup gets the same object name as the quest-collection reward popup, so the two
		// cannot be told apart by name.
		obj.name = "questCollectionEventRewardPopup";
		CrossPromotionRewardPopup popup = obj.GetComponent<CrossPromotionRewardPopup>();
		
		if(null != popup)
		{
			popup.ShowPopup(msg);
		}
	}
	#endregion
	
	#region on single event
	/// <summary>
	/// The Valentine reward reuses the Christmas reward prefab and its ChristmasEventRewardPopup
	/// component, which is given the Valentine message.
	/// </summary>
	public void OnValentineDayEventReward(XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC");
		
		var prefab = Resources.Load("Prefabs/EtcPopup/ChristmasEventRewardPopup");
		var obj = Instantiate(prefab) as GameObject;
		obj.name = "ChristmasEventRewardPopup";
		ChristmasEventRewardPopup popup = obj.GetComponent<ChristmasEventRewardPopup>();
		
		if(null != popup)
		{
			popup.ShowPopup(msg);
		}
	}
	
	/// <summary>
	/// Opens the White Day minimon event. Any nonzero errCode goes to the generic dialog.
	/// </summary>
	private void OnWhiteDayEventMain(XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC");
		
		if (0 != msg.errCode)
		{
			TELRERO_ERROR_CODE errCode = (TELRERO_ERROR_CODE)msg.errCode;
			CaramelBehaviour.ShowErrorDialog(msg.errCode);
			return;
		}
		
		// If the minimon hatch state is active, it is closed first, so the switch to WhiteDay
		// starts from the common lobby state rather than on top of the hatch view.
		if(pCurrState == LobbyState.MinimonHatch)
		{
			OnCloseCommonLobbyState();
		}

		SetState(LobbyState.WhiteDay, true);
		
		if(null != _whitedayEventMain)
		{
			_whitedayEventMain.InitWhiteDayEventMain(msg);
		}
	}
	
	/// <summary>
	/// Handles the White Day minimon reward. Errors are mapped as in the fairy-tale handler, and an
	/// already-claimed reward returns silently.
	/// </summary>
	private void OnRewardWhiteDay(XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC");
		
		if (0 != msg.errCode)
		{
			switch((TELRERO_ERROR_CODE)msg.errCode)
			{
			case TELRERO_ERROR_CODE.ERR_INVALID_SEQ:				// 정해진 저금알을 깨뜨리지 않았습니다.
				CaramelBehaviour.ShowOkayDialog("ERR_INVALID_SEQ", null);
				break;
			case TELRERO_ERROR_CODE.ERR_AREADY_REWARDED:			// 이미 보상을 받았습니다.
				break;
			case TELRERO_ERROR_CODE.ERR_NOT_COMPLEATED_MISSION:	// 미션이 완료되지 않았습니다.
				CaramelBehaviour.ShowOkayDialog("ERR_NOT_COMPLEATED_MISSION", null);
				break;
			case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:	// 보물열쇠를 더 이상 지급할 수 없습니다. 게임에 입장하여 사용한 후 시도해 주십시오. (ERR: 35)
				CaramelBehaviour.ShowOkayDialog(StringValues.ExceedTreasureKey, null);
				break;
			case TELRERO_ERROR_CODE.ERR_EXCEED_REWARD_ITEM:			// 인벤토리가 모두 찼습니다.
				CaramelBehaviour.ShowOkayDialog(StringValues.ExceedInventory, null);
				break;
			default:
				CaramelBehaviour.ShowErrorDialog(msg.errCode);
				break;
			}
			return;
		}
		
		
		// Unlike the fairy-tale handler, success here updates rubies and treasure keys but leaves
		// the hearts untouched.
		rubies = (int)msg.cash;
		treasureKey = msg.treasureKey;
		if(null != _whitedayEventMain)
		{
			_whitedayEventMain.OnRewardWhiteDayMinimon(msg);
		}
	}
	
	/// <summary>
	/// Opens the candy-removal event popup after the usual error check.
	/// </summary>
	private void OnWhiteDayCandyEventMain(XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC");
		
		if (0 != msg.errCode)
		{
			TELRERO_ERROR_CODE errCode = (TELRERO_ERROR_CODE)msg.errCode;
			CaramelBehaviour.ShowErrorDialog(msg.errCode);
			return;
		}
		
		var prefab = Resources.Load("Prefabs/Minimon/DeleteCandyEvent");
		var obj = Instantiate(prefab) as GameObject;
		obj.name = "DeleteCandyEvent";
		DeleteCandyEventPopup popup = obj.GetComponent<DeleteCandyEventPopup>();
		// The popup's transform is offset by 18 through AdjustPosition before the popup receives
		// the message.
		AdjustPosition(popup.transform, 18f);
		if(null != popup)
		{
			popup.CandyEventMain(msg);
		}
	}
	
	/// <summary>
	/// Shows the White Day candy reward popup with no errCode check.
	/// </summary>
	private void OnRewardWhiteDayCandy(XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC msg)
	{
		Debug.Log("XXP_TELRERO_V29_4_RewardItemPacakgeToC");
		
		var prefab = Resources.Load("Prefabs/EtcPopup/CandyRewardPopup");
		var obj = Instantiate(prefab) as GameObject;
		obj.name = "CandyRewardPopup";
		CandyRewardPopup popup = obj.GetComponent<CandyRewardPopup>();
		
		if(null != popup)
		{
			popup.ShowPopup(msg);
		}
	}
	
	/// <summary>
	/// Shows the coupon popup for this message. There is no error check, and a missing component
	/// only skips ShowPopup.
	/// </summary>
	private void OnDravaRia2Coupon(XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC");
		
		var prefab = Resources.Load("Prefabs/EtcPopup/Pop2CouponPopup");
		var obj = Instantiate(prefab) as GameObject;
		obj.name = "Pop2CouponPopup";
		Pop2CouponPopup popup = obj.GetComponent<Pop2CouponPopup>();
		
		if(null != popup)
		{
			popup.ShowPopup(msg);
		}
	}
	
	/// <summary>
	/// Handles opening a lucky pocket. The open button is unlocked before the error check, so it
	/// becomes usable again whether the request succeeded or failed.
	/// </summary>
	private void OnNewYearPorketReward(XXP_TELRERO_V29_8_GotchaLuckyPocketToC msg)
	{
		Debug.Log("XXP_TELRERO_V29_8_GotchaLuckyPocketToC");
		_luckyPocketEvent.UnlockOpenButton();
		
		if (msg.errCode != 0)
		{
			switch((TELRERO_ERROR_CODE)msg.errCode)
			{
			// A missing pocket shows a localized message. An invalid pocket type shows its raw
			// code name.
			case TELRERO_ERROR_CODE.ERR_NEWYEAR_NOT_ENOUGH_POCKET:				// 나비복주머니가 없습니다.
				CaramelBehaviour.ShowOkayDialog(StringValues.LuckyBagNoHave, null);
				break;
			case TELRERO_ERROR_CODE.ERR_NEWYEAR_INVALID_POCKET_TYPE:			// 복주머니 타입이 올바르지 않습니다.
				CaramelBehaviour.ShowOkayDialog("ERR_NEWYEAR_INVALID_POCKET_TYPE", null);
				break;
			default:
				CaramelBehaviour.ShowErrorDialog(msg.errCode);
				break;
			}

			return;
		}
		
		if(null != _luckyPocketEvent)
		{
			_luckyPocketEvent.OpenRewardToC(msg);
		}

		// Cash, treasure keys and coins are assigned after OpenRewardToC has run, not before it.
		rubies = (int)msg.cash;
		treasureKey = msg.treasureKey;
		popcoins = (int)msg.coin;
	}
	
	/// <summary>
	/// Fills in the lucky-pocket result popup. If the popup field is null, the message is dropped.
	/// </summary>
	private void OnGetNewYearPocket(XXP_TELRERO_V29_8_RewardLuckyPocketToC msg)
	{
		Debug.Log("XXP_TELRERO_V29_8_RewardLuckyPocketToC");
		
		if(null != _luckyPocketResultPopup)
		{
			// The call that sets the bag type, the count and the better-reward flag is handed to
			// DoActiveTask. The popup object is activated only after that.
			_luckyPocketResultPopup.DoActiveTask(()=>{
				_luckyPocketResultPopup.SetGainLuckyBag(msg.luckyPocketType, msg.luckyPocketCount, msg.isBetterRewardMsg);
			});
			
			_luckyPocketResultPopup.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Opens the bingo quest event. Any nonzero errCode goes to the generic dialog.
	/// </summary>
	private void RecvBingoQuest_Init(XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC kcMessage)
	{
		Debug.Log("LpLobbyControl::RecvBingoQuest_Init");
		
		if (0 != kcMessage.errCode)
		{
			TELRERO_ERROR_CODE errCode = (TELRERO_ERROR_CODE)kcMessage.errCode;
			CaramelBehaviour.ShowErrorDialog(kcMessage.errCode);
			return;
		}

		// SetState is skipped when the lobby is already in BingoQuest, so a repeated response
		// reinitializes the board without re-entering the state.
		if (LobbyState.BingoQuest != pCurrState)
		{
			SetState(LobbyState.BingoQuest, true);
		}
		
		if(null != _BingoQuest)
		{
			_BingoQuest.InitBingoQuest(kcMessage);
		}

	}
	#endregion
}
