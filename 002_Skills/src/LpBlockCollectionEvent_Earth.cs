/*
 * Runs the earth event tab of the block-collection popup and plays an "earth_rain" effect on it.
 * EventMainInit takes the server message, restarts the rain, writes the description labels, the
 * date range or an ended notice, the bell count, and each reward frame's price, sequence and icon,
 * then calls ResetItemEventType. ResetItemEventType walks the frames, marks those below _curIndex
 * aleady, the one equal to it current, and the rest notyet, and hangs the shared mark and the
 * affordability animation on the current frame. pInstance exposes the live instance, and
 * SetCurIndex stores an index that is drawn on the next reset or OnEnable.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


// 비 내리도록 하는 처리
public class LpBlockCollectionEvent_Earth : CaramelBehaviour
{
	/// <summary>
	/// Used by both Start and EventMainInit, so it must be assigned before either runs.
	/// </summary>
	public RainFallingSet _rainFaliing;
	////////////////////////////////////
	#region property

	#endregion
	////////////////////////////////////
	#region Inspector member variables
// -- Label
	public SpriteText						_EventDay;
    public SpriteText						_EventEnded;

    [SerializeField] private GlobalText		_TopLabel;
    [SerializeField] private GlobalText		_TopLabelShadow;
    [SerializeField] private GlobalText		_BottomLabel;
    [SerializeField] private GlobalText		_BottomLabelShadow;

    public GameObject						_CurrRewardMark;
    public GameObject						_CurrRewardAni;
    public GameObject						_CurrRewardSelectionFinger;
    public List<RewardIcon>					_RewardIconList;
    public SpriteText						_BellCount;
    private int								m_nBellCountInt;

	public EventBallFrame[] _frameList;
    /// <summary>
    /// -1 matches no frame, so until a message or SetCurIndex arrives, every frame is notyet and
    /// the mark stays hidden.
    /// </summary>
    private int _curIndex = -1;
	#endregion	/// Inspector member variables
	////////////////////////////////////
	#region protected or private member variable
	#endregion /// protected or private member variable

	////////////////////////////////////
	#region Monobehaviour events
	public static LpBlockCollectionEvent_Earth pInstance
    {
        get;
        private set;
    } 
    /// <summary>
    /// Publishes this instance through pInstance. OnDestroy of any instance sets it back to null,
    /// so readers must check for null.
    /// </summary>
    private void Awake()
    {
        pInstance = this;
    }

	private void Start() {
		// Starts the rain when the tab first runs, before any server message arrives.
		_rainFaliing.PlayRainStart("earth_rain");
	}

    private void OnDestroy()
    {
        _EventDay = null;
        _EventEnded = null;
        _CurrRewardMark = null;
        _CurrRewardAni = null;
        _BellCount = null;

        pInstance = null;
    }
	#endregion	/// Monobehaviour events
	////////////////////////////////////
	#region Event-handling custom methods
	public int BellCount
    {
        get { return m_nBellCountInt; }
        set
        {
            // Stores the count and redraws the label with "N0" grouping, so 1500 appears as 1,500
            // under comma grouping. The label must still exist, and OnDestroy clears it.
            m_nBellCountInt = value;
            _BellCount.Text = m_nBellCountInt.ToString("N0");
        }
    }
    public void OnEnable()
    {
        // Redraws the frames each time the tab is shown. If no message has arrived yet, that means
        // all notyet.
        ResetItemEventType();
    }
    public void EventMainInit(XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC msg)
    {
		// The rain is started again on every init, in addition to the start in Start.
		_rainFaliing.PlayRainStart("earth_rain");

		SetGlobalText(_TopLabel, ELpUITextGuid.TEXT_ENVIRONMENT_DESC_01);
		SetGlobalText(_TopLabelShadow, ELpUITextGuid.TEXT_ENVIRONMENT_DESC_01);
		SetGlobalText(_BottomLabel, ELpUITextGuid.TEXT_COSMOS_DESC_02);
		SetGlobalText(_BottomLabelShadow, ELpUITextGuid.TEXT_COSMOS_DESC_02);

		// On the exchange day, the terminated notice replaces the date range.
		if (msg.isExchangeDay)
        {
            _EventDay.gameObject.SetActive(false);
            _EventEnded.gameObject.SetActive(true);
            _EventEnded.Text = StringValues.Terminated;      // 종료되었습니다.            
        }
        else
        {
            _EventDay.gameObject.SetActive(true);
            _EventEnded.gameObject.SetActive(false);
            // Months and days are padded to two digits, so 4/1 through 4/30 prints as 04/01 ~
            // 04/30.
            _EventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
        }
        
        BellCount = (int)msg.collectionCount;
        _curIndex = msg.curSeq;

        Debug.Log("LpBlockColliectionEvent_Travel::EventMainInit() msg count = " + msg.vecRewardInfo.Count + ", my count = " + _frameList.Length);
        // The message drives the loop, but each array is written only within its own length. Extra
        // entries are dropped, and frames past the message keep their old values.
        for (int i = 0; i < msg.vecRewardInfo.Count; i++)
        {
            XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo info = msg.vecRewardInfo[i];
            if (i < _frameList.Length)
            {
                _frameList[i].SetBellRequire((int)info.price);
                _frameList[i].rewardIndex = info.seq;
            }

            if (i < _RewardIconList.Count)
                _RewardIconList[i].PerformRewardIcon(info.rewardType, info.rewardParam);
        }

        // This must follow the BellCount and _curIndex assignments above, because the frame states
        // and the bell check read them.
        ResetItemEventType();
    }

    public void SetCurIndex(int index)
    {
        // Stores the index only. The frames change when ResetItemEventType or OnEnable next runs.
        _curIndex = index;
    }

    public void ResetItemEventType()
    {
        // The mark is hidden first, so it stays off when _curIndex is -1 or at or past the number
        // of frames.
        _CurrRewardMark.SetActive(false);
        for (int i = 0; i < _frameList.Length; i++)
        {
            if (i < _curIndex)
            {
                _frameList[i].SetEventType(eRewardType.aleady);
            }
            else if (i == _curIndex)
            {
                _frameList[i].SetEventType(eRewardType.current);
                // Reparenting keeps the world position, so localPosition is set right after to
                // place the mark relative to the current button.
                _CurrRewardMark.transform.parent = _frameList[i]._mainButton.transform;
                _CurrRewardMark.transform.localPosition = new Vector3(-40.8f, -52f, -2f);
                    _CurrRewardMark.SetActive(true);

                    // For example, 50 bells against a price of 50 counts as enough (>=), so the
                    // animation plays and the finger shows. 49 hides both and stops the animation.
                    if (BellCount >= _frameList[i].GetBellRequire())
                    {
                        _CurrRewardAni.SetActive(true);
                        _CurrRewardAni.animation.Play();
                        _CurrRewardSelectionFinger.SetActive(true);
                    }
                    else
                    {
                        _CurrRewardAni.SetActive(false);
                        _CurrRewardAni.animation.Stop();
                        _CurrRewardSelectionFinger.SetActive(false);
                    }
            }
            else
            {
                _frameList[i].SetEventType(eRewardType.notyet);
            }
        }
    }

    private void OnCloseButtonClicked()
    {
        Debug.Log("OnCloseButtonClicked");

        // The close is passed on to LpLobbyControl.instance.
        LpLobbyControl.instance.OnCloseCommonLobbyState();
    }

    private void SetGlobalText(GlobalText kcGlobalText, ELpUITextGuid eUITextGuid)
    {
        // A null label is skipped.
        if (null == kcGlobalText)
        {
            return;
        }

        if (null != kcGlobalText)
        {
            // The text for the guid goes into the current language's slot of globalization, but
            // only when that index is in range. Text is set either way.
            int nLanguageIndexInt = GlobalText.GetLanguageIndex(LPUIManager.language);
            string strTextBox = Bootstrap.instance.GetUIText(eUITextGuid);

            Debug.Log("LpBlockCollectionEvent::SetGlobalText() Text : " + strTextBox);

            if (nLanguageIndexInt < kcGlobalText.globalization.Length)
                kcGlobalText.globalization[nLanguageIndexInt] = strTextBox;
            kcGlobalText.Text = strTextBox;
        }
    }
    #endregion	/// Event-handling custom methods
}
