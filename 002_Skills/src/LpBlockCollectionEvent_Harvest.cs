/*
 * Fills the harvest tab of a block-collection reward event from a server message and tracks how
 * far the player has progressed through its reward frames. EventMainInit sets the description
 * labels, shows either the date range or an ended notice, sets the bell count, and gives each
 * frame its price, sequence and icon, then redraws through ResetItemEventType. That method walks
 * the frame array once: indices below _curIndex become aleady, the equal one becomes current and
 * carries the shared mark, and the rest become notyet. SetCurIndex only stores an index that the
 * next reset or OnEnable draws, and pInstance exposes the live instance.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 컬렉션 팝업창에서 수확 탭 담당.
/// 동일한 내용으로 직접 추가하면 되고, Label 관련 부분 작성하면 됨.
/// </summary>
public class LpBlockCollectionEvent_Harvest : CaramelBehaviour
{
    ////////////////////////////////////
    #region property

    #endregion
    ////////////////////////////////////
    #region Inspector member variables
    // -- Label
    public SpriteText _EventDay;
    public SpriteText _EventEnded;

    [SerializeField] private GlobalText _TopLabel;
    [SerializeField] private GlobalText _TopLabelShadow;
    [SerializeField] private GlobalText _BottomLabel;
    [SerializeField] private GlobalText _BottomLabelShadow;

    public GameObject _CurrRewardMark;
    public GameObject _CurrRewardAni;
    public GameObject _CurrRewardSelectionFinger;
    public List<RewardIcon> _RewardIconList;
    public SpriteText _BellCount;
    private int m_nBellCountInt;

    public EventBallFrame[] _frameList;
    /// <summary>
    /// Initial -1 equals no frame index, so before any message all frames are notyet and the mark
    /// is hidden.
    /// </summary>
    private int _curIndex = -1;
    #endregion	/// Inspector member variables
    ////////////////////////////////////
    #region protected or private member variable
    #endregion /// protected or private member variable

    ////////////////////////////////////
    #region Monobehaviour events
    public static LpBlockCollectionEvent_Harvest pInstance
    {
        get;
        private set;
    }
    /// <summary>
    /// Sets pInstance. OnDestroy of any instance clears it, so other code must check it for null.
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
    #endregion	/// Monobehaviour events
    ////////////////////////////////////
    #region Event-handling custom methods
    public int BellCount
    {
        get { return m_nBellCountInt; }
        set
        {
            // Setting the count also redraws the label with "N0" grouping, for example 3000 as
            // 3,000 under comma grouping. This needs _BellCount, which OnDestroy nulls.
            m_nBellCountInt = value;
            _BellCount.Text = m_nBellCountInt.ToString("N0");
        }
    }
    public void OnEnable()
    {
        // Redraws the frames whenever the tab is shown. Before any message, this draws all of them
        // notyet.
        ResetItemEventType();
    }
    public void EventMainInit(XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC msg)
    {
        SetGlobalText(_TopLabel, ELpUITextGuid.TEXT_HARVEST_DESC_01);
        SetGlobalText(_TopLabelShadow, ELpUITextGuid.TEXT_HARVEST_DESC_01);
        SetGlobalText(_BottomLabel, ELpUITextGuid.TEXT_COSMOS_DESC_02);
        SetGlobalText(_BottomLabelShadow, ELpUITextGuid.TEXT_COSMOS_DESC_02);

        // On the exchange day the date range is hidden and the terminated text is shown.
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
            // D2 pads single digits, so 9/7 through 10/6 appears as 09/07 ~ 10/06.
            _EventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
        }

        BellCount = (int)msg.collectionCount;
        _curIndex = msg.curSeq;

        Debug.Log("LpBlockColliectionEvent_Harvest::EventMainInit() msg count = " + msg.vecRewardInfo.Count + ", my count = " + _frameList.Length);
        // The message count drives the loop, but each array is written only within its own length.
        // Surplus entries are dropped, and unmatched frames keep earlier values.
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

        // Must come after BellCount and _curIndex are assigned above, because the frame states and
        // the bell check read them.
        ResetItemEventType();
    }

    public void SetCurIndex(int index)
    {
        // Only the index changes here. The frames update when ResetItemEventType or OnEnable next
        // runs.
        _curIndex = index;
    }

    public void ResetItemEventType()
    {
        // The mark is turned off first, so it remains off when _curIndex is -1 or at or past the
        // frame count.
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
                // Reparenting keeps the world position, so the next line sets the mark's offset
                // relative to the current button.
                _CurrRewardMark.transform.parent = _frameList[i]._mainButton.transform;
                _CurrRewardMark.transform.localPosition = new Vector3(-42f, -52f, -2f);
                _CurrRewardMark.SetActive(true);

                // With 20 bells and a price of 20, the check passes (>=), the animation plays and
                // the finger appears. With 19 bells, both are hidden and the animation is stopped.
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

        // The close request goes to LpLobbyControl.instance.
        LpLobbyControl.instance.OnCloseCommonLobbyState();
    }

    private void SetGlobalText(GlobalText kcGlobalText, ELpUITextGuid eUITextGuid)
    {
        // Labels left unassigned are skipped.
        if (null == kcGlobalText)
        {
            return;
        }

        if (null != kcGlobalText)
        {
            // Looks up the UI text for the guid, writes it into globalization at the current
            // language index if that index fits, and always sets Text.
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
