using UnityEngine;

/// <summary>
/// Base of the quest collection event screens: shows the period, the current mission and its
/// points, and gives each reward slot its state. Missions before msg.missionNo (0-based) are
/// completed, the current one is in progress until its points reach the goal.
/// </summary>
public class QuestCollectionEvent2 : CaramelBehaviour
{
	[SerializeField] protected SpriteText _period = null;
	[SerializeField] protected SpriteText _missionTitle = null;
	[SerializeField] protected SpriteText _point = null;
	[SerializeField] protected UIProgressBar _pointBar = null;
	[SerializeField] protected QuestCollectionEventReward[] _rewards = null;

	public virtual void InitializeUI(XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC msg, int missionCount = 0)
	{
		_period.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
		_missionTitle.Text = msg.missionTitle;
		_point.Text = string.Format("{0}/{1}", msg.curPoint, msg.goalPoint);
		_pointBar.Value = (0 < msg.goalPoint) ? (float)msg.curPoint / msg.goalPoint : 0f;

		int count = (null == _rewards) ? 0 : Mathf.Min(missionCount, _rewards.Length);
		for (int i = 0; i < count; i++)
		{
			QuestCollectionEventReward reward = _rewards[i];
			if (i < msg.rewardInfo.Count)
				reward.SetReward(msg.rewardInfo[i]);

			if (i < msg.missionNo || (i == msg.missionNo && msg.curPoint >= msg.goalPoint))
				OnRewardStateCompleted(reward, i);
			else if (i == msg.missionNo)
				OnRewardStateInprogress(reward, i);
			else
				OnRewardStateIncompleted(reward, i);
		}
	}

	protected virtual void OnRewardStateIncompleted(QuestCollectionEventReward go, int index)
	{
	}

	protected virtual void OnRewardStateInprogress(QuestCollectionEventReward go, int index)
	{
	}

	protected virtual void OnRewardStateCompleted(QuestCollectionEventReward go, int index)
	{
	}
}
