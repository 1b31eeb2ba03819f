/*
 * Routes each relay message the lobby receives to a handler by matching its ID against the nMsgID
 * constant of its message class, and also holds the raid event handlers. OnRelayLobby walks the
 * array in order, so handlers run in arrival order, and an ID with no matching case is passed over
 * with no action. Most cases cast with 'as' and hand the result to a per-message method; a few
 * small cases act inline by caching the message, setting a flag or counter, logging, or showing a
 * dialog. The raid handlers share _raidEventRewardCooltime, _raidEventScores, _myRaidEventTeamId
 * and the isOpenRaidRedWhite and hasStartedRedWhiteBattle flags. The reward notice stores the
 * cooltime that the reward reply later turns into hours, and the team-score handler stores the
 * scores and team, a path OnRaidEventMain reuses when it rebuilds a score message.
 */
using System;
using UnityEngine;

public partial class LpLobbyControl: CaramelBehaviour, Scene
{
	/// <summary>
	/// Takes a batch of decoded messages. An empty array does nothing, and a null array would throw
	/// at the foreach. The messages are handled one at a time, and each one finishes before the
	/// next is looked at.
	/// </summary>
	void OnRelayLobby(XDR.IMessage[] messages)
	{
		foreach (XDR.IMessage msg in messages) {
			// C# case labels must be constants, so every nMsgID used here is a compile-time
			// constant. Two message classes sharing one ID would be rejected as duplicate case
			// labels instead of being routed silently to the first match.
			switch (msg.GetID())
			{
			case XXP_TELRERO_V30_7_ExchangeSallyBlockToC.nMsgID:
				OnExchangeSally(msg as XXP_TELRERO_V30_7_ExchangeSallyBlockToC);
				break;
			case XXP_TELRERO_V29_8_RewardLuckyPocketToC.nMsgID:
				OnGetNewYearPocket(msg as XXP_TELRERO_V29_8_RewardLuckyPocketToC);
				break;
			case XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC.nMsgID:
				OnDravaRia2Coupon(msg as XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC);
				break;
			case XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC.nMsgID:
				OnRewardWhiteDayCandy(msg as XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC);
				break;
			case XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC.nMsgID:
				OnWhiteDayCandyEventMain(msg as XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC);
				break;
			case XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC.nMsgID:
				OnRewardWhiteDay(msg as XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC);
				break;
			case XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC.nMsgID:
				OnSallyEventInfo(msg as XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC);
				break;
			case XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC.nMsgID:
				OnWhiteDayEventMain(msg as XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC);
				break;
			case XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC.nMsgID:
				OnValentineDayEventReward(msg as XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC);
				break;
			case XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC.nMsgID:
				OnSingleEventMain_BlockCollection(msg as XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC);
				break;
			case XXP_TELRERO_V31_6_ExchangeBlockCollectionToC.nMsgID:
				OnRewardSingleEvent_BlockCollection(msg as XXP_TELRERO_V31_6_ExchangeBlockCollectionToC);
				break;
			case XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC.nMsgID:
				OnSingleEventMain_QuestCollection(msg as XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC);
				break;
			case XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC.nMsgID:
				OnRewardSingleEvent_QuestCollection(msg as XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC);
				break;
			case XXP_TELRERO_V29_8_LuckyPocketEventMainToC.nMsgID:
				OnSingleEventMain_LuckyPocket(msg as XXP_TELRERO_V29_8_LuckyPocketEventMainToC);
				break;
			case XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC.nMsgID:
				OnFairyTaleMinimonEventMain(msg as XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC);
				break;
			case XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC.nMsgID:
				OnRewardSingleEvent_MinimonColection(msg as XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC);
				break;
			case XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC.nMsgID:
				OnRewardLineGameCrossPromotion(msg as XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC);
				break;
			case XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC.nMsgID:
				OnLineGameCrossPromotionAdvertiserCookieInfo(msg as XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC);
				break;
			case XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC.nMsgID:
				OnLineGameCrossPromotionPublisherCookieInfo(msg as XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC);
				break;
			case XXP_TELRERO_V29_8_GotchaLuckyPocketToC.nMsgID:
				OnNewYearPorketReward(msg as XXP_TELRERO_V29_8_GotchaLuckyPocketToC);
				break;
			// These bingo cases cover the ticket purchase, the gotcha, the reset and the main
			// screen. The V43_0 bingo quest messages further down go to a separate set of
			// RecvBingoQuest_ handlers.
			case XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC.nMsgID:
				OnBuyBingoTicket (msg as XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC);
				break;
			case XXP_TELRERO_V41_0_GotchBingoPetToC.nMsgID:
				OnGotchBingo (msg as XXP_TELRERO_V41_0_GotchBingoPetToC);
				break;
			case XXP_LINEPANGPANG_V29_9_ResetBingoToC.nMsgID:
				OnBingoReset (msg as XXP_LINEPANGPANG_V29_9_ResetBingoToC);
				break;
			case XXP_LINEPANGPANG_V29_9_BingoEventMainToC.nMsgID:
				OnBingoEventMain (msg as XXP_LINEPANGPANG_V29_9_BingoEventMainToC);
				break;
				
			case XXP_TELRERO_V29_4_BuyItemPackageToC.nMsgID:
				OnBuyItemPackage(msg as XXP_TELRERO_V29_4_BuyItemPackageToC);
				break;
			case XXP_TELRERO_V29_4_ItemPackageInfoToC.nMsgID:
				OnItemPackageInfo(msg as XXP_TELRERO_V29_4_ItemPackageInfoToC);
				break;
			case XXP_TELRERO_V29_4_RewardItemPacakgeToC.nMsgID:
				RewardItemPackage(msg as XXP_TELRERO_V29_4_RewardItemPacakgeToC);
				break;

			case XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToC.nMsgID:
				DailyinfoPopupToc(msg as XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToC);
				break;
			case XXP_LINEPANGPANG_V25_QuestCompleteToC.nMsgID:        // V25 퀘스트 성공 이벤트 추가로 인해서 추가
				OnQuestComplete(msg as XXP_LINEPANGPANG_V25_QuestCompleteToC);
				break;
			// The quest start message is never cast or read. Its arrival alone logs and opens the
			// quest-enable popup with the fixed arguments true and 0.
			case XXP_LINEPANGPANG_V25_QuestStartToC.nMsgID:
			{
				Debug.Log("XXP_LINEPANGPANG_V25_QuestStartToC");

				PopQuestEnablePopup(true, 0);
			}
				break;
			case XXP_TELRERO_V31_QuestImmediateCommitToC.nMsgID:
				OnQuestImmediateCommit(msg as XXP_TELRERO_V31_QuestImmediateCommitToC);
				break;
			case XXP_TELRERO_V31_1_QuestMainToC.nMsgID:
				OnQuestMain(msg as XXP_TELRERO_V31_1_QuestMainToC);
				break;
			case XXP_TELRERO_V30_9_LeagueInfoToC.nMsgID:
				OnLeagueInfo(msg as XXP_TELRERO_V30_9_LeagueInfoToC);
				break;
			case XXP_TELRERO_V41_0_LastLeagueRankingToC.nMsgID:
				OnLastLeagueRanking(msg as XXP_TELRERO_V41_0_LastLeagueRankingToC);
				break;

			case XXP_LINEPANGPANG_V24_TreasureKeyShopToC.nMsgID:
			{
				// The treasure key shop message gets no handler call. Instead it is stored in the
				// joined lobby's _extras, keyed by its own message ID, so later reads by that ID
				// find it there.
				XXP_LINEPANGPANG_V24_TreasureKeyShopToC keyShop = msg as XXP_LINEPANGPANG_V24_TreasureKeyShopToC;
				if (keyShop != null)
				{
					// With no joined lobby there is nowhere to keep the message, so it is dropped.
					// This break leaves only the switch, and the foreach goes on to the next
					// message.
					if (caramel.joinedLobby == null)
					{
						break;
					}
					caramel.joinedLobby._extras [msg.GetID ()] = msg;
				}
				break;
			}
			case XXP_TELRERO_V30_5_OpenCashBackEventToC.nMsgID:
				OnOpenCashBackEvent(msg as XXP_TELRERO_V30_5_OpenCashBackEventToC);
				break;
			case XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC.nMsgID:
				OnAcceptLeagueGiftInMailBox(msg as XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC);
				break;
			case XXP_LINEPANGPANG_V23_RareItemEventDisplayToC.nMsgID:
			{
				Debug.Log("XXP_LINEPANGPANG_V23_RareItemEventDisplayToC");

				XXP_LINEPANGPANG_V23_RareItemEventDisplayToC toc = msg as XXP_LINEPANGPANG_V23_RareItemEventDisplayToC;
				// The server's isShow value is copied into _freeRareItemShow as sent. Apart from
				// the log, nothing else happens for this message.
				_freeRareItemShow = toc.isShow;
			}
				break;
			case XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC.nMsgID:
			{
				Debug.Log("XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC");

				XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC leftTime = msg as XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC;
				// TimeSpan.Hours is only the hour component and drops whole days, so the total hours
				// are used. For example, 90000 seconds is shown as 25 hours 0 minutes.
				TimeSpan t = TimeSpan.FromSeconds (leftTime.remainSec);
				// Hours fill the first placeholder of BC_LeftCouponTime and minutes the second,
				// and seconds are dropped. For example, 3599 seconds gives TotalHours 0.9997,
				// which truncates to 0, and Minutes 59, so the text reads 0 hours 59 minutes.
				string time = string.Format(StringValues.BC_LeftCouponTime, ((long)t.TotalHours).ToString(), t.Minutes.ToString());
				ShowOkayDialog(time, null, null);
			}
				break;
			case XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToC.nMsgID:
				OnAcceptGiftPackageInMailBox(msg as XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToC);
				break;
			case XXP_LINEPANGPANG_V21_PopupCouponToC.nMsgID:
				OnPopupCoupon(msg as XXP_LINEPANGPANG_V21_PopupCouponToC);
				break;
			case XXP_TELRERO_V24_AcceptCouponInMailBoxToC.nMsgID:
				OnAcceptCouponInMailBox(msg as XXP_TELRERO_V24_AcceptCouponInMailBoxToC);
				break;
			case XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC.nMsgID:
				OnAcceptGiftInMailBox(msg as XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC);
				break;
			case XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToC.nMsgID:
				OnAcceptGiftPetInMailBox(msg as XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToC);
				break;	

			case XXP_TELRERO_V41_0_AcceptGiftPetLimitedInMailBoxToC.nMsgID: 
				OnAcceptGiftPetLimitedInMailBox(msg as XXP_TELRERO_V41_0_AcceptGiftPetLimitedInMailBoxToC);
				break;

			case XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC.nMsgID:
				OnAcceptGiftStampInMailBox(msg as XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC);
				break;
			case XXP_TELRERO_V2_GiveHPFriendInMailBoxToC.nMsgID:
				OnGiveHPFriendInMailBox(msg as XXP_TELRERO_V2_GiveHPFriendInMailBoxToC);
				break;
			case XXP_TELRERO_V44_0_PreSinglePlayStartToC.nMsgID:
				// The pre-start replies for single play and league play go to different handlers:
				// OnSingleGameStart here and OnLeaguePlayStart in the league group below.
				OnSingleGameStart(msg as XXP_TELRERO_V44_0_PreSinglePlayStartToC);
				break;
			case XXP_TELRERO_V41_0_FriendRankingToC.nMsgID:
				OnFriendRanking(msg as XXP_TELRERO_V41_0_FriendRankingToC);
				break;
			case XXP_TELRERO_V8_OpenLeagueToC.nMsgID:
				OnLeagueOpen(msg as XXP_TELRERO_V8_OpenLeagueToC);
				break;
			case XXP_TELRERO_V30_9_MainUIToC.nMsgID:	// 디폴트 가디언 리그의 개편으로 V8_MainUIToC를 V30_9_MainUIToC로 변경 함
				OnMainUI(msg as XXP_TELRERO_V30_9_MainUIToC);
				break;
			case XXP_TELRERO_V30_9_RewardLeagueToC.nMsgID:	// 디폴트 가디언 리그의 개편으로 V8_RewardLeagueToC를 V30_9_RewardLeagueToC 변경 함
				OnRewardLeague(msg as XXP_TELRERO_V30_9_RewardLeagueToC);
				break;
			case XXP_TELRERO_V31_6_OpenDormantFriendEventToC.nMsgID:
				OnSetOpenDormantFriendEvent(msg as XXP_TELRERO_V31_6_OpenDormantFriendEventToC);
				break;
			case XXP_LINEPANGPANG_AddHPToC.nMsgID:  
				OnAddNewHeart(msg as XXP_LINEPANGPANG_AddHPToC);
				break;
			case XXP_LINEPANGPANG_V40_0_SinglePlayResultToC.nMsgID:
				OnResult(msg as XXP_LINEPANGPANG_V40_0_SinglePlayResultToC);
				break;
			case XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC.nMsgID:
				OnLevelup(msg as XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC);
				break;
			case XXP_LINEPANGPANG_SinglePlayNewRecordResultToC.nMsgID:
				OnNewRecord(msg as XXP_LINEPANGPANG_SinglePlayNewRecordResultToC);
				break;
			case XXP_LINEPANGPANG_FriendListToC.nMsgID:
				OnFriendList(msg as XXP_LINEPANGPANG_FriendListToC);
				break;
			case XXP_LINEPANGPANG_V24_CashGiftFriendListToC.nMsgID:
				OnCashGiftFriendList(msg as XXP_LINEPANGPANG_V24_CashGiftFriendListToC);
				break;
			case XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC.nMsgID:
				OnTreasureKeyBought(msg as XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC);
				break;
			case XXP_TELRERO_BuyCashItemInShopToC.nMsgID:
				OnBuyCashItem(msg as XXP_TELRERO_BuyCashItemInShopToC);
				break;
			case XXP_LINEPANGPANG_BuyHPItemInShopToC.nMsgID:
				OnHeartsItemBought(msg as XXP_LINEPANGPANG_BuyHPItemInShopToC);
				break;
			case XXP_TELRERO_V41_0_MainPlayStartToC.nMsgID:
				// The single-mode main play start goes to OnMainPlayStart_V9. The league main play
				// start, a later case, goes to OnMainPlayStart. When a new message type is added,
				// it must be sent to the handler for the right mode.
				OnMainPlayStart_V9(msg as XXP_TELRERO_V41_0_MainPlayStartToC);
				break;
			case XXP_LINEPANGPANG_SinglePlayRankingResultToC.nMsgID:
				OnRankingResult(msg as XXP_LINEPANGPANG_SinglePlayRankingResultToC);
				break;
			case XXP_TELRERO_V2_MailListToC.nMsgID:
				OnMailList(msg as XXP_TELRERO_V2_MailListToC);
				break;
			case XXP_LINEPANGPANG_V24_GiftMailListToC.nMsgID:
				OnGiftMailList(msg as XXP_LINEPANGPANG_V24_GiftMailListToC);
				break;
			case XXP_LINEPANGPANG_V9_3_InviteFriendToC.nMsgID:
				OnSuccessInviteFriend(msg as XXP_LINEPANGPANG_V9_3_InviteFriendToC);
				break;			
			case XXP_LINEPANGPANG_UseHPInMailBoxToC_2.nMsgID:
				OnSuccessUseHPRequest(msg as XXP_LINEPANGPANG_UseHPInMailBoxToC_2);
				break;
			case XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC.nMsgID:
				OnSuccessUseHPnCash(msg as XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC);
				break;
			case XXP_LINEPANGPANG_GiveHPInMailBoxToC_2.nMsgID:
				OnSuccessGiveHPRequest(msg as XXP_LINEPANGPANG_GiveHPInMailBoxToC_2);
				break;
			case XXP_LINEPANGPANG_V9_TimeLineLevelUpToC.nMsgID:
				OnShareLevelUp(msg as XXP_LINEPANGPANG_V9_TimeLineLevelUpToC);
				break;
			case XXP_LINEPANGPANG_V9_TimeLineNewRecordToC.nMsgID:
				OnShareNewRecord(msg as XXP_LINEPANGPANG_V9_TimeLineNewRecordToC);
				break;
			case XXP_LINEPANGPANG_V9_ShareChangedRankingToC.nMsgID:
				OnShareRanking(msg as XXP_LINEPANGPANG_V9_ShareChangedRankingToC);
				break;
			case XXP_TELRERO_V7_1_AcceptAllMailToC.nMsgID:
				OnAcceptAllMail(msg as XXP_TELRERO_V7_1_AcceptAllMailToC);
				break;
			case XXP_LINEPANGPANG_V9_ReqHPFriendToC.nMsgID:
				OnRequestHeart (msg as XXP_LINEPANGPANG_V9_ReqHPFriendToC);
				break;
			case XXP_LINEPANGPANG_V9_GiveHPFirendToC.nMsgID:
				OnSendHeart (msg as XXP_LINEPANGPANG_V9_GiveHPFirendToC);
				break;			
			case XXP_TELRERO_V9_3_GiveHPnCashFriendToC.nMsgID:
				OnSendWakeUpGift(msg as XXP_TELRERO_V9_3_GiveHPnCashFriendToC);
				break;
			case XXP_LINEPANGPANG_LinkUpLineToC.nMsgID:
				OnLinkUpLine (msg as XXP_LINEPANGPANG_LinkUpLineToC);
				break;
			case XXP_LINEPANGPANG_SinglePlayItemUnLockResultToC.nMsgID:
				OnUnlockResult (msg as XXP_LINEPANGPANG_SinglePlayItemUnLockResultToC);
				break;
			case XXP_LINEPANGPANG_V24_GiftCoinToC.nMsgID:
				OnGiftCoin (msg as XXP_LINEPANGPANG_V24_GiftCoinToC);
				break;
			case XXP_TELRERO_CoinToC.nMsgID:
				OnCoin (msg as XXP_TELRERO_CoinToC);
				break;
			case XXP_LINEPANGPANG_V21_CouponCoinToC.nMsgID:
				OnCouponCoin (msg as XXP_LINEPANGPANG_V21_CouponCoinToC);
				break;
			case XXP_LINEPANGPANG_FriendPastRankingToC.nMsgID:
				OnShowLastRanking(msg as XXP_LINEPANGPANG_FriendPastRankingToC);
				break;
			case XXP_LINEPANGPANG_V23_DailyBonusInfoToC.nMsgID:
				OnDailyBonusInfo(msg as XXP_LINEPANGPANG_V23_DailyBonusInfoToC);
				break;
			case XXP_TELRERO_V25_DailyBonusSpinToC.nMsgID:
				OnDailyBonusSpin(msg as XXP_TELRERO_V25_DailyBonusSpinToC);
				break;
			case XXP_TELRERO_V2_DailyBonusInfoLoginToC.nMsgID:
				OnDailyBonusInfoLogin(msg as XXP_TELRERO_V2_DailyBonusInfoLoginToC);
				break;
			case XXP_TELRERO_V20_RestoreSinglePlayResultToC.nMsgID:
				OnRestoreResult(msg as XXP_TELRERO_V20_RestoreSinglePlayResultToC);
				break;
			case XXP_TELRERO_V2_CashMailCountToC.nMsgID:
				// This case section has no braces, so cmsg is scoped to the whole switch block.
				// Any other case that declares a variable named cmsg would fail to compile.
				XXP_TELRERO_V2_CashMailCountToC cmsg = msg as XXP_TELRERO_V2_CashMailCountToC;

				// The unread count is replaced with the server's mailCount, not added to it, so
				// each message sets the absolute value.
				RubyGiftButton.unreads = cmsg.mailCount;
				break;

			// The notice list is only logged here and changes no state.
			case XXP_LINEPANGPANG_V3_NoticeListToC.nMsgID:
				Debug.Log("XXP_LINEPANGPANG_V3_NoticeListToC !!!!!!!");
				break;

			case XXP_TELRERO_V9_7_PaySinglePlayCostToC.nMsgID:
				// The single play cost reply and the league play cost reply below both go to
				// OnPaymentApplied, so that name must accept both message types.
				OnPaymentApplied(msg as XXP_TELRERO_V9_7_PaySinglePlayCostToC);
				break;

			case XXP_TELRERO_V30_9_PayLeaguePlayCostToC.nMsgID:	// 이 프로토콜은 실제로 PayLeaguePlayCostToC가 아니라 V30_9_LeaguePlayResultToC에 대한 응답으로 와야 함
				OnPaymentApplied(msg as XXP_TELRERO_V30_9_PayLeaguePlayCostToC);
				break;
				
			case XXP_TELRERO_V8_EnterLeagueToC.nMsgID:
				OnLeagueEntered(msg as XXP_TELRERO_V8_EnterLeagueToC);
				break;
			case XXP_TELRERO_V41_0_LeagueRankingToC.nMsgID:
				OnLeagueRanking(msg as XXP_TELRERO_V41_0_LeagueRankingToC);
				break;
			case XXP_TELRERO_V8_LeagueUserGameInfoToC.nMsgID:
				OnLeagueUserGameInfo(msg as XXP_TELRERO_V8_LeagueUserGameInfoToC);
				break;
			case XXP_LINEPANGPANG_V8_FriendGameInfoToC.nMsgID:
				OnUserInfoPopup(msg as XXP_LINEPANGPANG_V8_FriendGameInfoToC);
				break;
			case XXP_TELRERO_V8_LeagueChannelToC.nMsgID:
				OnLeagueChannel(msg as XXP_TELRERO_V8_LeagueChannelToC);
				break;
			case XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToC.nMsgID:
				OnMainPlayStart(msg as XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToC);
				break;
			case XXP_TELRERO_V44_0_PreLeaguePlayStartToC.nMsgID:
				OnLeaguePlayStart(msg as XXP_TELRERO_V44_0_PreLeaguePlayStartToC);
				break;
			case XXP_LINEPANGPANG_V40_0_LeaguePlayResultToC.nMsgID:
				OnLeagueResult(msg as XXP_LINEPANGPANG_V40_0_LeaguePlayResultToC);
				break;
			case XXP_LINEPANGPANG_V8_LeaguePrizeToC.nMsgID:
				OnLeaguePrize(msg as XXP_LINEPANGPANG_V8_LeaguePrizeToC);
				break;
			case XXP_TELRERO_V6_GotchaCashBackSpinToC.nMsgID:
				OnCashBackSpin(msg as XXP_TELRERO_V6_GotchaCashBackSpinToC);
				break;
			case XXP_TELRERO_V6_GotchaCashBackInfoToC.nMsgID:
				OnCashBackInfo(msg as XXP_TELRERO_V6_GotchaCashBackInfoToC);
				break;
			case XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC.nMsgID:
				OnCashBackInfoToShop (msg as XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC);
				break;
			case XXP_TELRERO_V6_ReviewEventToC.nMsgID:
				OnReviewEvent(msg as XXP_TELRERO_V6_ReviewEventToC);
				break;
			case XXP_TELRERO_V6_WriteReviewToC.nMsgID:
				OnWriteReview(msg as XXP_TELRERO_V6_WriteReviewToC);
				break;
			case XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC.nMsgID:
			{
				// The braces keep 'reward' scoped to this case, unlike cmsg above.
				XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC reward = msg as XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC;
				OnEventReward(reward);
			}
				break;
			case XXP_LINEPANGPANG_V24_WeeklyMissionMainToC.nMsgID:
				// Weekly mission main and info are passed straight to the _dailyMission member.
				// The mission-complete message, by contrast, goes through a method of this class.
				_dailyMission.OnDailyMissionMain(msg as XXP_LINEPANGPANG_V24_WeeklyMissionMainToC);
				break;
			case XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC.nMsgID:
				_dailyMission.OnDailyMissionInfo(msg as XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC);
				break;
			case XXP_LINEPANGPANG_V24_MissionCompleteToC.nMsgID:
				OnDailyMissionComplete(msg as XXP_LINEPANGPANG_V24_MissionCompleteToC);
				break;
			case XXP_TELRERO_V7_TreasureInfoToC.nMsgID:
				OnTreasureInfo(msg as XXP_TELRERO_V7_TreasureInfoToC);
				break;
			case XXP_LINEPANGPANG_V8_2_TreasureInfoLoginToC.nMsgID:
				OnTreasureInfoLoginToC(msg as XXP_LINEPANGPANG_V8_2_TreasureInfoLoginToC);
				break;
			case XXP_TELRERO_V7_EquipFrameToC.nMsgID:
				// Frame equipping is likewise handed to the _userFrame member instead of a method
				// of this class.
				_userFrame.OnEquipFrame(msg as XXP_TELRERO_V7_EquipFrameToC);
				break;
			case XXP_TELRERO_V41_0_OpenTreasureChestToC.nMsgID:
				OnTreasureChestOpened(msg as XXP_TELRERO_V41_0_OpenTreasureChestToC);
				break;
			case XXP_LINEPANGPANG_V57_0_TreasureChestRateToC.nMsgID:
				OnTreasureChestInfo(msg as XXP_LINEPANGPANG_V57_0_TreasureChestRateToC);
				break;
			case XXP_TELRERO_V41_0_OpenSubPetSlotToC.nMsgID:
				OnOpenSubPetSlot (msg as XXP_TELRERO_V41_0_OpenSubPetSlotToC);
				break;

			case XXP_TELRERO_V41_0_PetMainToC.nMsgID:
				OnPetMain (msg as XXP_TELRERO_V41_0_PetMainToC);
				break;

			case XXP_LINEPANGPANG_V23_ExchangeStarPointToC.nMsgID:
				OnExchangeStarPoint (msg as XXP_LINEPANGPANG_V23_ExchangeStarPointToC);
				break;

			case XXP_TELRERO_V41_0_FriendPetInfoToC.nMsgID:
				OnFriendPetMain (msg as XXP_TELRERO_V41_0_FriendPetInfoToC);
				break;

			case XXP_TELRERO_V41_0_LeagueUserPetInfoToC.nMsgID:			//가디언리그 상대 펫정보
				OnLeagueFriendPetMain(msg as XXP_TELRERO_V41_0_LeagueUserPetInfoToC);
				break;

			case XXP_TELRERO_V41_0_SubPetSlotInfoToC.nMsgID:
		   		OnSetSubPetSlot(msg as XXP_TELRERO_V41_0_SubPetSlotInfoToC);
				break;

			case XXP_TELRERO_V41_0_EquipPetToC.nMsgID:
				OnEquipPet(msg as XXP_TELRERO_V41_0_EquipPetToC);
				break;

			case XXP_TELRERO_V41_0_EquipSubPetToC.nMsgID:
				OnEquipSubPet(msg as XXP_TELRERO_V41_0_EquipSubPetToC);
				break;

			case XXP_TELRERO_V29_6_UnequipSubPetToC.nMsgID:
				OnUnequipSubPet(msg as XXP_TELRERO_V29_6_UnequipSubPetToC);
				break;

			case XXP_LINEPANGPANG_V9_UnequipPetToC.nMsgID:
				OnUnequipPet(msg as XXP_LINEPANGPANG_V9_UnequipPetToC);
				break;

			case XXP_TELRERO_V30_8_HatcheryInfoToC.nMsgID:
				OnHatchInfo(msg as XXP_TELRERO_V30_8_HatcheryInfoToC);
				break;

			// Each hatch reply gets its own handler, one for each grade and currency pair. The
			// rate lists and the V57_0 gotcha rates further down are also split into one handler
			// per grade.
			case XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC.nMsgID:
				OnHatchPetSilverCash(msg as XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC);
				break;

			case XXP_LINEPANGPANG_V41_0_HatchPetSilverCoinToC.nMsgID:
				OnHatchPetSilverCoin(msg as XXP_LINEPANGPANG_V41_0_HatchPetSilverCoinToC);
				break;

			case XXP_LINEPANGPANG_V41_0_HatchPetGoldCashToC.nMsgID:
				OnHatchPetGoldCash(msg as XXP_LINEPANGPANG_V41_0_HatchPetGoldCashToC);
				break;
					
			case XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToC.nMsgID:
				OnHatchPetGoldCoin(msg as XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToC);
				break;

			case XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToC.nMsgID:
				OnHatchPetPlatinumCash(msg as XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToC);
				break;

			case XXP_TELRERO_V41_0_AcceptGiftPetGotchaInMailBoxToC.nMsgID:
				OnAcceptGiftPetGotchaInMailBox(msg as XXP_TELRERO_V41_0_AcceptGiftPetGotchaInMailBoxToC);
				break;

			case XXP_TELRERO_V41_0_AcceptGiftPetStarInMailBoxToC.nMsgID:
				OnAcceptGiftPetStarInMailBox(msg as XXP_TELRERO_V41_0_AcceptGiftPetStarInMailBoxToC);
				break;

			case XXP_TELRERO_V41_0_SilverHatchPetRateListToC.nMsgID:
				OnHatchMinimonRateListSilver(msg as XXP_TELRERO_V41_0_SilverHatchPetRateListToC);
				break;

			case XXP_LINEPANGPANG_V41_0_GoldHatchPetRateListToC.nMsgID:
				OnHatchMinimonRateListGold(msg as XXP_LINEPANGPANG_V41_0_GoldHatchPetRateListToC);
				break;
				
			case XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToC.nMsgID:
				OnHatchMinimonRateListPlatinum(msg as XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToC);
				break;
				
			case XXP_TELRERO_V41_0_MinimonFusionResultInfoToC.nMsgID:
				OnFusionMinimonRateList(msg as XXP_TELRERO_V41_0_MinimonFusionResultInfoToC);
				break;				

			case XXP_LINEPANGPANG_V22_RegisterCouponToC.nMsgID:
				OnCouponReward(msg as XXP_LINEPANGPANG_V22_RegisterCouponToC);
				break;

			case XXP_TELRERO_V9_5_FrameInventoryToC.nMsgID:
				OnFrameInventory(msg as XXP_TELRERO_V9_5_FrameInventoryToC);
				break;
				
			case XXP_TELRERO_V41_0_CashInfoToC.nMsgID:
				OnCashInfo(msg as XXP_TELRERO_V41_0_CashInfoToC);
				break;

			case XXP_TELRERO_V41_0_SynthesizePetMainToC.nMsgID:
				OnMinimonFusionMain(msg as XXP_TELRERO_V41_0_SynthesizePetMainToC);
				break;

			case XXP_TELRERO_V41_0_EvolvePetMainToC.nMsgID:
				OnMinimonEvolutionMain(msg as XXP_TELRERO_V41_0_EvolvePetMainToC);
				break;

			case XXP_LINEPANGPANG_V41_0_SynthesizePetToC.nMsgID:
				OnMinimonFusionComplete(msg as XXP_LINEPANGPANG_V41_0_SynthesizePetToC);
				break;

			case XXP_LINEPANGPANG_V41_0_EvolvePetToC.nMsgID:
				OnMinimonEvolutionComplete (msg as XXP_LINEPANGPANG_V41_0_EvolvePetToC);
				break;

			case XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC.nMsgID:
				OnHyperBlockLevelInfo (msg as XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC);
				break;
			
			case XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToC.nMsgID:
				OnHyperBlockUpgrade (msg as XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToC);
				break;

			// The reward notice and the team-score notice are both handled in this file. Each one
			// swaps the main tab, one to the reward view and the other to the result view.
			// Whichever arrives last decides which view remains and what isOpenRaidRedWhite and
			// hasStartedRedWhiteBattle hold.
			case XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC.nMsgID:
				OnRaidEventNotifyReward(msg as XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC);
				break;
		
			case XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC.nMsgID:
				OnRaidEventNotifyTeamScore(msg as XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC);
				break;

			// This is the reply to a raid reward claim. Its handler clears
			// CaramelBehaviour.waiting and reads the cooltime saved by the reward notice.
			case XXP_TELRERO_V40_0_RaidEventReceiveRewardToC.nMsgID:
				OnRaidEventRewardReceived(msg as XXP_TELRERO_V40_0_RaidEventReceiveRewardToC);
				break;

			case XXP_LINEPANGPANG_V40_0_RaidEventMainToC.nMsgID:
				OnRaidEventMain(msg as XXP_LINEPANGPANG_V40_0_RaidEventMainToC);
				break;
			case XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC.nMsgID:
				OnRaidEventNotifyStepReward(msg as XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC);
				break;
			case XXP_TELRERO_V40_0_RaidEventNotifyFinalStepRewardToC.nMsgID:
				OnRaidEventNotifyFinalStepReward(msg as XXP_TELRERO_V40_0_RaidEventNotifyFinalStepRewardToC);
				break;
			case XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC.nMsgID:
				OnRaidEventNotifyTeamReward(msg as XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC);
				break;
			case XXP_LINEPANGPANG_V40_0_RaidEventCheerToC.nMsgID:
				OnRaidEventCheer(msg as XXP_LINEPANGPANG_V40_0_RaidEventCheerToC);
				break;
			case XXP_TELRERO_V42_0_RedWhiteShowProfileToC.nMsgID:
				OnRaidEventProfile(msg as XXP_TELRERO_V42_0_RedWhiteShowProfileToC);
				break;
			case XXP_TELRERO_V42_0_RedWhiteRankingToC.nMsgID:
				OnRaidEventRankingInfo (msg as XXP_TELRERO_V42_0_RedWhiteRankingToC);
				break;
			case XXP_TELRERO_V42_0_RaidEventNotifyLeagueRewardToC.nMsgID:
				OnRaidEventRankingReward(msg as XXP_TELRERO_V42_0_RaidEventNotifyLeagueRewardToC);
				break;

			// The V43_0 bingo quest messages each map to one RecvBingoQuest_ method: the main
			// screen, the user or automatic quest choice, cancel, board reset, immediate commit
			// and mission complete.
			case XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC.nMsgID:
				RecvBingoQuest_Init (msg as XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC);
				break;

			case XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC.nMsgID:
				RecvBingoQuest_SelectQuest (msg as XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC);
				break;

			case XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToC.nMsgID:
				RecvBingoQuest_AutoSelectQuest (msg as XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToC);
				break;

			case XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToC.nMsgID:
				RecvBingoQuest_CancelQuest (msg as XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToC);
				break;

			case XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC.nMsgID:
				RecvBingoQuest_Reset (msg as XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC);
				break;

			case XXP_TELRERO_V43_0_BingoQuestImmediateCommitToC.nMsgID:
				RecvBingoQuest_ImmediateComplete (msg as XXP_TELRERO_V43_0_BingoQuestImmediateCommitToC);
				break;

			case XXP_TELRERO_V43_0_BingoQuestEventMissionCompleteToC.nMsgID:
				RecvBingoQuest_SuccessQuest (msg as XXP_TELRERO_V43_0_BingoQuestEventMissionCompleteToC);
				break;

			case XXP_LINEPANGPANG_V57_0_SilverMinimonGotchaRateToC.nMsgID:
				OnSilverMinimonGotchaRate (msg as XXP_LINEPANGPANG_V57_0_SilverMinimonGotchaRateToC);
				break;

			case XXP_LINEPANGPANG_V57_0_GoldMinimonGotchaRateToC.nMsgID:
				OnGoldMinimonGotchaRate (msg as XXP_LINEPANGPANG_V57_0_GoldMinimonGotchaRateToC);
				break;

			case XXP_LINEPANGPANG_V57_0_PlatinumMinimonGotchaRateToC.nMsgID:
				OnPlatinumMinimonGotchaRate (msg as XXP_LINEPANGPANG_V57_0_PlatinumMinimonGotchaRateToC);
				break;
			}
		}
	}
		
	/// <summary>
	/// The body is empty, so the cheer reply is consumed with no state change and no dialog.
	/// </summary>
	public void OnRaidEventCheer(XXP_LINEPANGPANG_V40_0_RaidEventCheerToC msg)
	{
	}

	public void OnRaidEventRewardReceived(XXP_TELRERO_V40_0_RaidEventReceiveRewardToC msg)
	{
		// The wait flag is cleared before errCode is checked, so it is reset on the error path and
		// the success path alike.
		CaramelBehaviour.waiting = false;

		if(msg.errCode != 0)
		{
			// A nonzero errCode is cast to TELRERO_ERROR_CODE. Only ERR_EVENT_REWARD_TIME_LATE
			// gets its own dialog text; every other code goes to ShowErrorDialog as the raw
			// number.
			TELRERO_ERROR_CODE code = (TELRERO_ERROR_CODE)msg.errCode;
			if(code == TELRERO_ERROR_CODE.ERR_EVENT_REWARD_TIME_LATE)
			{
				// 블록 획득 쿠키 받기 실패하였습니다.\n레이드 이벤트가 시작되었습니다.
				CaramelBehaviour.ShowOkayDialog(StringValues.BlockCookieRewardFailRaidStarted, null, null);
			}
			else
			{
				CaramelBehaviour.ShowErrorDialog(msg.errCode);
			}
		}
		else
		{
			// 블록팝 쿠키 보상 6시간이 지났는지 체크
			long hour = _raidEventRewardCooltime / 3600;
			// The hours come from _raidEventRewardCooltime, the totalSeconds stored by
			// OnRaidEventNotifyReward, using integer division. For example, 21599 seconds gives 5
			// and 21600 gives 6. If no reward notice has arrived, the value is whatever the field
			// already held.
			RaidEventRewardPopup.ShowPopup((int)hour, msg.byWin, instance.PopupAnchor);
		}
	}

	public void OnRaidEventRankingReward(XXP_TELRERO_V42_0_RaidEventNotifyLeagueRewardToC msg)
	{
		// rewardType is cast to CommonRewardItemType and rewardCount to uint. The resulting
		// name-and-count text fills the RaidEventRankingReward format. Unlike the reward reply,
		// this handler leaves CaramelBehaviour.waiting unchanged.
		string itemName = RewardIcon.GetItemNameAndCount((CommonRewardItemType)msg.rewardType, (uint)msg.rewardCount);
		string comment = string.Format(StringValues.RaidEventRankingReward, itemName);

		CaramelBehaviour.ShowOkayDialog(comment, null);
	}

	public void OnRaidEventMain(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_V40_0_RaidEventMainToC");
		// The wait flag is cleared before the error check, as in OnRaidEventRewardReceived, so a
		// failed request still releases it.
		CaramelBehaviour.waiting = false;

		if(msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode);
		}
		else
		{
			// SetState to RaidEventMain runs before _raidEventMain.Initialize, and Initialize
			// receives the whole reply.
			SetState(LobbyState.RaidEventMain, true);
			_raidEventMain.Initialize(msg);

			// 진행중리스트에서 들어온 경우: 현재 진행한 레이드의 결과 보여준다.
			if(msg.currentRaid == true)
			{
				// 이미 결과값이 있는 경우 화면 갱신
				XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC toc = new XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC();
				// Only mapTeamScore, targetType and teamId are copied into the new message. These
				// are the fields OnRaidEventNotifyTeamScore reads itself. InitRaidEventResult
				// receives the whole rebuilt message, so any other field stays as the constructor
				// left it.
				toc.mapTeamScore = msg.mapTeamScore;
				toc.targetType = msg.targetType;
				toc.teamId = msg.teamId;

				// Reusing the push handler sets both red-white flags to true and stores the scores
				// and team id, as a pushed score update would, without waiting for another server
				// message.
				OnRaidEventNotifyTeamScore(toc);
			}
		}
	}

	public void OnRaidEventNotice(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_V40_0_RaidEventMainToC Notice");
		// This handler takes the same message type as OnRaidEventMain but leaves
		// CaramelBehaviour.waiting untouched. It switches to RaidEventNotice and initializes
		// _raidEventNotice instead.
		if (msg.errCode != 0) 
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode);	
		} 
		else 
		{
			SetState(LobbyState.RaidEventNotice, true);
			_raidEventNotice.Initialize(msg);
		}
	}

	/// <summary>
	/// 레이드 이벤트 보상 메세지 received
	/// </summary>
	/// <param name="msg">Message.</param>
	public void OnRaidEventNotifyReward(XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC msg)
	{
		// This marks the red-white raid as open but its battle as not started, which is the
		// reverse of the started flag set by the team-score handler. The ranking list is
		// repositioned from the open flag.
		isOpenRaidRedWhite = true;
		hasStartedRedWhiteBattle = false;
		RepositionRankingList(isOpenRaidRedWhite);
		// 126f is the same pivot the team-score handler sets, so the single-event buttons sit at
		// one height in both raid states.
		_singleEventButtonManager.StartPivotY = 126f;
		
		// The reward view is built first and the result view is then destroyed, so only the reward
		// view remains after this notice.
		_mainTabManager.InitRaidEventReward(msg);
		_mainTabManager.DestroyRaidEventResult();

		// These seconds are divided by 3600 when the reward reply arrives. For example, 21600 is
		// shown as 6 hours.
		_raidEventRewardCooltime = msg.totalSeconds;
	}

	/// <summary>
	/// 레이드 이벤트 점수 갱신
	/// </summary>
	/// <param name="msg">Message.</param>
	public void OnRaidEventNotifyTeamScore(XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC msg)
	{
		// Unlike the reward notice, this marks the battle as started. The ranking list and button
		// pivot are set the same way.
		isOpenRaidRedWhite = true;
		hasStartedRedWhiteBattle = true;
		RepositionRankingList(isOpenRaidRedWhite);
		_singleEventButtonManager.StartPivotY = 126f;

		// targetType replaces the previous raidRedWhiteHyperBlockType on every score update.
		raidRedWhiteHyperBlockType = msg.targetType; 

		// The result view is built and the reward view destroyed, the mirror of
		// OnRaidEventNotifyReward.
		_mainTabManager.InitRaidEventResult(msg);
		_mainTabManager.DestroyRaidEventReward();

		_raidEventScores = msg.mapTeamScore;
		// A null score map is logged as an error but is still stored, and the team id is stored
		// anyway. Code that reads _raidEventScores must therefore allow null.
		if (_raidEventScores == null)
			Debug.LogError("LobbyControl::OnRaidEventNotifyTeamScore() _raidEventScores is null!!!");
		_myRaidEventTeamId = msg.teamId;
	}

	/// <summary>
	/// 레이드 이벤트 레드화이트 스탭 레벨 도달 보상 팝업
	/// </summary>
	/// <param name="msg">Message.</param>
	public void OnRaidEventNotifyStepReward(XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC msg)
	{
		Debug.Log("XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC");
		UnityEngine.Object prefab = null;
		// Each step-reward message loads the prefab from Resources and instantiates a new copy, so
		// two messages produce two popup objects.
		prefab = Resources.Load("Prefabs/EtcPopup/RedWhiteAchieveLevelRewardPopup");
		
		GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
		obj.name = "RedWhiteAchieveLevelRewardPopup";
		// ShowPopup is called only if the instantiated root carries
		// RedWhiteAchieveLevelRewardPopup. Without that component, the instance stays in the scene
		// and nothing is shown.
		RedWhiteAchieveLevelRewardPopup targetComponent = obj.GetComponent<RedWhiteAchieveLevelRewardPopup>();
		if(null != targetComponent) 
		{
			targetComponent.ShowPopup(msg);
		}
	}

	/// <summary>
	/// 레이드 이벤트 결과 발표 보상 팝업
	/// </summary>
	/// <param name="msg">Message.</param>
	public void OnRaidEventNotifyFinalStepReward(XXP_TELRERO_V40_0_RaidEventNotifyFinalStepRewardToC msg)
	{
		Debug.Log("XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC");
		UnityEngine.Object prefab = null;
		// This uses the same prefab, object name and component as the step-reward handler. Only
		// the message type passed to ShowPopup differs, so the component takes both step and
		// final-step messages.
		prefab = Resources.Load("Prefabs/EtcPopup/RedWhiteAchieveLevelRewardPopup");
		
		GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
		obj.name = "RedWhiteAchieveLevelRewardPopup";
		RedWhiteAchieveLevelRewardPopup targetComponent = obj.GetComponent<RedWhiteAchieveLevelRewardPopup>();
		if(null != targetComponent) 
		{
			targetComponent.ShowPopup(msg);
		}
	}
}
