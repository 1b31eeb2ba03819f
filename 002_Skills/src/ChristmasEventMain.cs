/*
 * Fills the event panel from one message: the date range, point progress, the current mission's
 * sprite and description, the decoration lines, the current reward preview and the state of each
 * reward base. The mission number drives nearly all of it, and a sixth mission whose goal is met
 * is handled as a seventh, completed state. Each call resets the visibility it later changes, so
 * calling InitChristMasEvent again refreshes the panel.
 */
using UnityEngine;

public class ChristmasEventMain : CaramelBehaviour {

	public PackedSprite[] _rewardBase;
	public SpriteText _eventDay;
	public SpriteText _questDesc;
	public SpriteText _questDesc_shadow;
	public GameObject _currentRewardMinimon;
	public GameObject _currentRewardFrame;
	public PackedSprite _currentRewradIcon;
	public SpriteText _currentRewradCount;
	public UIProgressBar _currentProgress;
	public SpriteText _currentProgressText;
	public SpriteText _currentProgressText_shadow;
	public PackedSprite _currentMission;
	public GameObject _currentMissionText;
	public GameObject _giftTitle;

	public GameObject linedeco1;
	public GameObject linedeco2;
	public GameObject linedeco3;
	public GameObject linedeco4;
	public GameObject linedeco5;
	public GameObject linedeco6;
	public GameObject linedeco7;

	public void InitChristMasEvent(XXP_LINEPANGPANG_V30_ValentineDayEventMainToC msg)
	{
		// D2 pads each number to two digits, so a start of month 3, day 5 shows as "03/05".
		_eventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
		_currentProgressText.Text = _currentProgressText_shadow.Text = string.Format("[#ffffff]{0:N0} [#ffed23]/ {1:N0}", msg.curPoint, msg.goalPoint);
		// The cast makes this a float division: 250 of 1000 points gives a bar value of 0.25.
		_currentProgress.Value = (float)msg.curPoint / msg.goalPoint;

		// Shows the icon and count again and hides the other reward objects, because missions 4
		// and 5 below swap them and an earlier call may have left them swapped.
		_currentRewradIcon.gameObject.SetActive(true);
		_currentRewradCount.gameObject.SetActive(true);
		_currentRewardMinimon.SetActive(false);
		_currentRewardFrame.SetActive(false);

		var animationIndex = 0;

		// The second PlayAnim argument and both positions depend on the language. Japanese uses
		// index 0 with its own offsets, and every other language uses index 1.
		if (LPUIManager.language == SystemLanguage.Japanese)
		{
			animationIndex = 0;
			_currentMissionText.transform.localPosition = new Vector3(20.8f, 82.2f, -1f);
			_currentMission.transform.localPosition = new Vector3(-172.5f,80.5f,-1f);
		}
		else
		{
			animationIndex = 1;
			_currentMissionText.transform.localPosition = new Vector3(48.8f, 81.2f, -1f);
			_currentMission.transform.localPosition = new Vector3(-150.9f,81.6f,-1f);
		}

		var missionNo = msg.missionNo;

		// Reaching the goal on mission 6 promotes it to 7. That shows the completion text, lights
		// all seven decorations and keeps sprite 6 as the mission frame.
		if (missionNo == 6 && msg.curPoint >= msg.goalPoint)
		{
			missionNo = 7;
		}

		if (missionNo < 7)
		{
			_currentMission.PlayAnim(missionNo, animationIndex);
			_currentMission.PauseAnim();

			_questDesc.Text = _questDesc_shadow.Text = msg.missionTitle;
		}
		else
		{
			_currentMission.PlayAnim(6, animationIndex);
			_currentMission.PauseAnim();

			_questDesc.Text = _questDesc_shadow.Text = StringValues.ChristMasEventComplete;		
		}

		linedeco1.SetActive(false);
		linedeco2.SetActive(false);
		linedeco3.SetActive(false);
		linedeco4.SetActive(false);
		linedeco5.SetActive(false);
		linedeco6.SetActive(false);
		linedeco7.SetActive(false);

		if (missionNo > 0)
			linedeco1.SetActive(true);
		if (missionNo > 1)
			linedeco2.SetActive(true);
		if (missionNo > 2)
			linedeco3.SetActive(true);
		if (missionNo > 3)
			linedeco4.SetActive(true);
		if (missionNo > 4)
			linedeco5.SetActive(true);
		if (missionNo > 5)
		{
			linedeco6.SetActive(true);
			linedeco7.SetActive(true);
		}

		switch (missionNo)
		{
		case 0:
			_currentRewradIcon.PlayAnim(0);
			_currentRewradCount.Text = "x5";
			break;

		case 1:
			_currentRewradIcon.PlayAnim(1);
			_currentRewradCount.Text = "x2";
			break;

		case 2:
			_currentRewradIcon.PlayAnim(2);
			_currentRewradCount.Text = "x3";
			break;

		case 3:
			_currentRewradIcon.PlayAnim(3);
			_currentRewradCount.Text = "x700";
			break;

		case 4:
			_currentRewradIcon.gameObject.SetActive(false);
			_currentRewradCount.gameObject.SetActive(false);
			_currentRewardMinimon.SetActive(true);
			break;

		case 5:
			_currentRewradIcon.gameObject.SetActive(false);
			_currentRewradCount.gameObject.SetActive(false);
			_currentRewardFrame.SetActive(true);
			break;

		case 6:
		case 7:
			_currentRewradIcon.PlayAnim(4);
			_currentRewradCount.Text = "x10";
			break;
		}

		// Bases up to and including the mission index play frame 1 and the rest play frame 0, so
		// with missionNo 2, bases 0, 1 and 2 get frame 1.
		for (var i = 0; i < _rewardBase.Length; i++)
		{
			if (i <= missionNo)
			{
				_rewardBase[i].PlayAnim(1);
			}
			else
			{
				_rewardBase[i].PlayAnim(0);
			}
		}
	}

	void OnCloseButtonClicked()
	{
		Logger.Log("OnCloseButtonClicked");
		LpLobbyControl.instance.OnCloseCommonLobbyState();
	}
}
