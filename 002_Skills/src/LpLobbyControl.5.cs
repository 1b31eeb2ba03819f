using System;
using UnityEngine;
using APMiniGameServerExt;

public partial class LpLobbyControl: CaramelBehaviour, Scene
{
	/// <summary>
	/// Handles each server batch in arrival order, so later messages in the same batch see state
	/// set by earlier ones. IDs not listed here are ignored. Each case casts with "as", so a
	/// message whose class doesn't match its ID reaches the handler as null.
	/// </summary>
	void OnRelayLobby(XDR.IMessage[] messages)
	{
		foreach (XDR.IMessage msg in messages) {
			switch (msg.GetID())
			{
			case APMiniGameServerExt.XXP_LINEPANGPANG_V30_7_ExchangeSallyBlockToC.ID:
				OnExchangeSally(msg as XXP_LINEPANGPANG_V30_7_ExchangeSallyBlockToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V29_8_RewardLuckyPocketToC.ID:
				OnGetNewYearPocket(msg as XXP_LINEPANGPANG_V29_8_RewardLuckyPocketToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC.ID:
				OnDravaRia2Coupon(msg as XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC.ID:
				OnRewardWhiteDayCandy(msg as XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC);
				break;
			case XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC.ID:
				OnWhiteDayCandyEventMain(msg as XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC);
				break;
			case XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC.ID:
				OnRewardWhiteDay(msg as XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC);
				break;
			case XXP_LINEPANGPANG_V30_7_CollectSallyBlockEventMainToC.ID:
				OnSallyEventInfo(msg as XXP_LINEPANGPANG_V30_7_CollectSallyBlockEventMainToC);
				break;
			case XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC.ID:
				OnWhiteDayEventMain(msg as XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC);
				break;
			case XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC.ID:
				OnValentineDayEventReward(msg as XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC);
				break;
			case XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC.ID:
				OnSingleEventMain_BlockCollection(msg as XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC);
				break;
			case XXP_LINEPANGPANG_V31_6_ExchangeBlockCollectionToC.ID:
				OnRewardSingleEvent_BlockCollection(msg as XXP_LINEPANGPANG_V31_6_ExchangeBlockCollectionToC);
				break;
			case XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC.ID:
				OnSingleEventMain_QuestCollection(msg as XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC);
				break;
			case XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC.ID:
				OnRewardSingleEvent_QuestCollection(msg as XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC);
				break;
			case XXP_LINEPANGPANG_V29_8_LuckyPocketEventMainToC.ID:
				OnSingleEventMain_LuckyPocket(msg as XXP_LINEPANGPANG_V29_8_LuckyPocketEventMainToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V31_1_RewardFairyTaleMinimonEventToC.ID:
				OnRewardSingleEvent_MinimonColection(msg as XXP_LINEPANGPANG_V31_1_RewardFairyTaleMinimonEventToC);
				break;
			case XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC.ID:
				OnRewardLineGameCrossPromotion(msg as XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC);
				break;
			case XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC.ID:
				OnLineGameCrossPromotionAdvertiserCookieInfo(msg as XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC);
				break;
			case XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC.ID:
				OnLineGameCrossPromotionPublisherCookieInfo(msg as XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC);
				break;
			case XXP_LINEPANGPANG_V29_8_GotchaLuckyPocketToC.ID:
				OnNewYearPorketReward(msg as XXP_LINEPANGPANG_V29_8_GotchaLuckyPocketToC);
				break;
			case XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC.ID:
				OnBuyBingoTicket (msg as XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC);
				break;
			case XXP_LINEPANGPANG_V41_0_GotchBingoPetToC.ID:
				OnGotchBingo (msg as XXP_LINEPANGPANG_V41_0_GotchBingoPetToC);
				break;
			case XXP_LINEPANGPANG_V29_9_ResetBingoToC.ID:
				OnBingoReset (msg as XXP_LINEPANGPANG_V29_9_ResetBingoToC);
				break;
			case XXP_LINEPANGPANG_V29_9_BingoEventMainToC.ID:
				OnBingoEventMain (msg as XXP_LINEPANGPANG_V29_9_BingoEventMainToC);
				break;
				
			case XXP_LINEPANGPANG_V29_4_BuyItemPackageToC.ID:
				OnBuyItemPackage(msg as XXP_LINEPANGPANG_V29_4_BuyItemPackageToC);
				break;
			case XXP_LINEPANGPANG_V29_4_ItemPackageInfoToC.ID:
				OnItemPackageInfo(msg as XXP_LINEPANGPANG_V29_4_ItemPackageInfoToC);
				break;
			case XXP_LINEPANGPANG_V29_4_RewardItemPacakgeToC.ID:
				RewardItemPackage(msg as XXP_LINEPANGPANG_V29_4_RewardItemPacakgeToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V25_WeeklyMissionAndQuestInfoLoginToC.ID:
				DailyinfoPopupToc(msg as XXP_LINEPANGPANG_V25_WeeklyMissionAndQuestInfoLoginToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V25_QuestCompleteToC.ID:        // V25 퀘스트 성공 이벤트 추가로 인해서 추가
				OnQuestComplete(msg as XXP_LINEPANGPANG_V25_QuestCompleteToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V25_QuestStartToC.ID:
			{
				Debug.Log("XXP_LINEPANGPANG_V25_QuestStartToC");

				// The message content isn't read. Any quest start opens the quest popup with the
				// same arguments.
				PopQuestEnablePopup(true, 0);
			}
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V31_QuestImmediateCommitToC.ID:
				OnQuestImmediateCommit(msg as XXP_LINEPANGPANG_V31_QuestImmediateCommitToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V31_1_QuestMainToC.ID:
				OnQuestMain(msg as XXP_LINEPANGPANG_V31_1_QuestMainToC);
				break;
			case XXP_LINEPANGPANG_V30_9_LeagueInfoToC.ID:
				OnLeagueInfo(msg as XXP_LINEPANGPANG_V30_9_LeagueInfoToC);
				break;
			case XXP_LINEPANGPANG_V41_0_LastLeagueRankingToC.ID:
				OnLastLeagueRanking(msg as XXP_LINEPANGPANG_V41_0_LastLeagueRankingToC);
				break;

			case XXP_LINEPANGPANG_V24_TreasureKeyShopToC.ID:
			{
				XXP_LINEPANGPANG_V24_TreasureKeyShopToC keyShop = msg as XXP_LINEPANGPANG_V24_TreasureKeyShopToC;
				// A failed cast skips caching silently instead of throwing.
				if (keyShop != null)
				{
					// With no joined lobby, the message is dropped. This "break" leaves only the
					// switch, so the rest of the batch is still processed.
					if (caramel.joinedLobby == null)
					{
						break;
					}
					// The latest shop message is cached under its own ID, replacing any earlier
					// one, for code that reads the lobby's extras later.
					caramel.joinedLobby._extras [msg.GetID ()] = msg;
				}
				break;
			}
			case APMiniGameServerExt.XXP_LINEPANGPANG_V30_5_OpenCashBackEventToC.ID:
				OnOpenCashBackEvent(msg as XXP_LINEPANGPANG_V30_5_OpenCashBackEventToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V24_AcceptLeagueGiftInMailBoxToC.ID:
				OnAcceptLeagueGiftInMailBox(msg as XXP_LINEPANGPANG_V24_AcceptLeagueGiftInMailBoxToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V23_RareItemEventDisplayToC.ID:
			{
				Debug.Log("XXP_LINEPANGPANG_V23_RareItemEventDisplayToC");

				XXP_LINEPANGPANG_V23_RareItemEventDisplayToC toc = msg as XXP_LINEPANGPANG_V23_RareItemEventDisplayToC;
				// This dereferences the cast result directly, so a null here would throw and stop
				// the rest of the batch.
				_freeRareItemShow = toc.isShow;
			}
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC.ID:
			{
				Debug.Log("XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC");

				XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC leftTime = msg as XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC;
				// TimeSpan.Hours is only the hour component and drops whole days. For example,
				// 90000 seconds (25 hours) is shown as 1 hour 0 minutes.
				TimeSpan t = TimeSpan.FromSeconds (leftTime.remainSec);
				string time = string.Format(StringValues.BC_LeftCouponTime, t.Hours.ToString(), t.Minutes.ToString());
				ShowOkayDialog(time, null, null);
			}
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V24_AcceptGiftPackageInMailBoxToC.ID:
				OnAcceptGiftPackageInMailBox(msg as XXP_LINEPANGPANG_V24_AcceptGiftPackageInMailBoxToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V21_PopupCouponToC.ID:
				OnPopupCoupon(msg as XXP_LINEPANGPANG_V21_PopupCouponToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V24_AcceptCouponInMailBoxToC.ID:
				OnAcceptCouponInMailBox(msg as XXP_LINEPANGPANG_V24_AcceptCouponInMailBoxToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC.ID:
				OnAcceptGiftInMailBox(msg as XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToC.ID:
				OnAcceptGiftPetInMailBox(msg as XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToC);
				break;	

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_AcceptGiftPetLimitedInMailBoxToC.ID: 
				OnAcceptGiftPetLimitedInMailBox(msg as XXP_LINEPANGPANG_V41_0_AcceptGiftPetLimitedInMailBoxToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V24_AcceptGiftStampInMailBoxToC.ID:
				OnAcceptGiftStampInMailBox(msg as XXP_LINEPANGPANG_V24_AcceptGiftStampInMailBoxToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V2_GiveHPFriendInMailBoxToC.ID:
				OnGiveHPFriendInMailBox(msg as XXP_LINEPANGPANG_V2_GiveHPFriendInMailBoxToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V44_0_PreSinglePlayStartToC.ID:
				OnSingleGameStart(msg as XXP_LINEPANGPANG_V44_0_PreSinglePlayStartToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_FriendRankingToC.ID:
				OnFriendRanking(msg as XXP_LINEPANGPANG_V41_0_FriendRankingToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V8_OpenLeagueToC.ID:
				OnLeagueOpen(msg as XXP_LINEPANGPANG_V8_OpenLeagueToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V30_9_MainUIToC.ID:	// 디폴트 가디언 리그의 개편으로 V8_MainUIToC를 V30_9_MainUIToC로 변경 함
				OnMainUI(msg as XXP_LINEPANGPANG_V30_9_MainUIToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V30_9_RewardLeagueToC.ID:	// 디폴트 가디언 리그의 개편으로 V8_RewardLeagueToC를 V30_9_RewardLeagueToC 변경 함
				OnRewardLeague(msg as XXP_LINEPANGPANG_V30_9_RewardLeagueToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V31_6_OpenDormantFriendEventToC.ID:
				OnSetOpenDormantFriendEvent(msg as XXP_LINEPANGPANG_V31_6_OpenDormantFriendEventToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_AddHPToC.ID:  
				OnAddNewHeart(msg as XXP_LINEPANGPANG_AddHPToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V40_0_SinglePlayResultToC.ID:
				OnResult(msg as XXP_LINEPANGPANG_V40_0_SinglePlayResultToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC.ID:
				OnLevelup(msg as XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_SinglePlayNewRecordResultToC.ID:
				OnNewRecord(msg as XXP_LINEPANGPANG_SinglePlayNewRecordResultToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_FriendListToC.ID:
				OnFriendList(msg as XXP_LINEPANGPANG_FriendListToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V24_CashGiftFriendListToC.ID:
				OnCashGiftFriendList(msg as XXP_LINEPANGPANG_V24_CashGiftFriendListToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC.ID:
				OnTreasureKeyBought(msg as XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_BuyCashItemInShopToC.ID:
				OnBuyCashItem(msg as XXP_LINEPANGPANG_BuyCashItemInShopToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_BuyHPItemInShopToC.ID:
				OnHeartsItemBought(msg as XXP_LINEPANGPANG_BuyHPItemInShopToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_MainPlayStartToC.ID:
				OnMainPlayStart_V9(msg as XXP_LINEPANGPANG_V41_0_MainPlayStartToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_SinglePlayRankingResultToC.ID:
				OnRankingResult(msg as XXP_LINEPANGPANG_SinglePlayRankingResultToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V2_MailListToC.ID:
				OnMailList(msg as XXP_LINEPANGPANG_V2_MailListToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V24_GiftMailListToC.ID:
				OnGiftMailList(msg as XXP_LINEPANGPANG_V24_GiftMailListToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V9_3_InviteFriendToC.ID:
				OnSuccessInviteFriend(msg as XXP_LINEPANGPANG_V9_3_InviteFriendToC);
				break;			
			case APMiniGameServerExt.XXP_LINEPANGPANG_UseHPInMailBoxToC_2.ID:
				OnSuccessUseHPRequest(msg as XXP_LINEPANGPANG_UseHPInMailBoxToC_2);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V7_1_UseHPnCashInMailBoxToC.ID:
				OnSuccessUseHPnCash(msg as XXP_LINEPANGPANG_V7_1_UseHPnCashInMailBoxToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_GiveHPInMailBoxToC_2.ID:
				OnSuccessGiveHPRequest(msg as XXP_LINEPANGPANG_GiveHPInMailBoxToC_2);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V9_TimeLineLevelUpToC.ID:
				OnShareLevelUp(msg as XXP_LINEPANGPANG_V9_TimeLineLevelUpToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V9_TimeLineNewRecordToC.ID:
				OnShareNewRecord(msg as XXP_LINEPANGPANG_V9_TimeLineNewRecordToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V9_ShareChangedRankingToC.ID:
				OnShareRanking(msg as XXP_LINEPANGPANG_V9_ShareChangedRankingToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V7_1_AcceptAllMailToC.ID:
				OnAcceptAllMail(msg as XXP_LINEPANGPANG_V7_1_AcceptAllMailToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V9_ReqHPFriendToC.ID:
				OnRequestHeart (msg as XXP_LINEPANGPANG_V9_ReqHPFriendToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V9_GiveHPFirendToC.ID:
				OnSendHeart (msg as XXP_LINEPANGPANG_V9_GiveHPFirendToC);
				break;			
			case APMiniGameServerExt.XXP_LINEPANGPANG_V9_3_GiveHPnCashFriendToC.ID:
				OnSendWakeUpGift(msg as XXP_LINEPANGPANG_V9_3_GiveHPnCashFriendToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_LinkUpLineToC.ID:
				OnLinkUpLine (msg as XXP_LINEPANGPANG_LinkUpLineToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_SinglePlayItemUnLockResultToC.ID:
				OnUnlockResult (msg as XXP_LINEPANGPANG_SinglePlayItemUnLockResultToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V24_GiftCoinToC.ID:
				OnGiftCoin (msg as XXP_LINEPANGPANG_V24_GiftCoinToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_CoinToC.ID:
				OnCoin (msg as XXP_LINEPANGPANG_CoinToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V21_CouponCoinToC.ID:
				OnCouponCoin (msg as XXP_LINEPANGPANG_V21_CouponCoinToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_FriendPastRankingToC.ID:
				OnShowLastRanking(msg as XXP_LINEPANGPANG_FriendPastRankingToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V23_DailyBonusInfoToC.ID:
				OnDailyBonusInfo(msg as XXP_LINEPANGPANG_V23_DailyBonusInfoToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V25_DailyBonusSpinToC.ID:
				OnDailyBonusSpin(msg as XXP_LINEPANGPANG_V25_DailyBonusSpinToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V2_DailyBonusInfoLoginToC.ID:
				OnDailyBonusInfoLogin(msg as XXP_LINEPANGPANG_V2_DailyBonusInfoLoginToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V20_RestoreSinglePlayResultToC.ID:
				OnRestoreResult(msg as XXP_LINEPANGPANG_V20_RestoreSinglePlayResultToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V2_CashMailCountToC.ID:
				// This case has no braces, so cmsg is scoped to the whole switch and its name
				// can't be declared again in another case.
				XXP_LINEPANGPANG_V2_CashMailCountToC cmsg = msg as XXP_LINEPANGPANG_V2_CashMailCountToC;

				// The unread count is set from the server value as is, not added to the current
				// count.
				RubyGiftButton.unreads = cmsg.mailCount;
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V3_NoticeListToC.ID:
				Debug.Log("XXP_LINEPANGPANG_V3_NoticeListToC !!!!!!!");
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V9_7_PaySinglePlayCostToC.ID:
				OnPaymentApplied(msg as XXP_LINEPANGPANG_V9_7_PaySinglePlayCostToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V30_9_PayLeaguePlayCostToC.ID:	// 이 프로토콜은 실제로 PayLeaguePlayCostToC가 아니라 V30_9_LeaguePlayResultToC에 대한 응답으로 와야 함
				OnPaymentApplied(msg as XXP_LINEPANGPANG_V30_9_PayLeaguePlayCostToC);
				break;
				
			case APMiniGameServerExt.XXP_LINEPANGPANG_V8_EnterLeagueToC.ID:
				OnLeagueEntered(msg as XXP_LINEPANGPANG_V8_EnterLeagueToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_LeagueRankingToC.ID:
				OnLeagueRanking(msg as XXP_LINEPANGPANG_V41_0_LeagueRankingToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V8_LeagueUserGameInfoToC.ID:
				OnLeagueUserGameInfo(msg as XXP_LINEPANGPANG_V8_LeagueUserGameInfoToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V8_FriendGameInfoToC.ID:
				OnUserInfoPopup(msg as XXP_LINEPANGPANG_V8_FriendGameInfoToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V8_LeagueChannelToC.ID:
				OnLeagueChannel(msg as XXP_LINEPANGPANG_V8_LeagueChannelToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToC.ID:
				OnMainPlayStart(msg as XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V44_0_PreLeaguePlayStartToC.ID:
				OnLeaguePlayStart(msg as XXP_LINEPANGPANG_V44_0_PreLeaguePlayStartToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V40_0_LeaguePlayResultToC.ID:
				OnLeagueResult(msg as XXP_LINEPANGPANG_V40_0_LeaguePlayResultToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V8_LeaguePrizeToC.ID:
				OnLeaguePrize(msg as XXP_LINEPANGPANG_V8_LeaguePrizeToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V6_GotchaCashBackSpinToC.ID:
				OnCashBackSpin(msg as XXP_LINEPANGPANG_V6_GotchaCashBackSpinToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V6_GotchaCashBackInfoToC.ID:
				OnCashBackInfo(msg as XXP_LINEPANGPANG_V6_GotchaCashBackInfoToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V6_GotchaCashBackSimpleInfoToC.ID:
				OnCashBackInfoToShop (msg as XXP_LINEPANGPANG_V6_GotchaCashBackSimpleInfoToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V6_ReviewEventToC.ID:
				OnReviewEvent(msg as XXP_LINEPANGPANG_V6_ReviewEventToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V6_WriteReviewToC.ID:
				OnWriteReview(msg as XXP_LINEPANGPANG_V6_WriteReviewToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC.ID:
			{
				XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC reward = msg as XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC;
				OnEventReward(reward);
			}
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V24_WeeklyMissionMainToC.ID:
				// These two weekly mission messages go straight to the mission component, not
				// through a lobby handler.
				_dailyMission.OnDailyMissionMain(msg as XXP_LINEPANGPANG_V24_WeeklyMissionMainToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC.ID:
				_dailyMission.OnDailyMissionInfo(msg as XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V24_MissionCompleteToC.ID:
				OnDailyMissionComplete(msg as XXP_LINEPANGPANG_V24_MissionCompleteToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V7_TreasureInfoToC.ID:
				OnTreasureInfo(msg as XXP_LINEPANGPANG_V7_TreasureInfoToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V8_2_TreasureInfoLoginToC.ID:
				OnTreasureInfoLoginToC(msg as XXP_LINEPANGPANG_V8_2_TreasureInfoLoginToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V7_EquipFrameToC.ID:
				// Frame equipping is handled by the frame component directly.
				_userFrame.OnEquipFrame(msg as XXP_LINEPANGPANG_V7_EquipFrameToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_OpenTreasureChestToC.ID:
				OnTreasureChestOpened(msg as XXP_LINEPANGPANG_V41_0_OpenTreasureChestToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V57_0_TreasureChestRateToC.ID:
				OnTreasureChestInfo(msg as XXP_LINEPANGPANG_V57_0_TreasureChestRateToC);
				break;
			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_OpenSubPetSlotToC.ID:
				OnOpenSubPetSlot (msg as XXP_LINEPANGPANG_V41_0_OpenSubPetSlotToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_PetMainToC.ID:
				OnPetMain (msg as XXP_LINEPANGPANG_V41_0_PetMainToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V23_ExchangeStarPointToC.ID:
				OnExchangeStarPoint (msg as XXP_LINEPANGPANG_V23_ExchangeStarPointToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_FriendPetInfoToC.ID:
				OnFriendPetMain (msg as XXP_LINEPANGPANG_V41_0_FriendPetInfoToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_LeagueUserPetInfoToC.ID:			//가디언리그 상대 펫정보
				OnLeagueFriendPetMain(msg as XXP_LINEPANGPANG_V41_0_LeagueUserPetInfoToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_SubPetSlotInfoToC.ID:
		   		OnSetSubPetSlot(msg as XXP_LINEPANGPANG_V41_0_SubPetSlotInfoToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_EquipPetToC.ID:
				OnEquipPet(msg as XXP_LINEPANGPANG_V41_0_EquipPetToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_EquipSubPetToC.ID:
				OnEquipSubPet(msg as XXP_LINEPANGPANG_V41_0_EquipSubPetToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V29_6_UnequipSubPetToC.ID:
				OnUnequipSubPet(msg as XXP_LINEPANGPANG_V29_6_UnequipSubPetToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V9_UnequipPetToC.ID:
				OnUnequipPet(msg as XXP_LINEPANGPANG_V9_UnequipPetToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V30_8_HatcheryInfoToC.ID:
				OnHatchInfo(msg as XXP_LINEPANGPANG_V30_8_HatcheryInfoToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC.ID:
				OnHatchPetSilverCash(msg as XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_HatchPetSilverCoinToC.ID:
				OnHatchPetSilverCoin(msg as XXP_LINEPANGPANG_V41_0_HatchPetSilverCoinToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_HatchPetGoldCashToC.ID:
				OnHatchPetGoldCash(msg as XXP_LINEPANGPANG_V41_0_HatchPetGoldCashToC);
				break;
					
			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToC.ID:
				OnHatchPetGoldCoin(msg as XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToC.ID:
				OnHatchPetPlatinumCash(msg as XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_AcceptGiftPetGotchaInMailBoxToC.ID:
				OnAcceptGiftPetGotchaInMailBox(msg as XXP_LINEPANGPANG_V41_0_AcceptGiftPetGotchaInMailBoxToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_AcceptGiftPetStarInMailBoxToC.ID:
				OnAcceptGiftPetStarInMailBox(msg as XXP_LINEPANGPANG_V41_0_AcceptGiftPetStarInMailBoxToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_SilverHatchPetRateListToC.ID:
				OnHatchMinimonRateListSilver(msg as XXP_LINEPANGPANG_V41_0_SilverHatchPetRateListToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_GoldHatchPetRateListToC.ID:
				OnHatchMinimonRateListGold(msg as XXP_LINEPANGPANG_V41_0_GoldHatchPetRateListToC);
				break;
				
			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToC.ID:
				OnHatchMinimonRateListPlatinum(msg as XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToC);
				break;
				
			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_MinimonFusionResultInfoToC.ID:
				OnFusionMinimonRateList(msg as XXP_LINEPANGPANG_V41_0_MinimonFusionResultInfoToC);
				break;				

			case APMiniGameServerExt.XXP_LINEPANGPANG_V22_RegisterCouponToC.ID:
				OnCouponReward(msg as XXP_LINEPANGPANG_V22_RegisterCouponToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V9_5_FrameInventoryToC.ID:
				OnFrameInventory(msg as XXP_LINEPANGPANG_V9_5_FrameInventoryToC);
				break;
				
			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_CashInfoToC.ID:
				OnCashInfo(msg as XXP_LINEPANGPANG_V41_0_CashInfoToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_SynthesizePetMainToC.ID:
				OnMinimonFusionMain(msg as XXP_LINEPANGPANG_V41_0_SynthesizePetMainToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_EvolvePetMainToC.ID:
				OnMinimonEvolutionMain(msg as XXP_LINEPANGPANG_V41_0_EvolvePetMainToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_SynthesizePetToC.ID:
				OnMinimonFusionComplete(msg as XXP_LINEPANGPANG_V41_0_SynthesizePetToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V41_0_EvolvePetToC.ID:
				OnMinimonEvolutionComplete (msg as XXP_LINEPANGPANG_V41_0_EvolvePetToC);
				break;

			case APMiniGameServerExt.XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC.ID:
				OnHyperBlockLevelInfo (msg as XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC);
				break;
			
			case APMiniGameServerExt.XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToC.ID:
				OnHyperBlockUpgrade (msg as XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToC);
				break;

			case XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC.ID:
				OnRaidEventNotifyReward(msg as XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC);
				break;
		
			case XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC.ID:
				OnRaidEventNotifyTeamScore(msg as XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC);
				break;

			case XXP_LINEPANGPANG_V40_0_RaidEventReceiveRewardToC.ID:
				OnRaidEventRewardReceived(msg as XXP_LINEPANGPANG_V40_0_RaidEventReceiveRewardToC);
				break;

			case XXP_LINEPANGPANG_V40_0_RaidEventMainToC.ID:
				OnRaidEventMain(msg as XXP_LINEPANGPANG_V40_0_RaidEventMainToC);
				break;
			case XXP_LINEPANGPANG_V40_0_RaidEventNotifyStepRewardToC.ID:
				OnRaidEventNotifyStepReward(msg as XXP_LINEPANGPANG_V40_0_RaidEventNotifyStepRewardToC);
				break;
			case XXP_LINEPANGPANG_V40_0_RaidEventNotifyFinalStepRewardToC.ID:
				OnRaidEventNotifyFinalStepReward(msg as XXP_LINEPANGPANG_V40_0_RaidEventNotifyFinalStepRewardToC);
				break;
			case XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamRewardToC.ID:
				OnRaidEventNotifyTeamReward(msg as XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamRewardToC);
				break;
			case XXP_LINEPANGPANG_V40_0_RaidEventCheerToC.ID:
				OnRaidEventCheer(msg as XXP_LINEPANGPANG_V40_0_RaidEventCheerToC);
				break;
			case XXP_LINEPANGPANG_V42_0_RedWhiteShowProfileToC.ID:
				OnRaidEventProfile(msg as XXP_LINEPANGPANG_V42_0_RedWhiteShowProfileToC);
				break;
			case XXP_LINEPANGPANG_V42_0_RedWhiteRankingToC.ID:
				OnRaidEventRankingInfo (msg as XXP_LINEPANGPANG_V42_0_RedWhiteRankingToC);
				break;
			case XXP_LINEPANGPANG_V42_0_RaidEventNotifyLeagueRewardToC.ID:
				OnRaidEventRankingReward(msg as XXP_LINEPANGPANG_V42_0_RaidEventNotifyLeagueRewardToC);
				break;

			case XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC.ID:
				RecvBingoQuest_Init (msg as XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC);
				break;

			case XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC.ID:
				RecvBingoQuest_SelectQuest (msg as XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC);
				break;

			case XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToC.ID:
				RecvBingoQuest_AutoSelectQuest (msg as XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToC);
				break;

			case XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToC.ID:
				RecvBingoQuest_CancelQuest (msg as XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToC);
				break;

			case XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC.ID:
				RecvBingoQuest_Reset (msg as XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC);
				break;

			case XXP_LINEPANGPANG_V43_0_BingoQuestImmediateCommitToC.ID:
				RecvBingoQuest_ImmediateComplete (msg as XXP_LINEPANGPANG_V43_0_BingoQuestImmediateCommitToC);
				break;

			case XXP_LINEPANGPANG_V43_0_BingoQuestEventMissionCompleteToC.ID:
				RecvBingoQuest_SuccessQuest (msg as XXP_LINEPANGPANG_V43_0_BingoQuestEventMissionCompleteToC);
				break;

			case XXP_LINEPANGPANG_V57_0_SilverMinimonGotchaRateToC.ID:
				OnSilverMinimonGotchaRate (msg as XXP_LINEPANGPANG_V57_0_SilverMinimonGotchaRateToC);
				break;

			case XXP_LINEPANGPANG_V57_0_GoldMinimonGotchaRateToC.ID:
				OnGoldMinimonGotchaRate (msg as XXP_LINEPANGPANG_V57_0_GoldMinimonGotchaRateToC);
				break;

			case XXP_LINEPANGPANG_V57_0_PlatinumMinimonGotchaRateToC.ID:
				OnPlatinumMinimonGotchaRate (msg as XXP_LINEPANGPANG_V57_0_PlatinumMinimonGotchaRateToC);
				break;
			}
		}
	}
		
	public void OnRaidEventCheer(XXP_LINEPANGPANG_V40_0_RaidEventCheerToC msg)
	{
	}

	/// <summary>
	/// Handles the server reply to a raid reward claim and shows either an error or the reward
	/// popup.
	/// </summary>
	public void OnRaidEventRewardReceived(XXP_LINEPANGPANG_V40_0_RaidEventReceiveRewardToC msg)
	{
		// The waiting flag is cleared before the error check, so the lobby stops waiting whether
		// the claim succeeded or failed.
		CaramelBehaviour.waiting = false;

		if(msg.errCode != 0)
		{
			LINEPANGPANG_ERROR_CODE code = (LINEPANGPANG_ERROR_CODE)msg.errCode;
			// Only the late-claim error gets its own message. Every other nonzero code goes to the
			// generic error dialog.
			if(code == LINEPANGPANG_ERROR_CODE.ERR_EVENT_REWARD_TIME_LATE)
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
			// byWin from the reply is passed through so the popup can show the claim result for
			// the win or loss case.
			RaidEventRewardPopup.ShowPopup((int)hour, msg.byWin, instance.PopupAnchor);
		}
	}

	public void OnRaidEventRankingReward(XXP_LINEPANGPANG_V42_0_RaidEventNotifyLeagueRewardToC msg)
	{
		// The server's reward fields are cast to the client reward enum and an unsigned count
		// before the name and count text is built.
		string itemName = RewardIcon.GetItemNameAndCount((CommonRewardItemType)msg.rewardType, (uint)msg.rewardCount);
		string comment = string.Format(StringValues.RaidEventRankingReward, itemName);

		CaramelBehaviour.ShowOkayDialog(comment, null);
	}

	/// <summary>
	/// Opens the raid main screen from the server reply. When the player already has a raid in
	/// progress, it also refreshes the lobby tab with that raid's scores.
	/// </summary>
	public void OnRaidEventMain(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_V40_0_RaidEventMainToC");
		// The waiting flag is cleared before the error check, as for reward claims, so an error
		// reply also unblocks the lobby.
		CaramelBehaviour.waiting = false;

		if(msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode);
		}
		else
		{
			// The state is switched before Initialize, so the main screen exists when it is filled
			// from the message.
			SetState(LobbyState.RaidEventMain, true);
			_raidEventMain.Initialize(msg);

			// 진행중리스트에서 들어온 경우: 현재 진행한 레이드의 결과 보여준다.
			if(msg.currentRaid == true)
			{
				// 이미 결과값이 있는 경우 화면 갱신
				XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC toc = new XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC();
				toc.mapTeamScore = msg.mapTeamScore;
				toc.targetType = msg.targetType;
				toc.teamId = msg.teamId;

				// This also moves the lobby tab from the reward view to the result view and
				// overwrites the stored scores and team ID.
				OnRaidEventNotifyTeamScore(toc);
			}
		}
	}

	/// <summary>
	/// This takes the same main reply class as OnRaidEventMain but opens the notice state instead.
	/// Unlike OnRaidEventMain, it leaves CaramelBehaviour.waiting unchanged.
	/// </summary>
	public void OnRaidEventNotice(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		Debug.LogWarning("XXP_LINEPANGPANG_V40_0_RaidEventMainToC Notice");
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
		// A reward notice means the red and white event is open but the battle is not running. The
		// score handler sets both flags to true, so the last notice received decides which view is
		// shown.
		isOpenRaidRedWhite = true;
		hasStartedRedWhiteBattle = false;
		// The ranking list is repositioned whenever either raid notice arrives, because the raid
		// tab takes space in the lobby.
		RepositionRankingList(isOpenRaidRedWhite);
		// This is the same offset the score handler uses, so the event buttons stay put when
		// switching between the reward and result views.
		_singleEventButtonManager.StartPivotY = 126f;
		
		// The reward view is created and the result view destroyed, so only one of the two raid
		// tab views exists at a time. The score handler does the reverse.
		_mainTabManager.InitRaidEventReward(msg);
		_mainTabManager.DestroyRaidEventResult();

		// The reward cooldown is stored in seconds. The claim handler later divides it by 3600 to
		// get the hour count shown in the popup.
		_raidEventRewardCooltime = msg.totalSeconds;
	}

	/// <summary>
	/// 레이드 이벤트 점수 갱신
	/// </summary>
	/// <param name="msg">Message.</param>
	public void OnRaidEventNotifyTeamScore(XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC msg)
	{
		isOpenRaidRedWhite = true;
		hasStartedRedWhiteBattle = true;
		RepositionRankingList(isOpenRaidRedWhite);
		_singleEventButtonManager.StartPivotY = 126f;

		// The target block type is kept for other lobby code that shows the block the teams are
		// collecting.
		raidRedWhiteHyperBlockType = msg.targetType; 

		// The result view is created before the reward view is destroyed, the reverse of the
		// reward handler.
		_mainTabManager.InitRaidEventResult(msg);
		_mainTabManager.DestroyRaidEventReward();

		// A null score map is logged but still stored, so code reading the scores must handle
		// null.
		_raidEventScores = msg.mapTeamScore;
		if (_raidEventScores == null)
			Debug.LogError("LobbyControl::OnRaidEventNotifyTeamScore() _raidEventScores is null!!!");
		// The player's team ID is stored with the scores so both refer to the same update.
		_myRaidEventTeamId = msg.teamId;
	}

	/// <summary>
	/// 레이드 이벤트 레드화이트 스탭 레벨 도달 보상 팝업
	/// </summary>
	/// <param name="msg">Message.</param>
	public void OnRaidEventNotifyStepReward(XXP_LINEPANGPANG_V40_0_RaidEventNotifyStepRewardToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V40_0_RaidEventNotifyStepRewardToC");
		UnityEngine.Object prefab = null;
		// The popup prefab is loaded from Resources each time a step reward arrives. Each message
		// creates its own popup instance.
		prefab = Resources.Load("Prefabs/EtcPopup/RedWhiteAchieveLevelRewardPopup");
		
		GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
		// The instance is renamed so it can be found by a fixed name instead of Unity's "(Clone)"
		// suffix.
		obj.name = "RedWhiteAchieveLevelRewardPopup";
		RedWhiteAchieveLevelRewardPopup targetComponent = obj.GetComponent<RedWhiteAchieveLevelRewardPopup>();
		// If the prefab lacks the component, the instance stays in the scene without being shown.
		if(null != targetComponent) 
		{
			targetComponent.ShowPopup(msg);
		}
	}

	/// <summary>
	/// 레이드 이벤트 결과 발표 보상 팝업
	/// </summary>
	/// <param name="msg">Message.</param>
	public void OnRaidEventNotifyFinalStepReward(XXP_LINEPANGPANG_V40_0_RaidEventNotifyFinalStepRewardToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V40_0_RaidEventNotifyStepRewardToC");
		UnityEngine.Object prefab = null;
		// Final results use the same prefab, object name and component as step rewards. The
		// component's ShowPopup overload for the final reward message decides what is shown.
		prefab = Resources.Load("Prefabs/EtcPopup/RedWhiteAchieveLevelRewardPopup");
		
		GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
		obj.name = "RedWhiteAchieveLevelRewardPopup";
		RedWhiteAchieveLevelRewardPopup targetComponent = obj.GetComponent<RedWhiteAchieveLevelRewardPopup>();
		// As for step rewards, a missing component leaves an unshown instance behind.
		if(null != targetComponent) 
		{
			targetComponent.ShowPopup(msg);
		}
	}
}
