/*
 * Takes the lobby from a finished login to a joined lobby, and switches between lobby screens.
 * OnLogin prunes day-old cached photos, asks the controller for the lobby list and sets up a
 * language code. OnUpdateLobbies picks one of caramel.lobbies and joins it, sending language and
 * shop messages with the join. OnJoinLobby then applies the extra messages attached to the lobby
 * to event flags, notices and buttons, and on a fresh login shows Main. SetState changes screens:
 * it pushes the screen being left onto _stackedStates, shows the one screen object for the new
 * state, hides the rest, then runs setup for that state. PopPreviousState, RestoreState and
 * FlushPreviousStates work that back stack, which the Main setup empties.
 */
using System;
using System.Collections.Generic;
using Caramel;
using UnityEngine;
using XDR;
using XDRMessage;

using Logger = Caramel.Logger;

public partial class LobbyControl : CaramelBehaviour, Scene
{

    /// <summary>
    /// Builds the settings handed to the advertising SDK controller. The user key is the logged-in
    /// user's number as text; the zone key, device type and test flag depend on the server zone.
    /// Any zone other than ALPHA or REAL leaves the zone key and device type empty and the test
    /// flag false.
    /// </summary>
    private void InitLineGameAdvertiseConfiguration()
    {
        string _ServerZoneKey = string.Empty;
        string _UserKey = CaramelBehaviour.caramel.user._number.ToString();
        string _LangKey = "JP";
        string _TitleKey = "YOUR_TITLE_KEY";
        string _AppVersionKey = "3.1.7";
        string _AppKey = "YOUR_APP_KEY";
        string _DeviceType = string.Empty;
        bool _IsSetTest = false;

        // ALPHA selects the staging key with the test flag on; REAL selects the release key with
        // the flag off.
        if (CaramelBehaviour.controller._serverZone == CaramelController.ServerZone.ALPHA)
        {
            _ServerZoneKey = "STAGING";
            _DeviceType = "YOUR_DEVICE_TYPE_KEY";
            _IsSetTest = true;
        }
        else if (CaramelBehaviour.controller._serverZone == CaramelController.ServerZone.REAL)
        {
            _ServerZoneKey = "RELEASE";
            _DeviceType = "YOUR_DEVICE_TYPE_KEY";
            _IsSetTest = false;
        }

        // Arguments go in the SDK call's parameter order, followed by the class's
        // isLineGameCrossPromotionNewAccountInfo value.
        LineGameAdvertiseSDKController.GetInstance().SetupLineGameAdvertiseConfiguration(_ServerZoneKey, _UserKey, _LangKey, _TitleKey, _AppVersionKey,_AppKey,_DeviceType, _IsSetTest,isLineGameCrossPromotionNewAccountInfo);
    }

    /// <summary>
    /// Runs after a login completes. It starts data loading, deletes old cached photos, requests
    /// the lobby list for the current lobbytype, starts lobby music when the lobby UI is showing,
    /// and initialises LAN with the user number and a three-letter language code.
    /// </summary>
    private void OnLogin(string ticket)
    {

        Logger.LogWarning(string.Format("CALVIRIX.OnLogin, ticket = {0}, caramel.user == User._emtpy = {1},  user._number = {2}", Caramel.caramel.ticket, Caramel.caramel.user == User._empty, Caramel.caramel.user._number));
        Logger.LogWarning(string.Format("CALVIRIX.OnLogin1, validTicket = {0}", Caramel.caramel.validTicket));               
        

        Bootstrap.mainLoadingBrown.LoadingData();

        // Photo pruning catches and logs its own exceptions, so a problem there does not stop the
        // rest of the login steps.
        CheckRevisionPhoto();

        // OnUpdateLobbies works from caramel.lobbies and joins one of the lobbies found there.
        CaramelBehaviour.controller.XLobbyList(lobbytype);

        // Music starts only when lobbyRoot exists and is active; if lobbyRoot is missing or
        // hidden, nothing plays.
        if (lobbyRoot && lobbyRoot.activeSelf)
        {
            Speaker.instance.PlayMusic(SoundTags.LobbyMusic);
        }
                
        Logger.LogWarning(string.Format("CALVIRIX.OnLogin7, validTicket = {0}", Caramel.caramel.validTicket));

        // Maps the UI language to a three-letter code, and anything not listed, English included,
        // gives ENG. For example, SystemLanguage.Thai gives TAI and SystemLanguage.French gives
        // ENG.
        string language = "ENG";
        if (LPUIManager.language == SystemLanguage.Japanese)
        {
            language = "JPN";
        }
        else if (LPUIManager.language == SystemLanguage.Chinese)
        {
            language = "TWN";
        }
        else if (LPUIManager.language == SystemLanguage.Thai)
        {
            language = "TAI";
        }
        else if (LPUIManager.language == SystemLanguage.Spanish)
        {
            language = "ESP";
        }
        else if (LPUIManager.language == SystemLanguage.Korean)
        {
            language = "KOR";
        }
        else
        {
            language = "ENG";
        }
        // The user number is passed as text, and the second argument is the fixed string "real"
        // whatever the server zone is.
        CaramelController.InitLAN(Caramel.instance.user._number.ToString(), "real", language);
        Logger.LogWarning(string.Format("CALVIRIX.OnLogin8, validTicket = {0}", Caramel.caramel.validTicket));
    }

    /// <summary>
    /// Deletes cached photo files whose recorded date is at least 24 hours old, removes their
    /// entries from Versioning.dictionary, then saves the index once after the loop.
    /// </summary>
    private void CheckRevisionPhoto()
    {
        Logger.Log("CheckRevisionPhoto");
        try
        {
            // Nothing is deleted or saved unless Versioning.Load reports success.
            if (Versioning.Load())
            {
                Logger.Log("Versioning.dictionary.Keys Count = " + Versioning.dictionary.Keys.Count);
                // The keys are copied into a list first because removing from a Dictionary while
                // enumerating it directly throws. With the copy, each expired entry can be removed
                // inside the loop.
                List<long> list = new List<long>(Versioning.dictionary.Keys);
                foreach (long photoNo in list)
                {
                    // Age is measured against local time. A photo saved 30 hours ago has
                    // TotalHours 30 and is removed; one saved 23 hours ago is kept.
                    TimeSpan difference = DateTime.Now - Versioning.dictionary[photoNo].date;
                    if (difference.TotalHours >= 24)
                    {
                        Logger.Log("CheckRevisionPhoto photo path : "+Versioning.dictionary[photoNo].filename);
                        // The file is deleted before its entry is removed. If the delete throws,
                        // that entry stays, the loop stops and Save is not reached, so removals
                        // already made in this run are not saved.
                        System.IO.File.Delete(Versioning.dictionary[photoNo].filename);
                        Versioning.dictionary.Remove(photoNo);
                    }
                }
                Versioning.Save();
            }
        }
        catch (Exception e)
        {
            Logger.LogWarning(e.Message);
            Logger.LogError(e.StackTrace);
        }
        return;
    }

    private void OnLogout()
    {
        SetLoginState(LoginState.Not);
    }

    /// <summary>
    /// Chooses a lobby from caramel.lobbies and asks to join it, sending the user's language and a
    /// cash shop ID with the join request. With no lobbies at all, it shows an error dialog and
    /// switches to the Title state, whose setup also resets the login state.
    /// </summary>
    private void OnUpdateLobbies()
    {
        Logger.LogWarning(string.Format("CALVIRIX.OnUpdateLobbies, ticket = {0}, caramel.user == User._emtpy = {1},  user._number = {2}", Caramel.caramel.ticket, Caramel.caramel.user == User._empty, Caramel.caramel.user._number));

        if (caramel.lobbies.Count > 0)
        {
            // SelectLobby returns uint.MaxValue when it picks no lobby. In that case the method
            // returns without joining and without showing a dialog.
            uint lobbyId = SelectLobby(caramel.lobbies);
            if (lobbyId == uint.MaxValue)
            {
                return;
            }

            // Uses the same language choice as OnLogin, but as a LangType value. Chinese maps to
            // the Taiwanese value, and any unlisted language maps to English.
            LangType langType;
            if (LPUIManager.language == SystemLanguage.Japanese)
            {
                langType = LangType.CL_JAPANESE;
            }
            else if (LPUIManager.language == SystemLanguage.Chinese)
            {
                langType = LangType.CL_TAIWANESE;
            }
            else if (LPUIManager.language == SystemLanguage.Thai)
            {
                langType = LangType.CL_THAI;
            }
            else if (LPUIManager.language == SystemLanguage.Spanish)
            {
                langType = LangType.CL_SPANISH;
            }
            else if (LPUIManager.language == SystemLanguage.Korean)
            {
                langType = LangType.CL_KOREAN;
            }
            else
            {
                langType = LangType.CL_ENGLISH;
            }
            // Both messages travel with the join request. The user number is cast to long and the
            // LangType to sbyte for the message fields.
            controller.XLobbyJoin(lobbyId, new[]
			{
                MakeMessage(typeof(XXP_TELRERO_V4_ClientLanguageToS), "userNo", (long) caramel.user._number, "langType", (sbyte) langType, "nationalCode", CaramelController.CaramelString(null, new []{6L})),
                MakeMessage(typeof(XXP_TELRERO_CashShopIDToS), "cashShopID", (byte)2)
            });
        }
        else
        {
            Logger.LogError("> unable to find lobbies. caramel.lobbies.Count == 0, type = " + lobbytype);
            ShowOkayDialog("unable to find lobbies", null, null);
            // The Title setup in SetState runs both teardown steps and sets the login state to
            // Not.
            SetState(LobbyState.Title);
        }
    }

    /// <summary>
    /// Returns the top of the back stack without removing it. An empty stack reads as Main, so code
    /// checking for history without entries sees Main.
    /// </summary>
    public LobbyState previousState
    {
        get { return _stackedStates.Count == 0 ? LobbyState.Main : _stackedStates[_stackedStates.Count - 1]; }
    }

    /// <summary>
    /// SetStateStep1 assigns this, after it has pushed the old value onto the back stack.
    /// </summary>
    public LobbyState state
    {
        get; private set;
    }

    /// <summary>
    /// Removes and returns the top of the back stack. Like previousState, it returns Main when the
    /// stack is empty, and the stack is then left unchanged.
    /// </summary>
    public LobbyState PopPreviousState()
    {
        if (_stackedStates.Count == 0)
        {
            return LobbyState.Main;
        }
        else
        {
            int last = _stackedStates.Count - 1;
            LobbyState previous = _stackedStates[last];
            _stackedStates.RemoveAt(last);
            return previous;
        }
    }

    /// <summary>
    /// The Main case of SetState calls this after its setup, which makes Main the root of the back
    /// stack.
    /// </summary>
    public void FlushPreviousStates()
    {
        _stackedStates.Clear();
    }

    /// <summary>
    /// Appends the states in argument order, so the last one is popped first. For example,
    /// PushPreviousState(Main, Friends) makes previousState Friends. Duplicates are not checked.
    /// </summary>
    public void PushPreviousState(params LobbyState[] states)
    {
        foreach (LobbyState s in states)
        {
            _stackedStates.Add(s);
        }
    }

    /// <summary>
    /// Goes back one screen. With an empty stack it shows Main with stacking on, and the Main setup
    /// flushes the stack anyway. Otherwise it pops the top entry and shows it with stackable false,
    /// so the screen being left is not pushed again; pushing it would let going back bounce between
    /// two screens.
    /// </summary>
    public void RestoreState()
    {
        if (_stackedStates.Count == 0)
        {
            SetState(LobbyState.Main);
            return;
        }

        LobbyState previous = PopPreviousState();
        SetState(previous, false);
    }

    /// <summary>
    /// Keeps the back stack free of loops. If the target s is already on the stack, s and every
    /// entry above it are cut off, then the current state is pushed. Example: stack [Main,
    /// Friends], current Item, target Friends; the index is 1, the stack becomes [Main], and
    /// pushing Item gives [Main, Item]. If s is not on the stack, the current state is simply
    /// appended.
    /// </summary>
    private void SaveState(LobbyState s)
    {
        int index = _stackedStates.IndexOf(s);
        if (index > -1)
        {
            _stackedStates.RemoveRange(index, _stackedStates.Count - index);
        }
        // This pushes state, not s, so it must run before SetStateStep1 assigns the new state.
        _stackedStates.Add(state);
    }

    /// <summary>
    /// First step of a screen change. It returns false, changing nothing, when the lobby root is
    /// inactive. Otherwise it pushes the old state if stackable is true and the state really
    /// changes, then stores s.
    /// </summary>
    private bool SetStateStep1(LobbyState s, bool stackable = true)
    {
        if (lobbyRoot.activeSelf == false)
        {
            Logger.LogWarning("restored in game.");
            return false;
        }

        // Re-entering the current state is allowed and logged but pushes nothing, so repeated
        // SetState(Main) calls do not grow the stack.
        if (state == s)
        {
            Logger.Log("redundant state : " + s);
        }
        else if (stackable)
        {
            SaveState(s);
        }

        state = s;
        return true;
    }

    /// <summary>
    /// Second step of a screen change: shows the screen object for s and hides every other active
    /// one. _states is indexed by the LobbyState's integer value, so the enum order must match the
    /// array. An out-of-range index or a null entry throws, is caught and returns false, and by
    /// then step 1 has already updated state and the stack.
    /// </summary>
    private bool SetStateStep2(LobbyState s, bool stackable = true)
    {
        GameObject active = null;
        try
        {
            active = _states[(int)s];
            Vector3 lp = active.transform.localPosition;
            // Places the screen being shown at local x -320 and y -480, keeping its z, before
            // activating it.
            active.transform.localPosition = new Vector3(-320f, -480f, lp.z);
            active.SetActive(true);
        }
        catch (System.Exception e)
        {
            Logger.LogWarning(e.StackTrace);
            Logger.LogError(e.Message);
            return false;
        }

        // Inside this loop the variable named state is a screen GameObject, not the state
        // property. Screens that are already inactive are not touched.
        foreach (GameObject state in _states)
        {
            if (state != active && state.activeSelf)
            {
                Vector3 lp = state.transform.localPosition;
                // Each hidden screen gets x 640 with its y and z kept, then is deactivated.
                state.transform.localPosition = new Vector3(640.0f, lp.y, lp.z);
                state.SetActive(false);
            }
        }

        return true;
    }

    /// <summary>
    /// Switches the lobby to screen s. Step 1 updates state and the back stack, step 2 swaps the
    /// visible screen object, and the switch runs per-screen setup; if either step fails, the setup
    /// is skipped. The side menu is hidden first, and only the Main, LeagueRanking and Item setups
    /// turn it back on, Item only when it is not showing a result.
    /// </summary>
    public void SetState(LobbyState s, bool stackable = true)
    {
        // Moving to any other screen while the result panel is visible sets _resultOn. The Item
        // case later uses that flag to show the result panel instead of the item panel. Main,
        // LeagueRanking and Item do not set it.
        if (s != LobbyState.Main && s != LobbyState.LeagueRanking && s != LobbyState.Item && _result.gameObject.activeSelf)
        {
			Logger.Log("result ");
			_resultOn = true;
        }

        if (SetStateStep1(s, stackable) == false)
        {
            return;
        }

        if (SetStateStep2(s, stackable) == false)
        {
            return;
        }

        Logger.LogWarning("LobbyState : "+s);

        _sideMenuControl.gameObject.SetActive(false);

        switch (s)
        {
            case LobbyState.TreasureChest:
                _gemBox.InitGemBox();
                break;

            case LobbyState.DailyMission:
                _dailyMission.Init();
                break;

            // Main refreshes the side menu and main tabs, fills the main board, places the free
            // rare item badge and, last, empties the back stack.
            case LobbyState.Main:
                _sideMenuControl.gameObject.SetActive(true);
                _sideMenuControl.RefreshSideMenu();
                _mainTabManager.gameObject.SetActive(true);

                // Whichever of the item shop or ranking list is currently a child of _mainBoard
                // decides the board's content. Only the ranking branch enables notifications and
                // requests league info.
                if (itemShop.transform.IsChildOf(_mainBoard))
                {
                    itemShop.SetButtonLabel(LobbyState.Main);
                }
                else if (_rankingList.transform.IsChildOf(_mainBoard))
                {
                    CaramelBehaviour.controller.notificationEnabled = true;
                    if (!_rankingList.gameObject.activeSelf)
                    {
                        _rankingList.gameObject.SetActive(true);
                    }

                    // A list that already has entries just hides the loading indicator. An empty
                    // list requests ranking data, and RequestRanking sends only while the list
                    // object is active, which is why the list is activated just above.
                    if (_rankingList.Count > 0)
                    {
                        _loading.SetActive(false);
                    }
                    else if (_rankingList.Count == 0)
                    {
						Logger.LogWarning("LobbyState : RequestRanking");
                        RequestRanking();
						
                    }
					RequestLeagueInfo();
                }

                // The notice popup shows its notice only while it is a child of _popups.
                if (_noticePopup.transform.parent == _popups)
                {
                    _noticePopup.PopNotice();
                }

                // The free rare item badge is attached to Main's play button here. The
                // LeagueRanking case attaches the same object to that screen's play button, so the
                // badge moves with whichever screen shows it.
                if (_freeRareItemShow == true)
                {
                    _freeRareItemPop.SetActive (true);
                    _freeRareRound.SetActive (true);
                    _freeRareItemPop.transform.parent = _playButton.transform;
                    _freeRareItemPop.transform.localPosition = new Vector3 (0, 8.0f, -1);
                } 
                else 
                {
                    _freeRareItemPop.SetActive (false);
                }
                // Flushing after the setup leaves Main with an empty stack, even though step 1 may
                // just have pushed the screen that was left.
                FlushPreviousStates();
                break;

            // Opens the friend list in invite style and requests the friend list with reqType 4.
            // RequestHeart below sends the same request with reqType 3.
            case LobbyState.Friends:
                _friendList.OpenInvitingStyle(_rankingList.gameObject);
                CaramelBehaviour.LobbyRelay(new[] {
                    CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_FriendListToS), "userNo", (long) caramel.user._number, "reqType", (sbyte) 4)
                });
                break;
				
            case LobbyState.RequestHeart:
                _friendList.OpenRequestHeartStyle(_rankingList.gameObject);
                CaramelBehaviour.LobbyRelay(new[] {
                    CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_FriendListToS), "userNo", (long) caramel.user._number, "reqType", (sbyte) 3)
                }
                );
                break;
			
			// Opens the ruby gift style and requests this user's cash gift friend list.
			case LobbyState.RubyGift:
				_friendList.OpenRubyGiftStyle();
				CaramelBehaviour.LobbyRelay(new[] {
					CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V24_CashGiftFriendListToS), "userNo", (long) caramel.user._number)
				});
			break;
				
            // Title runs two teardown steps in order, then sets the login state to Not.
            case LobbyState.Title:
                SetStateGotoTitle1();
                SetStateGotoTitle2();
                SetLoginState(LoginState.Not);
                break;

            case LobbyState.Item:
                // If _resultOn is set, the result panel opens once, without the side menu, and the
                // flag is cleared. Otherwise the item panel opens with the side menu.
                if (_resultOn)
                {
					_sideMenuControl.gameObject.SetActive(false);
                    ShowResultPannel();
                    _resultOn = false;
                }
                else
                {
					_sideMenuControl.gameObject.SetActive(true);
					ShowItemPannel();
                }
                break;

            case LobbyState.Messages:
                break;

            case LobbyState.LeagueRanking:
                _sideMenuControl.gameObject.SetActive(true);

                if (_freeRareItemShow == true)
                {
                    _freeRareItemPop.SetActive (true);
                    _freeRareRound.SetActive (true);
                    _freeRareItemPop.transform.parent = leagueRanking._playButton.transform;
                    _freeRareItemPop.transform.localPosition = new Vector3 (0, 8.0f, -1);
                } 
                else 
                {
                    _freeRareItemPop.SetActive (false);
                }
                break;

            case LobbyState.DailyBonus:
                break;

            case LobbyState.GiftShop:
                break;

            // Settings always opens on its main page, and the coupon button follows
            // registCouponOpen as set by OnJoinLobby.
            case LobbyState.Settings:
                _settings.settingState = SettingState.Main;

                _settings._couponButton.SetActive (registCouponOpen);
                break;

			// When League is reached from LeagueRanking, step 1 has pushed LeagueRanking, and
			// popping it here means going back from League skips the ranking screen. Example:
			// stack [Main] with state LeagueRanking; SetState(League) pushes to [Main,
			// LeagueRanking], and this pop leaves [Main].
			case LobbyState.League:
				_leagueChannel.gameObject.SetActive(true);
				
				if (previousState == LobbyState.LeagueRanking)
                {
                    PopPreviousState();
                }
			break;

            // In the same way, a fusion or evolution screen that was just left is dropped from the
            // stack. Only the top entry is checked and popped.
            case LobbyState.MinimonMain:
                if (previousState == LobbyState.MiniMonFusion || previousState == LobbyState.MiniMonEvolution)
                {
                    PopPreviousState();
                }
                break;

            case LobbyState.MiniMonEvolution:
                // Entering evolution or fusion closes a hatch result popup that is still open.
                if( _minimonHatch._resultPopup.gameObject.activeSelf == true )
                {
                    _minimonHatch._resultPopup.ClosePopup();
                }
                break;

            case LobbyState.MiniMonFusion:
                if(_minimonHatch._resultPopup.gameObject.activeSelf == true)
                {
                    _minimonHatch._resultPopup.ClosePopup();
                }
                break;
			
        }
    }

    /// <summary>
    /// First half of the Title teardown. It closes result reports, hides the item panel unless it
    /// is a child of _popups, and stops the scoreboard's pending packets and scheduled calls if a
    /// scoreboard exists.
    /// </summary>
    private void SetStateGotoTitle1()
    {
        _result.CloseReports();

        if (itemShop.transform.parent != _popups)
        {
            HideItemPannel();
        }

        Scoreboard scoreboard = Scoreboard.instance;
        if (scoreboard)
        {
            scoreboard.ClearPendingPackets();
            // CancelInvoke with no arguments cancels every Invoke pending on that scoreboard
            // component.
            scoreboard.CancelInvoke();
        }
    }

    /// <summary>
    /// Second half of the Title teardown. It clears the startup sequence, returns the rare item
    /// popup and input blocker to _popups, clears the ranking list, cancels restoring, then hides
    /// every popup.
    /// </summary>
    private void SetStateGotoTitle2()
    {
        startupSequence.Clear();

        // Reparenting happens before the loop below so that these objects are among the _popups
        // children it deactivates.
        if (_rareItemPopup.transform.parent != _popups)
        {
            _rareItemPopup.transform.parent = _popups;
        }

        if (_inputblocker.transform.parent != _popups)
        {
            _inputblocker.gameObject.SetActive(false);
            _inputblocker.transform.parent = _popups;
        }

        _rankingList.ClearList(true);
        CaramelBehaviour.controller.CancelRestoring();

        // Enumerating a Transform visits only its direct children, so only the popups themselves
        // are deactivated.
        foreach (Transform popup in _popups)
        {
            popup.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Applies the extra messages attached to the joined lobby in lobby._extras, keyed by
    /// MESSAGE_ID. The first join after a login also marks the login as succeeded, shows notices,
    /// switches to Main and reads event and shop flags. Later joins handle only a pending event
    /// reward from that group before the part that runs on every join. Most handled messages are
    /// removed from _extras, so a later call with the same lobby does not apply them again.
    /// </summary>
    private void OnJoinLobby(Lobby lobby)
    {
        Logger.LogWarning(string.Format("CALVIRIX.OnJoinLobby, ticket = {0}, caramel.user == User._emtpy = {1},  user._number = {2}", Caramel.caramel.ticket, Caramel.caramel.user == User._empty, Caramel.caramel.user._number));

        // Read before SetLoginState below changes loginState. A Trying state means this join
        // completes a fresh login.
        bool loginNew = loginState == LoginState.Trying;

        XDR.IMessage outputMessage;
        // MainUI data is applied on every join and is not removed from _extras.
        if (lobby._extras.TryGetValue(XXP_TELRERO_V30_9_MainUIToC.MESSAGE_ID, out outputMessage) == true)
        {
            OnMainUI(outputMessage as XXP_TELRERO_V30_9_MainUIToC);
        }
        else
        {
            Logger.LogError("unable to find MainUIToC.");
        }

        if (loginNew)
        {
            SetLoginState(LoginState.Succeeded);

            if (lobby._extras.TryGetValue(XXP_TELRERO_V31_9_NoticeListToC.MESSAGE_ID, out outputMessage) == true)
            {
                Logger.Log("XXP_TELRERO_V31_9_NoticeListToC");
                var msg = outputMessage as XXP_TELRERO_V31_9_NoticeListToC;
                if (msg != null)
                {
                    _noticePopup.Show(msg);
                    lobby._extras.Remove(XXP_TELRERO_V31_9_NoticeListToC.MESSAGE_ID);
                }
            }
            else
            {
                _noticePopup.ResetPopup();
                Logger.Log("XXP_TELRERO_V31_9_NoticeListToC is null");
            }

            // Main is entered here, before the remaining login messages are read, so the daily
            // bonus below opens on top of it.
            SetState(LobbyState.Main);

            if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V8_2_SlideNoticeListToC.MESSAGE_ID, out outputMessage) == true)
            {
                Logger.Log("XXP_LINEPANGPANG_V8_2_SlideNoticeListToC");

                var msg = outputMessage as XXP_LINEPANGPANG_V8_2_SlideNoticeListToC;
                if (msg != null)
                {
                    OnSlideNotice(msg);
                    lobby._extras.Remove(XXP_LINEPANGPANG_V8_2_SlideNoticeListToC.MESSAGE_ID);
                }
            }
            else
            {
                _slideNews.gameObject.SetActive(false);
                Logger.Log("XXP_LINEPANGPANG_V8_2_SlideNoticeListToC is null");
            }

            if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC.MESSAGE_ID, out outputMessage) == true)
            {
                var msg = outputMessage as XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC;
                if (msg != null)
                {
                    OnEventReward(msg);
                    lobby._extras.Remove(XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC.MESSAGE_ID);
                }
            }

            if (lobby._extras.TryGetValue(XXP_TELRERO_V2_DailyBonusInfoLoginToC.MESSAGE_ID, out outputMessage) == true)
            {
                var msg = outputMessage as XXP_TELRERO_V2_DailyBonusInfoLoginToC;
                if (msg != null)
                {
                    // Step 1 pushes Main onto the back stack, so previousState is Main while the
                    // daily bonus shows.
                    SetState(LobbyState.DailyBonus);
                    _slotmachine.Initialize(msg.price, msg.remainFreeSec, false, false);
                    lobby._extras.Remove(XXP_TELRERO_V2_DailyBonusInfoLoginToC.MESSAGE_ID);
                }
            }

            // The coupon flag defaults to open and is closed whenever the register coupon event
            // message is present, whatever it contains. That message stays in _extras.
            registCouponOpen = true;
            if( lobby._extras.TryGetValue(XXP_LINEPANGPANG_V29_4_RegisterCouponEventToC.MESSAGE_ID, out outputMessage) == true)
            {
                registCouponOpen = false;    
            }


            // The invite friends button follows the same presence rule: shown by default, hidden
            // when the event message exists.
            _inviteFriends.SetActive(true);
            if(lobby._extras.TryGetValue(XXP_LINEPANGPANG_V29_7_InviteFriendsEventToC.MESSAGE_ID, out outputMessage) == true)
            {
                _inviteFriends.SetActive(false);
            }


            // Each event flag below is first reset to false, so an event missing from this join
            // ends up closed. It is then set from the message's isOpen and mirrored on its button
            // or bucket.
            dravaRiaMainEventIsOpen = false;
            if(lobby._extras.TryGetValue(XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC.MESSAGE_ID, out outputMessage) == true)
            {
                var msg = outputMessage as XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC;
                if(msg != null)
                {
                    dravaRiaMainEventIsOpen = msg.isOpen;
                    lobby._extras.Remove(XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC.MESSAGE_ID);
                }
            }
            _dravaRiaMainEventButton.gameObject.SetActive(dravaRiaMainEventIsOpen);


            dravaRiaSubEventIsOpen = false;
            if(lobby._extras.TryGetValue(XXP_LINEPANGPANG_V30_2_OpenWhiteDayMinimonEventToC.MESSAGE_ID, out outputMessage) == true)
            {
                var msg = outputMessage as XXP_LINEPANGPANG_V30_2_OpenWhiteDayMinimonEventToC;
                if(msg != null)
                {
                    dravaRiaSubEventIsOpen = msg.isOpen;
                    lobby._extras.Remove(XXP_LINEPANGPANG_V30_2_OpenWhiteDayMinimonEventToC.MESSAGE_ID);
                }
            }
            _dravaRiaSubEventButton.gameObject.SetActive(dravaRiaSubEventIsOpen);


            packageEventIsOpen = false;
            if(lobby._extras.TryGetValue(XXP_TELRERO_V29_4_OpenItemPackageToC.MESSAGE_ID, out outputMessage) == true)
            {
                var msg = outputMessage as XXP_TELRERO_V29_4_OpenItemPackageToC;
                if(msg != null)
                {
                    packageEventIsOpen = msg.isOpen;
                    lobby._extras.Remove(XXP_TELRERO_V29_4_OpenItemPackageToC.MESSAGE_ID);
                }
            }
            _packageItemBucket.SetActive(packageEventIsOpen);


            xMasPackageEventIsOpen = false;
            if(lobby._extras.TryGetValue(XXP_TELRERO_V29_7_OpenXMasPackageEventToC.MESSAGE_ID, out outputMessage) == true)
            {
                var msg = outputMessage as XXP_TELRERO_V29_7_OpenXMasPackageEventToC;
                if(msg != null)
                {
                    xMasPackageEventIsOpen = msg.isOpen;
                    lobby._extras.Remove(XXP_TELRERO_V29_7_OpenXMasPackageEventToC.MESSAGE_ID);
                }
            }
            _xMasPackageItemBucket.SetActive(xMasPackageEventIsOpen);


            superCandyEventIsOpen = false;
            if(lobby._extras.TryGetValue(XXP_LINEPANGPANG_V30_2_OpenWhiteDayCandyEventToC.MESSAGE_ID, out outputMessage) == true)
            {
                var msg = outputMessage as XXP_LINEPANGPANG_V30_2_OpenWhiteDayCandyEventToC;
                if(msg != null)
                {
                    superCandyEventIsOpen = msg.isOpen;
                    lobby._extras.Remove(XXP_LINEPANGPANG_V30_2_OpenWhiteDayCandyEventToC.MESSAGE_ID);
                }
            }
            _superCandyEventBucket.SetActive(superCandyEventIsOpen);


            minimonBingoEventIsOpen = false;
            if(lobby._extras.TryGetValue(XXP_TELRERO_V29_9_OpenBingoEventToC.MESSAGE_ID, out outputMessage) == true)
            {
                var msg = outputMessage as XXP_TELRERO_V29_9_OpenBingoEventToC;
                if(msg != null)
                {
                    minimonBingoEventIsOpen = msg.isOpen;
                    lobby._extras.Remove(XXP_TELRERO_V29_9_OpenBingoEventToC.MESSAGE_ID);
                }
            }
            _bingoEventBucket.SetActive(minimonBingoEventIsOpen);


            // The free rare item badge uses the same reset-then-read rule and is placed on Main's
            // play button as in SetState's Main case.
            _freeRareItemShow = false;
            if(lobby._extras.TryGetValue(XXP_LINEPANGPANG_V23_RareItemEventDisplayToC.MESSAGE_ID, out outputMessage) == true)
            {
                var msg = outputMessage as XXP_LINEPANGPANG_V23_RareItemEventDisplayToC;
                if(msg != null)
                {
                    _freeRareItemShow = msg.isShow;
                    lobby._extras.Remove(XXP_LINEPANGPANG_V23_RareItemEventDisplayToC.MESSAGE_ID);
                }
            }
            if (_freeRareItemShow == true)
            {
                _freeRareItemPop.SetActive(true);
                _freeRareRound.SetActive(true);
                _freeRareItemPop.transform.parent = _playButton.transform;
                _freeRareItemPop.transform.localPosition = new Vector3(0, 8.0f, -1);
            }
            else
            {
                _freeRareItemPop.SetActive(false);
            }

            
            // The cash back message is handed to OnOpenCashBackEvent and left in _extras.
            if(lobby._extras.TryGetValue(XXP_TELRERO_V30_5_OpenCashBackEventToC.MESSAGE_ID, out outputMessage) == true)
            {
                var msg = outputMessage as XXP_TELRERO_V30_5_OpenCashBackEventToC;
                OnOpenCashBackEvent(msg);
            }

            // The web shop flag and URL come from the banner message. Without it the flag stays
            // false and WebShopIcon._webshopURL keeps its earlier value.
            webShopIconOpen = false;
            if( lobby._extras.TryGetValue(XXP_LINEPANGPANG_V9_8_OpenWebShopBannerToC.MESSAGE_ID, out outputMessage) == true)
            {
                var msg = outputMessage as XXP_LINEPANGPANG_V9_8_OpenWebShopBannerToC;
                if(msg != null)
                {
                    webShopIconOpen = msg.isOpenWebShopBanner;
                    WebShopIcon._webshopURL = msg.webShopURL;
                    lobby._extras.Remove(XXP_LINEPANGPANG_V9_8_OpenWebShopBannerToC.MESSAGE_ID);
                }
            }
        }
        else if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC.MESSAGE_ID, out outputMessage) == true)
        {
            var msg = outputMessage as XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC;
            if (msg != null)
            {
                OnEventReward(msg);
                lobby._extras.Remove(XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC.MESSAGE_ID);
            }
        }

        // From here on, messages are handled on every join.
        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V29_9_RewardLoginBingoTicketToC.MESSAGE_ID, out outputMessage) == true)
        {
            var msg = outputMessage as XXP_LINEPANGPANG_V29_9_RewardLoginBingoTicketToC;
            if (msg != null)
            {
                OnBingoLoginTicket();
                lobby._extras.Remove(XXP_LINEPANGPANG_V29_9_RewardLoginBingoTicketToC.MESSAGE_ID);
            }
        }

        // Copies the bonus coin amounts into _popcoinRewardInfo and formats the level-up,
        // ranking-change and best-score amounts into the result panel's descriptions.
        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V9_BonusCoinInfoToC.MESSAGE_ID, out outputMessage) == true)
        {
            var msg = outputMessage as XXP_LINEPANGPANG_V9_BonusCoinInfoToC;
            if (msg != null)
            {
                Logger.Log("XXP_LINEPANGPANG_V9_BonusCoinInfoToC");
                Logger.Log("playGame = " + msg.playGame + ", inviteFriend = " + msg.inviteFriend + ", giveHP = " + msg.giveHP + ", reqHP = " + msg.reqHP + ", lvUP = " + msg.lvUP + ", bestScore = " + msg.bestScore + ", changeRanking = " + msg.changeRanking);
                _popcoinRewardInfo.playGame = msg.playGame;
                _popcoinRewardInfo.inviteFriend = msg.inviteFriend;
                _popcoinRewardInfo.giveHP = msg.giveHP;
                _popcoinRewardInfo.reqHP = msg.reqHP;
                _popcoinRewardInfo.lvUP = msg.lvUP;
                _popcoinRewardInfo.bestScore = msg.bestScore;
                _popcoinRewardInfo.changeRanking = msg.changeRanking;
                lobby._extras.Remove(XXP_LINEPANGPANG_V9_BonusCoinInfoToC.MESSAGE_ID);

                _result._levelup.SetTextDescription(string.Format(StringValues.LevelupDescription, msg.lvUP));
                _result._rankingup.SetTextDescription(string.Format(StringValues.RankingupDescription, msg.changeRanking));
                _result._newRecord.SetTextDescription(string.Format(StringValues.NewrecordDescription, msg.bestScore));
            }
        }

        // _doHaveGiftMail keeps its previous value when the message is absent.
        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V21_DoHaveGiftMailToC.MESSAGE_ID, out outputMessage) == true)
        {
            var msg = outputMessage as XXP_LINEPANGPANG_V21_DoHaveGiftMailToC;
            if (msg != null)
            {
                Logger.Log("XXP_LINEPANGPANG_V21_DoHaveGiftMailToC  doHaveGiftMail = " + msg.doHaveGiftMail);
                _doHaveGiftMail = msg.doHaveGiftMail;
                lobby._extras.Remove(XXP_LINEPANGPANG_V21_DoHaveGiftMailToC.MESSAGE_ID);
            }
        }

        // The collaboration icon is set on every join and defaults to hidden; only the message's
        // onSidebarButton can turn it on.
        bool openCollaboIcon = false;
        if (lobby._extras.TryGetValue(XXP_TELRERO_V29_3_OpenCrossPromotionToC.MESSAGE_ID, out outputMessage) == true)
        {
            var msg = outputMessage as XXP_TELRERO_V29_3_OpenCrossPromotionToC;
            if (msg != null)
            {
                Logger.Log("XXP_TELRERO_V29_3_OpenCrossPromotionToC  onSidebar = " + msg.onSidebarButton + ", isOpen = " + msg.isOpen + ", pubID = " + msg.pubId + ", url = " + msg.url);
                openCollaboIcon = msg.onSidebarButton;
                
                OpenCrossPromition(msg);
                lobby._extras.Remove(XXP_TELRERO_V29_3_OpenCrossPromotionToC.MESSAGE_ID);
            }
        }
        _sideMenuControl.SetCollaboIcon(openCollaboIcon);

        // The dormant friend flag resets on each join and follows the message when one is present.
        isOpenDormantFriendEvent = false;
        if (lobby._extras.TryGetValue(XXP_TELRERO_V31_6_OpenDormantFriendEventToC.MESSAGE_ID, out outputMessage) == true)
        {
            var msg = outputMessage as XXP_TELRERO_V31_6_OpenDormantFriendEventToC;
            if (msg != null)
            {
                isOpenDormantFriendEvent = msg.isOpen;
                lobby._extras.Remove(XXP_TELRERO_V31_6_OpenDormantFriendEventToC.MESSAGE_ID);
            }
        }

        if (lobby._extras.TryGetValue(XXP_TELRERO_V31_6_NotifyComebackUserToC.MESSAGE_ID, out outputMessage) == true)
        {
            var msg = outputMessage as XXP_TELRERO_V31_6_NotifyComebackUserToC;
            if (msg != null)
            {
                OnNotifyComebackUser(msg);
                lobby._extras.Remove(XXP_TELRERO_V31_6_NotifyComebackUserToC.MESSAGE_ID);
            }
        }
        //Event - Quest_Collection
        openedQuestCollectionType = 0;
        openedBlockCollectionType = 0;
        
        // These flags and the two collection types just above are reset on each join, so events
        // absent from this join are passed to the button manager as off.
        isOpenSingleEvent_QuestCollection = false;
        isOpenSingleEvent_BlockCollection = false;
        isOpenMinimonCollectionEvent = false;
        isOpenLuckyPocketEvent = false;
        isOpenLineGameCrossPromotion = false;

        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V31_9_OpenQuestCollectionEventToC.MESSAGE_ID, out outputMessage) == true)
        {
            var msg = outputMessage as XXP_LINEPANGPANG_V31_9_OpenQuestCollectionEventToC;
            if (msg != null)
            {
                isOpenSingleEvent_QuestCollection = msg.isOpen;
                openedQuestCollectionType = msg.type;
                
                lobby._extras.Remove(XXP_LINEPANGPANG_V31_9_OpenQuestCollectionEventToC.MESSAGE_ID);
            }
        }

        Logger.Log("     >> LobbyControl: has BlockCollectionEventToC");
        if (lobby._extras.TryGetValue(XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC.MESSAGE_ID, out outputMessage) == true)
        {
            Logger.Log("     >> LobbyControl: has BlockCollectionEventToC 1 ");
            
            var msg = outputMessage as XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC;
            if (msg != null)
            {
                Logger.Log("     >> LobbyControl: has BlockCollectionEventToC 2 open: " + msg.isOpen + ",  type: " + msg.type);
                isOpenSingleEvent_BlockCollection = msg.isOpen;
                openedBlockCollectionType = msg.type;
                
                lobby._extras.Remove(XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC.MESSAGE_ID);
            }
            else
            {
                Logger.Log("     >> LobbyControl: has BlockCollectionEventToC 2 no");
            }
        }

        Logger.Log("     >> LobbyControl: has BlockCollectionEventToC 3 Finish");
        
        // The lucky pocket list is cleared, and when the message is present it is replaced by the
        // message's luckyPocketType list.
        _luckyPocketList.Clear();
        if (lobby._extras.TryGetValue(XXP_TELRERO_V29_8_OpenLuckyPocketEventToC.MESSAGE_ID, out outputMessage) == true)
        {
            var msg = outputMessage as XXP_TELRERO_V29_8_OpenLuckyPocketEventToC;
            if (msg != null)
            {
                isOpenLuckyPocketEvent = msg.isOpen;
                _luckyPocketList = msg.luckyPocketType;
                
                lobby._extras.Remove(XXP_TELRERO_V29_8_OpenLuckyPocketEventToC.MESSAGE_ID);
            }
        }

        // The button manager gets the final quest, block and lucky pocket values in one call,
        // after all three messages have been read.
        _singleEventButtonManager.ActivateEventButton(isOpenSingleEvent_QuestCollection, openedQuestCollectionType, isOpenSingleEvent_BlockCollection, openedBlockCollectionType, isOpenLuckyPocketEvent);

        ProcessPlaySnowStart();

        // The cross promotion button is always hidden at this point.
        isOpenLineGameCrossPromotion = false;
        _crossPromotionButton.gameObject.SetActive (isOpenLineGameCrossPromotion);

        // Caches the current single mode setting in the settings screen before pushing the mode
        // setting.
        _settings._cachedSingleMode = Settings.singleMode;
        _settings.PushModeSetting();

        CaramelBehaviour.controller.XShopDeliver();
    }

    /// <summary>
    /// Only while the ranking list object is active, sends a friend ranking request (offset 0,
    /// current single mode) and a league ranking request (offset -1), and shows the loading
    /// indicator. Otherwise it does nothing. SetState's Main case hides the indicator once the list
    /// has entries.
    /// </summary>
    public void RequestRanking()
    {
        if (_rankingList.gameObject.activeSelf)
        {
            CaramelBehaviour.LobbyRelay(new[] {
            CaramelBehaviour.MakeMessage(typeof(CYLERIX_TELRERO_V30_9_FriendRankingToS), "userNo", (long) caramel.user._number, "rankingOffset", 0U, "isSingleMode", Settings.singleMode)
            });
            CaramelBehaviour.LobbyRelay(new[] {
            CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V30_9_LeagueRankingToS), "userNo", (long) Caramel.instance.user._number, "rankingOffset", -1)
            });

            if (!_loading.activeSelf)
            {
                _loading.SetActive(true);
            }
        }
    }

    public uint gameSequence
    {
        get; private set;
    }

    public long started
    {
        get; private set;
    }

    /// <summary>
    /// These getters return the backing arrays themselves, so a caller that writes an element
    /// changes the lobby's own data.
    /// </summary>
    public bool[] treasures
    {
        get { return _treasures; }
    }

    public bool[] bingoTickets
    {
        get { return _bingoTickets; }
    }

    public bool[] leagueTickets
    {
        get { return _leagueTickets; }
    }

    public bool[] eventBlocks
    {
        get { return _eventBlocks; }
    }

    public uint lastWeekScore
    {
        get { return _lastWeekScore; }
    }

    public float[] insertTicketRatio
    {
        get { return _insertTicketRatio; }
    }

    /// <summary>
    /// True only when this object is active in the hierarchy and the first pending startup step is
    /// a WaitForSinglePlay. An empty startupSequence gives false.
    /// </summary>
    private bool readyForSinglePlay
    {
        get { return gameObject.activeInHierarchy && startupSequence.Count > 0 && startupSequence[0] is WaitForSinglePlay; }
    }
}
