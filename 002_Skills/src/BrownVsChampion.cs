/*
 * Shows a fixed description popup: ShowPopup ignores the message fields, enables the object,
 * offsets it with AdjustPosition and copies one text into both label and shadow; closing hides it
 * and moves it back under /popups.
 */
using UnityEngine;


public class BrownVsChampion : MonoBehaviour
{
	public SpriteText _desc;
	public SpriteText _desc_shadow;

	public void ShowPopup(XXP_TELRERO_V29_3_VsBrownEventInfoToC msg)
	{
		Logger.Log("BrownVsChampion");

		gameObject.SetActive(true);

		CaramelBehaviour.AdjustPosition(transform, 30.0f);

		_desc.Text = StringValues.BrownVsChampionDesc;
		_desc_shadow.Text = _desc.Text;
	}

	private void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		gameObject.SetActive(false);

		GameObject popups = GameObject.Find("/popups");
		if (null != popups)
		{
			transform.parent = popups.transform;
		}
	}
}
