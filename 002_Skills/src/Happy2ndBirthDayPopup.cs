/*
 * Shows a fixed notice. It detaches from its parent, queues with the controller at the camera
 * position moved 30 units along z, hides until shown and destroys itself on close.
 */
using UnityEngine;

public class Happy2ndBirthDayPopup : MonoBehaviour {
	public SpriteText	_desc;

	public void ShowPopup()
	{
		Logger.Log("Happy2ndBirthDayPopup");
		this.gameObject.transform.parent = null;

		Vector3 temp = Camera.main.transform.position;
		temp.z += 30;

		_desc.Text = StringValues.Anniversary2Get2StarMinimon;

		Caramel.instance.controller.PushNotification(this.transform, temp);
		this.gameObject.SetActive(false);
	}

	void OnCloseButtonClicked()
	{
		Logger.Log("OnCloseButtonClicked");
		Caramel.instance.controller.PumpNotification();
		Speaker.instance.Play(SoundTags.Close);
		Destroy(this.gameObject);
	}
}
