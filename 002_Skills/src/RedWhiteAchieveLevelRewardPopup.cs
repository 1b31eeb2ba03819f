/*
 * Builds a lobby notification for three kinds of raid step rewards: reaching the final step,
 * reaching a step, and a team reward. Each ShowPopup overload keeps the reward type, builds a main
 * and a sub text for its message kind, and hands itself to the notification controller at the
 * lobby popup anchor. The OK handler releases the next notification, tells the lobby, and opens
 * the window that matches the reward's icon type before destroying the popup.
 */
using UnityEngine;


public class RedWhiteAchieveLevelRewardPopup : MonoBehaviour
{
	public SpriteText _mainDesc;
	public SpriteText _mainDesc_shadow;
	public SpriteText _subDesc;
	public SpriteText _subDesc_shadow;

	/// <summary>
	/// Kept from the message so OnOkButtonClicked can choose which lobby window to open.
	/// </summary>
	private int _rewardType;

	public void ShowPopup(XXP_TELRERO_V40_0_RaidEventNotifyFinalStepRewardToC msg)
	{
		_rewardType = msg.rewardType;

		string mainDesc = GetMainDesc(msg); 
		string subDesc = GetSubDesc(msg); 

		_ShowPopup(mainDesc, subDesc);
	}

	public void ShowPopup(XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC msg)
	{
		_rewardType = msg.rewardType;

		string mainDesc = GetMainDesc(msg); 
		string subDesc = GetSubDesc(msg); 

		_ShowPopup(mainDesc, subDesc);
	}

	public void ShowPopup(XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC msg)
	{
		_rewardType = msg.rewardType;

		string mainDesc = GetMainDesc(msg); 
		string subDesc = GetSubDesc(msg); 

		_ShowPopup(mainDesc, subDesc);
	}

	private void _ShowPopup(string mainDesc, string subDesc)
	{
		// parent detach 
		gameObject.transform.parent = null;

		// calc position 
		Vector3 pos = LpLobbyControl.instance.PopupAnchor.position;
		// Pushes the popup 70 units along z from the anchor.
		pos.z += 70.0f;

		_mainDesc.Text = _mainDesc_shadow.Text = mainDesc;
		_subDesc.Text = _subDesc_shadow.Text = subDesc;

		// show 
		Caramel.instance.controller.PushNotification(transform, pos);   
		// The popup is deactivated right after being queued; the notification controller handles
		// it from here.
		gameObject.SetActive(false);
	}

	private string GetMainDesc(XXP_TELRERO_V40_0_RaidEventNotifyFinalStepRewardToC msg)
	{
		return StringValues.RaidRedWhiteAchieveMaxLevel_Main;
	}

	private string GetSubDesc(XXP_TELRERO_V40_0_RaidEventNotifyFinalStepRewardToC msg)
	{
		// 몇칸 돌면 받을수 있는가
		int moveCount = 10;

		// The final-step sub text is always formatted with the count of 10 set just above.
		return string.Format(StringValues.RaidRedWhiteAchieveMaxLevel_Sub,  moveCount);
	}

	private string GetMainDesc(XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC msg)
	{
		int level = (int)msg.currentStep;

		return string.Format(StringValues.RaidRedWhiteAchieveLevel_Main, level);
	}

	private string GetSubDesc(XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC msg)
	{
		int level = (int)msg.currentStep;
		int count = (int)msg.rewardCount;

		return string.Format(StringValues.RaidRedWhiteAchieveLevel_Sub, level, count);
	}

    private string GetMainDesc(XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC msg)
    {
        return string.Format(StringValues.RaidRedWhiteAchieveTeamWin_Main);
    }

    private string GetSubDesc(XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC msg)
    {
        return string.Format(StringValues.RaidRedWhiteAchieveTeamWin_Sub, msg.rewardCount);
    }

	private void OnOkButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);

		// The next queued notification is released before this popup is destroyed.
		Caramel.instance.controller.PumpNotification();	
		LpLobbyControl.instance.OnRedWhiteAchievePopupCloseNotification();

		RewardIcon.IconType type = RewardIcon.GetIconType(_rewardType);
		// Item, frame and minimon rewards open their matching lobby screen; any other icon type
		// just closes.
		switch (type)
		{
		case RewardIcon.IconType.ICON_TYPE_ITEM:
			LpLobbyControl.instance.OnMessageButtonClicked();
			break;
		case RewardIcon.IconType.ICON_TYPE_FRAME:
			LpLobbyControl.instance.OpenFrameWindow();
			break;
		case RewardIcon.IconType.ICON_TYPE_MINIMON:
			LpLobbyControl.instance.OnMinimonButtonClicked();
			break;
		}

		Destroy(gameObject);
	}

	private void OnCloseButtonClicked()
	{
		Caramel.instance.controller.PumpNotification();	
		// Closing skips the lobby callback and the window jump that OK performs.
		Destroy(gameObject);
	}
}
