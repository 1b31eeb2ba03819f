/*
 * Shows a bingo ticket popup by moving it under the lobby's main board and queuing it with the
 * controller's notifications; closing pumps that queue and destroys the popup.
 */
using UnityEngine;

public class BingoTicketPopup : PackedSprite
{
	public void ShowPopup()
	{
		Debug.Log("BingoTicketPopup");
		gameObject.transform.parent = LpLobbyControl.instance._mainBoard;
		Caramel.instance.controller.PushNotification(base.transform, new Vector3(0f, -64f, -90f));
		// The object is deactivated right after it is queued with PushNotification.
		gameObject.SetActive(false);
	}
	
	void OnCloseButtonClicked()
	{
		Debug.Log("OnCloseButtonClicked");
		// Pumps the queue before destroying the popup, so the next notification can follow.
		Caramel.instance.controller.PumpNotification();
		global::Speaker.instance.Play(SoundTags.Close);
		Destroy(this.gameObject);
	}
}
