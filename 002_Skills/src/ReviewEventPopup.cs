/*
 * Shows a review-reward popup under the lobby's main board with the reward amount in its text.
 * Either button plays the close sound, calls PumpNotification and destroys the popup; the
 * write-review button first relays a message carrying the user's number.
 */
using UnityEngine;
using XDR;

public class ReviewEventPopup : CaramelBehaviour
{
	public GlobalText _message;
	bool _bShowResult;

	public bool bShowResult
	{
		get { return _bShowResult;}
		set { _bShowResult = value;}
	}

	void OnDestroy()
	{
		_message = null;
	}

	public void ShowReviewPopup(int nIndex, int nReward)
	{
		Debug.Log("ShowReviewPopup = nReward = " + nReward);

		gameObject.transform.parent = LpLobbyControl.instance._mainBoard;
		
		controller.PushNotification(transform, new Vector3(-6, -8, -90));

		// The reward is turned into a string and put into the ReviewEvent format template; a
		// reward of 30 fills it with "30".
		_message.Text = string.Format(StringValues.ReviewEvent, nReward.ToString());
	}
	
	void OnCloseButtnClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		
		controller.PumpNotification();
		Destroy(gameObject);
	}


	void OnWriteReviewButtnClicked()
	{
		Speaker.instance.Play(SoundTags.Close);

		// NOTE: UserNo 전달하기
		LobbyRelay(
			MakeMessage(typeof(XXP_TELRERO_V6_WriteReviewToS),
			"userNo",(long)Caramel.instance.user._number));
		
		controller.PumpNotification();
		Destroy(gameObject);		
	}
}
