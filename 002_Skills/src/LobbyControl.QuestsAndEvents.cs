/*
 * Handles lobby server replies and sends lobby requests for coupons, frames, cash info, pop
 * quests, daily info, item packages, cross promotion and several minimon and collection events.
 * Most reply handlers branch on errCode. Zero overwrites shared lobby fields such as rubies,
 * hearts, treasure keys and pop coins with server totals, then passes the message to a popup or
 * event manager, often after SetState. A nonzero code is cast to the error enum and either picks a
 * specific okay dialog or falls back to ShowErrorDialog. Request methods usually check sign-in or
 * the joined lobby, call RetryConnect when it is missing, and otherwise build a message with
 * MakeMessage and send it through LobbyRelay.
 */
using System;
using UnityEngine;

public partial class LobbyControl : CaramelBehaviour , Scene
{
    #region Coupon
    private void OnCouponReward(XXP_LINEPANGPANG_V22_RegisterCouponToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V22_RegisterCouponToC");

        // CancelWait runs before errCode is checked, so the coupon popup stops waiting on both
        // success and failure.
        _couponRewardPopup.CancelWait();

        if (msg.errCode == 0)
        {
            // On success the server totals replace the local values instead of being added to
            // them. Cash and coin are narrowed to int, and hp goes to the heart counter with -1 as
            // its second argument.
            rubies = (int)msg.cash;
            _hearts.SetCount((int)msg.hp, -1);
            treasureKey = msg.treasureKeyCount;
            popcoins = (int)msg.coin;

            _couponRewardPopup.SetCouponReward(msg);
        }
        else
        {
            // Known coupon failures each get their own localized string. Any other value,
            // including codes outside the enum, reaches the default branch and ShowErrorDialog
            // with the raw code.
            LINEPANGPANG_ERROR_CODE code = (LINEPANGPANG_ERROR_CODE)msg.errCode;

            switch (code)
            {
                case LINEPANGPANG_ERROR_CODE.ERR_COUPON_SN_INVALID:           // 쿠폰 번호가 없음                               
                    ShowOkayDialog(StringValues.Coupon_ERR_InvalidNumber, null);
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_COUPON_AREADY_USED:         // 이미 사용한 쿠폰 
                    ShowOkayDialog(StringValues.Coupon_ERR_AlreadyUse, null);
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_COUPON_EXPR_DATE:           // 유효기간 만료된 쿠폰.. 
                    ShowOkayDialog(StringValues.Coupon_ERR_ExpiredDate, null);
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_COUPON_DUPLICATION_USE:     // 일단 사건이 난 경우에 대한 방어 코드. 
                    ShowOkayDialog(StringValues.Coupon_ERR_SameTypeUse, null);
                    break;
                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
        }
    }
    #endregion

    #region Frame
    private void OnFrameInventory(XXP_TELRERO_V9_5_FrameInventoryToC msg)
    {
        Logger.Log("XXP_TELRERO_V9_5_FrameInventoryToC");
        if (msg.errCode == 0)
        {
            // Frame inventory, equipped index, nickname, photo URL and user number all go to
            // SetLobbyStateUserFrame with true. On failure only the error dialog appears and the
            // lobby frame state is left as it was.
            SetLobbyStateUserFrame(msg.frameInventory, msg.equipFrameIndex, true, msg.nickname, msg.photoURL, msg.userNo);
        }
        else
        {
            ShowErrorDialog(msg.errCode);
        }
    }

    #endregion

    #region Cash Shop
    private void OnCashInfo(XXP_LINEPANGPANG_V9_5_CashInfoToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V9_5_CashInfoToC");
        if (msg.errCode == 0)
        {
            // The shop receives the whole cash-info message and shows the popup itself.
            _shop.ShowCashInfoPopup(msg);
        }
        else
        {
            ShowErrorDialog(msg.errCode);
        }
    }
    #endregion

    #region 보너스 촨스
    public void BonusChance()
    {
        Logger.Log("BonusChance");
        // Works through the StageControl singleton: the bonus chance object is hidden first, then
        // the stage's own BonusChance runs.
        StageControl.instance._bonusChance.gameObject.SetActive(false);
        StageControl.instance._stage.BonusChance();
    }

    public void BonusCouponOpen()
    {
        // Nothing happens when the popup reference is unset. Otherwise, each time it opens, the
        // popup is reparented under the lobby, placed at a fixed local offset and switched to
        // LIMITED_COUPON mode.
        if (_bonusCouponPopup)
        {
            _bonusCouponPopup.gameObject.SetActive(true);
            _bonusCouponPopup.transform.parent = this.transform;
            _bonusCouponPopup.transform.localPosition = new Vector3(0f, 20f, -10f);
            _bonusCouponPopup.SetupCouponMode(BONUS_COUPON_MODE.LIMITED_COUPON);
        }
    }
    #endregion

    #region 공지 사항 띄우기
    public void RankingEventPopup(string url)
    {
        // The url goes straight to the notice popup; no empty or null check is made here.
        _noticePopup.PutImageString(url);
    }
    #endregion

    #region 선물하기

    public void SelectGiftRubyUser(string name, long friendSNO)
    {
        // Gifting is delegated to the friend list, keyed by friendSNO.
        _friendList.GiftRuby(friendSNO);
    }
    #endregion

    #region  팝퀘스트

    public void OnPopQuestButtonClicked()
    {
        Logger.Log("OnPopQuestButtonClicked by rankinglist");
        Speaker.instance.Play(SoundTags.Button);

        // OnQuestMain later drops the reply unless PopQuestControl.IsOpen() is true. The control's
        // state when the reply arrives therefore decides whether the quest screen appears.
        PopQuestControl.instance.OnPopQuestButtonClicked();

        // Tower type 0 is requested.
        RequestPopQuest(0);
    }


    public void RequestDailyBonus()
    {
        Logger.Log("RequestDailyBonus");

        // The "Disconnected.Lobby" flavor is the disconnection test here, not joinedLobby. When
        // that flavor is set only RetryConnect runs, and the request is not queued by this method.
        if (Caramel.instance.HasFlavor("Disconnected.Lobby"))
        {
            RetryConnect();
        }
        else
        {
            XDR.IMessage msg = MakeMessage(typeof(XXP_LINEPANGPANG_V23_DailyBonusInfoToS),
            "userNo", (long)Caramel.instance.user._number);

            LobbyRelay(msg);
        }
    }

    public void RequestTreasureBox()
    {
        Logger.Log("RequestTreasureBox");
        // With no joined lobby the method returns right after RetryConnect, so no message is sent
        // from here.
        if (caramel.joinedLobby == null)
        {
            RetryConnect();
            return;
        }

        XDR.IMessage msg = MakeMessage(typeof(XXP_TELRERO_V7_TreasureInfoToS),
                "userNo", (long)Caramel.instance.user._number);

        LobbyRelay(msg);
    }

    public void OnQuestComplete(XXP_LINEPANGPANG_V25_QuestCompleteToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V25_QuestCompleteToC");

        // Every completion message loads and instantiates a new popup; nothing here reuses or
        // destroys an earlier instance.
        UnityEngine.Object pop = Resources.Load("Prefabs/PopQuestCompletePopup");
        GameObject popObj = Instantiate(pop) as GameObject;
        popObj.name = "PopQuestCompletePopup";

        PopQuestCompletePopup popScript = popObj.GetComponent<PopQuestCompletePopup>();
        popScript.ShowPopup(msg.nextQestInfo);
        // In DailyBonus, MinimonHatch, TreasureChest or LastRanking the popup is hidden and stored
        // for CheckQuestCompletePopup. The field holds one popup, so a second completion in these
        // states overwrites the stored reference.
        if (state == LobbyState.DailyBonus
            || state == LobbyState.MinimonHatch
            || state == LobbyState.TreasureChest
            || state == LobbyState.LastRanking)
        {
            Logger.Log("close popup");
            _popQuestcompletePopup = popScript;
            _popQuestcompletePopup.gameObject.SetActive(false);
        }
    }

    public void CheckQuestCompletePopup()
    {
        Logger.Log("CheckQuestCompletePopup");
        // Shows the parked popup once and clears the field. Later calls do nothing until another
        // completion is parked.
        if (_popQuestcompletePopup != null)
        {
            Logger.Log("openPopup");
            _popQuestcompletePopup.gameObject.SetActive(true);
            _popQuestcompletePopup = null;
        }
    }

    public void OnQuestImmediateCommit(XXP_TELRERO_V31_QuestImmediateCommitToC msg)
    {
        Logger.Log("XXP_TELRERO_V31_QuestImmediateCommitToC");
        if (msg.errCode == 0)
        {
            UnityEngine.Object pop = Resources.Load("Prefabs/PopQuestCompletePopup");
            GameObject popObj = Instantiate(pop) as GameObject;
            popObj.name = "PopQuestCompletePopup";

            PopQuestCompletePopup popScript = popObj.GetComponent<PopQuestCompletePopup>();
            popScript.ShowPopup(msg.nextQestInfo);

            // Same parking as OnQuestComplete, except that LastRanking is not in this list, so in
            // that state the popup stays visible.
            if (state == LobbyState.DailyBonus
                || state == LobbyState.MinimonHatch
                || state == LobbyState.TreasureChest)
            {
                Logger.Log("close popup");
                _popQuestcompletePopup = popScript;
                _popQuestcompletePopup.gameObject.SetActive(false);
            }

            // The new ruby total is applied, then quest main is requested again with tower type 0.
            // Its reply is used only if PopQuestControl is still open.
            rubies = (int)msg.cash;

            RequestPopQuest(0);
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;

            switch (errCode)
            {
                case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
                    // The okay action for a cash shortage is the singleton's
                    // OnRubyPlusButtonClicked. Any other code gets the generic error dialog.
                    ShowOkayDialog(StringValues.NeedMoreRubies, instance.OnRubyPlusButtonClicked, null);
                    break;
                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }

        }
    }

    public void OnQuestMain(XXP_TELRERO_V31_1_QuestMainToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V31_QuestMainToC");
        // Replies that arrive after the pop quest control has closed are dropped before errCode is
        // read. No state change and no error dialog happens for them.
        if (PopQuestControl.instance.IsOpen() == false) return;

        if (msg.errCode == 0)
        {
            // The lobby switches to PopQuest before QuestMainInit fills the quest main with the
            // reply.
            SetState(LobbyState.PopQuest);
            _popQuestMain.QuestMainInit(msg);
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;

            switch (errCode)
            {
                case LINEPANGPANG_ERROR_CODE.ERR_UNQUALIFIED:
                    // ERR_UNQUALIFIED is not treated as an error dialog. It opens the enable popup
                    // in its closed form, with the server's remaining play count narrowed to int.
                    PopQuestEnablePopup(false, (int)msg.remainPlayCount);
                    break;
                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
        }
    }

    /// <summary>
    /// Overload without a parameter: marks the control as clicked and requests tower type 0, like
    /// OnPopQuestButtonClicked but without the log and button sound.
    /// </summary>
    public void RequestPopQuest()
    {
        PopQuestControl.instance.OnPopQuestButtonClicked();

        RequestPopQuest(0);
    }

    public void RequestPopQuest(int questTowerType)
    {
        Logger.Log("RequestPopQuest");
        // Users not signed in with Caramel.SNS.Line send no request. They get a dialog whose okay
        // action launches that sign-in, unless a "Loading.Social" flavor exists, in which case the
        // method returns silently.
        if (Caramel.instance.SignedinAs(Caramel.SNS.Line) == false)
        {
            Logger.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
            if (Caramel.instance.GetFlavor("Loading.Social") == null)
            {
                ShowOkayDialog(StringValues.DailyMissionGuestLogin, () =>
                {
                    Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
                });
            }
            else
            {
                Logger.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
                return;
            }
        }
        else
        {
            // A signed-in user with no joined lobby gets RetryConnect, and nothing is sent.
            if (caramel.joinedLobby == null)
            {
                RetryConnect();
                return;
            }

            // questTowerType is sent as an int next to the user number, which is sent as a long.
            XDR.IMessage msg = MakeMessage(typeof(XXP_TELRERO_V31_1_QuestMainToS),
                                              "userNo", (long)Caramel.instance.user._number,
                                              "questTowerType", (int)questTowerType);
            LobbyRelay(msg);
        }
    }



    public void PopQuestEnablePopup(bool open, int remainPlayCount = 0)
    {
        Logger.Log("PopQuestEnablePopup");

        UnityEngine.Object pop = Resources.Load("Prefabs/PopQuestEnablePopup");
        GameObject popObj = Instantiate(pop) as GameObject;
        popObj.name = "PopQuestEnablePopup";

        // Every call creates a new instance. ShowPopup runs before the open or closed init.
        PopQuestEnablePopup popScript = popObj.GetComponent<PopQuestEnablePopup>();
        popScript.ShowPopup();
        // true selects the quest-open form. false selects the closed form with remainPlayCount,
        // which defaults to 0 when omitted.
        if (open)
        {
            popScript.InitQuestOpen();
        }
        else
        {
            popScript.InitQuestClose(remainPlayCount);
        }
    }

    public void DailyinfoPopupToc(XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToC msg)
    {
        Logger.Log("DailyinfoPopupToc");
        if (msg.errCode == 0)
        {
            UnityEngine.Object pop = Resources.Load("Prefabs/DailyInfoPopup");
            GameObject popObj = Instantiate(pop) as GameObject;
            popObj.name = "DailyInfoPopup";

            DailyInfoPopup popScript = popObj.GetComponent<DailyInfoPopup>();
            popScript.SetDailyInfoPopup(msg);
            // The popup is filled from the message first, then parented under _mainBoard.
            popScript.transform.parent = _mainBoard;
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            ShowErrorDialog(msg.errCode);
        }
    }


    public void RequestDailyInfoPopup()
    {
        // The flag is set before any other check and is not cleared here. The method therefore
        // does its work once while the flag stays true, even on a call where playCount is too low
        // and nothing is sent.
        if (_requestDailyinfo) return;

        _requestDailyinfo = true;

        // Requires playCount above 6. For example, 7 goes on to the date check, while 6 only logs
        // the count.
        if (playCount > 6)
        {
            Logger.Log("RequestDailyInfoPopup");
            if (Caramel.instance.SignedinAs(Caramel.SNS.Line))
            {
                // The day of the last send is kept in PlayerPrefs under "lastRun" as a yyyyMMdd
                // string and compared with today's local date in the same format. A match skips
                // the request, so it goes out once per calendar day.
                string lastRunDay = PlayerPrefs.GetString("lastRun", "19991231");

                Logger.Log("lastRunDay = " + lastRunDay + ", today = " + DateTime.Now.ToString("yyyyMMdd"));

                if (lastRunDay != DateTime.Now.ToString("yyyyMMdd"))
                {
                    if (caramel.joinedLobby == null)
                    {
                        RetryConnect();
                    }

                    XDR.IMessage msg = MakeMessage(typeof(XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToS),
                                                  "userNo", (long)Caramel.instance.user._number);
                    LobbyRelay(msg);

                    // Today's date is stored right after the relay, so the day counts as done
                    // whatever the server replies.
                    PlayerPrefs.SetString("lastRun", DateTime.Now.ToString("yyyyMMdd"));
                }
            }
            // Save runs whenever playCount passes the check, including when the user is not signed
            // in and nothing was written.
            PlayerPrefs.Save();
        }
        else
        {
            Logger.Log("play count = " + playCount);
        }
    }

    #endregion

    #region 아이템 패키지

    void OnItemPackageInfo(XXP_TELRERO_V29_4_ItemPackageInfoToC msg)
    {
        Logger.Log("XXP_TELRERO_V29_4_ItemPackageInfoToC");
        if (msg.errCode == 0)
        {
            // The ItemPackageTicket popup is created once and cached. Later info messages reparent
            // the same instance to _mainBoard and reinitialise it with the new message.
            if (_itemPackagePopup == null)
            {
                UnityEngine.Object pop = Resources.Load("Prefabs/ItemPackageTicket");
                GameObject popObj = Instantiate(pop) as GameObject;
                popObj.name = "ItemPackageTicket";

                _itemPackagePopup = popObj.GetComponent<ItemPackageTicket>();
            }
            _itemPackagePopup.transform.parent = _mainBoard;
            _itemPackagePopup.ShowInitPackageIcket(msg);
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            ShowErrorDialog(msg.errCode);
        }
    }

    void rewardItemPackage(XXP_TELRERO_V29_4_RewardItemPacakgeToC msg)
    {
        Logger.Log("XXP_TELRERO_V29_4_RewardItemPacakgeToC");
        {
            // The reply's fields are not read. The popup always shows
            // StringValues.PackageItemReward with 0 as the first argument.
            UnityEngine.Object pop = Resources.Load("Prefabs/EventPopup");
            GameObject popObj = Instantiate(pop) as GameObject;
            popObj.name = "EventPopup";

            EventPopup popScript = popObj.GetComponent<EventPopup>();
            popScript.ShowEventInfo(0, StringValues.PackageItemReward);
        }
    }

    void OnBuyItemPackage(XXP_TELRERO_V29_4_BuyItemPackageToC msg)
    {
        Logger.Log("XXP_TELRERO_V29_4_BuyItemPackageToC");
        if (msg.errCode == 0)
        {
            // The ruby total comes from the server. The bucket is hidden and packageEventIsOpen is
            // cleared right away, while the cached package popup is destroyed only through the
            // dialog's okay callback.
            rubies = msg.cash;
            
            ShowOkayDialog(StringValues.ItemPackageBuyComplete, () =>
            {
                // The callback reads _itemPackagePopup when the dialog is dismissed, not when the
                // dialog is created.
                _itemPackagePopup.DestroyThisPopUp();
            });

            _packageItemBucket.SetActive(false);
            packageEventIsOpen = false;
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;

            switch (errCode)
            {
                // Already owned and not enough cash get their own messages. Unlike the quest
                // commit handler, the ruby dialog here carries no shop action.
                case LINEPANGPANG_ERROR_CODE.ERR_AREADY_OWNED:
                    ShowOkayDialog(StringValues.ItemPackageBuyAlready, null);
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
                    ShowOkayDialog(StringValues.NeedMoreRubies, null);
                    break;
                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
        }
    }
    #endregion Item Package

    #region Cross Promotion
    void OpenCrossPromition(XXP_TELRERO_V29_3_OpenCrossPromotionToC msg)
    {
        Logger.LogWarning("isOpen = " + msg.isOpen + ", url : " + msg.url + ", pubId = " + msg.pubId);

        //임시로 하루에 한 번만 팝업 노출 되도록 처리
        string lastRunDay = PlayerPrefs.GetString(msg.pubId, "19991231");

        Logger.Log("lastRunDay = " + lastRunDay + ", today = " + DateTime.Now.ToString("yyyyMMdd"));
        // The last shown day is stored under a key equal to msg.pubId and compared with today's
        // local yyyyMMdd. A match returns before isOpen is checked. This method only reads that
        // key; the pubId is handed to the popup through setPubID.
        if (lastRunDay == DateTime.Now.ToString("yyyyMMdd")) return;
        if (msg.isOpen == true)
        {
            UnityEngine.Object pop = Resources.Load("Prefabs/CGPBasePopup");
            GameObject popObj = Instantiate(pop) as GameObject;
            popObj.name = "CGPBasePopup";

            CGPBasePopup popScript = popObj.GetComponent<CGPBasePopup>();
            popScript.PutImage(msg);
            popScript.setPubID(msg.pubId);
            // The popup is built inactive under _mainBoard and shifted with AdjustPosition using
            // 7f. This method never activates it.
            popScript.gameObject.SetActive(false);
            popScript.transform.parent = _mainBoard.transform;
            AdjustPosition(popScript.transform, 7f);
        }
    }
    #endregion

    #region Vs Brown

    void OnRewardVsBrownEvent(XXP_TELRERO_V29_3_RewardVsBrownEventToC msg)
    {
        Logger.Log("XXP_TELRERO_V29_3_RewardVsBrownEventToC");

        string rewardItemStr = string.Empty;

        // Types 404 and 405 format the minimon coupon text with the Normal or Premium label. Any
        // other type goes to GiftListItem.GetRewardString, with the count narrowed to int.
        if (msg.rewardType == 404)
        {
            rewardItemStr = string.Format(StringValues.String_MinimonCoupon, StringValues.String_Normal);
        }
        else if (msg.rewardType == 405)
        {
            rewardItemStr = string.Format(StringValues.String_MinimonCoupon, StringValues.String_Premium);
        }
        else
        {
            rewardItemStr = GiftListItem.GetRewardString(msg.rewardType, (int)msg.rewardCount);
        }

        // winCount and the reward text are the two format arguments of BrownVsRewardDesc, in that
        // order.
        string strMessage = string.Format(StringValues.BrownVsRewardDesc, msg.winCount, rewardItemStr);

        UnityEngine.Object pop = Resources.Load("Prefabs/EventPopup");
        GameObject popObj = Instantiate(pop) as GameObject;
        popObj.name = "EventPopup";

        EventPopup popScript = popObj.GetComponent<EventPopup>();
        popScript.ShowEventInfo(0, strMessage);
    }

    #endregion Vs Brown

    #region 민몬 추천/도움 팝업
    public void OnMinimonSelect(MinimonList minimon)
    {
        // Skipped when the popup reference is unset. Otherwise the popup is reparented under
        // _minimonMain, placed at a fixed local offset and filled for the chosen minimon.
        if (_minimonLeadOrHelpPopup)
        {
            _minimonLeadOrHelpPopup.gameObject.SetActive(true);
            _minimonLeadOrHelpPopup.transform.parent = _minimonMain.transform;
            _minimonLeadOrHelpPopup.transform.localPosition = new Vector3(320f, -480f, -10f);
            _minimonLeadOrHelpPopup.ShowMinimonChoicePopup(minimon);
        }
    }
    #endregion

    #region 민몬 빙고 On
    private void OnBingoLoginTicket()
    {
        // Loaded from the EtcPopup subfolder, unlike the other popups here, and a new instance is
        // made on every call.
        UnityEngine.Object pop = Resources.Load("Prefabs/EtcPopup/BingoTicketPopup");
        GameObject popObj = Instantiate(pop) as GameObject;
        popObj.name = "BingoTicketPopup";

        BingoTicketPopup popScript = popObj.GetComponent<BingoTicketPopup>();
        popScript.ShowPopup();
    }

    private void OnBuyBingoTicket(XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC msg)
    {
        Logger.LogWarning("XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC");

        if (msg.errCode == 0)
        {
            // On success the ruby total and the bingo ticket count are taken from the server, the
            // buy sound plays, and a confirmation dialog opens.
            rubies = (int)msg.cash;
            Speaker.instance.Play(SoundTags.Buy);
            _minimonBingoMain.ticketCount = (int)msg.curTicketCount;
            ShowOkayDialog(StringValues.TicketPurchasingConfirm, null, null);
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;

            switch (errCode)
            {
                case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
                    // A ruby shortage offers OnRubyPlusButtonClicked as the okay action. A pop
                    // coin shortage shows a plain dialog.
                    ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked, null);
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_COIN:
                    ShowOkayDialog(StringValues.NeedMorePopCoins, null, null);
                    break;
                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
        }
    }

    private void OnGotchBingo(XXP_LINEPANGPANG_V29_9_GotchBingoPetToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V29_9_GotchBingoPetToC");

        if (msg.errCode == 0)
        {
            _minimonBingoMain.GotchBingo(msg);
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;

            switch (errCode)
            {
                case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_EVENT_ITEM:
                    // The okay action asks the singleton for the treasure box, and that request
                    // checks the joined lobby itself before sending.
                    ShowOkayDialog(StringValues.TicketNotEnough, () =>
                    {
                        instance.RequestTreasureBox();
                    }, null);
                    break;
                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }

            // UnlockOpenButton runs after every error branch, the default included. The success
            // path does not call it in this method.
            _minimonBingoMain.UnlockOpenButton();
        }
    }

    private void OnBingoReset(XXP_LINEPANGPANG_V29_9_ResetBingoToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V29_9_ResetBingoToC");
        if (msg.errCode == 0)
        {
            _minimonBingoMain.BingoReset(msg);
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            ShowErrorDialog(msg.errCode);
        }
    }

    private void OnBingoEventMain(XXP_LINEPANGPANG_V29_9_BingoEventMainToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V29_9_BingoEventMainToC");

        if (msg.errCode == 0)
        {
            // The state switches to MinimonBingo before InitBingoEvent receives the message.
            SetState(LobbyState.MinimonBingo);
            _minimonBingoMain.InitBingoEvent(msg);
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            ShowErrorDialog(msg.errCode);
        }
    }
    #endregion

    #region 민몬 콜렉션 온
    void OnFairyTaleMinimonEventMain(XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC msg)
    {
        Logger.Log("XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC");

        if (msg.errCode == 0)
        {
            // Same order as the bingo main: the state changes first, then the collection event
            // gets the message.
            SetState(LobbyState.MinimonCollectionEvent);
            _minimonCollectionEvent.OnFairyTaleMinimonEventMain(msg);
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            ShowErrorDialog(msg.errCode);
        }
    }

    public void OnRewardFairyTaleMinimonEvent(XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC msg)
    {
        Logger.Log("XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC");

        if (msg.errCode == 0)
        {
            // Server totals overwrite rubies and treasure keys. Here hp is cast to UInt16 for the
            // heart counter, whereas the coupon handler casts it to int.
            rubies = (int)msg.cash;
            treasureKey = msg.treasureKey;
            _hearts.SetCount((UInt16)msg.hp, -1);

            _minimonCollectionEvent.OnRewardFairyTaleMinimonEvent(msg);
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;

            switch (errCode)
            {
                // The first two codes show their raw enum names as dialog text, and
                // ERR_AREADY_REWARDED shows nothing. The treasure key and inventory limits use
                // localized strings.
                case LINEPANGPANG_ERROR_CODE.ERR_INVALID_SEQ://"유효하지 않은 스테이지 인덱스임."
                    ShowOkayDialog("ERR_INVALID_SEQ", null);
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_NOT_COMPLEATED_MISSION:
                    ShowOkayDialog("ERR_NOT_COMPLEATED_MISSION", null);
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_AREADY_REWARDED:
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:
                    ShowOkayDialog(StringValues.ExceedTreasureKey, null);
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_REWARD_ITEM:
                    ShowOkayDialog(StringValues.ExceedInventory, null);
                    break;

                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
        }
    }
    #endregion

    #region 단일 이벤트 SetState 호출하는 곳
    private void OnSingleEventMain_BlockCollection(XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC");
        if (msg.errCode == 0)
        {
            SetState(LobbyState.BlockCollectionEvent);
            // The collection type comes from the lobby field openedBlockCollectionType, not from
            // the reply, so that field must be set before the request goes out.
            _blockCollectionEventManager.ActivateEvent(openedBlockCollectionType, msg);
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            ShowErrorDialog(msg.errCode);
        }
    }

    private void OnSingleEventMain_QuestCollection(XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC");
        if (msg.errCode == 0)
        {
            SetState(LobbyState.QuestCollectionEvent);
            // Same pattern as the block collection: the type is read from
            // openedQuestCollectionType.
            _questCollectionEventManager.ActivateEvent(openedQuestCollectionType, msg);
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            ShowErrorDialog(msg.errCode);
        }
    }


    public void OnSingleEventMain_LuckyPocket(XXP_TELRERO_V29_8_LuckyPocketEventMainToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC");

        if (msg.errCode == 0)
        {
            // Switches to LuckyPocketEvent, then hands the message to the event's EventMainInit.
            SetState(LobbyState.LuckyPocketEvent);
            _luckyPocketEvent.EventMainInit(msg);
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            ShowErrorDialog(msg.errCode);
        }
    }
    #endregion

    public void OnRewardSingleEvent_BlockCollection(XXP_TELRERO_V31_6_ExchangeBlockCollectionToC msg)
    {
        // The block count is taken from the reply before errCode is checked, so it is applied on
        // failures too.
        _blockCollectionEventManager.SetBlockCount((int)msg.collectionCount);

        Logger.Log("XXP_TELRERO_V31_6_ExchangeBlockCollectionToC");

        if (msg.errCode == 0)
        {
            string resultStr = string.Empty;

            Logger.Log("msg.rewardType = " + msg.rewardType);
            // Each reward branch sets both the result text and the action that runs when the
            // dialog's okay is pressed.
            System.Action action = null;
            if (msg.rewardType == 1000)//프레임
            {
                // Type 1000 uses the manager's frame message. Its action requests the frame
                // inventory, but only while a lobby is joined.
                resultStr = BlockCollectionEventManager.instance.GetRewardFrameMessage();

                action = () =>
                {
                    if (Caramel.instance.joinedLobby != null)
                    {
                        XDR.IMessage xxpMsg = MakeMessage(typeof(XXP_TELRERO_V9_5_FrameInventoryToS),
                                                              "userNo", (long)Caramel.instance.user._number);

                        LobbyRelay(xxpMsg);
                    }
                };
            }
            else if (msg.rewardType == 801)//밍크(쿠폰) - minimonType
            {
                // Types 801, 802 and 803 differ only in the tier label put into the coupon text:
                // Silver, Gold or Platinum. Each one adds the mailbox line and opens messages on
                // okay.
                resultStr = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Silver);
                resultStr += "\n";
                resultStr += string.Format(StringValues.ChristMasRewardCheckMailBox);

                action = () =>
                {
                    OnMessageButtonClicked();
                };
            }
            else if (msg.rewardType == 802)//밍크(쿠폰) - minimonType
            {
                resultStr = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Gold);
                resultStr += "\n";
                resultStr += string.Format(StringValues.ChristMasRewardCheckMailBox);

                action = () =>
                {
                    OnMessageButtonClicked();
                };
            }
            else if (msg.rewardType == 803)//밍크(쿠폰) - minimonType
            {
                resultStr = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Platinum);
                resultStr += "\n";
                resultStr += string.Format(StringValues.ChristMasRewardCheckMailBox);

                action = () =>
                {
                    OnMessageButtonClicked();
                };
            }
            else if (msg.rewardType == 400) //민몬
            {
                // Type 400 names the minimon by casting rewardParam to MinimonList, and its okay
                // action opens the minimon screen.
                resultStr = string.Format(StringValues.GTPopupResultMinimon, MinimonMain.GetMinimonName((MinimonList)(int)msg.rewardParam));

                action = () =>
                {
                    OnMinimonButtonClicked();
                };
            }
            else
            {
                // Any other type gets its text from GetGiftRewardString with rewardParam and
                // points the user to the mailbox.
                resultStr = GiftListItem.GetGiftRewardString(msg.rewardType, (int)msg.rewardParam);
                resultStr += "\n";
                resultStr += string.Format(StringValues.ChristMasRewardCheckMailBox);

                action = () =>
                {
                    OnMessageButtonClicked();
                };
            }
            // After the text is built, rubies are taken from the server, the manager's index moves
            // to curSeq, and its item event type is reset, all before the dialog appears.
            rubies = (int)msg.cash;
            _blockCollectionEventManager.SetCurIndex(msg.curSeq);
            _blockCollectionEventManager.ResetItemEventType();
            ShowOkayDialog(resultStr, action, null);
        }
        else
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            switch (errCode)
            {
                case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_EVENT_ITEM:
                    ShowOkayDialog(StringValues.BlockCollectionNotEnough, null);
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:
                    ShowOkayDialog(StringValues.ExceedTreasureKey, null, null);
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_REWARD_ITEM:
                    ShowOkayDialog(StringValues.ExceedRewardItem, null);
                    break;
                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
            // The item event type is also reset after every error, once the error dialog has been
            // requested.
            _blockCollectionEventManager.ResetItemEventType();
        }
    }
}
