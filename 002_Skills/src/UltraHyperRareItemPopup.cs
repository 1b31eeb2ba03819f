/*
 * Shows a popup to buy a rare item from server item info, with a free or a paid look. SetItem
 * unlocks UI input, stores the item code and price, switches the background texture and
 * decorations, and fills content for the one supported item type. It then puts an input blocker
 * just behind the popup. Purchase and close both move the popup and blocker back under _popups,
 * hide them and lock input again. The purchase path reports the bought item to the lobby, and the
 * close path advances the lobby's startup sequence.
 */
using System;
using UnityEngine;


public class UltraHyperRareItemPopup : CaramelBehaviour {
    internal RareItemType_V5 type { get; private set; }

	public Texture2D _paidPopup;
	public Texture2D _freePopup;
	public Sprite _brown;
	public Material _background;
	public PackedSprite _icon;
	public Material[] _materials;
	public PackedSprite _title;
	public SpriteRoot[] _freeDecorations;
	public SpriteRoot[] _paidDecorations;
	public SpriteText _priceText;
	public PackedSprite _rubyIcon;
	public UIButton _inputblocker;
	public GlobalText _description;
	public PackedSprite _salePrice;
	private Calvirix.SecLong _itemCode;
	private UInt32 _price;
	private Boolean _isFree;

	public Transform _popups;

	public Boolean SetItem(XXP_TELRERO_V7_RareItemInfo info) {
		UIManager.instance.UnlockInput();

		_itemCode = info.itemCode;
		_price = info.price;

		// The sale badge is shown only when the item is on sale, and its animation restarts from
		// the first frame.
		_salePrice.gameObject.SetActive(info.onSale);
		_salePrice.PlayAnim(0);

		type = (RareItemType_V5)info.itemType;

		// open popup chain
		base.gameObject.SetActive(true);
		// A price of zero marks the item as free; the price text is only written for paid items.
		_isFree = (info.price == 0u);
		if (_isFree) {
			_background.SetTexture("_MainTex", _freePopup);
		} else {
			_background.SetTexture("_MainTex", _paidPopup);
			_priceText.Text = info.price.ToString();
		}
		foreach (SpriteRoot s in _paidDecorations)
			s.gameObject.SetActive(_isFree == false);
		_priceText.gameObject.SetActive(_isFree == false);
		_rubyIcon.gameObject.SetActive(_isFree == false);

		foreach (SpriteRoot s in _freeDecorations)
			s.gameObject.SetActive(_isFree == true);

		// Selects the title frame column: 0 for Japanese, 1 for other languages.
		Int32 index = LPUIManager.language == SystemLanguage.Japanese ? 0 : 1;
		switch(type) {
			case RareItemType_V5.RIT_V5_ULTRA_HYPER:
				Logger.Log("item : Item_UltraHyper");

				_brown.renderer.sharedMaterial = _materials[0];
				_brown.transform.localPosition = new Vector3(0f, 318f, 0f);

				_icon.PlayAnim(0);

				_description.Text = StringValues.Item_UltraHyper;
				_title.SetFrame(0, 0 + index);
				break;

			// Any type but ULTRA_HYPER closes the popup at once and reports failure to the caller.
			default:
				Logger.LogError("invalid rare item type : " + type);
				OnCloseButtonClicked();
				return false;
		}

		// The blocker is parented to the popup one unit behind it on z, so it catches touches
		// outside the popup.
		_inputblocker.transform.parent = this.transform;
		_inputblocker.transform.localPosition = new Vector3(0f, 0f, 1f);
		_inputblocker.gameObject.SetActive(true);
	
		return true;
	}

	public void OnPurchasingButtonClicked() {
		// The ruby check comes before the free/paid split; at price zero it passes unless the ruby
		// count is below zero.
		if (_price > LpLobbyControl.instance.rubies) {
			ShowOkayDialog(StringValues.NeedMoreRubies, LpLobbyControl.instance.OnRubyPlusButtonClicked);
			return;
		}

		// Free items are granted at once, while paid items need a confirmation dialog whose cancel
		// action closes the popup.
		if (_isFree) {
			this.transform.parent = _popups;
			if (this.gameObject.activeSelf)
				this.gameObject.SetActive(false);
			// The blocker is moved back only if it is still parented to this popup.
			if (_inputblocker.transform.parent == this.transform) {
				_inputblocker.transform.parent = _popups;
				_inputblocker.gameObject.SetActive(false);
			}

			Speaker.instance.Play(SoundTags.NewRuby);
			LpLobbyControl.instance.OnRareItemBought(type, _itemCode);
			UIManager.instance.LockInput();
		} else
			ShowOkayDialog(
				StringValues.PurchaseConfirm,
				delegate {
					this.transform.parent = _popups;
					if (this.gameObject.activeSelf)
						this.gameObject.SetActive(false);
					if (_inputblocker.transform.parent == this.transform) {
						_inputblocker.transform.parent = _popups;
						_inputblocker.gameObject.SetActive(false);
					}

					Speaker.instance.Play(SoundTags.NewRuby);
					LpLobbyControl.instance.OnRareItemBought(type, _itemCode);
					UIManager.instance.LockInput();
				},
				OnCloseButtonClicked
			);
	}

	private void OnCloseButtonClicked() {
		Speaker.instance.Play(SoundTags.Close);
		
		this.transform.parent = _popups;
		if (this.gameObject.activeSelf)
			this.gameObject.SetActive(false);
		if (_inputblocker.transform.parent == this.transform) {
			_inputblocker.transform.parent = _popups;
			_inputblocker.gameObject.SetActive(false);
		}

		// After the Close sound, the Button sound also plays.
		Speaker.instance.Play(SoundTags.Button);

		// Passes control to the first pending step of the lobby's startup sequence; any exception
		// is logged, so input is still locked afterwards.
		try {
			var _this = LpLobbyControl.instance;
			if (_this.startupSequence.Count > 0)
				_this.startupSequence[0].React(_this);
		} catch (Exception e) {
			Logger.LogWarning(e.Message);
			Logger.LogError(e.StackTrace);
		}
		UIManager.instance.LockInput();
	}
}
