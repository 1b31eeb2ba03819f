/*
 * Builds a daily league result notice from the ranking, queues it under the lobby main board and
 * routes the OK button through a swappable delegate. A first-place result with a frame reward
 * takes two presses: the first swaps in the champion text, and the second closes the popup and
 * opens the frame window. Every other result closes on the first press.
 */
using UnityEngine;

public class DailyLeagueRewardPopup : CaramelBehaviour {
	public GlobalText _description;
	public GlobalText _descriptionShadow;
	private bool isRewardedFrame = false;

	private delegate void OkButtonDelegate();
	private OkButtonDelegate _okbuttonDelegate;

	public void PopupLeagueReward(XXP_TELRERO_V30_9_RewardLeagueToC msg) {
		Debug.Log("PopupLeagueReward");
		isRewardedFrame = msg.isRewardedFrame;
		// Ranks 1 to 3 and ranks 4 to 50 use different format strings, each filled with month,
		// day, rank and reward text. Any rank above 50 gets a fixed message with no reward.
		if (msg.ranking <= 50) {
			if (msg.ranking <= 3) {
				_description.Text = string.Format(StringValues.DailyLeagueReward, 
                msg.mon.ToString(), msg.day.ToString(), 
                msg.ranking.ToString(),
                GetDailyLeagueRewardString(msg.rewardType, (int)msg.rewardCount)
            );
			} else {
				_description.Text = string.Format(StringValues.DailyLeagueReward4to50, msg.mon.ToString(), msg.day.ToString(), msg.ranking.ToString(),
                GetDailyLeagueRewardString(msg.rewardType, (int)msg.rewardCount));
			}
		} else {
			_description.Text = StringValues.DailyLeagueRewardGreaterThan50th;
		}

		// The delegate is set only here, so PopupLeagueReward must run before the OK button is
		// used.
		if (msg.ranking == 1 && isRewardedFrame) {
			_okbuttonDelegate = ShowChampionPopup;
		} else {
			_okbuttonDelegate = ClosePopup;
		}
		
    	_descriptionShadow.Text = _description.Text;

    	gameObject.transform.parent = LpLobbyControl.instance._mainBoard;

        Caramel.instance.controller.PushNotification(this.transform, new Vector3(0, -64f, -90));
        this.gameObject.SetActive(false);
	}

	void ShowChampionPopup()
	{
		_description.Text = StringValues.DailyLeagueReward_Champion;
    	_descriptionShadow.Text = _description.Text;
    	_okbuttonDelegate = ClosePopupAndOpenFrameWindow;
	}

	void ClosePopup() {
		Caramel.instance.controller.PumpNotification();
		Speaker.instance.Play(SoundTags.Close);
		Destroy(this.gameObject);
	}

	void ClosePopupAndOpenFrameWindow() {
		Speaker.instance.Play(SoundTags.Close);
		ClosePopup();
		LpLobbyControl.instance.OpenFrameWindow();
	}

	void OnOkButtonClicked() {
		Speaker.instance.Play(SoundTags.Button);
		_okbuttonDelegate();
	}

	string GetDailyLeagueRewardExtraTypeString(int extraType) {
		switch (extraType) {
			case 1: return StringValues.String_Silver;
			case 2: return StringValues.String_Gold;
			case 3: return StringValues.String_Platinum;
			default: return string.Empty;
		}
	}

	/// <summary>
	/// rewardCount is passed in as extraType. A count of 2 with type 800 therefore formats the
	/// coupon string with the gold label, and counts outside 1 to 3 give an empty label.
	/// </summary>
	string GetDailyLeagueRewardString(int rewardType, int extraType) {
        string extraString = GetDailyLeagueRewardExtraTypeString(extraType);
    	switch (rewardType) {
			case 1: return StringValues.Ruby;
			case 800: return string.Format(StringValues.String_MinimonCoupon, extraString);
			case 900: return string.Format(StringValues.String_MinimonCoupon, string.Format(StringValues.String_NStar, "3"));
			default: return string.Empty;
		}
    }
}
