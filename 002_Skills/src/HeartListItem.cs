/*
 * A shop row for buying hearts. Before the purchase confirmation appears, the heart count in the
 * row's quantity label is added to the player's current hearts, and the purchase is refused if the
 * total would pass 999.
 */
using UnityEngine;

public class HeartListItem : ShopListItem
{
	public long itemCode;

	public override void Start()
	{
		base.Start();
	}

	bool VerifyExceedHearts()
	{
		int howMany = 0;
		// Drops the label's first character so the rest parses as a number.
		string quantity = _quantity.Text.Remove(0, 1);

		if (int.TryParse(quantity, out howMany))
		{
			Debug.LogWarning("howMany + LobbyControl.instance._hearts.count" + howMany + LpLobbyControl.instance._hearts.count);

			// For example, 10 bought with 995 held gives 1005, which shows a warning and blocks
			// the purchase.
			if (howMany + LpLobbyControl.instance._hearts.count > 999)
			{
				CaramelBehaviour.ShowOkayDialog(StringValues.WarningExceedHearts);
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			// A parse failure returns false, so the purchase is not blocked.
			Debug.LogError("unable to parse 'quantity' : " + quantity);
			return false;
		}
	}

	void OnBuyButtonClicked()
	{
		Debug.LogWarning("on buy button clicked");

		Speaker.instance.Play(SoundTags.Button);


		if (VerifyExceedHearts())
		{
			return;
		}

		string alert = string.Format(StringValues.HeartPurchasingQuestion, _quantity.Text.Remove(0, 1));

		CaramelBehaviour.ShowOkayDialog(alert,
			() =>
			{
				CaramelBehaviour.LobbyRelay(
					CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_BuyHPItemInShopToS),
						"userNo", (long)Caramel.instance.user._number,
						"itemCode", itemCode));
			});
	}
}
