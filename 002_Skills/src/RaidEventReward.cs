/*
 * Shows a lobby widget that counts down either to a raid reward becoming receivable or to the next
 * raid. Initialize turns a server notice into absolute unscaled-time bounds, then Update redraws
 * the text, the progress bar and the receive buttons at most once per whole second. Tapping the
 * reward sends a receive request once the countdown has passed; otherwise it asks for the raid
 * main data. Create loads the prefab from Resources and returns its component, or null on failure.
 */
using UnityEngine;

public class RaidEventReward : CaramelBehaviour
{
    const string PREFAB_PATH = "Prefabs/Lobby/RaidEventReward";

    [SerializeField] SpriteText _remainTimeText;
    [SerializeField] UIProgressBar _progress;

    [SerializeField] GameObject _receiveEnabled;
    [SerializeField] GameObject _receiveDisabled;
    [SerializeField] GameObject _rewardEnabled;
    [SerializeField] GameObject _rewardDisabled;

    float _startTime;
    float _endTime;

    /// <summary>
    /// Whole-second stamp of the last redraw, used to skip redraws within the same second.
    /// </summary>
    int _lastUpdateTime;
    bool _isRewardEnable;

    void Update()
    {
        this._updateUI();
    }

    /// <summary>
    /// Redraws only when the integer second of unscaled time has changed, unless forced, so the
    /// text and the bar change about once a second.
    /// </summary>
    void _updateUI(bool forced = false)
    {
        int currentTime = (int)Time.unscaledTime;
        if(_lastUpdateTime != currentTime || forced)
        {
            if(_remainTimeText != null)
            {
                _remainTimeText.Text = this._getRemainTimeString();
            }

            if(_isRewardEnable)
            {
                if(_progress != null)
                {
                    float totalTime = _endTime - _startTime;
                    // A zero or near-zero span would divide by zero, so the bar is shown full
                    // instead.
                    if(totalTime > float.Epsilon)
                    {
                        _progress.Value = (Time.unscaledTime - _startTime) / totalTime;
                    }
                    else
                    {
                        _progress.Value = 1.0f;
                    }
                }

                bool canReceive = Time.unscaledTime > _endTime;
                // Toggling only when the state differs from the live button makes the punch
                // animation fire once, on the frame the countdown passes, rather than every
                // second.
                if(canReceive != _receiveEnabled.activeSelf)
                {
                    _receiveEnabled.SetActive(canReceive);
                    _receiveDisabled.SetActive(! canReceive);

                    if(canReceive)
                    {
                        iTween.PunchScale(_receiveEnabled, new Vector3(1.0f, 1.0f, 0.0f), 0.5f);
                    }
                }
            }

            _lastUpdateTime = currentTime;
        }
    }

    string _getRemainTimeString()
    {
        float remain = _endTime - Time.unscaledTime;
        // Adds one minute before the integer division and clamps at zero. For example, 125 s left
        // gives (125 + 60) / 60 = 3, so it shows 0 hours 3 mins; anything at or below -60 s gives
        // 0.
        int tickVal = ((int)Mathf.Max(0.0f, remain + 60)) / 60;

        int hours = tickVal / 60;
        int mins = (tickVal / 1) % 60;
        
        return string.Format(StringValues.TimeFormat, hours, mins);
    }

    public void OnReceiveReward()
    {
        // Marks the behaviour as waiting for the server reply before the request is relayed.
        waiting = true;

        LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V40_0_RaidEventReceiveRewardToS),
                               "userNo", (long)caramel.user._number,
                               "raidType", (byte)0));

        Speaker.instance.Play(SoundTags.Button);
    }

    public void Initialize(XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC data)
    {
        // Resets the redraw stamp so the next Update call also redraws.
        _lastUpdateTime = -1;

        // A reward counts as pending if it is flagged available or still has time left. For
        // example, totalSeconds 3600 and remainSeconds 900 put the start 2700 s in the past, so
        // the bar reads 0.75.
        if(data.available || data.remainSeconds > 0)
        {
            _isRewardEnable = true;
            _endTime = Time.unscaledTime + data.remainSeconds;
            _startTime = _endTime - data.totalSeconds;
        }
        else
        {
            _isRewardEnable = false;
            // With no reward pending, the countdown targets the next raid; the bar is not touched
            // because _updateUI only fills it when a reward is enabled.
            _endTime = Time.unscaledTime + data.remainSecondsNextRaid;            
            _startTime = _endTime - data.totalSeconds;
        }

        _rewardEnabled.SetActive(_isRewardEnable);
        _rewardDisabled.SetActive(! _isRewardEnable);

        this._updateUI(forced: true);
    }

    public static RaidEventReward Create(Transform parent = null)
    {
        return Create(parent, Vector3.zero);
    }

    public static RaidEventReward Create(Transform parent, Vector3 position)
    {
        GameObject loadResource = Resources.Load<GameObject>(PREFAB_PATH);
        if(loadResource != null)
        {
            GameObject instance = Instantiate(loadResource) as GameObject;

            if(parent != null)
            {
                instance.transform.parent = parent;
            }
            // Set after parenting so the position is relative to the new parent when one is given.
            instance.transform.localPosition = position;

            RaidEventReward component = instance.GetComponent<RaidEventReward>();
            if(component == null)
            {
                Logger.LogError("The given prefab does not have RaidEventReward component");
                // The stray instance is destroyed at once so no object without the script is left
                // in the scene.
                DestroyImmediate(instance);

                return null;
            }

            return component;
        }
        else
        {
            Logger.LogError("RaidEventReward prefab was not found");
        }

        return null;

    }

    public void OnRewardClickedToResult()
    {
        // Receiving is offered only when a reward is pending and its receive button has been
        // switched on by _updateUI.
        if(_isRewardEnable && _receiveEnabled.activeSelf)
        {
            OnReceiveReward();
        }
        else
        {
            waiting = true;

            LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V40_0_RaidEventMainToS),
                                   "userNo", (long)caramel.user._number,
                                   "raidType", (byte)0));  
        }
        
    }
}
