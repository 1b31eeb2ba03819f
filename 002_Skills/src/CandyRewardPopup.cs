/*
 * Shows a reward notice through the controller's notification queue: ShowPopup detaches the
 * object, hands it to PushNotification at a point 30 units further along z than the main camera,
 * then hides it. Closing pumps the queue and destroys the object; confirming also asks the lobby
 * for the frame inventory, or retries the connection when no lobby is joined.
 */
using UnityEngine;


public class CandyRewardPopup : PackedSprite
{
	public void ShowPopup(XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC msg)
	{
		Logger.Log("BrownVsChampion");

		this.gameObject.transform.parent = null;
		Vector3 position = Camera.main.transform.position;
		position.z += 30.0f;
		Caramel.instance.controller.PushNotification(this.transform, position);
		this.gameObject.SetActive(false);
	}

	private void OnCloseButtnClicked()
	{
		Logger.Log("CandyRewardPopup >> OnCloseButtonClicked");
		Caramel.instance.controller.PumpNotification();
		Speaker.instance.Play(SoundTags.Close);
		Destroy(this.gameObject);
	}

	private void OnConfirmButtonClicked()
	{
		Logger.Log("OnConfirmButtonClicked");
		OnCloseButtnClicked();

		if (Caramel.instance.joinedLobby == null)
		{
			CaramelBehaviour.RetryConnect();
			return;
		}

		CaramelBehaviour.LobbyRelay(new XDR.IMessage[] {
			CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V9_5_FrameInventoryToS), "userNo", (long)Caramel.instance.user._number),
		});
	}
}
