/// <summary>
/// Drives the settings screen: audio sliders, per-user single-mode and push toggles, language
/// choice, version text, and buttons that open web pages or other popups. Toggle changes are
/// written to PlayerPrefs at once. Each toggle stores the current user's number, so it reads as on
/// only for that user. OnEnable shows the saved toggle states. OnDisable saves prefs and compares
/// them with values cached earlier, and it refreshes the ranking or sends the push setting only
/// when something changed. The settingState property switches between the main panel and the
/// language panel.
/// </summary>
public class Settings : CaramelBehaviour {
    private const string SINGLE_MODE = "SingleMode";
    public const string PUSH_MODE = "PushMode";
    private const string GAME_LANGUAGE = "Language";
    private SettingState _settingState;
    public UIRadioBtn[] _languageButtons;
    public PackedSprite[] _languageSelRound;
    public UnityEngine.GameObject _settingMain;
    public UnityEngine.GameObject _languageSetting;
    public UISlider _musicVolume;
    public UISlider _effectVolume;
    public SpriteText _resetGuide;
    public GlobalText _clientVersion;
    public GlobalText _clientVersion_shadow;
    public UIStateToggleBtn _singleModeButton;
    public UIStateToggleBtn _pushModeButton;
    public UnityEngine.GameObject _contactUsButton;
    public UnityEngine.GameObject _couponButton;
    public bool _dirtyRanking;
    /// <summary>
    /// Both caches hold toggle values read earlier, in Start and, for single mode, in OnEnable;
    /// OnDisable compares them with the stored values to detect a change.
    /// </summary>
    public bool _cachedSingleMode;
    public bool _cachedPushMode;
    public SpriteText _sno;
    /// <summary>
    /// Setting the state also shows the matching panel. Entering Language reads the saved language
    /// code and selects its radio button and highlight. Any other state value changes only the
    /// field.
    /// </summary>
    public SettingState settingState {
        get {
            return _settingState;
        }
        set {
            _settingState = value;
            if (_settingState == SettingState.Main) {
                _settingMain.SetActive(true);
                _languageSetting.SetActive(false);
            } else if (_settingState == SettingState.Language) {
                _settingMain.SetActive(false);
                _languageSetting.SetActive(true);
                string savedLanguage = UnityEngine.PlayerPrefs.GetString(GAME_LANGUAGE, string.Empty);
                // Codes map to button indices in the same order OnSettingLanguage writes them. An
                // empty or unknown code, and ENG, falls to index 1; for example, a saved TAI gives
                // index 3.
                int selectedIndex = 1;
                switch (savedLanguage) {
                case "JPN":
                    selectedIndex = 0;
                    break;
                case "TWN":
                    selectedIndex = 2;
                    break;
                case "TAI":
                    selectedIndex = 3;
                    break;
                case "ESP":
                    selectedIndex = 4;
                    break;
                case "KOR":
                    selectedIndex = 5;
                    break;
                default:
                    selectedIndex = 1;
                    break;
                }
                _languageButtons[selectedIndex].Value = true;
                // Only the highlight at selectedIndex stays active; every other one is turned off.
                for (int i = 0; i < _languageSelRound.Length; i++) {
                    if (i == selectedIndex) {
                        _languageSelRound[i].gameObject.SetActive(true);
                    } else {
                        _languageSelRound[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// True only when the stored value equals the current user's number as text. A flag saved by
    /// another user on the same device reads as off, and so does a missing key.
    /// </summary>
    public static bool singleMode {
        get {
            string savedUser = UnityEngine.PlayerPrefs.GetString(SINGLE_MODE, string.Empty);
            if (string.IsNullOrEmpty(savedUser)) {
                return false;
            }
            return savedUser == CaramelBehaviour.caramel.user._number.ToString();
        }
    }
    public static bool pushMode {
        get {
            string savedUser = UnityEngine.PlayerPrefs.GetString(PUSH_MODE, string.Empty);
            if (string.IsNullOrEmpty(savedUser)) {
                return false;
            }
            return savedUser == CaramelBehaviour.caramel.user._number.ToString();
        }
    }
    /// <summary>
    /// Both volumes default to 0.5 when nothing is stored, and each slider's defaultValue is also
    /// set to the loaded value.
    /// </summary>
    private void Start() {
        _musicVolume.SetValueChangedDelegate(new EZValueChangedDelegate(OnMusicVolumeChanged));
        _effectVolume.SetValueChangedDelegate(new EZValueChangedDelegate(OnEffectVolumeChanged));
        float volume = UnityEngine.PlayerPrefs.GetFloat("effectVolume", 0.5f);
        _effectVolume.Value = volume;
        _effectVolume.defaultValue = volume;
        volume = UnityEngine.PlayerPrefs.GetFloat("musicVolume", 0.5f);
        _musicVolume.Value = volume;
        _musicVolume.defaultValue = volume;
        _singleModeButton.SetValueChangedDelegate(new EZValueChangedDelegate(OnSingleModeChanged));
        _pushModeButton.SetValueChangedDelegate(new EZValueChangedDelegate(OnPushModeChanged));
        _cachedSingleMode = singleMode;
        _cachedPushMode = pushMode;
        // The ALPHA server zone adds an Alpha tag and the build time after the version, while
        // other zones show the version only; the shadow label copies the same text.
        if (CaramelBehaviour.controller._serverZone == CaramelController.ServerZone.ALPHA) {
            _clientVersion.Text = StringValues.ClientVersion + CaramelBehaviour.controller._clientVersion + "(Alpha)" + CaramelBehaviour.controller._buildTime;
            _clientVersion_shadow.Text = _clientVersion.Text;
        } else {
            _clientVersion.Text = StringValues.ClientVersion + CaramelBehaviour.controller._clientVersion;
            _clientVersion_shadow.Text = _clientVersion.Text;
        }
        _contactUsButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// When the country string from CaramelString equals kr after lowercasing, the push preference
    /// is deleted, push is reported off through CaramelString and the push toggle is hidden;
    /// otherwise nothing changes.
    /// </summary>
    public void ProcessForcedPushNotificationOff() {
        string countryCode = CaramelController.CaramelString(null, new long[]{6L});
        string forcedOffCountry = "kr";
        if (countryCode != null && countryCode.ToLower() == forcedOffCountry) {
            UnityEngine.PlayerPrefs.DeleteKey(PUSH_MODE);
            CaramelController.CaramelString("FALSE", new long[]{1L, 23L});
            _pushModeButton.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Sends the stored push preference first and then applies the country override, so the
    /// override wins.
    /// </summary>
    public void PushModeSetting() {
        if (pushMode) {
            Logger.Log.Invoke("Push On");
            CaramelController.CaramelString("TRUE", new long[]{1L, 23L});
        } else {
            Logger.Log.Invoke("Push Off");
            CaramelController.CaramelString("FALSE", new long[]{1L, 23L});
        }
        ProcessForcedPushNotificationOff();
    }
    /// <summary>
    /// State 0 means off and deletes the key; any other state stores the current user's number,
    /// which pushMode later compares against.
    /// </summary>
    private void OnPushModeChanged(IUIObject obj) {
        if (_pushModeButton.StateNum == 0) {
            UnityEngine.PlayerPrefs.DeleteKey(PUSH_MODE);
        } else {
            UnityEngine.PlayerPrefs.SetString(PUSH_MODE, CaramelBehaviour.caramel.user._number.ToString());
        }
    }
    private void OnSingleModeChanged(IUIObject obj) {
        if (_singleModeButton.StateNum == 0) {
            UnityEngine.PlayerPrefs.DeleteKey(SINGLE_MODE);
        } else {
            UnityEngine.PlayerPrefs.SetString(SINGLE_MODE, CaramelBehaviour.caramel.user._number.ToString());
        }
    }
    /// <summary>
    /// Nothing is applied or saved while Speaker.instance is null. A zero value stops the music and
    /// any positive value resumes it before the volume is set.
    /// </summary>
    private void OnMusicVolumeChanged(IUIObject obj) {
        if (null != Speaker.instance) {
            if (_musicVolume.Value > 0f) {
                Speaker.instance.ResumeMusic();
            } else {
                Speaker.instance.StopMusic();
            }
            Speaker.instance.MusicVolume = _musicVolume.Value;
            UnityEngine.PlayerPrefs.SetFloat("musicVolume", _musicVolume.Value);
        }
    }
    private void OnEffectVolumeChanged(IUIObject obj) {
        if (null != Speaker.instance) {
            Speaker.instance.EffectVolume = _effectVolume.Value;
            UnityEngine.PlayerPrefs.SetFloat("effectVolume", _effectVolume.Value);
        }
    }
    private void OnCommerceButtonClicked() {
        Logger.Log.Invoke("OnCommerceButtonClicked");
        Caramel.instance.controller.LaunchWeb(StringValues.Commerce, StringValues.CommerceUrl);
    }
    private void OnCsButtonClicked() {
        Logger.Log.Invoke("OnCsButtonClicked");
        Speaker.instance.Play(SoundTags.Button);
        // For Japanese, an external app page opens when that app is installed, or a web page opens
        // otherwise. Other languages open the support page with the client version formatted into
        // its URL.
        if (LPUIManager.language == UnityEngine.SystemLanguage.Japanese) {
            if (CaramelController.IsInstalledLineQ()) {
                UnityEngine.Application.OpenURL("lineq://tag/detail?tagId=2180");
            } else {
                CaramelBehaviour.controller.LaunchWeb(string.Empty, "http://lineq.line.me/intro?from=line_pop");
            }
        } else {
            CaramelBehaviour.controller.LaunchWeb(StringValues.CS, string.Format(StringValues.CsCenterUrl, Caramel.instance.controller._clientVersion));
        }
    }
    private void OnHelpButtonClicked() {
        Logger.Log.Invoke("OnHelpButtonClicked");
        Speaker.instance.Play(SoundTags.Button);
        CaramelController.ClickHelp();
    }
    private void OnHowToPlayButtonClicked() {
        Logger.Log.Invoke("OnHowToPlayButtonClicked");
        Speaker.instance.Play(SoundTags.Button);
        // Deactivating the screen runs OnDisable before the help tip is created. The help tip's z
        // is 10 less than this object's z.
        base.gameObject.SetActive(false);
        UnityEngine.Object prefab = UnityEngine.Resources.Load("Prefabs/HelpTip");
        UnityEngine.GameObject helpTip = UnityEngine.Object.Instantiate(prefab) as UnityEngine.GameObject;
        helpTip.name = "HelpTip";
        helpTip.transform.localPosition = new UnityEngine.Vector3(320f, -480f, base.gameObject.transform.position.z - 10f);
        helpTip.GetComponent<HelpTip>().ShowHelpTip(false);
    }
    private void OnNoticeButtonClicked() {
        Speaker.instance.Play(SoundTags.Button);
        CaramelController.ClickNoticeList();
    }
    private void OnCouponButtonClicked() {
        Logger.Log.Invoke("OnCouponButtonClicked");
        Speaker.instance.Play(SoundTags.Button);
        if (null != LpLobbyControl.instance._couponRewardPopup) {
            LpLobbyControl.instance._couponRewardPopup.SetCouponInputType();
        }
    }
    /// <summary>
    /// Saves prefs, then reacts only to changes since the cached values. A single-mode change
    /// reloads the ranking only when this object is inactive in the hierarchy and a lobby exists. A
    /// push change sends the new push setting.
    /// </summary>
    private void OnDisable() {
        UnityEngine.PlayerPrefs.Save();
        if (_cachedSingleMode != singleMode) {
            if (!base.gameObject.activeInHierarchy) {
                LpLobbyControl lobby = LpLobbyControl.instance;
                if (null != lobby) {
                    lobby._rankingList.ClearList(true);
                    lobby.RequestRanking();
                }
            }
            _cachedSingleMode = singleMode;
        }
        if (_cachedPushMode != pushMode) {
            if (pushMode) {
                Logger.Log.Invoke("Push On");
                CaramelController.CaramelString("TRUE", new long[]{1L, 23L});
            } else {
                Logger.Log.Invoke("Push Off");
                CaramelController.CaramelString("FALSE", new long[]{1L, 23L});
            }
            _cachedPushMode = pushMode;
        }
    }
    /// <summary>
    /// Only the single-mode cache is refreshed here; the push button shows _cachedPushMode as last
    /// set by Start or OnDisable. The user number label is hidden each time the screen opens.
    /// </summary>
    private void OnEnable() {
        _cachedSingleMode = singleMode;
        _singleModeButton.SetState(_cachedSingleMode ? 1 : 0);
        _pushModeButton.SetState(_cachedPushMode ? 1 : 0);
        _sno.Hide(true);
    }
    /// <summary>
    /// The user number is shown only when the first touch has a tap count above 2; with no active
    /// touch nothing happens.
    /// </summary>
    private void OnUserNoButtonClicked() {
        if (UnityEngine.Input.touchCount > 0) {
            UnityEngine.Touch touch = UnityEngine.Input.touches[0];
            if (_sno != null && touch.tapCount > 2) {
                _sno.Hide(false);
                _sno.Text = "user : " + CaramelBehaviour.caramel.user._number.ToString();
            }
        }
    }
    private void OnPolicyButtonClicked() {
        Logger.Log.Invoke("OnPolicyButtonClicked");
        Caramel.instance.controller.LaunchWeb(string.Empty, StringValues.PolicyUrl);
    }
    private void OnLanguageSettingButtonClicked() {
        Logger.Log.Invoke("OnLanguageSettingButtonClicked");
        Speaker.instance.Play(SoundTags.Button);
        settingState = SettingState.Language;
    }
    /// <summary>
    /// From the main panel, closing hands control to the lobby; from the language panel it returns
    /// to the main panel. Radio button 0 is set first in both cases.
    /// </summary>
    private void OnCloseSettingButtonClicked() {
        Logger.Log.Invoke("SettingCloseButtonClicked(");
        Speaker.instance.Play(SoundTags.Button);
        _languageButtons[0].Value = true;
        if (_settingState == SettingState.Main) {
            LpLobbyControl.instance.OnCloseCommonLobbyState();
        } else {
            settingState = SettingState.Main;
        }
    }
    /// <summary>
    /// The index order matches the code table read by settingState, so index 3 saves TAI and is
    /// selected again the next time the language panel opens. Here the language is only stored, and
    /// the dialog is the only feedback.
    /// </summary>
    private void OnSettingLanguage(int index) {
        Logger.Log.Invoke("OnSettingLanguage index = " + index);
        _languageButtons[index].Value = true;
        string languageCode = string.Empty;
        switch (index) {
        case 0:
            languageCode = "JPN";
            break;
        case 1:
            languageCode = "ENG";
            break;
        case 2:
            languageCode = "TWN";
            break;
        case 3:
            languageCode = "TAI";
            break;
        case 4:
            languageCode = "ESP";
            break;
        case 5:
            languageCode = "KOR";
            break;
        }
        for (int i = 0; i < _languageSelRound.Length; i++) {
            if (i == index) {
                _languageSelRound[i].gameObject.SetActive(true);
            } else {
                _languageSelRound[i].gameObject.SetActive(false);
            }
        }
        UnityEngine.PlayerPrefs.SetString(GAME_LANGUAGE, languageCode);
        CaramelBehaviour.ShowOkayDialog(StringValues.ChangeLanguageOK, null, null);
    }
    /// <summary>
    /// Each language button plays the click sound and passes its fixed index to OnSettingLanguage.
    /// </summary>
    private void OnLangJapaneseButtonClicked() {
        Speaker.instance.Play(SoundTags.Button);
        Logger.Log.Invoke("OnLangJapaneseButtonClicked(");
        OnSettingLanguage(0);
    }
    private void OnLangEnglishButtonClicked() {
        Speaker.instance.Play(SoundTags.Button);
        Logger.Log.Invoke("OnLangEnglishButtonClicked(");
        OnSettingLanguage(1);
    }
    private void OnLangTaiwanButtonClicked() {
        Speaker.instance.Play(SoundTags.Button);
        Logger.Log.Invoke("OnLangTaiwanButtonClicked(");
        OnSettingLanguage(2);
    }
    private void OnLangThailandButtonClicked() {
        Speaker.instance.Play(SoundTags.Button);
        Logger.Log.Invoke("OnLangThailandButtonClicked(");
        OnSettingLanguage(3);
    }
    private void OnLangEspanolButtonClicked() {
        Speaker.instance.Play(SoundTags.Button);
        Logger.Log.Invoke("OnLangEspanolButtonClicked(");
        OnSettingLanguage(4);
    }
    private void OnLangKoreanButtonClicked() {
        Speaker.instance.Play(SoundTags.Button);
        Logger.Log.Invoke("OnLangKoreanButtonClicked(");
        OnSettingLanguage(5);
    }
}
