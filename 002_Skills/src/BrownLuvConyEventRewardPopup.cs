/*
 * Shows a notice that the event reward was received. ShowPopup builds the text from the mission
 * number, hands the popup to the controller's notification queue, hides it and stores the mission
 * number. The close handler pumps the queue, opens the lobby screen that matches the stored number
 * and destroys the popup.
 */
using UnityEngine;

public class BrownLuvConyEventRewardPopup : MonoBehaviour
{
	private int _rewardType;

	public SpriteText _desc;
	public SpriteText _desc_shadow;

	public	void	ShowPopup( XXP_TELRERO_V31_BrownLuvConyEventRewardToC msg )
	{
		Logger.Log( "BrownLuvConyEventRewardPopup");
		// The popup is detached from its parent and given a spot 30 units in front of the camera
		// position for the notification.
		gameObject.transform.parent = null;
		Vector3	camPos = Camera.main.transform.position;
		camPos.z += 30.0f;

		string	temp = StringValues.BrownLuvConyEventRewardReceive + "\n";
		
		switch( msg.missionNo )
		{
			case	0:
			case	1:
			case	2:
			case	3:
			case	4:
			case	5:
				temp += StringValues.ChristMasRewardCheckMailBox;
				break;
				
			case	6:
				temp += StringValues.ChristMasRewardCheckFrame;
				break;

			case	7:
				temp += StringValues.ChristMasRewardCheckMinimon;
				break;
		}

		_desc.Text = _desc_shadow.Text	= temp;


		Caramel.instance.controller.PushNotification( transform, camPos );
		gameObject.SetActive( false );

		_rewardType = msg.missionNo;
	}

	////////////////////////////////////////////
	// 눌렀을때.
	private
		void
		OnCloseButtonClicked()
	{
		Logger.Log( "LastLeagueReward >> OnCloseButtonClicked" );

		Speaker.instance.Play( SoundTags.Close );

		Caramel.instance.controller.PumpNotification();


		// Missions 0 to 5 open the message screen, 6 opens the frame window and 7 opens the
		// minimon screen; any other value only closes the popup.
		switch( _rewardType )
		{
			case	0:
			case	1:
			case	2:
			case	3:
			case	4:
			case	5:
				LpLobbyControl.instance.OnMessageButtonClicked();
				break;
				
			case	6:
				LpLobbyControl.instance.OpenFrameWindow();
				break;

			case	7:
				LpLobbyControl.instance.OnMinimonButtonClicked();
				break;
		}


		Destroy( gameObject );
	}
}
