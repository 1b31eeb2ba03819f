/*
 * Handles the lobby's replies from the game server for mail rewards, sharing, hearts, single-play
 * results, the treasure chest, hatching and sub-pet slots. Nearly every handler tests errCode
 * first: on failure it picks a dialog from the error code, and on success it overwrites the
 * lobby's balances (popcoins, rubies, hearts, treasureKey) with the server's values and passes the
 * message to a sub-panel such as _messages, _result, _minimonHatch or _minimonMain. The result
 * handlers all fill _result through SetInfo, but only OnResult activates it and animates the board
 * in. OnMainPlayStart_V9 rebuilds the shared startupSequence and starts its first step, so it must
 * only act while that sequence is waiting for main play.
 */
using System;
using System.Collections;
using UnityEngine;

using XDR;
using System.Net.Sockets;

using HashTable = System.Collections.Hashtable;


public partial class LpLobbyControl : CaramelBehaviour, Scene
{
    #region ====== 게임 서버 메시지 ======
    /// <summary>
    /// 보상 하트나 핑코를  수신
    /// </summary>
    /// <param name="msg"></param>
    private void OnAcceptGiftPackageInMailBox(XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToC msg)
    {
        Debug.LogWarning("XXP_LINEPANGPANG_V21_AcceptGiftPackageInMailBoxToC");
        // errCode is compared as a signed integer against the success value, and any code without
        // its own case falls to the default branch, which shows the generic error dialog for that
        // code.
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_INVALID_MAIL_ID:		// 요청 실패
                    ShowOkayDialog(StringValues.RequestFail);
                    // The tab state is reset to MT_NONE before OnGiftTabClicked is called, so the
                    // gift tab is handled from a neutral state after a failed accept.
                    _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
                    _messages.OnGiftTabClicked();
                    break;
                case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT:		// 하트 최대치 초과
                    ShowOkayDialog(StringValues.WarningExceedRecieveHearts);
                    break;

                case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_CASH:			// 루비 최대치 초과
                    ShowOkayDialog(StringValues.WarningExceedRuby);
                    break;

                case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:		// 열쇠 최대치 초과
                    ShowOkayDialog(StringValues.ExceedTreasureKey);
                    break;

                case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_POPCOIN:		// 팝코인 최대치 초과
                    ShowOkayDialog(StringValues.ExceedPopCoin);
                    break;

                case TELRERO_ERROR_CODE.ERR_EXCEED_REWARD_ITEM:	// 아이템 최대치 초과
                    ShowOkayDialog(StringValues.ExceedRewardItem);
                    break;

                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
        }
        else
        {
            // title stays empty unless rewardParam is 1 or 2, so any other value still shows the
            // OK dialog, but with empty text.
            string title = string.Empty;

            // For example, rewardParam 2 formats GiftRewardPackage with String_Premium, and 1
            // formats it with String_Normal.
            switch (msg.rewardParam)
            {
                case 1:
                    title = string.Format(StringValues.GiftRewardPackage, StringValues.String_Normal);
                    break;

                case 2:
                    title = string.Format(StringValues.GiftRewardPackage, StringValues.String_Premium);
                    break;
            }

            ShowOkayDialog(title);

            // Inventory, popcoins and treasureKey are replaced with the server's totals rather
            // than incremented, so the client matches the server after each accept.
            itemShop.SetInventory(msg.inventory);
            popcoins = (int)msg.popCoin;
            treasureKey = (int)msg.treasureKey;

            // The accepted mail is removed by the index the server echoes back, and giftCount
            // takes the server's newMailCount instead of being decremented.
            _messages.RemoveGiftItem((int)msg.mailIndex);
            _messages.giftCount = (int)msg.newMailCount;
        }
    }

    // 포인트 콤보
    private void OnPopupCoupon(XXP_LINEPANGPANG_V21_PopupCouponToC msg)
    {
        Debug.LogWarning("XXP_LINEPANGPANG_V21_PopupCouponToC");

        // If the popup reference is null, nothing happens at all, and giftCount is not incremented
        // either.
        if (null != _bonusCouponPopup)
        {
            _bonusCouponPopup.gameObject.SetActive(true);
            // The popup is parented to this lobby and placed at a fixed local offset, with z at
            // -10, before InitBonusCoupon fills it from the message.
            _bonusCouponPopup.transform.parent = base.transform;
            _bonusCouponPopup.transform.localPosition = new Vector3(0f, 20f, -10f);
            _bonusCouponPopup.InitBonusCoupon(msg);
            // The message carries no mail count, so the gift counter is raised locally by one. For
            // example, a count of 3 becomes 4.
            _messages.giftCount = _messages.giftCount + 1;
        }
    }

    /// <summary>
    /// On success this opens the same bonus coupon popup as OnPopupCoupon, at the same position,
    /// but leaves giftCount unchanged. An invalid mail id resets and re-enters the gift tab in the
    /// same way as the gift package handler.
    /// </summary>
    private void OnAcceptCouponInMailBox(XXP_TELRERO_V24_AcceptCouponInMailBoxToC msg)
    {
        Debug.LogWarning("XXP_TELRERO_V24_AcceptCouponInMailBoxToC");
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_INVALID_MAIL_ID:	// 포인트콤보, 핑코 꾸러미 , 아기미니몬 수령 실패시 처리 a
                    CaramelBehaviour.ShowOkayDialog(StringValues.RequestFail);
                    _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
                    _messages.OnGiftTabClicked();
                    break;

                default:
                    CaramelBehaviour.ShowErrorDialog(msg.errCode);
                    break;
            }
        }
        else
        {
            if (null != _bonusCouponPopup)
            {
                _bonusCouponPopup.gameObject.SetActive(true);
                _bonusCouponPopup.transform.parent = base.transform;
                _bonusCouponPopup.transform.localPosition = new Vector3(0f, 20f, -10f);
                _bonusCouponPopup.InitBonusCoupon(msg);
            }
        }
    }

    // 미니몬 레벨업
    public void OnShareLevelUp(XXP_LINEPANGPANG_V9_TimeLineLevelUpToC msg)
    {
        Debug.LogWarning("XXP_LINEPANGPANG_V9_TimeLineLevelUpToC");
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                // The daily free-coin cap is treated as a completed share: popcoins is synced and
                // the method returns early, so the level-up share button is not re-enabled.
                case TELRERO_ERROR_CODE.ERR_EXCEED_DAILY_FREE_COIN:
                    CaramelBehaviour.ShowOkayMediumDialog(StringValues.WarningMaxDailyGetPopCoin);

                    popcoins = (Int32)msg.coin;
                    return;

                default:
                    CaramelBehaviour.ShowErrorDialog(msg.errCode);
                    break;
            }
            // This line is reached for every other error code, and it re-enables the share button
            // so the player can try again.
            _result._levelup.EnableShareButton();
        }
        else
        {
            // On success, both the OK callback and the close callback assign the server's coin
            // total, so the balance is updated when the dialog is dismissed either way, not while
            // it is still showing.
            CaramelBehaviour.ShowOkayDialog(String.Format(StringValues.ReceivePopCoin, msg.earnCoin.ToString()),
                new Action(() =>
                {
                    popcoins = (Int32)msg.coin;
                }),
                new Action(() =>
                {
                    popcoins = (Int32)msg.coin;
                })
            );
        }
    }

    // 미니몬 기록경신
    public void OnShareNewRecord(XXP_LINEPANGPANG_V9_TimeLineNewRecordToC msg)
    {
        Debug.LogWarning("XXP_LINEPANGPANG_V9_TimeLineNewRecordToC");
        // This follows the same flow as OnShareLevelUp. The daily cap returns early, other errors
        // re-enable the new-record share button, and success updates popcoins when the dialog
        // closes.
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_EXCEED_DAILY_FREE_COIN:
                    CaramelBehaviour.ShowOkayMediumDialog(StringValues.WarningMaxDailyGetPopCoin);

                    popcoins = (Int32)msg.coin;
                    return;

                default:
                    CaramelBehaviour.ShowErrorDialog(msg.errCode);
                    break;
            }
            _result._newRecord.EnableShareButton();
        }
        else
        {
            CaramelBehaviour.ShowOkayDialog(String.Format(StringValues.ReceivePopCoin, msg.earnCoin.ToString()),
                new Action(() =>
                {
                    popcoins = (Int32)msg.coin;
                }),
                new Action(() =>
                {
                    popcoins = (Int32)msg.coin;
                })
            );
        }
    }

    // 랭킹 갱신
    public void OnShareRanking(XXP_LINEPANGPANG_V9_ShareChangedRankingToC msg)
    {
        Debug.LogWarning("XXP_LINEPANGPANG_V9_ShareChangedRankingToC");
        // This follows the same flow as OnShareLevelUp, but the button it re-enables is the
        // ranking-up share button.
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_EXCEED_DAILY_FREE_COIN:
                    CaramelBehaviour.ShowOkayMediumDialog(StringValues.WarningMaxDailyGetPopCoin);

                    popcoins = (Int32)msg.coin;
                    return;

                default:
                    CaramelBehaviour.ShowErrorDialog(msg.errCode);
                    break;
            }
            _result._rankingup.EnableShareButton();
        }
        else
        {
            CaramelBehaviour.ShowOkayDialog(String.Format(StringValues.ReceivePopCoin, msg.earnCoin.ToString()),
                new Action(() =>
                {
                    popcoins = (Int32)msg.coin;
                }),
                new Action(() =>
                {
                    popcoins = (Int32)msg.coin;
                })
            );
        }
    }

    // 모두 수령하기
    private void OnAcceptAllMail(XXP_TELRERO_V7_1_AcceptAllMailToC msg)
    {
        Debug.LogWarning("XXP_TELRERO_V7_1_AcceptAllMailToC");

        // Only the heart-cap error gets its own all-mail warning text. Every other failure shows
        // the generic error dialog.
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT:	// 하트 최대치 초과
                    ShowOkayDialog(StringValues.WarningExceedRecieveAllHearts);
                    break;

                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
        }
        else
        {
            // On success, hearts and rubies are set from the server's totals. popcoins and
            // treasureKey are not touched by this message.
            ShowOkayDialog(StringValues.AllAccepted, null, null);
            _hearts.SetCount(msg.hp);
            rubies = (Int32)msg.cash;
            // The local mail count is zeroed and the accept-all button is hidden, because after
            // this step the list holds nothing left to accept.
            _messages.count = 0;
            _messages._acceptButton.gameObject.SetActive(false);

            // 메시지 리스트 비우기
            _messages._messageList.ClearList(true);

            // 아이템 이미지 정리
            Resources.UnloadUnusedAssets();
        }
    }

    // 하트 요청
    private void OnRequestHeart(XXP_LINEPANGPANG_V9_ReqHPFriendToC msg)
    {
        // 결과 처리
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            // The request-count cap only shows a warning, and in that case the friend stays in the
            // list.
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_EXCEED_REQHP_COUNT:	// 요청회수 초과
                    ShowOkayDialog(StringValues.WarningRequestHeart);
                    break;

                case TELRERO_ERROR_CODE.ERR_EXCEED_DAILY_FREE_COIN:
                    // Hitting the daily free-coin cap still counts as a completed request: the
                    // friend is removed from the list and popcoins is synced, but no coin dialog
                    // is shown.
                    CaramelBehaviour.ShowOkayMediumDialog(StringValues.WarningMaxDailyGetPopCoin);

                    // 친구리스트에서 삭제
                    _friendList.RemoveFriendItem(msg.friendIndex);
                    popcoins = (Int32)msg.coin;
                    break;

                default:
                    CaramelBehaviour.ShowErrorDialog(msg.errCode);
                    break;
            }
        }
        else
        {
            // On success the friend is removed right away, while popcoins is only assigned when
            // the reward dialog is closed through either callback.
            CaramelBehaviour.ShowOkayDialog(String.Format(StringValues.ReceivePopCoin, msg.earnCoin.ToString()),
                new Action(() =>
                {
                    popcoins = (Int32)msg.coin;
                }),
                new Action(() =>
                {
                    popcoins = (Int32)msg.coin;
                })
            );

            // 친구리스트에서 삭제
            _friendList.RemoveFriendItem(msg.friendIndex);
        }
    }

    // 하트 보내기
    private void OnSendHeart(XXP_LINEPANGPANG_V9_GiveHPFirendToC msg)
    {
        // 결과 처리
        if (msg.errCode != (  Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            // Both the daily-cap error and the success path disable the gift button of the ranking
            // item found by friendIndex, so the same friend cannot be sent another heart from that
            // row.
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_EXCEED_GIVEHP_COUNT:	    // 요청회수 초과
                    CaramelBehaviour.ShowOkayDialog(StringValues.WarningSendHeart);
                    break;

                case TELRERO_ERROR_CODE.ERR_EXCEED_DAILY_FREE_COIN:
                    CaramelBehaviour.ShowOkayMediumDialog(StringValues.WarningMaxDailyGetPopCoin);

                    // Under the cap the server's coin total is still applied, because the heart
                    // was delivered even though no coin was earned.
                    popcoins = (Int32)msg.coin;

                    // UI처리
                    RankingListItem item2 = _rankingList.GetItem((Int32)msg.friendIndex) as RankingListItem;
                    // The Unity object test is false both for a null result and for a destroyed
                    // item. The button change is passed to DoActiveTask instead of being applied
                    // directly.
                    if (item2)
                    {
                        item2.DoActiveTask(() =>
                        {
                            if (null != item2._giftButton)
                            {
                                item2._giftButton.controlIsEnabled = false;
                            }
                        });
                    }
                    break;

                default:
                    CaramelBehaviour.ShowErrorDialog(msg.errCode);
                    break;
            }
        }
        else
        {
            // The success path shows no dialog: popcoins is assigned at once and the row's gift
            // button is disabled.
            popcoins = (Int32)msg.coin;

            // UI처리
            RankingListItem item2 = _rankingList.GetItem((Int32)msg.friendIndex) as RankingListItem;
            if (item2)
            {
                item2.DoActiveTask(() =>
                {
                    if (null != item2._giftButton)
                    {
                        item2._giftButton.controlIsEnabled = false;
                    }
                });
            }
        }
    }

    /// <summary>
    /// Handles the reply to a wake-up gift for a dormant friend. On success it shows the ruby
    /// reward, applies the server's ruby total and switches the friend's row from wake-up to heart
    /// gifting.
    /// </summary>
    private void OnSendWakeUpGift(XXP_TELRERO_V9_3_GiveHPnCashFriendToC msg)
    {
        // 결과 처리
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                // The dormant-count cap reuses the send-heart warning text.
                case TELRERO_ERROR_CODE.ERR_EXCEED_DORMANT_COUNT:	// 요청회수 초과
                    ShowOkayDialog(StringValues.WarningSendHeart);
                    break;

                default:
                    CaramelBehaviour.ShowErrorDialog(msg.errCode);
                    break;
            }
        }
        else
        {
            CaramelBehaviour.ShowOkayDialog(StringValues.ReceiveRuby);
            rubies = (Int32)msg.cash;

            // UI 처리
            RankingListItem item = _rankingList.GetItem((Int32)msg.friendIndex) as RankingListItem;
            // The row is looked up by the friendIndex in the message, and a missing row is
            // skipped.
            if (null != item)
            {
                item.SetChangeWakeupToGiftHeart();
            }

            // 보낼수 있는 남은 친구가 없을경우
            if (msg.doGiveAnotherFriend == false)
            {
                for (Int32 i = 0; i < _rankingList.Count; i++)
                {
                    RankingListItem friend = _rankingList.GetItem(i) as RankingListItem;
                    if (friend)
                    {
                        friend.SetChangeWakeupToGiftHeart();
                    }
                }
            }
        }
    }

    /// <summary>
    /// line계정에 연동이 되면 업데이트
    /// </summary>
    /// <param name="msg"></param>
    private void OnLinkUpLine(XXP_LINEPANGPANG_LinkUpLineToC msg)
    {
        // Unlike the other handlers, this one compares errCode as an unsigned value, and it does
        // nothing at all on failure.
        if (msg.errCode == (UInt32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            Debug.Log("XXP_LINEPANGPANG_LinkUpLineToC Request FriendRankingList");
            // After a successful account link, it requests the friend ranking again from offset 0,
            // passing the current user number and the single-mode setting.
            LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V41_0_FriendRankingToS), "userNo", (Int64)caramel.user._number, "rankingOffset", (UInt32)0, "isSingleMode", Settings.singleMode));//랭킹리스트 　요청
        }
    }

    /// <summary>
    /// 단판 플레이 점코인 & 미니몬 경험치 적용
    /// 재플레이
    /// </summary>
    /// <param name="msg"></param>
    private void OnResult(XXP_LINEPANGPANG_V40_0_SinglePlayResultToC msg)
    {
        Debug.Log("XXP_LINEPANGPANG_V40_0_SinglePlayResultToC");
        // If the result panel is already active, a repeated result message is ignored. In that
        // case myInfo and the league ticket count from the message are not applied either.
        if (_result.gameObject.activeInHierarchy == true)
        {
            //retry for processing fast title.
            Debug.Log("'result' is already activated..");
            return;
        }

        // The lobby is switched to before the result panel is activated, so the panel opens inside
        // the active lobby.
        SwitchToLobby();

        _result.gameObject.SetActive(true);

        _result.SetInfo(msg);
        Speaker.instance.Play(SoundTags.Result);

        // The main board is moved 1000 units up and then tweened back to its original position
        // over 1.5 seconds with SpringOut easing. For example, a board at y = 0 starts at y = 1000
        // and springs down to 0, and EndofTweenAnimation is called when the tween ends.
        var orgPos = _mainBoard.localPosition;
        _mainBoard.localPosition = new Vector3(orgPos.x, orgPos.y + 1000, orgPos.z);
        AnimatePosition.Do(_mainBoard.gameObject,
            EZAnimation.ANIM_MODE.To,
            orgPos,
            EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SpringOut),
            1.5f,
            0,
            null,
            EndofTweenAnimation);

        // The scoreboard is told that the result has arrived while the board animation is still
        // running.
        Scoreboard.instance.OnResultArrived();


        Debug.LogWarning("OnResult");
        // Player info and the league ticket count are applied last, after the panel and the
        // animation have been set up.
        OnMyInfo(msg.myInfo);
        RefreshLeagueTicketNum(msg.leagueTicketCount);
    }

    /// <summary>
    /// 레벨업 미니몬 정보
    /// </summary>
    /// <param name="msg"></param>
    private void OnLevelup(XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC msg)
    {
        // This only fills the already-active result panel. It does not activate the panel or
        // animate it.
        _result.SetInfo(msg);
        // The daily-bonus unlock flag is kept in a field so it can be acted on later, instead of
        // being shown here.
        _bShowUseDialyBonusPopup = msg.unlockDailyBonus;
    }

    /// <summary>
    /// 최고기록 경신 미니몬 정보
    /// </summary>
    /// <param name="msg"></param>
    private void OnNewRecord(XXP_LINEPANGPANG_SinglePlayNewRecordResultToC msg)
    {
        // This only adds new-record data to _result and does not activate the panel.
        _result.SetInfo(msg);
    }

    /// <summary>
    /// Starts the pre-game steps when the server approves main play. It rebuilds startupSequence
    /// only if the sequence is currently waiting for this reply. A repeated reply is logged and
    /// ignored.
    /// </summary>
    private void OnMainPlayStart_V9(XXP_TELRERO_V41_0_MainPlayStartToC msg)
    {

        try
        {
            // If startupSequence is empty, indexing it throws. The catch block logs the error and
            // returns, so an empty sequence also leaves everything unchanged.
            if (startupSequence[0] is WaitForMainPlay)
            {
                startupSequence.Clear();
            }
            else
            {
                Debug.LogWarning("already step in 'mainplay'");
                return;
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning(e.StackTrace);
            Debug.LogError(e.Message);
            return;
        }

        Debug.Log ("XXP_TELRERO_V30_2_MainPlayStartToC");

        // The equipped main pet is set through the shared instance, while the helper pet is set
        // directly on this object.
        instance.lobbyEquipMinimon = (MinimonList)msg.equipPet;

        // Only the first sub-pet is used. If the list is empty, the previous lobbyEquipHelpMinimon
        // is kept.
        if (msg.equipSubPet.Count > 0)
        {
            lobbyEquipHelpMinimon = (MinimonList)msg.equipSubPet[0];
        }
        
        itemShop.SetMinimonOrEgg(msg.petEvtType, msg.spinEvtType);
        // "N0" formats the score with group separators and no decimals. For example, 12345 shows
        // as "12,345" under an English culture.
        itemShop._startBonus.Text = msg.startBonusScore.ToString("N0");
        Scoreboard.instance.startBonusScore = (Int32)msg.startBonusScore;
        
        if (msg.enableGameItem)
        {
            Debug.Log("item enabled");
            // The lobby is only switched to when its object is inactive, so the item-selection
            // step has an active lobby to run in.
            if (!gameObject.activeInHierarchy)
            {
                SwitchToLobby();
            }

            controller.itemEnabled = true;

            itemShop.SetInventory(msg.inventory, msg.isInventoryItemfreeEvent);

            // With items enabled, the sequence becomes NormalItemSelection followed by
            // StartupRequest. Without them it holds only StartupRequest.
            startupSequence.Add(new NormalItemSelection());

        }
        else
        {
            Debug.LogWarning("item disabled");
        }

        startupSequence.Add(new StartupRequest());

        // React runs only the first step. For example, with items enabled, item selection starts
        // here, and StartupRequest stays queued behind it.
        startupSequence[0].React(this);

        // The package item offer is set up after the sequence has started, using the enabled flag,
        // the max and current counts, and the remaining seconds from the message.
        itemShop.InitPAckageItem(msg.enableItemPackage, msg.ItemPackageMaxCount,msg.ItemPackageCount, msg.ItemPackageRemainSec);
    }

    /// <summary>
    /// 랭킹보상
    /// </summary>
    /// <param name="msg"></param>
    private void OnRankingResult(XXP_LINEPANGPANG_SinglePlayRankingResultToC msg)
    {
        Debug.LogWarning("XXP_LINEPANGPANG_SinglePlayRankingResultToC");
        // This adds ranking reward data to the result panel and, like OnLevelup, does not activate
        // it.
        _result.SetInfo(msg);
    }
    #endregion

    #region ====== 트레져 서버 메시지 ======

    /// <summary>
    /// 트레져 정보
    /// </summary>
    public void OnTreasureInfo(XXP_TELRERO_V7_TreasureInfoToC msg)
    {
        // The chest and key counts are taken straight from the message before the treasure chest
        // state is turned on.
        this.treasureChest = msg.chestCount;
        this.treasureKey = msg.keyCount;

        SetState(LobbyState.TreasureChest, true);
    }

    /// <summary>
    /// 트레져 정보
    /// </summary>
    public void OnTreasureInfoLoginToC(XXP_LINEPANGPANG_V8_2_TreasureInfoLoginToC msg)
    {
        // This login variant casts both counts to Int32 but otherwise sets the same state as
        // OnTreasureInfo.
        this.treasureChest = (Int32)msg.chestCount;
        this.treasureKey = (Int32)msg.keyCount;

        SetState(LobbyState.TreasureChest, true);
    }
    #endregion

    #region ====== 부화장 서버 메시지 ======
    /// <summary>
    /// 실버 팝코인 미니몬 부화장 응답
    /// </summary>
    private void OnHatchPetSilverCoin(XXP_LINEPANGPANG_V41_0_HatchPetSilverCoinToC msg)
    {
        Debug.Log("OnHatchPetSilverCoin");
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                // When coin runs short, a dialog formatted with the silver pop-coin price is
                // shown, followed by a second dialog with fixed text.
                case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_COIN: // 팝코인 부족
                    ShowOkayDialog(string.Format(StringValues.HatchNotEnoughPopCoin, _minimonHatch.GetHatchSilverPopCoinPrice()));
                    ShowOkayDialog("NOT_ENOUGH_COIN");
                    break;

                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
            // 결과 이후 처리 부분
            _minimonHatch.UnlockOpenButton();
        }
        else
        {
            // The new coin total and pet event are stored before InitCashNCoin refreshes the main
            // panel and before the hatch panel receives the result.
            popcoins = (Int32)msg.coin;
            itemShop.SetPetEvent(msg.petEvtType);
            _minimonMain.InitCashNCoin();
            _minimonHatch.OnHatchPetSilverCoin(msg);
        }
    }

    /// <summary>
    /// 실버 캐쉬 미니몬 부화장 응답
    /// </summary>
    private void OnHatchPetSilverCash(XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC msg)
    {
        Debug.Log("OnHatchPetSilverCash");
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH: // 루비 부족
                    // OnRubyPlusButtonClicked is passed as the dialog callback, so confirming the
                    // shortage message goes to the ruby purchase handler.
                    ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked);
                    break;

                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
            // 결과 이후 처리 부분
            _minimonHatch.UnlockOpenButton();
        }
        else
        {
            // On success, the server's ruby total is applied first, and then the pet event, the
            // main panel refresh and the hatch result follow in the same order as the coin
            // variant.
            rubies = (Int32)msg.cash;
            itemShop.SetPetEvent(msg.petEvtType);
            _minimonMain.InitCashNCoin();
            _minimonHatch.OnHatchPetSilverCash(msg);
        }
    }

    /// <summary>
    /// 골드 팝코인 미니몬 부화장 응답
    /// </summary>
    private void OnHatchPetGoldCoin(XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToC msg)
    {
        Debug.Log ("OnHatchPetGoldCash");
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                // This gold coin branch formats its shortage message with
                // GetHatchSilverPopCoinPrice, the same call the silver handler makes.
                case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_COIN: // 팝코인 부족
                    ShowOkayDialog(string.Format(StringValues.HatchNotEnoughPopCoin, _minimonHatch.GetHatchSilverPopCoinPrice()));
                    ShowOkayDialog("NOT_ENOUGH_COIN");
                    break;

                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
            // 결과 이후 처리 부분
            _minimonHatch.UnlockOpenButton();
        }
        else
        {
            // The order is the same as in the silver coin success path: balance, pet event, panel
            // refresh, then hatch result.
            popcoins = (Int32)msg.coin;
            itemShop.SetPetEvent(msg.petEvtType);
            _minimonMain.InitCashNCoin();
            _minimonHatch.OnHatchPetGoldCoin(msg);
        }
    }

    /// <summary>
    /// 골드 캐쉬 미니몬 부화장 응답
    /// </summary>
    private void OnHatchPetGoldCash(XXP_LINEPANGPANG_V41_0_HatchPetGoldCashToC msg)
    {
        Debug.Log("OnHatchPetGoldCash");
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH: // 루비 부족
                    ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked);
                    break;

                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
            // 결과 이후 처리 부분
            _minimonHatch.UnlockOpenButton();
        }
        else
        {
            // This matches the silver cash success path, but hands the message to
            // OnHatchPetGoldCash.
            rubies = (Int32)msg.cash;
            itemShop.SetPetEvent(msg.petEvtType);
            _minimonMain.InitCashNCoin();
            _minimonHatch.OnHatchPetGoldCash(msg);
        }
    }

    /// <summary>
    /// 플래티넘 캐쉬 미니몬 부화장 응답
    /// </summary>
    private void OnHatchPetPlatinumCash(XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToC msg)
    {
        Debug.Log ("OnHatchPetPlatinumCash");
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH: // 루비 부족
                    ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked);
                    break;

                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
            // 결과 이후 처리 부분
            _minimonHatch.UnlockOpenButton();
        }
        else
        {
            // The platinum tier applies rubies and the pet event in the same order as the other
            // cash tiers before handing off to the hatch panel.
            rubies = (Int32)msg.cash;
            itemShop.SetPetEvent(msg.petEvtType);
            _minimonMain.InitCashNCoin();
            _minimonHatch.OnHatchPetPlatinumCash(msg);
        }
    }

    /// <summary>
    /// 가챠 미니몬 우편함에서 수령
    /// </summary>
    private void OnAcceptGiftPetGotchaInMailBox(XXP_TELRERO_V41_0_AcceptGiftPetGotchaInMailBoxToC msg)
    {
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_INVALID_MAIL_ID:	// 포인트콤보, 핑코 꾸러미 , 아기미니몬 수령 실패시 처리 b
                    // Both dialog callbacks close the hatch panel, and the gift tab is reset and
                    // re-entered as in the other mail handlers.
                    ShowOkayDialog(StringValues.RequestFail, _minimonHatch.OnCloseButtonClicked, _minimonHatch.OnCloseButtonClicked);
                    _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
                    _messages.OnGiftTabClicked();
                    break;

                default:
                    // Any other error also closes the hatch panel when its dialog is dismissed.
                    ShowErrorDialog(msg.errCode, _minimonHatch.OnCloseButtonClicked);
                    break;
            }
        }
        else
        {
            // On success, all handling of the received gotcha pet is left to the hatch panel.
            _minimonHatch.OnAcceptGiftPetGotchaInMailBox(msg);
        }
    }

    /// <summary>
    /// 스타 미니몬 우편함에서 수령
    /// </summary>
    private void OnAcceptGiftPetStarInMailBox(XXP_TELRERO_V41_0_AcceptGiftPetStarInMailBoxToC msg)
    {
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_INVALID_MAIL_ID:	// 포인트콤보, 핑코 꾸러미 , 아기미니몬 수령 실패시 처리 c
                    // Unlike the gotcha variant, a failed star pet accept does not close the hatch
                    // panel.
                    ShowOkayDialog(StringValues.RequestFail);
                    _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
                    _messages.OnGiftTabClicked();
                    break;

                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
        }
        else
        {
            _minimonHatch.OnAcceptGiftPetStarInMailBox(msg);
        }
    }
    #endregion

    #region ====== 미니몬 화신 서버 메시지 ======
    /// <summary>
    /// 미니몬 부화장 퓨전 정보
    /// </summary>
    private void OnFusionMinimonRateList(XXP_TELRERO_V41_0_MinimonFusionResultInfoToC msg)
    {
        Debug.Log("OnMinimonFusionResultList");
        // A null message is ignored. Otherwise the info state is turned on before the rate list
        // fills the panel.
        if (msg != null)
        {
            SetState(LobbyState.HatchMinimonInfo, true);
            _hatchMinimonInfo.InitMinimonRateList(msg);
        }
    }
    #endregion

    #region ====== 미니몬  확률 리스트 서버 메시지 ======
    /// <summary>
    /// 실버 미니몬 확률 리스트
    /// </summary>
    private void OnHatchMinimonRateListSilver(XXP_TELRERO_V41_0_SilverHatchPetRateListToC msg)
    {
        Debug.Log("OnHatchPetRateListSilver");
        if (msg != null)
        {
            // The silver, gold and platinum rate lists all open the same HatchMinimonInfo state
            // and call the same InitMinimonRateList, with the message type deciding which overload
            // is used.
            SetState(LobbyState.HatchMinimonInfo, true);
            _hatchMinimonInfo.InitMinimonRateList(msg);
        }
    }

    /// <summary>
    /// 골드 미니몬 확률 리스트
    /// </summary>
    private void OnHatchMinimonRateListGold(XXP_LINEPANGPANG_V41_0_GoldHatchPetRateListToC msg)
    {
        Debug.Log("OnHatchPetRateListGold");
        if (msg != null)
        {
            SetState(LobbyState.HatchMinimonInfo, true);
            _hatchMinimonInfo.InitMinimonRateList(msg);
        }
    }

    /// <summary>
    /// 플래티넘 미니몬 확률 리스트
    /// </summary>
    private void OnHatchMinimonRateListPlatinum(XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToC msg)
    {
        Debug.Log("XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToC");
        if (msg != null)
        {
            SetState(LobbyState.HatchMinimonInfo, true);
            _hatchMinimonInfo.InitMinimonRateList(msg);
        }
    }
    #endregion

    #region ====== 미니몬 가챠 서버 메시지 ======
    /// <summary>
    /// Opens the hatchery. Every error shows the generic dialog. On success, coin and ruby balances
    /// are synced before the hatch state is shown and filled.
    /// </summary>
    private void OnHatchInfo(XXP_TELRERO_V30_8_HatcheryInfoToC msg)
    {
        Debug.Log("OnHatchInfo");
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)   // 핏갓아이디가 없을경우 -> TELRERO_ERROR_CODE.ERR_INVALID_SENDER_INDEX
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
        }
        else
        {
            popcoins = (Int32)msg.coin;
            rubies = (Int32)msg.cash;
            // The MinimonHatch state is turned on before InitMinimonHatch runs, so the panel is
            // active when it is filled.
            SetState(LobbyState.MinimonHatch, true);
            this._minimonHatch.InitMinimonHatch(msg);
        }
    }

    /// <summary>
    /// 실버 가챠 확률 리스트
    /// </summary>
    private void OnSilverMinimonGotchaRate(XXP_LINEPANGPANG_V57_0_SilverMinimonGotchaRateToC msg)
    {
        Debug.Log("OnSilverMinimonGotchaRate");
        if (msg != null)
        {
            // The silver, gold and platinum gotcha rate handlers each turn on GotchaMinimonRate
            // and fill the same rate panel. A null message is ignored.
            SetState(LobbyState.GotchaMinimonRate, true);
            _gotchaMinimonRateInfo.InitMinimonGotchaRate(msg);
        }
    }

    /// <summary>
    /// 골드 가챠 확률 리스트
    /// </summary>
    private void OnGoldMinimonGotchaRate(XXP_LINEPANGPANG_V57_0_GoldMinimonGotchaRateToC msg)
    {
        Debug.Log("OnGoldMinimonGotchaRate");
        if (msg != null)
        {
            SetState(LobbyState.GotchaMinimonRate, true);
            _gotchaMinimonRateInfo.InitMinimonGotchaRate(msg);
        }
    }

    /// <summary>
    /// 플레티넘 가챠 확률 리스트
    /// </summary>
    private void OnPlatinumMinimonGotchaRate(XXP_LINEPANGPANG_V57_0_PlatinumMinimonGotchaRateToC msg)
    {
        Debug.Log("OnPlatinumMinimonGotchaRate");
        if (msg != null)
        {
            SetState(LobbyState.GotchaMinimonRate, true);
            _gotchaMinimonRateInfo.InitMinimonGotchaRate(msg);
        }
    }
    #endregion

    #region ====== 서브슬롯 미니몬 서버 메시지 ======
    /// <summary>
    /// 보조펫 등록
    /// </summary>
    private void OnSetSubPetSlot(XXP_TELRERO_V41_0_SubPetSlotInfoToC msg)
    {
        Debug.Log("OnSetSubPetSlot");
        // Every error code shows the generic dialog. Success passes the slot info to the main
        // minimon panel.
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
        }
        else
        {
            // The panel reference is checked for null here, so a slot update with no main panel is
            // dropped.
            if (null != _minimonMain)
            {
                _minimonMain.SettingSubPetSlot(msg);
            }
        }
    }

    /// <summary>
    /// 보조펫 해제
    /// </summary>
    private void OnUnequipSubPet(XXP_TELRERO_V29_6_UnequipSubPetToC msg)
    {
        Debug.Log("OnUnequipSubPet");
        // Every error code shows the generic dialog here as well.
        if (msg.errCode != (Int32)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
        }
        else
        {
            // This call has no null check on _minimonMain, unlike OnSetSubPetSlot.
            _minimonMain.UnEquipSubPet();
        }
    }
    #endregion

}
