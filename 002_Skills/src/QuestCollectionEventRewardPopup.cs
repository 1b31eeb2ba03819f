using UnityEngine;

/// <summary>
/// Popup shown when a quest collection mission is rewarded: the mission (1-based) and the reward
/// item; closing destroys it.
/// </summary>
public class QuestCollectionEventRewardPopup : CaramelBehaviour
{
	public SpriteText _mission;
	public SpriteText _rewardItem;

	public void ShowPopup(XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC msg)
	{
		_mission.Text = (msg.missionNo + 1).ToString();
		_rewardItem.Text = msg.rewardItemId.ToString();
	}

	void OnCloseButtonClicked()
	{
		Destroy(gameObject);
	}
}
