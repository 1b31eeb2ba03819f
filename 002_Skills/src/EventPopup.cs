/*
 * Shows an event notice and hands it to the notification controller. The position depends on
 * whether the lobby is in the shop state. Closing it pumps the next notification and destroys the
 * popup.
 */
using UnityEngine;

public class EventPopup : Sprite
{
	public PackedSprite _brown;

	public GlobalText _message;

	public override void Start()
	{
		base.Start();
	}

	#region public Method
	public void ShowEventInfo(int type, string msg)
	{
		// The type is clamped to frame 0 or 1, so type 5 shows frame 1 and type -2 shows frame 0.
		_brown.SetFrame(0, Mathf.Clamp(type, 0, 1));

		if ( LpLobbyControl.instance.pCurrState == LobbyState.Shop )
			Caramel.instance.controller.PushNotification(transform, new Vector3(326f, -516f, 109f));
		else
		{
			gameObject.transform.parent = LpLobbyControl.instance._mainBoard;

			Caramel.instance.controller.PushNotification(transform, new Vector3(0f, -64f, -90f));
		}

		gameObject.SetActive(false);

		if ( msg != null )
		{
			_message.Text = msg;
		}

		Logger.Log("ShowEventInfo Message = " + msg);
	}
	#endregion

	private void OnCloseButtonClicked()
	{
		Logger.Log("EventPopup >> OnCloseButtonClicked");

		Caramel.instance.controller.PumpNotification();
		Speaker.instance.Play(SoundTags.Close);
		Destroy(gameObject);
	}
}
