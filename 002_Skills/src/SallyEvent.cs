/*
 * Drives the lobby panel for a collect-and-exchange event fed by two kinds of server message. Both
 * init methods fill the date range or an ended label, the collected count and the current step,
 * set up the reward frames, then call ResetItemEventType. ResetItemEventType marks each frame as
 * already taken, current or not yet based on _curIndex, and moves the current-step mark beside the
 * current frame. The latest live panel is exposed through the static instance, which is set on
 * Awake and init and cleared on destroy.
 */
using UnityEngine;
using System.Collections.Generic;


public class SallyEvent : CaramelBehaviour
{
	public		SpriteText		_eventDay;
	public		SpriteText		_eventEnded;
	public		GameObject		_curRewardMark;
	public		GameObject		_curRewardAni;

	public		List<RewardIcon>	_rewardIconList;

	public		SpriteText		_bellCount;
	private		int				_bellCountInt;
    public      EventBallFrame[] _frameList;
    /// <summary>
    /// Index of the current reward step; -1 means none, so every frame counts as not yet and the
    /// mark stays hidden.
    /// </summary>
    private     int             _curIndex = -1;

	private void Awake()
	{
		instance = this;
	}

	private void OnDestroy()
	{
		_eventDay = null;
		_eventEnded = null;
		_curRewardMark = null;
		_curRewardAni = null;
		
		_bellCount = null;

		instance = null;
	}
	
	public static SallyEvent instance
	{
		get;
		private set;
	}
	
	public int BellCount
	{
		get { return _bellCountInt; }
		set
		{
			_bellCountInt = value;
			// Formats with group separators, so 12345 shows as "12,345" under a culture that uses
			// commas.
			_bellCount.Text = _bellCountInt.ToString("N0");
		}
	}
	
	public void EventMainInit(XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC msg)
	{
		// Also sets the static instance here, so the panel being initialised becomes the one other
		// code reaches.
		instance = this;

		// 문구
		if(msg.isExchangeDay)
		{
			_eventDay.gameObject.SetActive(false);
			_eventEnded.gameObject.SetActive(true);
			_eventEnded.Text = StringValues.Terminated;
		}
		else
		{
			_eventDay.gameObject.SetActive(true);
			_eventEnded.gameObject.SetActive(false);
			// D2 pads to two digits, so month 3, day 7 through month 4, day 10 reads "03/07 ~
			// 04/10".
			_eventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}"
			                               , msg.startMon, msg.startDay, msg.endMon, msg.endDay );
		}
		
		// 벨카운트
		BellCount = (int)msg.collectionCount;

        // 현재 단계
        _curIndex = msg.curSeq;
		
		// 프레임
        Logger.Log("msg count = " + msg.vecRewardInfo.Count + ", my count = " + _frameList.Length);
        // The loop follows the message's entries and fills only the frames and icons that exist,
        // so a count mismatch leaves extra entries or extra frames untouched.
        for (int i = 0; i < msg.vecRewardInfo.Count; i++)
		{
			XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo info = msg.vecRewardInfo[i];
            if (i < _frameList.Length)
            {
                _frameList[i].SetBellRequire((int)info.price);
                _frameList[i].rewardIndex = info.seq;
            }

            if (i < _rewardIconList.Count)
            {
                _rewardIconList[i].PerformRewardIcon(info.rewardType, info.rewardParam);
            }
		}
		ResetItemEventType();
	}
	
	
	public void SallyMainInit(XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC msg)
	{
		// 문구
		if(msg.isExchangeDay)
		{
			_eventDay.gameObject.SetActive(false);
			_eventEnded.gameObject.SetActive(true);
			_eventEnded.Text = StringValues.Terminated;
		}
		else
		{
			_eventDay.gameObject.SetActive(true);
			_eventEnded.gameObject.SetActive(false);
			_eventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}"
			                               , msg.startMon, msg.startDay, msg.endMon, msg.endDay );
		}
		
		// 한알카운트
		BellCount = (int)msg.sallyBlockCount;
		
		// 현재 단계
		_curIndex = msg.curSeq;

		// 프레임
        Logger.Log("msg count = " + msg.rewardInfo.Length + ", my count = " + _frameList.Length);
        // Unlike EventMainInit, this path needs an exact count match; otherwise every frame is
        // hidden rather than partly filled.
        if (msg.rewardInfo.Length == _frameList.Length)
        {
            for (int i = 0; i < msg.rewardInfo.Length; i++)
            {
                XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo info = msg.rewardInfo[i];
                _frameList[i].SetBellRequire((int)info.price);

                _frameList[i].rewardIndex = info.seq;
            }
        }
        else
        {
            for (int i = 0; i < _frameList.Length; ++i)
            {
                _frameList[i].gameObject.SetActive(false);
            }
        }

		ResetItemEventType();
	}
	
	public void SetCurIndex(int index)
    {
        // This only stores the index; ResetItemEventType must be called after it for the frames to
        // show the change.
        _curIndex = index;
	}


	public void ResetItemEventType()
	{
		_curRewardMark.SetActive(false);
		
		for (int i = 0; i < _frameList.Length; ++i)
		{
			if (i < _curIndex)
			{
				_frameList[i].SetEventType(eRewardType.aleady);
			}
			else if (i == _curIndex)
			{
				_frameList[i].SetEventType(eRewardType.current);

				Vector3 v = _frameList[i].transform.localPosition;
				// Places the mark down and to the left of the current frame, with a fixed z of -2
				// so it draws in its own layer.
				v.x -= 37.0f;
				v.y -= 51.0f;
				v.z = -2f;
				
				_curRewardMark.transform.localPosition = v;
				_curRewardMark.SetActive(true);
				
				// 한알 모이기 애니메이션
				if (BellCount >= _frameList[i].GetBellRequire())
				{
					_curRewardAni.SetActive(true);
					_curRewardAni.animation.Play();
				}
				else
				{
					_curRewardAni.SetActive(false);
					_curRewardAni.animation.Stop();
				}
			}
			else
			{
				_frameList[i].SetEventType(eRewardType.notyet);
			}
		}
	}

	void OnCloseButtonClicked()
	{
		Logger.Log("OnCloseButtonClicked");

        LpLobbyControl.instance.OnCloseCommonLobbyState();
	}
	
	void OnViewButtonClicked()
	{
		Logger.Log("OnViewButtonClicked");

		Speaker.instance.Play(SoundTags.Button);

		// 인게임 HELP P6
		GameObject prefabHelpTip = Resources.Load("Prefabs/HelpTip") as GameObject;
		GameObject helpTip = Instantiate(prefabHelpTip) as GameObject;
		helpTip.name = "HelpTip";
		// Puts the help tip at a fixed local position, 10 units lower in z than this panel.
		helpTip.transform.localPosition = new Vector3(320.0f, -480.0f, transform.position.z - 10.0f);

		HelpTip ht = helpTip.GetComponent<HelpTip>();
		ht.ShowHelpCandyBlock();
	}
}
