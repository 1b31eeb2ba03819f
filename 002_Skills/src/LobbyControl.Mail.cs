/*
 * Handles the lobby's server replies for mail, gifts, friend hearts, invites, coupons and timeline
 * sharing, as part of LobbyControl. Each handler first checks msg.errCode. A nonzero code is
 * mapped to a specific warning dialog or handed to ShowErrorDialog, and the handler returns
 * without touching balances, except in the warning cases that still carry server totals. On
 * success the reply's totals overwrite the local hearts, rubies, popcoins, treasureKey and
 * inventory, and the row at the index the reply echoes is dropped from _messages, _friendList or
 * _rankingList. The mail-box heart handler can relay a follow-up GiveHPFriendInMailBox request,
 * and OnGiveHPFriendInMailBox handles that message type's reply.
 */
using UnityEngine;
using System;

public partial class LobbyControl : CaramelBehaviour, Scene {
    /// <summary>
    /// Applies an invite-friend reply. _onBirthDayInviteFriend is set before any error check, so it
    /// is true after every reply, failed or not. The specific codes are tested before the generic
    /// nonzero check, so only codes not matched here get the generic error dialog.
    /// </summary>
    private void OnSuccessInviteFriend(XXP_LINEPANGPANG_V9_3_InviteFriendToC msg) {
        _onBirthDayInviteFriend = true;
        LINEPANGPANG_ERROR_CODE errorCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
        if (errorCode == LINEPANGPANG_ERROR_CODE.ERR_EXCEED_INVITE_COUNT) {
            ShowOkayDialog(StringValues.WarningInviteFriend, (Action)null, (Action)null);
            return;
        }
        // On the daily coin cap a warning is shown, but the friend removal and the coin, heart and
        // key totals from the reply are still applied, just as on success.
        if (errorCode == LINEPANGPANG_ERROR_CODE.ERR_EXCEED_DAILY_FREE_COIN) {
            ShowOkayMediumDialog(StringValues.WarningMaxDailyGetPopCoin, null, null);
            _friendList.RemoveFriendItem((int)msg.friendIndex);
            popcoins = (int)msg.coin;
            _hearts.SetCount(msg.hp, -1);
            treasureKey = msg.treasureKeyCount;
            return;
        }
        if (errorCode == LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT) {
            ShowOkayDialog(StringValues.WarningExceedRecieveHearts, (Action)null, (Action)null);
            return;
        }
        // The treasure key cap uses the medium dialog only when LPUIManager.language is Japanese;
        // every other language gets the standard okay dialog with the same text.
        if (errorCode == LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT) {
            if (LPUIManager.language == SystemLanguage.Japanese) {
                ShowOkayMediumDialog(StringValues.ExceedTreasureKeyInvite, null, null);
            } else {
                ShowOkayDialog(StringValues.ExceedTreasureKeyInvite, (Action)null, (Action)null);
            }
            return;
        }
        if (msg.errCode != 0) {
            ShowErrorDialog(msg.errCode, (Action)null);
            return;
        }
        // On success the server totals replace the local values, and friendIndex from the reply
        // picks the friend row to drop.
        popcoins = (int)msg.coin;
        treasureKey = msg.treasureKeyCount;
        _hearts.SetCount(msg.hp, -1);
        _friendList.RemoveFriendItem((int)msg.friendIndex);
    }

    /// <summary>
    /// Handles the reply to using a heart from a mail. The mail row is looked up by mailIndex
    /// before RemoveMailItem runs, and the lambda captures msgItem, so the Yes callback still has
    /// the friend's _userNo after the row is removed. If the row is missing or destroyed (Unity's
    /// object bool check), no dialog is offered, but the hearts, count and removal updates still
    /// happen.
    /// </summary>
    private void OnSuccessUseHPRequest(XXP_LINEPANGPANG_UseHPInMailBoxToC_2 msg) {
        Logger.LogWarning("XXP_LINEPANGPANG_UseHPInMailBoxToC");
        if (msg.errCode != 0) {
            if ((LINEPANGPANG_ERROR_CODE)msg.errCode == LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT) {
                ShowOkayDialog(StringValues.WarningExceedRecieveHearts, (Action)null, (Action)null);
            } else {
                ShowErrorDialog(msg.errCode, (Action)null);
            }
            return;
        }
        MsgListItem msgItem = _messages._messageList.GetItem((int)msg.mailIndex) as MsgListItem;
        if (msgItem) {
            // Yes relays a GiveHPFriendInMailBoxToS request carrying this user's number, the same
            // mailIndex and the friend's user number; the No callback is null, so nothing is sent.
            ShowYesNoDialog(StringValues.SuccessUseHPRequest, () => {
                LobbyRelay(new XDR.IMessage[] {
                    MakeMessage(typeof(XXP_TELRERO_V2_GiveHPFriendInMailBoxToS), new object[] {
                        "userNo", (long)caramel.user._number,
                        "mailIndex", (int)msg.mailIndex,
                        "friendUserNo", msgItem._userNo
                    })
                });
            }, null);
        }
        // These updates do not depend on the user's answer to the dialog, so the mail row is
        // already gone by the time Yes can be pressed.
        _hearts.SetCount(msg.hp, -1);
        _messages.count = (int)msg.newMailCount;
        _messages.RemoveMailItem((int)msg.mailIndex);
    }

    /// <summary>
    /// Uses the same error handling as the heart-only handler. On success it also sets rubies from
    /// msg.cash and shows the combined ruby-and-heart confirmation before applying the totals.
    /// </summary>
    private void OnSuccessUseHPnCash(XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC msg) {
        Logger.Log("XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC");
        if (msg.errCode != 0) {
            if ((LINEPANGPANG_ERROR_CODE)msg.errCode == LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT) {
                ShowOkayDialog(StringValues.WarningExceedRecieveHearts, (Action)null, (Action)null);
            } else {
                ShowErrorDialog(msg.errCode, (Action)null);
            }
            return;
        }
        ShowOkayDialog(StringValues.ReceiveAcceptRubyAndHeart, (Action)null, (Action)null);
        _hearts.SetCount(msg.hp, -1);
        rubies = (int)msg.cash;
        _messages.count = (int)msg.newMailCount;
        _messages.RemoveMailItem((int)msg.mailIndex);
    }

    /// <summary>
    /// Handles the reply to giving a heart back from a mail. On success it shows a confirmation,
    /// sets hearts and newMailCount, and drops the mail row at mailIndex.
    /// </summary>
    private void OnSuccessGiveHPRequest(XXP_LINEPANGPANG_GiveHPInMailBoxToC_2 msg) {
        Logger.LogWarning("XXP_LINEPANGPANG_GiveHPInMailBoxToC");
        if (msg.errCode != 0) {
            if ((LINEPANGPANG_ERROR_CODE)msg.errCode == LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT) {
                ShowOkayDialog(StringValues.WarningExceedRecieveHearts, (Action)null, (Action)null);
            } else {
                ShowErrorDialog(msg.errCode, (Action)null);
            }
            return;
        }
        ShowOkayDialog(StringValues.SuccessGiveHPRequest, (Action)null, (Action)null);
        _hearts.SetCount(msg.hp, -1);
        _messages.count = (int)msg.newMailCount;
        _messages.RemoveMailItem((int)msg.mailIndex);
    }

    /// <summary>
    /// Failures here are only logged as the error code's name; no dialog appears. On success the
    /// ranking list is scanned in order for the row whose _userNo equals friendUserNo, and only the
    /// first match has its gift button disabled. If no row matches, nothing changes.
    /// </summary>
    private void OnGiveHPFriendInMailBox(XXP_TELRERO_V2_GiveHPFriendInMailBoxToC msg) {
        if (msg.errCode != 0) {
            LINEPANGPANG_ERROR_CODE errorCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            Logger.LogError(errorCode.ToString());
            return;
        }
        for (int i = 0; i < _rankingList.Count; i++) {
            RankingListItem rankingItem = _rankingList.GetItem(i) as RankingListItem;
            if (rankingItem && rankingItem._userNo == msg.friendUserNo) {
                // DoActiveTask receives the gift button itself here, whereas OnSendHeart passes
                // the ranking row.
                ScriptExtensions.DoActiveTask(rankingItem._giftButton, () => {
                    rankingItem._giftButton.controlIsEnabled = false;
                });
                return;
            }
        }
    }

    /// <summary>
    /// Loads and instantiates the reward popup from the Resources prefab path on every call,
    /// without reusing an earlier instance. It renames the instance to DailyMissionRewardPopup in
    /// place of Unity's default clone name. giftCount is raised by one locally instead of being
    /// taken from a server count.
    /// </summary>
    private void OnDailyMissionComplete(XXP_LINEPANGPANG_V24_MissionCompleteToC msg) {
        Logger.LogWarning("XXP_LINEPANGPANG_V24_MissionCompleteToC");
        UnityEngine.Object prefab = Resources.Load("Prefabs/DailyMissionRewardPopup");
        GameObject popupObject = UnityEngine.Object.Instantiate(prefab) as GameObject;
        popupObject.name = "DailyMissionRewardPopup";
        DailyMissionRewardPopup popup = popupObject.GetComponent<DailyMissionRewardPopup>();
        _messages.giftCount = _messages.giftCount + 1;
        popup.ShowCompletePopup(msg);
    }

    /// <summary>
    /// Handles the reply to accepting a league gift. Its error table is identical to the general
    /// gift and package handlers: ERR_INVALID_MAIL_ID also reopens the gift tab, each cap code gets
    /// its own warning, and any other code goes to ShowErrorDialog.
    /// </summary>
    private void OnAcceptLeagueGiftInMailBox(XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC msg) {
        Logger.LogWarning("XXP_LINEPANGPANG_V23_AcceptLeagueGiftInMailBoxToC");
        if (msg.errCode != 0) {
            switch ((LINEPANGPANG_ERROR_CODE)msg.errCode) {
            case LINEPANGPANG_ERROR_CODE.ERR_INVALID_MAIL_ID:
                ShowOkayDialog(StringValues.RequestFail, (Action)null, (Action)null);
                // _currentState is cleared to MT_NONE before OnGiftTabClicked is called, so that
                // call sees no tab as current even if the gift tab was open; keep these two lines
                // in this order.
                _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
                _messages.OnGiftTabClicked();
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT:
                ShowOkayDialog(StringValues.WarningExceedRecieveHearts, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_CASH:
                ShowOkayDialog(StringValues.WarningExceedRuby, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:
                ShowOkayDialog(StringValues.ExceedTreasureKey, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_POPCOIN:
                ShowOkayDialog(StringValues.ExceedPopCoin, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_REWARD_ITEM:
                ShowOkayDialog(StringValues.ExceedRewardItem, (Action)null, (Action)null);
                break;
            default:
                ShowErrorDialog(msg.errCode, (Action)null);
                break;
            }
            return;
        }
        // On success all five server values are written, then the reply is passed to _messages,
        // which deals with the gift row itself; no RemoveGiftItem call is made here. giftCount is
        // set last from newMailCount.
        itemShop.SetInventory(msg.inventory, null);
        _hearts.SetCount(msg.hp, -1);
        rubies = (int)msg.cash;
        popcoins = (int)msg.popCoin;
        treasureKey = (int)msg.TreasureKey;
        _messages.OnAcceptLeagueGiftInMailBox(msg);
        _messages.giftCount = (int)msg.newMailCount;
    }

    /// <summary>
    /// Handles the reply to accepting a general gift, with errors handled as in the league handler.
    /// On success it picks the dialog text from titleType, shows it, then applies the server totals
    /// and removes the gift row at mailIndex.
    /// </summary>
    private void OnAcceptGiftInMailBox(XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC msg) {
        Logger.LogWarning("XXP_LINEPANGPANG_V20_AcceptGiftInMailBoxToC");
        if (msg.errCode != 0) {
            switch ((LINEPANGPANG_ERROR_CODE)msg.errCode) {
            case LINEPANGPANG_ERROR_CODE.ERR_INVALID_MAIL_ID:
                ShowOkayDialog(StringValues.RequestFail, (Action)null, (Action)null);
                _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
                _messages.OnGiftTabClicked();
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT:
                ShowOkayDialog(StringValues.WarningExceedRecieveHearts, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_CASH:
                ShowOkayDialog(StringValues.WarningExceedRuby, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:
                ShowOkayDialog(StringValues.ExceedTreasureKey, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_POPCOIN:
                ShowOkayDialog(StringValues.ExceedPopCoin, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_REWARD_ITEM:
                ShowOkayDialog(StringValues.ExceedRewardItem, (Action)null, (Action)null);
                break;
            default:
                ShowErrorDialog(msg.errCode, (Action)null);
                break;
            }
            return;
        }
        // The dialog text depends on the title type. The two daily-mission types use fixed
        // strings. GMTT_LEAGUE_REWARD, and any type not listed, leave rewardText as string.Empty.
        // The remaining listed types build text from msg.itemType and msg.rewardCount through
        // GiftListItem.GetGiftRewardString; for example, a GMTT_EVENT_REWARD reply formats its own
        // item type and count.
        string rewardText = string.Empty;
        switch ((GiftMailTitleType)msg.titleType) {
        case GiftMailTitleType.GMTT_DAILYMISSION_REWARD:
            rewardText = StringValues.DMRewardString;
            break;
        case GiftMailTitleType.GMTT_DAILYMISSION_PERFECT_REWARD:
            rewardText = StringValues.DMPerfectRewardString;
            break;
        case GiftMailTitleType.GMTT_LEAGUE_REWARD:
            break;
        case GiftMailTitleType.GMTT_ADMIN_REWARD:
        case GiftMailTitleType.GMTT_EVENT_REWARD:
        case GiftMailTitleType.GMTT_CASH_GIFT_FROM_FRIEND:
        case GiftMailTitleType.GMTT_QUEST_REWARD:
        case GiftMailTitleType.GMTT_VSBROWN_EVENT_REWARD:
        case GiftMailTitleType.GMTT_BINGO_EVENT_REWARD:
        case GiftMailTitleType.GMTT_LEAGUE_REWARD_NEW:
        case GiftMailTitleType.GMTT_COMEBACK_REWARD:
        case GiftMailTitleType.GMTT_LINE_CROSSPROMOTION:
        case GiftMailTitleType.GMTT_LOGIN_EVENT_REWARD:
            rewardText = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
            break;
        case GiftMailTitleType.GMTT_COUPON_CASH_REWARD:
            rewardText = GiftListItem.GetGiftRewardString(msg.itemType, msg.rewardCount);
            break;
        }
        // The dialog takes no callback, so the updates below are not tied to when it closes.
        ShowOkayDialog(rewardText, (Action)null);
        itemShop.SetInventory(msg.inventory, null);
        _hearts.SetCount(msg.hp, -1);
        rubies = (int)msg.cash;
        popcoins = (int)msg.popCoin;
        treasureKey = (int)msg.TreasureKey;
        _messages.RemoveGiftItem((int)msg.mailIndex);
        _messages.giftCount = (int)msg.newMailCount;
    }

    /// <summary>
    /// Handles the pet gift reply. Only ERR_INVALID_MAIL_ID gets its own handling; every other code
    /// goes to ShowErrorDialog. On success _messages.OnAceptGiftPetInMailBox deals with the pet and
    /// the row, and giftCount is taken from the server.
    /// </summary>
    private void OnAcceptGiftPetInMailBox(XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToC msg) {
        Logger.LogWarning("XXP_LINEPANGPANG_V30_5_AcceptGiftPetInMailBoxToC");
        if (msg.errCode != 0) {
            if ((LINEPANGPANG_ERROR_CODE)msg.errCode == LINEPANGPANG_ERROR_CODE.ERR_INVALID_MAIL_ID) {
                ShowOkayDialog(StringValues.RequestFail, (Action)null, (Action)null);
                _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
                _messages.OnGiftTabClicked();
            } else {
                ShowErrorDialog(msg.errCode, (Action)null);
            }
            return;
        }
        _messages.OnAceptGiftPetInMailBox(msg);
        _messages.giftCount = (int)msg.newMailCount;
    }

    /// <summary>
    /// Follows the same flow as OnAcceptGiftPetInMailBox, but passes the reply to
    /// _messages.OnAcceptGiftLimitedPetInMailBox.
    /// </summary>
    private void OnAcceptGiftPetLimitedInMailBox(XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToC msg) {
        Logger.LogWarning("XXP_LINEPANGPANG_V30_5_AcceptGiftPetLimitedInMailBoxToC");
        if (msg.errCode != 0) {
            if ((LINEPANGPANG_ERROR_CODE)msg.errCode == LINEPANGPANG_ERROR_CODE.ERR_INVALID_MAIL_ID) {
                ShowOkayDialog(StringValues.RequestFail, (Action)null, (Action)null);
                _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
                _messages.OnGiftTabClicked();
            } else {
                ShowErrorDialog(msg.errCode, (Action)null);
            }
            return;
        }
        _messages.OnAcceptGiftLimitedPetInMailBox(msg);
        _messages.giftCount = (int)msg.newMailCount;
    }

    /// <summary>
    /// Handles the stamp gift reply. On success this handler updates no balance, row or giftCount;
    /// it only shows a dialog.
    /// </summary>
    private void OnAcceptGiftStampInMailBox(XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC msg) {
        Logger.LogWarning("XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC");
        if (msg.errCode != 0) {
            if ((LINEPANGPANG_ERROR_CODE)msg.errCode == LINEPANGPANG_ERROR_CODE.ERR_INVALID_MAIL_ID) {
                ShowOkayDialog(StringValues.RequestFail, (Action)null, (Action)null);
                _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
                _messages.OnGiftTabClicked();
            } else {
                ShowErrorDialog(msg.errCode, (Action)null);
            }
            return;
        }
        // The CaramelInt result picks the dialog. Only a non-null result equal to 0 shows the
        // install alert. A null or any other value shows the stamp reward dialog, whose first
        // callback opens the shop for msg.packageID.
        int? lineInstalled = CaramelController.CaramelInt(null, new long[] { -5L, 3L });
        if (lineInstalled.HasValue && lineInstalled.Value == 0) {
            ShowOkayDialog(StringValues.AlertInstallLine_Stamp, (Action)null, (Action)null);
        } else {
            ShowOkayDialog(StringValues.DMStampRewardString, () => {
                CaramelController.LaunchLineShop(msg.packageID);
            }, (Action)null);
        }
    }

    /// <summary>
    /// Handles the package gift reply, using the same error table as the other gift handlers.
    /// Success sets inventory, popcoins and treasureKey and removes the row, but leaves hearts and
    /// rubies as they are. This reply's key total is read from the lowercase treasureKey member.
    /// </summary>
    private void OnAcceptGiftPackageInMailBox(XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToC msg) {
        Logger.LogWarning("XXP_LINEPANGPANG_V21_AcceptGiftPackageInMailBoxToC");
        if (msg.errCode != 0) {
            switch ((LINEPANGPANG_ERROR_CODE)msg.errCode) {
            case LINEPANGPANG_ERROR_CODE.ERR_INVALID_MAIL_ID:
                ShowOkayDialog(StringValues.RequestFail, (Action)null, (Action)null);
                _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
                _messages.OnGiftTabClicked();
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT:
                ShowOkayDialog(StringValues.WarningExceedRecieveHearts, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_CASH:
                ShowOkayDialog(StringValues.WarningExceedRuby, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:
                ShowOkayDialog(StringValues.ExceedTreasureKey, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_POPCOIN:
                ShowOkayDialog(StringValues.ExceedPopCoin, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_REWARD_ITEM:
                ShowOkayDialog(StringValues.ExceedRewardItem, (Action)null, (Action)null);
                break;
            default:
                ShowErrorDialog(msg.errCode, (Action)null);
                break;
            }
            return;
        }
        // A rewardParam of 1 fills GiftRewardPackage with String_Normal and 2 fills it with
        // String_Premium; any other value leaves rewardText as string.Empty.
        string rewardText = string.Empty;
        switch (msg.rewardParam) {
        case 1:
            rewardText = string.Format(StringValues.GiftRewardPackage, StringValues.String_Normal);
            break;
        case 2:
            rewardText = string.Format(StringValues.GiftRewardPackage, StringValues.String_Premium);
            break;
        }
        ShowOkayDialog(rewardText, (Action)null);
        itemShop.SetInventory(msg.inventory, null);
        popcoins = (int)msg.popCoin;
        treasureKey = (int)msg.treasureKey;
        _messages.RemoveGiftItem((int)msg.mailIndex);
        _messages.giftCount = (int)msg.newMailCount;
    }

    /// <summary>
    /// The coupon popup is shown only when _bonusCouponPopup is set and not destroyed. It is then
    /// activated, parented under this lobby's transform and placed at local (0, 20, -10) before
    /// InitBonusCoupon runs. giftCount rises by one only in that case.
    /// </summary>
    private void OnPopupCoupon(XXP_LINEPANGPANG_V21_PopupCouponToC msg) {
        Logger.LogWarning("XXP_LINEPANGPANG_V21_PopupCouponToC");
        if (_bonusCouponPopup) {
            _bonusCouponPopup.gameObject.SetActive(true);
            _bonusCouponPopup.transform.parent = transform;
            _bonusCouponPopup.transform.localPosition = new Vector3(0f, 20f, -10f);
            _bonusCouponPopup.InitBonusCoupon(msg);
            _messages.giftCount = _messages.giftCount + 1;
        }
    }

    /// <summary>
    /// Handles the coupon-accept reply. ERR_INVALID_MAIL_ID reopens the gift tab as the other
    /// handlers do. On success the same popup setup runs with this reply passed to InitBonusCoupon,
    /// and giftCount is not changed.
    /// </summary>
    private void OnAcceptCouponInMailBox(XXP_TELRERO_V24_AcceptCouponInMailBoxToC msg) {
        Logger.LogWarning("XXP_TELRERO_V24_AcceptCouponInMailBoxToC");
        if (msg.errCode != 0) {
            if ((LINEPANGPANG_ERROR_CODE)msg.errCode == LINEPANGPANG_ERROR_CODE.ERR_INVALID_MAIL_ID) {
                ShowOkayDialog(StringValues.RequestFail, (Action)null, (Action)null);
                _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
                _messages.OnGiftTabClicked();
            } else {
                ShowErrorDialog(msg.errCode, (Action)null);
            }
            return;
        }
        if (_bonusCouponPopup) {
            _bonusCouponPopup.gameObject.SetActive(true);
            _bonusCouponPopup.transform.parent = transform;
            _bonusCouponPopup.transform.localPosition = new Vector3(0f, 20f, -10f);
            _bonusCouponPopup.InitBonusCoupon(msg);
        }
    }

    /// <summary>
    /// Handles the level-up share reply. On the daily coin cap, popcoins is set from msg.coin and
    /// the handler returns with the share button left as it is. Any other error re-enables the
    /// share button on _result._levelup.
    /// </summary>
    public void OnShareLevelUp(XXP_LINEPANGPANG_V9_TimeLineLevelUpToC msg) {
        Logger.LogWarning("XXP_LINEPANGPANG_V9_TimeLineLevelUpToC");
        if (msg.errCode != 0) {
            if ((LINEPANGPANG_ERROR_CODE)msg.errCode == LINEPANGPANG_ERROR_CODE.ERR_EXCEED_DAILY_FREE_COIN) {
                ShowOkayMediumDialog(StringValues.WarningMaxDailyGetPopCoin, null, null);
                popcoins = (int)msg.coin;
                return;
            }
            ShowErrorDialog(msg.errCode, (Action)null);
            _result._levelup.EnableShareButton();
            return;
        }
        // The same coin update is passed as both callbacks, so whichever one the dialog calls sets
        // popcoins to msg.coin. The text shows msg.earnCoin, and popcoins is not changed until a
        // callback runs.
        ShowOkayDialog(string.Format(StringValues.ReceivePopCoin, msg.earnCoin.ToString()), () => {
            popcoins = (int)msg.coin;
        }, () => {
            popcoins = (int)msg.coin;
        });
    }

    /// <summary>
    /// Follows the same flow as OnShareLevelUp, but re-enables the share button on
    /// _result._newRecord when an error occurs.
    /// </summary>
    public void OnShareNewRecord(XXP_LINEPANGPANG_V9_TimeLineNewRecordToC msg) {
        Logger.LogWarning("XXP_LINEPANGPANG_V9_TimeLineNewRecordToC");
        if (msg.errCode != 0) {
            if ((LINEPANGPANG_ERROR_CODE)msg.errCode == LINEPANGPANG_ERROR_CODE.ERR_EXCEED_DAILY_FREE_COIN) {
                ShowOkayMediumDialog(StringValues.WarningMaxDailyGetPopCoin, null, null);
                popcoins = (int)msg.coin;
                return;
            }
            ShowErrorDialog(msg.errCode, (Action)null);
            _result._newRecord.EnableShareButton();
            return;
        }
        ShowOkayDialog(string.Format(StringValues.ReceivePopCoin, msg.earnCoin.ToString()), () => {
            popcoins = (int)msg.coin;
        }, () => {
            popcoins = (int)msg.coin;
        });
    }

    /// <summary>
    /// Follows the same flow as OnShareLevelUp for the ranking-change share; on error it re-enables
    /// the share button on _result._rankingup.
    /// </summary>
    public void OnShareRanking(XXP_LINEPANGPANG_V9_ShareChangedRankingToC msg) {
        Logger.LogWarning("XXP_LINEPANGPANG_V9_ShareChangedRankingToC");
        if (msg.errCode != 0) {
            if ((LINEPANGPANG_ERROR_CODE)msg.errCode == LINEPANGPANG_ERROR_CODE.ERR_EXCEED_DAILY_FREE_COIN) {
                ShowOkayMediumDialog(StringValues.WarningMaxDailyGetPopCoin, null, null);
                popcoins = (int)msg.coin;
                return;
            }
            ShowErrorDialog(msg.errCode, (Action)null);
            _result._rankingup.EnableShareButton();
            return;
        }
        ShowOkayDialog(string.Format(StringValues.ReceivePopCoin, msg.earnCoin.ToString()), () => {
            popcoins = (int)msg.coin;
        }, () => {
            popcoins = (int)msg.coin;
        });
    }

    /// <summary>
    /// Handles the accept-all reply. On ERR_EXCEED_MAX_HPCOUNT the all-hearts warning is shown and
    /// nothing is applied. On success it sets hearts and rubies from the reply and empties the mail
    /// box locally: count goes to 0, the accept button is hidden and the list is cleared.
    /// </summary>
    private void OnAcceptAllMail(XXP_TELRERO_V7_1_AcceptAllMailToC msg) {
        Logger.LogWarning("XXP_TELRERO_V7_1_AcceptAllMailToC");
        if (msg.errCode != 0) {
            if ((LINEPANGPANG_ERROR_CODE)msg.errCode == LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_HPCOUNT) {
                ShowOkayDialog(StringValues.WarningExceedRecieveAllHearts, (Action)null, (Action)null);
            } else {
                ShowErrorDialog(msg.errCode, (Action)null);
            }
            return;
        }
        ShowOkayDialog(StringValues.AllAccepted, (Action)null, (Action)null);
        _hearts.SetCount(msg.hp, -1);
        rubies = (int)msg.cash;
        _messages.count = 0;
        _messages._acceptButton.gameObject.SetActive(false);
        _messages._messageList.ClearList(true);
        // Resources.UnloadUnusedAssets is called after the list is cleared, so assets used only by
        // the removed rows can be released.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Handles the heart request reply. ERR_EXCEED_DAILY_FREE_COIN still removes the friend row and
    /// sets popcoins, as on success but with a warning; ERR_EXCEED_REQHP_COUNT only shows a
    /// warning.
    /// </summary>
    private void OnRequestHeart(XXP_LINEPANGPANG_V9_ReqHPFriendToC msg) {
        if (msg.errCode != 0) {
            switch ((LINEPANGPANG_ERROR_CODE)msg.errCode) {
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_REQHP_COUNT:
                ShowOkayDialog(StringValues.WarningRequestHeart, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_DAILY_FREE_COIN:
                ShowOkayMediumDialog(StringValues.WarningMaxDailyGetPopCoin, null, null);
                _friendList.RemoveFriendItem(msg.friendIndex);
                popcoins = (int)msg.coin;
                break;
            default:
                ShowErrorDialog(msg.errCode, (Action)null);
                break;
            }
            return;
        }
        ShowOkayDialog(string.Format(StringValues.ReceivePopCoin, msg.earnCoin.ToString()), () => {
            popcoins = (int)msg.coin;
        }, () => {
            popcoins = (int)msg.coin;
        });
        // The friend row is removed right away, while popcoins changes only when a dialog callback
        // runs.
        _friendList.RemoveFriendItem(msg.friendIndex);
    }

    /// <summary>
    /// Handles the send-heart reply. The row is found by using msg.friendIndex directly as a
    /// _rankingList index, not by user number. On success and on the daily coin cap alike, popcoins
    /// is set and that row's gift button is disabled; the send-count cap only shows a warning.
    /// </summary>
    private void OnSendHeart(XXP_LINEPANGPANG_V9_GiveHPFirendToC msg) {
        if (msg.errCode != 0) {
            switch ((LINEPANGPANG_ERROR_CODE)msg.errCode) {
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_GIVEHP_COUNT:
                ShowOkayDialog(StringValues.WarningSendHeart, (Action)null, (Action)null);
                break;
            case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_DAILY_FREE_COIN: {
                ShowOkayMediumDialog(StringValues.WarningMaxDailyGetPopCoin, null, null);
                popcoins = (int)msg.coin;
                RankingListItem rankingItem = _rankingList.GetItem(msg.friendIndex) as RankingListItem;
                if (rankingItem) {
                    // DoActiveTask receives the row here, and the action checks _giftButton itself
                    // before disabling it.
                    ScriptExtensions.DoActiveTask(rankingItem, () => {
                        if (rankingItem._giftButton) {
                            rankingItem._giftButton.controlIsEnabled = false;
                        }
                    });
                }
                break;
            }
            default:
                ShowErrorDialog(msg.errCode, (Action)null);
                break;
            }
            return;
        }
        popcoins = (int)msg.coin;
        RankingListItem item = _rankingList.GetItem(msg.friendIndex) as RankingListItem;
        if (item) {
            ScriptExtensions.DoActiveTask(item, () => {
                if (item._giftButton) {
                    item._giftButton.controlIsEnabled = false;
                }
            });
        }
    }

    /// <summary>
    /// Handles the wake-up gift reply. ERR_EXCEED_DORMANT_COUNT reuses the send-heart warning text.
    /// On success it shows the ruby dialog, sets rubies, and switches the target row from wake-up
    /// to gift-heart mode.
    /// </summary>
    private void OnSendWakeUpGift(XXP_TELRERO_V9_3_GiveHPnCashFriendToC msg) {
        if (msg.errCode != 0) {
            if ((LINEPANGPANG_ERROR_CODE)msg.errCode == LINEPANGPANG_ERROR_CODE.ERR_EXCEED_DORMANT_COUNT) {
                ShowOkayDialog(StringValues.WarningSendHeart, (Action)null, (Action)null);
            } else {
                ShowErrorDialog(msg.errCode, (Action)null);
            }
            return;
        }
        ShowOkayDialog(StringValues.ReceiveRuby, (Action)null, (Action)null);
        rubies = (int)msg.cash;
        RankingListItem friendItem = _rankingList.GetItem(msg.friendIndex) as RankingListItem;
        if (friendItem) {
            friendItem.SetChangeWakeupToGiftHeart();
        }
        // When doGiveAnotherFriend is false, every ranking row is switched as well, including the
        // one just switched; when it is true, only the target row changes. For example, with five
        // rows all present, SetChangeWakeupToGiftHeart runs once on the target and then on all
        // five rows.
        if (!msg.doGiveAnotherFriend) {
            for (int i = 0; i < _rankingList.Count; i++) {
                RankingListItem item = _rankingList.GetItem(i) as RankingListItem;
                if (item) {
                    item.SetChangeWakeupToGiftHeart();
                }
            }
        }
    }
}
