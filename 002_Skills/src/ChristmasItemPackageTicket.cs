/*
 * A popup offering three seasonal item packages for rubies. ShowInitPackageIcket must run first:
 * it re-enables the buy buttons, shows the popup and fills in the time left. Each buy handler
 * prices its package, checks the ruby balance and asks for confirmation. Only after the player
 * confirms does it relay a purchase request to the lobby and lock the buttons.
 */
using UnityEngine;
using System;

using XDR;

public class ChristmasItemPackageTicket : MonoBehaviour
{
	public SpriteText _leftTime;
	public UIButton[] _buyButtons;

	void BuyItemPackageCONY()
	{
		Logger.Log.Invoke("BuyItemPackageCONY");
		BuyItemPackage((int)XMasPackageType.XMAS_PACK_TP_CONY);
	}

	void BuyItemPackageSALLY()
	{
		Logger.Log.Invoke("BuyItemPackageSALLY");
		BuyItemPackage((int)XMasPackageType.XMAS_PACK_TP_SALLY);
	}

	void BuyItemPackageBROWN()
	{
		Logger.Log.Invoke("BuyItemPackageBROWN");
		BuyItemPackage((int)XMasPackageType.XMAS_PACK_TP_BROWN);
	}

	void BuyItemPackage(int itemPackageType)
	{
		Speaker.instance.Play(SoundTags.Button);

		// Without a joined lobby there is nowhere to send the request, so it retries the
		// connection instead of buying.
		if (Caramel.instance.joinedLobby == null)
		{
			CaramelBehaviour.RetryConnect();
			return;
		}

		int needRubies = -1;

		// Prices in rubies are 200, 200 and 350 by package type.
		switch ((XMasPackageType)itemPackageType)
		{
			case XMasPackageType.XMAS_PACK_TP_CONY:
				needRubies = 200;
				break;

			case XMasPackageType.XMAS_PACK_TP_SALLY:
				needRubies = 200;
				break;

			case XMasPackageType.XMAS_PACK_TP_BROWN:
				needRubies = 350;
				break;
		}

		// On too few rubies, pressing OK opens the lobby's ruby top-up handler.
		if (LpLobbyControl.instance.rubies < needRubies)
		{
			CaramelBehaviour.ShowOkayDialog(StringValues.NeedMoreRubies, LpLobbyControl.instance.OnRubyPlusButtonClicked);
		}
		else
		{
			string alert = string.Format(StringValues.ChristMasItemPackagePurchase, string.Format(StringValues.Plural_Ruby, needRubies));
			
			CaramelBehaviour.ShowOkayDialog(alert, () => 
			{			
				CaramelBehaviour.LobbyRelay(
					CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V29_7_BuyXMasPackageToS),
						"userNo", (long)Caramel.instance.user._number,
						"packageNo", (byte)itemPackageType));
				LockOpenButton();
			});
		}
	}

	/// <summary>
	/// Disables every buy button and re-enables them after 5 seconds. Any pending unlock is
	/// cancelled first, so a repeated lock restarts the 5-second timer rather than stacking timers.
	/// </summary>
	void LockOpenButton()
	{
		for (int i = 0; i < _buyButtons.Length; ++i)
		{
			_buyButtons[i].controlIsEnabled = false;
		}

		if (this.IsInvoking(UnlockOpenButton))
		{
			this.CancelInvoke(UnlockOpenButton);
		}
		
		this.Invoke(UnlockOpenButton, 5f);		
	}
	
	/// <summary>
	/// Cancelling the pending timer means an earlier scheduled unlock cannot fire after this manual
	/// unlock.
	/// </summary>
	public void UnlockOpenButton()
	{
		for (int i = 0; i < _buyButtons.Length; ++i)
		{
			_buyButtons[i].controlIsEnabled = true;
		}

		if (this.IsInvoking(UnlockOpenButton))
		{
			this.CancelInvoke(UnlockOpenButton);
		}
	}

	public void ShowInitPackageIcket(XXP_TELRERO_V29_7_XMasPackageEventMainToC msg)
	{
		Logger.Log.Invoke("ShowInitPackageIcket");

		UnlockOpenButton();

		gameObject.SetActive(true);
		
		CaramelBehaviour.AdjustPosition(transform, 20f);

		// For example, 90000 seconds is 1 day 1 hour and uses the day/hour text. 5400 seconds has
		// 0 days and shows 1 hour 30 minutes.
		TimeSpan timeSpan = TimeSpan.FromSeconds(msg.remainSec);

		if (timeSpan.Days > 0)
		{
			string leftTime = string.Format(StringValues.WeeklyResetTime_DayHour, timeSpan.Days.ToString(), timeSpan.Hours.ToString());
			_leftTime.Text = leftTime;
		}
		else
		{
			string leftTime = string.Format(StringValues.WeeklyResetTime_HourMinute, timeSpan.Hours.ToString(), timeSpan.Minutes.ToString());
			_leftTime.Text = leftTime;
		}
	}
	
	public void DestroyThisPopUp()
	{
		// Destroy takes effect at the end of the frame, so the popup is hidden right away.
		gameObject.SetActive(false);
		
		Destroy(gameObject);
		// Frees assets left unreferenced by the destroyed popup.
		Resources.UnloadUnusedAssets();
	}

	void OnCloseButtonClicked()
	{
		Logger.Log.Invoke("OnCloseButtonClicked");
		Speaker.instance.Play(SoundTags.Close);
		
		DestroyThisPopUp();
	}
}
