/*
 * Result popup for a daily bonus spin: it plays an icon animation matching the awarded type and,
 * when dismissed, hides itself and hands control back to the lobby.
 */
using UnityEngine;

public class DailyBonusResult : MonoBehaviour {

	public PackedSprite _icon;
	public GameObject _doubleMark;

	private void OnOkayButtonClicked()
	{
		Logger.Log("DailyBonusResult.OnOkayButtonClicked");
		Speaker.instance.Play( SoundTags.Close );
		gameObject.SetActive(false);
		GameObject popups = GameObject.Find("/popups");
		if( null != popups )
		{
			// Moves the popup back under the scene's popups root, because the slot machine
			// reparents it under itself before showing it.
			transform.parent = popups.transform;
		}
		LpLobbyControl.instance.CheckQuestCompletePopup();
	}

	internal void SetType(DailyBonusResultType_V9_8 type)
	{
		SoundTags tag = SoundTags.NormalSpin;
		switch(type)
		{
		case DailyBonusResultType_V9_8.DBRT_V9_8_TIME_PLUS_1:
			_icon.PlayAnim("TimePlus");
			break;
		case DailyBonusResultType_V9_8.DBRT_V9_8_COLOR_SPLASH_1:
			_icon.PlayAnim("ColorSplash");
			break;
		case DailyBonusResultType_V9_8.DBRT_V9_8_COMBINATION_1:
			_icon.PlayAnim("Combination");
			break;
		case DailyBonusResultType_V9_8.DBRT_V9_8_SPECIAL_CANDY_1:
			_icon.PlayAnim("SuperCandy");
			break;
		}

		Speaker.instance.Play( tag );
	}
}
