/*
 * Presents a block-collection event panel: the event period or an ended notice, the player's bell
 * total, and reward frames set to aleady, current or notyet. EventMainInit loads these from a
 * server message, writing price and sequence to each EventBallFrame and reward data to each
 * RewardIcon, and ends by calling ResetItemEventType. OnEnable repeats that call, so the frames
 * reflect whatever _curIndex and BellCount were last stored. pInstance points at the newest
 * awakened panel and is cleared when it is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class LpBlockCollectionEvent_SteamPunk : CaramelBehaviour
{

    public SpriteText   _EventDay;
    public SpriteText   _EventEnded;
    [SerializeField] private GlobalText _TopLabel;
    [SerializeField] private GlobalText _TopLabelShadow;
    [SerializeField] private GlobalText _BottomLabel;
    [SerializeField] private GlobalText _BottomLabelShadow;

    public GameObject _CurrRewardMark;
    public GameObject _CurrRewardAni;
    public GameObject _CurrRewardSelectionFinger;

    public List<RewardIcon> _RewardIconList;
    public SpriteText _BellCount;

    int         m_nBellCountInt = 0;


    // Must close button handling
    private void OnCloseButtonClicked()
    {
        Debug.Log("OnCloseButtonClicked");
        LpLobbyControl.instance.OnCloseCommonLobbyState();
    }
    // Use this for initialization
    void Awake()
    {
        pInstance = this;
    }

    void OnDestroy()
    {
        _EventDay = null;
        _EventEnded = null;
        _CurrRewardMark = null;
        _CurrRewardAni = null;
        _BellCount = null;
        pInstance = null;
    }

    /// <summary>
    /// Returns at once for a null label; otherwise puts the current-language text into the matching
    /// globalization slot if it is in range and displays it.
    /// </summary>
    private void SetGlobalText(GlobalText kcGlobalText, ELpUITextGuid eUITextGuid)
    {
        if (null == kcGlobalText)
            return;

        if (null != kcGlobalText)
        {
            int idx = GlobalText.GetLanguageIndex(LPUIManager.language);
            string utf8Text = Bootstrap.instance.GetUIText(eUITextGuid);
            Debug.Log("LpBlockCollectionEvent::SetGlobalText() Text : " + utf8Text);
            if (idx < kcGlobalText.globalization.Length)
                kcGlobalText.globalization[idx] = utf8Text;
            kcGlobalText.Text = utf8Text;
        }
    }

    // Get Guage
    public int BellCount
    {
        get { return m_nBellCountInt; }
        set 
        { 
            // The label text is rebuilt with group separators, e.g. 1000 becomes 1,000 under an
            // English culture.
            m_nBellCountInt = value;
            _BellCount.Text = m_nBellCountInt.ToString("N0");
        }
    }

    public static LpBlockCollectionEvent_SteamPunk pInstance { get; private set; }

    /// <summary>
    /// Every enable restyles the frames; with the initial index of -1 none is current, so all are
    /// notyet.
    /// </summary>
    public void OnEnable(){
        ResetItemEventType();
    }

    public void EventMainInit(XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC msg) {
        SetGlobalText(_TopLabel, ELpUITextGuid.TEXT_STEAMPUNK_DESC_01);
        SetGlobalText(_TopLabelShadow, ELpUITextGuid.TEXT_STEAMPUNK_DESC_01);
        SetGlobalText(_BottomLabel, ELpUITextGuid.TEXT_COSMOS_DESC_02);
        SetGlobalText(_BottomLabelShadow, ELpUITextGuid.TEXT_COSMOS_DESC_02);

        if (msg.isExchangeDay)
        {
            _EventDay.gameObject.SetActive(false);
            _EventEnded.gameObject.SetActive(true);
            _EventEnded.Text = StringValues.Terminated;
        }
        else
        {
            _EventDay.gameObject.SetActive(true);
            _EventEnded.gameObject.SetActive(false);
            // Two-digit padding, e.g. 7/9 to 8/2 displays 07/09 ~ 08/02.
            _EventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
        }

        // Assigned ahead of the closing ResetItemEventType, which needs it to decide whether the
        // current reward can be taken.
        BellCount = (int)msg.collectionCount;
        _curIndex = msg.curSeq;

        Debug.Log("LpBlockColliectionEvent_SteamPunk::EventMainInit() msg count = " + msg.vecRewardInfo.Count + ", my count = " + _frameList.Length);
        // Indexes past _frameList or _RewardIconList are skipped; frames or icons with no matching
        // entry retain their previous values.
        for (int i = 0; i < msg.vecRewardInfo.Count; i++)
        {
            XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo kcGimmickInfo = msg.vecRewardInfo[i];
            if (i < _frameList.Length)
            {
                _frameList[i].SetBellRequire((int)kcGimmickInfo.price);
                _frameList[i].rewardIndex = kcGimmickInfo.seq;
            }
            if(i < _RewardIconList.Count)
            {
                _RewardIconList[i].PerformRewardIcon(kcGimmickInfo.rewardType, kcGimmickInfo.rewardParam);
            }
        }

        ResetItemEventType();
    }

    /// <summary>
    /// Does not redraw; call ResetItemEventType or re-enable the panel for the frames to follow the
    /// new index.
    /// </summary>
    public void SetCurIndex(int index)
    {
        _curIndex = index;
    }


    public EventBallFrame[] _frameList;
    int _curIndex = -1;
    public void ResetItemEventType()
    {
        // Hidden before the loop so it appears only on a matching frame; if none matches, the
        // animation and finger keep their earlier state.
        _CurrRewardMark.SetActive(false);

        // Example with _curIndex 1 and three frames: frame 0 aleady, frame 1 current, frame 2
        // notyet.
        for (int i = 0; i < _frameList.Length; i++)
        {
            // 과거 이벤트
            if (i < _curIndex)
                _frameList[i].SetEventType(eRewardType.aleady);

            // 현재 이벤트
            else if (i == _curIndex)
            {
                _frameList[i].SetEventType(eRewardType.current);

                // The reparent keeps world position, and the next line sets the offset from the
                // current frame's button.
                _CurrRewardMark.transform.parent = _frameList[i]._mainButton.transform;
                _CurrRewardMark.transform.localPosition = new Vector3(-40.8f, -52f, -2f);
                _CurrRewardMark.SetActive(true);

                // Example: 1000 bells against a requirement of 999 plays the animation and shows
                // the finger.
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
                _frameList[i].SetEventType(eRewardType.notyet);
        }

    }

}
