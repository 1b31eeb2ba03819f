using UnityEngine;

/// <summary>
/// One reward slot of a quest collection event screen: the reward base sprite (tinted and set to
/// a frame by the screen) and its count.
/// </summary>
public class QuestCollectionEventReward : MonoBehaviour
{
	[SerializeField] PackedSprite _rewardBase = null;
	[SerializeField] SpriteText _count = null;

	public void SetReward(XXP_TELRERO_V31_7_QuestCollectionRewardInfo info)
	{
		_count.Text = "X" + info.rewardCount.ToString();
	}

	public void SetBGColor(Color color)
	{
		_rewardBase.SetColor(color);
	}

	public void SetBGState(int state)
	{
		_rewardBase.PlayAnim(0);
		_rewardBase.SetCurFrame(state);
		_rewardBase.PauseAnim();
	}

	public PackedSprite GetRewardBase()
	{
		return _rewardBase;
	}

	public Vector3 GetRewardBasePosition()
	{
		return _rewardBase.transform.position;
	}
}
