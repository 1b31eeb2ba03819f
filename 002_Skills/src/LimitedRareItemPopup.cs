/*
 * Shows a purchase popup for one of three time-limited rare items and handles closing it or buying
 * the item. SetInfo fills in the artwork, title frame, description, sale dates and price from a
 * server record, then shows the popup. The close and confirmed-purchase handlers hide the popup by
 * moving it under the lobby's popups container. Buying compares the stored price with the lobby's
 * ruby balance before asking for confirmation.
 */
using System.Collections.Generic;
using UnityEngine;

public class LimitedRareItemPopup : CaramelBehaviour
{
    public SpriteText _duration;
    public SpriteText _priceLabel;
    public SpriteText _description;
    public PackedSprite _title;
    public Sprite _brown;
    public Sprite _background;

    Transform _popups;

    uint _price;
    long _itemCode;
    internal RareItemType_V5 type { get { return _type; } }
    RareItemType_V5 _type;

    public Transform popups
    {
        get
        {
            // Fetched from the lobby on first access and cached. Unity's overloaded bool test also
            // fetches it again if the cached transform was destroyed.
            if (!_popups) _popups = LpLobbyControl.instance._popups;
            return _popups;
        }
    }

    public List<Material> _brownMaterials;
    public List<Texture2D> _textures;

    public string _itemName;

    public void SetInfo(XXP_TELRERO_V7_RareItemInfo info)
    {
        // Input is unlocked so the popup can be used. The close handler and the confirmed-purchase
        // delegate call LockInput again.
        UIManager.instance.UnlockInput();

        _type = (RareItemType_V5)info.itemType;

        // sharedMaterial is the asset shared by every renderer that uses it. Swapping its
        // mainTexture below changes the icon for all of them, not only this popup.
        var iconAtlas = _background.renderer.sharedMaterial;

        // Picks a title frame within each item type's pair of frames: 0 for Japanese, 1 otherwise.
        // For example, super-mix in a non-Japanese language uses frame 4 + 1 = 5.
        var languageIndex = LPUIManager.language == SystemLanguage.Japanese ? 0 : 1;

        switch (this.type)
        {
            case RareItemType_V5.RIT_V5_SIX_MODE_LIMITED:
                gameObject.SetActive(true);
                iconAtlas.mainTexture = _textures[0];
                _description.Text = StringValues.Item_SixMode;
                _title.SetFrame(0, languageIndex);
                _brown.renderer.sharedMaterial = _brownMaterials[0];
                _brown.transform.localPosition = new Vector3(0f, 327f, 1f);
                break;

            case RareItemType_V5.RIT_V5_SPECIAL_BONUS_LIMITED:
                gameObject.SetActive(true);
                iconAtlas.mainTexture = _textures[1];
                _description.Text = StringValues.Item_SpecialBonus30;
                _title.SetFrame(0, 2 + languageIndex);
                _brown.renderer.sharedMaterial = _brownMaterials[1];
                _brown.transform.localPosition = new Vector3(0f, 305f, 1f);
                break;

            case RareItemType_V5.RIT_V5_SUPER_MIX_LIMITED:
                gameObject.SetActive(true);
                iconAtlas.mainTexture = _textures[0];
                _description.Text = StringValues.Item_SuperMix;
                _title.SetFrame(0, 4 + languageIndex);
                _brown.renderer.sharedMaterial = _brownMaterials[2];
                _brown.transform.localPosition = new Vector3(0f, 375f, 1f);
                break;

            // An unknown type returns before the popup is activated, so it stays hidden. The item
            // code and price keep any values from an earlier call.
            default:
                Debug.LogError("invalid limited rare item type.");
                return;
        }

        _itemName = type.ToString();
        this._itemCode = info.itemCode;

        // Four arguments are passed, so the localized template uses placeholders {0} to {3} for
        // start month, start day, end month and end day.
        _duration.Text = string.Format(StringValues.LimitedRareItemDuration,
                                       info.startMonth, info.startDay, info.endMonth, info.endDay);

        this._type = (RareItemType_V5)info.itemType;
        this._price = info.price;
        // _price is stored because OnPurchaseButtonClicked compares it with the ruby balance
        // later.
        this._priceLabel.Text = _price.ToString();
    }

    /// <summary>
    /// Hides the popup, then lets the head of the lobby's startup sequence react. Exceptions from
    /// that step are logged, so input is still locked afterward.
    /// </summary>
    void OnCloseButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Close);

        transform.parent = popups;
        if (gameObject.activeSelf) gameObject.SetActive(false);

        Speaker.instance.Play(SoundTags.Button);

        try
        {
            var lobby = LpLobbyControl.instance;
            if (lobby.startupSequence.Count > 0)
            {
                // Only the first entry is told to react. An empty sequence skips this step.
                lobby.startupSequence[0].React(lobby);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogWarning(e.Message);
            Debug.LogError(e.StackTrace);
        }

        UIManager.instance.LockInput();
    }

    /// <summary>
    /// Buying needs at least as many rubies as the price. With a price of 300, a balance of 300
    /// goes to confirmation, and 299 offers the ruby top-up handler instead. The confirmation
    /// dialog gets the purchase delegate and, as its other callback, OnCloseButtonClicked.
    /// </summary>
    void OnPurchaseButtonClicked()
    {
        if (_price > LpLobbyControl.instance.rubies)
        {
            ShowOkayDialog(StringValues.NeedMoreRubies, LpLobbyControl.instance.OnRubyPlusButtonClicked, null);
        }
        else
        {
            ShowOkayDialog(
                StringValues.PurchaseConfirm,
                delegate
                {
                    // This path hides the popup itself instead of calling OnCloseButtonClicked, so
                    // the startup sequence does not advance here.
                    transform.parent = popups;
                    if (gameObject.activeSelf) gameObject.SetActive(false);

                    Speaker.instance.Play(SoundTags.NewRuby);
                    LpLobbyControl.instance.OnRareItemBought(type, _itemCode);
                    UIManager.instance.LockInput();
                },
                OnCloseButtonClicked);
        }
    }
}
