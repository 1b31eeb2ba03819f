/*
 * Drives the cherry-blossom collection popup. EventMainInit loads either the dates or an ended
 * notice, then the held count, the current reward sequence and the per-frame requirements from the
 * server message. ResetItemEventType then redraws every reward frame from _curIndex and BellCount.
 * The static instance, set in Awake and cleared in OnDestroy, lets other code read the count.
 */
using System.Collections.Generic;
using UnityEngine;


public class CherryBlossomEvent : CaramelBehaviour {
	public SpriteText _eventDay;
	public SpriteText _eventEnded;

	public GameObject _curRewardMark;
	public GameObject _curRewardAni;
	public GameObject _curRewardSelectionFinger;
	public List<RewardIcon> _rewardIconList;

	public SpriteText _bellCount;
	private int _bellCountInt;

	public EventBallFrame[] _frameList;
	/// <summary>
	/// Stays -1 until a message or SetCurIndex sets it; at -1 no frame is current or received, so
	/// all frames show as not yet.
	/// </summary>
	private int _curIndex = -1;
	static public CherryBlossomEvent instance { get; private set; }

	void Awake() { instance = this; }
	void OnDestroy() {
		_eventDay = null;
		_eventEnded = null;
		_curRewardMark = null;
		_curRewardAni = null;
		_bellCount = null;

		instance = null;
	}

	/// <summary>
	/// The setter keeps the int and the label in step; assigning it does not redraw the frames.
	/// </summary>
	public int BellCount {
		get {
			return _bellCountInt;
		}
		set {
			_bellCountInt = value;
			_bellCount.Text = _bellCountInt.ToString("N0");
		}
	}

	public void OnEnable() {
		ResetItemEventType();
	}

	public void EventMainInit(XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC msg) {

		// 이벤트 기간은 DB에서 받은 정보로 설정
		if (msg.isExchangeDay) {
			_eventDay.gameObject.SetActive(false);
			_eventEnded.gameObject.SetActive(true);
			_eventEnded.Text = StringValues.Terminated;
		}
		else {
			_eventDay.gameObject.SetActive(true);
			_eventEnded.gameObject.SetActive(false);
			_eventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
		}

		// 보유 벨 수
		BellCount = (int)msg.collectionCount;

		// 받은 리워드 index
		_curIndex = msg.curSeq;

		Logger.Log("msg count = " + msg.vecRewardInfo.Count + ", my count = " + _frameList.Length);

		// 보상 정보 셋업. 벨 용량, 보상 타입, 보상 파라매터
		for (int i = 0; i < msg.vecRewardInfo.Count; ++i) {
			XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo reward = msg.vecRewardInfo[i];

			// Server entries beyond the frames or icons in the scene are skipped, and frames
			// without an entry keep their old settings.
			if (i < _frameList.Length) {
				_frameList[i].SetBellRequire((int)reward.price);
				_frameList[i].rewardIndex = reward.seq;
			}

			if (i < _rewardIconList.Count) {
				_rewardIconList[i].PerformRewardIcon(reward.rewardType, reward.rewardParam);
			}
		}

		ResetItemEventType();
	}

	public void SetCurIndex(int index) {
		_curIndex = index;
	}

	public void ResetItemEventType() {
		_curRewardMark.SetActive(false);

		for (int i = 0; i < _frameList.Length; ++i) {
			
			// For example, with five frames and _curIndex 2, frames 0 and 1 get aleady, frame 2
			// gets current and has the marker moved onto its button, and frames 3 and 4 get
			// notyet.
			if (i < _curIndex) {
				_frameList[i].SetEventType(eRewardType.aleady);
			}
			else {
				if (i == _curIndex) {
					_frameList[i].SetEventType(eRewardType.current);

					_curRewardMark.transform.parent = _frameList[i]._mainButton.transform;
					_curRewardMark.transform.localPosition = new Vector3(-37, -49, -2);
					_curRewardMark.SetActive(true);

					// The animation and finger appear only when the held count meets the current
					// frame's requirement, for example 120 bells against a requirement of 100.
					if (BellCount >= _frameList[i].GetBellRequire()) {
						_curRewardAni.SetActive(true);
						_curRewardAni.animation.Play();
						_curRewardSelectionFinger.SetActive(true);

					} else {
						_curRewardAni.SetActive(false);
						_curRewardAni.animation.Stop();
						_curRewardSelectionFinger.SetActive(false);
					}
				}
				else {
					_frameList[i].SetEventType(eRewardType.notyet);
				}
			}
		}
	}

	void OnCloseButtonClicked() {
		Logger.Log("OnCloseButtonClicked");

		LpLobbyControl.instance.OnCloseCommonLobbyState();
	}
}
