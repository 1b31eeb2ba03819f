/*
 * Builds the Brown-versus popup from a server message: date range, goal score, win count, a
 * profile frame, a progress bar, and one marker per reward placed along a horizontal track. Marker
 * x positions scale each reward's win count against the last reward's win count over the START_POS
 * to END_POS span, and the bar fills by the same ratio. Markers from an earlier ShowPopup are
 * destroyed before new ones are made, so calling it again rebuilds them rather than stacking them.
 * While shown, the popup is parented to the lobby item shop; closing moves it back under /popups.
 */
using System.Collections.Generic;

using UnityEngine;


public class BrownVsInfoPopup : CaramelBehaviour
{
	/// <summary>
	/// Local x range of the reward track; the span between the two ends is 446 units.
	/// </summary>
	public const float START_POS = -223.0f;
	public const float END_POS = 223.0f;

	public SpriteText _eventDate;
	public PackedSprite _brownProfile;
	public SpriteText _goalScore;
	public SpriteText _winCount;
	public SpriteText _winCount_shadow;
	public UIProgressBar _progressBar;
	public BrownVsReward _brownVsRewardPrefab;
	public Transform _winsInfo;

	private List<BrownVsReward> _brownVsRewardList = new List<BrownVsReward>();

	public void ShowPopup(XXP_TELRERO_V29_3_VsBrownEventInfoToC msg)
	{
		string message = string.Format("brownID = {0}, goalScore = {1}, wincount = {2}, vsBrownRewardInfoList.count = {3} ",
			msg.brownID, msg.goalScore, msg.winCount, msg.VsBrownRewardInfoList.Count);
		Logger.Log(message);

		gameObject.SetActive(true);

		transform.parent = LpLobbyControl.instance.itemShop.transform;
		transform.localPosition = new Vector3(2.824219f, -7.691833f, -89.0f);

		// Two-digit fields, so month 3 and day 5 display as 03/05.
		_eventDate.Text = string.Format("{0:D2}/{1:D2}~{2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
		_goalScore.Text = msg.goalScore.ToString("N0");

		int winCount = msg.winCount;
		_winCount_shadow.Text = _winCount.Text = winCount.ToString();

		if (SystemLanguage.Japanese == LPUIManager.language)
		{
			_winCount.transform.localPosition = new Vector3(7.0f, 1.7f, -2.0f);
		}
		else
		{
			_winCount.transform.localPosition = new Vector3(70.0f, 1.7f, -2.0f);
		}

		// Frames are zero-based while brownID starts at 1, so brownID 1 selects frame 0.
		_brownProfile.SetFrame(0, msg.brownID-1);

		int rewardCount = msg.VsBrownRewardInfoList.Count;
		// The last entry's win count is taken as the track's full length, so the list must hold at
		// least one entry, and a reward with more wins than the last one lands beyond END_POS.
		int lastRewardWinCount = msg.VsBrownRewardInfoList[rewardCount - 1].winCount;

		float distance = END_POS - START_POS;
		// With the last reward at 10 wins, each win spans 44.6 units, so a reward at 5 wins sits
		// at x = -223 + 223 = 0.
		float distancePerCount = distance / lastRewardWinCount;

		float progressPos = 0.0f;
		if (lastRewardWinCount > 0)
		{
			// For example, 5 wins out of 10 gives 0.5; the ratio is not clamped here, so 15 wins
			// gives 1.5.
			progressPos = winCount / (float)lastRewardWinCount;
		}
		else
		{
			Logger.LogError("lastRewardWinCount less than 0");
		}

		_progressBar.Value = progressPos;

		foreach (BrownVsReward vsReward in _brownVsRewardList)
		{
			if (null != vsReward)
			{
				Destroy(vsReward.gameObject);
			}
		}
		_brownVsRewardList.Clear();

		for (int i = 0; i < msg.VsBrownRewardInfoList.Count; ++i)
		{
			BrownVsReward newBrownVsReward = Instantiate(_brownVsRewardPrefab) as BrownVsReward;
			Logger.Log("i = " + i + " winCount = " + msg.VsBrownRewardInfoList[i].winCount);
			if (null != newBrownVsReward)
			{
				newBrownVsReward.name = "BrownVsReward_" + i.ToString();
				newBrownVsReward.transform.parent = _winsInfo;
				float posX = START_POS + (distancePerCount * (float)msg.VsBrownRewardInfoList[i].winCount);
				newBrownVsReward.transform.localPosition = new Vector3(posX, -86.5f, -3.0f);
				newBrownVsReward.DoActiveTask(delegate
				{
					newBrownVsReward.SetBrownVsReward(msg.VsBrownRewardInfoList[i].isAlreadyRewared,
						msg.VsBrownRewardInfoList[i].winCount.ToString(),
						msg.VsBrownRewardInfoList[i].rewardType,
						(int)msg.VsBrownRewardInfoList[i].rewardCount);
				});

				// Only the final marker hides its connecting line.
				if (i == msg.VsBrownRewardInfoList.Count - 1)
				{
					newBrownVsReward._line.SetActive(false);
				}

				_brownVsRewardList.Add(newBrownVsReward);
			}
		}
	}

	private void OnRefreshButtonClicked()
	{
		Logger.Log("OnRefreshButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
	}

	private void OnInfoButtonClicked()
	{
		Logger.Log("OnInfoButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		Caramel.instance.controller.LaunchWeb(" ", StringValues.InfoBrownVs);
	}

	private void OnCloseButtonClicked()
	{
		Logger.Log("OnCloseButtonClicked");
		Speaker.instance.Play(SoundTags.Close);
		gameObject.SetActive(false);

		GameObject popups = GameObject.Find("/popups");
		if (null != popups)
		{
			transform.parent = popups.transform;
		}
	}
}
