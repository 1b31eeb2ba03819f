/// <summary>
/// Shows one rare item offer and handles buying or dismissing it. SetItem fills the popup from an
/// item record. It picks free or paid artwork by whether the price is zero, and the material, icon
/// animation, description and title frame by item type; an unknown type closes the popup and
/// returns false. The purchase button checks the lobby's ruby balance, then claims a free item at
/// once or asks the player to confirm a paid one. Completing a purchase and closing both move the
/// popup and its input blocker back under _popups, deactivate them and lock UI input.
/// </summary>
public class RareItemPopup : CaramelBehaviour {
    public UnityEngine.Texture2D _paidPopup;
    public UnityEngine.Texture2D _freePopup;
    public Sprite _brown;
    public UnityEngine.Material _background;
    public PackedSprite _icon;
    public UnityEngine.Material[] _materials;
    public PackedSprite _title;
    public SpriteRoot[] _freeDecorations;
    public SpriteRoot[] _paidDecorations;
    public SpriteText _priceText;
    public PackedSprite _rubyIcon;
    public UIButton _inputblocker;
    public GlobalText _description;
    public PackedSprite _salePrice;
    private Calvirix.SecLong _itemCode;
    private uint _price;
    private bool _isFree;
    public UnityEngine.Transform _popups;
    public bool SetItem(XXP_TELRERO_V7_RareItemInfo info) {
        // Input is unlocked here and locked again by whichever handler closes the popup or
        // completes a purchase.
        UIManager.instance.UnlockInput();
        _itemCode = (Calvirix.SecLong)info.itemCode;
        _price = info.price;
        _salePrice.Hide(!info.onSale);
        _salePrice.PlayAnim(0);
        type = (RareItemType_V5)info.itemType;
        base.gameObject.SetActive(true);
        // A price of exactly zero marks the free variant; this flag picks the background, the
        // visible decorations and the purchase path.
        _isFree = info.price == 0u;
        if (_isFree) {
            _background.SetTexture("_MainTex", _freePopup);
        } else {
            _background.SetTexture("_MainTex", _paidPopup);
            // Price text is written only for paid items; for free items the label is hidden below
            // instead.
            _priceText.Text = info.price.ToString();
        }
        foreach (SpriteRoot decoration in _paidDecorations) {
            decoration.Hide(_isFree);
        }
        _priceText.Hide(_isFree);
        _rubyIcon.Hide(_isFree);
        foreach (SpriteRoot decoration in _freeDecorations) {
            decoration.Hide(!_isFree);
        }
        // Title frames come in pairs per item type with the Japanese frame first, and other
        // languages take the second; for example, time-plus in English uses frame 2 + 1 = 3.
        int titleOffset = LPUIManager.language == UnityEngine.SystemLanguage.Japanese ? 0 : 1;
        // Each case uses one index for both _materials and the icon animation, 0 to 5 in case
        // order; only six-mode places the sprite at y 280 rather than 303.
        switch (type) {
        case RareItemType_V5.RIT_V5_COLOR_SPLASH:
            Logger.Log.Invoke("item : splash-of-color");
            _brown.renderer.sharedMaterial = _materials[0];
            _brown.transform.localPosition = new UnityEngine.Vector3(0f, 303f, 0f);
            _icon.PlayAnim(0);
            _description.Text = StringValues.Item_ColorSplash;
            _title.SetFrame(0, 0 + titleOffset);
            break;
        case RareItemType_V5.RIT_V5_TIME_PLUS:
            Logger.Log.Invoke("item : time-plus");
            _brown.renderer.sharedMaterial = _materials[1];
            _brown.transform.localPosition = new UnityEngine.Vector3(0f, 303f, 0f);
            _icon.PlayAnim(1);
            _description.Text = StringValues.Item_TimePlus;
            _title.SetFrame(0, 2 + titleOffset);
            break;
        case RareItemType_V5.RIT_V5_COMBINATION:
            Logger.Log.Invoke("item : combination");
            _brown.renderer.sharedMaterial = _materials[2];
            _brown.transform.localPosition = new UnityEngine.Vector3(0f, 303f, 0f);
            _icon.PlayAnim(2);
            _description.Text = StringValues.Item_Combination;
            _title.SetFrame(0, 4 + titleOffset);
            break;
        case RareItemType_V5.RIT_V5_SPECIAL_BONUS:
            Logger.Log.Invoke("item : special-bonus");
            _brown.renderer.sharedMaterial = _materials[3];
            _brown.transform.localPosition = new UnityEngine.Vector3(0f, 303f, 0f);
            _icon.PlayAnim(3);
            _description.Text = StringValues.Item_SpecialBonus;
            _title.SetFrame(0, 6 + titleOffset);
            break;
        case RareItemType_V5.RIT_V5_DOUBLE_CANDY:
            Logger.Log.Invoke("item : double-candy");
            _brown.renderer.sharedMaterial = _materials[4];
            _brown.transform.localPosition = new UnityEngine.Vector3(0f, 303f, 0f);
            _icon.PlayAnim(4);
            _description.Text = StringValues.Item_DoubleCandy;
            _title.SetFrame(0, 8 + titleOffset);
            break;
        case RareItemType_V5.RIT_V5_SIX_MODE:
            Logger.Log.Invoke("item : six-mode");
            _brown.renderer.sharedMaterial = _materials[5];
            _brown.transform.localPosition = new UnityEngine.Vector3(0f, 280f, 0f);
            _icon.PlayAnim(5);
            _description.Text = StringValues.Item_SixMode;
            _title.SetFrame(0, 10 + titleOffset);
            break;
        // An unknown type goes through the normal close path, including the lobby startup step,
        // and the input blocker is not attached.
        default:
            Logger.LogError.Invoke("invalid rare item type : " + type);
            OnCloseButtonClicked();
            return false;
        }
        // The blocker becomes a child of the popup at local z 1; the teardown code checks for this
        // parenting before moving it back under _popups.
        _inputblocker.transform.parent = base.transform;
        _inputblocker.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 1f);
        _inputblocker.gameObject.SetActive(true);
        return true;
    }
    internal RareItemType_V5 type {
        get;
        private set;
    }
    public void OnPurchasingButtonClicked() {
        // Price and balance are compared as long; a short balance shows a dialog that leads to the
        // ruby purchase flow and leaves the popup open.
        if ((long)_price > LpLobbyControl.instance.rubies) {
            CaramelBehaviour.ShowOkayDialog(StringValues.NeedMoreRubies, new System.Action(LpLobbyControl.instance.OnRubyPlusButtonClicked), null);
            return;
        }
        if (_isFree) {
            base.transform.parent = _popups;
            if (base.gameObject.activeSelf) {
                base.gameObject.SetActive(false);
            }
            if (_inputblocker.transform.parent == base.transform) {
                _inputblocker.transform.parent = _popups;
                _inputblocker.gameObject.SetActive(false);
            }
            Speaker.instance.Play(SoundTags.NewRuby);
            LpLobbyControl.instance.OnRareItemBought(type, (long)_itemCode);
            UIManager.instance.LockInput();
        } else {
            // For paid items the teardown and purchase run only from the dialog's first action;
            // its other action closes the popup through OnCloseButtonClicked.
            CaramelBehaviour.ShowOkayDialog(StringValues.PurchaseConfirm, new System.Action(() => {
                base.transform.parent = _popups;
                if (base.gameObject.activeSelf) {
                    base.gameObject.SetActive(false);
                }
                if (_inputblocker.transform.parent == base.transform) {
                    _inputblocker.transform.parent = _popups;
                    _inputblocker.gameObject.SetActive(false);
                }
                Speaker.instance.Play(SoundTags.NewRuby);
                LpLobbyControl.instance.OnRareItemBought(type, (long)_itemCode);
                UIManager.instance.LockInput();
            } ), new System.Action(OnCloseButtonClicked));
        }
    }
    /// <summary>
    /// After teardown, the first entry of the lobby startup sequence is asked to react, so closing
    /// this popup can continue that sequence; any exception there is logged and not rethrown.
    /// </summary>
    private void OnCloseButtonClicked() {
        Speaker.instance.Play(SoundTags.Close);
        base.transform.parent = _popups;
        if (base.gameObject.activeSelf) {
            base.gameObject.SetActive(false);
        }
        if (_inputblocker.transform.parent == base.transform) {
            _inputblocker.transform.parent = _popups;
            _inputblocker.gameObject.SetActive(false);
        }
        Speaker.instance.Play(SoundTags.Button);
        try {
            LpLobbyControl lobby = LpLobbyControl.instance;
            if (lobby.startupSequence.Count > 0) {
                lobby.startupSequence[0].React(lobby);
            }
        } catch (System.Exception ex) {
            Logger.LogWarning.Invoke(ex.Message);
            Logger.LogError.Invoke(ex.StackTrace);
        }
        UIManager.instance.LockInput();
    }
}
