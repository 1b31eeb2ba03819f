/*
 * Fills a welcome-back popup's text and shadow and parents it to the lobby main board. It then
 * passes the popup to the controller's PushNotification at a fixed offset and hides it. OK calls
 * PumpNotification, plays a sound and destroys the popup.
 */
using UnityEngine;

public class NotifyComebackUserPopup : CaramelBehaviour {

	public GlobalText _description;
	public GlobalText _descriptionShadow;

	public void PopupNotifyCombackUser(XXP_TELRERO_V31_6_NotifyComebackUserToC msg) {
		Debug.Log("PopupNotifyCombackUser");
		
		_description.Text = StringValues.WelcomeBackPopupDesc;
		_descriptionShadow.Text = _description.Text;
		
		gameObject.transform.parent = LpLobbyControl.instance._mainBoard;
		Caramel.instance.controller.PushNotification(this.transform, new Vector3(0.0f, -64.0f, -90.0f) );
		
		this.gameObject.SetActive(false);
	}

	void ClosePopup() {
		Caramel.instance.controller.PumpNotification();
		Speaker.instance.Play(SoundTags.Close);
		Destroy(this.gameObject);
	}

	void OnOkButtonClicked() {
		ClosePopup();
	}
}
