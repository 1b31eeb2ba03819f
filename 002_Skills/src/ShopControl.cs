/*
 * Drives a tabbed shop screen that fills one scroll list from shop catalogs cached in the joined
 * lobby's _extras. Each tab handler records the mode, clears the list, builds rows from the
 * matching catalog (rubies, hearts or treasure keys) and then shows or hides the header,
 * owned-count and event widgets for that tab. Per-row cashback, gifting and lucky-bag badges come
 * from tables on LpLobbyControl keyed by item code. Event flags, the cashback switch and the
 * remaining spin count are pushed in from outside and kept in fields, so later tab switches
 * reapply them.
 */
using System;
using XDR;
using UnityEngine;

public class ShopControl : CaramelBehaviour
{
	/// <summary>
	/// Set by the key, heart and ruby tab handlers and read by IsMode; the gift handler leaves it
	/// unchanged.
	/// </summary>
	private SHOP_MODE _shopMode;
	
	/// <summary>
	/// Tab strip prefabs indexed by language: 0 Japanese, 1 English and every unlisted language, 2
	/// Traditional Chinese, 3 Thai.
	/// </summary>
	public PackedSprite[] _listTab;
	public PackedSprite _currentTab;
	
	public UIScrollList _shopList;
	
	public WebShopIcon _webshopItem;
	public RubyListItem _rubyItem;
	public HeartListItem _heartItem;
	public KeyListItem _keyItem;
	public ShopListItem _requestItem;
	
	public UIButton[] _cashItemNotice;
	
	public GlobalSprite _giftListTitle;
	public UnityEngine.GameObject _shopListTitle;
	public RubyGiftPopup _rubyGiftPopup;
	
	public PackedSprite _rubyBonus;
	
	public GameObject _sendGiftRuby;
	
	public GlobalText _ownRubyKeyCount;
	public SpriteText _ownRubyKeyCount_shadow;
	public SpriteText _ownCount;
	
	public GameObject _rubyEventAni;
	public GameObject _keyEventAni;
	
	public CashBackSpinCount	_spinCount;
	/// <summary>
	/// Stored by SetCashBackSpinCount so the ruby and key tabs can show the counter again; zero
	/// keeps it hidden.
	/// </summary>
	private uint				_remainSpinCount = 0;
	private CashInfoPopup _cashinfoPopup;
	
	[SerializeField]
	private bool _cashBackEnabled = false;		//번역 미실시. 캐쉬백, 보너스 보석, Ruby Cashback, Bonus rubies
	/// <summary>
	/// Set by SetEventAni and reapplied on every ruby or key tab switch; the heart tab always hides
	/// both animations.
	/// </summary>
	private bool _bRubyEvent = false;
	private bool _bKeyEvent = false;
	
	public bool cashBackEnabled
	{
		get { return _cashBackEnabled; }
	}
	
	/// <summary>
	/// Instantiates the language's tab strip under this shop at a fixed local position and makes
	/// this component the invoke target of every UIButton3D inside it. Tab handlers use
	/// _currentTab, so this must run before any of them.
	/// </summary>
	private void Start()
	{
		int iLang = 1; //default is english;
		if (LPUIManager.language == SystemLanguage.Japanese)
		{
			iLang = 0; //japanese;
		}
		else if(LPUIManager.language == SystemLanguage.ChineseTraditional)
		{
			iLang = 2; //TW
		}
		else if(LPUIManager.language == SystemLanguage.Thai)
		{
			iLang = 3; //Thai
		}
		else
		{
			iLang = 1; //rest place to english
		}

		PackedSprite newTab = Instantiate(_listTab[iLang]) as PackedSprite;
		newTab.transform.parent = this.transform;
		newTab.transform.localPosition = new Vector3( 144.5f, -150f, -1f );
		_currentTab = newTab;
		
		var buttons = newTab.GetComponentsInChildren<UIButton3D>();
		foreach ( var button in buttons )
			button.scriptWithMethodToInvoke = this;
		
	}
	
	public void OnTreasureKeyTabClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		_shopMode = SHOP_MODE.KEY;
		_shopList.ClearList( true );
		_shopList.RepositionItems();
		// With no lobby, OnTreasureKeyShopList hands this method to RetryConnect and returns, and
		// the header updates below still run.
		OnTreasureKeyShopList();
		
		_ownRubyKeyCount.gameObject.SetActive(true);
		_ownRubyKeyCount.Text = StringValues.KeysOwned; //"Keys owned"
		_ownRubyKeyCount_shadow.Text = StringValues.KeysOwned; 
		_ownCount.Text = LpLobbyControl.instance.treasureKey.ToString( "N0" );
		
		
		_shopListTitle.SetActive( false);
		_giftListTitle.Hide( true );
		ShowRubyGiftButton();
		_spinCount.gameObject.SetActive(_remainSpinCount != 0 );
		_currentTab.gameObject.SetActive(true);
		// The ruby tab calls SetFrame(0, 0); the second argument is what tells the two tabs apart.
		_currentTab.SetFrame(0, 1);
		
		_rubyEventAni.SetActive(_bRubyEvent);
		_keyEventAni.SetActive(_bKeyEvent);
	}
	
	public bool IsMode(SHOP_MODE mode_)
	{
		return (mode_== _shopMode);
	}
	
	/// <summary>
	/// Returns the ruby catalog stored under its message id, or null when no lobby is joined, the
	/// entry is missing (logged), or the entry has another type.
	/// </summary>
	private XXP_TELRERO_CashShopToC GetCashShopList()
	{
		if (caramel.joinedLobby == null)
		{
			return null;
		}
		
		XDR.IMessage msg;
		if (!caramel.joinedLobby._extras.TryGetValue(XXP_TELRERO_CashShopToC.nMsgID, out msg))
		{
			Logger.LogError("unable to find cash shop list");
			return null;
		}

		return msg as XXP_TELRERO_CashShopToC;
	}
	
	private XXP_LINEPANGPANG_V24_TreasureKeyShopToC GetTreasureKeyShopList()
	{
		if (caramel.joinedLobby == null)
		{
			return null;
		}

		XDR.IMessage msg;
		if (!caramel.joinedLobby._extras.TryGetValue(XXP_LINEPANGPANG_V24_TreasureKeyShopToC.nMsgID, out msg))
		{
			Logger.LogError("unable to find treasure key shop list");
			return null;
		}
		
		return msg as XXP_LINEPANGPANG_V24_TreasureKeyShopToC;
	}
	
	/// <summary>
	/// Appends one KeyListItem per catalog entry in catalog order without clearing, so callers
	/// clear the list first. A missing catalog leaves the list empty without a retry.
	/// </summary>
	public void OnTreasureKeyShopList()
	{
		if (caramel.joinedLobby == null)
		{
			CaramelBehaviour.RetryConnect( OnTreasureKeyTabClicked );
			return;
		}
		
		var itemList = this.GetTreasureKeyShopList();
		if( itemList == null )
			return;
		
		foreach( var itemInfo in itemList.treasuerKeyList )
		{
			var item = _shopList.CreateItem(_keyItem.gameObject) as KeyListItem;
			// A positive cash price means the key is sold for cash and gets a bonus line;
			// otherwise the coin price is shown and the bonus text keeps its prefab value.
			// Example: priceCash 0, priceCoin 12000 shows "x12,000" under an English culture.
			if (itemInfo.priceCash > 0)
			{
				item._buyToCash.SetActive(true);
				item._buyToCoin.SetActive(false);
				item._price.Text = "x" + itemInfo.priceCash.ToString( "N0" );
				item._quantity.Text = itemInfo.count.ToString( );
				item.itemCode = itemInfo.code;
				item._bonus.Text =  string.Format(StringValues.ShopBonusCount, itemInfo.bonusCount); //번역 미실시. 보너스 {0}개 , Bonus rubies
				Logger.Log( "bonus : "+itemInfo.bonusCount);
			}
			else
			{
				item._buyToCash.SetActive(false);
				item._buyToCoin.SetActive(true);
				item._price.Text = "x" + itemInfo.priceCoin.ToString( "N0" );
				item._quantity.Text = itemInfo.count.ToString( );
				item.itemCode = itemInfo.code;
			}
			
			var icon = item._icon;
			// The icon animation follows the row index, clamped to the last animation: with 3
			// animations, row 5 plays animation 2.
			icon.DoActiveTask(delegate(){
				icon.PlayAnim(Mathf.Clamp(item.Index, 0, icon.animations.Length - 1));});
			
			item._sale.gameObject.SetActive(itemInfo.onSale);

			//캐쉬백 이벤트 (캐쉬백 횟수)
			ushort cashBackCount = 0;
			// The "+n" badge shows only when the item code has an entry above zero; a zero or
			// missing entry hides it.
			if(LpLobbyControl.instance._treasureKeyCashBackInfo.TryGetValue(item.itemCode, out cashBackCount))
			{
				if(cashBackCount > 0)
				{
					item._cashBackEvent.SetActive(true);
					item._cashBackCount.Text = string.Format("+{0}", cashBackCount.ToString());
				}
				else
				{
					item._cashBackEvent.SetActive(false);
				}
			}
			else
			{
				item._cashBackEvent.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// userNo 0 builds plain purchase rows; a nonzero userNo turns every row into a gift for that
	/// user with _rubyGiftPopup as its data. Unlike the key list, any missing catalog, including no
	/// joined lobby, triggers RetryConnect with OnRubyTabClicked.
	/// </summary>
	public void OnCashShopList( long userNo )
	{
		var itemList = this.GetCashShopList();
		if( itemList == null )
		{
			CaramelBehaviour.RetryConnect( OnRubyTabClicked );
			return;
		}
		
		Logger.LogWarning("itemcount = " + itemList.saleCashItemList.Count);
		
		//shop의 첫번째 아이템으로 느껴박스 버튼 출력.
		if (LpLobbyControl.instance.webShopIconOpen == true)
		{
			if (LPUIManager.language == SystemLanguage.Japanese ||
			    LPUIManager.language == SystemLanguage.ChineseTraditional ||
			    LPUIManager.language == SystemLanguage.Thai)
			{
				WebShopIcon webshopItem = _shopList.CreateItem(_webshopItem.gameObject) as WebShopIcon;
			
				//태국어에 대해서는 별도의 폰트 사이즈 조절.
				if (LPUIManager.language == SystemLanguage.Thai)
				{
					webshopItem._label.characterSpacing = 0.83f;
					webshopItem._label_shadow.characterSpacing = 0.83f;
				}
			}
		}
		
		foreach( var itemInfo in itemList.saleCashItemList )
		{
			var shopItem = _shopList.CreateItem( _rubyItem.gameObject ) as RubyListItem;
			shopItem.sendGift = false;
			shopItem.itemCode 		= itemInfo.itemCode;
			shopItem._quantity.Text 	= itemInfo.count.ToString();
			shopItem._bonus.Text 	= string.Format(StringValues.ShopBonusCount, itemInfo.bonusCount);
			// Japanese shows yen from priceJPY with thousands grouping; every other language shows
			// dollars from priceUSD with up to two decimals, e.g. 1200.5 gives "$1,200.5".
			shopItem._price.Text 	= LPUIManager.language == SystemLanguage.Japanese? "¥"+itemInfo.priceJPY.ToString("N0"): "$"+itemInfo.priceUSD.ToString("#,###.##");
			
			if( userNo != 0 )
			{
				shopItem.userNo = userNo;
				shopItem.Data = _rubyGiftPopup;
				shopItem.sendGift = true;
			}
			
			var icon = shopItem._icon;
			icon.DoActiveTask(delegate(){
				icon.PlayAnim(Mathf.Clamp(shopItem.Index, 0, icon.animations.Length - 1));});

			//캐쉬백 이벤트 (캐쉬백 퍼센티지)
			ushort cashBackPercentage = 0;
			// Same badge rule as key rows, but the value is a percentage formatted through
			// StringValues.CashBackCount.
			if(LpLobbyControl.instance._cashBackInfoList.TryGetValue(itemInfo.itemCode, out cashBackPercentage))
			{
				if(cashBackPercentage > 0)
				{
					shopItem._cashBackEvent.SetActive(true);
					shopItem._cashBackCount.Text = string.Format(StringValues.CashBackCount, cashBackPercentage.ToString()); //번역 미실시. 보너스 {0}% , +{0}%
				}
				else
				{
					shopItem._cashBackEvent.SetActive(false);
				}
			}
			else
			{
				shopItem._cashBackEvent.SetActive(false);
			}

			//For NOT_ENGLISH, sendGiftIsOpen exchanged to false
			if(LpLobbyControl.instance.sendGiftRubyEnable && CaramelBehaviour.lobbyRoot.activeSelf)
			{
				shopItem._rubyBuyButton.gameObject.SetActive(false);
				shopItem._rubyGiftPanel.gameObject.SetActive(true);
			}
			else
			{
				shopItem._rubyBuyButton.gameObject.SetActive(true);
				shopItem._rubyGiftPanel.gameObject.SetActive(false);
			}
			
			//New year lucky bag event
			sbyte luckyBagType;
			// Lucky-bag type codes map to animation indices: 1 (special) to 3, 2 (big) to 0, 3
			// (middle) to 1, 4 (small) to 2. Type 0, any other value and item codes missing from
			// the table hide the bag.
			if (LpLobbyControl.instance._luckyPocketList.TryGetValue(itemInfo.itemCode, out luckyBagType))
			{
				if (luckyBagType != 0)
				{
					var luckyBag = shopItem._newYearLuckBag;
					int luckyBagIndex = -1;
					switch (luckyBagType)
					{
					case 4: //small
						luckyBagIndex = 2;
						break;
						
					case 3: //middle
						luckyBagIndex = 1;
						break;
						
					case 2: //big
						luckyBagIndex = 0;
						break;
						
					case 1: //special
						luckyBagIndex = 3;
						break;
						
					default:
						shopItem._newYearLuckBag.gameObject.SetActive(false);
						break;
					}

					if(luckyBagIndex != -1)
					{
						// PlayAnim receives 0 for Japanese and 1 otherwise as its second argument,
						// and the animation is paused immediately after.
						luckyBag.DoActiveTask(delegate(){
							shopItem._newYearLuckBag.gameObject.SetActive(true);
							luckyBag.PlayAnim(luckyBagIndex, LPUIManager.language == SystemLanguage.Japanese ? 0 : 1);
							luckyBag.PauseAnim();});
					}
				}
				else //in case of luckyBagType = 0;
				{
					shopItem._newYearLuckBag.gameObject.SetActive(false);
				}
			}
			else //json DB에 item 정보가 없는 경우 - 기본적으로 꺼주기.
			{
				shopItem._newYearLuckBag.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Same lookup as GetCashShopList, for the heart catalog.
	/// </summary>
	private XXP_LINEPANGPANG_HPShopToC GetHeartShopToC()
	{
		if (caramel.joinedLobby == null)
		{
			return null;
		}

		XDR.IMessage msg;
		if (!caramel.joinedLobby._extras.TryGetValue(XXP_LINEPANGPANG_HPShopToC.nMsgID, out msg))
		{
			Logger.LogError("unable to find HPShopToC");
			return null;
		}

		return msg as XXP_LINEPANGPANG_HPShopToC;
	}
	
	/// <summary>
	/// Heart rows show "x" plus the count and the raw cash price; a heart-request row is always
	/// appended last. A missing catalog asks the retry question instead of retrying directly.
	/// </summary>
	public void OnHpShopList()
	{
		var itemList = this.GetHeartShopToC();
		if( itemList == null )
		{
			CaramelBehaviour.ShowRetryConnectQuestion();
			return;
		}
		
		Logger.LogWarning("itemcount = " + itemList.saleHPItemList.Count);
		
		foreach( var itemInfo in itemList.saleHPItemList )
		{
			var item		= _shopList.CreateItem(_heartItem.gameObject) as HeartListItem;
			item.itemCode 	= itemInfo.itemCode;
			item._quantity.Text			= "x"+itemInfo.count;
			item._price.Text			= itemInfo.price_cash.ToString();
		}
		
		_shopList.CreateItem(_requestItem.gameObject);
	}
	
	/// <summary>
	/// Hides the cash notices, owned count, gift and bonus buttons, spin counter, tab strip and
	/// both event animations, whatever the stored flags are.
	/// </summary>
	public void OnHeartTabClicked()
	{
		_shopMode = SHOP_MODE.HEART;
		_shopList.ClearList( true );
		_shopList.RepositionItems();
		
		foreach(var item in _cashItemNotice)
		{
			item.gameObject.SetActive( false );
		}
		
		OnHpShopList();
		
		_ownRubyKeyCount.gameObject.SetActive(false);
		_shopListTitle.SetActive( true );
		_giftListTitle.Hide( true );
		_sendGiftRuby.SetActive(false);
		_rubyBonus.gameObject.SetActive(false);
		_spinCount.gameObject.SetActive(false);
		_currentTab.gameObject.SetActive(false);

		_rubyEventAni.SetActive(false);
		_keyEventAni.SetActive(false);
	}
	
	public void OnRubyTabClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		_shopMode = SHOP_MODE.RUBY;
		_shopList.ClearList( true );
		_shopList.RepositionItems();
		
		// Passing 0 builds plain purchase rows, not gift rows.
		OnCashShopList( 0 );
		
		foreach(var item in _cashItemNotice)
		{
			// The cash notices appear only for Japanese.
			item.gameObject.SetActive( LPUIManager.language == SystemLanguage.Japanese );
		}
		
		_ownRubyKeyCount.gameObject.SetActive(true);
		_ownRubyKeyCount.Text = StringValues.RubiesOwned; //"Rubies owned"
		_ownRubyKeyCount_shadow.Text = StringValues.RubiesOwned;
		_ownCount.Text = LpLobbyControl.instance.rubies.ToString( "N0" );
		
		_shopListTitle.SetActive( false );
		_giftListTitle.Hide( true );
		ShowRubyGiftButton();
		_spinCount.gameObject.SetActive(_remainSpinCount != 0 );

		_currentTab.gameObject.SetActive(true);
		_currentTab.SetFrame(0, 0);

		_rubyEventAni.SetActive(_bRubyEvent);
		_keyEventAni.SetActive(_bKeyEvent);
	}
	
	/// <summary>
	/// Leaves _shopMode as it was and skips RepositionItems, so IsMode still reports the tab that
	/// was open before.
	/// </summary>
	public void OnGiftButtonClicked( long userNo )
	{
		_shopList.ClearList( true );
		_giftListTitle.Hide( false );
		_shopListTitle.SetActive( false );
		OnCashShopList( userNo );
	}
	
	private void OnSpecificGoodsLawGuide()
	{
		CaramelController.ClickSpecificGoodsLawGuide();
	}
	
	private void OnFundingLawGuide()
	{
		CaramelController.ClickFundingLawGuide();
	}
	
	/// <summary>
	/// The bonus badge and the send-gift button never show together: the gift button needs cashback
	/// off, an active lobby root and gifting enabled.
	/// </summary>
	public void ShowRubyGiftButton()
	{
		_rubyBonus.gameObject.SetActive( _cashBackEnabled );
		
		//For NOT_ENGLISH, sendGiftIsOpen exchanged to false
		if(_cashBackEnabled == false && CaramelBehaviour.lobbyRoot.activeSelf)
		{
			_sendGiftRuby.SetActive( LpLobbyControl.instance.sendGiftRubyEnable );
		}
		else
		{
			_sendGiftRuby.SetActive(false);
		}
	}
	
	/// <summary>
	/// Any of the three ruby cashback flags turns on the ruby animation; either key flag turns on
	/// the key animation.
	/// </summary>
	public void SetEventAni(XXP_TELRERO_V30_5_OpenCashBackEventToC info)
	{
		//캐쉬백 이벤트 AND 캐쉬백 개별 아이템 가격 종료가 모두 온 경우.
		_bRubyEvent = (info.isOpenCashBackEvent || info.isOpenGotchaCashBackEvent || info.isOpenGiftCashBackEvent);
									
		//트레져키 개별 아이템 가격 OR 트레져키 스핀 이벤트.
		_bKeyEvent = (info.isOpenTreasureKeyCashBackEvent || info.isOpenTreasureKeyPriceEvent);
		
		_rubyEventAni.SetActive(_bRubyEvent);
		_keyEventAni.SetActive(_bKeyEvent);
	}
	
	/// <summary>
	/// Stores the switch, then refreshes the bonus badge and gift button to match.
	/// </summary>
	public void ShowBonusRubyButton( bool cashBackEnabled )
	{
		_cashBackEnabled = cashBackEnabled;
		ShowRubyGiftButton();
	}
	
	/// <summary>
	/// The count is stored even when zero, so later tab switches hide the counter too; the Japanese
	/// layout puts it at x 412 instead of 433.
	/// </summary>
	public void SetCashBackSpinCount(uint count)
	{
		_remainSpinCount = count;
		_spinCount.gameObject.SetActive( count != 0 );
		if(count > 0)
		{
			_spinCount.SetCount( count );
			if( LPUIManager.language == SystemLanguage.Japanese )
			{
				_spinCount.transform.localPosition = new Vector3( 412.0f, -20, -2 );
			}
			else
			{
				_spinCount.transform.localPosition = new Vector3( 433.0f, -20, -2 );
			}
		}
	}
	
	//번역 미실시. (12.26)[補填]5倍恩恵が適用されなかった件について - onShopInfoButtonClicked
	private void OnShopInfoButtonClicked()
	{
		// Sends a cash-info request carrying the current user number through LobbyRelay; with no
		// joined lobby it calls RetryConnect instead.
		Speaker.instance.Play(SoundTags.Button);
		Logger.Log("OnShopInfoButtonClicked");
		if( caramel.joinedLobby == null )
		{
			CaramelBehaviour.RetryConnect();
			return;
		}	
		CaramelBehaviour.LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V41_0_CashInfoToS),
											 "userNo", (long)caramel.user._number));
	}
	
	public void ShowCashInfoPopup(XXP_TELRERO_V41_0_CashInfoToC msg)
	{
		// The popup prefab is loaded from Resources once and reused; each call reactivates it,
		// moves it under this shop at a fixed position and initializes it with the message.
		if (_cashinfoPopup == null)
		{
			UnityEngine.Object prefab = Resources.Load("Prefabs/Shop/CashInfoPopup");
			GameObject go = Instantiate(prefab) as GameObject;
			go.name = "CashInfoPopup";
			_cashinfoPopup = go.GetComponent<CashInfoPopup>();
		}
		
		_cashinfoPopup.gameObject.SetActive(true);
		_cashinfoPopup.transform.parent = this.transform;
		_cashinfoPopup.transform.localPosition = new Vector3(320.0f, -480.0f, -10.0f);
		_cashinfoPopup.OnCashInfoPopupInit(msg);
	}
	
	//번역 미실시. Gift-a-Ruby (905)
	private void OnGiftRubyGuideButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		Logger.Log("OnGiftRubyGuideButtonClicked");
		CaramelBehaviour.ShowOkayDialog("Gift Ruby", null);
	}
	
	private void OnCloseShopButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		// Inside the lobby, closing restores the lobby controller's state; otherwise only this
		// shop object is deactivated.
		if( null != CaramelBehaviour.lobbyRoot && CaramelBehaviour.lobbyRoot.activeSelf )
		{
			LpLobbyControl.instance.RestoreState();
		}
		else
		{
			gameObject.SetActive( false );
		}
	}
	
	public void SetRubyEvent(bool bOpen)
	{
		// Leaves _bRubyEvent untouched, so the next ruby or key tab switch reapplies the stored
		// flag.
		_rubyEventAni.SetActive(bOpen);
	}
	
	public void SetKeyEvent(bool bOpen)
	{
		// Leaves _bKeyEvent untouched, so the next ruby or key tab switch reapplies the stored
		// flag.
		_keyEventAni.SetActive(bOpen);
	}
}
