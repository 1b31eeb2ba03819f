/*
 * Handles the lobby's server messages. OnRelayLobby takes a batch of messages, switches on each
 * message's protocol ID and passes it, cast to its concrete type, to a matching handler; most of
 * those handlers are defined elsewhere in this partial class. The handlers shown here copy server
 * values such as rubies, popcoins, treasure keys and chests into lobby fields, change the lobby
 * state, and forward the message to panels such as the shop, the minimon fusion and evolution
 * screens, and the gem box. OnSingleGameStart rebuilds startupSequence, the ordered list of
 * reactions a single-play start goes through, and then runs its first step. The minimon, sally and
 * cashback handlers check the error code before touching any state.
 */
using System.Linq;
using System;

using Share;
using XDR;
using UI;
using Event;

using UnityEngine;

using WWW = Calvirix.Blend.WWW;

public partial class LobbyControl : CaramelBehaviour, Scene
{
	#region Inherited

	/// <summary>
	/// Handles the server's reply to a single-play start request. The reply is accepted only while
	/// the lobby is ready for single play and the startup sequence is parked on a WaitForSinglePlay
	/// step. On success it stores the game values from the message and queues the steps that
	/// actually start the game.
	/// </summary>
	void OnSingleGameStart(XXP_TELRERO_V31_6_PreSinglePlayStartToC msg)
	{
		// While readyForSinglePlay is false the reply is ignored completely, so even the
		// last-lobby id below is not saved.
		if (!readyForSinglePlay) return;

		// The joined lobby's id is saved before the sequence and error checks, so it is stored
		// even when this reply is later rejected or carries an error code.
		Lobby n = caramel.joinedLobby;
		if (n != null) LastLobby.Save(n._id);

		try
		{
			// Only a sequence whose first step is WaitForSinglePlay accepts the reply, and that
			// sequence is emptied right away. If the first step is anything else, this reply
			// counts as one that has already been handled and is dropped. This keeps a second copy
			// of the message from queuing the start steps twice.
			IReaction front = startupSequence[0];
			if (front is WaitForSinglePlay)
			{
				startupSequence.Clear();
			}
			else
			{
				Logger.LogWarning("already step in 'WaitForSinglePlay'");
				return;
			}
		}
		catch (Exception e)
		{
			// Any exception thrown while reading or clearing the first step is logged as a warning
			// and an error, and the handler returns without starting the game.
			Logger.LogWarning(e.StackTrace);
			Logger.LogError(e.Message);
			return;
		}

		Logger.LogWarning("XXP_LINEPANGPANG_V31_4_PreSinglePlayStartToC");

		// By this point the sequence has already been cleared, so after an error it stays empty.
		// The scheduled "UnlockInput" invoke is cancelled and input is unlocked at once, which
		// stops a delayed unlock from firing again later.
		if (msg.errCode != 0)
		{
			ShowErrorDialog(msg.errCode);
			var ui = UIManager.instance;
			ui.CancelInvoke("UnlockInput");
			ui.UnlockInput();
			return;
		}

		// The side menu is hidden and the game sequence number is stored; SavePaymentInfo sends
		// this number with the purchase report for the same game.
		_sideMenuControl.gameObject.SetActive(false);
		gameSequence = msg.gameSeq;
		started = msg.startDate;
		// The server sends cash in a wider numeric type, and it is narrowed to int for the rubies
		// property.
		rubies = (int)msg.cash;
		_treasures = msg.treasure;
		_bingoTickets = msg.bingoTicket;
		_leagueTickets = msg.leagueTicket;
		_eventBlocks = msg.eventBlock;
		// The last-week score rate and score are stored together; the code reads them from
		// separate message fields and treats them as independent values.
		_insertTicketRatio = msg.lastWeekScoreRate;
		_lastWeekScore = msg.lastWeekScore;

		// The scoreboard's paused-time count starts from zero for this game, and the scoreboard is
		// marked as paused in game until later steps run.
		Scoreboard.instance.ResetPausedTime();
		Scoreboard.instance.pausedInGame = true;
		// When a rare item is enabled, the sequence is cleared again and a RareItemFindout step
		// built from the first entry of rareItemInfo goes in first. That gives [RareItemFindout,
		// StartImmediately]; without a rare item the sequence is just [StartImmediately].
		if (msg.enableRareItem)
		{
			startupSequence.Clear();
			var f = msg.rareItemInfo[0];
			startupSequence.Add(new RareItemFindout(f));
		}

		// StartImmediately always goes in last and carries the hp from the message. Only the first
		// queued step is run here, through React(this).
		startupSequence.Add(new StartImmediately(msg.hp));
		startupSequence.First().React(this);
	}

	/// <summary>
	/// Builds a purchase report message of the given type for the current game and hands it to the
	/// scoreboard to store. The game sequence sent is the one saved by OnSingleGameStart, so this
	/// call needs that reply to have been processed first.
	/// </summary>
	public void SavePaymentInfo(Type type)
	{
		// The RareItem flag is tested as a bit in itemSettings. For example, when itemSettings has
		// RareItem set together with other flags, the result is still true, because only that bit
		// is checked.
		var buyRareItem = (itemSettings & CalvirixItem.RareItem) != 0;
		var userNumber = CaramelBehaviour.caramel.user._number;

		// MakeMessage receives the message type followed by field names, each paired with its
		// value. buyRareItemCode is the item code widened to Int64 when a rare item was bought,
		// and 0 when it was not.
		var m = CaramelBehaviour.MakeMessage(type,
		                                     "userNo", (Int64)userNumber,
		                                     "gameSeq", gameSequence,
		                                     "buyGameItemCodeList", itemShop.purchasedItems,
		                                     "useInventoryItemList", itemShop.spinItems,
		                                     "buyRareItem", buyRareItem,
		                                     "buyRareItemCode", buyRareItem ? (Int64)_itemCode : 0);

		Scoreboard.instance.SavePaymentInfo(m);
	}

	/// <summary>
	/// Runs when social loading finishes. If the flavor is marked gone and the user is signed in
	/// with Caramel.SNS.Line, a dialog tells them to sync friends.
	/// </summary>
	void OnLoadingSocial(Flavor flavor)
	{
		Logger.Log("OnLoadingSocial");

		// The dialog gets the same callback for both of its actions, so whichever one the user
		// picks, the app returns to the title screen.
		if (flavor.gone && caramel.SignedinAs(Caramel.SNS.Line))
			ShowOkayDialog(StringValues.SyncLineFriend,
			               () => Bootstrap.instance.GotoTitle(),
			               () => Bootstrap.instance.GotoTitle());
	}

	#endregion

	#region Popup Protocols

	/// <summary>
	/// Read-only view of _freeRareItemShow, which only the RareItemEventDisplay case of
	/// OnRelayLobby sets from the message's isShow value.
	/// </summary>
	public bool freeRareItemShow { get { return _freeRareItemShow; } }

	/// <summary>
	/// Dispatches every message in the batch, in order, by comparing its GetID value with each
	/// message class's protocolID. A message whose ID matches no case is skipped without any log.
	/// Because the messages run in array order, state written by an earlier message, such as
	/// currency counts or the lobby state, is already in place when later messages in the same
	/// batch are handled.
	/// </summary>
	void OnRelayLobby(IMessage[] messages)
	{
		foreach (var message in messages)
		{
			switch (message.GetID())
			{
				case XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC.protocolID:
					// Each case casts with "as". If the object is not of the expected class, the
					// handler receives null instead of an exception, and only the handlers that
					// check for null are protected from it.
					OnOpenBlockCollectionEvent(message as XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC);
					break;

				case XXP_TELRERO_V30_7_ExchangeSallyBlockToC.protocolID:
					TraceProtocol("XXP_TELRERO_V30_7_ExchangeSallyBlockToC"); 
					OnExchangeSally(message as XXP_TELRERO_V30_7_ExchangeSallyBlockToC);
					break;

				case XXP_TELRERO_V29_8_RewardLuckyPocketToC.protocolID:
					TraceProtocol("XXP_TELRERO_V29_8_RewardLuckyPocketToC"); 
					OnGetNewYearPocket(message as XXP_TELRERO_V29_8_RewardLuckyPocketToC);
					break;

				case XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC"); 				
					OnDravaRia2Coupon(message as XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC);	
					break;

				case XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC"); 
					OnRewardWhiteDayCandy(message as XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC);
					break;

				case XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC"); 
					OnWhiteDayCandyEventMain(message as XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC);
					break;

				case XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC");
					OnRewardWhiteDay(message as XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC);
					break;

				case XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC.protocolID:
					TraceProtocol("XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC");
					OnSallyEventInfo(message as XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC);
					break;

				case XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC"); 
					OnWhiteDayEventMain(message as XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC);
					break;

				case XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC"); 
					OnValentineDayEventReward(message as XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC);
					break;

				case XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC");
					OnSingleEventMain_BlockCollection(message as XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC);
					break;

				case XXP_TELRERO_V31_6_ExchangeBlockCollectionToC.protocolID:
					TraceProtocol("XXP_TELRERO_V31_6_ExchangeBlockCollectionToC"); 
					OnRewardSingleEvent_BlockCollection(message as XXP_TELRERO_V31_6_ExchangeBlockCollectionToC);
					break;

				case XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC"); 					
					OnSingleEventMain_QuestCollection(message as XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC);
					break;

				case XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC");
					OnRewardSingleEvent_QuestCollection(message as XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC);
					break;

				case XXP_TELRERO_V29_8_LuckyPocketEventMainToC.protocolID:
					TraceProtocol("XXP_TELRERO_V29_8_LuckyPocketEventMainToC");
					OnSingleEventMain_LuckyPocket(message as XXP_TELRERO_V29_8_LuckyPocketEventMainToC);
					break;

				case XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC.protocolID:
					TraceProtocol("XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC");
					OnRewardSingleEvent_MinimonColection(message as XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC);
					break;

				case XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC");
					OnRewardLineGameCrossPromotion(message as XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC);
					break;

				case XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC");
					OnLineGameCrossPromotionAdvertiserCookieInfo(message as XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC);
					break;

				case XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC");
					OnLineGameCrossPromotionPublisherCookieInfo(message as XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC);
					break;

				case XXP_TELRERO_V29_8_GotchaLuckyPocketToC.protocolID:
					TraceProtocol("XXP_TELRERO_V29_8_GotchaLuckyPocketToC"); 
					OnNewYearPorketReward(message as XXP_TELRERO_V29_8_GotchaLuckyPocketToC);
					break;

				case XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC");
					OnBuyBingoTicket(message as XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC);
					break;

				case XXP_LINEPANGPANG_V29_9_GotchBingoPetToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V29_9_GotchBingoPetToC"); 
					OnGotchBingo(message as XXP_LINEPANGPANG_V29_9_GotchBingoPetToC);
					break;

				case XXP_LINEPANGPANG_V29_9_ResetBingoToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V29_9_ResetBingoToC");
					OnBingoReset(message as XXP_LINEPANGPANG_V29_9_ResetBingoToC);
					break;

				case XXP_LINEPANGPANG_V29_9_BingoEventMainToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V29_9_BingoEventMainToC");
					OnBingoEventMain(message as XXP_LINEPANGPANG_V29_9_BingoEventMainToC);
					break;

				case XXP_TELRERO_V29_4_BuyItemPackageToC.protocolID:
					TraceProtocol("XXP_TELRERO_V29_4_BuyItemPackageToC");
					OnBuyItemPackage(message as XXP_TELRERO_V29_4_BuyItemPackageToC);
					break;

				case XXP_TELRERO_V29_4_ItemPackageInfoToC.protocolID:
					TraceProtocol("XXP_TELRERO_V29_4_ItemPackageInfoToC");
					OnItemPackageInfo(message as XXP_TELRERO_V29_4_ItemPackageInfoToC);
					break;

				case XXP_TELRERO_V29_4_RewardItemPacakgeToC.protocolID:
					TraceProtocol("XXP_TELRERO_V29_4_RewardItemPacakgeToC");
					// This handler is named in lower camel case, unlike the others; it is called
					// as it stands.
					rewardItemPackage(message as XXP_TELRERO_V29_4_RewardItemPacakgeToC);
					break;

				case XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToC.protocolID:
					TraceProtocol("XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToC"); 
					DailyinfoPopupToc(message as XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToC);
					break;

				case XXP_LINEPANGPANG_V25_QuestCompleteToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V25_QuestCompleteToC");
					OnQuestComplete(message as XXP_LINEPANGPANG_V25_QuestCompleteToC);
					break;

				// The quest-start message carries no data used here; it only opens the
				// quest-enable popup with true.
				case XXP_LINEPANGPANG_V25_QuestStartToC.protocolID:
					Logger.Log("XXP_LINEPANGPANG_V25_QuestStartToC");
					PopQuestEnablePopup(true);
					break;

				case XXP_TELRERO_V31_QuestImmediateCommitToC.protocolID:				//퀘스트 완료리워드
					TraceProtocol("XXP_TELRERO_V31_QuestImmediateCommitToC");
					OnQuestImmediateCommit(message as XXP_TELRERO_V31_QuestImmediateCommitToC);
					break;

				case XXP_TELRERO_V31_1_QuestMainToC.protocolID:
					TraceProtocol("XXP_TELRERO_V31_1_QuestMainToC"); 						// 퀘스트
					OnQuestMain(message as XXP_TELRERO_V31_1_QuestMainToC);
					break;

				case XXP_TELRERO_V30_9_LeagueInfoToC.protocolID:
					TraceProtocol("XXP_TELRERO_V30_9_LeagueInfoToC");
					OnLeagueInfo(message as XXP_TELRERO_V30_9_LeagueInfoToC);
					break;

				case CYLERIX_TELRERO_V30_9_LastLeagueRankingToC.protocolID:
					TraceProtocol("CYLERIX_TELRERO_V30_9_LastLeagueRankingToC");
					OnLastLeagueRanking(message as CYLERIX_TELRERO_V30_9_LastLeagueRankingToC);
					break;

				// The treasure key shop message is not handled here; it is cached in the joined
				// lobby's _extras map under its protocol ID. A later message with the same ID
				// replaces the earlier one, and nothing is stored when no lobby is joined.
				case XXP_LINEPANGPANG_V24_TreasureKeyShopToC.protocolID:
					var value = message as XXP_LINEPANGPANG_V24_TreasureKeyShopToC;
                    if (value != null)
                    {
                        if (caramel.joinedLobby != null)
                        {
						    caramel.joinedLobby._extras[message.GetID()] = message;
                        }
                    }
					break;

				case XXP_TELRERO_V30_5_OpenCashBackEventToC.protocolID:
					TraceProtocol("XXP_TELRERO_V30_5_OpenCashBackEventToC");
					OnOpenCashBackEvent(message as XXP_TELRERO_V30_5_OpenCashBackEventToC);
					break;

				case XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC.protocolID:
					TraceProtocol("XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC");
					OnAcceptLeagueGiftInMailBox(message as XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC);
					break;

				// A direct cast is used here, so a message object of another class with this ID
				// would throw InvalidCastException instead of passing null. The isShow flag
				// becomes the value read through freeRareItemShow.
				case XXP_LINEPANGPANG_V23_RareItemEventDisplayToC.protocolID:
					Logger.Log("XXP_LINEPANGPANG_V23_RareItemEventDisplayToC");
					var notice = (XXP_LINEPANGPANG_V23_RareItemEventDisplayToC)message;
					_freeRareItemShow = notice.isShow;
					break;

				// The remaining coupon time comes in seconds and is shown as hours and minutes.
				// TimeSpan.Hours is the hour part from 0 to 23, without whole days, and seconds
				// are dropped. For example, 5400 seconds shows 1 and 30, and 90000 seconds shows 1
				// and 0.
				case XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC.protocolID:
					Logger.Log("XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC");
					var leftMessage = (XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC)message;
					var leftValue = TimeSpan.FromSeconds(leftMessage.remainSec);
					var leftText = string.Format(StringValues.BC_LeftCouponTime, leftValue.Hours.ToString(), leftValue.Minutes.ToString());
					ShowOkayDialog(leftText);
					break;

				case XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToC.protocolID:
					TraceProtocol("XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToC");
					OnAcceptGiftPackageInMailBox(message as XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToC);
					break;

				case XXP_LINEPANGPANG_V21_PopupCouponToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V21_PopupCouponToC");
					OnPopupCoupon(message as XXP_LINEPANGPANG_V21_PopupCouponToC);
					break;

				case XXP_TELRERO_V24_AcceptCouponInMailBoxToC.protocolID:
					TraceProtocol("XXP_TELRERO_V24_AcceptCouponInMailBoxToC");
					OnAcceptCouponInMailBox(message as XXP_TELRERO_V24_AcceptCouponInMailBoxToC);
					break;

				case XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC");
					OnAcceptGiftInMailBox(message as XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC);
					break;

				case XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToC");
					OnAcceptGiftPetInMailBox(message as XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToC);
					break;

				case XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToC");
					OnAcceptGiftPetLimitedInMailBox(message as XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToC);
					break;

				case XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC.protocolID:
					TraceProtocol("XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC");
					OnAcceptGiftStampInMailBox(message as XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC);
					break;

				case XXP_TELRERO_V2_GiveHPFriendInMailBoxToC.protocolID:
					TraceProtocol("XXP_TELRERO_V2_GiveHPFriendInMailBoxToC");
					OnGiveHPFriendInMailBox(message as XXP_TELRERO_V2_GiveHPFriendInMailBoxToC);
					break;

				case XXP_TELRERO_V31_6_PreSinglePlayStartToC.protocolID:
					TraceProtocol("XXP_TELRERO_V31_6_PreSinglePlayStartToC");
					OnSingleGameStart(message as XXP_TELRERO_V31_6_PreSinglePlayStartToC);
					break;

				case XXP_TELRERO_V30_9_FriendRankingToC.protocolID:
					TraceProtocol("XXP_TELRERO_V30_9_FriendRankingToC");
					OnFriendRanking(message as XXP_TELRERO_V30_9_FriendRankingToC);
					break;
				
				case XXP_TELRERO_V8_OpenLeagueToC.protocolID:
					TraceProtocol("XXP_TELRERO_V8_OpenLeagueToC");
					OnLeagueOpen(message as XXP_TELRERO_V8_OpenLeagueToC);
					break;

				case XXP_TELRERO_V30_9_MainUIToC.protocolID:
					TraceProtocol("XXP_TELRERO_V30_9_MainUIToC");
					OnMainUI(message as XXP_TELRERO_V30_9_MainUIToC);
					break;

				case XXP_TELRERO_V30_9_RewardLeagueToC.protocolID:
					TraceProtocol("XXP_TELRERO_V30_9_RewardLeagueToC");
					OnRewardLeague(message as XXP_TELRERO_V30_9_RewardLeagueToC);
					break;

				case XXP_TELRERO_V31_6_OpenDormantFriendEventToC.protocolID:
					TraceProtocol("XXP_TELRERO_V31_6_OpenDormantFriendEventToC");
					OnSetOpenDormantFriendEvent(message as XXP_TELRERO_V31_6_OpenDormantFriendEventToC);
					break;

				case XXP_LINEPANGPANG_AddHPToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_AddHPToC");
					OnAddNewHeart(message as XXP_LINEPANGPANG_AddHPToC);
					break;

				case XXP_LINEPANGPANG_V31_9_SinglePlayResultToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_9_SinglePlayResultToC");
					OnResult(message as XXP_LINEPANGPANG_V31_9_SinglePlayResultToC);
					break;

				case XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC");
					OnLevelup(message as XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC);
					break;

				case XXP_LINEPANGPANG_SinglePlayNewRecordResultToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_SinglePlayNewRecordResultToC");
					OnNewRecord(message as XXP_LINEPANGPANG_SinglePlayNewRecordResultToC);
					break;

				case XXP_LINEPANGPANG_FriendListToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_FriendListToC");
					OnFriendList(message as XXP_LINEPANGPANG_FriendListToC);
					break;

				case XXP_LINEPANGPANG_V24_CashGiftFriendListToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V24_CashGiftFriendListToC");
					OnCashGiftFriendList(message as XXP_LINEPANGPANG_V24_CashGiftFriendListToC);
					break;

				case XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC");
					OnTreasureKeyBought(message as XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC);
					break;

				case XXP_TELRERO_BuyCashItemInShopToC.protocolID:
					TraceProtocol("XXP_TELRERO_BuyCashItemInShopToC");
					OnBuyCashItem(message as XXP_TELRERO_BuyCashItemInShopToC);
					break;

				case XXP_LINEPANGPANG_BuyHPItemInShopToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_BuyHPItemInShopToC");
					OnHeartsItemBought(message as XXP_LINEPANGPANG_BuyHPItemInShopToC);
					break;

				case XXP_TELRERO_V30_2_MainPlayStartToC.protocolID:
					TraceProtocol("XXP_TELRERO_V30_2_MainPlayStartToC");
					OnMainPlayStart_V9(message as XXP_TELRERO_V30_2_MainPlayStartToC);
					break;

				case XXP_LINEPANGPANG_SinglePlayRankingResultToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_SinglePlayRankingResultToC");
					OnRankingResult(message as XXP_LINEPANGPANG_SinglePlayRankingResultToC);
					break;

				case XXP_TELRERO_V2_MailListToC.protocolID:
					TraceProtocol("XXP_TELRERO_V2_MailListToC");
					OnMailList(message as XXP_TELRERO_V2_MailListToC);
					break;

				case XXP_LINEPANGPANG_V24_GiftMailListToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V24_GiftMailListToC");
					OnGiftMailList(message as XXP_LINEPANGPANG_V24_GiftMailListToC);
					break;

				case XXP_LINEPANGPANG_V9_3_InviteFriendToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V9_3_InviteFriendToC");
					OnSuccessInviteFriend(message as XXP_LINEPANGPANG_V9_3_InviteFriendToC);
					break;

				case XXP_LINEPANGPANG_UseHPInMailBoxToC_2.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_UseHPInMailBoxToC_2");
					OnSuccessUseHPRequest(message as XXP_LINEPANGPANG_UseHPInMailBoxToC_2);
					break;

				case XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC.protocolID:
					TraceProtocol("XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC");
					OnSuccessUseHPnCash(message as XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC);
					break;

				case XXP_LINEPANGPANG_GiveHPInMailBoxToC_2.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_GiveHPInMailBoxToC_2");
					OnSuccessGiveHPRequest(message as XXP_LINEPANGPANG_GiveHPInMailBoxToC_2);
					break;

				case XXP_LINEPANGPANG_V9_TimeLineLevelUpToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V9_TimeLineLevelUpToC");
					OnShareLevelUp(message as XXP_LINEPANGPANG_V9_TimeLineLevelUpToC);
					break;

				case XXP_LINEPANGPANG_V9_TimeLineNewRecordToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V9_TimeLineNewRecordToC");
					OnShareNewRecord(message as XXP_LINEPANGPANG_V9_TimeLineNewRecordToC);
					break;

				case XXP_LINEPANGPANG_V9_ShareChangedRankingToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V9_ShareChangedRankingToC");
					OnShareRanking(message as XXP_LINEPANGPANG_V9_ShareChangedRankingToC);
					break;

				case XXP_TELRERO_V7_1_AcceptAllMailToC.protocolID:
					TraceProtocol("XXP_TELRERO_V7_1_AcceptAllMailToC");
					OnAcceptAllMail(message as XXP_TELRERO_V7_1_AcceptAllMailToC);
					break;

				case XXP_LINEPANGPANG_V9_ReqHPFriendToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V9_ReqHPFriendToC");
					OnRequestHeart(message as XXP_LINEPANGPANG_V9_ReqHPFriendToC);
					break;

				case XXP_LINEPANGPANG_V9_GiveHPFirendToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V9_GiveHPFirendToC");
					OnSendHeart(message as XXP_LINEPANGPANG_V9_GiveHPFirendToC);
					break;

				case XXP_TELRERO_V9_3_GiveHPnCashFriendToC.protocolID:
					TraceProtocol("XXP_TELRERO_V9_3_GiveHPnCashFriendToC");
					OnSendWakeUpGift(message as XXP_TELRERO_V9_3_GiveHPnCashFriendToC);
					break;

				case XXP_LINEPANGPANG_LinkUpLineToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_LinkUpLineToC");
					OnLinkUpLine(message as XXP_LINEPANGPANG_LinkUpLineToC);
					break;

				case XXP_LINEPANGPANG_SinglePlayItemUnLockResultToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_SinglePlayItemUnLockResultToC");
					OnUnlockResult(message as XXP_LINEPANGPANG_SinglePlayItemUnLockResultToC);
					break;

				case XXP_LINEPANGPANG_V24_GiftCoinToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V24_GiftCoinToC");
					OnGiftCoin(message as XXP_LINEPANGPANG_V24_GiftCoinToC);
					break;

				case XXP_TELRERO_CoinToC.protocolID:
					TraceProtocol("XXP_TELRERO_CoinToC");
					OnCoin(message as XXP_TELRERO_CoinToC);
					break;

				case XXP_LINEPANGPANG_V21_CouponCoinToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V21_CouponCoinToC");
					OnCouponCoin(message as XXP_LINEPANGPANG_V21_CouponCoinToC);
					break;

				case XXP_LINEPANGPANG_FriendPastRankingToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_FriendPastRankingToC");
					OnShowLastRanking(message as XXP_LINEPANGPANG_FriendPastRankingToC);
					break;

				case XXP_LINEPANGPANG_V23_DailyBonusInfoToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V23_DailyBonusInfoToC");
					OnDailyBonusInfo(message as XXP_LINEPANGPANG_V23_DailyBonusInfoToC);
					break;

				case XXP_TELRERO_V25_DailyBonusSpinToC.protocolID:
					TraceProtocol("XXP_TELRERO_V25_DailyBonusSpinToC");
					OnDailyBonusSpin(message as XXP_TELRERO_V25_DailyBonusSpinToC);
					break;

				case XXP_TELRERO_V2_DailyBonusInfoLoginToC.protocolID:
					TraceProtocol("XXP_TELRERO_V2_DailyBonusInfoLoginToC");
					OnDailyBonusInfoLogin(message as XXP_TELRERO_V2_DailyBonusInfoLoginToC);
					break;

				case XXP_TELRERO_V20_RestoreSinglePlayResultToC.protocolID:
					TraceProtocol("XXP_TELRERO_V20_RestoreSinglePlayResultToC");
					OnRestoreResult(message as XXP_TELRERO_V20_RestoreSinglePlayResultToC);
					break;

				// Only the unread count is taken from this message, and it is written straight to
				// RubyGiftButton.unreads with no other handling.
				case XXP_TELRERO_V2_CashMailCountToC.protocolID:
					XXP_TELRERO_V2_CashMailCountToC mailCount = message as XXP_TELRERO_V2_CashMailCountToC;
					RubyGiftButton.unreads = mailCount.mailCount;
					break;

				// The notice list is only logged; none of its contents are used.
				case XXP_LINEPANGPANG_V3_NoticeListToC.protocolID:
					Logger.Log("XXP_LINEPANGPANG_V3_NoticeListToC !!!!!!!");
					break;

				// The single-play and league play-cost replies go to OnPaymentApplied overloads
				// picked by the message class.
				case XXP_LINEPANGPANG_V9_7_PaySinglePlayCostToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V9_7_PaySinglePlayCostToC");
					OnPaymentApplied(message as XXP_LINEPANGPANG_V9_7_PaySinglePlayCostToC);
					break;

				case XXP_TELRERO_V30_9_PayLeaguePlayCostToC.protocolID:
					Logger.Log("XXP_TELRERO_V30_9_PayLeaguePlayCostToC");
					OnPaymentApplied(message as XXP_TELRERO_V30_9_PayLeaguePlayCostToC);
					break;

				case XXP_TELRERO_V8_EnterLeagueToC.protocolID:
					TraceProtocol("XXP_TELRERO_V8_EnterLeagueToC");
					OnLeagueEntered(message as XXP_TELRERO_V8_EnterLeagueToC);
					break;

				case CYLERIX_TELRERO_V30_9_LeagueRankingToC.protocolID:
					TraceProtocol("CYLERIX_TELRERO_V30_9_LeagueRankingToC");
					OnLeagueRanking(message as CYLERIX_TELRERO_V30_9_LeagueRankingToC);
					break;

				case XXP_TELRERO_V8_LeagueUserGameInfoToC.protocolID:
					TraceProtocol("XXP_TELRERO_V8_LeagueUserGameInfoToC");
					OnLeagueUserGameInfo(message as XXP_TELRERO_V8_LeagueUserGameInfoToC);
					break;

				case XXP_LINEPANGPANG_V8_FriendGameInfoToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V8_FriendGameInfoToC");
					OnUserInfoPopup(message as XXP_LINEPANGPANG_V8_FriendGameInfoToC);
					break;

				case XXP_TELRERO_V8_LeagueChannelToC.protocolID:
					TraceProtocol("XXP_TELRERO_V8_LeagueChannelToC");
					OnLeagueChannel(message as XXP_TELRERO_V8_LeagueChannelToC);
					break;

				case CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToC.protocolID:
					TraceProtocol("CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToC");
					OnMainPlayStart(message as CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToC);
					break;

				case CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToC.protocolID:
					TraceProtocol("CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToC");
					OnLeaguePlayStart(message as CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToC);
					break;

				case XXP_LINEPANGPANG_V31_9_LeaguePlayResultToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_9_LeaguePlayResultToC");
					OnLeagueResult(message as XXP_LINEPANGPANG_V31_9_LeaguePlayResultToC);
					break;

				case XXP_LINEPANGPANG_V8_LeaguePrizeToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V8_LeaguePrizeToC");
					OnLeaguePrize(message as XXP_LINEPANGPANG_V8_LeaguePrizeToC);
					break;

				// gotcha cashback
				case XXP_TELRERO_V6_GotchaCashBackSpinToC.protocolID:
					TraceProtocol("XXP_TELRERO_V6_GotchaCashBackSpinToC");
					OnCashBackSpin(message as XXP_TELRERO_V6_GotchaCashBackSpinToC);
					break;

				case XXP_TELRERO_V6_GotchaCashBackInfoToC.protocolID:
					TraceProtocol("XXP_TELRERO_V6_GotchaCashBackInfoToC");
					OnCashBackInfo(message as XXP_TELRERO_V6_GotchaCashBackInfoToC);
					break;

				case XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC.protocolID:
					TraceProtocol("XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC");
					OnCashBackInfoToShop(message as XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC);
					break;

				// review event
				case XXP_TELRERO_V6_ReviewEventToC.protocolID:
					TraceProtocol("XXP_TELRERO_V6_ReviewEventToC");
					OnReviewEvent(message as XXP_TELRERO_V6_ReviewEventToC);
					break;

				case XXP_TELRERO_V6_WriteReviewToC.protocolID:
					TraceProtocol("XXP_TELRERO_V6_WriteReviewToC");
					OnWriteReview(message as XXP_TELRERO_V6_WriteReviewToC);
					break;

				case XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC");
					OnEventReward(message as XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC);
					break;

				// Weekly mission main and info messages are handed to the _dailyMission component,
				// not to handlers in this class.
				case XXP_LINEPANGPANG_V24_WeeklyMissionMainToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V24_WeeklyMissionMainToC");
					_dailyMission.OnDailyMissionMain(message as XXP_LINEPANGPANG_V24_WeeklyMissionMainToC);
					break;

				case XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC");
					_dailyMission.OnDailyMissionInfo(message as XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC);
					break;

				case XXP_LINEPANGPANG_V24_MissionCompleteToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V24_MissionCompleteToC");
					OnDailyMissionComplete(message as XXP_LINEPANGPANG_V24_MissionCompleteToC);
					break;

				case XXP_TELRERO_V7_TreasureInfoToC.protocolID:
					TraceProtocol("XXP_TELRERO_V7_TreasureInfoToC");
					OnTreasureInfo(message as XXP_TELRERO_V7_TreasureInfoToC);
					break;

				case XXP_LINEPANGPANG_V8_2_TreasureInfoLoginToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V8_2_TreasureInfoLoginToC");
					OnTreasureInfoLoginToC(message as XXP_LINEPANGPANG_V8_2_TreasureInfoLoginToC);
					break;

				// Frame equip results go straight to the _userFrame component.
				case XXP_TELRERO_V7_EquipFrameToC.protocolID:
					TraceProtocol("XXP_TELRERO_V7_EquipFrameToC");
					_userFrame.OnEquipFrame(message as XXP_TELRERO_V7_EquipFrameToC);
					break;

				case XXP_LINEPANGPANG_V31_7_OpenTreasureChestToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_7_OpenTreasureChestToC");
					OnTreasureChestOpened(message as XXP_LINEPANGPANG_V31_7_OpenTreasureChestToC);
					break;

				case XXP_LINEPANGPANG_V29_6_OpenSubPetSlotToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V29_6_OpenSubPetSlotToC");
					OnOpenSubPetSlot(message as XXP_LINEPANGPANG_V29_6_OpenSubPetSlotToC);
					break;

				case XXP_TELRERO_V31_7_PetMainToC.protocolID:
					TraceProtocol("XXP_TELRERO_V31_7_PetMainToC");
					OnPetMain(message as XXP_TELRERO_V31_7_PetMainToC);
					break;

				case XXP_LINEPANGPANG_V23_ExchangeStarPointToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V23_ExchangeStarPointToC");
					OnExchangeStarPoint(message as XXP_LINEPANGPANG_V23_ExchangeStarPointToC);
					break;

				case XXP_TELRERO_V30_5_FriendPetInfoToC.protocolID:
					TraceProtocol("XXP_TELRERO_V30_5_FriendPetInfoToC");
					OnFriendPetMain(message as XXP_TELRERO_V30_5_FriendPetInfoToC);
					break;

				case XXP_TELRERO_V30_5_LeagueUserPetInfoToC.protocolID:
					TraceProtocol("XXP_TELRERO_V30_5_LeagueUserPetInfoToC");
					OnLeagueFriendPetMain(message as XXP_TELRERO_V30_5_LeagueUserPetInfoToC);
					break;

				case XXP_LINEPANGPANG_V29_6_SubPetSlotInfoToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V29_6_SubPetSlotInfoToC");
					OnSetSubPetSlot(message as XXP_LINEPANGPANG_V29_6_SubPetSlotInfoToC);
					break;

				case XXP_LINEPANGPANG_V29_6_EquipPetToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V29_6_EquipPetToC");
					OnEquipPet(message as XXP_LINEPANGPANG_V29_6_EquipPetToC);
					break;

				case XXP_LINEPANGPANG_V29_6_EquipSubPetToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V29_6_EquipSubPetToC");
					OnEquipSubPet(message as XXP_LINEPANGPANG_V29_6_EquipSubPetToC);
					break;

				case XXP_TELRERO_V29_6_UnequipSubPetToC.protocolID:
					TraceProtocol("XXP_TELRERO_V29_6_UnequipSubPetToC");
					OnUnequipSubPet(message as XXP_TELRERO_V29_6_UnequipSubPetToC);
					break;

				case XXP_LINEPANGPANG_V9_UnequipPetToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V9_UnequipPetToC");
					OnUnequipPet(message as XXP_LINEPANGPANG_V9_UnequipPetToC);
					break;

				case XXP_TELRERO_V30_8_HatcheryInfoToC.protocolID:
					TraceProtocol("XXP_TELRERO_V30_8_HatcheryInfoToC");
					OnHatchInfo(message as XXP_TELRERO_V30_8_HatcheryInfoToC);
					break;

				case XXP_TELRERO_V31_1_HatchPetSilverCashToC.protocolID:
					TraceProtocol("XXP_TELRERO_V31_1_HatchPetSilverCashToC");
					OnHatchPetSilverCash(message as XXP_TELRERO_V31_1_HatchPetSilverCashToC);
					break;

				case XXP_TELRERO_V31_1_HatchPetSilverCoinToC.protocolID:
					TraceProtocol("XXP_TELRERO_V31_1_HatchPetSilverCoinToC");
					OnHatchPetSilverCoin(message as XXP_TELRERO_V31_1_HatchPetSilverCoinToC);
					break;

				case XXP_TELRERO_V31_1_HatchPetGoldCashToC.protocolID:
					TraceProtocol("XXP_TELRERO_V31_1_HatchPetGoldCashToC");
					OnHatchPetGoldCash(message as XXP_TELRERO_V31_1_HatchPetGoldCashToC);
					break;

				case XXP_TELRERO_V31_1_HatchPetGoldCoinToC.protocolID:
					TraceProtocol("XXP_TELRERO_V31_1_HatchPetGoldCoinToC");
					OnHatchPetGoldCoin(message as XXP_TELRERO_V31_1_HatchPetGoldCoinToC);
					break;

				case XXP_LINEPANGPANG_V31_1_HatchPetPlatinumCashToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_1_HatchPetPlatinumCashToC");
					OnHatchPetPlatinumCash(message as XXP_LINEPANGPANG_V31_1_HatchPetPlatinumCashToC);
					break;

				case XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToC");
					OnAcceptGiftPetGotchaInMailBox(message as XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToC);
					break;

				case XXP_TELRERO_V31_1_AcceptGiftPetStarInMailBoxToC.protocolID:
					TraceProtocol("XXP_TELRERO_V31_1_AcceptGiftPetStarInMailBoxToC");
					OnAcceptGiftPetStarInMailBox(message as XXP_TELRERO_V31_1_AcceptGiftPetStarInMailBoxToC);
					break;

				// The three hatch rate-list messages and the fusion result info are logged with
				// Logger.Log rather than TraceProtocol, and each has its own handler.
				case XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToC.protocolID:
					Logger.Log("XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToC");
					OnHatchMinimonRateListSilver(message as XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToC);
					break;

				case XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToC.protocolID:
					Logger.Log("XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToC");
					OnHatchMinimonRateListGold(message as XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToC);
					break;

				case XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToC.protocolID:
					Logger.Log("XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToC");
					OnHatchMinimonRateListPlatinum(message as XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToC);
					break;

				case XXP_TELRERO_V31_7_MinimonFusionResultInfoToC.protocolID:
					Logger.Log("XXP_TELRERO_V31_7_MinimonFusionResultInfoToC");
					OnFusionMinimonRateList(message as XXP_TELRERO_V31_7_MinimonFusionResultInfoToC);
					break;

				case XXP_LINEPANGPANG_V22_RegisterCouponToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V22_RegisterCouponToC");
					OnCouponReward(message as XXP_LINEPANGPANG_V22_RegisterCouponToC);
					break;

				case XXP_TELRERO_V9_5_FrameInventoryToC.protocolID:
					TraceProtocol("XXP_TELRERO_V9_5_FrameInventoryToC");
					OnFrameInventory(message as XXP_TELRERO_V9_5_FrameInventoryToC);
					break;

				case XXP_LINEPANGPANG_V9_5_CashInfoToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V9_5_CashInfoToC");
					OnCashInfo(message as XXP_LINEPANGPANG_V9_5_CashInfoToC);
					break;

				case XXP_LINEPANGPANG_V31_7_SynthesizePetMainToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_7_SynthesizePetMainToC");
					OnMinimonFusionMain(message as XXP_LINEPANGPANG_V31_7_SynthesizePetMainToC);
					break;

				case XXP_LINEPANGPANG_V30_5_EvolvePetMainToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V30_5_EvolvePetMainToC");
					OnMinimonEvolutionMain(message as XXP_LINEPANGPANG_V30_5_EvolvePetMainToC);
					break;

				case XXP_LINEPANGPANG_V31_1_SynthesizePetToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_1_SynthesizePetToC");
					OnMinimonFusionComplete(message as XXP_LINEPANGPANG_V31_1_SynthesizePetToC);
					break;

				case XXP_LINEPANGPANG_V31_1_EvolvePetToC.protocolID:
					TraceProtocol("XXP_LINEPANGPANG_V31_1_EvolvePetToC");
					OnMinimonEvolutionComplete(message as XXP_LINEPANGPANG_V31_1_EvolvePetToC);
					break;
			}
		}
	}

	/// <summary>
	/// Applies the cashback event state from the server. A null message is ignored. Otherwise the
	/// ruby gift flag is set before the shop's ruby gift button is shown, and both cashback info
	/// values are cached for later use.
	/// </summary>
	void OnOpenCashBackEvent(XXP_TELRERO_V30_5_OpenCashBackEventToC openCashback)
	{
		if(null != openCashback)
		{
			sendGiftRubyEnable = openCashback.isOpenGiftCashBackEvent;
            _shop.ShowRubyGiftButton();

			_shop.SetEventAni(openCashback);
			_cashBackInfoList = openCashback.cashBackInfoList;
			_treasureKeyCashBackInfo = openCashback.treasureKeyCashBackInfo;

			// isOpen decides whether the cashback event object is shown and its animation played,
			// or hidden.
			if(openCashback.isOpen)
			{
				Logger.Log("cash back is Open");
				_cashBackEvent.SetActive(true);
				_cashBackEvent.animation.Play();
			}
			else
			{
				_cashBackEvent.SetActive(false);
			}

			// If the shop is open on the ruby tab, the tab's click handler runs again after the
			// new cashback values are stored. Other shop tabs and lobby states are left alone.
			if (state == LobbyState.Shop && _shop.IsMode(SHOP_MODE.RUBY))
			{
				_shop.OnRubyTabClicked();
			}
		}

	}

	/// <summary>
	/// Handles the result of a minimon evolution request. On error a dialog is shown and the
	/// evolution panel's button is enabled again so the user can retry. On success the currency
	/// totals from the server replace the local ones before the result goes to the panel.
	/// </summary>
	void OnMinimonEvolutionComplete(XXP_LINEPANGPANG_V31_1_EvolvePetToC msg)
	{
		if(0 != msg.errCode)
		{
			switch ((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
				case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
					// When rubies run short, the dialog's callback opens the ruby purchase flow
					// through OnRubyPlusButtonClicked. An invalid pet id gets its own message, and
					// any other code falls back to the generic error dialog.
					ShowOkayDialog(StringValues.NeedMoreRubies, () => OnRubyPlusButtonClicked());
					break;

				case LINEPANGPANG_ERROR_CODE.ERR_INVALID_PETID:
					ShowOkayDialog(StringValues.ErrInvalidPetId);
					break;
				default:
					ShowErrorDialog(msg.errCode);
					break;
			}

			// The button is enabled again only on this error path; the success path leaves the
			// button state to OnEvolutionResult.
			_minimonEvolution.SetButtonEnable(true);
		}
		else
		{
			// Cash and coin come as wider server values and are cast to int, and they overwrite
			// the counts rather than being added to them.
			rubies = ((int)msg.cash);
			popcoins = ((int)msg.coin);

			_minimonEvolution.OnEvolutionResult(msg.result);			
		}
	}

	/// <summary>
	/// Handles the result of a minimon fusion request, following the same pattern as
	/// OnMinimonEvolutionComplete. The differences are that a shortage of popcoins has its own
	/// dialog with no callback, and there is no invalid pet id case.
	/// </summary>
	void OnMinimonFusionComplete(XXP_LINEPANGPANG_V31_1_SynthesizePetToC msg)
	{	
		Logger.Log("OnMinimonFusionComplete");

		if(0 != msg.errCode)
		{

			switch ((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
				case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_COIN:
					ShowOkayDialog(StringValues.NeedMorePopCoins);
					break;

				case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
					ShowOkayDialog(StringValues.NeedMoreRubies, () => OnRubyPlusButtonClicked());
					break;

				default:
					ShowErrorDialog(msg.errCode);
					break;

			}

			// Enabling the fusion button again after any error lets the user try again; on success
			// the button is left to OnFusionResult.
			_minimonFusion.SetButtonEnable(true);
		}
		else
		{
			rubies = ((int)msg.cash);
			popcoins = ((int)msg.coin);

			_minimonFusion.OnFusionResult(msg.result);
		}

	}

	/// <summary>
	/// Opens the minimon fusion screen. A null message or a non-zero error code is ignored with no
	/// dialog, so the lobby state stays as it was.
	/// </summary>
	void OnMinimonFusionMain(XXP_LINEPANGPANG_V31_7_SynthesizePetMainToC msg)
	{	
		Logger.Log("XXP_LINEPANGPANG_V31_7_SynthesizePetMainToC");

		if(null != msg && 0 == msg.errCode)
		{
			// The currency is updated before SetState switches to the fusion state, and
			// InitMinimonFusion runs last with the full message.
			rubies = ((int)msg.cash);
			popcoins = ((int)msg.coin);

			SetState(LobbyState.MiniMonFusion, true);
			_minimonFusion.InitMinimonFusion(msg);
		}

	}

	/// <summary>
	/// Opens the minimon evolution screen. Besides cash and coin, it refreshes the treasure key and
	/// chest counts and the item inventory, then switches state and sets up the panel. As with the
	/// fusion main handler, a null message or an error is silently ignored.
	/// </summary>
	void OnMinimonEvolutionMain(XXP_LINEPANGPANG_V30_5_EvolvePetMainToC msg)
	{		
		if(null != msg && 0 == msg.errCode)
		{
			rubies = ((int)msg.cash);
			popcoins = ((int)msg.coin);

			treasureKey = ((int)msg.treasureKey);
			treasureChest = ((int)msg.treasureChest);

			itemShop.SetInventory(msg.itemInventory);

			SetState(LobbyState.MiniMonEvolution, true);
			_minimonEvolution.InitMinimonEvolution(msg);
		}
	}

	/// <summary>
	/// Opens the sally block collection event. Errors only show a dialog and leave the lobby state
	/// unchanged.
	/// </summary>
	void OnSallyEventInfo(XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC msg)
	{
		Logger.Log("XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC");

		if(0 != msg.errCode )
		{
			ShowErrorDialog(msg.errCode);
		}
		else
		{
			// When the hatch screen is open, the common lobby state is closed before switching to
			// the sally event, so the hatch screen is not left behind the new state.
			if(state == LobbyState.MinimonHatch)
			{
				OnCloseCommonLobbyState();
			}

			SetState(LobbyState.SallyEvent, true);
			_sallyEventMain.SallyMainInit(msg);
		}
	}

	/// <summary>
	/// Applies a treasure chest opening. The chest and key counts and the rubies are replaced with
	/// the server's values, the gem box gets the whole message, and the item inventory is refreshed
	/// from it.
	/// </summary>
	void OnTreasureChestOpened(XXP_LINEPANGPANG_V31_7_OpenTreasureChestToC msg)
	{
		if (msg != null)
		{
			treasureChest = msg.chestCount;
			treasureKey = msg.keyCount;
			rubies = (int)msg.cash;
			_gemBox.OnOpenTreasureChest(msg);
			itemShop.SetInventory(msg.itemInventory);

			// The bingo main panel may not exist; its ticket count is updated only when it does,
			// and otherwise the bingo ticket value in this message is not stored anywhere.
			if(null != _minimonBingoMain)
			{
				_minimonBingoMain.ticketCount	=	(int)msg.bingoTicket;
			}
		}
	}

	/// <summary>
	/// Updates the shop's bonus ruby button from a short cashback spin summary. On success the
	/// button is always shown along with the remaining spin count.
	/// </summary>
	void OnCashBackInfoToShop(XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC msg)
	{
		if (msg.errCode == 0)
		{
			Logger.Log("XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC >> remainSpinCount = " + msg.remainSpinCount);
			_shop.ShowBonusRubyButton(true);
			_shop.SetCashBackSpinCount(msg.remainSpinCount);
		}
		else
		{
			var errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
			switch(errCode)
			{
				// The not-opened error is not shown to the user. The button is shown only when
				// spins remain: a remaining count of 2 shows the button with 2, and 0 hides it.
				// The count is passed to the shop in both cases.
				case LINEPANGPANG_ERROR_CODE.ERR_GOTCHACASH_NOT_OPENED:
					{
						_shop.ShowBonusRubyButton((0 != msg.remainSpinCount));
						_shop.SetCashBackSpinCount(msg.remainSpinCount);
					}
					break;
				// Any other error shows the error dialog and hides the bonus ruby button. The spin
				// count is not updated in this case.
				default:
					{
						ShowErrorDialog(msg.errCode);
						_shop.ShowBonusRubyButton(false);
					}
					break;
			}
		}
	}

	#endregion
}
