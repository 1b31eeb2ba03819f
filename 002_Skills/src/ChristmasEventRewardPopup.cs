/*
 * Builds a reward notice from the mission number and detaches the popup from its parent. It then
 * queues the popup with the controller at the camera position moved 30 units along z and hides it
 * until shown. Closing pumps the queue and destroys the popup.
 */
using UnityEngine;

public class ChristmasEventRewardPopup : MonoBehaviour {

	public SpriteText	_desc;
	public SpriteText	_desc_shadow;

	public void ShowPopup(XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC msg)
	{
		Logger.Log("ChristmasEventRewardPopup");

		this.gameObject.transform.parent = null;

		Vector3 temp = Camera.main.transform.position;
		temp.z += 30;

		var str = StringValues.ChristMasRewardReceive + "\n";

		// Mission numbers outside 0 to 6 leave only the receive line.
		switch(msg.missionNo)
		{
		case 0:
		case 1:
		case 2:
		case 3:
		case 6:
			str += StringValues.ChristMasRewardCheckMailBox;
			break;

		case 4:
			str += StringValues.ChristMasRewardCheckMinimon;
			break;

		case 5:
			str += StringValues.ChristMasRewardCheckFrame;
			break;

		}

		_desc.Text = _desc_shadow.Text = str;

		Caramel.instance.controller.PushNotification(this.transform, temp);
		this.gameObject.SetActive(false);
	}

	void OnCloseButtonClicked()
	{
		Logger.Log("LastLeagueReward >> OnCloseButtonClicked");
		Speaker.instance.Play(SoundTags.Close);
		Caramel.instance.controller.PumpNotification();
		Destroy(this.gameObject);
	}
}
