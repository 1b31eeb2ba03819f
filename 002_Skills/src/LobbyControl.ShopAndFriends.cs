/*
 * Handles the lobby's server replies for cash-back spins, league and friend records, play
 * payments, the daily bonus, notices and event rewards, shop purchases, friend and ranking lists,
 * and mail. Most handlers check errCode, update the shared wallet properties, then refresh the
 * widgets that show them. The rubies and popcoins setters update their own lobby labels, but the
 * shop's _ownCount label and the minimon cash views have to be refreshed by hand after each
 * change. OnMainUI and the restore handlers pass the player summary to OnMyInfo, and lobby screens
 * are switched with SetState.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Calvirix;

public partial class LobbyControl : CaramelBehaviour, Scene
{
    //캐시백 정보 요청
    void OnCashBackInfo(XXP_TELRERO_V6_GotchaCashBackInfoToC msg)
    {
        if (msg.errCode != 0)
        {
            // ERR_GOTCHACASH_NOT_OPENED carries on past this block only while spins remain. Any other
            // error shows its dialog, hides the bonus ruby button and returns before state or rubies change.
            TELRERO_ERROR_CODE errorType = (TELRERO_ERROR_CODE)msg.errCode;
            //캐쉬백 이 비활성 상태면 에러 발생치 않도록
            if (errorType != TELRERO_ERROR_CODE.ERR_GOTCHACASH_NOT_OPENED)
            {
                ShowErrorDialog(msg.errCode);
                _shop.ShowBonusRubyButton(false);
                return;
            }

            // Only ERR_GOTCHACASH_NOT_OPENED gets here. With zero spins left, the button is
            // hidden, the count is set to 0 and the method returns without changing state. With
            // spins left, the code falls through to the path below, which repeats the button and
            // count calls.
            _shop.ShowBonusRubyButton(msg.remainSpinCount != 0);
            _shop.SetCashBackSpinCount(msg.remainSpinCount);
            if (msg.remainSpinCount == 0)
            {
                return;
            }
        }

        Logger.Log("XXP_TELRERO_V6_GotchaCashBackInfoToC >> remainSpinCount = " + msg.remainSpinCount);     
        // Every path that reaches here shows the button.
        _shop.ShowBonusRubyButton(true);
        _shop.SetCashBackSpinCount(msg.remainSpinCount);

        //캐시백 중에 다시 정보 요청 왔을때 처리
        if (this.state != LobbyState.CashBackSpin)
        {
            // SetState runs only when the lobby is not already in CashBackSpin, so a second info
            // reply during cash-back does not switch state again.
            this.SetState(LobbyState.CashBackSpin, true);
        }

        // The rubies setter logs the value, stores it as SecInt and writes it to the lobby ruby
        // label.
        this.rubies = (int)msg.cash;


        // The message is forwarded with SendMessage to the object at _states[16].
        // DontRequireReceiver means nothing is raised if no component there has OnInfo.
        GameObject parent = this._states[16];
        parent.SendMessage("OnInfo", msg, SendMessageOptions.DontRequireReceiver);
    }
    
    //캐시백 스핀 결과
    void OnCashBackSpin(XXP_TELRERO_V6_GotchaCashBackSpinToC msg)
    {
        // Rubies and the remaining spin count change only on success. The shop label is refreshed
        // only in RUBY mode.
        if (msg.errCode == 0)
        {
            this.rubies = (int)msg.cash;
            this._shop.SetCashBackSpinCount(msg.remainSpinCount);

            if (this._shop.IsMode(SHOP_MODE.RUBY))
            {
                this._shop._ownCount.Text = rubies.ToString();
            }
        }

        // The result goes to _states[16] whatever errCode is, so the OnResult receiver also sees
        // failed spins.
        GameObject parent = _states[16];
        parent.SendMessage("OnResult", msg, SendMessageOptions.DontRequireReceiver);        
    }

    //리그 유저 기록 리턴
    public void OnLeagueUserGameInfo(XXP_TELRERO_V8_LeagueUserGameInfoToC msg)
    {
        Logger.Log("OnLeagueUserGameInfo");
        if (msg.errCode != 0)
        {
            ShowErrorDialog(msg.errCode);
            return;
        }

        // The record popup singleton is filled with the league game info before the lobby switches
        // to the UserInfo state.
        UserRecordPopup.instance.InitUserInfo(msg.leagueUserGameInfo);
        SetState(LobbyState.UserInfo, true);
    }

    void OnUserInfoPopup(XXP_LINEPANGPANG_V8_FriendGameInfoToC msg)
    {
        if (msg.errCode != 0)
        {
            ShowErrorDialog(msg.errCode);
            return;
        }

        // Uses the same UserInfo state as the league record, but fills _userInfoPopup with friend
        // game info.
        _userInfoPopup.InitUserInfo(msg.friendGameInfo);
        SetState(LobbyState.UserInfo, true);
    }

    // 리그방 정보 및 리그방 대표 점수 리턴
    void OnLeagueChannel(XXP_TELRERO_V8_LeagueChannelToC msg)
    {
        if (msg.errCode != 0)
        {
            ShowErrorDialog(msg.errCode);
            return;
        }

        // Here the state is switched first, and the channel info is applied afterwards.
        SetState(LobbyState.League, true);
        _leagueChannel.SetChannelInfo(msg);     
    }

    void OnPaymentApplied(XXP_TELRERO_V30_9_PayLeaguePlayCostToC msg)
    {
        // This overload handles league play cost. It refreshes rubies and the scoreboard bonuses
        // but leaves hearts alone.
        Logger.Log("XXP_TELRERO_V30_9_PayLeaguePlayCostToC");
        Scoreboard.instance.OnPaymentApplied();       
        this.rubies = (int)msg.cash;
        Scoreboard.instance.SettingScoreBonus(msg.thisWeekBestScore, msg.scoreEventPer, msg.gameItemBonusPer, msg.rareItemBonusPer, msg.lvBonusPer, (int)msg.bonusChanceRareItemPrice, msg.bonusChanceRareItemOnSale);
	}

    void OnPaymentApplied (XXP_TELRERO_V9_7_PaySinglePlayCostToC msg)
    {
        Logger.Log("XXP_TELRERO_V9_7_PaySinglePlayCostToC");
        // The single-play overload also sets hearts from hp and the remaining timer seconds before
        // it updates rubies and bonuses.
        Scoreboard.instance.OnPaymentApplied();
        this._hearts.SetCount(msg.hp, msg.remainSec);
        this.rubies = (int)msg.cash;
        Scoreboard.instance.SettingScoreBonus(msg.thisWeekBestScore, msg.scoreEventPer, msg.gameItemBonusPer, msg.rareItemBonusPer, msg.lvBonusPer, (int)msg.bonusChanceRareItemPrice, msg.bonusChanceRareItemOnSale);
	}

    void OnRestoreResult(XXP_TELRERO_V20_RestoreSinglePlayResultToC msg)
    {
        Logger.Log("XXP_TELRERO_V20_RestoreSinglePlayResultToC");
        // The stored result under key "LastResult" is deleted, then the player summary is rebuilt
        // from the server's myInfo. The league variant below uses "LeagueResult".
        Scoreboard.DeleteResult("LastResult");
        OnMyInfo(msg.myInfo);
    }
    void OnRestoreLeagueResult(XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToC");
        Scoreboard.DeleteResult("LeagueResult");
        OnMyInfo(msg.myInfo);
    }

    void OnDailyBonusInfo(XXP_LINEPANGPANG_V23_DailyBonusInfoToC msg)
    {
        Logger.Log("OnDailyBonusInfo");
        // Only errCode 131098 is checked here. It shows the level-limit text formatted with
        // msg.limitLV. Every other value goes on to open the daily bonus.
        if (msg.errCode == 131098)
        {
            CaramelBehaviour.ShowOkayDialog(string.Format(StringValues.DailyBonusLevelLimit, msg.limitLV));
            return;
        }
        // The opening sound plays only when the slot machine is not already active in the
        // hierarchy, so info that arrives while it is open does not replay it.
        if (!_slotmachine.gameObject.activeInHierarchy)
        {
            Speaker.instance.Play(SoundTags.DailyBonusOpen);
        }
        this.SetState(LobbyState.DailyBonus, true);
        this._slotmachine.Initialize(msg.price, msg.remainFreeSec, msg.onSale, msg.doubleEvent);
    }

    void OnDailyBonusInfoLogin(XXP_TELRERO_V2_DailyBonusInfoLoginToC msg)
    {
        Logger.Log("DailyBonusInfoLogin");
        if (!_slotmachine.gameObject.activeInHierarchy)
        {
            Speaker.instance.Play(SoundTags.DailyBonusOpen);
        }

        this.SetState(LobbyState.DailyBonus, true);
        // The login variant always passes false for onSale and doubleEvent.
        this._slotmachine.Initialize(msg.price, msg.remainFreeSec, false, false);
    }

    void OnDailyBonusSpin(XXP_TELRERO_V25_DailyBonusSpinToC msg)
    {
        Logger.Log("OnDailyBonusSpin");
        if (msg.errCode != 0)
        {
            // Codes not listed in this switch show the error dialog and return before the spin
            // result below is applied.
            switch (((TELRERO_ERROR_CODE)msg.errCode))
            {
                // Both exceed codes share the inventory-full message.
                case TELRERO_ERROR_CODE.ERR_DAILYBONUS_EXCEED_HP:
                case TELRERO_ERROR_CODE.ERR_DAILYBONUS_EXCEED_ITEM:
                    ShowOkayDialog(StringValues.ExceedInventory);
                    return;
                case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
                    // OnRubyPlusButtonClicked is passed as the dialog's callback.
                    ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked);
                    return;
                case TELRERO_ERROR_CODE.ERR_DAILYBONUS_NOT_ENOUGH_LEVEL:
                    CaramelBehaviour.ShowOkayDialog(string.Format(StringValues.DailyBonusLevelLimit, msg.limitLv));
                    return;
                default:
                    ShowErrorDialog(msg.errCode);
                    return;
            }
        }

        // On success, hearts (with no timer argument), rubies, the daily spin event and the
        // inventory are updated, and the spin items are refreshed before SpinSlots plays the
        // result with its double flag.
        this._hearts.SetCount(msg.hp);
        this.rubies = (int)msg.cash;
        this.itemShop.SetDailySpinEvent(msg.spinEvtType);
        this.itemShop.SetInventory(msg.inventory);
        this.itemShop.RefreshSpinItems();
        this._slotmachine.SpinSlots(msg.result, msg.rewardDouble);
    }

    void OnSlideNotice(XXP_LINEPANGPANG_V8_2_SlideNoticeListToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V8_2_SlideNoticeListToC noti count = " + msg.noticeList.Count);

        // The banner opens only when the list has entries and _showSlideNoti is true. For example,
        // three notices with _showSlideNoti false still hide it. ResetNotice runs before
        // SetSlideNotice so earlier entries are cleared before the new list goes in.
        if ((msg.noticeList.Count > 0)&&(_showSlideNoti == true))
        {
            this._slideNews.gameObject.SetActive(true);
            this._slideNews.ResetNotice();
            this._slideNews.SetSlideNotice(msg);
            this._slideNews.StartAnimation();
        }
        else
        { 
            this._slideNews.gameObject.SetActive(false);
        }
    }

    void OnEventReward(XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC noti count = "  +  msg.noticeList.Count);

        // Notices are applied in order and each one overwrites the wallet values, so after the
        // loop hearts, rubies, coins, chests and keys hold the last notice's numbers. An empty
        // list changes nothing.
        for (int i = 0; i < msg.noticeList.Count; i++)
        {
            XXP_LINEPANGPANG_V8_2_EventRewardNotiToC eventInfo = msg.noticeList[i];

            // type 2 는 이벤트 팝업을 띄우지 않고 HP만 갱신.
            if (eventInfo.type != 2)
            {
                // A new popup is loaded and created for each qualifying notice, so two such
                // notices give two popups.
                var eventPopup = Resources.Load("Prefabs/EventPopup");
                GameObject go = Instantiate(eventPopup) as GameObject;
                go.name = "EventPopup";
                EventPopup myPopup = go.GetComponent<EventPopup>();   
                myPopup.ShowEventInfo(eventInfo.type, eventInfo.message);                
            }

            this._hearts.SetCount(eventInfo.hp);
            this.rubies = (int)eventInfo.cash;
            this.popcoins = (int)eventInfo.coin;
            this.treasureChest = (int)eventInfo.treasureChestCount;
            this.treasureKey = (int)eventInfo.treasureKeyCount;

            //강제 갱신.
            if (_shop.gameObject.activeSelf)
            {
                if (_shop.IsMode(SHOP_MODE.KEY))
                {
                    this._shop._ownCount.Text = treasureKey.ToString();
                }
                else if (_shop.IsMode(SHOP_MODE.RUBY))
                {
                    this._shop._ownCount.Text = rubies.ToString();
                }
            }  
                  
            Logger.Log("OnEventReward >> rubies = " + this.rubies);
            Logger.Log("OnEventReward >> treasureKeyCount = " + this.treasureKey);
            this.itemShop.SetInventory(eventInfo.inventory);
        }
    }

    void OnShowLastRanking(XXP_LINEPANGPANG_FriendPastRankingToC msg)
    {
        Logger.Log("OnShowLastRanking List Count = " + msg.friendRankingList.Count);
        // The state is set first. The ranking prefab is then parented under
        // _states[(int)MAX_LEAGUE_TICKET_NUM] at a fixed local offset.
        this.SetState(LobbyState.LastRanking, true);

        var lastRankingPopup = Resources.Load("Prefabs/LastWeekRanking");
        GameObject go = Instantiate(lastRankingPopup) as GameObject;
        go.transform.parent = _states[(int)MAX_LEAGUE_TICKET_NUM].transform;
        go.transform.localPosition = new Vector3(0, -65f, -60);
        LastWeekRankingList myList = go.GetComponent<LastWeekRankingList>();
        // The loading indicator is hidden before any rows are created.
        myList._loading.gameObject.SetActive(false);

        foreach (XXP_LINEPANGPANG_FriendRankingInfo info in msg.friendRankingList)
        {
            LastWeekRankingListItem item = myList._list.CreateItem(myList._listItem.gameObject) as LastWeekRankingListItem;
            item.SetInfo(info);

            // A portrait is downloaded only when the photo URL is non-empty and the profile widget
            // is not hidden.
            if (string.IsNullOrEmpty(info.photoURL) == false && item._profile.IsHidden() == false)
            {
                PortraitLoader.Download(item._profile, info.photoURL, item._userNo);
            }
        }
    }

    #region 코인 받기 품목
    private void SetOpenBonusCouponPopup(int popupType, int rewardParam)
    {
        // The popup is activated before it is positioned and initialised with the reward type and
        // parameter.
        this._bonusCouponRewardPopup.gameObject.SetActive(true);
        LobbyControl.AdjustPosition(_bonusCouponRewardPopup.transform, 33f);
        this._bonusCouponRewardPopup.InitPopup(popupType, rewardParam);
    }

    void OnCouponCoin(XXP_LINEPANGPANG_V21_CouponCoinToC msg)
    {
        this.rubies = (int)msg.cash;
        _bonusCouponPopup.ClosePopup();
        // The messages tab state is set to MT_NONE before the gift tab click is replayed, which
        // reopens the gift tab after the coupon popup closes.
        this._messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
        this._messages.OnGiftTabClicked();

        if (_shop.gameObject.activeSelf && _shop.IsMode(SHOP_MODE.RUBY))
        {
            this._shop._ownCount.Text = rubies.ToString();
        }

		// Both minimon views reload cash and coin, because the rubies setter does not reach them.
		this._minimonMain.InitCashNCoin();
		this._minimonHatch.InitCashNCoin();

        Speaker.instance.Play(SoundTags.Buy);
        
        // Both dialog callbacks open the coupon reward popup, so it appears whichever way the
        // notice is closed. popupType and rewardParam are captured from msg.
        ShowOkayDialog(StringValues.RubyPurchasingNotice, () => 
            {
                SetOpenBonusCouponPopup(msg.popupType, msg.rewardParam);
            }
            , () =>
            {
                SetOpenBonusCouponPopup(msg.popupType, msg.rewardParam);
            });
    }
    #endregion

    void OnGiftCoin(XXP_LINEPANGPANG_V24_GiftCoinToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V24_GiftCoinToC cash = " + msg.cash);
        this.rubies = (int)msg.cash;

        // Unlike OnCoin, this checks only the shop mode and not whether the shop object is active.
        if (this._shop.IsMode(SHOP_MODE.RUBY))
        {
            this._shop._ownCount.Text = rubies.ToString();
        }

        this._minimonMain.InitCashNCoin();
		this._minimonHatch.InitCashNCoin();

        var rubyGiftPopup = this._shop._rubyGiftPopup;
        // The gift popup is shown only when the shop holds a reference to it. Its text is
        // formatted with giftCash.
        if (rubyGiftPopup != null)
        {
            rubyGiftPopup.gameObject.SetActive(true);
            rubyGiftPopup._textMessage.Text = string.Format(StringValues.OnGiftSent, msg.giftCash);
            CaramelBehaviour.AdjustPosition(rubyGiftPopup.transform, 11.0f);
        }

        Speaker.instance.Play(SoundTags.Buy);
    }

      void OnCoin(XXP_TELRERO_CoinToC msg)
    {
        this.rubies = (int)msg.cash;
        
        if (this._shop.gameObject.activeSelf && _shop.IsMode(SHOP_MODE.RUBY))
        {
            this._shop._ownCount.Text = rubies.ToString();
        }

		this._minimonMain.InitCashNCoin();
		this._minimonHatch.InitCashNCoin();

        Speaker.instance.Play(SoundTags.Buy);
        // The same handler runs on both dialog callbacks.
        CaramelBehaviour.ShowOkayDialog(StringValues.RubyPurchasingNotice, OnRubyPurchasingNoticeOK, OnRubyPurchasingNoticeOK);
    }

    void OnUnlockResult(XXP_LINEPANGPANG_SinglePlayItemUnLockResultToC msg)
    {
        // Only the unlock notice is shown. Nothing in msg is read.
        CaramelBehaviour.ShowOkayDialog(StringValues.ItemUnlock);
    }

    void OnRareItem(XXP_TELRERO_V7_RareItemInfo info)
    {
        Speaker.instance.Play(SoundTags.RareItemOpen);

        // A limited item whose itemType equals MAX_LEAGUE_TICKET_NUM returns after the sound, and
        // no popup is placed.
        if (info.isLimited)
        {
            Logger.LogWarning("XXP_TELRERO_V7_RareItemInfo Limited");
            if (info.itemType == MAX_LEAGUE_TICKET_NUM)
            {
                return;
            }

            // Each rare popup is reparented under _states[1] at (320, -480, -80) before its info
            // is set.
            _limitedRareItemPopup.transform.parent = _states[1].transform;
            _limitedRareItemPopup.transform.localPosition = new Vector3(320, -480, -80);
            _limitedRareItemPopup.SetInfo(info);
        }
        else
        {
            Logger.LogWarning("XXP_TELRERO_V7_RareItemInfo");  
            // Among non-limited items, itemType 0xB uses the ultra popup and every other type uses
            // _rareItemPopup.
            if (info.itemType == 0xB)
            {
                this._ultraHyperRareItemPopup.transform.parent = _states[1].transform;
                this._ultraHyperRareItemPopup.transform.localPosition = new Vector3(320, -480, -80);
                this._ultraHyperRareItemPopup.SetItem(info);
            }
            else
            {
                _rareItemPopup.transform.parent = _states[1].transform;
                _rareItemPopup.transform.localPosition = new Vector3(320, -480, -80);
                _rareItemPopup.SetItem(info);
            }
        }
    }

    /// <summary>
    /// Returns the item currently selected in the item shop.
    /// </summary>
    public CalvirixItem itemSettings { get { return this.itemShop.selected; } }
    internal void OnRareItemBought(RareItemType_V5 type, long itemCode)
    {
        Logger.LogWarning("succeeded to purchase the rare-item.");
        // The item code is stored as SecLong and the rare item is inserted before
        // startupSequence[0].React runs. Any exception from React is logged, message as a warning
        // and stack trace as an error, and is not rethrown.
        this._itemCode = (SecLong)(itemCode);
        itemShop.InsertRareItem(type);

        try
        {
            startupSequence[0].React(this);
        }
        catch (System.Exception ex)
        {
            Logger.LogWarning(ex.Message);
            Logger.LogError(ex.StackTrace);
        }
    }

    void OnTreasureKeyBought(XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC msg)
    {
        Logger.LogWarning("XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC");
        if (msg.errCode != 0)
        {
            // Every error shows exactly one dialog, and the method returns after the switch
            // without touching the wallet.
            switch (((TELRERO_ERROR_CODE)msg.errCode))
            {
                case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_COIN:
                    CaramelBehaviour.ShowOkayDialog(StringValues.NeedMorePopCoins);
                    break;
                case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH:                    
                    ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked);
                    break;                
                case TELRERO_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT:
                    ShowOkayDialog(StringValues.ExceedTreasureKey);
                    break;
                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }
            return;
        }

        // On success, rubies, popcoins and the key count from curCount are all taken from the
        // reply.
        this.rubies = (int)msg.cash;
        this.popcoins = (int)msg.coin;

        Speaker.instance.Play(SoundTags.Buy);

        this.treasureKey = (int)msg.curCount;

		this._minimonMain.InitCashNCoin();
		this._minimonHatch.InitCashNCoin();

        // The same shop label refresh as in OnEventReward, so a key purchase made from the KEY tab
        // shows the new count at once.
        if (this._shop.gameObject.activeSelf)
        {
            if (_shop.IsMode(SHOP_MODE.KEY))
            {
                this._shop._ownCount.Text = treasureKey.ToString();
            }
            else if (_shop.IsMode(SHOP_MODE.RUBY))
            {
                this._shop._ownCount.Text = rubies.ToString();
            }
        }  
        CaramelBehaviour.ShowOkayDialog(StringValues.KeyPurchasingNotice);
    }

    void OnBuyCashItem(XXP_TELRERO_BuyCashItemInShopToC msg)
    {
        this.rubies = (int)msg.cash;
        Speaker.instance.Play(SoundTags.Buy);
        ShowOkayDialog(StringValues.RubyPurchasingNotice);
    }

    void OnHeartsItemBought(XXP_LINEPANGPANG_BuyHPItemInShopToC msg)
    {
        // Hearts, rubies and the Buy sound are applied before errCode is read, so they run on
        // every reply.
        this._hearts.SetCount(msg.hp);
        this.rubies = (int)msg.cash;

        Speaker.instance.Play(SoundTags.Buy);

        Logger.LogWarning("BuyHPItemInShopToC : " + msg.hp);

        // 131085 shows the need-more-rubies dialog, and 0 shows the purchase notice with buyCount.
        // Any other code shows no dialog.
        switch (msg.errCode)
        {
            case 131085:
                ShowOkayDialog(StringValues.NeedMoreRubies, OnRubyPlusButtonClicked);
                break;
            case 0:
                ShowOkayDialog(string.Format(StringValues.HeartPurchasingNotice, msg.buyCount));
                break;
        }
    }

    void OnCashGiftFriendList(XXP_LINEPANGPANG_V24_CashGiftFriendListToC msg)
    {
        // The list is cleared and repositioned before the gift-ruby friend entries are added.
        _friendList.ClearList(true);
        _friendList._list.RepositionItems();
        _friendList.OnGiftRubyFriendList(msg);
    }

    void OnFriendList(XXP_LINEPANGPANG_FriendListToC msg)
    {
        _friendList.ClearList(true);
        _friendList._list.RepositionItems();
        // The same reply fills the list according to the current state: Friends builds the invite
        // list and RequestHeart builds the heart-request list. In any other state the list is only
        // left cleared.
        if (this.state == LobbyState.Friends)
        {
            _friendList.OnInviteFriends(msg);
        }
        else if (this.state == LobbyState.RequestHeart)
        {
            _friendList.OnRequestHP(msg);
        }
    }
    
    void OnAddNewHeart(XXP_LINEPANGPANG_AddHPToC msg)
    {
        if(msg.errCode != 0)
        {
            // errCode is logged in hexadecimal through the {0:X} format.
            Logger.LogWarning("error code = " + string.Format("0x{0:X}", msg.errCode) + ",");

            if(msg.errCode != 131074)
            {
                this._hearts.SetCount(msg.hp, msg.remainHPSec);
                return;
            }
        }

        // Every path, error or not, ends with hearts set from hp and remainHPSec.
        this._hearts.SetCount(msg.hp, msg.remainHPSec);
    }

    /// <summary>
    /// The value is held in SecInt _rubies. The getter casts it back to int.
    /// </summary>
    public int rubies
    {
        get { return (int)_rubies; }
        // The private setter keeps only _rubyCount in sync. The shop label and the minimon views
        // are refreshed by the callers.
        private set
        {
            Logger.Log("rubies = " + value);
            _rubies = (SecInt)value;
            _rubyCount.Text = value.ToString();
        }
    }

    public int popcoins
    {
        get { return (int)_popcoins; }
        private set
        {
            // The popcoin label is written before the SecInt field is stored.
            this._popcoinCount.Text = value.ToString();
            _popcoins = (SecInt)value;
        }
    }

    public MinimonList lobbyEquipMinimon
    {
        get;
        set;
    }

    public MinimonList lobbyEquipHelpMinimon
    {
        get;
        set;
    }

    public int lobbyEquipMinimonGrade
    {
        get;
        set;
    }

    public int lobbyEquipHelpMinimonGrade
    {
        get;
        set;
    }

    public int level { get; private set; }
    public uint playCount { get; private set; }
    public int treasureChest { get; private set; }
    /// <summary>
    /// The private setters here do not touch any label, so the shop's KEY count is refreshed by the
    /// handlers themselves.
    /// </summary>
    public int treasureKey { get; private set; }

    void OnMyInfo(XXP_TELRERO_V20_MyInfo info)
    {       
        level = info.lv;
        playCount = info.playCount;

        // At level 119 the number label is hidden, the max label shows String_Max2, the experience
        // text is cleared and the bar is full.
        if (info.lv == 119)
        {
            this._level.gameObject.SetActive(false);
            this._levelMax.gameObject.SetActive(true);

            this._levelMax.Text = StringValues.String_Max2;
            this._experience.Text = string.Empty;

            this._experienceProgress.Value = 1.0f;
        }
        else
        {
            this._level.gameObject.SetActive(true);
            this._levelMax.gameObject.SetActive(false);

            this._level.Text = info.lv.ToString();
            // Any other level shows expRate as a percentage and a fraction. For example, expRate
            // 45 gives "45%" and a bar value of 0.45.
            this._experience.Text = info.expRate + "%";

            this._experienceProgress.Value = info.expRate / 100.0f;
        }

        // The remaining heart seconds are cast to int for SetCount.
        this._hearts.SetCount(info.hp, (int)info.remainSec);
        this.rubies = (int)info.cash;
        this.treasureChest = (int)info.treasureChestCount;
        this.treasureKey = (int)info.treasureKeyCount;
        this.popcoins = (int)info.coin;

        Logger.Log("new mail Count = " + info.newMailCount.ToString());
        // Both mail counters come straight from the summary.
        this._messages.count = info.newMailCount;
        this._messages.giftCount = info.newGiftMailCount;
    }

    void OnMainUI(XXP_TELRERO_V30_9_MainUIToC msg)
    {
        Logger.LogWarning("onmainui");

        // OnMyInfo runs first so that playCount is current when the welcome check below reads it.
        OnMyInfo(msg.myInfo);
        RefreshDailyLeagueResetGuide((int)msg.remainLeagueSec);
        RefreshLeagueTicketNum((uint)msg.leagueTicketCount);

        // A player with playCount 0 gets the welcome popup under _states[1].
        if (this.playCount == 0)
        {
            var prefab = Resources.Load("Prefabs/welcome_popup");
            GameObject go = Instantiate(prefab) as GameObject;
            go.name = "welcome_popup";
            go.transform.parent = _states[1].transform;
            go.transform.localPosition = new Vector3(320, -500f, -97f);
        }
    }

    void OnRewardLeague(XXP_TELRERO_V30_9_RewardLeagueToC msg)
    {
        // A new reward popup is loaded and created for each reply, and it is filled from the whole
        // message.
        var prefab = Resources.Load("Prefabs/EtcPopup/DailyLeagueRewardPopup");
        GameObject go = Instantiate(prefab) as GameObject;
        go.name = "DailyLeagueRewardpopup";

        DailyLeagueRewardPopup drRewardPopup = go.GetComponent<DailyLeagueRewardPopup>();
        drRewardPopup.PopupLeagueReward(msg);
    }

    void OnSetOpenDormantFriendEvent(XXP_TELRERO_V31_6_OpenDormantFriendEventToC msg)
    {
        // Only stores the open flag. Nothing is shown here.
        this.isOpenDormantFriendEvent = msg.isOpen;        
    }

    void OnNotifyComebackUser(XXP_TELRERO_V31_6_NotifyComebackUserToC msg)
    {
        var prefab = Resources.Load("Prefabs/EtcPopup/NotifyComebackUserPopup");
        GameObject go = Instantiate(prefab) as GameObject;
        go.name = "NotifyComebackUserPopup";

        NotifyComebackUserPopup notifyComebackUserPopup = go.GetComponent<NotifyComebackUserPopup>();
        notifyComebackUserPopup.PopupNotifyCombackUser(msg);
    }

    public void OpenFrameWindow()
    {
        // Does nothing when the side menu reference is null.
        if (this._sideMenuControl != null)
        {
            _sideMenuControl.FrameButtonClicked();
        }
    }

    private void RefreshFriendRankingResetGuide(int nTime)
    {
        // The controller gets the label list and the remaining seconds before this method writes
        // the current text itself.
        CaramelBehaviour.controller.WaitForFriendRankingReset(this._resetGuide_FriendRanking, nTime);        

        TimeSpan tt = TimeSpan.FromSeconds(nTime);

        // More than a day shows days and hours, otherwise hours and minutes. For example, 90061 s
        // is 1 day 1 h 1 min 1 s and uses DayHour with "1","1", while 3700 s is 1 h 1 min 40 s and
        // uses HourMinute with "1","1".
        if (tt.Days > 0)
        {
            string rtimeText = string.Format(StringValues.WeeklyResetTime_DayHour, tt.Days.ToString(), tt.Hours.ToString());
            for (int i = 0; i < _resetGuide_FriendRanking.Count; i++)
            {
                _resetGuide_FriendRanking[i].Text = rtimeText;                
            }
        }
        else
        {
            string rtimeText = string.Format(StringValues.WeeklyResetTime_HourMinute, tt.Hours.ToString(), tt.Minutes.ToString());
            for (int i = 0; i < _resetGuide_FriendRanking.Count; i++)
            {
                _resetGuide_FriendRanking[i].Text = rtimeText;                
            }
        }

        Logger.Log("CALVIRIX.RefreshFriendRankingResetGuide : elapsed Time = " + Time.time);
    }

    private void RefreshDailyLeagueResetGuide(int nTime)
    {
        CaramelBehaviour.controller.WaitForDailyLeagueRankingReset(this._resetGuide_DailyLeague, nTime);        

        TimeSpan tt = TimeSpan.FromSeconds(nTime); 
        string rtimeText;
        // Unlike the friend ranking guide, zero seconds shows String_In_Preparation. Other values
        // use the same day/hour or hour/minute formats.
        if (nTime == 0)
        {
            rtimeText = StringValues.String_In_Preparation;
        }
        else if (tt.Days > 0)
        {
            rtimeText = string.Format(StringValues.WeeklyResetTime_DayHour, tt.Days.ToString(), tt.Hours.ToString());
        }
        else
        {
            rtimeText = string.Format(StringValues.WeeklyResetTime_HourMinute, tt.Hours.ToString(), tt.Minutes.ToString());                            
        }


        for (int i = 0; i < _resetGuide_DailyLeague.Count; i++)
        {
            _resetGuide_DailyLeague[i].Text = rtimeText;            
        }

        Logger.Log("CALVIRIX.RefreshDailyLeagueResetGuide : elapsed Time = " + Time.time);
    }

    void RefreshLeagueTicketNum(uint inLegaueTicketCount)
    { 
        leagueTicketCount = inLegaueTicketCount;

        for (int i = 0; i < _leagueTicketNum.Count; i++)
        {
            if (_leagueTicketNum[i] != null)
            {   
                // A count below 10 shows the number, for example 9 gives "9". A count of 10 or
                // more hides the number and shows String_Max2 on the max labels below. Null
                // entries in either list are skipped.
                if (leagueTicketCount < 10u)
                {
                    _leagueTicketNum[i].gameObject.SetActive(true);
                    _leagueTicketNum[i].Text = leagueTicketCount.ToString();
                }
                else
                {
                    _leagueTicketNum[i].gameObject.SetActive(false);
                }
            }
        }

        for (int i = 0; i < _leagueTicketNumMax.Count; i++)
        {
            if (_leagueTicketNumMax[i] != null)
            {
                if (leagueTicketCount < 10u)
                {
                    _leagueTicketNumMax[i].gameObject.SetActive(false);
                }
                else
                {
                    _leagueTicketNumMax[i].gameObject.SetActive(true);
                    _leagueTicketNumMax[i].Text = StringValues.String_Max2;
                }
            }
        }
    }

    void RefreshFriendRanking(List<XXP_TELRERO_V22_FriendRankingInfo> list)
    {
        Logger.LogWarning("CALVIRIX.RefreshFriendRanking");

        // MyIndex is reset to -1 and stays there if the player's own row is not found. The
        // portrait latch is reset before the new downloads start.
        _rankingList.ClearList(true);
        _rankingList.MyIndex = -1;
        PortraitLoader.InitLatchFalse();

        this._loading.SetActive(false);

        float scrollTo = 0.0f;
        foreach (XXP_TELRERO_V22_FriendRankingInfo info in list)
        {            
            RankingListItem item = _rankingList.CreateItem(_rankingItem.gameObject) as RankingListItem;
            item.SetInfo(info);

            if (string.IsNullOrEmpty(info.photoURL) == false && item._profile.IsHidden() == false)
            {                
                PortraitLoader.Download(item._profile, info.photoURL, item._userNo);
            }

            if (item._userNo == (long)Caramel.instance.user._number)
            {
                // The target row is the player's index minus 1.1, clamped at 0. For example, index
                // 5 gives 3.9, while indexes 0 and 1 both give 0.
                scrollTo = Mathf.Clamp(item.Index - 1.1f, 0.0f, (float)item.Index);
                _rankingList.MyIndex = item.Index;
            }
        }

        // Outside cached single mode, two extra rows are added when not signed in with Line, then
        // the add-friend row. These rows count toward Count in the scroll maths.
        if (_settings._cachedSingleMode == false)
        {
            if (CaramelBehaviour.caramel.SignedinAs(Caramel.SNS.Line) == false)
            {
                _rankingList.CreateItem(_rankingItem_Cony.gameObject);
                _rankingList.CreateItem(_rankingItem_Moon.gameObject);
            }
            _rankingList.CreateItem(_rankingItem_AddFriend.gameObject);
        }

        // w is the average row extent and h is the scrollable extent. For example, extents 1000,
        // 10 rows and a 400 view give w 100 and h 600, and scrollTo 3.9 gives 390/600 = 0.65,
        // clamped to the 0–1 range.
        float w = _rankingList.ContentExtents / _rankingList.Count;
        float h = _rankingList.ContentExtents - _rankingList.viewableArea.y;
        _rankingList.ScrollListTo(Mathf.Clamp((w / h) * scrollTo, 0.0f, 1.0f));                           

        PortraitLoader.instance.ProcessText();

        //노티가 왔을때만 사용 안하면 팝업창 안나옴
        if (_bShowUseDialyBonusPopup)
        {
            // The flag is cleared before the dialog opens, so the reminder appears once for each
            // time the flag is set.
            _bShowUseDialyBonusPopup = false;
            CaramelBehaviour.ShowOkayDialog(StringValues.UseDailyBonus);
        }
    }

    void OnFriendRanking(XXP_TELRERO_V30_9_FriendRankingToC msg)
    {
        // The reply is ignored while the lobby object is inactive in the hierarchy, and nothing is
        // refreshed.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        RefreshFriendRanking(msg.friendRankingList);
        RefreshFriendRankingResetGuide((int)msg.remainInitSec);
        RefreshLeagueTicketNum((uint)msg.leagueTicketCount);
    }

    void OnMailList(XXP_TELRERO_V2_MailListToC msg)
    {
        Logger.LogWarning("XXP_TELRERO_V2_MailListToC");
        // The mail list is passed straight to the messages panel, as is the gift mail list below.
        _messages.ShowMailList(msg.mailList);
    }

    void OnGiftMailList(XXP_LINEPANGPANG_V24_GiftMailListToC msg)
    {
        Logger.LogWarning("XXP_LINEPANGPANG_V24_GiftMailListToC");
        _messages.ShowGiftMailList(msg.giftMailList);
    }
}
