/*
 * Shows the coin and cash a star point exchange gave. The popup is handed to the controller's
 * PushNotification at the main camera's position plus 30 on z, then hidden. OK calls
 * PumpNotification and destroys it.
 */
using UnityEngine;

public class StarPointRewardPopup : MonoBehaviour
{
	public SpriteText _coin;
	public SpriteText _cash;

	public void SetStarPointReward(XXP_LINEPANGPANG_V23_ExchangeStarPointToC msg)
	{
		// N0 groups thousands and drops decimals: 12345 shows 12,345 where the culture uses
		// commas.
		_coin.Text = msg.star2Coin.ToString("N0");
		_cash.Text = msg.star3Cash.ToString("N0");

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
