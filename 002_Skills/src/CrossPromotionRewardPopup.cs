/*
 * Shows a fixed cross-promotion reward notice that points to the mailbox. It is queued like the
 * other reward popups, at the camera position moved 30 units along z, and stays hidden until the
 * controller shows it.
 */
using UnityEngine;

public class CrossPromotionRewardPopup : MonoBehaviour {

	public SpriteText	_desc;
	public SpriteText	_desc_shadow;

	public void ShowPopup(XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC msg)
	{
		Logger.Log("XXP_TELRERO_V31_BrownLuvConyEventRewardToC");

		this.gameObject.transform.parent = null;

		Vector3 temp = Camera.main.transform.position;
		temp.z += 30;

		var str = StringValues.CrossPromotionRewardReceive + "\n";
	

		str += StringValues.ChristMasRewardCheckMailBox;

		_desc.Text = _desc_shadow.Text = str;

		Caramel.instance.controller.PushNotification(this.transform, temp);
		this.gameObject.SetActive(false);
	}
	/// <summary>
	/// OK pumps the notification queue, then opens the message view through the lobby control
	/// before destroying the popup.
	/// </summary>
	void OnOkButtonClicked()
	{
		Logger.Log("LastLeagueReward >> OnCloseButtonClicked");
		Speaker.instance.Play(SoundTags.Close);
		Caramel.instance.controller.PumpNotification();
		LpLobbyControl.instance.OnMessageButtonClicked();
		Destroy(this.gameObject);
	}

	void OnCloseButtonClicked()
	{
		// Closing this way advances the notification queue and destroys the popup.
		Caramel.instance.controller.PumpNotification();
		Destroy(this.gameObject);
	}
}
