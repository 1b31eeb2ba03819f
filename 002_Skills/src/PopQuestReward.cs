/*
 * Shows one floor reward as an icon animation and an "xN" count. Awake sets a placeholder icon and
 * "x0", and SetRewardTypeCount picks the icon from the reward type. For pet, gift package and pet
 * gotcha types, rewardParam selects the icon variant and the count shows 1; for other known types
 * rewardParam is the count.
 */
using UnityEngine;

public class PopQuestReward : MonoBehaviour 
{
	public SpriteText _floorCount;
	public PackedSprite _rewardIcon;
	public SpriteText _rewardCount;
	
	public void Awake ()
	{
		_rewardIcon.PlayAnim("notdefine");
		
		_rewardCount.Text = "x0";
	}
	
	public void SetRewardTypeCount(int rewardType, uint rewardParam)
	{
		int rewardCount = (int)rewardParam;
		
		switch ((QuestRewardType)rewardType) {
		case QuestRewardType.QR_TP_CASH:
			_rewardIcon.PlayAnim("ruby");
			break;
		case QuestRewardType.QR_TP_HP:
			_rewardIcon.PlayAnim("heart");
			break;
		case QuestRewardType.QR_TP_TREASUREKEY:
			_rewardIcon.PlayAnim("key");
			break;
		case QuestRewardType.QR_TP_POPCOIN:
			_rewardIcon.PlayAnim("coin");
			break;
		case QuestRewardType.QR_TP_ITEM_LASTSPURT:
			_rewardIcon.PlayAnim("lastbonus");
			break;
		case QuestRewardType.QR_TP_ITEM_MULTIPLIER:
			_rewardIcon.PlayAnim("multi");
			break;
		case QuestRewardType.QR_TP_ITEM_EASYCOMBO:
			_rewardIcon.PlayAnim("easycombo");
			break;
		case QuestRewardType.QR_TP_ITEM_COLORSPLASH:
			_rewardIcon.PlayAnim("splash");
			break;
		case QuestRewardType.QR_TP_ITEM_TIMEPLUS:
			_rewardIcon.PlayAnim("timeplus");
			break;
		case QuestRewardType.QR_TP_ITEM_COMBINATION:
			_rewardIcon.PlayAnim("combi");
			break;
		case QuestRewardType.QR_TP_ITEM_SPECIALCANDY:
			_rewardIcon.PlayAnim("supercandy");
			break;
		case QuestRewardType.QR_TP_PET:
			// A pet with param 5 shows platinumminimon and "x1".
			if(rewardCount == 4)
			{
				_rewardIcon.PlayAnim("normalminimon");
			}
			else if(rewardCount == 5)
			{
				_rewardIcon.PlayAnim("platinumminimon");
			}
			else
			{
				_rewardIcon.PlayAnim("notdefine");
			}
			rewardCount = 1;
			break;
		case QuestRewardType.QR_TP_GIFT_PACKAGE:
			if(rewardCount == 1)
			{
				_rewardIcon.PlayAnim("normalpackage");
			}
			else if(rewardCount == 2)
			{
				_rewardIcon.PlayAnim("premiumpackage");
			}
			else
			{
				_rewardIcon.PlayAnim("notdefine");
			}
			rewardCount = 1;
			break;
		case QuestRewardType.QR_TP_PET_GOTCHA:
			if(rewardCount == 2)
			{
				_rewardIcon.PlayAnim("goldminimon");
			}
			else if(rewardCount == 3)
			{
				_rewardIcon.PlayAnim("platinumminimon");
			}
			else
			{
				_rewardIcon.PlayAnim("notdefine");
			}
			rewardCount = 1;
			break;
		// An unknown type shows its own type number as the count, so type 99 reads "x99".
		default:
			_rewardIcon.PlayAnim("notdefine");
			rewardCount = rewardType;
			break;
		}
		
		_rewardCount.Text = "x" + rewardCount.ToString();
	}
}
