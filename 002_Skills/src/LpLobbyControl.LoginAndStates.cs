/*
 * Runs the lobby side of login, moves between lobby panels with a back stack, and launches games.
 * SetLoginState switches the login widgets and loading figures, and OnLogin runs the steps that
 * follow a successful login. SetState is the main entry point. Step 1 records pCurrState and
 * pushes the state being left onto _stackedStates. Step 2 shows the matching panel from _states
 * and parks every other one. A switch then does the setup for each state, and RestoreState pops
 * the stack to go back. The item shop and result panel take turns on _mainBoard and are moved back
 * under _popups when hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using S = Calvirix.SecInt;
using UnityEngine;
using XDR;
using System.Collections;


public partial class LpLobbyControl : CaramelBehaviour, Scene
{
    /// <summary>
    /// Shows the login widget whose index in _login equals the enum value of s and hides the rest,
    /// so _login must be ordered like LoginState.
    /// </summary>
    private void SetLoginState(LoginState s)
    {
        loginState = s;
        for (int i = 0; i < _login.Count; ++i) {
            _login[i].SetActive(i == (int)s);
        }
        _loginButton.gameObject.SetActive(loginState == LoginState.Not);
        _loginButton.Hide(loginState != LoginState.Not);
        // The splash is pushed to z -100 while a login is in progress or done and brought forward
        // to -10 when logged out, so it sits in front of or behind other lobby layers.
        this._splash.transform.localPosition = new Vector3(320, -480, loginState == LoginState.Not ? -10 : -100);
        switch (s) {
            case LoginState.Trying:
                // The walking figure only replaces the main loading figure when that one is
                // hidden, and it starts at the main figure's position so there is no visible jump.
                if (!Bootstrap.mainLoadingBrown.gameObject.activeSelf) {
                    walkingBrown.gameObject.SetActive(true);
                    var pos = Bootstrap.mainLoadingBrown.transform.position;
                    walkingBrown.position = pos;
                }
                break;
            case LoginState.Not:
            case LoginState.Succeeded:
            // Any state other than Trying clears the shared waiting flag and hides both loading
            // figures.
            default:
                waiting = false;
                Bootstrap.mainLoadingBrown.gameObject.SetActive(false);
                walkingBrown.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Makes the lobby visible again. It moves the shop under lobbyRoot, swaps in the lobby camera
    /// and hides the result panel. Lobby music plays only if a login ticket is already held.
    /// </summary>
    public void OnActivated() {
        // GotoLobby2() ĆÄÆ®ņĮÉį ņČÉņåĪ
        if (null != lobbyRoot  &&  ! lobbyRoot.activeSelf) {
            lobbyRoot.SetActive(true);
        }
        _shop.transform.parent = lobbyRoot.transform;
        _shop.transform.localPosition = new Vector3(0, 0, 101);

        _mainCamera.gameObject.SetActive(true);
        // UI camera slot 0 is cleared first, so the lobby camera does not stack on top of the one
        // that was there before.
        UIManager.instance.RemoveCamera(0);
        UIManager.instance.AddCamera(_mainCamera, cullingMask, float.PositiveInfinity, 0);
        _result.gameObject.SetActive(false);

        // A non-empty ticket means login has finished, so the login UI jumps straight to Succeeded
        // and does not ask again.
        if (null != caramel.ticket  &&  caramel.ticket.Length > 0) {
            SetLoginState(LoginState.Succeeded);
            Speaker.instance.PlayMusic(SoundTags.LobbyMusic);
        }
        Speaker.instance.StopLoop(SoundTags.Alarm);

        // GotoGame3 ņ¦üņĀæ ņ¦äņ×ģ ņŗ£ ĻĖ░ņĪ┤Ļ▓īņ×äļÅÖņ×æ ņżæņ¦Ć
        if (null != gameRoot  &&  gameRoot.activeSelf) {
            gameRoot.SetActive(false);
        }
    }

    public void OnDeactivated() {
        // GotoTitle1 ņŚÉņä£ ĒÉ£ņ£╝ļĪ£ ļÀüņ¦Ć
    }

    public void SetLoginTryingState() {
        SetLoginState(LoginState.Trying);
    }

    /// <summary>
    /// Builds the ad SDK settings from the current server zone. ALPHA gives STAGING with background
    /// mode on, REAL gives RELEASE with it off, and any other zone leaves the environment and user
    /// name empty with background mode off.
    /// </summary>
    void InitLineGameAdvertiseConfiguration()
    {
        string environment = string.Empty;
        // The game user id sent to the SDK is the numeric user number as text.
        string gameUserId = CaramelBehaviour.caramel.user._number.ToString();
        string country = "JP";
        string bundleId = "YOUR_BUNDLE_ID";
        string gameVersion = "3.1.7";
        string license = "YOUR_LICENSE_KEY";
        string gameUserName = string.Empty;
        bool backgroundMode = false;

        if (CaramelBehaviour.controller._serverZone == CaramelController.ServerZone.ALPHA)
        {
            environment = "STAGING";
            gameUserName = "YOUR_GAME_USER_NAME";
            backgroundMode = true;
        }
        else if (CaramelBehaviour.controller._serverZone == CaramelController.ServerZone.REAL)
        {
            environment = "RELEASE";
            gameUserName = "YOUR_GAME_USER_NAME";
            backgroundMode = false;
        }

        LineGameAdvertiseSDKController.GetInstance().SetupLineGameAdvertiseConfiguration(environment, gameUserId, country, bundleId, gameVersion, license, gameUserName, backgroundMode, this.isLineGameCrossPromotionNewAccountInfo);
    }

    /// <summary>
    /// Runs after the server accepts a ticket. It shows loading, deletes old cached photos,
    /// requests the lobby list, and starts lobby music if the lobby is visible. It then sets up the
    /// language-tagged service and the ad SDK with the user number.
    /// </summary>
    void OnLogin(string ticket)
    {
        Logger.LogWarning(string.Format("CALVIRIX.OnLogin, ticket = {0}, user._number = {1}", ticket, caramel.user._number));

        Bootstrap.mainLoadingBrown.LoadingData();

        CheckRevisionPhoto();

        CaramelBehaviour.controller.XLobbyList(lobbytype);

        if (lobbyRoot && lobbyRoot.activeSelf)
        {
            Speaker.instance.PlayMusic(SoundTags.LobbyMusic);
        }

        // Chinese gives "TWN" and any language not listed gives "ENG".
        string language = "ENG";
        // Maps the UI language to a three-letter code. Example: SystemLanguage.Thai gives "TAI",
        // and French falls through to "ENG".
        if (LPUIManager.language == SystemLanguage.Japanese)
            language = "JPN";
        else if (LPUIManager.language == SystemLanguage.Chinese)
            language = "TWN";
        else if (LPUIManager.language == SystemLanguage.Thai)
            language = "TAI";
        else if (LPUIManager.language == SystemLanguage.Spanish)
            language = "ESP";
        else if (LPUIManager.language == SystemLanguage.Korean)
            language = "KOR";
        CaramelController.InitLAN(caramel.user._number.ToString(), "real", language);
        InitLineGameAdvertiseConfiguration();
    }

    /// <summary>
    /// Deletes each photo file recorded in Versioning that is 24 hours old or older and drops its
    /// entry, then saves the index. Nothing happens if Versioning.Load returns false.
    /// </summary>
    void CheckRevisionPhoto()
    {
        Logger.Log("CheckRevisionPhoto");
        try
        {
            if (Versioning.Load())
            {
                Logger.Log("Versioning.dictionary.Keys Count = " + Versioning.dictionary.Keys.Count);

                // The keys are copied into a list first, because removing entries from a
                // Dictionary while enumerating its own Keys would throw.
                List<long> keys = new List<long>(Versioning.dictionary.Keys);

                foreach (long key in keys) 
                {
                    TimeSpan timeSpan = DateTime.Now - Versioning.dictionary[key].date; 

                    // Age is measured against local time. Example: an entry dated 25 hours ago is
                    // deleted, and one dated 23 hours ago stays.
                    if (timeSpan.TotalHours >= 24) 
                    {
                        Logger.Log("CheckRevisionPhoto photo path : " + Versioning.dictionary[key].filename);
                        System.IO.File.Delete(Versioning.dictionary[key].filename);
                        Versioning.dictionary.Remove(key);
                    }
                }
                // Save sits inside the try, so an exception during deletion skips it. Entries
                // already removed from the dictionary then stay removed only in memory.
                Versioning.Save();
            }
        }
        catch (Exception e)
        {
            Logger.LogWarning(e.Message);
            Logger.LogError(e.StackTrace);
        }
    }

    void OnLogout()
    {
        SetLoginState(LoginState.Not);
    }


    #region Lobby States

    /// <summary>
    /// Peeks at the top of the back stack without removing it. An empty stack reports Main, so Main
    /// acts as the root of every back chain.
    /// </summary>
    public LobbyState previousState { 
        get {
            return _stackedStates.Count == 0 ? LobbyState.Main : _stackedStates[_stackedStates.Count - 1]; 
        }
    }
    public LobbyState pCurrState { get; private set; }

    /// <summary>
    /// Pops the top of the back stack, returning Main when it is empty, the same default
    /// previousState uses.
    /// </summary>
    public LobbyState PopPreviousState()
    {
        if (_stackedStates.Count == 0) {
            return LobbyState.Main;
        }

        var i = _stackedStates.Count - 1;
        var state = _stackedStates[i];
        _stackedStates.RemoveAt(i);
        return state;
    }

    public void FlushPreviousStates()
    {
        _stackedStates.Clear();
    }

    /// <summary>
    /// Appends the given states in argument order, so the last argument becomes the next state
    /// PopPreviousState returns.
    /// </summary>
    public void PushPreviousState(params LobbyState[] states)
    {
        foreach (var s in states) {
            _stackedStates.Add(s);
        }
    }

    /// <summary>
    /// Title ņ¦üņĀä ņāüĒā£ļĪ£ ļ│ĄņøÉ. LobbyControlņØś ļ¬©ļōĀ ņāüĒā£ļ│ĆĒÖöļ¦ł ńĀöµĪŚ.
    /// </summary>
    public void RestoreState()
    {
        // With nothing to go back to, it falls back to Main, and Main's own setup clears the stack
        // anyway.
        if (_stackedStates.Count == 0) {
            SetState(LobbyState.Main);
            return;
        }

        var s = this.PopPreviousState();
        // Restoring passes bIsStackable false, so the state being left is not pushed back and the
        // stack shrinks by one on each back step.
        this.SetState(s, false);
    }

    /// <summary>
    /// Pushes the current state, first cutting the stack back if the target is already in it, so
    /// loops cannot grow it. Example: stack [Main, Item, Friends], current Settings, target Item.
    /// Item sits at index 1, so Item and Friends are removed, Settings is pushed, and the result is
    /// [Main, Settings].
    /// </summary>
    void SaveState(LobbyState eLobbyState)
    {
        var idx = _stackedStates.IndexOf(eLobbyState);
        if (idx > -1) {
            _stackedStates.RemoveRange(idx, _stackedStates.Count - idx);
        }
        _stackedStates.Add(this.pCurrState);
    }

    private bool SetStateStep1(LobbyState eLobbyState, bool bIsStackable = true)
    {
        // Changing state is refused while the lobby root is hidden, for example during a game. The
        // caller then stops before any panel changes.
        if (false == lobbyRoot.activeSelf) {
            Logger.LogWarning("restored in game.");
            return false;
        }

        // Re-entering the current state pushes nothing, but the caller still re-runs the panel
        // activation and the per-state setup.
        if (this.pCurrState == eLobbyState) {
            Logger.Log("redundant state : " + eLobbyState);
        } else if (bIsStackable) {
            SaveState(eLobbyState);
        }

        this.pCurrState = eLobbyState;

        return true;
    }

    /// <summary>
    /// Places and shows the panel for the state, then moves every other active panel to x 640 and
    /// hides it. The _states list must be indexed by the LobbyState enum value.
    /// </summary>
    private bool SetStateStep2(LobbyState eLobbyState, bool bIsStackable = true)
    {
        GameObject active = null;
        try {
            active = this._states[(int)eLobbyState];
            Vector3 temp = active.transform.localPosition;
            // Three vertical anchors are in use: -404 for the treasure chest rate info, -412 for
            // the two minimon fusion and rate panels, and -480 for all others. The panel's own z
            // is kept.
            if (eLobbyState == LobbyState.TreasureChestRateInfo)
            {
                active.transform.localPosition = new Vector3(-320, -404, temp.z);
            }
            else if (eLobbyState == LobbyState.MiniMonFusion ||
                   eLobbyState == LobbyState.GotchaMinimonRate)
            {
                active.transform.localPosition = new Vector3(-320, -412, temp.z);
            }
            else
            {
                active.transform.localPosition = new Vector3(-320, -480, temp.z);
            }
            
            active.SetActive(true);
        } catch (Exception x) {
            Logger.LogWarning(x.StackTrace);
            Logger.LogError(x.Message);
            return false;
        }

        // Parked panels keep their y and z, so only the x is restored when they are shown again
        // through the branches above.
        foreach (var s in this._states) {
            if (s != active  &&  s.activeSelf) {
                var p = s.transform.localPosition;
                s.transform.localPosition = new Vector3(640, p.y, p.z);
                s.SetActive(false);
            }
        }

        return true;
    }

    /// <summary>
    /// ļĪ£ļ╣äņØś ņŚģļŹ░ņØ┤ĒŖĖ ņāüĒā£ļĪ£ ļ│ĆĻ▓Į.
    /// bIsStackable=false: FlushStackedState ņ×æļÅÖ ņĀüņÜ® ņĢł ļÉ©.
    /// </summary>
    public void SetState(LobbyState eLobbyState, bool bIsStackable = true)
    {

        // If the result panel is still up when moving to a state other than Main, LeagueRanking or
        // Item, the flag is set so the next Item transition shows the result panel instead of the
        // item shop.
        if (eLobbyState != LobbyState.Main &&
            eLobbyState != LobbyState.LeagueRanking && 
            eLobbyState != LobbyState.Item &&
            _result.gameObject.activeSelf)
        {
            Logger.Log("result");
            _resultOn = true;
        }

        if (!SetStateStep1(eLobbyState, bIsStackable)) {
            return;
        }
        if (!SetStateStep2(eLobbyState, bIsStackable)) {
            return;
        }
        
        Logger.LogWarning("LobbyState : " + eLobbyState);

        // The side menu is hidden by default, and only Main, LeagueRanking and Item (when it shows
        // the item panel) turn it back on.
        _sideMenuControl.gameObject.SetActive(false);

        switch (eLobbyState) {

        case LobbyState.TreasureChest:
            _gemBox.InitGemBox();
            break;

        case LobbyState.DailyMission:
            _dailyMission.Init();
            break;

        case LobbyState.Main:
            _sideMenuControl.gameObject.SetActive(true);
            _sideMenuControl.RefreshSideMenu();
            _mainTabManager.gameObject.SetActive(true);
            // The main board holds either the item shop or the ranking list. The ranking branch
            // re-enables notifications and requests rankings only when the list is empty,
            // otherwise it just hides the loading indicator.
            if (this.itemShop.transform.IsChildOf(this._mainBoard))  {
                this.itemShop.SetButtonLabel(LobbyState.Main);
            } else if (this._rankingList.transform.IsChildOf(this._mainBoard)) {
                CaramelBehaviour.controller.notificationEnabled = true;
                if (false == _rankingList.gameObject.activeSelf)
                {
                    _rankingList.gameObject.SetActive(true);
                }

                if (_rankingList.Count > 0)
                {
                    this._loading.SetActive(false);
                }
                else if (_rankingList.Count == 0)
                {
                    Logger.LogWarning("LobbyState : RequestRanking");
                    this.RequestRanking();       // ļ×ŁĒé╣ ļ”¼ņŖżĒŖĖ ņÜöņ▓Ł 
                }
                
                RequestLeagueInfo();          // ļŗśņĢäļŻ© ļ”¼Ļ╣Ć ņĀĢļ│┤ ņÜöņ▓Ł
            }

            //ļ£ĖļéśļŻ©ņØÖ ņĢĮņåŹņØ┤ņśü5.9ļ▓äņĀä_1ņ░©            
            if (this._noticePopup.transform.parent == this._popups)
                this._noticePopup.PopNotice();

            // The free rare item badge is attached to the lobby play button here. The
            // LeagueRanking and item panel paths reattach the same object to their own buttons.
            if (_freeRareItemShow)
            {
                _freeRareItemPop.SetActive(true);
                _freeRareRound.SetActive(true);
                _freeRareItemPop.transform.parent = _playButton.transform;
                _freeRareItemPop.transform.localPosition = new Vector3(0.0f, 8.0f, -1.0f);
            }
            else
            {
                _freeRareItemPop.SetActive(false);
            }

            // Reaching Main clears the whole back stack, so Back from Main has nowhere further to
            // go.
            FlushPreviousStates();

            // ļ×ŁĒé╣ ļ”¼ņŖżĒŖĖ ņ£äņ╣ś ņ×¼ņäżņĀĢ (ņØ┤ļ▓żĒŖĖ ļ░░ļäł ļÅÖņĀĢņ£ä ļō▒ņĀĢņ£ä ņŚ¼ļČĆņŚÉ ļö░ļØ╝ ņ£äņ╣ś ļ│ĆĻ▓Į)
            RepositionRankingList(isOpenRaidRedWhite);

            _singleEventButtonManager.ActivateEventButton(isOpenSingleEvent_QuestCollection, openedQuestCollectionType, isOpenSingleEvent_BlockCollection, openedBlockCollectionType , isOpenLuckyPocketEvent);

            break;

        case LobbyState.Friends:
            _friendList.OpenInvitingStyle(this._rankingList.gameObject);
            // The friend panel is opened in invite style, and the list is requested from the
            // server with the invited request type.
            CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_FriendListToS),
                "userNo", (long)caramel.user._number,
                "reqType", (sbyte)FriendListReqType.GotInvited));     // ņ┤łļīĆĒĢśĻĖ░ ļŗ©Ļ│ä ŌĆö ļÅÖĻ▓®. 120218
            break;

        case LobbyState.RequestHeart:
            _friendList.OpenRequestHeartStyle(this._rankingList.gameObject);
            CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_FriendListToS),
                "userNo", (long)caramel.user._number,
                "reqType", (sbyte)FriendListReqType.HeartReq));
            break;

        case LobbyState.RubyGift:
            _friendList.OpenRubyGiftStyle();
            CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V24_CashGiftFriendListToS),
                        "userNo", (long)caramel.user._number));
            break;

        case LobbyState.Title:
            // Going to the title cleans up lobby objects, then marks the user as logged out so the
            // login button reappears.
            this.SetStateGotoTitle1();
            this.SetStateGotoTitle2();
            this.SetLoginState(LoginState.Not);
            break;

        case LobbyState.Item:
            // Consumes the flag set at the top of this method: the result panel is shown once and
            // the flag is cleared, so the next Item entry shows the shop.
            if (_resultOn)
            {
                _sideMenuControl.gameObject.SetActive(false); 
                this.ShowResultPannel();
                _resultOn = false;
            }
            else
            {
                _sideMenuControl.gameObject.SetActive(true);
                this.ShowItemPannel();
            }

            break;

        case LobbyState.Messages:
            break;

        case LobbyState.LeagueRanking:
            _sideMenuControl.gameObject.SetActive(true);
            if (_freeRareItemShow)
            {
                _freeRareItemPop.SetActive(true);
                _freeRareRound.SetActive(true);
                _freeRareItemPop.transform.parent = leagueRanking._playButton.transform;
                _freeRareItemPop.transform.localPosition = new Vector3(0.0f, 8.0f, -1.0f);
            }
            else
            {
                _freeRareItemPop.SetActive(false);
            }
            break;

        case LobbyState.DailyBonus:

            break;

        case LobbyState.GiftShop:

            break;

        case LobbyState.Settings:
            _settings.settingState = SettingState.Main;
            _settings._couponButton.SetActive(this.registCouponOpen);
            break;
        
        case LobbyState.League:
            _leagueChannel.gameObject.SetActive(true);
            // Step 1 has just pushed LeagueRanking if that was the state left, and this pops it so
            // Back from the league skips the ranking view.
            if (this.previousState == LobbyState.LeagueRanking)
                PopPreviousState(); // 'ļ”¼Ļ░ü'ņØä ņŖżĒāØņŚÉņä£ ņĀ£Ļ▒░
            break;
        case LobbyState.MinimonMain:
            // Fusion and evolution are dropped from the stack in the same way, so Back from the
            // minimon main panel does not return to them.
            if (this.previousState == LobbyState.MiniMonFusion || this.previousState == LobbyState.MiniMonEvolution)
            {
                PopPreviousState(); // 'ļ»Ėļŗłļ¬¼'ņØä ņŖżĒāØņŚÉņä£ ņĀ£Ļ▒░
            }
            break;
        case LobbyState.MiniMonEvolution:
            // An open hatch result popup is closed on entering evolution or fusion, so it does not
            // cover the new panel.
            if (this._minimonHatch._resultPopup.gameObject.activeSelf)
            {
                this._minimonHatch._resultPopup.ClosePopup();
            }
            break;
        case LobbyState.MiniMonFusion:
            if (this._minimonHatch._resultPopup.gameObject.activeSelf)
            {
                this._minimonHatch._resultPopup.ClosePopup();
            }
            break;
        default:
            break;
        }
    }



    /// <summary>
    /// Title ļĪ£ ņāüĒā£ļ│ĆĻ▓Į ņŗ£ Ļ░ĆņןļÅäļĪØ LobbyControl ļé┤ņØś ļŚäĻĖ░ļōżņØä ņĀĢļ”¼ĒĢ£ļŗż.
    /// </summary>
    private void SetStateGotoTitle1()
    {
        // Closes result reports and puts the item shop back under _popups if it is out on the
        // board. It also drops scoreboard packets and cancels its pending Invoke calls, so nothing
        // from the old session fires later.
        _result.CloseReports();

        if (this.itemShop.transform.parent != this._popups) {
            HideItemPannel();
        }

        Scoreboard sb = Scoreboard.instance;
        if (null != sb) {
            sb.ClearPendingPackets();
            sb.CancelInvoke();
        }
    }

    private void SetStateGotoTitle2()
    {
        // Clears the startup reaction queue, sends the rare item popup and input blocker back
        // under _popups, and empties the ranking list. It then cancels any restore in progress and
        // deactivates every child of _popups.
        startupSequence.Clear();

        if (this._rareItemPopup.transform.parent != this._popups) {
            this._rareItemPopup.transform.parent = this._popups;
        }

        if (this._inputblocker.transform.parent != this._popups) {
            this._inputblocker.gameObject.SetActive(false);
            this._inputblocker.transform.parent = this._popups;
        }

        this._rankingList.ClearList();

        CaramelBehaviour.controller.CancelRestoring();

        foreach (Transform child in this._popups)
        {
            child.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Sends the friend ranking request (offset 0) and the league ranking request (offset -1), and
    /// shows the loading indicator. It does nothing while the ranking list is hidden.
    /// </summary>
    public void RequestRanking()
    {
        if (_rankingList.gameObject.activeSelf)
        {
            CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_FriendRankingToS),
                "userNo", (long)caramel.user._number,
                "rankingOffset", 0u,
                "isSingleMode", Settings.singleMode));

            CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_LeagueRankingToS),
                "userNo", (long)Caramel.instance.user._number,
                "rankingOffset", (int)-1));

            if (!_loading.activeSelf)
            {
                _loading.SetActive(true);
            }
        }
    }
    #endregion


    #region Calvirix methods

    public uint gameSequence { get; private set; }
    public long started { get; private set; }

    public bool[] treasures {
        get { return _treasures; }
    }

    public bool[] bingoTickets {
        get { return _bingoTickets; }
    }

    public bool[] leagueTickets
    {
        get { return _leagueTickets; }
    }

    public bool[] eventBlocks {
        get { return _eventBlocks; }
    }

    public uint lastWeekScore {
        get { return _lastWeekScore; }
    }

    public float[] insertTicketRatio
    {
        get { return _insertTicketRatio; }
    }

    public ushort cheerUpHyperBlock4
    {
        get { return _cheerUpHyperBlock4; }
    }

    public ushort cheerUpHyperBlock5
    {
        get { return _cheerUpHyperBlock5; }
    }


    /// <summary>
    /// True only when this object is active in the hierarchy and the first queued startup reaction
    /// is a WaitForSinglePlay.
    /// </summary>
    private bool readyForSinglePlay
    {
        get {
            return this.gameObject.activeInHierarchy  &&  startupSequence.Count > 0  &&  startupSequence[0] is WaitForSinglePlay;
        }
    }

    /// <summary>
    /// Builds a payment record of the given message type from the item shop's purchase and spin
    /// lists and hands it to the Scoreboard. The rare item code is sent only when the selected
    /// items include RareItem, and 0 otherwise.
    /// </summary>
    public void SavePaymentInfo(Type type)
    {
        bool bBuyRareItem = (itemSettings & CalvirixItem.RareItem) != 0;
        var message = CaramelBehaviour.MakeMessage(type,
                                                   "userNo", (long)caramel.user._number,
                                                   "gameSeq", this.gameSequence,
                                                   "buyGameItemCodeList", itemShop.purchasedItems,            // Ļ│©ļō£ ņĢäņØ┤Ēģ£
                                                   "useInventoryItemList", itemShop.spinItems,          // ņØĖļ▓żĒåĀļ”¼ ņĢäņØ┤Ēģ£
                                                   "buyRareItem", bBuyRareItem,         // ļ¼┤ļ£¼ņĢäņØ┤Ēģ£ ĻĄ¼ļ¦ż ņŚ¼ļČĆ
                                                   "buyRareItemCode", bBuyRareItem ? (long)_itemCode : 0);    // ļ¼┤ļ£¼ņĢäņØ┤Ēģ£ ĻĄ¼ļ¦ż ņĮöļō£
        Scoreboard.instance.SavePaymentInfo(message);
    }
    #endregion


    #region System events

    /// <summary>
    /// When the social data reports gone while the user is signed in through Line, a dialog is
    /// shown, and both of its buttons send the user back to the title.
    /// </summary>
    void OnLoadingSocial(Flavor flavor)
    {
        Logger.Log("OnLoadingSocial");
        if (flavor.gone  &&  caramel.SignedinAs(Caramel.SNS.Line)) {
            CaramelBehaviour.ShowOkayDialog(StringValues.SyncLineFriend,
                    () => { Bootstrap.instance.GotoTitle(); },
                    () => { Bootstrap.instance.GotoTitle(); }
            );
        }
    }


    #endregion


    #region Monopoly

    public bool freeRareItemShow
    {
        get { return _freeRareItemShow; }
    }

    /// <summary>
    /// Reading _bonusCouponRewardPopup creates the popup on first use. It is then activated, moved
    /// to the depth given by AdjustPosition, and filled with the popup type and reward.
    /// </summary>
    void SetOpenBonusCouponPopup(int popupType, int rewardParam)
    {
        _bonusCouponRewardPopup.gameObject.SetActive(true);                       // ņ┐Āņģś ņĀ£ņ£Ā ņ×╝ļöŻĻĖ░
        CaramelBehaviour.AdjustPosition(_bonusCouponRewardPopup.transform, 33);
        _bonusCouponRewardPopup.InitPopup(popupType, rewardParam);
    }


    public CalvirixItem itemSettings { get { return itemShop.selected; } }

    /// <summary>
    /// Stores the item code for SavePaymentInfo, adds the item to the shop, then lets the first
    /// startup reaction react. An empty queue throws there, and that is caught and logged.
    /// </summary>
    internal void OnRareItemBought(RareItemType_V5 type, long itemCode)
    {
        Logger.LogWarning("succeeded to purchase the rare-item.");
        _itemCode = itemCode;
        itemShop.InsertRareItem(type);
        try {
            startupSequence[0].React(this);
        } catch (Exception x) {
            Logger.LogWarning(x.Message);
            Logger.LogError(x.StackTrace);
        }
    }

    /// <summary>
    /// The setter keeps the stored value and the ruby label in step. The getter casts the stored
    /// value back to int.
    /// </summary>
    public int	rubies {
        get { return (int)_rubies; }
        private set {
            Logger.Log("rubies = " + value);
            _rubies = value;
            _rubyCount.Text = value.ToString();
        }
    }

    /// <summary>
    /// Same pattern as rubies: the label is updated together with the stored popcoin value.
    /// </summary>
    public int	popcoins {
        get { return (int)_popcoins; }
        private set {
            _popcoinCount.Text = value.ToString();
            _popcoins = value;
        }
    }

    public MinimonList lobbyEquipMinimon { get; set; }
    public MinimonList lobbyEquipHelpMinimon { get; set; }
    public int lobbyEquipMinimonGrade { get; set; }
    public int lobbyEquipHelpMinimonGrade { get; set; }

    public int level { get; private set; }
    public uint playCount { get; private set; }
    public int treasureChest { get; private set; }
    public int treasureKey { get; private set; }
    #endregion


    #region method for other scripts
    /// <summary>
    /// Does nothing when the side menu reference is missing.
    /// </summary>
    public void OpenFrameWindow()
    {
        if (this._sideMenuControl != null)
            this._sideMenuControl.FrameButtonClicked();
    }

    #endregion


    #region dialog methods

    /// <summary>
    /// ņ╣£ĻĄ¼ļ×ŁĒé╣ ļ”¼ņģŗ ņ╣┤ņÜ┤ĒĢ£ļŗż.
    /// </summary>
    /// <param name="nTime"></param>
    void RefreshFriendRankingResetGuide(int nTime)
    {
        // The controller is handed the labels and the seconds left, and this method also fills in
        // the text right away. Example: 90061 seconds is 1 day 1 hour 1 minute, so the day-hour
        // format gets "1" and "1".
        CaramelBehaviour.controller.WaitForFriendRankingReset(_resetGuide_FriendRanking, nTime);

        TimeSpan timeSpan = TimeSpan.FromSeconds(nTime);
        if (timeSpan.Days > 0)
        {
            string strTimeSpan = System.String.Format(StringValues.WeeklyResetTime_DayHour, timeSpan.Days.ToString(), timeSpan.Hours.ToString());

            for (int i = 0; i < _resetGuide_FriendRanking.Count; i++)
            {
                _resetGuide_FriendRanking[i].Text = strTimeSpan;
            }
        }
        else
        {
            // Under a day, hours and minutes are shown and seconds are dropped. Example: 3700
            // seconds gives "1" hour and "1" minute.
            string strTimeSpan = System.String.Format(StringValues.WeeklyResetTime_HourMinute, timeSpan.Hours.ToString(), timeSpan.Minutes.ToString());

            for (int i = 0; i < _resetGuide_FriendRanking.Count; i++)
            {
                _resetGuide_FriendRanking[i].Text = strTimeSpan;
            }
        }

        Logger.Log("CALVIRIX.RefreshFriendRankingResetGuide : elapsed Time = " + UnityEngine.Time.time);
    }

    /// <summary>
    /// ļŗśņĢäļŻ© ļ”¼Ļ╣Ć ņŻ╝Ļ░ä ņ╣┤ņÜ┤ĒĢ£ļŗż.
    /// </summary>
    /// <param name="nTime"></param>
    void RefreshDailyLeagueResetGuide(int nTime)
    {
        CaramelBehaviour.controller.WaitForDailyLeagueRankingReset(_resetGuide_DailyLeague, nTime);

        string strTimeSpan;

        TimeSpan timeSpan = TimeSpan.FromSeconds(nTime);

        // Zero seconds is a special case that shows the in-preparation text instead of a time.
        if (0 == nTime)
        {
            strTimeSpan = StringValues.String_In_Preparation;
        }
        else if (timeSpan.Days > 0)
        {
            strTimeSpan = System.String.Format(StringValues.WeeklyResetTime_DayHour, timeSpan.Days.ToString(), timeSpan.Hours.ToString());
        }
        else
        {

            strTimeSpan = System.String.Format(StringValues.WeeklyResetTime_HourMinute, timeSpan.Hours.ToString(), timeSpan.Minutes.ToString());
        }

        for (int i = 0; i < _resetGuide_DailyLeague.Count; i++)
        {
            _resetGuide_DailyLeague[i].Text = strTimeSpan;
        }
        
        Logger.Log("CALVIRIX.RefreshDailyLeagueResetGuide : elapsed Time = " + UnityEngine.Time.time);
    }

    /// <summary>
    /// ļ”¼Ļ╣Ć Ēŗ░ņ╝ō ņłśļ¤ē Ļ░▒ņŗĀĒĢ£ļŗż.
    /// </summary>
    /// <param name="inLegaueTicketCount"></param>
    void RefreshLeagueTicketNum(uint inLegaueTicketCount)
    {
        leagueTicketCount = inLegaueTicketCount;

        for (int i = 0; i < _leagueTicketNum.Count; i++)
        {
            if (_leagueTicketNum[i] != null)
            {
                if (leagueTicketCount < 10)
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
                if (leagueTicketCount < 10)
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

    /// <summary>
    /// Animation end callback. It starts the glow on the result panel and turns controller
    /// notifications back on. The animation argument is not used.
    /// </summary>
    void EndofTweenAnimation(EZAnimation anim)
    {
        _result.ShowGlowStart();
        CaramelBehaviour.controller.notificationEnabled = true;
    }

    /// <summary>
    /// Waits one frame, then scrolls the ranking list to 0 over 0.4 seconds. Example: from 200,
    /// after 0.2 seconds it is at 100, and it stops once Lerp reaches 0. A start position of 0 or
    /// less does nothing.
    /// </summary>
    IEnumerator _ScrollToFirst()
    {
        yield return null;

        float _fFrom = _rankingList.ScrollPosition;
        float _fCurrent = _fFrom;
        float _fStarted = 0.0f;
        float _fPlayback = 0.4f;

        while (_fCurrent > 0.0f)
        {
            _fStarted += Time.deltaTime;

            _fCurrent = Mathf.Lerp(_fFrom, 0.0f, _fStarted / _fPlayback);           // 0ņ£╝ļĪ£ ļÅīņĢäļ¦ÉĻ▓ģ
            _rankingList.ScrollPosition = _fCurrent;

            yield return null;
        }
    }

    public BonusCoupon _bonusCouponPopup
    {
        get
        {
            // Unity's overloaded == treats a destroyed object as null, so a destroyed popup is
            // loaded and placed under _popups again on next access.
            if (this._bonusCouponPopup_ == null)
            {
                var prefab = Resources.Load("Prefabs/Lobby/BonusCoupon");
                var go = GameObject.Instantiate(prefab) as GameObject;
                go.name = "BonusCoupon";
                this._bonusCouponPopup_ = go.GetComponent<BonusCoupon>();
                this._bonusCouponPopup_.transform.parent = this._popups;
            }
            return this._bonusCouponPopup_;
        }
    }

    public BonusCouponRewardPopup _bonusCouponRewardPopup
    {
        get
        {
            if (this._bonusCouponRewardPopup_ == null)
            {
                var prefab = Resources.Load("Prefabs/Lobby/BonusCouponRewardPopup");
                var go = GameObject.Instantiate(prefab) as GameObject;
                go.name = "BonusCouponRewardPopup";
                this._bonusCouponRewardPopup_ = go.GetComponent<BonusCouponRewardPopup>();
                this._bonusCouponRewardPopup_.transform.parent = this._popups;
            }
            return this._bonusCouponRewardPopup_;
        }
    }

    public MinimonLeadOrHelpPopup _minimonLeadOrHelpPopup
    {
        get
        {
            if (this._minimonLeadOrHelpPopup_ == null)
            {
                // The popup is parented under the static instance's _popups, not this object's, so
                // it depends on LpLobbyControl.instance being set.
                var prefab = Resources.Load("Prefabs/Minimon/MinimonLeadOrHelpPopup");
                var go = GameObject.Instantiate(prefab) as GameObject;
                go.name = "MinimonLeadOrHelpPopup";
                this._minimonLeadOrHelpPopup_ = go.GetComponent<MinimonLeadOrHelpPopup>();
                this._minimonLeadOrHelpPopup_.transform.parent = LpLobbyControl.instance._popups;
            }
            return this._minimonLeadOrHelpPopup_;
        }
    }

    #endregion


    #region Members

    public ItemShop itemShop {
        get {
            // Found once by child name under _popups and cached. The first access has to happen
            // while the shop is still parked there, because ShowItemPannel moves it onto the main
            // board.
            if (null == _itemShop) {
                _itemShop = _popups.Find("ItemShop").GetComponent<ItemShop>();
            }
            return _itemShop;
        }
    }

    public List<IReaction> startupSequence {
        get { return _startupSequence; }
    }

    private bool hasRareItem {
        get {
            // Checks the shop's current selection for the RareItem flag and logs when it is
            // already set.
            if ((itemSettings & CalvirixItem.RareItem) != 0) {
                Logger.LogWarning("already has rare-item");
                return true;
            }
            return false;
        }
    }


    #endregion


    #region Private Methods

    /// <summary>
    /// Starts a game after the heart animation that fits the visible panel. A positive heart value
    /// updates the heart counter after the switch. The shop or ranking list plays a falling heart,
    /// the result panel radiates from its restart button, and any other panel radiates from the
    /// stage.
    /// </summary>
    public void StartGameImmediately(int heart = -1)
    {
        Logger.LogWarning("StartGameImmediately");

        Scoreboard.instance.pausedInGame = false;
        CaramelBehaviour.waiting = false;

        var fallingCompleted = new Action(()=> {
            this.HideItemPannel();
            this._rankingList.ClearList();
            // The selected items, equipped minimons and the various ticket, block and score
            // settings are passed as a snapshot into the game scene.
            CaramelBehaviour.SwitchToGame(
                itemShop.selected, lobbyEquipMinimon, lobbyEquipHelpMinimon, treasures, bingoTickets, leagueTickets, eventBlocks, lastWeekScore, insertTicketRatio
                // 120305 ņ╣£ĻĄ¼ļö░ļØ╝Ļ░Ćņ×É! ņĄ£Ļ│ĀĻĖ░ļĪØ ņĀäĻ│Ą ŌĆö ļ»Ėļ”¼ ļ░øņĢäņŚ¼ņĢ╝ ĒĢśļŖö ņĀĢļ│┤ ņłśņĀĢ
                , HyperBlockLevelInfo.instance.hyperBlockBaseScore
                , cheerUpHyperBlock4
                , cheerUpHyperBlock5
                , raidRedWhiteHyperBlockType
            );
            if (heart > 0) {
                _hearts.SetCount(heart);
            }
        });

        // Only the first two branches run fallingCompleted. The last branch does not hide the shop
        // or call SwitchToGame here.
        if (itemShop.gameObject.activeSelf  ||  _rankingList.gameObject.activeSelf) {
            _hearts.Fall(fallingCompleted);
        } else if (_result.gameObject.activeSelf) {
            StartCoroutine(CaramelBehaviour._RadiateHeart(_result._restartButton.transform, ()=> {
                fallingCompleted.Invoke();
                _result.OnRestartResponse(false);
            }));
        } else {
            StageControl.instance.RadiateHeart();
            _hearts.SetCount(heart);
        }
    }

    public void StartLeagueGameImmediately()
    {
        Logger.LogWarning("StartLeagueGameImmediately");

        Scoreboard.instance.pausedInGame = false;
        CaramelBehaviour.waiting = false;

        // The shown count is lowered by one before the ticket animation starts, so the label
        // changes as soon as the game is requested.
        RefreshLeagueTicketNum(leagueTicketCount - 1u);

        StartCoroutine(CaramelBehaviour._ReduceLeagueTicket(() => 
        {
            ReduceLeagueTicketCompleted();
            _result.OnRestartResponse(false);
        }));
    }

    /// <summary>
    /// The same switch-to-game sequence as the heart path's completion, run after the league ticket
    /// animation.
    /// </summary>
    private void ReduceLeagueTicketCompleted()
    {
        this.HideItemPannel();
        this._rankingList.ClearList();
        CaramelBehaviour.SwitchToGame(
            itemShop.selected, lobbyEquipMinimon, lobbyEquipHelpMinimon, treasures, bingoTickets, leagueTickets, eventBlocks, lastWeekScore, insertTicketRatio
            // 120305 ņ╣£ĻĄ¼ļö░ļØ╝Ļ░Ćņ×É! ņĄ£Ļ│ĀĻĖ░ļĪØ ņĀäĻ│Ą ŌĆö ļ»Ėļ”¼ ļ░øņĢäņŚ¼ņĢ╝ ĒĢśļŖö ņĀĢļ│┤ ņłśņĀĢ
            , HyperBlockLevelInfo.instance.hyperBlockBaseScore
            , cheerUpHyperBlock4
            , cheerUpHyperBlock5
            , raidRedWhiteHyperBlockType
        );
    }

    public Transform GetLeaguePlayButtonTransform()
    {
        return _leaguePlayButton.transform;
    }

    /// <summary>
    /// Parks the item shop under _popups and places the result panel on the main board. The two
    /// panels share that spot.
    /// </summary>
    void ShowResultPannel()
    {
        itemShop.transform.parent = _popups;
        if (itemShop.gameObject.activeSelf) {
            itemShop.gameObject.SetActive(false);
        }
        _result.transform.parent = this._mainBoard;
        _result.transform.localPosition = new Vector3(-11, -51, 0);
        _result.gameObject.SetActive(true);
    }

    void ShowItemPannel()
    {
        Logger.Log("ShowItemPannel()");

        var trans = itemShop.transform;
        trans.parent = _mainBoard.transform;
        trans.localPosition = new Vector3(-9, 0, -1);
        if (!trans.gameObject.activeSelf) {
            trans.gameObject.SetActive(true);
        }

        // The shop's button label is chosen from the state on top of the back stack, which is the
        // state the user came from.
        itemShop.SetButtonLabel(this.previousState);

        // When a package item is enabled the shop is left as is. With no selection it is reset,
        // and otherwise the spin item selection is checked.
        if (itemShop._packageItemEnable)
        {
        }
            
        else if (itemShop.selected == CalvirixItem.None)
        {
            itemShop.Initialize();
        }
        else {
            itemShop.CheckSpinItem();
        }

        // The result panel is told the restart was handled, with true for the item shop path. The
        // game-start paths pass false.
        _result.OnRestartResponse(true);

        //ĒÖł ļ©╣ņŚĮļØ╝Ļ░Ćņ×É- ļ»Ėļŗłļ¬¼ļ│ĄĒĢ®ļÉÉņØä ļĢī ļ»Ėļŗłļ¬¼ ņ╣Ėņź░ ļéśņĀÉļæÉĻĖ░ņÖĆ ĻĖ░ļŖź Ļ░ÖņØä ā┤
        _mainTabManager.gameObject.SetActive(false);

        if (_freeRareItemShow)
        {
            _freeRareItemPop.SetActive(true);
            _freeRareRound.SetActive(true);
            _freeRareItemPop.transform.parent = itemShop._startButton.transform;
            _freeRareItemPop.transform.localPosition = new Vector3(0.0f, 8.0f, -1.0f);
        }
        else
        {
            _freeRareItemPop.SetActive(false);
        }
    }

    /// <summary>
    /// Moving the shop under _popups is the signal SetStateGotoTitle1 uses to tell whether it is
    /// still out on the board.
    /// </summary>
    void HideItemPannel()
    {
        itemShop.transform.parent = _popups;
        if (itemShop.gameObject.activeSelf) {
            itemShop.gameObject.SetActive(false);
        }
    }

    public  void  ShowHeartRefillPopup()
    {
        _heartRefill.gameObject.SetActive(true);
        // The heart refill popup is placed inside the Main state panel, so it is parked and hidden
        // together with that panel.
        _heartRefill.transform.parent = this._states[(int)LobbyState.Main].transform;
        _heartRefill.transform.localPosition = new Vector3(320, -480, -20);
    }
  
    #endregion
}
