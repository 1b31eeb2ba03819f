/*
 * Shows a reward popup with one of four pack visuals and a formatted description. Either button
 * callback plays a close sound, hides the popup and moves it under the root "popups" object.
 */
using UnityEngine;

public class BonusCouponRewardPopup : MonoBehaviour
{
	public GameObject	_newbiePack1;
	public GameObject	_newbiePack2;
	public GameObject	_limitedPack1;
	public GameObject	_limitedPack2;

	public SpriteText	_desc;

	/// <summary>
	/// A popupType of 1 selects the newbie packs and any other value selects the limited packs; a
	/// rewardParam of 1 selects pack 1 with the normal string, and any other value selects pack 2
	/// with the premium string. For example, (2, 3) shows _limitedPack2.
	/// </summary>
	public void InitPopup(int popupType, int rewardParam)
	{
		Logger.Log("InitPopup");

		// Deactivate all
		_newbiePack1.SetActive(false);
		_newbiePack2.SetActive(false);
		_limitedPack1.SetActive(false);
		_limitedPack2.SetActive(false);

		if (1 == popupType)
		{
			if (1 == rewardParam)
			{
				_newbiePack1.SetActive(true);
				_desc.Text = string.Format(StringValues.BC_RewardDesc_Newbie, StringValues.String_Normal);
			}
			else
			{
				_newbiePack2.SetActive(true);
				_desc.Text = string.Format(StringValues.BC_RewardDesc_Newbie, StringValues.String_Premium);
			}
		}
		else
		{
			if (1 == rewardParam)
			{
				_limitedPack1.SetActive(true);
				_desc.Text = string.Format(StringValues.BC_RewardDesc_Newbie, StringValues.String_Normal);
			}
			else
			{
				_limitedPack2.SetActive(true);
				_desc.Text = string.Format(StringValues.BC_RewardDesc_Newbie, StringValues.String_Premium);
			}
		}
	}

	public void ClosePopup()
	{
		gameObject.SetActive(false);
		// Reparenting happens only if a root object named "popups" exists; otherwise the hidden
		// popup keeps its current parent.
		GameObject peerObject = GameObject.Find("/popups");
		if (null != peerObject)
		{
			transform.parent = peerObject.transform;
		}
	}

	// CALL-BACKs

	void OnOkButtonClicked()
	{
		Logger.Log("OnOkButtonClicked");
		Speaker.instance.Play(SoundTags.Close);

		ClosePopup();
	}

	void OnCloseButtonClicked()
	{
		Logger.Log("OnCloseButtonClicked");
		Speaker.instance.Play(SoundTags.Close);

		ClosePopup();
	}
}
