/*
 * Handles server replies for the lobby. Most receivers check the reply's error code and show a
 * dialog on failure. On success they copy server balances (rubies, popcoins, treasure keys and
 * chests, hearts, inventory) into the lobby's fields, then switch LobbyState or pass the message
 * to a child panel. Raid ranking is a two-step exchange: a successful profile reply sends a
 * ranking request, and the ranking reply opens the panel and installs its paging callback.
 * Single-play start consumes startupSequence, which must be waiting at a WaitForSinglePlay step,
 * and rebuilds it before running its first step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XDR;

public partial class LpLobbyControl : CaramelBehaviour, Scene
{
	#region Receivers
	/// <summary>
	/// Each notification loads the prefab from Resources and spawns a fresh popup instance, so two
	/// notifications leave two objects with the same name. The reward is shown only if the spawned
	/// object carries the popup component.
	/// </summary>
	public void OnRaidEventNotifyTeamReward(XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC msg)
	{
        Debug.Log("XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC");

        UnityEngine.Object eventPopupObj = null;

        eventPopupObj = Resources.Load("Prefabs/EtcPopup/RedWhiteAchieveLevelRewardPopup");

        GameObject gameObj = Instantiate(eventPopupObj) as GameObject;
        gameObj.name = "RedWhiteAchieveLevelRewardPopup";

        RedWhiteAchieveLevelRewardPopup levelRewardPopup = gameObj.GetComponent<RedWhiteAchieveLevelRewardPopup>();
        if (null != levelRewardPopup)
        {
            levelRewardPopup.ShowPopup(msg);
        }
    }

    /// <summary>
    /// A successful reply does not show anything itself; it sends a ranking request, and the panel
    /// opens when OnRaidEventRankingInfo receives the answer. Nothing is sent when
    /// _raidEventRanking is not wired. Any other code falls to the generic error dialog.
    /// </summary>
    public void OnRaidEventProfile(XXP_TELRERO_V42_0_RedWhiteShowProfileToC msg)
    {
        if (null == msg)
            return;

        var errCode = (TELRERO_ERROR_CODE)msg.errCode;
        switch (errCode)
        {
            case TELRERO_ERROR_CODE.ERR_SUCCESS:
                {
                    if (_raidEventRanking != null)
                    {
                        ShowRaidEventRankingPopup();
                    }
                }
                break;

            default:
                ShowErrorDialog(msg.errCode, null);
                break;
        }
    }

    public void ShowRaidEventRankingPopup()
    {
        // The first request always uses offset -1. Later pages use whatever offset the ranking
        // panel passes to its OnRankRequest callback, which OnRaidEventRankingInfo installs.
        LobbyRelay(MakeMessage(
                typeof(XXP_TELRERO_V42_0_RedWhiteRankingToS),
                "userNo",
                (long)caramel.user._number,
                "rankingOffset",
                (int)-1));
    }

    public void OnRaidEventRankingInfo(XXP_TELRERO_V42_0_RedWhiteRankingToC msg)
    {
        if (null == msg)
            return;

        if ((TELRERO_ERROR_CODE)msg.errCode == TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            if (null != _raidEventRanking)
            {
                // An inactive panel marks the first reply. Only then is the panel activated, moved
                // under the popup anchor at local z 10, and switched to the my-rank tab. Replies
                // to page requests skip this block and only refresh the list.
                var isFirstActivation = _raidEventRanking.gameObject.activeSelf == false;
                if (isFirstActivation)
                {
                    _raidEventMain.OnSetActiveFingerButton(true);
                    _raidEventRanking.gameObject.SetActive(true);
                    _raidEventRanking.transform.parent = instance.PopupAnchor;
                    _raidEventRanking.transform.localPosition = new Vector3(0, 0f, 10);
                    _raidEventRanking.OnMyRankTabSelected();
                }

                // Reassigned on every successful reply, replacing the previous callback. The user
                // number is read when the callback runs, not when it is installed.
                _raidEventRanking.OnRankRequest = (int offset) =>
                {
                    LobbyRelay(MakeMessage(
                            typeof(XXP_TELRERO_V42_0_RedWhiteRankingToS),
                            "userNo",
                            (long)caramel.user._number,
                            "rankingOffset",
                            (int)offset));
                };
                _raidEventRanking.UpdateRanking(msg, (long)(caramel.user._number));
            }
        }
        else
        {
            var errCode = (TELRERO_ERROR_CODE)msg.errCode;
            switch (errCode)
            {
                case TELRERO_ERROR_CODE.ERR_REDWHITE_RANKING_NOT_PLAY:
                    ShowOkayDialog(StringValues.RaidEventRankingNotPlayed);
                    break;

                case TELRERO_ERROR_CODE.ERR_REDWHITE_RANKING_TIME_OVER:
                    {
                        // The time-over text is built by formatting RED_WHITE_RAID_OVER_TIME into
                        // the localized format string.
                        string messageFormat = string.Format(StringValues.RaidEventRankingTimeOver, RED_WHITE_RAID_OVER_TIME.ToString());
                        ShowOkayDialog(messageFormat);
                    }
                    break;

                default:
                    ShowErrorDialog(msg.errCode, null);
                    break;
            }
        }
    }
    #endregion

    #region Receiver for game sequence
    /// <summary>
    /// Ignored unless readyForSinglePlay is set. The joined lobby id is saved before any other
    /// check, so it is stored even when the reply is then rejected.
    /// </summary>
    void OnSingleGameStart(XXP_TELRERO_V44_0_PreSinglePlayStartToC msg)
	{
		if (!readyForSinglePlay) {
			return;
		}

        var lobby = CaramelBehaviour.caramel.joinedLobby;
        if (null != lobby)
        {
            LastLobby.Save(lobby._id);
        }

        // The reply is accepted only when the first startup step is WaitForSinglePlay. The list is
        // cleared right away, so a duplicate reply finds it empty. Indexing an empty list throws
        // ArgumentOutOfRangeException, which the catch logs before returning.
        try {
            if (!(startupSequence[0] is WaitForSinglePlay)) {
                Debug.LogWarning("already step in 'WaitForSinglePlay'");
                return;
            }
            startupSequence.Clear();
        } catch (Exception ex) {
            Debug.LogWarning(ex.StackTrace);
            Debug.LogError(ex.Message);
            return;
        }

        Debug.LogWarning("XXP_TELRERO_V31_4_PreSinglePlayStartToC");
        // On a server error, the startup sequence is already empty. Any scheduled UnlockInput
        // invoke is cancelled and input is unlocked at once, so the player is not left locked
        // behind the dialog.
        if (msg.errCode != 0) {
            ShowErrorDialog(msg.errCode, null);
            UIManager uiManager = UIManager.instance;
            uiManager.CancelInvoke("UnlockInput");
            uiManager.UnlockInput();
            return;
        }
        
        _sideMenuControl.gameObject.SetActive(false);

        // These values are copied from the start reply before any startup step runs, so the steps
        // see the new session and balances.
        isOpenRaidRedWhite = msg.isRaidOpen;
        gameSequence = msg.gameSeq;
        started = msg.startDate;
        rubies = (int)msg.cash;
        _treasures = msg.treasure;
        _bingoTickets = msg.bingoTicket;
        _leagueTickets = msg.leagueTicket;
        _eventBlocks = msg.eventBlock;
        _insertTicketRatio = msg.lastWeekScoreRate;
        _lastWeekScore = msg.lastWeekScore;
        _cheerUpHyperBlock4 = msg.cheerUpHyper4Block;
        _cheerUpHyperBlock5 = msg.cheerUpHyper5Block;

        // The paused time is reset and the paused flag set before the sequence reacts, so the game
        // starts counting from a paused scoreboard.
        Scoreboard.instance.ResetPausedTime();
        Scoreboard.instance.pausedInGame = true;

        // Only the first entry of rareItemInfo is used, and the list must hold at least one entry
        // whenever enableRareItem is true.
        if (msg.enableRareItem) {
            startupSequence.Clear();
            XXP_TELRERO_V7_RareItemInfo info = msg.rareItemInfo[0];
            startupSequence.Add(new RareItemFindout(info));
        }

        // StartImmediately is always appended last, and React is called only on index 0. With a
        // rare item the list is [RareItemFindout, StartImmediately] and the rare-item step runs
        // first. Without one, StartImmediately runs directly with the reply's hp.
        startupSequence.Add(new StartImmediately(msg.hp));
        startupSequence[0].React(this);
    }

    /// <summary>
    /// The reply is forwarded to the hyper-block panel only if that panel exists; otherwise it is
    /// dropped.
    /// </summary>
    void OnHyperBlockLevelInfo(XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC msg)
    {
        Debug.LogWarning("XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC");
        if (null != _hyperBlockLevelInfo)
            _hyperBlockLevelInfo.OnHyperBlockLevelInfo(msg);
    }

    /// <summary>
    /// The upgrade reply goes to the same hyper-block panel as the level info, under the same null
    /// check.
    /// </summary>
    void OnHyperBlockUpgrade(XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToC msg)
    {
        Debug.LogWarning("XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC");
        if (null != _hyperBlockLevelInfo)
            _hyperBlockLevelInfo.OnHyperBlockUpgrade(msg);
    }

    /// <summary>
    /// A null message is ignored. Otherwise the gift-ruby flag, the shop button and animation, and
    /// both cash-back lists are updated before the event banner is shown or hidden according to
    /// isOpen.
    /// </summary>
    void OnOpenCashBackEvent(XXP_TELRERO_V30_5_OpenCashBackEventToC openCashback)
    {
        if (null != openCashback)
        {
            sendGiftRubyEnable = openCashback.isOpenGiftCashBackEvent;
            _shop.ShowRubyGiftButton();

            _shop.SetEventAni(openCashback);

            _cashBackInfoList = openCashback.cashBackInfoList;
            _treasureKeyCashBackInfo = openCashback.treasureKeyCashBackInfo;

            if (openCashback.isOpen == true)
            {
                Debug.Log("cash back is Open");
                _cashBackEvent.SetActive(true);
                _cashBackEvent.animation.Play();
            }
            else
            {
                _cashBackEvent.SetActive(false);
            }

            // When the shop is open on its ruby tab, the tab's click handler runs again, so the
            // open tab is rebuilt after the cash-back lists above were replaced.
            if (pCurrState == LobbyState.Shop)
            {
                if (_shop.IsMode(SHOP_MODE.RUBY))
                {
                    _shop.OnRubyTabClicked();
                }
            }
        }
    }

    /// <summary>
    /// On error, a dialog is shown, the evolve button is re-enabled and the method returns without
    /// touching balances. For a cash shortage, the dialog's OK goes to the ruby purchase handler.
    /// </summary>
    void OnMinimonEvolutionComplete(XXP_LINEPANGPANG_V41_0_EvolvePetToC msg)
    {
        if (msg.errCode != 0)
        {
            TELRERO_ERROR_CODE error = (TELRERO_ERROR_CODE)msg.errCode;
            switch (error)
            {
                case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
                    ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked, null);
                    break;
                case TELRERO_ERROR_CODE.ERR_INVALID_PETID:
                    {
                        ShowOkayDialog(StringValues.ErrInvalidPetId, null, null);
                    }
                    break;
                default:
                    ShowErrorDialog(msg.errCode, null);
                    break;
            }
            _minimonEvolution.SetButtonEnable(true);
            return;
        }

        // Balances are narrowed to int before the panel receives the result.
        rubies = (int)msg.cash;
        popcoins = (int)msg.coin;

        if (null != _minimonEvolution)
            _minimonEvolution.OnEvolutionResult(msg.result);
    }
    /// <summary>
    /// Same error pattern as evolution. A coin shortage gets a plain dialog, a ruby shortage offers
    /// the ruby purchase handler, and the fusion button is re-enabled before returning.
    /// </summary>
    void OnMinimonFusionComplete(XXP_LINEPANGPANG_V41_0_SynthesizePetToC msg)
    {
        Debug.Log("OnMinimonFusionComplete");
        if (msg.errCode != 0)
        {
            TELRERO_ERROR_CODE error = (TELRERO_ERROR_CODE)msg.errCode;
            switch (error)
            {
                case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_COIN:
                    ShowOkayDialog(StringValues.NeedMorePopCoins, null, null);
                    break;
                case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
                    ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked, null);
                    break;
                default:
                    ShowErrorDialog(msg.errCode, null);
                    break;
            }

            _minimonFusion.SetButtonEnable(true);
            return;
        }

        rubies = (int)msg.cash;
        popcoins = (int)msg.coin;


        if (null != _minimonFusion)
            _minimonFusion.OnFusionResult(msg.result);
    }

    /// <summary>
    /// A null message or any error is dropped silently, with no dialog. Balances are set before
    /// SetState and InitMinimonFusion, so the fusion screen opens with the new values.
    /// </summary>
    void OnMinimonFusionMain(XXP_TELRERO_V41_0_SynthesizePetMainToC msg)
    {
        Debug.Log("XXP_TELRERO_V41_0_SynthesizePetMainToC");
        if (null == msg || msg.errCode != 0)
            return;

        rubies = (int)msg.cash;
        popcoins = (int)msg.coin;
        SetState(LobbyState.MiniMonFusion);

        if (null != _minimonFusion)
            _minimonFusion.InitMinimonFusion(msg);
    }

    /// <summary>
    /// Like the fusion main reply, this drops null or failed replies silently. It also refreshes
    /// keys, chests and the item inventory before entering the evolution state.
    /// </summary>
    void OnMinimonEvolutionMain(XXP_TELRERO_V41_0_EvolvePetMainToC msg)
    {
        if (null == msg)
        {
            return;
        }

        if (msg.errCode != 0)
        {
            return;
        }

        rubies = (int)msg.cash;
        popcoins = (int)msg.coin;
        treasureKey = (int)msg.treasureKey;
        treasureChest = (int)msg.treasureChest;
        itemShop.SetInventory(msg.itemInventory, null);

        SetState(LobbyState.MiniMonEvolution);

        if (null != _minimonEvolution)
            _minimonEvolution.InitMinimonEvolution(msg);
    }

    /// <summary>
    /// Errors show the generic dialog and return. If the hatch screen is open, it is closed through
    /// OnCloseCommonLobbyState before the lobby switches to the Sally event state.
    /// </summary>
    void OnSallyEventInfo(XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC msg)
    {
        Debug.Log("XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC");
        if (msg.errCode != 0)
        {
            TELRERO_ERROR_CODE error = (TELRERO_ERROR_CODE)msg.errCode;
            ShowErrorDialog(msg.errCode, null);
            return;
        }

        if (pCurrState == LobbyState.MinimonHatch)
            OnCloseCommonLobbyState();

        SetState(LobbyState.SallyEvent);

        if (null != _sallyEventMain)
            _sallyEventMain.SallyMainInit(msg);
    }

    /// <summary>
    /// Chest and key counts and rubies are updated before the gem box handles the result. The bingo
    /// ticket count is pushed only when the bingo panel exists.
    /// </summary>
    void OnTreasureChestOpened(XXP_TELRERO_V41_0_OpenTreasureChestToC msg)
    {
        if (null != msg)
        {
            treasureChest = msg.chestCount;
            treasureKey = msg.keyCount;
            rubies = (int)msg.cash;
            _gemBox.OnOpenTreasureChest(msg);
            itemShop.SetInventory(msg.itemInventory, null);

            if (null != _minimonBingoMain)
                _minimonBingoMain.ticketCount = (int)msg.bingoTicket;
        }
    }

    /// <summary>
    /// The lobby enters the rate-info state first, then the panel is filled from the reply.
    /// </summary>
    void OnTreasureChestInfo(XXP_LINEPANGPANG_V57_0_TreasureChestRateToC msg)
    {
        Debug.Log("OnTreasureChestInfo");
        if (null != msg)
        {
            SetState(LobbyState.TreasureChestRateInfo);

            _treasureRateInfo.InitTreasureRateInfo(msg);
        }
    }

    /// <summary>
    /// Updates only the shop's bonus-ruby button and spin count. A "not opened" reply still enables
    /// the button while spins remain: remainSpinCount 3 shows it with count 3, while 0 hides it.
    /// Any other error hides it after the dialog.
    /// </summary>
    void OnCashBackInfoToShop(XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC msg)
    {
        // GotchaCash
        if (msg.errCode != 0)
        {
            TELRERO_ERROR_CODE result = (TELRERO_ERROR_CODE)msg.errCode;
            switch (result)
            {
                case TELRERO_ERROR_CODE.ERR_GOTCHACASH_NOT_OPENED:
                    bool bEnable = msg.remainSpinCount != 0;
                    _shop.ShowBonusRubyButton(bEnable);
                    _shop.SetCashBackSpinCount(msg.remainSpinCount);
                    break;
                default:
                    ShowErrorDialog(msg.errCode, null);
                    _shop.ShowBonusRubyButton(false);
                    break;
            }
        }
        else
        {
            Debug.Log("XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC >> remainSpinCount = " + msg.remainSpinCount);
            _shop.ShowBonusRubyButton(true);
            _shop.SetCashBackSpinCount(msg.remainSpinCount);
        }
    }

    /// <summary>
    /// A "not opened" reply goes on to open the spin screen like a success while spins remain; with
    /// none left it only hides the bonus button. Any other error returns after the dialog.
    /// </summary>
    void OnCashBackInfo(XXP_TELRERO_V6_GotchaCashBackInfoToC msg)
    {
        if (msg.errCode != 0)
        {
            TELRERO_ERROR_CODE result = (TELRERO_ERROR_CODE)msg.errCode;
            switch (result)
            {
                case TELRERO_ERROR_CODE.ERR_GOTCHACASH_NOT_OPENED:
                    bool bEnable = msg.remainSpinCount != 0;
                    _shop.ShowBonusRubyButton(bEnable);
                    _shop.SetCashBackSpinCount(msg.remainSpinCount);
                    if (!bEnable)
                        return;

                    break;
                default:
                    ShowErrorDialog(msg.errCode, null);
                    _shop.ShowBonusRubyButton(false);
                    return;
            }
        }

        Debug.Log("XXP_TELRERO_V6_GotchaCashBackInfoToC >> remainSpinCount = " + msg.remainSpinCount);
        _shop.ShowBonusRubyButton(true);
        _shop.SetCashBackSpinCount(msg.remainSpinCount);

        // SetState runs only when the lobby is not already in CashBackSpin, so a repeated info
        // reply refreshes the open popup without re-entering the state.
        if (pCurrState != LobbyState.CashBackSpin)
            SetState(LobbyState.CashBackSpin);

        rubies = (int)msg.cash;

        // The popup is the state object indexed by the LobbyState value. DontRequireReceiver means
        // no error is raised if nothing on it handles OnInfo.
        GameObject cashbacksPopup = _states[(int)LobbyState.CashBackSpin];
        cashbacksPopup.SendMessage("OnInfo", msg, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// The balance and spin count change only on success, but every reply, including failures, is
    /// forwarded to the popup's OnResult handler. The ruby label is refreshed only in ruby shop
    /// mode.
    /// </summary>
    void OnCashBackSpin(XXP_TELRERO_V6_GotchaCashBackSpinToC msg)
    {
        if (msg.errCode == (int)TELRERO_ERROR_CODE.ERR_SUCCESS)
        {
            rubies = (int)msg.cash;
            _shop.SetCashBackSpinCount(msg.remainSpinCount);

            if (_shop.IsMode(SHOP_MODE.RUBY) == true)
                _shop._ownCount.Text = rubies.ToString();
        }

        GameObject cashbacksPopup = _states[(int)LobbyState.CashBackSpin];
        cashbacksPopup.SendMessage("OnResult", msg, SendMessageOptions.DontRequireReceiver);

    }

    /// <summary>
    /// An error shows the dialog and returns. Otherwise the shared record popup is filled before
    /// the lobby enters the UserInfo state.
    /// </summary>
    public void OnLeagueUserGameInfo(XXP_TELRERO_V8_LeagueUserGameInfoToC msg)
    {
        Debug.Log("OnLeagueUserGameInfo");
        if (msg.errCode != 0)
        {
            ShowErrorDialog(msg.errCode, null);
            return;
        }

        UserRecordPopup.instance.InitUserInfo(msg.leagueUserGameInfo);
        SetState(LobbyState.UserInfo);
    }

    /// <summary>
    /// Friend info also ends in LobbyState.UserInfo, but it fills _userInfoPopup, and only when
    /// that popup exists.
    /// </summary>
    void OnUserInfoPopup(XXP_LINEPANGPANG_V8_FriendGameInfoToC msg)
    {
        if (msg.errCode != 0)
        {
            ShowErrorDialog(msg.errCode, null);
            return;
        }

        if (null != _userInfoPopup)
            _userInfoPopup.InitUserInfo(msg.friendGameInfo);

        SetState(LobbyState.UserInfo);
    }

    /// <summary>
    /// The lobby switches to the league state before the channel panel, if present, receives the
    /// channel info.
    /// </summary>
    void OnLeagueChannel(XXP_TELRERO_V8_LeagueChannelToC msg)
    {
        if (msg.errCode != 0)
        {
            ShowErrorDialog(msg.errCode, null);
            return;
        }

        SetState(LobbyState.League);

        if (null != _leagueChannel)
            _leagueChannel.SetChannelInfo(msg);
    }

    /// <summary>
    /// The league payment reply tells the scoreboard the payment applied, then sets rubies and the
    /// score bonus values. The single-play overload below does the same and also updates hearts.
    /// </summary>
    void OnPaymentApplied(XXP_TELRERO_V30_9_PayLeaguePlayCostToC msg)
    {
        Debug.Log("XXP_TELRERO_V30_9_PayLeaguePlayCostToC");
        Scoreboard.instance.OnPaymentApplied();
        rubies = (int)msg.cash;
        Scoreboard.instance.SettingScoreBonus(msg.thisWeekBestScore, msg.scoreEventPer, msg.gameItemBonusPer, msg.rareItemBonusPer, msg.lvBonusPer, (int)msg.bonusChanceRareItemPrice, msg.bonusChanceRareItemOnSale);
    }

    /// <summary>
    /// Unlike the league overload, this one passes the server's hp and remaining seconds to the
    /// heart counter.
    /// </summary>
    void OnPaymentApplied(XXP_TELRERO_V9_7_PaySinglePlayCostToC msg)
    {
        Debug.Log("XXP_TELRERO_V9_7_PaySinglePlayCostToC");
        Scoreboard.instance.OnPaymentApplied();
        _hearts.SetCount((int)msg.hp, (int)msg.remainSec);
        rubies = (int)msg.cash;
        Scoreboard.instance.SettingScoreBonus(msg.thisWeekBestScore, msg.scoreEventPer, msg.gameItemBonusPer, msg.rareItemBonusPer, msg.lvBonusPer, (int)msg.bonusChanceRareItemPrice, msg.bonusChanceRareItemOnSale);
    }

    /// <summary>
    /// The locally saved "LastResult" entry is deleted before the server's player info is applied.
    /// </summary>
    void OnRestoreResult(XXP_TELRERO_V20_RestoreSinglePlayResultToC msg)
    {
        Debug.Log("XXP_TELRERO_V20_RestoreSinglePlayResultToC");
        Scoreboard.DeleteResult("LastResult");
        OnMyInfo(msg.myInfo);
    }

    /// <summary>
    /// The league variant deletes the "LeagueResult" entry instead, then applies the player info
    /// the same way.
    /// </summary>
    void OnRestoreLeagueResult(XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToC msg)
    {
        Debug.Log("XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToC");
        Scoreboard.DeleteResult("LeagueResult");
        OnMyInfo(msg.myInfo);
    }
    #endregion

    #region Receiver for slot
    void OnDailyBonusInfo(XXP_LINEPANGPANG_V23_DailyBonusInfoToC msg)
    {
        Debug.Log("OnDailyBonusInfo");

        if (msg.errCode == 131098) // ERR_DAILYBONUS_NOT_ENOUGH_LEVEL
        {
            ShowOkayDialog(string.Format(StringValues.DailyBonusLevelLimit, msg.limitLV), null, null);
            return;
        }

        // The opening sound plays only when the slot machine is not already active in the
        // hierarchy, so a refresh while it is open stays silent.
        if (_slotmachine.gameObject.activeInHierarchy == false)
        {
            Speaker.instance.Play(SoundTags.DailyBonusOpen);
        }

        SetState(LobbyState.DailyBonus);

        if (null != _slotmachine)
            _slotmachine.Initialize(msg.price, msg.remainFreeSec, msg.onSale, msg.doubleEvent);
    }

    /// <summary>
    /// The login variant always passes false for the sale and double-event flags, and it has no
    /// level-limit check.
    /// </summary>
    void OnDailyBonusInfoLogin(XXP_TELRERO_V2_DailyBonusInfoLoginToC msg)
    {
        Debug.Log("DailyBonusInfoLogin");

        if (_slotmachine.gameObject.activeInHierarchy == false)
        {
            Speaker.instance.Play(SoundTags.DailyBonusOpen);
        }

        SetState(LobbyState.DailyBonus);

        if (null != _slotmachine)
            _slotmachine.Initialize(msg.price, msg.remainFreeSec, false, false);
    }

    void OnDailyBonusSpin(XXP_TELRERO_V25_DailyBonusSpinToC msg)
    {
        Debug.Log("OnDailyBonusSpin");
        // The spin button is unlocked before any dialog. Error codes without a case show the error
        // dialog.
        if (msg.errCode != 0)
        {
            TELRERO_ERROR_CODE error = (TELRERO_ERROR_CODE)msg.errCode;
            _slotmachine.UnlockSpinButton();
            switch (error)
            {
                case TELRERO_ERROR_CODE.ERR_DAILYBONUS_EXCEED_HP:
                case TELRERO_ERROR_CODE.ERR_DAILYBONUS_EXCEED_ITEM:
                    ShowOkayDialog(StringValues.ExceedInventory, null, null);
                    break;
                case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
                    ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked, null);
                    break;
                case TELRERO_ERROR_CODE.ERR_DAILYBONUS_NOT_ENOUGH_LEVEL:
                    ShowOkayDialog(string.Format(StringValues.DailyBonusLevelLimit, msg.limitLv), null, null);
                    break;
                default:
                    ShowErrorDialog(msg.errCode, null);
                    break;
            }
            return;
        }

        // Hearts are set with -1 for the second argument, as in OnEventReward. The inventory is
        // replaced before RefreshSpinItems, and the reels spin last with the server's result
        // index.
        _hearts.SetCount((int)msg.hp, -1);
        rubies = (int)msg.cash;
        itemShop.SetDailySpinEvent(msg.spinEvtType);
        itemShop.SetInventory(msg.inventory, null);
        itemShop.RefreshSpinItems();
        _slotmachine.SpinSlots((int)msg.result, msg.rewardDouble);
    }
    #endregion

    #region Receiver for info
	/// <summary>
	/// The banner is shown only when at least one notice arrives and _showSlideNoti is set;
	/// otherwise it is hidden. It is reset before the new list is set and the animation starts.
	/// </summary>
	void OnSlideNotice(XXP_LINEPANGPANG_V8_2_SlideNoticeListToC msg)
	{
        Debug.Log("XXP_LINEPANGPANG_V8_2_SlideNoticeListToC noti count = " + msg.noticeList.Count);
        if(msg.noticeList.Count > 0 && _showSlideNoti == true)
        {
            _slideNews.gameObject.SetActive(true);
            _slideNews.ResetNotice();
            _slideNews.SetSlideNotice(msg);
            _slideNews.StartAnimation();

        }
        else
        {
            _slideNews.gameObject.SetActive(false);
        }


    }

	/// <summary>
	/// Each notice whose type is not the slide-notice type spawns its own EventPopup. Balances are
	/// overwritten once per notice, so the last notice's values stay: cash 100 then 150 leaves
	/// rubies at 150.
	/// </summary>
	void OnEventReward(XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC msg)
	{
        Debug.Log("XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC noti count = " + msg.noticeList.Count);
        for (int i = 0; i < msg.noticeList.Count; i++)
		{
			XXP_LINEPANGPANG_V8_2_EventRewardNotiToC noti = msg.noticeList[i];
            
			if (noti.type != (int)ENUM_EVENT_REWARD_BLOCK_TYPE.EVENT_SLIDE_NOTICE)
			{
				UnityEngine.Object eventPopupObj = Resources.Load("Prefabs/EventPopup");
				GameObject gameObj = Instantiate(eventPopupObj) as GameObject;
				gameObj.name = "EventPopup";
			
				EventPopup eventPopup = gameObj.GetComponent<EventPopup>();
				if ( null != eventPopup ) {
					eventPopup.ShowEventInfo( noti.type, noti.message );
				}
			}
			
			_hearts.SetCount( (int)noti.hp, -1 );
			rubies = (int)noti.cash;
			popcoins = (int)noti.coin;
			treasureChest = noti.treasureChestCount;
			treasureKey = noti.treasureKeyCount;

			// The open shop's count label follows its mode: key mode shows treasureKey, and ruby
			// mode shows rubies.
			if (_shop.gameObject.activeSelf == true)
			{
				if (_shop.IsMode(SHOP_MODE.KEY) == true)
					_shop._ownCount.Text = treasureKey.ToString();
				else if (_shop.IsMode(SHOP_MODE.RUBY) == true)
					_shop._ownCount.Text = rubies.ToString();
			}

			Debug.Log("OnEventReward >> rubies = " + rubies);
			Debug.Log("OnEventReward >> treasureKeyCount = " + treasureKey);

			itemShop.SetInventory(noti.inventory, null);
        }
    }

    /// <summary>
    /// Each reply instantiates a new ranking list under the LastRanking state object and hides its
    /// loading indicator.
    /// </summary>
    void OnShowLastRanking(XXP_LINEPANGPANG_FriendPastRankingToC msg)
    {
        Debug.Log("OnShowLastRanking List Count = " + msg.friendRankingList.Count);

        SetState(LobbyState.LastRanking);

        UnityEngine.Object prefabObj = Resources.Load("Prefabs/LastWeekRanking");
        GameObject gameObj = Instantiate(prefabObj) as GameObject;
        gameObj.transform.parent = _states[(int)LobbyState.LastRanking].transform;
        gameObj.transform.localPosition = new Vector3(0f, -65f, -60f);

        LastWeekRankingList rankingList = gameObj.GetComponent<LastWeekRankingList>();
        rankingList._loading.gameObject.SetActive(false);

        foreach (XXP_LINEPANGPANG_FriendRankingInfo rankingInfo in msg.friendRankingList)
        {
            var item = rankingList._list.CreateItem(rankingList._listItem.gameObject) as LastWeekRankingListItem;
            item.SetInfo(rankingInfo);

            // A portrait download starts only when the row has a non-empty photo URL and its
            // profile view is not hidden.
            if (string.IsNullOrEmpty(rankingInfo.photoURL) == false && !item._profile.IsHidden())
            {
                PortraitLoader.Download(item._profile, rankingInfo.photoURL, item._userNo);
            }
        }
    }
	#endregion

	#region Receiver for shop
	/// <summary>
	/// Rubies are set first, so the shop label and both minimon panels read the new balance when
	/// they refresh.
	/// </summary>
	void OnCouponCoin(XXP_LINEPANGPANG_V21_CouponCoinToC msg)
	{
		rubies = (int)msg.cash;
		
		// 보너스 쿠폰 팝업창을 닫습니다.
		_bonusCouponPopup.ClosePopup();

		// 보너스 쿠폰 수령가능 아이콘을 업데이트 합니다.
		_messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
		_messages.OnGiftTabClicked();
		
		if(_shop.gameObject.activeSelf == true)
		{
			if(_shop.IsMode(SHOP_MODE.RUBY) == true){
				_shop._ownCount.Text = rubies.ToString();
			}
		}

		_minimonMain.InitCashNCoin();
		_minimonHatch.InitCashNCoin();
		
		Speaker.instance.Play(SoundTags.Buy);
		// OK and cancel both reopen the bonus-coupon flow with the message's popupType and
		// rewardParam.
		ShowOkayDialog(StringValues.RubyPurchasingNotice, () => SetOpenBonusCouponPopup(msg.popupType, msg.rewardParam),
												() => SetOpenBonusCouponPopup(msg.popupType, msg.rewardParam));
	}

	/// <summary>
	/// Updates rubies and the ruby label, refreshes both minimon panels, then shows the gift popup
	/// with giftCash formatted into its text and repositions it.
	/// </summary>
	void OnGiftCoin(XXP_LINEPANGPANG_V24_GiftCoinToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V24_GiftCoinToC cash = " + msg.cash);

		rubies = (int)msg.cash;

		if (_shop.IsMode(SHOP_MODE.RUBY) == true)
		{
			_shop._ownCount.Text = rubies.ToString();
		}
		
		_minimonMain.InitCashNCoin();
		_minimonHatch.InitCashNCoin();

		RubyGiftPopup rubyGiftPopup = _shop._rubyGiftPopup;
		if (null != rubyGiftPopup)
		{
			rubyGiftPopup.gameObject.SetActive(true);
			rubyGiftPopup._textMessage.Text = string.Format(StringValues.OnGiftSent, msg.giftCash);
			AdjustPosition(rubyGiftPopup.transform, 11f);
		}

		Speaker.instance.Play(SoundTags.Buy);
	}
	
	/// <summary>
	/// Both dialog buttons route to OnRubyPurchasingNoticeOK, so closing the notice either way
	/// continues the same way.
	/// </summary>
	void OnCoin(XXP_TELRERO_CoinToC msg)
	{
		rubies = (int)msg.cash;
		
		if (_shop.gameObject.activeSelf == true) {
			if (_shop.IsMode(SHOP_MODE.RUBY) == true) {
				_shop._ownCount.Text = rubies.ToString();
			}
		}
		
		_minimonMain.InitCashNCoin();
		_minimonHatch.InitCashNCoin();
		
		Speaker.instance.Play(SoundTags.Buy);
		ShowOkayDialog(StringValues.RubyPurchasingNotice, OnRubyPurchasingNoticeOK, OnRubyPurchasingNoticeOK);
	}

	/// <summary>
	/// The message contents are not read; only the unlock notice is shown.
	/// </summary>
	void OnUnlockResult(XXP_LINEPANGPANG_SinglePlayItemUnLockResultToC msg)
	{
		ShowOkayDialog(StringValues.ItemUnlock, null, null);
	}
	#endregion
	
	/// <summary>
	/// Chooses the popup by kind. A limited item of type 10 gets no popup here, and any other
	/// limited item uses the limited popup. A non-limited type 11 uses the ultra-hyper popup, and
	/// all other items use the regular popup. For example, isLimited false with itemType 11 selects
	/// the ultra-hyper popup.
	/// </summary>
	void OnRareItem(XXP_TELRERO_V7_RareItemInfo info)
	{
		Speaker.instance.Play(SoundTags.RareItemOpen);

		if (info.isLimited) {
			Debug.LogWarning("XXP_TELRERO_V7_RareItemInfo Limited");
            const int QUIZ_ITEM_TYPE = 10;
            if (info.itemType == QUIZ_ITEM_TYPE)
            {

            }
			else
			{
				// Every rare-item popup is moved under the Main state object at the same local
				// position before its info is set.
				_limitedRareItemPopup.transform.parent = _states[(int)LobbyState.Main].transform;
				_limitedRareItemPopup.transform.localPosition = new Vector3(320f, -480f, -80f);
				_limitedRareItemPopup.SetInfo(info);
			}
		}
		else {
			Debug.LogWarning("XXP_TELRERO_V7_RareItemInfo");
			if(info.itemType == 11) { //UltraHYperRareItemType
            
				_ultraHyperRareItemPopup.transform.parent = _states[(int)LobbyState.Main].transform;
				_ultraHyperRareItemPopup.transform.localPosition = new Vector3(320f,-480f,-80f);
                _ultraHyperRareItemPopup.SetItem(info);
            }
			else {
                _rareItemPopup.transform.parent = _states[(int)LobbyState.Main].transform;
				_rareItemPopup.transform.localPosition = new Vector3(320f, -480f, -80f);
                _rareItemPopup.SetItem(info);
            }
		}
	}
}
