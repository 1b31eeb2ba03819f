/*
 * Drives one gacha hatch button whose grade and payment type are set per instance.
 * InitMinimonHatch writes the price into the _price label and passes the sale figures to
 * HatchSaleIconController; a later click reads that label back as the cost. OnButtonClicked plays
 * a sound and stops if the lobby connection is lost. It then compares the cost with the lobby's
 * popcoin or ruby balance. If the balance covers it, the button relays the request chosen by
 * GetProtocolMessage and notifies MinimonHatch; otherwise it shows a shortage dialog.
 */
using UnityEngine;

public class HatchButtonController : CaramelBehaviour
{
    public HatchSaleIconController  _hatchSaleIconController;

    public UIButton _uiButton;
    public SpriteText _price;

    public PackedSprite _saleEvent;
    public PackedSprite _saleEventAccum;
    public PackedSprite _saleEventHighPet;

    public MinimonHatch _minimonHatch;

    public enum EGatchaPaymentType
    {
        GPT_FREE_COUPON,
        GPT_POPCOIN,
        GPT_RUBY,
        GPT_MAX,
    }

    public EGatchaPaymentType _gatchaPaymentType;

    public enum EGachaGradeType
    {
        GGT_SILVER_TYPE,
        GGT_GOLD_TYPE,
        GGT_PLATINUM_TYPE,
        GGT_MAX
    }
    public EGachaGradeType _gachaGradeType;

    LpLobbyControl _controls;
    /// <summary>
    /// Fetches LpLobbyControl.instance on first use and caches it; the Unity `!_controls` test also
    /// fetches it again if the cached object has been destroyed.
    /// </summary>
    public LpLobbyControl controls
    {
        get
        {
            if (!_controls)
            {
                _controls = LpLobbyControl.instance;
            }

            return _controls;
        }
    }


    /// <summary>
    /// price becomes the cost that a click parses later, while orginalPrice and the sale flags only
    /// feed the sale badges.
    /// </summary>
    public void        InitMinimonHatch(uint price, uint orginalPrice, bool bIsOnSale, uint salePercent, bool bIsOnSaleAccum, uint saleAccumPercent)
    {
        _price.Text = price.ToString();

        _hatchSaleIconController.InitMinimonHatch(orginalPrice, bIsOnSale, salePercent, bIsOnSaleAccum, saleAccumPercent);
    }
    public void SetHighPetSaleEvent(uint orginalPrice, bool bIsOnSaleHighPet, byte saleHighPetPercent)
    {
        _hatchSaleIconController.SetHighPetSaleEvent(orginalPrice, bIsOnSaleHighPet, saleHighPetPercent);
    }

    /// <summary>
    /// The cost is read back from _price.Text, so InitMinimonHatch must have set a numeric price
    /// first. Any payment type other than popcoin or ruby, including GPT_FREE_COUPON, returns
    /// false. For example, a price of 300 against 250 popcoins returns false.
    /// </summary>
    bool     IsEnoughMoney()
    {
        if (_gatchaPaymentType == EGatchaPaymentType.GPT_POPCOIN)
        {
            if (controls.popcoins >= int.Parse(_price.Text))
            {
                return true;
            }
        }
        else if (_gatchaPaymentType == EGatchaPaymentType.GPT_RUBY)
        {
            Debug.Log(_gachaGradeType.ToString() + ", " + _gatchaPaymentType.ToString() + " -> not enough cash");

            if (controls.rubies >= int.Parse(_price.Text))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// When caramel carries the "Disconnected.Lobby" flavor, this starts RetryConnect and returns
    /// false, so no balance check or request happens while disconnected.
    /// </summary>
    bool     CheckConnection()
    {
        if (caramel.HasFlavor("Disconnected.Lobby"))
        {
            RetryConnect();
            return false;
        }

        return true;
    }

    public void OnClickedLog()
    {
        Debug.Log(_gachaGradeType.ToString() + ", " + _gatchaPaymentType.ToString() + " -> is clicked");
    }

    public void     OnButtonClicked()
    {
        OnClickedLog();

        Speaker.instance.Play(SoundTags.Button);

        if (CheckConnection() == false)
            return;

        if (IsEnoughMoney())
        {
            // A null message, such as platinum with popcoin payment, sends nothing, but
            // MinimonHatch is still notified below.
            XDR.IMessage    msg = GetProtocolMessage();
            if (msg != null)
            {
                LobbyRelay(msg);
            }
        
            _minimonHatch.OnGatchaButtonClicked();
        }
        else
        {
            NotEnoughMoneyMessage();
        }
    }

    /// <summary>
    /// A popcoin shortage puts the price into the dialog text, and a ruby shortage passes the
    /// lobby's ruby-plus handler as the dialog callback. Other payment types show nothing.
    /// </summary>
    void            NotEnoughMoneyMessage()
    {
        if (_gatchaPaymentType == EGatchaPaymentType.GPT_POPCOIN)
        {
            Debug.Log("NotEnoughPopCoin");

            ShowOkayDialog(string.Format(StringValues.HatchNotEnoughPopCoin, _price.Text));
        }
        else if (_gatchaPaymentType == EGatchaPaymentType.GPT_RUBY)
        {
            Debug.Log("NotEnoughCash");

            ShowOkayDialog(StringValues.NeedMoreRubies, controls.OnRubyPlusButtonClicked);
        }
    }

    /// <summary>
    /// Maps grade and payment type to one of five request types, each carrying the user number as
    /// "userNo". Platinum has only a ruby request, and any pair without a branch returns null.
    /// </summary>
    XDR.IMessage    GetProtocolMessage()
    {
        XDR.IMessage    msg = null;

        if (_gachaGradeType == EGachaGradeType.GGT_SILVER_TYPE)     //"실버 타입"
        {
            if (_gatchaPaymentType == EGatchaPaymentType.GPT_POPCOIN)      //팝코인 결제
            {
                msg = MakeMessage(typeof(XXP_LINEPANGPANG_V41_0_HatchPetSilverCoinToS), "userNo", (long)caramel.user._number);
            }
            else if (_gatchaPaymentType == EGatchaPaymentType.GPT_RUBY)      //캐쉬결제
            {
                msg = MakeMessage(typeof(XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToS), "userNo", (long)caramel.user._number);
            }
        }
        else if (_gachaGradeType == EGachaGradeType.GGT_GOLD_TYPE)     //"골드 타입"
        {
            if (_gatchaPaymentType == EGatchaPaymentType.GPT_POPCOIN)      //팝코인 결제
            {
                msg = MakeMessage(typeof(XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToS), "userNo", (long)caramel.user._number);
            }
            else if (_gatchaPaymentType == EGatchaPaymentType.GPT_RUBY)      //캐쉬결제
            {
                msg = MakeMessage(typeof(XXP_LINEPANGPANG_V41_0_HatchPetGoldCashToS), "userNo", (long)caramel.user._number);
            }
        }
        else if (_gachaGradeType == EGachaGradeType.GGT_PLATINUM_TYPE)     //"플래티넘 타입"
        {
            if (_gatchaPaymentType == EGatchaPaymentType.GPT_RUBY)      //캐쉬결제
            {
                msg = MakeMessage(typeof(XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToS), "userNo", (long)caramel.user._number);
            }                
        }           

        return msg;
    }
}
