/*
 * A ticket shop row that asks the player to confirm a purchase and, on okay, sends a buy request
 * with the user number and this row's itemCode.
 */
using UnityEngine;

public class BingoTicketListItem : ShopListItem
{
    public uint itemCode;

	public override void Start ()
	{
        base.Start();
	}
	
	/// <summary>
	/// Returns false unconditionally, so the check below never stops a purchase.
	/// </summary>
	bool VerifyExceedKeys()
	{
		return false;
	}
	
	void OnBuyButtonClicked()
	{
        Debug.LogWarning("on buy button clicked");
		Speaker.instance.Play(SoundTags.Button);
		
		if (VerifyExceedKeys()) {
			return;
		}
		
		// The question shows the row's quantity label text. The lobby request is sent only from
		// the okay callback.
		string message = string.Format(StringValues.TicketPurchasingQuestion, this._quantity.Text);
		CaramelBehaviour.ShowOkayDialog(message, 
			delegate() {
                CaramelBehaviour.LobbyRelay(
                    CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToS), "userNo", (long)Caramel.instance.user._number, "code", itemCode));
            }, 
			null);
	}
}
