/*
 * Applies the server's lobby-join reply to the lobby screen. The Lobby object carries `_extras`, a
 * dictionary of server messages keyed by message ID. OnJoinLobby looks up each known ID, casts the
 * entry to its expected type, applies it to widgets, flags and popups, and in most cases removes
 * it afterwards. The main UI message is handled on every call, a large block of notices, bonuses
 * and event toggles runs only when the login state was Trying on entry, and the reward, raid,
 * single-event and bingo-quest handling runs on every call. Many flags are reset to false before
 * their lookup, so a missing message switches that feature off. Two bingo-quest branches near the
 * end can return early and skip everything after them.
 */
using System.Collections.Generic;
using UnityEngine;
using XDR;

public partial class LpLobbyControl : CaramelBehaviour, Scene
{
    /// <summary>
    /// Entry point for a joined lobby; the order of handling below matters because later steps read
    /// flags and positions that earlier steps set.
    /// </summary>
    void OnJoinLobby(Lobby lobby)
    {
        Debug.LogWarning(string.Format("CALVIRIX.OnJoinLobby, ticket = {0}, caramel.user == User._emtpy = {1},  user._number = {2}", caramel.ticket, caramel.user == User._empty, caramel.user._number));

        // Captured before SetLoginState further down changes the login state, so isFirst reflects
        // the state at entry rather than after this call's own update.
        bool isFirst = loginState == LoginState.Trying;

        IMessage message;
        // 메인 UI 노출 정보
        if (lobby._extras.TryGetValue(XXP_TELRERO_V30_9_MainUIToC.nMsgID, out message))
        {
            // The `as` cast yields null if the stored entry is another type, so OnMainUI receives
            // null in that case; this entry is not removed from `_extras`.
            OnMainUI(message as XXP_TELRERO_V30_9_MainUIToC);
        }
        else
        {
            // A missing main UI message is only logged; the rest of the join still runs.
            Debug.LogError("unable to find MainUIToC.");
        }//~ if (lobby._extras.TryGetValue

        // The first-join block handles notices, the daily bonus and the initial event toggles; a
        // later call with a different login state skips all of it and only handles the event
        // reward notice.
        if (isFirst)
        {
            // Marks login as succeeded before any popups or states are set up below.
            SetLoginState(LoginState.Succeeded);

            // A result saved but not sent before the last session ended goes to the server now.
            Scoreboard.RestoreResult();

            // 공지사항
            if (lobby._extras.TryGetValue(XXP_TELRERO_V31_9_NoticeListToC.nMsgID, out message))
            {
                // Same pattern throughout: TryGetValue, cast with `as`, act only on a non-null
                // cast, then Remove so the message is not handled twice from this dictionary.
                Debug.Log("XXP_TELRERO_V31_9_NoticeListToC");
                XXP_TELRERO_V31_9_NoticeListToC noticeListToC = message as XXP_TELRERO_V31_9_NoticeListToC;
                if (null != noticeListToC)
                {
                    // The notice popup is filled from the message. If the entry exists but the
                    // cast fails, the popup is neither shown nor reset, and the entry stays in
                    // `_extras`.
                    _noticePopup.Show(noticeListToC);
                    lobby._extras.Remove(XXP_TELRERO_V31_9_NoticeListToC.nMsgID);
                }//~ if (null != noticeListToC)
            }
            else
            {
                // With no notice list, the popup is reset so it does not keep showing content from
                // an earlier login.
                _noticePopup.ResetPopup();
                Debug.Log("XXP_TELRERO_V31_9_NoticeListToC is null");
            }//~ if (lobby._extras.TryGetValue

            // Main lobby state is set here, after the notice popup is shown. The daily bonus step
            // below can switch to DailyBonus afterwards, so the later SetState call decides the
            // final state.
            SetState(LobbyState.Main, true);

            if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V8_2_SlideNoticeListToC.nMsgID, out message))
            {
                Debug.Log("XXP_LINEPANGPANG_V8_2_SlideNoticeListToC");
                XXP_LINEPANGPANG_V8_2_SlideNoticeListToC slideNoticeListToC = message as XXP_LINEPANGPANG_V8_2_SlideNoticeListToC;
                if (null != slideNoticeListToC)
                {
                    // OnSlideNotice receives the list. When the message is absent, the slide
                    // banner object is hidden instead.
                    OnSlideNotice(slideNoticeListToC);
                    lobby._extras.Remove(XXP_LINEPANGPANG_V8_2_SlideNoticeListToC.nMsgID);
                }//~ if (null != slideNoticeListToC)
            }
            else
            {
                // Hides the slide banner when the server sent no slide notice list.
                _slideNews.gameObject.SetActive(false);
                Debug.Log("XXP_LINEPANGPANG_V8_2_SlideNoticeListToC is null");
            }

            // The same event reward handling appears in the non-first branch, so a reward notice
            // is processed on every join whichever branch runs.
            if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC.nMsgID, out message))
            {
                XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC rewardNoticeToC = message as XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC;
                if (null != rewardNoticeToC)
                {
                    OnEventReward(rewardNoticeToC);
                    lobby._extras.Remove(XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC.nMsgID);
                }//~ if (null != rewardNoticeToC)
            }

            // The daily bonus is only shown when its message is present; otherwise the lobby stays
            // in the Main state set above.
            if (lobby._extras.TryGetValue(XXP_TELRERO_V2_DailyBonusInfoLoginToC.nMsgID, out message))
            {
                XXP_TELRERO_V2_DailyBonusInfoLoginToC dailyBonusInfo = message as XXP_TELRERO_V2_DailyBonusInfoLoginToC;
                if (null != dailyBonusInfo)
                {
                    // Switches to the DailyBonus state after Main, so a present bonus message
                    // overrides the Main state. The slot machine then gets the bonus price and the
                    // free-play countdown in seconds.
                    SetState(LobbyState.DailyBonus, true);
                    // remainFreeSec comes from the server unchanged.
                    _slotmachine.Initialize(
                        price: dailyBonusInfo.price,
                        seconds: dailyBonusInfo.remainFreeSec);
                    // Removed only after both the state change and the slot machine setup.
                    lobby._extras.Remove(XXP_TELRERO_V2_DailyBonusInfoLoginToC.nMsgID);
                }//~ if (null != dailyBonusInfo)
            }//~ if (lobby._extras.TryGetValue

            // 쿠폰 이벤트 상태
            registCouponOpen = true;
            // Only the presence of this ID is checked, not its content: present sets
            // registCouponOpen to false, absent leaves it true. The entry is not removed.
            if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V30_4_OpenRegistCouponEventToC.nMsgID, out message))
            {
                registCouponOpen = false;
            }//~ if (lobby._extras.TryGetValue

            // 친구 초대 하기
            _inviteFriends.SetActive(true);
            // Only the presence of this message is checked: the invite-friends object is shown by
            // default and hidden when the message exists, whatever it contains. The entry is not
            // removed.
            if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V30_4_OpenInviteFriendEventToC.nMsgID, out message)) {
                _inviteFriends.SetActive(false);
            }//~ if (lobby._extras.TryGetValue

            // 라인 이벤트
            dravaRiaMainEventIsOpen = false;
            // Starts from false, so a missing or mistyped message leaves the main event button
            // hidden; only the message's isOpen can show it.
            if (lobby._extras.TryGetValue(XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC.nMsgID, out message))
            {
                XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC minimonBlockEvent = message as XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC;
                if (null != minimonBlockEvent) {
                    dravaRiaMainEventIsOpen = minimonBlockEvent.isOpen;
                    lobby._extras.Remove(XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC.nMsgID);
                }//~ if (null != minimonBlockEvent)
            }//~ if (lobby._extras.TryGetValue
            // The button's active state is applied after the lookup, so it always reflects this
            // call's result rather than a previous login's.
            _dravaRiaMainEventButton.gameObject.SetActive(dravaRiaMainEventIsOpen);

            // Same reset-then-apply pattern as the main event button, driving the sub event
            // button.
            dravaRiaSubEventIsOpen = false;
            if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V30_2_OpenWhiteDayMinimonEventToC.nMsgID, out message))
            {
                XXP_LINEPANGPANG_V30_2_OpenWhiteDayMinimonEventToC minimonEvent = message as XXP_LINEPANGPANG_V30_2_OpenWhiteDayMinimonEventToC;
                if (null != minimonEvent) {
                    dravaRiaSubEventIsOpen = minimonEvent.isOpen;
                    lobby._extras.Remove(XXP_LINEPANGPANG_V30_2_OpenWhiteDayMinimonEventToC.nMsgID);
                }//~ if (null != minimonEvent)
            }//~ if (lobby._extras.TryGetValue
            _dravaRiaSubEventButton.gameObject.SetActive(dravaRiaSubEventIsOpen);
            
            // Package bucket visibility follows the message's isOpen, and defaults to hidden.
            packageEventIsOpen = false;
            if (lobby._extras.TryGetValue(XXP_TELRERO_V29_4_OpenItemPackageToC.nMsgID, out message))
            {
                XXP_TELRERO_V29_4_OpenItemPackageToC packageEvent = message as XXP_TELRERO_V29_4_OpenItemPackageToC;
                if (null != packageEvent)
                {
                    packageEventIsOpen = packageEvent.isOpen;
                    lobby._extras.Remove(XXP_TELRERO_V29_4_OpenItemPackageToC.nMsgID);
                }//~ if (null != packageEvent)
            }//~ if (lobby._extras.TryGetValue
            _packageItemBucket.SetActive(packageEventIsOpen);

            // Holiday package bucket follows the same reset, lookup and apply sequence.
            xMasPackageEventIsOpen = false;
            if (lobby._extras.TryGetValue(XXP_TELRERO_V29_7_OpenXMasPackageEventToC.nMsgID, out message)) {
                XXP_TELRERO_V29_7_OpenXMasPackageEventToC xmasPackageEvent = message as XXP_TELRERO_V29_7_OpenXMasPackageEventToC;
                if (null != xmasPackageEvent) {
                    xMasPackageEventIsOpen = xmasPackageEvent.isOpen;
                    lobby._extras.Remove(XXP_TELRERO_V29_7_OpenXMasPackageEventToC.nMsgID);
                }//~ if (null != xmasPackageEvent)
            }//~ if (lobby._extras.TryGetValue
            _xMasPackageItemBucket.SetActive(xMasPackageEventIsOpen);

            // Super candy bucket: hidden unless a correctly typed message says isOpen.
            superCandyEventIsOpen = false;
            if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V30_2_OpenWhiteDayCandyEventToC.nMsgID, out message))
            {
                XXP_LINEPANGPANG_V30_2_OpenWhiteDayCandyEventToC candyEvent = message as XXP_LINEPANGPANG_V30_2_OpenWhiteDayCandyEventToC;
                if (null != candyEvent) {
                    superCandyEventIsOpen = candyEvent.isOpen;
                    lobby._extras.Remove(XXP_LINEPANGPANG_V30_2_OpenWhiteDayCandyEventToC.nMsgID);
                }//~ if (null != candyEvent)
            }//~ if (lobby._extras.TryGetValue
            _superCandyEventBucket.SetActive(superCandyEventIsOpen);

            // Bingo event bucket: hidden unless a correctly typed message says isOpen.
            minimonBingoEventIsOpen = false;
            if (lobby._extras.TryGetValue(XXP_TELRERO_V29_9_OpenBingoEventToC.nMsgID, out message))
            {
                XXP_TELRERO_V29_9_OpenBingoEventToC bingoEvent = message as XXP_TELRERO_V29_9_OpenBingoEventToC;
                if (null != bingoEvent) {
                    minimonBingoEventIsOpen = bingoEvent.isOpen;
                    lobby._extras.Remove(XXP_TELRERO_V29_9_OpenBingoEventToC.nMsgID);
                }//~ if (null != bingoEvent)
            }//~ if (lobby._extras.TryGetValue
            _bingoEventBucket.SetActive(minimonBingoEventIsOpen);

            // Rare item display uses the message's isShow field, not isOpen; the default is false.
            _freeRareItemShow = false;
            if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V23_RareItemEventDisplayToC.nMsgID, out message))
            {
                XXP_LINEPANGPANG_V23_RareItemEventDisplayToC rareItemEvent = message as XXP_LINEPANGPANG_V23_RareItemEventDisplayToC;
                if (null != rareItemEvent) {
                    _freeRareItemShow = rareItemEvent.isShow;
                    lobby._extras.Remove(XXP_LINEPANGPANG_V23_RareItemEventDisplayToC.nMsgID);
                }//~ if (null != rareItemEvent)
            }//~ if (lobby._extras.TryGetValue
            // When shown, the rare item popup is re-parented under the play button and placed at
            // local offset (0, 8, -1). That offset is relative to the play button, so it follows
            // the button wherever the button sits.
            if (_freeRareItemShow) {
                _freeRareItemPop.SetActive(true);
                // `_freeRareRound` is only switched on here; the hidden branch below does not
                // switch it off.
                _freeRareRound.SetActive(true);
                _freeRareItemPop.transform.parent = _playButton.transform;
                _freeRareItemPop.transform.localPosition = new Vector3(0, 8, -1);
            } else {
                // Only the popup object is hidden when the rare item is not shown.
                _freeRareItemPop.SetActive(false);
            }//~ if ( _freeRareItemShow )
            
            // 캐시백 팝업
            if (lobby._extras.TryGetValue(XXP_TELRERO_V30_5_OpenCashBackEventToC.nMsgID, out message)) {
                // The cast result is passed on without a null check, and this entry is not removed
                // from `_extras`.
                XXP_TELRERO_V30_5_OpenCashBackEventToC cashBackEvent = message as XXP_TELRERO_V30_5_OpenCashBackEventToC;
                OnOpenCashBackEvent(cashBackEvent);
            }
            
            // web shop 배너 Icon 여부
            webShopIconOpen = false;
            // Sets the web shop flag and stores the shop URL on WebShopIcon; this method applies
            // no UI change from the flag itself.
            if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V9_8_OpenWebShopBannerToC.nMsgID, out message))
            {
                XXP_LINEPANGPANG_V9_8_OpenWebShopBannerToC webShopEvent = message as XXP_LINEPANGPANG_V9_8_OpenWebShopBannerToC;
                if (null != webShopEvent)
                {
                    // The flag and the URL are both taken from the same message, so they stay
                    // consistent with each other.
                    webShopIconOpen = webShopEvent.isOpenWebShopBanner;
                    WebShopIcon._webshopURL = webShopEvent.webShopURL;
                    lobby._extras.Remove(XXP_LINEPANGPANG_V9_8_OpenWebShopBannerToC.nMsgID);
                }//~ if (null != webShopEvent)
            }//~ if (lobby._extras.TryGetValue
        }
        else    // 최초 진입이 아닌 경우
        {
        	// 보상 쿠폰 수령 이벤트
            if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC.nMsgID, out message))
            {
                // Non-first join: only the event reward notice is handled here, with the same
                // consume-on-success pattern as the first-join block.
                XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC rewardNoticeToC = message as XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC;
                if (null != rewardNoticeToC)
                {
                    OnEventReward(rewardNoticeToC);
                    lobby._extras.Remove(XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC.nMsgID);
                }//~ if (null != rewardNoticeToC)
            }
        }//~ if else (isFirst)

        // 보상 지급 요청 패킷
        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V29_9_RewardLoginBingoTicketToC.nMsgID, out message))
        {
            // The bingo login ticket reward runs on every join. OnBingoLoginTicket takes no data
            // from the message, which is only used as a signal and then removed.
            XXP_LINEPANGPANG_V29_9_RewardLoginBingoTicketToC loginBingoTicketToC = message as XXP_LINEPANGPANG_V29_9_RewardLoginBingoTicketToC;
            if (null != loginBingoTicketToC)
            {
                OnBingoLoginTicket();
                lobby._extras.Remove(XXP_LINEPANGPANG_V29_9_RewardLoginBingoTicketToC.nMsgID);
            }//~ if (null != loginBingoTicketToC)
        }//~ if (lobby._extras.TryGetValue


        // 결과창에 나타나는 포인트 팝업창
        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V9_BonusCoinInfoToC.nMsgID, out message))
        {
            // Bonus coin counts are logged, copied field by field into `_popcoinRewardInfo`, and
            // used to fill three result-screen descriptions.
            XXP_LINEPANGPANG_V9_BonusCoinInfoToC bonusCoinInfoToC = message as XXP_LINEPANGPANG_V9_BonusCoinInfoToC;
            if (null != bonusCoinInfoToC)
            {
                Debug.Log("XXP_LINEPANGPANG_V9_BonusCoinInfoToC");
                Debug.Log("playGame = " + bonusCoinInfoToC.playGame +
                      ", inviteFriend = " + bonusCoinInfoToC.inviteFriend +
                      ", giveHP = " + bonusCoinInfoToC.giveHP +
                      ", reqHP = " + bonusCoinInfoToC.reqHP +
                      ", lvUP = " + bonusCoinInfoToC.lvUP +
                      ", bestScore = " + bonusCoinInfoToC.bestScore +
                      ", changeRanking = " + bonusCoinInfoToC.changeRanking
                      );

                // All seven counts are copied before the entry is removed, so `_popcoinRewardInfo`
                // holds the latest server values for the result screen.
                _popcoinRewardInfo.playGame = bonusCoinInfoToC.playGame;
                _popcoinRewardInfo.inviteFriend = bonusCoinInfoToC.inviteFriend;
                _popcoinRewardInfo.giveHP = bonusCoinInfoToC.giveHP;
                _popcoinRewardInfo.reqHP = bonusCoinInfoToC.reqHP;
                _popcoinRewardInfo.lvUP = bonusCoinInfoToC.lvUP;
                _popcoinRewardInfo.bestScore = bonusCoinInfoToC.bestScore;
                _popcoinRewardInfo.changeRanking = bonusCoinInfoToC.changeRanking;
                lobby._extras.Remove(XXP_LINEPANGPANG_V9_BonusCoinInfoToC.nMsgID);

                // Each count is passed to string.Format as argument 0 of its description format
                // string: lvUP for level-up, changeRanking for ranking-up and bestScore for new
                // record.
                _result._levelup.SetTextDescription(string.Format(StringValues.LevelupDescription, bonusCoinInfoToC.lvUP));
                _result._rankingup.SetTextDescription(string.Format(StringValues.RankingupDescription, bonusCoinInfoToC.changeRanking));
                _result._newRecord.SetTextDescription(string.Format(StringValues.NewrecordDescription, bonusCoinInfoToC.bestScore));
            }//~ if (null != bonusCoinInfoToC)
        }//~ if (lobby._extras.TryGetValue


        // The gift mail flag is only updated when the message is present; otherwise
        // `_doHaveGiftMail` keeps its previous value.
        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V21_DoHaveGiftMailToC.nMsgID, out message))
        {
            XXP_LINEPANGPANG_V21_DoHaveGiftMailToC doHaveGiftMailToC = message as XXP_LINEPANGPANG_V21_DoHaveGiftMailToC;
            if (null != doHaveGiftMailToC)
            {
                Debug.Log("XXP_LINEPANGPANG_V21_DoHaveGiftMailToC  doHaveGiftMail = " + doHaveGiftMailToC.doHaveGiftMail);
                this._doHaveGiftMail = doHaveGiftMailToC.doHaveGiftMail;
                lobby._extras.Remove(XXP_LINEPANGPANG_V21_DoHaveGiftMailToC.nMsgID);
            }//~ if (null != doHaveGiftMailToC)
        }//~ if (lobby._extras.TryGetValue

        // Defaults to false, so SetCollaboIcon below hides the sidebar icon whenever no cross
        // promotion message arrives.
        bool onSidebarButton = false;
        if (lobby._extras.TryGetValue(XXP_TELRERO_V29_3_OpenCrossPromotionToC.nMsgID, out message))
        {
            XXP_TELRERO_V29_3_OpenCrossPromotionToC crossPromotionToC = message as XXP_TELRERO_V29_3_OpenCrossPromotionToC;
            if (null != crossPromotionToC)
            {
                Debug.Log("XXP_TELRERO_V29_3_OpenCrossPromotionToC" +
                          " onSidebar = " + crossPromotionToC.onSidebarButton +
                          ", isOpen = " + crossPromotionToC.isOpen + 
                          ", pubID = " + crossPromotionToC.pubId + 
                          ", url = " + crossPromotionToC.url);
                // The sidebar flag is read before OpenCrossPromition handles the rest of the
                // message.
                onSidebarButton = crossPromotionToC.onSidebarButton;
                OpenCrossPromition(crossPromotionToC);
                lobby._extras.Remove(XXP_TELRERO_V29_3_OpenCrossPromotionToC.nMsgID);
            }//~ if (null != crossPromotionToC)
        }//~ if (lobby._extras.TryGetValue
        // Called on every join, with either the message's flag or the default false.
        _sideMenuControl.SetCollaboIcon(onSidebarButton);

        // 휴면 친구 초대 이벤트 사용 여부
        isOpenDormantFriendEvent = false;
        // The dormant friend flag is reset each join and only set from a correctly typed message.
        if (lobby._extras.TryGetValue(XXP_TELRERO_V31_6_OpenDormantFriendEventToC.nMsgID, out message))
        {
            XXP_TELRERO_V31_6_OpenDormantFriendEventToC dormantFriendEvent = message as XXP_TELRERO_V31_6_OpenDormantFriendEventToC;
            if (null != dormantFriendEvent)
            {
                isOpenDormantFriendEvent = dormantFriendEvent.isOpen;
                lobby._extras.Remove(XXP_TELRERO_V31_6_OpenDormantFriendEventToC.nMsgID);
            }//~ if (null != dormantFriendEvent)
        }//~ if (lobby._extras.TryGetValue

        // 휴먼 사용자 재접속 알림 이벤트 사용 여부
        if (lobby._extras.TryGetValue(XXP_TELRERO_V31_6_NotifyComebackUserToC.nMsgID, out message))
        {
            // The comeback notification is passed whole to OnNotifyComebackUser and then removed.
            XXP_TELRERO_V31_6_NotifyComebackUserToC comebackEvent = message as XXP_TELRERO_V31_6_NotifyComebackUserToC;
            if (null != comebackEvent)
            {
                OnNotifyComebackUser(comebackEvent);
                lobby._extras.Remove(XXP_TELRERO_V31_6_NotifyComebackUserToC.nMsgID);
            }//~ if (null != comebackEvent)
        }//~ if (lobby._extras.TryGetValue

        // 하이퍼 상자(피버 상자) 미리보기 정보
        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC.nMsgID, out message))
        {
            // Hyper block preview info is handed to OnHyperBlockLevelInfo on every join where it
            // is present.
            XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC hyperBlockEvent = message as XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC;
            if (null != hyperBlockEvent)
            {
                OnHyperBlockLevelInfo(hyperBlockEvent);
                lobby._extras.Remove(XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC.nMsgID);
            }//~ if (null != hyperBlockEvent)
        }//~ if (lobby._extras.TryGetValue

        // 로비 - 타임어택&레드앤화이트 이벤트 리워드 정보
        isOpenRaidRedWhite = false;
        // Both raid flags are reset, and RepositionRankingList is called with false before any
        // raid message is handled below.
        hasStartedRedWhiteBattle = false;
        RepositionRankingList(isOpenRaidRedWhite);
        // The reward and team score lookups each have an else branch that destroys the matching
        // panel in `_mainTabManager`, so a missing message clears UI left from an earlier join.
        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC.nMsgID, out message))
        {
            XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC eventRewardToC = message as XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC;
            if (null != eventRewardToC)
            {
                OnRaidEventNotifyReward(eventRewardToC);
                lobby._extras.Remove(XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC.nMsgID);
            }//~ if (null != eventRewardToC)
        }//~ if (lobby._extras.TryGetValue
        else
        {
            _mainTabManager.DestroyRaidEventReward();
        }//~ if else (lobby._extras.TryGetValue

        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC.nMsgID, out message))
        {
            // Handles the team score message; the else branch below runs on a missing ID, not on a
            // failed cast.
            XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC eventRewardToC = message as XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC;
            if (null != eventRewardToC)
            {
                OnRaidEventNotifyTeamScore(eventRewardToC);
                lobby._extras.Remove(XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC.nMsgID);
            }//~ if (null != eventRewardToC)
        }//~ if (lobby._extras.TryGetValue
        else
        {
            _mainTabManager.DestroyRaidEventResult();
        }//~ if else (lobby._extras.TryGetValue

        // Team reward has no else branch, so nothing is cleared when it is absent.
        if (lobby._extras.TryGetValue(XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC.nMsgID, out message))
        {
            XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC rewardToC = message as XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC;
            if (null != rewardToC)
            {
                OnRaidEventNotifyTeamReward(rewardToC);
                lobby._extras.Remove(XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC.nMsgID);
            }//~ if (null != rewardToC)
        }//~ if (lobby._extras.TryGetValue

        // 로비 - 타임어택&레드앤화이트 이벤트 공지 배너
        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V40_0_RaidEventMainToC.nMsgID, out message))
        {
            XXP_LINEPANGPANG_V40_0_RaidEventMainToC mainToC = message as XXP_LINEPANGPANG_V40_0_RaidEventMainToC;
            if (null != mainToC)
            {
				// hasBeenOpenedRaidEventNotice limits the notice to one showing while the flag
				// stays true, but the message is still removed on every join.
				if(!hasBeenOpenedRaidEventNotice)
				{
					OnRaidEventNotice(mainToC);
					hasBeenOpenedRaidEventNotice = true;
				}
                lobby._extras.Remove(XXP_LINEPANGPANG_V40_0_RaidEventMainToC.nMsgID);
            }//~ if (null != mainToC)
        }//~ if (lobby._extras.TryGetValue

        // 싱글 이벤트 사용 여부
        openedQuestCollectionType = 0;
        // The single-event flags and types are reset together so that each join starts from
        // closed.
        openedBlockCollectionType = 0;
        isOpenSingleEvent_QuestCollection = false;
        isOpenSingleEvent_BlockCollection = false;
        isOpenMinimonCollectionEvent = false;
        isOpenLuckyPocketEvent = false;
        isOpenLineGameCrossPromotion = false;

        // 퀘스트 모음 사용 여부
        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V31_9_OpenQuestCollectionEventToC.nMsgID, out message))
        {
            // Quest collection: the open flag and its type come from the message and feed
            // ActivateEventButton below.
            XXP_LINEPANGPANG_V31_9_OpenQuestCollectionEventToC questCollectionEventToC = message as XXP_LINEPANGPANG_V31_9_OpenQuestCollectionEventToC;
            if (null != questCollectionEventToC) {
                isOpenSingleEvent_QuestCollection = questCollectionEventToC.isOpen;
                openedQuestCollectionType = questCollectionEventToC.type;
                lobby._extras.Remove(XXP_LINEPANGPANG_V31_9_OpenQuestCollectionEventToC.nMsgID);
            }//~ if (null != questCollectionEventToC)
        }//~ if (lobby._extras.TryGetValue
        
        // 멸망블록 모으기 사용 여부
        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC.nMsgID, out message))
        {
            // Block collection follows the same pattern, with its own open flag and type.
            XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC blockEvent = message as XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC;
            if (null != blockEvent) {
                isOpenSingleEvent_BlockCollection = blockEvent.isOpen;
                openedBlockCollectionType = blockEvent.type;
                lobby._extras.Remove(XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC.nMsgID);
            }//~ if (null != blockEvent)
        }//~ if (lobby._extras.TryGetValue

        // 보상 럭키 상자 이벤트 사용 여부
        _luckyPocketList.Clear();
        // The field's current list is cleared first; if the message arrives, the field is then
        // pointed at the message's luckyPocketType list. If it does not, the field keeps the
        // emptied list.
        if (lobby._extras.TryGetValue(XXP_TELRERO_V29_8_OpenLuckyPocketEventToC.nMsgID, out message))
        {
            XXP_TELRERO_V29_8_OpenLuckyPocketEventToC luckyPocketEventToC = message as XXP_TELRERO_V29_8_OpenLuckyPocketEventToC;
            if (null != luckyPocketEventToC) {
                isOpenLuckyPocketEvent = luckyPocketEventToC.isOpen;
                _luckyPocketList = luckyPocketEventToC.luckyPocketType;
                lobby._extras.Remove(XXP_TELRERO_V29_8_OpenLuckyPocketEventToC.nMsgID);
            }//~ if (null != luckyPocketEventToC)
        }//~ if (lobby._extras.TryGetValue

        // 리그 랭킹 보상 정보
        if (lobby._extras.TryGetValue(XXP_TELRERO_V42_0_RaidEventNotifyLeagueRewardToC.nMsgID, out message))
        {
            // League ranking reward info goes to OnRaidEventRankingReward.
            XXP_TELRERO_V42_0_RaidEventNotifyLeagueRewardToC leagueRewardToC = message as XXP_TELRERO_V42_0_RaidEventNotifyLeagueRewardToC;
            if (null != leagueRewardToC) {
                OnRaidEventRankingReward(leagueRewardToC);
                lobby._extras.Remove(XXP_TELRERO_V42_0_RaidEventNotifyLeagueRewardToC.nMsgID);
            }//~ if (null != leagueRewardToC)
        }//~ if (lobby._extras.TryGetValue


        // 싱글 이벤트 버튼 활성화
        _singleEventButtonManager.ActivateEventButton(
            isOpenSingleEvent_QuestCollection,
            openedQuestCollectionType,
            isOpenSingleEvent_BlockCollection,
            openedBlockCollectionType,
            isOpenLuckyPocketEvent);
        // 눈 이벤트 시작 처리
        ProcessPlaySnowStart();

        // The line-game cross promotion button is hidden on every join here.
        isOpenLineGameCrossPromotion = false;
        _crossPromotionButton.gameObject.SetActive(isOpenLineGameCrossPromotion);

        // Copies the current Settings.singleMode into `_settings` before PushModeSetting runs.
        _settings._cachedSingleMode = Settings.singleMode;
        _settings.PushModeSetting();

        // IN-GAME 네이티브 shop 구매내역에 대한 Xshop 검증/지급
		// 기존의 PaymentManager 에서 LobbyControl 로 구매내역 검증 시점 변경
        controller.XShopDeliver();

        // 빙고 퀘스트 이벤트 사용 여부
        // BingoQuest버튼 태그에 대한 별도의 정보는 사용하지 않고, 이 태그 정보 하나로 통용됨.
        // 계속되는 에러로 인해서 해당 이벤트가 없을 경우의 버튼을 숨기도록 추가함.
        if (null != _BingoQuestBucket)
            _BingoQuestBucket.SetActive(false);

        // The bingo quest bucket was hidden just above, so it only becomes visible when this
        // message arrives with isOpen true.
        if (lobby._extras.TryGetValue(XXP_TELRERO_V43_0_OpenBingoQuestEventToC.nMsgID, out message))
        {
            // 빙고 메인 정보 요청 패킷 TOS 주기 
            // TOC => UI 활성화 여부.
            XXP_TELRERO_V43_0_OpenBingoQuestEventToC oOpenBingoQuestEventToC = message as XXP_TELRERO_V43_0_OpenBingoQuestEventToC;
            // If the cast fails, the entry is not removed and the bucket stays hidden.
            if (null != oOpenBingoQuestEventToC)
            {
                bool isOpen = oOpenBingoQuestEventToC.isOpen;
                if (null != _BingoQuestBucket)
                {
                    _BingoQuestBucket.SetActive(isOpen);
                    if (isOpen)
                    {
                        // 활성화 설정
                        if (_singleEventButtonManager.pIsActiveSingleEvent && false == m_bhasBeenOpenedBingoQuest)
                        {
                            Vector3 v3 = _BingoQuestBucket.transform.localPosition;
                            v3.y += _singleEventButtonManager.pUpperPivotY;
                            _BingoQuestBucket.transform.localPosition = v3;
                            m_bhasBeenOpenedBingoQuest = true;
                        }

                        // 최초 1회 자동 선택 여부
                        bool isAutoSelected = oOpenBingoQuestEventToC.isAutoSelected;
                        // The auto-selected flag decides whether the notice popup opens right away
                        // on this join.
                        if (isAutoSelected)
                        {
                            // 이벤트 팝업으로 여부를 체크한다.
                            GameObject popObj = PopupSystem.GetPopupObject(ELpPopupType.BINGO_QUEST);
                            // If the popup object is missing, this returns from OnJoinLobby
                            // entirely: this message is not removed and none of the later steps
                            // run.
                            if (null == popObj)
                                return;

                            // No image URL is passed to the popup; only the UI text is shown.
                            string strImageURL = null;
                            string strContent = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_BINGOQUEST_POPUP_DESC_01);

                            LpBingoQuestPopup popup = popObj.GetComponent<LpBingoQuestPopup>();
                            if (null != popup)
                            {
                                // The confirm callback requests bingo quest main info from the
                                // server, and null is passed as the second callback.
                                popup.ShowPopup(ELpBingoQuestPopupType.NOTICE, strImageURL, strContent,
                                () =>
                                {
                                    // 긍정 콜벡
                                    // 빙고 메인 정보 조회 ToS 패킷 전송

                                    IMessage outMessage = CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToS), "userNo", (long)caramel.user._number);
                                    // Builds a one-message array whose request carries the user's
                                    // number as a long in the "userNo" field, and sends it through
                                    // LobbyRelay.
                                    LobbyRelay(new IMessage[] { outMessage });
                                },
                                null
                            );
                            }
                        }
                    }
                }
                lobby._extras.Remove(XXP_TELRERO_V43_0_OpenBingoQuestEventToC.nMsgID);
            }
        }
        
        //빙고퀘스트 메인 정보 조회 요청 패킷
        //첫 로그인시에 로비 진입시 자동 호출한다.
        if (lobby._extras.TryGetValue(XXP_TELRERO_V43_0_BingoQuestEventFirstLoginToC.nMsgID, out message))
        {
            // Same popup flow as the auto-selected path above, driven only by the presence of this
            // message.
            XXP_TELRERO_V43_0_BingoQuestEventFirstLoginToC oBingoQuestInfo = message as XXP_TELRERO_V43_0_BingoQuestEventFirstLoginToC;
            if (null != oBingoQuestInfo)
            {
                // 이벤트 팝업으로 여부를 체크한다.
                GameObject popObj = PopupSystem.GetPopupObject(ELpPopupType.BINGO_QUEST);
                // A missing popup object returns from the method here as well, so this entry stays
                // in `_extras`.
                if (null == popObj)
                    return;

                string strImageURL = null;
                string strContent = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_BINGOQUEST_POPUP_DESC_01);

                LpBingoQuestPopup popup = popObj.GetComponent<LpBingoQuestPopup>();
                if (null != popup)
                {
                    popup.ShowPopup(ELpBingoQuestPopupType.NOTICE, strImageURL, strContent,
                                ()=>
                                {
                                    // 긍정 콜벡
                                    // 빙고 메인 정보 조회 ToS 패킷 전송

                                    IMessage outMessage = CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToS), "userNo", (long)caramel.user._number);
                                    // Sends the same main-info request as the callback above,
                                    // built from the current user's number.
                                    LobbyRelay(new IMessage[] { outMessage });
                                },  
                                null
                            );
                }
                // Removed only after the popup is shown or a missing component is skipped; the
                // early return above bypasses this removal.
                lobby._extras.Remove(XXP_TELRERO_V43_0_BingoQuestEventFirstLoginToC.nMsgID);                
            }
        }//~ if (lobby._extras.TryGetValue
    }
}
