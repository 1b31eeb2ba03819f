/*
 * Shows a coupon serial in a popup, hands it to the controller's PushNotification and hides it. OK
 * calls PumpNotification and destroys the popup.
 */
using UnityEngine;

public class Pop2CouponPopup : MonoBehaviour
{
	public SpriteText _couponSn;

	public void ShowPopup(XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC msg)
	{
		_couponSn.Text = msg.couponSn;

		Vector3 temp = Camera.main.transform.position;
		// The popup is placed 30 units past the camera along z.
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
