/*
 * Represents one reward entry in an event screen. A click opens a notice popup for the entry's
 * reward URL, and SetRewardIcon shows the kind of reward by playing a named animation on the icon
 * sprite. A URL must be assigned through rewardURL before a click does anything.
 */
using UnityEngine;

public class EventFriendReward : MonoBehaviour {

	public UIButton _button;
	public PackedSprite _icon;
	public int _iconIndex = 0;
	
	/// <summary>
	/// Empty by default, so the button stays inert until rewardURL is given a non-empty value.
	/// </summary>
	private string _rewardURL = string.Empty;
	public string rewardURL
	{
		get{ return _rewardURL; }
		set{ _rewardURL = value; }
	}

	public void RewardButtonClicked()
	{
        Logger.Log("RewardButtonClicked()");

        if (_rewardURL == string.Empty)
			return;

		// The popup is opened through the shared lobby controller instance, which must exist when
		// the button is clicked.
		LpLobbyControl.instance.ShowNoticeUrlPopup(_rewardURL);
	}

	public void SetRewardIcon(int rewardType)
	{
		// The int is cast to the enum without a range check, so any value not matched below,
		// including unknown numbers, shows the "default" animation.
		switch ((NPCRankingEventRewardType)rewardType)
		{
			case NPCRankingEventRewardType.NRER_TP_CASH:
				_icon.PlayAnim("ruby");
				break;
			case NPCRankingEventRewardType.NRER_TP_HP:
				_icon.PlayAnim("heart");
				break;
			case NPCRankingEventRewardType.NRER_TP_TREASUREKEY:
				_icon.PlayAnim("key");
				break;
			case NPCRankingEventRewardType.NRER_TP_POPCOIN:
				_icon.PlayAnim("popcoin");
				break;
			case NPCRankingEventRewardType.NRER_TP_ITEM_LASTSPURT:
				_icon.PlayAnim("lastspurt");
				break;
			case NPCRankingEventRewardType.NRER_TP_ITEM_MULTIPLIER:
				_icon.PlayAnim("multiplier");
				break;
			case NPCRankingEventRewardType.NRER_TP_ITEM_EASYCOMBO:
				_icon.PlayAnim("easycombo");
				break;
			case NPCRankingEventRewardType.NRER_TP_ITEM_COLORSPLASH:
				_icon.PlayAnim("splash");
				break;
			case NPCRankingEventRewardType.NRER_TP_ITEM_TIMEPLUS:
				_icon.PlayAnim("timeplus");
				break;
			case NPCRankingEventRewardType.NRER_TP_ITEM_COMBINATION:
				_icon.PlayAnim("combination");
				break;
			case NPCRankingEventRewardType.NRER_TP_ITEM_SPECIALCANDY:
				_icon.PlayAnim("supercandy");
				break;
			case NPCRankingEventRewardType.NRER_TP_FRAME_31:
				_icon.PlayAnim("frame31");
				break;
			case NPCRankingEventRewardType.NRER_TP_LINEPLAY_COLLABO_COUPON:
				_icon.PlayAnim("lineplay_coupon");
				break;
			case NPCRankingEventRewardType.NRER_TP_PET_NORMAL:
				_icon.PlayAnim("minimon_n");
				break;
			case NPCRankingEventRewardType.NRER_TP_PET_PREMIUM:
				_icon.PlayAnim("minimon_p");
				break;
			case NPCRankingEventRewardType.NRER_TP_LINESTICKER:
				// The sticker icon is one animation with a frame per language: frame 0 for
				// Japanese and frame 1 for any other language. Pausing right after starting it
				// keeps that frame on screen instead of letting the animation run on.
				int lineStickerIndex = (LPUIManager.language == SystemLanguage.Japanese ? 0 : 1);
				_icon.PlayAnim("stamp", lineStickerIndex);
				_icon.PauseAnim();
				break;
			case NPCRankingEventRewardType.NRER_TP_PET_GOTCHA_SILVER:
				_icon.PlayAnim("minimon_gatcha_silver");
				break;
			case NPCRankingEventRewardType.NRER_TP_PET_GOTCHA_GOLD:
				_icon.PlayAnim("minimon_gatcha_gold");
				break;
			case NPCRankingEventRewardType.NRER_TP_PET_GOTCHA_PLATINUM:
				_icon.PlayAnim("minimon_gatcha_platinum");
				break;
			default:
				_icon.PlayAnim("default");
				break;
		}
	}
}
