/*
 * Button and signal handlers for the lobby half of the partial LpLobbyControl class: each one
 * plays a sound, switches the lobby state through SetState or RestoreState, configures the panel
 * that becomes visible, or sends a request built with MakeMessage through LobbyRelay. Before
 * relaying, most handlers check the connection either with the "Disconnected.Lobby" flavor or with
 * a null joinedLobby, and call RetryConnect instead. Handlers for Line-only features first check
 * SignedinAs(Caramel.SNS.Line) and, if no "Loading.Social" flavor is pending, offer or start the
 * Line sign-in. State shared with the rest of the class includes _states, startupSequence,
 * previousState, pCurrState and several popup fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XDR;

public partial class LpLobbyControl : CaramelBehaviour, Scene
{
    #region button handlers
    /// <summary>
    /// Shared close path: RestoreState returns to whatever state the lobby held before the current
    /// one, so closing never needs to know which screen opened it.
    /// </summary>
    public void OnCloseCommonLobbyState()
    {
        Speaker.instance.Play(SoundTags.Close);
        RestoreState();
    }

    public void SetLobbyStateUserFrame(List<byte> frameInventory, int indexMyFrame, bool myFrame, string nickname, string photoUrl, long userNo)
    {
        Speaker.instance.Play(SoundTags.Button);
        // Photo info is handed to the frame panel before the state switch, and InitFrames runs
        // after it, so the panel is active when its frames are built.
        _userFrame.SetPhotoInfo(photoUrl, userNo);
        SetState(LobbyState.UserFrame, true);
        _userFrame.InitFrames(frameInventory, indexMyFrame, myFrame, nickname);
    }

    public void OnHatchWhiteDay(bool whiteDay)
    {
        // Only stores the flag on the hatch panel; nothing is shown or sent here.
        _minimonHatch._whiteDayEvent = whiteDay;
    }

    public void RequestPetMain()
    {
        Logger.LogWarning("RequestPetMain");

        // When the "Disconnected.Lobby" flavor is present the request is dropped and a reconnect
        // is started; the user must press again once connected.
        if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
        {
            CaramelBehaviour.RetryConnect();
            return;
        }
        CaramelBehaviour.LobbyRelay(new IMessage[]
        {
            CaramelBehaviour.MakeMessage(
                typeof (XXP_TELRERO_V41_0_PetMainToS), "userNo",
                (long)CaramelBehaviour.caramel.user._number)
        });
    }

    public void OnRequestFriendMinimon(long friendSno)
    {
        Logger.LogWarning("OnRequestFriendMinimon");

        if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
        {
            CaramelBehaviour.RetryConnect();
            return;
        }
        // Sends both the local user number and the friend's number; the reply is handled
        // elsewhere.
        CaramelBehaviour.LobbyRelay(new IMessage[]
        {
            CaramelBehaviour.MakeMessage(
                typeof (XXP_TELRERO_V41_0_FriendPetInfoToS),"userNo", (long)CaramelBehaviour.caramel.user._number,"friendUserNo",friendSno)
        });
    }

    public void OnRequestLeagueFriendMinimon(long friendSno)
    {
        Logger.LogWarning("OnRequestLeagueFriendMinimon");

        if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
        {
            CaramelBehaviour.RetryConnect();
            return;
        }
        // Same message shape as the friend request, but the second field is keyed "leagueUserNo".
        CaramelBehaviour.LobbyRelay(new IMessage[]
        {
            CaramelBehaviour.MakeMessage(
                typeof (XXP_TELRERO_V41_0_LeagueUserPetInfoToS), "userNo", (long)CaramelBehaviour.caramel.user._number, "leagueUserNo", friendSno)
        });
    }

    public void OnPopCoinInfoWeb()
    {
        // Opens the pop coin info page in the controller's web view; the first argument is a
        // single space.
        CaramelBehaviour.controller.LaunchWeb(" ", StringValues.PopCoinUrl_aos);
    }

    public void OnRubyPlusInGame()
    {
        Logger.LogWarning("OnRubyPlusInGame");

        // Unlike OpenShopBuyKey and OnRubyPlusButtonClicked, this path has no SetState and no
        // connection check; both cashback requests are relayed directly.
        Speaker.instance.Play(SoundTags.Button);

        //캐쉬백 이벤트
        CaramelBehaviour.LobbyRelay(new IMessage[]
        {
            CaramelBehaviour.MakeMessage(
                typeof (XXP_TELRERO_V6_GotchaCashBackSimpleInfoToS), "userNo", (long)CaramelBehaviour.caramel.user._number)

        });

        //보너스 루비 기프트
        CaramelBehaviour.LobbyRelay(new IMessage[]
        {   
            CaramelBehaviour.MakeMessage
            (
                typeof (XXP_TELRERO_V30_5_OpenCashBackEventToS), "userNo", (long)CaramelBehaviour.caramel.user._number
            )
        });

        // The shop is moved under StageControl and placed by hand because during a game the lobby
        // state machine is not used to show it; OnRubyPurchasingNoticeOK hides it again when the
        // game root is active.
        _shop.OnRubyTabClicked();
        _shop.transform.parent = StageControl.instance.transform;
        _shop.transform.localPosition = new Vector3(-5f, -100f, -350f);
        _shop.gameObject.SetActive(true);
    }

    public void OpenShopBuyKey()
    {
        Logger.LogWarning("OpenShopBuyKey");

        // The state switch comes first so the shop object in _states is active before its tabs are
        // selected.
        SetState(LobbyState.Shop, true);
        Speaker.instance.Play(SoundTags.Button);

        //캐쉬백 이벤트
        CaramelBehaviour.LobbyRelay(new IMessage[]
        {
            CaramelBehaviour.MakeMessage(
                typeof (XXP_TELRERO_V6_GotchaCashBackSimpleInfoToS), "userNo", (long)CaramelBehaviour.caramel.user._number)

        });

        //보너스 루비 기프트
        CaramelBehaviour.LobbyRelay(new IMessage[]
        {   
            CaramelBehaviour.MakeMessage
            (
                typeof (XXP_TELRERO_V30_5_OpenCashBackEventToS), "userNo", (long)CaramelBehaviour.caramel.user._number
            )
        });

        // The ShopControl is read from the fourth entry of _states; the Ruby tab is selected and
        // then the treasure key tab, so the key tab ends up as the selected one.
        ShopControl sc = _states[3].GetComponent<ShopControl>();
        sc.OnRubyTabClicked();
        sc.OnTreasureKeyTabClicked();
    }

    public void OnGiftButtonClicked(long userNo)
    {
        // No sound or connection check here; the gift flow opens straight into the shop with the
        // target user number.
        SetState(LobbyState.Shop, true);
        ShopControl sc = _states[3].GetComponent<ShopControl>();
        sc.OnGiftButtonClicked(userNo);

    }

    public void OnMessageGiftBox()
    {
        // RetryConnect is started, but the method does not return, so the message box still opens
        // while reconnecting.
        if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
        }

        SetState(LobbyState.Messages, true);
        // Resetting the tab state to MT_NONE before calling OnGiftTabClicked lets the gift tab
        // initialise even if it was the last tab shown.
        _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;
        // Clears the pending-gift flag because the gift tab is being opened explicitly.
        _doHaveGiftMail = false;
        _messages.OnGiftTabClicked();
    }

    public void OpenMessageBox()
    {
        if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
        }
        SetState(LobbyState.Messages, true);
        _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;

        // Chooses the gift tab if a gift mail was flagged, the box holds any gift, or the message
        // count is zero; for example with no flag, zero gifts and three messages it opens the mail
        // tab instead.
        if (_doHaveGiftMail || _messages.GiftCountInBox > 0 || _messages.count == 0)
        {
            _doHaveGiftMail = false;
            _messages.OnGiftTabClicked();
        }
        else
            _messages.OnMailTabClicked();
    }

    public void RubyGiftSelect(string itemCode, string itemCount)
    {
        Logger.LogWarning("RubyGiftSelect itemcode = " + itemCode + ", itemCount = " + itemCount);
        // Enters the RubyGift state and passes the item code and count to the friend list, which
        // GiftRuby later uses when a friend is picked.
        SetState(LobbyState.RubyGift, true);
        _friendList.SetGiftItemCode(itemCode, itemCount);
    }

    private void LoadEnterDailyLeaguePopup()
    {

        // Loads the prefab from Resources, instantiates it under this object at local origin and
        // shows it; on confirmation the popup calls back into OpenDailyLeagueTabProcess.
        UnityEngine.Object objEnterLeaguePopup = UnityEngine.Resources.Load("Prefabs/EnterLeagueChannelPopup");
        UnityEngine.GameObject goEnterLeaguePopup = UnityEngine.Object.Instantiate(objEnterLeaguePopup) as UnityEngine.GameObject;
        goEnterLeaguePopup.name = "EnterLeagueChannelPopup";
        goEnterLeaguePopup.transform.parent = transform.gameObject.transform;
        goEnterLeaguePopup.transform.localPosition = UnityEngine.Vector3.zero;

        goEnterLeaguePopup.GetComponent<EnterLeagueChannelPopup>().ShowPopup(delegate
        {
            OpenDailyLeagueTabProcess();
        });
    }

    public void RequestLeagueInfo()
    {
        if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        CaramelBehaviour.LobbyRelay(new IMessage[]
        {
            CaramelBehaviour.MakeMessage(
                typeof (XXP_TELRERO_V30_9_LeagueInfoToS), "userNo", (long)CaramelBehaviour.caramel.user._number)
        });
    }

    private void OpenDailyLeagueTabProcess()
    {
        // League info is requested before the sign-in check, so the request is sent (if connected)
        // even for a user who is then asked to sign in to Line.
        RequestLeagueInfo();

        if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
        {
            Logger.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");

            // A non-null "Loading.Social" flavor means a social sign-in is already in progress, so
            // no second dialog is shown.
            if (Caramel.instance.GetFlavor("Loading.Social") == null)
            {
                ShowOkayDialog(StringValues.GameStartLineLogin, delegate
                {
                    Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
                });
            }
            else
            {
                Logger.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
            }
        }
        else
        {
            // Only a Line-signed-in user gets the daily league tab enabled.
            _mainTabManager.EnableDailyLeagueTab();
        }

    }

    public void RequestLeagueRanking()
    {
        Logger.Log("RequestLeagueRanking");

        // leagueRanking may be unset; both ranking methods then only log.
        if (null != leagueRanking)
        {
            leagueRanking.Request(-1);
        }
    }

    public void ClearLeagueRanking()
    {
        Logger.Log("ClearLeagueRanking");

        if (null != leagueRanking)
        {
            leagueRanking.ClearLeagueRanking();
        }
    }
    #endregion

    #region signal receives

    void OnRubyPurchasingNoticeOK()
    {
        // After a ruby purchase notice, the lobby root being active leads to a cashback info
        // request; otherwise an active game root only hides the in-game shop. If neither root is
        // active nothing happens.
        if (null != CaramelBehaviour.lobbyRoot && CaramelBehaviour.lobbyRoot.activeSelf)
        {
            OnRubyBonusButtonClicked();
        }
        else if (null != CaramelBehaviour.gameRoot && CaramelBehaviour.gameRoot.activeSelf)
        {
            _shop.gameObject.SetActive(false);
        }
    }

    void ClearSingleMode()
    {
        // Deletes the stored single-mode preference and saves immediately, then refreshes the
        // settings' cached copy from Settings.singleMode so both agree before the ranking list is
        // cleared and requested again.
        PlayerPrefs.DeleteKey(SINGLE_MODE);
        PlayerPrefs.Save();
        _settings._cachedSingleMode = Settings.singleMode;
        _rankingList.ClearList(true);
        RequestRanking();
    }

    public void BonusChance()
    {
        Logger.Log("BonusChance");

        // Hides the bonus chance object before the stage applies the bonus, so it cannot be
        // triggered twice from the same display.
        StageControl.instance._bonusChance.gameObject.SetActive(false);
        StageControl.instance._stage.BonusChance();

    }

    public void BonusCouponOpen()
    {
        // The coupon popup is reparented under this object each time it opens and always set to
        // LIMITED_COUPON mode.
        if (null != _bonusCouponPopup)
        {
            _bonusCouponPopup.gameObject.SetActive(true);
            _bonusCouponPopup.transform.parent = transform;
            _bonusCouponPopup.transform.localPosition = new Vector3(0f, 20f, -10f);
            _bonusCouponPopup.SetupCouponMode(BONUS_COUPON_MODE.LIMITED_COUPON);
        }
    }

    public void ShowNoticeUrlPopup(string strUrl)
    {
        _noticePopup.PutImageString(strUrl);
    }

    public void SelectGiftRubyUser(string name, long friendSNO)
    {
        // The name argument is not used; only the friend number reaches GiftRuby.
        _friendList.GiftRuby(friendSNO);
    }

    public void RequestDailyBonus()
    {
        Logger.Log("RequestDailyBonus");

        // Checks the connection through Caramel.instance rather than CaramelBehaviour.caramel.
        if (Caramel.instance.HasFlavor("Disconnected.Lobby"))
        {
            CaramelBehaviour.RetryConnect();
            return;
        }
        CaramelBehaviour.LobbyRelay(new IMessage[] {
            CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V23_DailyBonusInfoToS), "userNo", (long)Caramel.instance.user._number)
        });
    }

    public void RequestTreasureBox()
    {
        Logger.Log("RequestTreasureBox");

        // This check uses joinedLobby == null rather than the "Disconnected.Lobby" flavor used by
        // other requests.
        if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        CaramelBehaviour.LobbyRelay(new IMessage[]{ 
            CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V7_TreasureInfoToS), "userNo", (long)Caramel.instance.user._number)});
    }

    public void CheckQuestCompletePopup()
    {
        Logger.Log("CheckQuestCompletePopup");

        // The popup reference is cleared after showing, so each assigned popup opens at most once
        // through this method.
        if (_popQuestcompletePopup != null)
        {
            Logger.Log("openPopup");
            _popQuestcompletePopup.gameObject.SetActive(true);
            _popQuestcompletePopup = null;
        }
    }

    public void RequestPopQuest()
    {
        // The parameterless overload notifies PopQuestControl and then requests quest tower type
        // 0.
        PopQuestControl.instance.OnPopQuestButtonClicked();
        RequestPopQuest(0);
    }

    public void RequestPopQuest(int questTowerType)
    {
        Logger.Log("RequestPopQuest");

        // A user not signed in to Line gets the guest login dialog instead of a quest request.
        if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
        {
            Logger.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
            if (Caramel.instance.GetFlavor("Loading.Social") == null)
            {
                ShowOkayDialog(StringValues.DailyMissionGuestLogin, delegate
                {
                    Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
                });
            }
            else
            {
                Logger.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
            }
        }
        else
        {
            if (CaramelBehaviour.caramel.joinedLobby == null)
            {
                CaramelBehaviour.RetryConnect();
                return;
            }
            // Sends the user number and the tower type, for example questTowerType 0 from the
            // parameterless overload.
            CaramelBehaviour.LobbyRelay(new IMessage[]{ 
                CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V31_1_QuestMainToS), "userNo", (long)Caramel.instance.user._number, "questTowerType" , questTowerType)});
        }
    }

    public void PopQuestEnablePopup(bool open, int remainPlayCount = 0)
    {
        Logger.Log("PopQuestEnablePopup");

        // A new popup instance is created from the Resources prefab on every call; it is not
        // parented to the lobby.
        var objBonus = Resources.Load("Prefabs/PopQuestEnablePopup");
        var goBonus = Instantiate(objBonus) as UnityEngine.GameObject;
        goBonus.name = "PopQuestEnablePopup";
        var q = goBonus.GetComponent<PopQuestEnablePopup>();

        // ShowPopup runs before the open or close initialisation; the close variant also receives
        // the remaining play count.
        q.ShowPopup();

        if (open)
        {
            q.InitQuestOpen();
        }
        else
        {
            q.InitQuestClose(remainPlayCount);
        }
    }

    public void RequestDailyInfoPopup()
    {
        // The flag makes this a one-shot request: once set, later calls return immediately and
        // nothing here clears it.
        if (m_bIsRequestDailyinfo == true)
        {
            return;
        }

        m_bIsRequestDailyinfo = true;
        // 데일리보상 팝업 요청

        if (playCount > 6)
        {
            Logger.Log("RequestDailyInfoPopup");

            if (Caramel.instance.SignedinAs(Caramel.SNS.Line))
            {
                // The last run day is stored as a yyyyMMdd string; a missing key falls back to a
                // fixed default string, so a first run differs from today and sends the request.
                string dateString = UnityEngine.PlayerPrefs.GetString("lastRun", "19991231");
                Logger.Log("lastRunDay = " + dateString + ", today = " + DateTime.Now.ToString("yyyyMMdd"));
                if (dateString != DateTime.Now.ToString("yyyyMMdd"))
                {
                    // Starts a reconnect but does not return; the relay below is still attempted.
                    if (CaramelBehaviour.caramel.joinedLobby == null)
                    {
                        CaramelBehaviour.RetryConnect();
                    }
                    
                    CaramelBehaviour.LobbyRelay(new IMessage[] {
                        CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToS), "userNo", (long)Caramel.instance.user._number)
                    });

                    // Today's date is written only after the request is queued, so the request
                    // goes out at most once per calendar day as long as the key persists.
                    PlayerPrefs.SetString("lastRun", DateTime.Now.ToString("yyyyMMdd"));
                }                
            }

            // Save runs whenever playCount exceeds six, even if nothing was changed above.
            UnityEngine.PlayerPrefs.Save();
        }
        else
        {
            Logger.Log("play count = " + playCount);
        }
    }

    public void OnMinimonSelect(MinimonList minimon)
    {
        if (null != _minimonLeadOrHelpPopup)
        {
            // The choice popup is parented to the minimon main panel, not to this object, and
            // positioned in that panel's local space.
            _minimonLeadOrHelpPopup.gameObject.SetActive(true);
            _minimonLeadOrHelpPopup.transform.parent = _minimonMain.transform;
            _minimonLeadOrHelpPopup.transform.localPosition = new Vector3(320f, -480f, -10f);
            _minimonLeadOrHelpPopup.ShowMinimonChoicePopup(minimon);
        }
    }

    void OnBingoLoginTicket()
    {
        // Each call instantiates a new bingo ticket popup from Resources without parenting it.
        var objBonus = Resources.Load("Prefabs/EtcPopup/BingoTicketPopup");
        var goBonus = Instantiate(objBonus) as UnityEngine.GameObject;
        goBonus.name = "BingoTicketPopup";
        var q = goBonus.GetComponent<BingoTicketPopup>();

        q.ShowPopup();
    }

    public void SetStartBounus(int value)
    {
        if (itemShop != null)
        {
            // "N0" formats with group separators and no decimals, for example 12345 as "12,345" in
            // a culture using commas.
            itemShop._startBonus.Text = value.ToString("N0");
        }
        // The scoreboard value is set even when itemShop is null.
        Scoreboard.instance.startBonusScore = value;
    }

    public void ProcessPlaySnowStart()
    {
        // Effects start only if the snow object exists and one of the listed events is open.
        if (null != _snowFalling && HasPlaySnowFalling())
        {
            _snowFalling.PlaySnowStart();
        }
    }

    /// <summary>
    /// Returns true only for the cherry or cosmos block collection or the rose festival quest
    /// collection; every other event type, or no open event, gives false.
    /// </summary>
    private bool HasPlaySnowFalling()
    {
        if (isOpenSingleEvent_BlockCollection)
        {
            switch ((BlockCollectionType)openedBlockCollectionType)
            {
                case BlockCollectionType.BCT_TP_CHERRY:
                case BlockCollectionType.BCT_TP_COSMOS:
                    return true;
            }
        }
        if (isOpenSingleEvent_QuestCollection)
        {
            switch ((QuestCollectionType)openedQuestCollectionType)
            {
                case QuestCollectionType.QCT_TP_ROSE_FESTIVAL:
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Mirrors HasPlaySnowFalling: the block collection is checked first, so if both events are
    /// open its sprite wins; "snow" is the fallback.
    /// </summary>
    public string GetSnowFallingSpriteName()
    {
        if (isOpenSingleEvent_BlockCollection)
        {
            switch ((BlockCollectionType)openedBlockCollectionType)
            {
                case BlockCollectionType.BCT_TP_CHERRY:
                    // Random.Range with int bounds excludes the upper bound, so this yields 0 or 1
                    // and each cherry sprite is picked about half the time.
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        return "cherryblossom1";
                    }
                    else
                    {
                        return "cherryblossom2";
                    }
                case BlockCollectionType.BCT_TP_COSMOS:
                    return "cosmos";

            }
        }
        if (isOpenSingleEvent_QuestCollection)
        {
            switch ((QuestCollectionType)openedQuestCollectionType)
            {
                case QuestCollectionType.QCT_TP_ROSE_FESTIVAL:
                    return "rose";
            }
        }
        return "snow";
    }

    public void RepositionRankingList(bool hasRaidNotify)
    {
        // Ranking list layout is changed only while the Main state is current.
        if (pCurrState == LobbyState.Main)
        {
            if (!hasRaidNotify)
            {
                // Without a raid notice the list sits lower with a taller view: y -359 and height
                // 500.
                _rankingList.transform.localPosition = new Vector3(-88f, -359f, -1f);
                _rankingList.viewableArea.x = 531f;
                _rankingList.viewableArea.y = 500f;
            }
            else
            {
                // With a raid notice the list moves up 64 units to y -295 and its viewable height
                // drops by 130 to 370, leaving room for the notice.
                _rankingList.transform.localPosition = new Vector3(-88f, -295f, -1f);
                _rankingList.viewableArea.x = 531f;
                _rankingList.viewableArea.y = 370f;
            }

            // After resizing, the list is scrolled back to the top and its camera updated so the
            // new area is redrawn.
            _rankingList.ScrollListTo(0.0f);
            _rankingList.UpdateCamera();
        }
    }

    public void OnRedWhiteAchievePopupCloseNotification()
    {
        if (null != _result)
        {
            _result.OnRedWhiteAchievePopupCloseNotification();
        }
    }

    #endregion

    #region context methods

    public void OnEnterButtonClicked()
    {
        UnityEngine.Debug.Log("on enter button clicked");
        // A login already under way (the "Logging.In" flavor) makes the button do nothing, which
        // prevents duplicate login launches.
        if (!CaramelBehaviour.caramel.HasFlavor("Logging.In"))
        {
            UnityEngine.Debug.Log("CALVIRIX.LaunchLogin");

            // The loading overlay is activated and its text reset only if it is not already
            // showing.
            if (!Bootstrap.mainLoadingBrown.gameObject.activeSelf)
            {
                Bootstrap.mainLoadingBrown.gameObject.SetActive(true);
                Bootstrap.mainLoadingBrown.InitTextState();
            }

            CaramelBehaviour.controller.LaunchLogin();
            // Login state is set to Trying right after LaunchLogin starts.
            SetLoginState(LoginState.Trying);
        }
    }

    public void OnHyperBlockLevelInfoButtonClicked()
    {
        // Reconnect is started without returning; the info panel still opens.
        if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
        }

        SetState(LobbyState.HyperBlockLevelInfo, true);
        if (null != _hyperBlockLevelInfo)
        {
            // The panel always opens on the hyper block 4 tab.
            _hyperBlockLevelInfo.OnHyperBlock_4_TabClicked();
        }
    }

    public void OnFriendsButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);

        // Without Line sign-in the sign-in is launched directly, with no dialog, unless a social
        // login is already loading.
        if (!CaramelBehaviour.caramel.SignedinAs(Caramel.SNS.Line))
        {
            UnityEngine.Debug.Log("caramel.SignedinAs(Caramel.SNS.Line) == false");
            var flavor = CaramelBehaviour.caramel.GetFlavor("Loading.Social");
            if (flavor == null)
            {
                UnityEngine.Debug.Log("LaunchSignin");
                CaramelBehaviour.caramel.controller.LaunchSignin(Caramel.SNS.Line);
            }
        }
        else
        {
            SetState(LobbyState.Friends, true);
        }
    }


    private void OnTopButtonDoubleClicked()
    {
        // Reacts only to a double tap of the first touch while the ranking list is visible, then
        // scrolls it back to the first entry in a coroutine.
        if (UnityEngine.Input.touchCount > 0)
        {
            if (UnityEngine.Input.GetTouch(0).tapCount == 2 && _rankingList.gameObject.activeInHierarchy)
            {
                StartCoroutine(_ScrollToFirst());
            }
        }
    }

    public void OnLeaguePlayButtonClicked()
    {
        // Seeding the sequence with the league initial status before OnPlayButtonClicked stops
        // that method from adding the default InitialStatus, so the league flow runs instead.
        if (startupSequence.Count == 0)
        {
            startupSequence.Add(new LeagueRanking.InitialStatus());
        }
       
        OnPlayButtonClicked();
    }

    public void OnPlayButtonClicked()
    {
        UnityEngine.Debug.Log("OnPlayButtonClicked");

        if (!CaramelBehaviour.caramel.SignedinAs(Caramel.SNS.Line))
        {
            var flavor = CaramelBehaviour.caramel.GetFlavor("Loading.Social");
            if (flavor == null)
            {
                UnityEngine.Debug.Log("LaunchSignin");
                ShowOkayDialog(StringValues.GameStartLineLogin, delegate
                {
                    CaramelBehaviour.caramel.controller.LaunchSignin(Caramel.SNS.Line);
                });
            }
            else
            {
                UnityEngine.Debug.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
            }

            // A user not signed in never reaches the play sequence; the method returns after the
            // dialog or warning.
            return;
        }
        else
        {
            // A reconnect is started only when not joined and not already waiting; if a wait is in
            // progress the play flow continues.
            if (CaramelBehaviour.caramel.joinedLobby == null && CaramelBehaviour.waiting == false)
            {
                CaramelBehaviour.RetryConnect();
                return;
            }
        }

        Speaker.instance.Play(SoundTags.PlayButton);
        if (startupSequence.Count == 0)
        {
            startupSequence.Add(new InitialStatus());
        }

        // The first entry of startupSequence decides what Play does; its React receives this lobby
        // control. The sequence is cleared by OnBackButtonClicked.
        IReaction reaction = startupSequence[0];
        reaction.React(this);
        UnityEngine.Debug.Log(reaction.ToString());
    }

    private void OnCloseMessageButtonClicked()
    {

        Speaker.instance.Play(SoundTags.Close);
        // Both lists are emptied when closing, which lets UnloadUnusedAssets below release what
        // they referenced.
        _messages._messageList.ClearList(true);
        _messages._giftList.ClearList(true);
        _messages._currentState = MESSAGE_TAB_STATE.MT_NONE;

        // After the evolution or hatch screens, RestoreState is skipped and the lobby goes to the
        // Item or Main state stored by SetToForceReturnLobbyState.
        if (previousState == LobbyState.MiniMonEvolution || previousState == LobbyState.MinimonHatch)
        {
            if (_messages._toForceReturnLobbyState == LobbyState.Item)
            {
                SetState(LobbyState.Item, true);
            }
            else
            {
                SetState(LobbyState.Main, true);
            }
        }
        else
        {
            RestoreState();
        }
                
        UnityEngine.Resources.UnloadUnusedAssets();
    }

    public void OnCloseFriendsButtonClicked()
    {
        // All coroutines on this object are stopped, not only those started by the friends screen.
        StopAllCoroutines();

        Speaker.instance.Play(SoundTags.Close);

        _friendList.ClearList(true);

        RestoreState();

        UnityEngine.Resources.UnloadUnusedAssets();
    }

    private void OnCloseInvitationGuideButtonClicked()
    {

    }

    private void OnCloseDailyQuestButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Close);
        RestoreState();
    }

    public void OnDailyQuestButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);

        // Guests are asked to sign in to Line; signed-in users enter the DailyMission state.
        if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
        {
            UnityEngine.Debug.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
            if (Caramel.instance.GetFlavor("Loading.Social") == null)
            {
                ShowOkayDialog(StringValues.DailyMissionGuestLogin, delegate
                {
                    Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
                });
            }
            else
            {
                UnityEngine.Debug.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
            }
        }
        else
        {
            SetState(LobbyState.DailyMission, true);
        }
    }

    public void OnMinimonButtonClicked()
    {
        UnityEngine.Debug.Log("OnMinimonButtonClicked");

        Speaker.instance.Play(SoundTags.Button);

        RequestPetMain();
    }

    public void OnPopCoinButtonClicked()
    {
        UnityEngine.Debug.LogWarning("OnPopCoinButtonClicked");
        Speaker.instance.Play(SoundTags.Button);
        OnPopCoinInfoWeb();
    }

    public void OnHeartPlusButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);

        // Unlike the ruby handlers, the heart shop path returns without opening the shop when not
        // joined.
        if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        SetState(LobbyState.Shop, true);
        ShopControl sc = _states[3].GetComponent<ShopControl>();
        sc.OnHeartTabClicked();
    }

    public void OnRubyPlusButtonClicked()
    {

        UnityEngine.Debug.LogWarning("on ruby plus button clicked");

        SetState(LobbyState.Shop, true);
        Speaker.instance.Play(SoundTags.Button);

        //캐쉬백 이벤트
        CaramelBehaviour.LobbyRelay(new IMessage[]
        {
            CaramelBehaviour.MakeMessage(
                typeof (XXP_TELRERO_V6_GotchaCashBackSimpleInfoToS), "userNo", (long)CaramelBehaviour.caramel.user._number)


        });

        //보너스 루비 기프트
        CaramelBehaviour.LobbyRelay(new IMessage[]
        {   
            CaramelBehaviour.MakeMessage
            (
                typeof (XXP_TELRERO_V30_5_OpenCashBackEventToS), "userNo", (long)CaramelBehaviour.caramel.user._number
            )
        });

        ShopControl sc = _states[3].GetComponent<ShopControl>();
        sc.OnRubyTabClicked();
    }

    public void OnMessageButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        // The current state is stored first so OnCloseMessageButtonClicked can return there after
        // evolution or hatch screens.
        _messages.SetToForceReturnLobbyState(pCurrState);
        OpenMessageBox();
    }

    private void OnSettingButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        SetState(LobbyState.Settings, true);
    }

    private void OnBackButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        // The item shop total is reset to 0 before the connection check, so it is cleared even
        // when the method returns early.
        itemShop.SetTotalPrice(0);
        if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        if (previousState == LobbyState.LeagueRanking)
        {
            // Coming back from the league ranking screen with an empty list triggers a fresh
            // ranking request.
            if(leagueRanking._list.Count == 0)
            {
                leagueRanking.Request();
            }
        }
        // Clearing the startup sequence makes the next Play press start from the default
        // InitialStatus again.
        startupSequence.Clear();

        HideItemPannel();
        SetState(LobbyState.Main, true);
    }

    #region 데일리리그 버튼핸들러

    public void OnTabDailyLeagueButtonClicked()
    {
        // Until the "EnterNewDailyLeague" key exists, the user first sees the intro dialog and the
        // enter popup; afterwards the tab process runs directly.
        if (!UnityEngine.PlayerPrefs.HasKey("EnterNewDailyLeague"))
            ShowOkayDialog(StringValues.FirstEnterToDailyLeague, LoadEnterDailyLeaguePopup);
        else
            OpenDailyLeagueTabProcess();
    }

    public void OnCloseLeagueButtonClicked()
    {
        OnCloseCommonLobbyState();
    }

    public void OnLeagueInfoButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        CaramelBehaviour.controller.LaunchWeb(" ", StringValues.InfoLeagueUrl_aos);
    }

    public void OnDailyLeagueRewardButtonClicked()
    {
        SetState(LobbyState.LeagueReward, true);
    }

    public void OnDailyLeagueLastLeagueRankingButtonClicked()
    {
        if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        // Requests the last league's ranking with a rankingOffset of -1.
        CaramelBehaviour.LobbyRelay(new IMessage[]
        {
            CaramelBehaviour.MakeMessage(
                typeof (XXP_TELRERO_V41_0_LastLeagueRankingToS), "userNo", (long)Caramel.instance.user._number, "rankingOffset", -1)
        });
    }
    #endregion

    private void OnRubyBonusButtonClicked()
    {
        // A cashback info request is sent only while the shop reports cashback as enabled.
        if (_shop.cashBackEnabled)
        {
            CaramelBehaviour.LobbyRelay(new IMessage[] 
                {   
                    CaramelBehaviour.MakeMessage
                    (
                        typeof (XXP_TELRERO_V6_GotchaCashBackInfoToS), "userNo", (long)CaramelBehaviour.caramel.user._number
                    )
                });
        }
    }

    public void PopMainEventButtonClicked()
    {
        UnityEngine.Debug.Log("PopMainEventButtonClicked");

        Speaker.instance.Play(SoundTags.Button);

        // The same guest check as the other event buttons: guests get a dialog, signed-in users
        // send a request if the lobby is connected.
        if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
        {
            UnityEngine.Debug.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
            if (Caramel.instance.GetFlavor("Loading.Social") == null)
            {
                ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate
                {
                    Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
                });
            }
            else
            {
                UnityEngine.Debug.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
            }
        }
        else
        {
            if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
            {
                CaramelBehaviour.RetryConnect();
                return;
            }
            CaramelBehaviour.LobbyRelay(new IMessage[] 
            {  
                CaramelBehaviour.MakeMessage(
                    typeof (XXP_TELRERO_V30_7_CollectSallyBlockEventMainToS), "userNo", (long)CaramelBehaviour.caramel.user._number )
            });
        }
    }

    public void CrossPromotionButtonClicked()
    {
    }

    public void OnQuestCollectionEventButtonClicked()
    {
        UnityEngine.Debug.Log("SingleEventButtonClicked");

        Speaker.instance.Play(SoundTags.Button);

        // Same flow as PopMainEventButtonClicked, but the relayed message asks for the quest
        // collection event instead.
        if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
        {
            UnityEngine.Debug.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
            if (Caramel.instance.GetFlavor("Loading.Social") == null)
            {
                ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate
                {
                    Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
                });
            }
            else
            {
                UnityEngine.Debug.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
            }
        }
        else
        {
            if (CaramelBehaviour.caramel.HasFlavor("Disconnected.Lobby"))
            {
                CaramelBehaviour.RetryConnect();
                return;
            }
            CaramelBehaviour.LobbyRelay(new IMessage[] 
            {  
                CaramelBehaviour.MakeMessage(typeof (XXP_TELRERO_V31_7_QuestCollectionEventMainToS), "userNo", (long)CaramelBehaviour.caramel.user._number )
            });
        }
    }
    #endregion
}
