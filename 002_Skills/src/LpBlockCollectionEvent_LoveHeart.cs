/*
 * Drives the love-heart tab of a block-collection reward event. EventMainInit reads a server
 * message to set the description labels, the date range or ended notice, the bell count, and every
 * reward frame's price, sequence and icon, then calls ResetItemEventType. ResetItemEventType
 * compares each frame index with _curIndex: lower indices get aleady, the matching one gets
 * current plus the shared mark, and higher ones get notyet. Whether the mark animates depends on
 * BellCount reaching the current frame's price. SetCurIndex defers its redraw to the next reset or
 * OnEnable, and pInstance exposes the live instance.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 컬렉션 팝업창에서 러브하트 탭 담당.
/// 동일한 내용으로 직접 추가하면 되고, Label 관련 부분 작성하면 됨.
/// </summary>
public class LpBlockCollectionEvent_LoveHeart : CaramelBehaviour
{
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
    /// -1 means no frame is current, so every frame draws as notyet until a message or SetCurIndex
    /// supplies an index.
    /// </summary>
    private int _curIndex = -1;
	#endregion	/// Inspector member variables
	////////////////////////////////////
	#region protected or private member variable
	#endregion /// protected or private member variable

	////////////////////////////////////
	#region Monobehaviour events
	public static LpBlockCollectionEvent_LoveHeart pInstance
    {
        get;
        private set;
    } 
    /// <summary>
    /// Awake publishes pInstance. OnDestroy of any instance sets it back to null, so readers must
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
	#endregion	/// Monobehaviour events
	////////////////////////////////////
	#region Event-handling custom methods
	public int BellCount
    {
        get { return m_nBellCountInt; }
        set
        {
            // The count is stored and the label redrawn with "N0", so 4321 appears as 4,321 under
            // comma grouping. _BellCount must be set, and OnDestroy clears it.
            m_nBellCountInt = value;
            _BellCount.Text = m_nBellCountInt.ToString("N0");
        }
    }
    public void OnEnable()
    {
        // Each enable redraws the frames. If this runs before EventMainInit, _curIndex is -1 and
        // all frames show notyet.
        ResetItemEventType();
    }
    public void EventMainInit(XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC msg)
    {
        SetGlobalText(_TopLabel, ELpUITextGuid.TEXT_LOVEHEART_DESC_01);
        SetGlobalText(_TopLabelShadow, ELpUITextGuid.TEXT_LOVEHEART_DESC_01);
        SetGlobalText(_BottomLabel, ELpUITextGuid.TEXT_COSMOS_DESC_02);
        SetGlobalText(_BottomLabelShadow, ELpUITextGuid.TEXT_COSMOS_DESC_02);

        // On the exchange day only the terminated notice is shown.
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
            // Two-digit padding turns 2/1 through 2/14 into 02/01 ~ 02/14.
            _EventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
        }
        
        BellCount = (int)msg.collectionCount;
        _curIndex = msg.curSeq;

        Debug.Log("LpBlockColliectionEvent_LoveHeart::EventMainInit() msg count = " + msg.vecRewardInfo.Count + ", my count = " + _frameList.Length);
        // Each array is filled only up to its own length. Extra message entries are ignored, and
        // frames beyond the message keep whatever they held.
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

        // This must run after BellCount and _curIndex are set, since the frame states and the bell
        // check read them.
        ResetItemEventType();
    }

    public void SetCurIndex(int index)
    {
        // Stores the index without redrawing. ResetItemEventType or OnEnable applies it.
        _curIndex = index;
    }

    public void ResetItemEventType()
    {
        // Turned off first, so the mark stays hidden when no frame index equals _curIndex.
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
                // Changing the parent keeps the world position, so the local offset below places
                // the mark relative to the current button.
                _CurrRewardMark.transform.parent = _frameList[i]._mainButton.transform;
                _CurrRewardMark.transform.localPosition = new Vector3(-40.8f, -52f, -2f);
                    _CurrRewardMark.SetActive(true);

                    // For example, 8 bells against a price of 5 plays the animation and shows the
                    // finger. 8 against 9 hides both and stops the animation.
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
        // A null label is skipped.
        if (null == kcGlobalText)
        {
            return;
        }

        if (null != kcGlobalText)
        {
            // The text for the guid is stored in the label's current-language slot when that index
            // is in range, and it is always shown through Text.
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
