/*
 * Fills one tab of a block-collection reward event from a server message and keeps its reward
 * frames in step with the player's progress. EventMainInit writes the description labels, the date
 * range or an ended notice, the bell count, and each frame's price, sequence and icon, then calls
 * ResetItemEventType. ResetItemEventType sets each frame to aleady, current or notyet by comparing
 * its index with _curIndex, and moves the one shared current-reward mark onto the current frame.
 * SetCurIndex only stores a new index; the next ResetItemEventType or OnEnable draws it.
 */
using UnityEngine;
using System.Collections.Generic;

//2018년 무술년 이벤트
public class LpBlockCollectionEvent_DogYear : CaramelBehaviour {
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
    /// Starts at -1, so before any message no frame index equals it and every frame is drawn as
    /// notyet with the mark hidden.
    /// </summary>
    private int								_curIndex = -1;
    /// <summary>
    /// Awake sets this and any instance's OnDestroy sets it to null, so callers must check it for
    /// null.
    /// </summary>
    public static LpBlockCollectionEvent_DogYear pInstance
    {
        get;
        private set;
    } 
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
            // The setter also redraws the label with "N0", so 12345 appears as 12,345 under comma
            // grouping. It needs _BellCount, which OnDestroy nulls.
            m_nBellCountInt = value;
            _BellCount.Text = m_nBellCountInt.ToString("N0");
        }
    }
    public void OnEnable()
    {
        // This can run before EventMainInit, while _curIndex is still -1, and then every frame
        // shows notyet.
        ResetItemEventType();
    }
    public void EventMainInit(XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC msg)
    {
        SetGlobalText(_TopLabel, ELpUITextGuid.TEXT_2018DOG_DESC_01);
        SetGlobalText(_TopLabelShadow, ELpUITextGuid.TEXT_2018DOG_DESC_01);        
        SetGlobalText(_BottomLabel, ELpUITextGuid.TEXT_COSMOS_DESC_02);
        SetGlobalText(_BottomLabelShadow, ELpUITextGuid.TEXT_COSMOS_DESC_02);

        // On the exchange day the date range is hidden and only the terminated notice is shown.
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
            // D2 pads each number to two digits, so a start of 3/5 and an end of 12/31 show as
            // 03/05 ~ 12/31.
            _EventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
        }
        
        BellCount = (int)msg.collectionCount;
        _curIndex = msg.curSeq;

        Debug.Log("LpBlockCollectionEvent_SnowFight::EventMainInit() msg count = " + msg.vecRewardInfo.Count + ", my count = " + _frameList.Length);
        // Entries past the frame array or the icon list are skipped. Frames past the message count
        // keep their earlier price and sequence.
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
        
        // This runs last because the frame states and the affordability check read BellCount and
        // _curIndex, which are set above.
        ResetItemEventType();
    }

    public void SetCurIndex(int index)
    {
        // Only stores the index. Nothing is redrawn until ResetItemEventType runs, directly or
        // through OnEnable.
        _curIndex = index;
    }

    public void ResetItemEventType()
    {
        // The mark is hidden first so it stays hidden when _curIndex matches no frame, such as -1
        // or an index at or past the array length.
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
                // Setting the parent keeps the world position, so the next line sets the offset
                // relative to the current frame's button.
                _CurrRewardMark.transform.parent = _frameList[i]._mainButton.transform;
                _CurrRewardMark.transform.localPosition = new Vector3(-40.8f, -52f, -2f);
                _CurrRewardMark.SetActive(true);

                // With 30 bells and a price of 25, the animation plays and the finger shows. With
                // a price of 40, both are hidden and the animation is stopped.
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

        // The close is handed to LpLobbyControl.instance.
        LpLobbyControl.instance.OnCloseCommonLobbyState();
    }

    private void SetGlobalText(GlobalText kcGlobalText, ELpUITextGuid eUITextGuid)
    {
        // Looks up the UI text for the guid, stores it in the label's slot for the current
        // language, and shows it. A null label is skipped.
        if (null == kcGlobalText)
        {
            return;
        }

        if (null != kcGlobalText)
        {
            int nLanguageIndexInt = GlobalText.GetLanguageIndex(LPUIManager.language);
            string strTextBox = Bootstrap.instance.GetUIText(eUITextGuid);

            Debug.Log("LpBlockCollectionEvent::SetGlobalText() Text : " + strTextBox);

            // A language index past the globalization array leaves the array untouched, but Text
            // is still set.
            if (nLanguageIndexInt < kcGlobalText.globalization.Length)
                kcGlobalText.globalization[nLanguageIndexInt] = strTextBox;
            kcGlobalText.Text = strTextBox;
        }
    }
}
