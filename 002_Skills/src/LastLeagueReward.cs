/*
 * Fills the prize popup with rank and reward, hides it and queues it for the controller to show in
 * turn. OK shows the next popup, then destroys this one.
 */
using UnityEngine;

public class LastLeagueReward : MonoBehaviour
{
	public SpriteText _rank;
	public SpriteText _reward;

	public void ShowRewardPopup(XXP_LINEPANGPANG_V8_LeaguePrizeToC msg)
	{
		_rank.Text = msg.rank.ToString("N0");
		_reward.Text = msg.rewardCount.ToString("N0");

		Vector3 temp = Camera.main.transform.position;
		temp.z += 30;
		Caramel.instance.controller.PushNotification(this.transform, temp);
		this.gameObject.SetActive(false);
	}

	void OnOkButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		Caramel.instance.controller.PumpNotification();
		Destroy(this.gameObject);
	}
}
