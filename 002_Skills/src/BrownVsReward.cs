/*
 * Shows one reward marker on the Brown-versus track, in either its not-yet form or its received
 * form. SetBrownVsReward toggles paired objects so exactly one of the two forms is visible, writes
 * the win count into that form's label, and picks the reward icon animation from the reward type.
 */
using UnityEngine;


public class BrownVsReward : MonoBehaviour
{
	public GameObject _objectNotYet;
	public GameObject _objectReceived;
	public SpriteText _notYetwinsCount;
	public SpriteText _receivedwinsCount;
	public PackedSprite _rewardIcon;
	public SpriteText _rewardCount;
	public GameObject _checkIcon;
	public GameObject _line;

	public void SetBrownVsReward(bool rewarded, string winsCount, int rewardType, int rewardCount)
	{
		// When rewarded, the count label and line are hidden and the check icon is shown;
		// otherwise the reverse.
		_objectNotYet.SetActive(!rewarded);
		_objectReceived.SetActive(rewarded);
		_rewardCount.gameObject.SetActive(!rewarded);
		_checkIcon.SetActive(rewarded);
		_line.SetActive(!rewarded);

		if (rewarded)
		{
			_receivedwinsCount.Text = winsCount;
			// Received rewards draw their icon at half opacity, while unreceived ones reset it to
			// full opacity, which also undoes an earlier dimming when the marker is reused.
			_rewardIcon.SetColor(new Color(1.0f, 1.0f, 1.0f, 0.5f));
		}
		else
		{
 			_notYetwinsCount.Text = winsCount;
 			_rewardCount.Text = rewardCount.ToString();
			_rewardIcon.SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
		}

		// rewardType is cast to the server's reward enum. Each known value plays a matching
		// animation clip on the icon, and any other value plays notdefine, so every clip name used
		// here must exist on the icon sprite.
		switch ((XXP_TELRERO_V29_3_VsBrownRewardType)rewardType)
		{
		case XXP_TELRERO_V29_3_VsBrownRewardType.VBRWD_TP_CASH:
			_rewardIcon.PlayAnim("ruby");
			break;
		case XXP_TELRERO_V29_3_VsBrownRewardType.VBRWD_TP_HP:
			_rewardIcon.PlayAnim("heart");
			break;
		case XXP_TELRERO_V29_3_VsBrownRewardType.VBRWD_TP_TREASUREKEY:
			_rewardIcon.PlayAnim("key");
			break;
		case XXP_TELRERO_V29_3_VsBrownRewardType.VBRWD_TP_POPCOIN:
			_rewardIcon.PlayAnim("coin");
			break;
		case XXP_TELRERO_V29_3_VsBrownRewardType.VBRWD_TP_ITEM_LASTSPURT:
			_rewardIcon.PlayAnim("lastbonus");
			break;
		case XXP_TELRERO_V29_3_VsBrownRewardType.VBRWD_TP_ITEM_MULTIPLIER:
			_rewardIcon.PlayAnim("multi");
			break;
		case XXP_TELRERO_V29_3_VsBrownRewardType.VBRWD_TP_ITEM_EASYCOMBO:
			_rewardIcon.PlayAnim("easycombo");
			break;
		case XXP_TELRERO_V29_3_VsBrownRewardType.VBRWD_TP_ITEM_COLORSPLASH:
			_rewardIcon.PlayAnim("splash");
			break;
		case XXP_TELRERO_V29_3_VsBrownRewardType.VBRWD_TP_ITEM_TIMEPLUS:
			_rewardIcon.PlayAnim("timeplus");
			break;
		case XXP_TELRERO_V29_3_VsBrownRewardType.VBRWD_TP_ITEM_COMBINATION:
			_rewardIcon.PlayAnim("combi");
			break;
		case XXP_TELRERO_V29_3_VsBrownRewardType.VBRWD_TP_ITEM_SPECIALCANDY:
			_rewardIcon.PlayAnim("supercandy");
			break;
		case XXP_TELRERO_V29_3_VsBrownRewardType.VBRWD_TP_PET_NORMAL:
			_rewardIcon.PlayAnim("normalminimon");
			break;
		case XXP_TELRERO_V29_3_VsBrownRewardType.VBRWD_TP_PET_PREMIUM:
			_rewardIcon.PlayAnim("premiumminimon");
			break;
		default:
			_rewardIcon.PlayAnim("notdefine");
			break;
		}
	}
}
