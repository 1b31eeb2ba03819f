/*
 * Sets up a block collection event screen from a server message. EventMainInit writes the
 * localized labels, either the date range or an ended label, and the bell count, then each frame's
 * bell requirement and reward index and each reward icon, and ends by calling ResetItemEventType.
 * That method compares each frame index with _curIndex to mark it as already taken, current or not
 * yet. It also places the shared mark on the current frame and shows its animation and finger only
 * when the bells reach that frame's requirement. Awake stores the component in the static
 * pInstance, and OnDestroy clears it together with several UI references.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class LpBlockCollectionEvent_Cosmos : CaramelBehaviour
{

    public SpriteText _EventDay;
    public SpriteText _EventEnded;

	[SerializeField]
	private GlobalText _TopLabel;
	[SerializeField]
	private GlobalText _TopLabelShadow;
	[SerializeField]
	private GlobalText _BottomLabel;
	[SerializeField]
	private GlobalText _BottomLabelShadow;

    public GameObject _CurrRewardMark;
    public GameObject _CurrRewardAni;
    public GameObject _CurrRewardSelectionFinger;

    public List<RewardIcon> _RewardIconList;

    public SpriteText _BellCount;
    private int m_nBellCountInt = 0;
    /// <summary>
    /// The setter refreshes the label with "N0", e.g. 1000000 becomes 1,000,000 under a culture
    /// that uses comma groups, so assign through the property.
    /// </summary>
    public int BellCount
    {
        get { return m_nBellCountInt; }
        set
        {
            m_nBellCountInt = value;
            _BellCount.Text = m_nBellCountInt.ToString("N0");
        }
    }

    public EventBallFrame[] _frameList;

    /// <summary>
    /// With -1 no frame index matches, so every frame is marked notyet and the mark stays hidden;
    /// this is what OnEnable shows before any message.
    /// </summary>
    private int _curIndex = -1;

    public static LpBlockCollectionEvent_Cosmos pInstance
    {
        get;
        private set;
    }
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

    public void OnEnable()
    {
        ResetItemEventType();
    }

    public void EventMainInit(XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC msg)
    {
		SetGlobalText(_TopLabel, ELpUITextGuid.TEXT_COSMOS_DESC_01);
		SetGlobalText(_TopLabelShadow, ELpUITextGuid.TEXT_COSMOS_DESC_01);
		SetGlobalText(_BottomLabel, ELpUITextGuid.TEXT_COSMOS_DESC_02);
		SetGlobalText(_BottomLabelShadow, ELpUITextGuid.TEXT_COSMOS_DESC_02);

        // On an exchange day the ended text replaces the date range.
        if(msg.isExchangeDay)
		{
			_EventDay.gameObject.SetActive(false);
			_EventEnded.gameObject.SetActive(true);
			_EventEnded.Text = StringValues.Terminated;
		}
		else
		{
			_EventDay.gameObject.SetActive(true);
			_EventEnded.gameObject.SetActive(false);

			// Two-digit padding, e.g. month 7, day 1 to month 7, day 31 gives "07/01 ~ 07/31".
			_EventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay,
				msg.endMon, msg.endDay);
		}

        BellCount        = (int)msg.collectionCount;
        _curIndex = msg.curSeq;

        Debug.Log("LpBlockColliectionEvent_Cosmos::EventMainInit() msg count = " + msg.vecRewardInfo.Count +
            ", my count = " + _frameList.Length);

        var rewardInfoList = msg.vecRewardInfo;

        // Frames and icons are filled only up to their own sizes, so surplus entries are dropped,
        // and frames beyond the message's count keep their earlier values.
        for (int i = 0; i < rewardInfoList.Count; ++i)
        {
            var info = rewardInfoList[i];
            if (i < _frameList.Length)
            {
                _frameList[i].SetBellRequire((int)info.price);
                _frameList[i].rewardIndex = info.seq;
            }

            if (i < _RewardIconList.Count)
            {
                _RewardIconList[i].PerformRewardIcon(
                    info.rewardType,
                    info.rewardParam);
            }
        }

        // Runs after the counts are set so the current frame's look uses the new values.
        ResetItemEventType();
    }

    public void SetCurIndex(int index)
    {
        // Only stores the index; ResetItemEventType or OnEnable applies it to the frames.
        _curIndex = index;
    }

    public void ResetItemEventType()
    {
        _CurrRewardMark.SetActive(false);

        for (int i = 0; i < _frameList.Length; i++)
        {
            // With four frames and _curIndex 1, frame 0 is aleady, 1 current, and 2 and 3 notyet;
            // an index at or past the frame count makes none current and leaves the mark hidden.
            if (i < _curIndex)
            {
                _frameList[i].SetEventType(eRewardType.aleady);
            }
            else if (i == _curIndex)
            {
                _frameList[i].SetEventType(eRewardType.current);
                // The shared mark is reparented to the current frame's main button and placed at a
                // fixed local offset, so it moves with that button.
                _CurrRewardMark.transform.parent = _frameList[i]._mainButton.transform;
                _CurrRewardMark.transform.localPosition = new Vector3(-42f, -52f, -2f);
                _CurrRewardMark.SetActive(true);
                // E.g. 80 bells against a requirement of 120 hides the animation and finger; 120
                // or more shows them.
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
        LpLobbyControl.instance.OnCloseCommonLobbyState();
    }

	private void SetGlobalText(GlobalText kcGlobalText, ELpUITextGuid eUITextGuid)
	{
		if(null == kcGlobalText)
		{
			return;
		}
		
		if( null != kcGlobalText )
		{
			// The current language's slot is written only when the index fits the globalization
			// array; Text is set in either case so the label shows the string.
			int nIndex = GlobalText.GetLanguageIndex(LPUIManager.language);
			string strText = Bootstrap.instance.GetUIText(eUITextGuid);
			
			Debug.Log("LpBlockCollectionEvent::SetGlobalText() Text : " + strText);
			
			if (nIndex < kcGlobalText.globalization.Length)
				kcGlobalText.globalization[nIndex] = strText;
			kcGlobalText.Text = strText;
		}
		
	}
}
