/*
 * Drives the pre-game item shop screen. It turns the lobby's cached shop and inventory responses
 * into toggle buttons and price and level labels, and records the player's picks in the
 * CalvirixItem flag set exposed as selected. Three paid items are priced from _itemCodes and
 * checked against the ruby balance. Spin and gem-box items spend owned inventory, allow one pick
 * per category and appear in buy slots 3 and 4. SetInventory and the two Refresh methods must fill
 * _inventory, _itemCodes and _spinitemCodes before toggles are clicked, because later lookups
 * index those maps directly. Package mode preselects every category and turns slots 3 and 4 into
 * cyclers; Initialize leaves it, and purchasedItems and spinItems turn the selection into item
 * codes and inventory indexes.
 */
using System;
using System.Collections.Generic;
using XDR;

// Item sale process
public class ItemShop : UnityEngine.MonoBehaviour
{
	#region Fields - Variables, Arguments, bool, Literals
	/// <summary>
	/// True while package mode is active. ResetSpinItems and the slot handlers branch on it, and
	/// InitPAckageItem compares it with the incoming flag to detect a mode change.
	/// </summary>
	public bool _packageItemEnable; // package item 기능
	public UnityEngine.GameObject _itemsPanel;
    public UnityEngine.GameObject _packageItemPanel;
	public UIProgressBar _packageItemRemainCount;
	public UnityEngine.GameObject[] _changeIcons;
	public UnityEngine.Animator[] _changeEffs;
	public SpriteText _packagePlayCount;
	public SpriteText _packagePlayCount_shadow;
	public SpriteText _leftDayCount;

	public UIStateToggleBtn[]	_purchaseItem;
	public UIStateToggleBtn[]	_spinItem;
	public UnityEngine.GameObject[] _freeSpinItem;
	/// <summary>
	/// Per inventory position, whether a free event lets the item be used with a zero count.
	/// SetInventory rebuilds it on every call, and _ToggleInventory consults it before refusing an
	/// empty item.
	/// </summary>
	private bool[] _freeSpinItemEnable = new bool[7];

	public SpriteText[]			_prices;
	public PackedSprite[]		_sales;
	public SpriteText[]			_level;
	public SpriteText[]			_spinLevel;
	/* 1.0.5
	 * "보유중" message
	 * source modified.
	 */
	public SpriteText[]			_spinItemCount;
	public UIButton[]			_buySlots;
	public PackedSprite			_spinItemLabel;
	/// <summary>
	/// Inventory position of the spin item shown in buy slot 3, or -1 when none is picked.
	/// </summary>
	public int					_spinIndex		= -1;
	public PackedSprite			_gemBoxItemLabel;
	/// <summary>
	/// Inventory position of the gem-box item shown in buy slot 4, or -1 when none is picked.
	/// </summary>
	public int					_gemBoxIndex	= -1;
	public SpriteText			_totalPrice;
	public GlobalText			_description;
	public PackedSprite			_normalPlayButton;
	public PackedSprite			_leaguePlayButton;
	public ItemShopBottomMenu	_shopBottomMenu;
	public SpriteText			_startBonus;
	public UnityEngine.GameObject _startButton;
	
	/// <summary>
	/// Owned count per inventory position, keyed by list position cast to INVENTORY_INDEX, so the
	/// order of the list passed to SetInventory must match the enum.
	/// </summary>
	private Dictionary<INVENTORY_INDEX, UInt16> _inventory = new Dictionary<INVENTORY_INDEX, UInt16>();

	/// <summary>
	/// Shop entries keyed by item type, filled by RefreshLockedItems. GetPrice and purchasedItems
	/// read them.
	/// </summary>
	private SortedList<ItemType, XXP_TELRERO_V6_1_GameItemInfo> _itemCodes = new SortedList<ItemType, XXP_TELRERO_V6_1_GameItemInfo>();
	/// <summary>
	/// Inventory item info keyed by position, filled by RefreshSpinItems. Only entries present here
	/// are reported by spinItems.
	/// </summary>
	private SortedList<INVENTORY_INDEX, XXP_TELRERO_V2_InventoryItemInfo> _spinitemCodes = new SortedList<INVENTORY_INDEX, XXP_TELRERO_V2_InventoryItemInfo>();

	// selected items
	private CalvirixItem _items;

	/// <summary>
	/// Kept between calls, so a SetInventory call without a free-event list reapplies the last list
	/// it received.
	/// </summary>
	private List<sbyte> _isInventoryItemfreeEvent;
	#endregion

	#region getter, setter
	public CalvirixItem selected { get { return _items; } private set { _items = value; } }

	/// <summary>
	/// Resets every free-event marker, rebuilds _inventory from scratch and then reapplies
	/// free-event flags. The event list must be no longer than seven entries, the size of
	/// _freeSpinItemEnable, and _freeSpinItem must hold at least that many objects.
	/// </summary>
	public void SetInventory(List<UInt16> inventory, List<sbyte> isInventoryItemfreeEvent = null)
	{
		// freeevent initialize
		for (int i = 0; i < _freeSpinItemEnable.Length; ++i)
		{
			_freeSpinItemEnable[i] = false;
			_freeSpinItem[i].SetActive(false);
		}

		Logger.Log("SetInventory inventory Count" + inventory.Count);
		_inventory.Clear();
		for (int i = 0; i < inventory.Count; ++i)
			_inventory.Add((INVENTORY_INDEX)i, inventory[i]);
		
		if(isInventoryItemfreeEvent != null)
		{
			_isInventoryItemfreeEvent = isInventoryItemfreeEvent;
		}

		if(_isInventoryItemfreeEvent != null)
		{
			for (int i = 0; i < _isInventoryItemfreeEvent.Count; ++i)
			{
				// An entry of 1 marks the item as free; any other value leaves it not free.
				_freeSpinItemEnable[i] = (_isInventoryItemfreeEvent[i] == 1? true : false);
				_freeSpinItem[i].SetActive(_isInventoryItemfreeEvent[i] == 1? true : false);
			}
		}

	}

	/// <summary>
	/// Sums the prices of the purchase toggles that are checked and enabled, with toggle i priced
	/// as ItemType value i + 1. Example: toggles 0 and 2 checked at prices 30 and 50 give 80.
	/// Locked toggles count for nothing, even if checked.
	/// </summary>
	public int totalPrice
	{
		get
		{
			int result = 0;
			for (int i = 0; i < _purchaseItem.Length; ++i)
			{
				// Disabled toggles are skipped so a locked item can never add to the price.
				if (_purchaseItem[i].StateName == UIStateToggleBtn.StateString.UnChecked || !_purchaseItem[i].controlIsEnabled)
					continue;
				result += GetPrice((ItemType)(i + 1));
			}

			return result;
		}
	}

	/// <summary>
	/// Returns int.MaxValue when the lookup fails, for example when RefreshLockedItems has not
	/// stored that item type yet.
	/// </summary>
	private int GetPrice(ItemType i)
	{
		try
		{
			return (int)_itemCodes[i].price;
		}
		catch (Exception exception)
		{
			Logger.LogWarning(exception.Message);
			Logger.LogError(exception.StackTrace);
			return int.MaxValue;
		}
	}

	/// <summary>
	/// Called after the toggle has already switched to Checked, so totalPrice already includes this
	/// item. The item's own price is only logged. On success it updates the total label and starts
	/// the ruby counter animation.
	/// </summary>
	private bool HasEnoughRubies(ItemType itemType)
	{
		int price = GetPrice(itemType);

		Logger.Log("rubies = " + LpLobbyControl.instance.rubies + ", price = " + price);
		if (totalPrice > LpLobbyControl.instance.rubies)
		{
			NeedMoreRubies();
			return false;
		}
		_totalPrice.Text = totalPrice.ToString();
		SetTotalPrice(totalPrice);
		return true;
	}

	/// <summary>
	/// Checks the full selection against the balance. Unlike the per-item overload, a shortfall
	/// also resets the whole shop through Initialize.
	/// </summary>
	public bool HasEnoughRubies()
	{
		Logger.Log("rubies = " + LpLobbyControl.instance.rubies + ", totalPrice = " + totalPrice);
		if (totalPrice > LpLobbyControl.instance.rubies)
		{
			NeedMoreRubies();
			Initialize();
			return false;
		}
		return true;
	}

	private void NeedMoreRubies()
	{
		CaramelBehaviour.ShowOkayDialog(StringValues.NeedMoreRubies,
			LpLobbyControl.instance.OnRubyPlusButtonClicked, null);
	}

	/// <summary>
	/// The toggle is always made visible. A locked item disables its toggle and shows the level
	/// requirement instead of the price; an unlocked item does the reverse. Item types other than
	/// the three listed are ignored.
	/// </summary>
	private void LockItem(ItemType type, bool locked)
	{
		switch (type)
		{
			case ItemType.IT_CREATE_SPBLOCK:
				_purchaseItem[0].Hide(false);
				_purchaseItem[0].controlIsEnabled = !locked;
				_level[0].Hide(!locked);
				_prices[0].Hide(locked);
				break;
			case ItemType.IT_ADD_PLAYTIME:
				_purchaseItem[1].Hide(false);
				_purchaseItem[1].controlIsEnabled = !locked;
				_level[1].Hide(!locked);
				_prices[1].Hide(locked);
				break;
			case ItemType.IT_ADD_BONUSSCORE:
				_purchaseItem[2].Hide(false);
				_purchaseItem[2].controlIsEnabled = !locked;
				_level[2].Hide(!locked);
				_prices[2].Hide(locked);
				break;
		}
	}

	/// <summary>
	/// The index is the enum value cast to int, so it must fall within _spinItem, _spinItemCount
	/// and _spinLevel.
	/// </summary>
	private void LockSpinItem(INVENTORY_INDEX type, bool locked)
	{
		int index = (int)type;

		_spinItem[index].Hide(false);
		_spinItem[index].controlIsEnabled = !locked;

		UInt16 count = 0;
		// If no count is stored, count stays 0 and the label shows 0.
		if (!_inventory.TryGetValue(type, out count))
			Logger.LogWarning("unable to find spin-item count.");
		
		// A checked item displays one fewer than owned, because that one is reserved for the
		// coming game. Example: 3 owned and checked shows 2. The subtraction is done as int.
		if (_spinItem[index].StateName == UIStateToggleBtn.StateString.Checked)
		{
			_spinItemCount[index].Text = (count - 1).ToString();
		}
		else
		{
			_spinItemCount[index].Text = count.ToString();
		}
		
		//1.0.5 "보유중" message
		_spinItemCount[index].Hide(locked);
		
		_spinLevel[index].Hide(!locked);
	}

	/// <summary>
	/// Walks every INVENTORY_INDEX value and returns the server inventory index of each one whose
	/// flag is set in selected and whose info RefreshSpinItems stored.
	/// </summary>
	public List<byte> spinItems
	{
		get
		{
			var result = new List<byte>();

			foreach (INVENTORY_INDEX index in Enum.GetValues(typeof(INVENTORY_INDEX)))
			{
				if (!selected.HasFlag(CastItem(index)))
					continue;

				XXP_TELRERO_V2_InventoryItemInfo item = null;
				if (_spinitemCodes.TryGetValue(index, out item))
					result.Add(item.inventoryIndex);
			}

			return result;
		}
	}

	/// <summary>
	/// Returns the item codes of the three paid items whose flags are set. A missing shop entry
	/// throws on lookup, so the codes added before it are still returned and the rest are dropped.
	/// </summary>
	public List<long> purchasedItems
	{
		get
		{
			var result = new List<long>();

			try
			{
				if (selected.HasFlag(CalvirixItem.NewHypers))
					result.Add(_itemCodes[ItemType.IT_CREATE_SPBLOCK].itemCode);
				if (selected.HasFlag(CalvirixItem.Plus5sec))
					result.Add(_itemCodes[ItemType.IT_ADD_PLAYTIME].itemCode);
				if (selected.HasFlag(CalvirixItem.BonusScore))
					result.Add(_itemCodes[ItemType.IT_ADD_BONUSSCORE].itemCode);
			}
			catch (Exception exception)
			{
				Logger.LogWarning(exception.Message);
				Logger.LogError(exception.StackTrace);
			}

			return result;
		}
	}
	#endregion

	#region Methods
	/// <summary>
	/// Returns the shop to its default non-package state. While the lobby is flagged disconnected,
	/// it only schedules itself as the retry callback and changes nothing.
	/// </summary>
	public void Initialize()
	{
		Logger.Log("ItemShop : Initialize");
		if (Caramel.instance.HasFlavor("Disconnected.Lobby"))
		{
			CaramelBehaviour.RetryConnect(Initialize);
			return;
		}

		_packageItemEnable = false;
		_itemsPanel.SetActive(true);
        {
            // Package mode disables the first three buy slots, so they are re-enabled here.
            for (int i = 0; i < 3; ++i)
                _buySlots[i].controlIsEnabled = true;
        }
        _packageItemPanel.SetActive(false);
        for (int i = 0; i < 2; ++i)
        {
            _changeEffs[i].gameObject.SetActive(false);
            _changeIcons[i].SetActive(false);
        }
		// Selection is cleared before the toggles are unchecked and the data is refreshed, so
		// totalPrice recomputes to 0.
		selected = CalvirixItem.None;

		for (int i = 0; i < _purchaseItem.Length; ++i)
			_purchaseItem[i].SetToggleState(UIStateToggleBtn.StateString.UnChecked);

		for (int i = 0; i < _spinItem.Length; ++i)
			_spinItem[i].SetToggleState(UIStateToggleBtn.StateString.UnChecked);

		for (int i = 0; i < _buySlots.Length; ++i)
			_buySlots[i].gameObject.SetActive(false);

		_spinIndex = -1;
		_gemBoxIndex = -1;
		
		for (int i = 0; i < _spinItemCount.Length; ++i)
			_spinItemCount[i].Text = "0";

		_totalPrice.Text = "0";
		SetTotalPrice(0);
        _description.Text = StringValues.Item_Default;

		// The refreshes reapply prices, levels and lock states from the lobby's cached responses,
		// and then the ruby counter is recomputed.
		RefreshLockedItems();
		RefreshSpinItems();
		SetTotalPrice(totalPrice);
	}

	/// <summary>
	/// Syncs buy slots 3 and 4 with whether a spin or gem-box item is currently picked, then
	/// refreshes spin item labels and the ruby counter.
	/// </summary>
	public void CheckSpinItem()
	{
		Logger.Log("ItemShop : CheckSpinItem");
		if (_spinIndex == -1)
			_buySlots[3].gameObject.SetActive(false);
		else
			_buySlots[3].gameObject.SetActive(true);

		if (_gemBoxIndex == -1)
			_buySlots[4].gameObject.SetActive(false);
		else
			_buySlots[4].gameObject.SetActive(true);

		RefreshSpinItems();
		SetTotalPrice(totalPrice);
	}

	/// <summary>
	/// The first mask clears the flags that InsertRareItem sets, and it runs even in package mode.
	/// Package mode then returns early, so its spin and gem-box picks survive.
	/// </summary>
	public void ResetSpinItems()
	{
		Logger.Log("ItemShop : ResetSpinItems");
		_items &= ~(CalvirixItem.Combination |
			CalvirixItem.ColorSplash |
			CalvirixItem.SpecialBonus |
			CalvirixItem.TimePlus |
			CalvirixItem.SpecialBonus30 |
			CalvirixItem.SuperMix |
			CalvirixItem.CandyBar |
			CalvirixItem.UltraHyper |
			CalvirixItem.SixMode |
			CalvirixItem.DoubleCandy);

		if (_packageItemEnable == true)
			return;

		if (Caramel.instance.HasFlavor("Disconnected.Lobby"))
		{
			CaramelBehaviour.RetryConnect(ResetSpinItems);
			return;
		}

		for (int i = 0; i < _spinItem.Length; ++i)
			_spinItem[i].SetToggleState(UIStateToggleBtn.StateString.UnChecked);

		_buySlots[3].gameObject.SetActive(false);
		_spinIndex = -1;

		_buySlots[4].gameObject.SetActive(false);
		_gemBoxIndex = -1;
		
		// The second mask clears the rare-item flags again together with every spin and gem-box
		// flag, so nothing from those categories stays selected.
		_items &= ~(CalvirixItem.Combination |
			CalvirixItem.ColorSplash |
			CalvirixItem.SpecialBonus |
			CalvirixItem.TimePlus |
			CalvirixItem.SpecialCandy |
			CalvirixItem.SpecialBonus30 |
			CalvirixItem.SuperMix |
			CalvirixItem.CandyBar |
			CalvirixItem.UltraHyper |
			CalvirixItem.SixMode |
			CalvirixItem.DoubleCandy |
			CalvirixItem.Combination2 |
			CalvirixItem.ColorSplash2 |
			CalvirixItem.TimePlus2 |
			CalvirixItem.LastSpurt |
			CalvirixItem.Multiplier |
			CalvirixItem.EasyCombo);

		_description.Text = StringValues.Item_Default;

		RefreshLockedItems();
		RefreshSpinItems();
		SetTotalPrice(totalPrice);
	}

	/// <summary>
	/// Reads the cached inventory-info response from the joined lobby. Each entry updates its level
	/// label, stores its info and applies the lock state, where locked means the level limit is
	/// above the player's level. Example: limit 10 with player level 8 is locked.
	/// </summary>
	public void RefreshSpinItems()
	{
		var lobby = Caramel.instance.joinedLobby;

		IMessage responseMessage;
		if (lobby != null && lobby._extras.TryGetValue(XXP_TELRERO_V2_InventoryItemInfoToC.nMsgID, out responseMessage))
		{
			var response = responseMessage as XXP_TELRERO_V2_InventoryItemInfoToC;

			foreach (var item in response.inventoryItemInfoList)
			{
				bool locked = item.lvLimit > LpLobbyControl.instance.level;

				var index = item.inventoryIndex;

				// Server indexes outside the label array are logged and skipped instead of
				// indexed.
				if (_spinLevel.Length > index)
				{
					_spinLevel[index].Text = "Lv." + item.lvLimit;
					_spinitemCodes[(INVENTORY_INDEX)item.inventoryIndex] = item;
					LockSpinItem((INVENTORY_INDEX)item.inventoryIndex, locked);
				}
				else
				{
					Logger.LogError("index out of range : " + index);
				}
			}
		}
		else
		{
			// Without a cached response, or with no joined lobby, every inventory item is locked.
			foreach (INVENTORY_INDEX index in Enum.GetValues(typeof(INVENTORY_INDEX)))
				LockSpinItem(index, true);
		}
	}

	/// <summary>
	/// Reads the cached shop response, writes price, level and sale-badge labels for the three paid
	/// item types, stores each entry for price lookups, and locks items whose level limit is above
	/// the player's level. Without a response, all three are locked.
	/// </summary>
	public void RefreshLockedItems()
	{
		var lobby = Caramel.instance.joinedLobby;

		IMessage responseMessage;

		if (lobby != null && lobby._extras.TryGetValue(XXP_TELRERO_V6_1_GameItemShopToC.nMsgID, out responseMessage))
		{
			var response = responseMessage as XXP_TELRERO_V6_1_GameItemShopToC;

			foreach (XXP_TELRERO_V6_1_GameItemInfo item in response.saleGameItemList)
			{
				bool locked = (item.lvLimit > LpLobbyControl.instance.level);

				switch ((ItemType)item.itemType)
				{
					case ItemType.IT_CREATE_SPBLOCK:
						_prices[0].Text = item.price.ToString();
						_level[0].Text = "Lv." + item.lvLimit;
						_sales[0].Hide(!item.onSale);
						break;

					case ItemType.IT_ADD_PLAYTIME:
						_prices[1].Text = item.price.ToString();
						_level[1].Text = "Lv." + item.lvLimit;
						_sales[1].Hide(!item.onSale);
						break;

					case ItemType.IT_ADD_BONUSSCORE:
						_prices[2].Text = item.price.ToString();
						_level[2].Text = "Lv." + item.lvLimit;
						_sales[2].Hide(!item.onSale);
						break;
				}

				// Entries of any item type are stored, but only the three known types have labels,
				// and LockItem ignores the rest.
				_itemCodes[(ItemType)item.itemType] = item;
				LockItem((ItemType)item.itemType, locked);
			}
		}
		else
		{
			LockItem(ItemType.IT_ADD_BONUSSCORE, true);
			LockItem(ItemType.IT_ADD_PLAYTIME, true);
			LockItem(ItemType.IT_CREATE_SPBLOCK, true);
		}
	}

	#region Callbacks - Toggle Items
	/// <summary>
	/// Animates the lobby ruby counter from the value it currently displays down to the balance
	/// minus price, clamped at 0. Example: balance 100, display "100", price 30 gives target 70, so
	/// it blinks and counts 100 to 70.
	/// </summary>
	public void SetTotalPrice(int price)
	{
        int rubies = LpLobbyControl.instance.rubies;
        int diff_prc = 0;
       
        Logger.Log("LobbyControl.instance._rubyCount.Text = " + LpLobbyControl.instance._rubyCount.Text);
        // The starting value comes from the displayed text, not the balance. A failed parse sets
        // rubies to 0, so the counter then starts from 0.
        if (Int32.TryParse(LpLobbyControl.instance._rubyCount.Text, out rubies))
        {
            
        }
        else
        {
            Logger.Log("try parse fail");
        }
        
        diff_prc = LpLobbyControl.instance.rubies - price;

        if (diff_prc < 0)
        {
            diff_prc = 0;
        }

        // Blinks only when the displayed value will change.
        if (rubies != diff_prc)
        {
            LpLobbyControl.instance._rubyBlink.Play("rubyBlink");
        }

        LpLobbyControl.instance._rubyCount.format = string.Empty;
        LpLobbyControl.instance._rubyCount.Count(rubies, diff_prc, 0.1f);
    }

	/// <summary>
	/// Runs after the toggle has flipped, so its new state tells whether the item was just checked
	/// or unchecked. A check without enough rubies is reverted and changes nothing else.
	/// </summary>
	private void OnNewHyperItemClicked()
    {
        Logger.Log("OnNewHyperItemClicked - " + _purchaseItem[0].StateName);
        if (_purchaseItem[0].StateName == UIStateToggleBtn.StateString.Checked)
        {
            if (HasEnoughRubies(ItemType.IT_CREATE_SPBLOCK) == false)
            {
                _purchaseItem[0].SetToggleState(UIStateToggleBtn.StateString.UnChecked);
                return;
            }
            
            _description.Text = StringValues.Item_NewHyper;
            Speaker.instance.Play(SoundTags.NewRuby);
            selected |= CalvirixItem.NewHypers;
            _buySlots[0].gameObject.SetActive(true);
        }
        else if (_purchaseItem[0].StateName == UIStateToggleBtn.StateString.UnChecked)
        {
            _description.Text = StringValues.Item_Default;
            Speaker.instance.Play(SoundTags.ItemMinus);
            selected &= ~CalvirixItem.NewHypers;
            // On uncheck, the flag is already cleared and the toggle is unchecked, so the
            // recomputed total excludes this item.
            _totalPrice.Text = totalPrice.ToString();
            SetTotalPrice(totalPrice);
            _buySlots[0].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same check and uncheck flow as OnNewHyperItemClicked, for toggle 1 and buy slot 1.
    /// </summary>
    private void OnPlusTimeItemClicked()
    {
        Logger.Log("OnPlusTimeItemClicked - " + _purchaseItem[1].StateName);
        if (_purchaseItem[1].StateName == UIStateToggleBtn.StateString.Checked)
        {
            if (HasEnoughRubies(ItemType.IT_ADD_PLAYTIME) == false)
            {
                _purchaseItem[1].SetToggleState(UIStateToggleBtn.StateString.UnChecked);
                return;
            }
            
            _description.Text = StringValues.Item_PlusTime;
            Speaker.instance.Play(SoundTags.NewRuby);
            selected |= CalvirixItem.Plus5sec;
            _buySlots[1].gameObject.SetActive(true);
        }
        else if (_purchaseItem[1].StateName == UIStateToggleBtn.StateString.UnChecked)
        {
            _description.Text = StringValues.Item_Default;
            Speaker.instance.Play(SoundTags.ItemMinus);
            selected &= ~CalvirixItem.Plus5sec;
            _totalPrice.Text = totalPrice.ToString();
            SetTotalPrice(totalPrice);
            _buySlots[1].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same check and uncheck flow as OnNewHyperItemClicked, for toggle 2 and buy slot 2.
    /// </summary>
    private void OnBonusScoreItemClicked()
    {
        Logger.Log("OnBonusScoreItemClicked - " + _purchaseItem[2].StateName);
        if (_purchaseItem[2].StateName == UIStateToggleBtn.StateString.Checked)
        {
            if (HasEnoughRubies(ItemType.IT_ADD_BONUSSCORE) == false)
            {
                _purchaseItem[2].SetToggleState(UIStateToggleBtn.StateString.UnChecked);
                return;
            }
            
            _description.Text = StringValues.Item_BonusScore;
            Speaker.instance.Play(SoundTags.NewRuby);
            selected |= CalvirixItem.BonusScore;
            _buySlots[2].gameObject.SetActive(true);
        }
        else if (_purchaseItem[2].StateName == UIStateToggleBtn.StateString.UnChecked)
        {
            _description.Text = StringValues.Item_Default;
            Speaker.instance.Play(SoundTags.ItemMinus);
            selected &= ~CalvirixItem.BonusScore;
            _totalPrice.Text = totalPrice.ToString();
            SetTotalPrice(totalPrice);
            _buySlots[2].gameObject.SetActive(false);
        }
    }
	#endregion

	#region Helper Methods
	/// <summary>
	/// Maps an inventory position to its selection flag. Unknown positions log an error and yield
	/// None.
	/// </summary>
	private CalvirixItem CastItem(INVENTORY_INDEX index)
	{
		switch (index)
		{
			case INVENTORY_INDEX.INVEN_LASTSPURT:
				return CalvirixItem.LastSpurt;
			case INVENTORY_INDEX.INVEN_MULTIPLE_SCORE:
				return CalvirixItem.Multiplier;
			case INVENTORY_INDEX.INVEN_EASYCOMBO:
				return CalvirixItem.EasyCombo;
			case INVENTORY_INDEX.INVEN_COLOR_SPLASH:
				return CalvirixItem.ColorSplash2;
			case INVENTORY_INDEX.INVEN_TIME_PLUS:
				return CalvirixItem.TimePlus2;
			case INVENTORY_INDEX.INVEN_COMBINATION:
				return CalvirixItem.Combination2;
			case INVENTORY_INDEX.INVEN_SPECIAL_CANDY:
				return CalvirixItem.SpecialCandy;
			default:
				Logger.LogError("undefined item type");
				return CalvirixItem.None;
		}
	}

	private string GetDescription(INVENTORY_INDEX index)
	{
		switch (index)
		{
			case INVENTORY_INDEX.INVEN_LASTSPURT:
				return StringValues.Item_LastSpurt;
			case INVENTORY_INDEX.INVEN_MULTIPLE_SCORE:
				return StringValues.Item_MultipleScore;
			case INVENTORY_INDEX.INVEN_EASYCOMBO:
				return StringValues.Item_EasyCombo;
			case INVENTORY_INDEX.INVEN_COLOR_SPLASH:
				return StringValues.Item_ColorSplash;
			case INVENTORY_INDEX.INVEN_TIME_PLUS:
				return StringValues.Item_TimePlus;
			case INVENTORY_INDEX.INVEN_COMBINATION:
				return StringValues.Item_Combination;
			case INVENTORY_INDEX.INVEN_SPECIAL_CANDY:
				return StringValues.Item_SpecialCandy;
			default:
				return StringValues.Item_Default;
		}
	}

	private enum InvenToryItemType
	{
		SpinItem,
		GemBoxItem
	}

	/// <summary>
	/// The three positions listed form the gem-box category shown in slot 4; every other position
	/// is a spin item shown in slot 3.
	/// </summary>
	private InvenToryItemType CheckInventoryItemType(INVENTORY_INDEX item)
	{
		InvenToryItemType retVal;
		if (item == INVENTORY_INDEX.INVEN_LASTSPURT
		||  item == INVENTORY_INDEX.INVEN_MULTIPLE_SCORE
		||  item == INVENTORY_INDEX.INVEN_EASYCOMBO)
			retVal = InvenToryItemType.GemBoxItem;
		else
			retVal = InvenToryItemType.SpinItem;

		return retVal;
	}

	/// <summary>
	/// Handles a click on an inventory toggle after it has flipped. Checking spends nothing yet but
	/// requires an owned count or a free event, and _inventory must hold an entry for every
	/// position in _spinItem or the indexer throws.
	/// </summary>
	private void _ToggleInventory(INVENTORY_INDEX item)
	{
		int index = (int)item;

		InvenToryItemType invenType = CheckInventoryItemType(item);
		if (_spinItem[index].StateName == UIStateToggleBtn.StateString.Checked)
		{
			// With nothing owned and no free event, the click is reverted and a dialog offers the
			// treasure chest for gem-box items or the daily bonus for spin items.
			if (_inventory[item] == 0 && !_freeSpinItemEnable[index])
			{
                _description.Text = StringValues.Item_Default;
            	_spinItem[index].SetToggleState(UIStateToggleBtn.StateString.UnChecked);
                if (invenType == InvenToryItemType.GemBoxItem)
                    CaramelBehaviour.ShowOkayDialog(StringValues.MoveToTreasureChest, () => LpLobbyControl.instance.RequestTreasureBox(), null);
                else
                    CaramelBehaviour.ShowOkayDialog(StringValues.MoveToDailyBonus, OnDailyBonusButtonClicked, null);
                
				return;
			}
            _description.Text = GetDescription(item);
            Speaker.instance.Play(SoundTags.NewRuby);

            // Radio behaviour within the category: only the clicked toggle stays checked and shows
            // one fewer than owned, while the others in the same category are unchecked and show
            // their full count. The other category is left alone.
            for(int i = 0 ; i < _spinItem.Length ; ++i)
            {
                if(invenType != CheckInventoryItemType((INVENTORY_INDEX)i))
                {
                    continue;
                }
                bool isClickedIndex = (i == index);
                _spinItem[i].SetToggleState((isClickedIndex) ? UIStateToggleBtn.StateString.Checked : UIStateToggleBtn.StateString.UnChecked );
                int count = _inventory[(INVENTORY_INDEX)i];
                _spinItemCount[i].Text = ((isClickedIndex) ? --count : count).ToString();
            }

            if (invenType == InvenToryItemType.SpinItem)
            {
                _buySlots[3].gameObject.SetActive(true);
                // The label frame equals the inventory position, so the slot icon follows the enum
                // order.
                _spinItemLabel.SetFrame(0, index);
                _spinIndex = index;
                // The category's flags are cleared before the new one is set, so at most one flag
                // per category remains.
                _items &= ~(CalvirixItem.ColorSplash2 | CalvirixItem.TimePlus2 | CalvirixItem.Combination2 | CalvirixItem.SpecialCandy);
            }
            else
            {
                _buySlots[4].gameObject.SetActive(true);
                _gemBoxItemLabel.SetFrame(0, index);
                _gemBoxIndex = index;
                _items &= ~(CalvirixItem.LastSpurt | CalvirixItem.EasyCombo | CalvirixItem.Multiplier);
            }

            _items |= CastItem(item);
        }
        else if (_spinItem[index].StateName == UIStateToggleBtn.StateString.UnChecked)
        {
            UnselectSpinItem(item);
        }
	}

	public void OnTreasureChestButtonClicked()
	{
		Logger.Log("OnTreasureChestButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		LpLobbyControl.instance.RequestTreasureBox();
	}

	public void OnDailyBonusButtonClicked()
	{
		Logger.Log("OnDailyBonusButtonClicked");
		LpLobbyControl.instance.RequestDailyBonus();
	}

	public void OnPopQuestButtonClicked()
	{
		Logger.Log("OnPopQuestButtonClicked by item");
		Speaker.instance.Play(SoundTags.Button);
		PopQuestControl.instance.OnPopQuestButtonClicked();
		LpLobbyControl.instance.RequestPopQuest(0);
	}

	/// <summary>
	/// Restores the full owned count, clears the item's flag and empties the slot of its category.
	/// </summary>
	private void UnselectSpinItem(INVENTORY_INDEX item)
    {
        int index = (int)item;

        _description.Text = StringValues.Item_Default;
        Speaker.instance.Play(SoundTags.ItemMinus);
        _spinItemCount[index].Text = _inventory[item].ToString();
        _items &= ~CastItem(item);
        if(CheckInventoryItemType(item) == InvenToryItemType.SpinItem)
        {
            _spinIndex = -1;
            _buySlots[3].gameObject.SetActive(false);
        }
        else
        {
            _gemBoxIndex = -1;       
            _buySlots[4].gameObject.SetActive(false);
        }
    }
	#endregion
	
	#region Helper Methods
	private void OnLastSpurtItemClicked()
	{
		_ToggleInventory(INVENTORY_INDEX.INVEN_LASTSPURT);
	}

	private void OnMultipleScoreItemClicked()
	{
		_ToggleInventory(INVENTORY_INDEX.INVEN_MULTIPLE_SCORE);
	}

	private void OnEasyComboItemClicked()
	{
		_ToggleInventory(INVENTORY_INDEX.INVEN_EASYCOMBO);
	}

	private void OnColorSplashItemClicked()
	{
		_ToggleInventory(INVENTORY_INDEX.INVEN_COLOR_SPLASH);
	}

	private void OnTimePlusItemClicked()
	{
		_ToggleInventory(INVENTORY_INDEX.INVEN_TIME_PLUS);
	}

	private void OnCombinationItemClicked()
	{
		_ToggleInventory(INVENTORY_INDEX.INVEN_COMBINATION);
	}

	private void OnSpecialCandyItemClicked()
	{
		_ToggleInventory(INVENTORY_INDEX.INVEN_SPECIAL_CANDY);
	}
	#endregion

	#region Callbacks - Toggled
	// This method is called when user click the buysheel..
	private void OnNewHyperSlotClicked()
	{
		_purchaseItem[0].SetToggleState(UIStateToggleBtn.StateString.UnChecked);
		OnNewHyperItemClicked();
	}

	/// <summary>
	/// Removes the paid item in slot 1 through the same uncheck path.
	/// </summary>
	private void OnPlusTimeSlotClicked()
	{
		_purchaseItem[1].SetToggleState(UIStateToggleBtn.StateString.UnChecked);
		OnPlusTimeItemClicked();
	}

	/// <summary>
	/// Removes the paid item in slot 2 through the same uncheck path.
	/// </summary>
	private void OnBonusScoreSlotClicked()
	{
		_purchaseItem[2].SetToggleState(UIStateToggleBtn.StateString.UnChecked);
		OnBonusScoreItemClicked();
	}

	/// <summary>
	/// In package mode a click cycles the spin pick through positions 3, 4, 5, 6 and back to 3; any
	/// other starting value, including -1, lands on 3. The label and flag then follow the new
	/// position.
	/// </summary>
	private void OnSpinSlotClicked()
	{
		if (_packageItemEnable == true)
        {
            Speaker.instance.Play(SoundTags.NewRuby);
            _changeIcons[0].animation.Play();
            _changeEffs[0].gameObject.SetActive(true);
            _changeEffs[0].Play(0);
            if (_spinIndex == 3)
                _spinIndex = 4;
            else if (_spinIndex == 4)
                _spinIndex = 5;
            else if (_spinIndex == 5)
				_spinIndex = 6;
            else
                _spinIndex = 3;

            if (_spinIndex == -1)
            {
                _spinItemLabel.gameObject.SetActive(false);
                _items &= ~(CalvirixItem.ColorSplash2 | CalvirixItem.TimePlus2 | CalvirixItem.Combination2 | CalvirixItem.SpecialCandy);
            }
            else
            {
                // The category's flags are cleared before the new one is set, so exactly one spin
                // flag remains.
                _spinItemLabel.gameObject.SetActive(true);
                var temp = (INVENTORY_INDEX)_spinIndex;
                _spinItemLabel.SetFrame(0, (int)temp);
                _items &= ~(CalvirixItem.ColorSplash2 | CalvirixItem.TimePlus2 | CalvirixItem.Combination2 | CalvirixItem.SpecialCandy);
                _items |= CastItem(temp);
                
            }
            return;
        }
		// Outside package mode, the label's current animation frame is read as the inventory
		// position of the shown item, which is then unselected and unchecked. With no animation,
		// all spin and gem-box picks are reset instead.
		UVAnimation temp_for_animation = _spinItemLabel.GetCurAnim();
		int temp_for_slot_index = 0;
		if (temp_for_animation != null)
		{
			temp_for_slot_index = temp_for_animation.GetCurPosition();
		}
		else
		{
			Logger.LogWarning("spinlabel animation is null");
			ResetSpinItems();
			return;
		}
        
        UnselectSpinItem((INVENTORY_INDEX)temp_for_slot_index);
        _spinItem[temp_for_slot_index].SetToggleState(UIStateToggleBtn.StateString.UnChecked);
	}

	/// <summary>
	/// The gem-box counterpart of OnSpinSlotClicked. In package mode it cycles positions 0, 1, 2
	/// and back to 0, and any other value lands on 0.
	/// </summary>
	private void OnGemBoxSlotClicked()
    {
        if (_packageItemEnable == true)
        {
            Speaker.instance.Play(SoundTags.NewRuby);
            _changeIcons[1].animation.Play();
            _changeEffs[1].gameObject.SetActive(true);
            _changeEffs[1].Play(0);
            if (_gemBoxIndex == 0)
                _gemBoxIndex = 1;
            else if (_gemBoxIndex == 1)
                _gemBoxIndex = 2;
            else
                _gemBoxIndex = 0;

            if (_gemBoxIndex == -1)
            {
                _gemBoxItemLabel.gameObject.SetActive(false);
                _items &= ~(CalvirixItem.LastSpurt | CalvirixItem.EasyCombo | CalvirixItem.Multiplier);
            }
            else
            {
                _gemBoxItemLabel.gameObject.SetActive(true);
                var temp = (INVENTORY_INDEX)_gemBoxIndex;
                _gemBoxItemLabel.SetFrame(0, (int)temp);
                _items &= ~(CalvirixItem.LastSpurt | CalvirixItem.EasyCombo | CalvirixItem.Multiplier);
                _items |= CastItem(temp);
            }
            return;
        }
        // Outside package mode, the gem-box label's frame gives the position to unselect, in the
        // same way as the spin slot.
        UVAnimation temp_for_animation = _gemBoxItemLabel.GetCurAnim();
        int temp_for_slot_index = 0;
        if (temp_for_animation != null)
        {
            temp_for_slot_index = temp_for_animation.GetCurPosition();
        }
        else
        {
            Logger.LogWarning("spinlabel animation is null");
            ResetSpinItems();
            return;
        }

        UnselectSpinItem((INVENTORY_INDEX)temp_for_slot_index);
        _spinItem[temp_for_slot_index].SetToggleState(UIStateToggleBtn.StateString.UnChecked);
    }
	#endregion

	private void OnItemInfoButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        Caramel.instance.controller.LaunchWeb(" ", StringValues.InfoItems_aos);
    }
	#endregion

	#region Callbacks - shopCommonButtons
	/// <summary>
	/// Shows the play button matching the lobby state. Any other state leaves both buttons as they
	/// are.
	/// </summary>
	public void SetButtonLabel(LobbyState state)
    {
        if (state == LobbyState.Main)
        {
            _normalPlayButton.gameObject.SetActive(true);
            _leaguePlayButton.gameObject.SetActive(false);
        }
        else if (state == LobbyState.LeagueRanking)
        {
            _normalPlayButton.gameObject.SetActive(false);
            _leaguePlayButton.gameObject.SetActive(true);
        }
    }
	
	public void Configure(StageControl control)
    {
    }

	/// <summary>
	/// Adds the selection flag for a rare item. Both six-mode variants map to the same flag.
	/// Unknown types are logged and leave the selection unchanged. ResetSpinItems clears these
	/// flags.
	/// </summary>
	internal void InsertRareItem(RareItemType_V5 type)
	{
		switch (type)
		{
			case RareItemType_V5.RIT_V5_TIME_PLUS:
				selected |= CalvirixItem.TimePlus;
				break;
			case RareItemType_V5.RIT_V5_COLOR_SPLASH:
				selected |= CalvirixItem.ColorSplash;
				break;
			case RareItemType_V5.RIT_V5_SPECIAL_BONUS:
				selected |= CalvirixItem.SpecialBonus;
				break;
			case RareItemType_V5.RIT_V5_COMBINATION:
				selected |= CalvirixItem.Combination;
				break;
			case RareItemType_V5.RIT_V5_DOUBLE_CANDY:
				selected |= CalvirixItem.DoubleCandy;
				break;
			case RareItemType_V5.RIT_V5_SIX_MODE:
				selected |= CalvirixItem.SixMode;
				break;
			case RareItemType_V5.RIT_V5_SIX_MODE_LIMITED:
				selected |= CalvirixItem.SixMode;
				break;
			case RareItemType_V5.RIT_V5_SPECIAL_BONUS_LIMITED:
				selected |= CalvirixItem.SpecialBonus30;
				break;
			case RareItemType_V5.RIT_V5_SUPER_MIX_LIMITED:
				selected |= CalvirixItem.SuperMix;
				break;
			case RareItemType_V5.RIT_V5_CANDY_BAR_LIMITED:
				selected |= CalvirixItem.CandyBar;
				break;
			case RareItemType_V5.RIT_V5_ULTRA_HYPER:
				selected |= CalvirixItem.UltraHyper;
				break;
			default:
				Logger.LogError("invaid item type.");
				return;
		}
	}

	public void SetPetEvent(sbyte petEvent)
	{
		_shopBottomMenu.SetPetEvent(petEvent);
	}

	public void SetDailySpinEvent(sbyte dailySpinEvent)
	{
		_shopBottomMenu.SetDailySpinEvent(dailySpinEvent);
	}

	/// <summary>
	/// Forwards both event values to the bottom menu, pet event first.
	/// </summary>
	public void SetMinimonOrEgg(sbyte petEvent, sbyte dailySpinEvent)
	{
		SetPetEvent(petEvent);
		SetDailySpinEvent(dailySpinEvent);
	}

	public void MinimonMainClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		LpLobbyControl.instance.RequestPetMain();
	}

	/// <summary>
	/// Enters package mode only when the flag turns on, then refreshes the counters on every
	/// enabled call. When the flag turns off after being on, the shop is reset through Initialize.
	/// </summary>
	public void InitPAckageItem(bool enableItemPackage, int ItemPackageMaxCount, int ItemPackageCount, long ItemPackageRemainSec)
	{
		Logger.Log("InitPAckageItem enableItemPackage = " + enableItemPackage 
			+ ", ItemPackageMaxCount = " + ItemPackageMaxCount	
			+ ", ItemPackageCount = " + ItemPackageCount	
			+ ", ItemPackageRemainSec " + ItemPackageRemainSec);
		if (enableItemPackage)
		{
			if (_packageItemEnable != enableItemPackage)
			{
				Logger.Log("InitPackageItem();");
				InitPackageItem();
			}

			// The denominator shown is a fixed 30, independent of ItemPackageMaxCount.
			_packagePlayCount.Text = "[#f7f6ee]" + ItemPackageCount.ToString() + "[#ffee3b]/30";
			_packagePlayCount_shadow.Text = ItemPackageCount.ToString() + "/30";

			// Float division, so a zero maximum gives infinity or NaN rather than an exception.
			_packageItemRemainCount.Value = (float)ItemPackageCount / ItemPackageMaxCount;
			int days_per_second = 86400;
			// Whole days left, rounded down and then plus one. Example: 90000 seconds gives 1 + 1
			// = 2, and 0 seconds gives 1.
			int temp_result = (int)(ItemPackageRemainSec / days_per_second);
			temp_result += 1;
			_leftDayCount.Text = temp_result.ToString();
		}
		else
		{
			if (_packageItemEnable != enableItemPackage)
			{
				Logger.Log("_packageItemEnable != enableItemPackage");
				Initialize();
			}

			_packageItemEnable = enableItemPackage;
		}
	}

	/// <summary>
	/// Switches to package mode: it hides the normal item panel, shows the package panel and the
	/// change effects, preselects all three paid items and one item from each inventory category,
	/// and fills every buy slot.
	/// </summary>
	public void InitPackageItem()
	{
		_packageItemEnable = true;
        _itemsPanel.SetActive(false);
        {
            // The three paid-item slots are disabled so the preselected items can't be removed.
            // Slots 3 and 4 stay clickable and cycle their items.
            for (int i = 0; i < 3; ++i)
                _buySlots[i].controlIsEnabled = false;
        }
		_packageItemPanel.SetActive(true);
        for (int i = 0; i < 2; ++i)
        {
            _changeEffs[i].gameObject.SetActive(true);
            _changeIcons[i].SetActive(true);
        }
        
		// Add New Hyper
		selected |= CalvirixItem.NewHypers;
		_buySlots[0].gameObject.SetActive(true);
		
		// Add plus Time
		selected |= CalvirixItem.Plus5sec;
		_buySlots[1].gameObject.SetActive(true);

		// Add Bonus Score
		selected |= CalvirixItem.BonusScore;
		_buySlots[2].gameObject.SetActive(true);

		// Add Spin item
		var temp = INVENTORY_INDEX.INVEN_SPECIAL_CANDY;
		_buySlots[3].gameObject.SetActive(true);
		_spinItemLabel.gameObject.SetActive(true);
		_spinItemLabel.SetFrame(0, (int)temp);
		_spinIndex = (int)temp;
		// The category's flags are cleared first so only the default spin pick remains.
		_items &= ~(CalvirixItem.ColorSplash2 | CalvirixItem.TimePlus2 | CalvirixItem.Combination2 | CalvirixItem.SpecialCandy);
		_items |= CastItem(temp);

		// Add Gem Box
		var secondFreeItem = INVENTORY_INDEX.INVEN_MULTIPLE_SCORE;
		_buySlots[4].gameObject.SetActive(true);
		_gemBoxItemLabel.gameObject.SetActive(true);
		_gemBoxItemLabel.SetFrame(0, (int)secondFreeItem);
		_gemBoxIndex = (int)secondFreeItem;
		// The category's flags are cleared first so only the default gem-box pick remains.
		_items &= ~(CalvirixItem.LastSpurt | CalvirixItem.EasyCombo | CalvirixItem.Multiplier);
		_items |= CastItem(secondFreeItem);
	}

	#endregion
}
