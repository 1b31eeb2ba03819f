/*
 * A popup selling 3-, 7- and 30-day item packages for rubies. ShowInitPackageIcket must run first:
 * it unlocks the buttons, shows the popup, stores whether a package is already owned and writes
 * the sale time left. Each buy path checks ownership, then the lobby connection, then the ruby
 * balance. Only after the player confirms does it relay the request and lock the buttons for 5
 * seconds.
 */
using UnityEngine;
using System;

using XDR;

public class ItemPackageTicket : MonoBehaviour
{
	public SpriteText _leftTime;
	public UIButton[] _buyButtons;

	/// <summary>
	/// Set only from the server message in ShowInitPackageIcket.
	/// </summary>
	private bool _isOwned = false;

	void BuyItemPackage3()
	{
		Logger.Log.Invoke("BuyItemPackage3");
		BuyItemPackage((int)ItemPackageType.ITEMPACKAGE_TP_3DAYS);
	}

	void BuyItemPackage7()
	{
		Logger.Log.Invoke("BuyItemPackage7");
		BuyItemPackage((int)ItemPackageType.ITEMPACKAGE_TP_7DAYS);
	}

	void BuyItemPackage30()
	{
		Logger.Log.Invoke("BuyItemPackage30");
		BuyItemPackage((int)ItemPackageType.ITEMPACKAGE_TP_30DAYS);
	}

	void BuyItemPackage(int itemPackageType)
	{
		Speaker.instance.Play(SoundTags.Button);

		// An owned package blocks any further purchase before connection or price checks run.
		if (_isOwned == true)
		{
			CaramelBehaviour.ShowOkayDialog(StringValues.ItemPackageBuyAlready);
			return;
		}

		if (Caramel.instance.joinedLobby == null)
		{
			CaramelBehaviour.RetryConnect();
			return;
		}

		int needRubies = -1;

		// Prices are 120, 230 and 960 rubies for 3, 7 and 30 days.
		switch ((ItemPackageType)itemPackageType)
		{
			case ItemPackageType.ITEMPACKAGE_TP_3DAYS:
				needRubies = 120;
				break;

			case ItemPackageType.ITEMPACKAGE_TP_7DAYS:
				needRubies = 230;
				break;

			case ItemPackageType.ITEMPACKAGE_TP_30DAYS:
				needRubies = 960;
				break;
		}

		if (LpLobbyControl.instance.rubies < needRubies)
		{
			CaramelBehaviour.ShowOkayDialog(StringValues.NeedMoreRubies, LpLobbyControl.instance.OnRubyPlusButtonClicked);
		}
		else
		{
			string alert = string.Format(StringValues.ItemPackagePurchase, string.Format(StringValues.Plural_Ruby, needRubies));
			
			CaramelBehaviour.ShowOkayDialog(alert, () => 
			{			
				CaramelBehaviour.LobbyRelay(
					CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V29_4_BuyItemPackageToS),
						"userNo", (long)Caramel.instance.user._number,
						"itemPackageType", (sbyte)itemPackageType));
				// Locks only after the request is sent, so cancelling the confirmation leaves the
				// buttons usable.
				LockOpenButton();
			});
		}
	}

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
		
		// Unlocks after 5 seconds even if no reply arrives.
		this.Invoke(UnlockOpenButton, 5f);		
	}
	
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

	public void ShowInitPackageIcket(XXP_TELRERO_V29_4_ItemPackageInfoToC msg)
	{
		Logger.Log.Invoke("ShowInitPackageIcket");

		UnlockOpenButton();

		gameObject.SetActive(true);
		
		CaramelBehaviour.AdjustPosition(transform, 20f);

		_isOwned = msg.isOwned;

		// For example, 259200 seconds shows 3 days 0 hours, and 3000 seconds shows 0 hours 50
		// minutes.
		TimeSpan timeSpan = TimeSpan.FromSeconds((double)msg.saleRemainSec);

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
		// Hides the popup now, since Destroy only completes at the end of the frame.
		gameObject.SetActive(false);
		
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}

	void OnCloseButtonClicked()
	{
		Logger.Log.Invoke("OnCloseButtonClicked");
		Speaker.instance.Play(SoundTags.Close);
		
		DestroyThisPopUp();
	}
}
