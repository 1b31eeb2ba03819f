/*
 * Fills a scroll list with cash shop items that can be sent as gifts. The items come from the cash
 * shop message cached in the joined lobby's extras. SettingFriendInfo has to run before Init: Init
 * passes the stored user number, and each list item takes the stored friend name and _userNo field
 * rather than the method's parameter.
 */
using UnityEngine;

public class GiftControl : CaramelBehaviour {	
	// Control
	public 	RubyListItem		_rubyItem;
	public 	UIScrollList	 	_shopList;
						
	string _friendName;		// [FACEBOOK]
	long _userNo;		// [FACEBOOK]
	
	
	public void SettingFriendInfo(string friendName, long userNo) {		// [FACEBOOK]
		_friendName = friendName;
		_userNo = userNo;
	}

	public void Init()
	{
		OnCashShopList(_userNo);
	}
	
	public void OnCashShopList(long userNo) {		
		XXP_TELRERO_CashShopToC cashShopList = GetCashShopList();  
		if(cashShopList == null) return;
		
		// The list is cleared before it is rebuilt, so repeated calls do not duplicate items.
		_shopList.ClearList(true);
		Debug.LogWarning("itemcount = " + cashShopList.saleCashItemList.Count);
		// _userName is static, so this name is shared by every RubyListItem.
		RubyListItem._userName = _friendName;		
		foreach(XXP_LINEPANGPANG_CashItemInfo cashItemInfo in cashShopList.saleCashItemList) {
		    RubyListItem shopItem = _shopList.CreateItem(_rubyItem.gameObject) as RubyListItem;
			shopItem.sendGift = false;
			shopItem.itemCode = cashItemInfo.itemCode;
			shopItem._quantity.Text = cashItemInfo.count.ToString();
			shopItem._bonus.Text = string.Format(StringValues.ShopBonusCount, cashItemInfo.bonusCount);
			// Japanese shows yen with N0; otherwise dollars use "#,###.##", so 1234.5 becomes
			// "$1,234.5".
			shopItem._price.Text = (LPUIManager.language == SystemLanguage.Japanese) ? ("¥"+cashItemInfo.priceJPY.ToString("N0")) : ("$"+cashItemInfo.priceUSD.ToString("#,###.##"));
			shopItem.userNo = _userNo;
			shopItem.sendGift = true;
			var icon = shopItem._icon;
			// The index is clamped to the available animations, so items past the last animation
			// reuse it.
			icon.DoActiveTask(
				() => icon.PlayAnim(Mathf.Clamp(shopItem.Index, 0, icon.animations.Length - 1))
			);

			ushort value = 0;
			// The cashback badge shows only when the item code has an entry greater than zero; a
			// missing entry or zero hides it.
			if( LpLobbyControl.instance._cashBackInfoList.TryGetValue(cashItemInfo.itemCode, out value) )
			{
				if( value > 0 )
				{
					shopItem._cashBackEvent.SetActive(true);
					shopItem._cashBackCount.Text = string.Format(StringValues.CashBackCount, value.ToString());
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
		}
	}
	
	XXP_TELRERO_CashShopToC GetCashShopList() {
		// 1. LobbyControl에서 사용하지 않고 loginOK에 들어있는 데이터를 line:Control 쪽으로 갖고 넘어온다
		// 2. 서버(MOD대상서버)로부터 읽어들인다
		
		
		if(caramel.joinedLobby == null) return null;
		// 1
		// cashShopList
		const int idCashShopList = XXP_TELRERO_CashShopToC.nMsgID; // interface.TypeTable["XXP_TELRERO_CashShopToC"] _.idMessage = 214532186 
		XDR.IMessage msgCashShopList;
		if(caramel.joinedLobby._extras.TryGetValue(idCashShopList, out msgCashShopList) == false) {
			Debug.LogError("unable to find cash shop list");
			return null;
		} else {
			return msgCashShopList as XXP_TELRERO_CashShopToC;
		}	
	}
}
