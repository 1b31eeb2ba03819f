/*
 * Drives the Halloween tab of a block-collection reward event. EventMainInit copies the server
 * message into the tab: description labels, the date range or ended notice, the bell count, and
 * each reward frame's price, sequence and icon. It then calls ResetItemEventType, which compares
 * each frame index with _curIndex to choose aleady, current or notyet, and moves the single
 * current-reward mark onto the current frame. SetCurIndex and OnEnable let the index change and be
 * redrawn later, and pInstance exposes the live instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class LpBlockCollectionEvent_Halloween : CaramelBehaviour {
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

    public EventBallFrame[]					_frameList;
    /// <summary>
    /// -1 matches no frame, so before any message every frame is notyet and the mark is hidden.
    /// </summary>
    private int _curIndex = -1;
    public static LpBlockCollectionEvent_Halloween pInstance
    {
        get;
        private set;
    } 
    /// <summary>
    /// Awake publishes pInstance. OnDestroy of any instance resets it to null, so readers must
    /// check for null.
    /// </summary>
    private void Awake()
    {
        pInstance = this;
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
    public int BellCount
    {
        get { return m_nBellCountInt; }
        set
        {
            // Also redraws the label with "N0", so 2000 shows as 2,000 under comma grouping.
            // _BellCount must be set, and OnDestroy nulls it.
            m_nBellCountInt = value;
            _BellCount.Text = m_nBellCountInt.ToString("N0");
        }
    }
    public void OnEnable()
    {
        // If the tab is enabled before EventMainInit, _curIndex is still -1 and all frames show
        // notyet.
        ResetItemEventType();
    }
    public void EventMainInit(XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC msg)
    {
        SetGlobalText(_TopLabel, ELpUITextGuid.TEXT_HALLOWEEN_DESC_01);
        SetGlobalText(_TopLabelShadow, ELpUITextGuid.TEXT_HALLOWEEN_DESC_01);
        SetGlobalText(_BottomLabel, ELpUITextGuid.TEXT_COSMOS_DESC_02);
        SetGlobalText(_BottomLabelShadow, ELpUITextGuid.TEXT_COSMOS_DESC_02);

        // On the exchange day only the terminated notice is visible.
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
            // Each part is padded to two digits, so 10/1 through 11/9 reads 10/01 ~ 11/09.
            _EventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
        }
        
        BellCount = (int)msg.collectionCount;
        _curIndex = msg.curSeq;

        Debug.Log("LpBlockColliectionEvent_Cosmos::EventMainInit() msg count = " + msg.vecRewardInfo.Count + ", my count = " + _frameList.Length);
        // Writes are bounded by each array's own length. Surplus message entries are ignored, and
        // frames past the message count keep their old price and sequence.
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
        
        // This runs after BellCount and _curIndex are set, because the states and the bell check
        // depend on both.
        ResetItemEventType();
    }

    public void SetCurIndex(int index)
    {
        // No redraw happens here. The new index is shown on the next ResetItemEventType or
        // OnEnable.
        _curIndex = index;
    }

    public void ResetItemEventType()
    {
        // Hidden first, so the mark stays off if no frame index equals _curIndex.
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
                // Parenting keeps the world position, so the local offset set next places the mark
                // relative to the current frame's button.
                _CurrRewardMark.transform.parent = _frameList[i]._mainButton.transform;
                _CurrRewardMark.transform.localPosition = new Vector3(-42f, -52f, -2f);
                _CurrRewardMark.SetActive(true);

                // With 10 bells and a price of 10, the animation plays and the finger shows. With
                // a price of 12, both are hidden and the animation stops.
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

        // Closing is passed on to LpLobbyControl.instance.
        LpLobbyControl.instance.OnCloseCommonLobbyState();
    }

    private void SetGlobalText(GlobalText kcGlobalText, ELpUITextGuid eUITextGuid)
    {
        // A missing label is skipped.
        if (null == kcGlobalText)
        {
            return;
        }

        if (null != kcGlobalText)
        {
            // Fetches the UI text for the guid and stores it in the current language's slot when
            // the index is in range. The shown Text is set either way.
            int nLanguageIndexInt = GlobalText.GetLanguageIndex(LPUIManager.language);
            string strTextBox = Bootstrap.instance.GetUIText(eUITextGuid);

            Debug.Log("LpBlockCollectionEvent::SetGlobalText() Text : " + strTextBox);

            if (nLanguageIndexInt < kcGlobalText.globalization.Length)
                kcGlobalText.globalization[nLanguageIndexInt] = strTextBox;
            kcGlobalText.Text = strTextBox;
        }
    }
}
