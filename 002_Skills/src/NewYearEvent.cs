/*
 * Runs the lucky pocket event screen, keeping five pocket counts whose property setters also
 * refresh their on-screen labels. EventMainInit fills the counts, period text and play progress
 * from the server's main message. Each open button checks its count, then OpenPorketReward either
 * retries the connection or disables every open button and sends an open request through the lobby
 * relay. OpenRewardToC takes the server's new counts and shows the result popup. The buttons come
 * back through a timed _ResetOpenButtonState call, after 5 seconds from LockOpenButton or sooner
 * when UnlockOpenButton reschedules it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NewYearEvent : CaramelBehaviour
{
    /// <summary>
    /// Seconds the open buttons stay disabled after a request before they are re-enabled even with
    /// no reply.
    /// </summary>
    const float WAIT_FOR_RESPONSE = 5f;

    public SpriteText _eventDay;
    public SpriteText _pocketPlatinum;
    public SpriteText _pocketGold;
    public SpriteText _pocketSilver;
    public SpriteText _pocketBronze;
    public SpriteText _pocketLucky;
    public UIProgressBar _prgGameCount;
    public SpriteText _gameCount;
    public SpriteText _gameCount_shadow;
    int _plaCount = 0;
    int _goldCount = 0;
    int _silverCount = 0;
    int _bronzeCount = 0;
    int _luckyCount = 0;

    public Animation[] _twinkleStars;
    public UIButton[] _openButtons;
    public NewYearPorketResultPopup _porketResultPopup;

    /// <summary>
    /// Set in Awake to the most recently awakened instance, so it is null until one has awakened.
    /// </summary>
    public static NewYearEvent instance { get; private set; }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Each time the screen is enabled the stars start twinkling again.
    /// </summary>
    void OnEnable()
    {
        PlayTwinkleStar();
    }

    void PlayTwinkleStar()
    {
        // The coroutine is hosted by EZAnimator.instance, so it keeps running by that object's
        // lifetime rather than this one's.
        EZAnimator.instance.StartCoroutine(_AnimateStar());
    }

    IEnumerator _AnimateStar()
    {
        // Stars start one after another, each after its own random delay of 0 to 0.4 seconds, so n
        // stars take at most 0.4·n seconds to all be playing.
        for (int i = 0; i < _twinkleStars.Length; ++i)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 0.4f));
            _twinkleStars[i].Play();
        }
    }

    /// <summary>
    /// Each count property's setter stores the value and writes it to its label as plain decimal
    /// text, so assigning through the property is what keeps the display current.
    /// </summary>
    public int PlaCount
    {
        get { return _plaCount; }
        set 
        { 
            _plaCount = value;
            _pocketPlatinum.Text = _plaCount.ToString();
        }
    }

    public int GoldCount
    {
        get { return _goldCount; }
        set
        {
            _goldCount = value;
            _pocketGold.Text = _goldCount.ToString();
        }
    }
    public int SilverCount
    {
        get { return _silverCount; }
        set
        {
            _silverCount = value;
            _pocketSilver.Text = _silverCount.ToString();
        }
    }
    public int BronzeCount
    {
        get { return _bronzeCount; }
        set
        {
            _bronzeCount = value;
            _pocketBronze.Text = _bronzeCount.ToString();
        }
    }
    public int LuckyCount
    {
        get { return _luckyCount; }
        set
        {
            _luckyCount = value;
            _pocketLucky.Text = _luckyCount.ToString();
        }
    }

    public void EventMainInit(XXP_TELRERO_V29_8_LuckyPocketEventMainToC msg)
    {
        // On the exchange day the period label shows a fixed string instead of the date range.
        if (msg.isExchangeDay == true)
            _eventDay.Text = StringValues.Terminated;
        else
            _eventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
        // Server counts are cast to int and assigned through the properties so the labels update
        // too.
        PlaCount = (int)msg.platinum;
        GoldCount = (int)msg.gold;
        SilverCount = (int)msg.silver;
        BronzeCount = (int)msg.bronze;
        LuckyCount = (int)msg.lucky;

        _gameCount.Text = _gameCount_shadow.Text = msg.playCount.ToString();
        // Progress is playCount over 21, so 7 plays fill the bar to about 0.333.
        _prgGameCount.Value = ((float)msg.playCount / (float)21);
    }

    void OnPlaOpenButtonClicked()
    {
        Logger.Log("OnPlaOpenButtonClicked");

        // With no pocket of this kind only a notice dialog appears and no request is sent.
        if (PlaCount > 0)
        {
            Logger.Log("PlaCount > 0");
            OpenPorketReward((int)LuckyPocketType.LP_TP_PLATINUM);
        }
        else
        {
            Speaker.instance.Play(SoundTags.Button);
            ShowOkayDialog(StringValues.LuckyBagNoHave, null);
        }
    }

    void OnGoldOpenButtonClicked()
    {
        Logger.Log("OnGoldOpenButtonClicked");

        if (GoldCount > 0)
        {
            OpenPorketReward((int)LuckyPocketType.LP_TP_GOLD);
        }
        else
        {
            Speaker.instance.Play(SoundTags.Button);
            ShowOkayDialog(StringValues.LuckyBagNoHave, null);
        }
    }

    void OnSilverOpenButtonClicked()
    {
        Logger.Log("OnSilverOpenButtonClicked");

        if (SilverCount > 0)
        {
            OpenPorketReward((int)LuckyPocketType.LP_TP_SILVER);
        }
        else
        {
            Speaker.instance.Play(SoundTags.Button);
            ShowOkayDialog(StringValues.LuckyBagNoHave, null);
        }
    }

    void OnBronzeOpenButtonClicked()
    {
        Logger.Log("OnBronzeOpenButtonClicked");

        if (BronzeCount > 0)
        {
            OpenPorketReward((int)LuckyPocketType.LP_TP_BRONZE);
        }
        else
        {
            Speaker.instance.Play(SoundTags.Button);
            ShowOkayDialog(StringValues.LuckyBagNoHave, null);
        }
    }

    void OnLuckyOpenButtonClicked()
    {
        Logger.Log("OnLuckyOpenButtonClicked");

        if (LuckyCount > 0)
        {
            OpenPorketReward((int)LuckyPocketType.LP_TP_LUCKY);
        }
        else
        {
            Speaker.instance.Play(SoundTags.Button);
            ShowOkayDialog(StringValues.LuckyBagNoHave, null);
        }
    }

    void LockOpenButton()
    {
        // Disabling every button is what OpenPorketReward later reads as the lock, through the
        // first button.
        for (int i = 0; i < _openButtons.Length; ++i)
        {
            _openButtons[i].controlIsEnabled = false;
        }
        // Any pending re-enable is cancelled first so only one timer is ever scheduled.
        if (IsInvoking("_ResetOpenButtonState")) CancelInvoke("_ResetOpenButtonState");
        // Invoke is called by method name, so renaming _ResetOpenButtonState would silently stop
        // the buttons from coming back.
        Invoke("_ResetOpenButtonState", WAIT_FOR_RESPONSE);
    }

    public void UnlockOpenButton()
    {
        // If the first button is enabled the buttons are not locked, so there is nothing to
        // shorten.
        if (_openButtons[0].controlIsEnabled == true)
            return;
        if (IsInvoking("_ResetOpenButtonState")) CancelInvoke("_ResetOpenButtonState");
        // Replaces the pending 5 second re-enable with one 1.2 seconds from now.
        Invoke("_ResetOpenButtonState", 1.2f);
    }

    void _ResetOpenButtonState()
    {
        for (int i = 0; i < _openButtons.Length; ++i)
        {
            _openButtons[i].controlIsEnabled = true;
        }
    }

    void OpenPorketReward(int porketType)
    {
        Logger.Log("OpenPorketReward1 porketType = " + porketType);
        // The first button's enabled state is the lock flag, so a second tap while a request is
        // pending is ignored; this needs _openButtons to be non-empty.
        if (_openButtons[0].controlIsEnabled == false)
        {
            Logger.Log("lock SpinButton");
            return;
        }

        Speaker.instance.Play(SoundTags.Button);

        // Without a joined lobby no request is sent and the buttons stay unlocked.
        if (caramel.joinedLobby == null)
        {
            Logger.Log("OpenPorketReward2");
            RetryConnect();
        }
        else
        {
            Logger.Log("OpenPorketReward3");
            // Locking happens before sending so a reply can never arrive before the lock is set.
            LockOpenButton();

            // The pocket type is narrowed to sbyte for the message field.
            LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V29_8_GotchaLuckyPocketToS),
                    "userNo", (long)caramel.user._number,
                    "luckyPocketType", (sbyte)porketType));
        }
    }

    public void OpenRewardToC(XXP_TELRERO_V29_8_GotchaLuckyPocketToC msg)
    {
        Logger.Log("OpenRewardToC result type = " + msg.rewardType + " count = " + msg.rewardParam);
        // Counts are replaced with the server's values rather than decremented locally.
        PlaCount = (int)msg.platinum;
        GoldCount = (int)msg.gold;
        SilverCount = (int)msg.silver;
        BronzeCount = (int)msg.bronze;
        LuckyCount = (int)msg.lucky;
        if (null != _porketResultPopup)
        {
            _porketResultPopup.gameObject.SetActive(true);
            // The popup is moved under this screen; its own close handlers move it back under
            // "/popups".
            _porketResultPopup.transform.parent = this.transform;
            Speaker.instance.Play(SoundTags.TreasureResult);
            _porketResultPopup.SetPorketOpenReward(msg.rewardType, (int)msg.rewardParam);
        }
    }

    void OnDetailButoonClicked()
    {
        Logger.Log("OnDetailButoonClicked");
        Speaker.instance.Play(SoundTags.Button);
    }

    void OnCloseButtonClicked()
    {
        Logger.Log("OnCloseButtonClicked");
        LpLobbyControl.instance.OnCloseCommonLobbyState();
    }

    void OnInfoButtonClicked()
    {
        Logger.Log("OnInfoButtonClicked");
        Speaker.instance.Play(SoundTags.Button);
        // Opens the info page through the controller's web launcher with an empty first argument.
        caramel.controller.LaunchWeb(string.Empty,StringValues.LuckyBagReward_InfoUrl_Aos);
    }
}
