/*
 * Shop row for treasure keys. A click plays the button sound and asks the player to confirm the
 * quantity shown. Only on OK does it relay a buy request to the lobby, carrying the current user
 * number and this row's itemCode.
 */
using UnityEngine;

public class KeyListItem : ShopListItem
{
    public GameObject _buyToCash;
    public GameObject _buyToCoin;
    public GameObject _cashBackEvent;
    public SpriteText _cashBackCount;
    public PackedSprite _sale;
    public uint itemCode = 0; // TreasureKeyShopCode

    public KeyListItem()
    {
    }
    
    // Use this for initialization
    public override void Start()
    {
        base.Start(); // call super
    }

    private bool VerifyExceedKeys()
    {
        return false;
    }

    private void OnBuyButtonClicked()
    {
        Debug.LogWarning("on buy button clicked");
        Speaker.instance.Play(SoundTags.Button);

        if (VerifyExceedKeys())
        {
            return;
        }

        string message = string.Format(StringValues.KeyPurchasingQuestion, _quantity.Text);

        CaramelBehaviour.ShowOkayDialog(message,
                () => // OK delegate
                {
                    // The request is built inside the OK callback, so a cancelled dialog (null
                    // cancel handler) sends nothing; the user number is cast to long before it
                    // goes into the message.
                    CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToS),
                                "userNo", (long)Caramel.instance.user._number, "code", itemCode));
                },
                /*cancel============================================================*/null );
    }
}
