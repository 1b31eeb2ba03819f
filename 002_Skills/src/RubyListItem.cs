/*
 * Shop row for rubies that either buys them for the current player or sends them as a gift, chosen
 * by sendGift. A click plays the button sound. In buy mode it checks the ruby cap, asks for
 * confirmation, then launches a purchase of itemCode. In gift mode it confirms and launches a
 * purchase aimed at another user. OnGiftButtonClicked instead passes itemCode and the quantity
 * text to the lobby's gift selection.
 */
using UnityEngine;
using XDR;

public class RubyListItem : ShopListItem
{
    public GameObject _rubyBuyButton;
    public GameObject _rubyGiftPanel;
    public string itemCode;
    public static string _userName;
    
    private bool _sendGift = false;
	public bool sendGift
	{
        get
        {
            return _sendGift;
        }
        set
        {
            // Setting the flag also swaps which label is visible, so _purchaseText and
            // _giftSendText must be assigned before the setter runs.
            _sendGift = value;
            
            if (_sendGift)
            {
                _purchaseText.SetActive(false);
                _giftSendText.SetActive(true);
            }
            else
            {
                _purchaseText.SetActive(true);
                _giftSendText.SetActive(false);
            }
        }
	}
    
    public GameObject _cashBackEvent;
    public GlobalText _cashBackCount;
    public PackedSprite _newYearLuckBag;
    public GameObject _purchaseText;
    public GameObject _giftSendText;

	// Use this for initialization
	public override void Start()
	{
        base.Start(); // call super
	}
    
    private bool VerifyExceedRuby()
    {
        int howMany = 0;
        
        // A quantity that fails to parse is only logged and counted as not exceeding, so the
        // purchase goes ahead.
        if (int.TryParse(_quantity.Text, out howMany))
        {
            Debug.LogWarning("howMany + LobbyControl.instance.rubies = " + howMany + LpLobbyControl.instance.rubies);
            // Worked case: buying 500 while holding 99600 gives 100100, which is above 99999, so a
            // warning shows and the caller aborts; a total of exactly 99999 still passes.
            if ((howMany + LpLobbyControl.instance.rubies) > 99999)
            {
                CaramelBehaviour.ShowOkayDialog(StringValues.WarningExceedRuby, null, null);
                return true;
            }
            return false;
        }
        else
        {
            Debug.LogError("unable to parse \'quantity\'");
            return false;
        }
    }
    
    private void OnBuyButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        
        if (!_sendGift)
        {
            Debug.LogWarning("on buy button clicked");
        
            if (VerifyExceedRuby())
            {
                return;
            }
            
            string message = string.Format(StringValues.RubyPurchasingQuestion, _quantity.Text, _price.Text);

            CaramelBehaviour.ShowOkayDialog(message, 
                    delegate() // OK delegate
                    {
                        // The delivery retry counter is reset before each new purchase is
                        // launched.
                        Bootstrap._retryDeliverCnt = 0;
                        Caramel.instance.controller.LaunchPurchase(itemCode);
                    },/*cancel==*/null );
        }
        else
        {
            Debug.LogWarning("on buy send Button clicked");
            
            string message = string.Format(StringValues.RubyGiftQuestion, _quantity.Text);

            CaramelBehaviour.ShowOkayDialog(message, 
                    delegate() // OK delegate
                    {
                        Bootstrap._retryDeliverCnt = 0;
                        Debug.Log("send a gift");
                        Caramel.instance.controller.LaunchPurchase(itemCode, (ulong)userNo,false);
                    },/*cancel==*/null );
        }
    }
    
    private void OnGiftButtonClicked()
    {
        Debug.LogWarning("on buy send Button clicked");
        
        Speaker.instance.Play(SoundTags.Button);
        
        LpLobbyControl.instance.RubyGiftSelect(itemCode, _quantity.Text);
    }
}
