// Game server stand-in: the key shop and the item packages. The join carries the key shop list
// and opens the package sale while the user owns none. A key buy takes its price in rubies or
// coins (at most MAX_KEYS keys); a package (3, 7 or 30 days, 120, 230 or 960 rubies) gives
// PACKAGE_PLAYS plays with its items, which the next play start's enableItemPackage and
// ItemPackage* fields read.
using System.Collections.Generic;
using XDR;

public static partial class Replies
{
	// TELRERO_ERROR_CODE: ERR_INVALID_TREASUERKEY_CODE, ERR_EXCEED_MAX_TREASUERKEY_COUNT (ERR_AREADY_OWNED: Replies.Minimon).
	const int ERR_INVALID_KEY_CODE = 0x00020000 + 43, ERR_EXCEED_MAX_KEYS = 0x00020000 + 44;
	const int MAX_KEYS = 200, PACKAGE_PLAYS = 30;
	// Key code n (1-4): count, rubies, coins.
	static readonly uint[][] _keys = { null, new uint[] { 1, 3, 0 }, new uint[] { 5, 12, 0 }, new uint[] { 10, 20, 0 }, new uint[] { 1, 0, 1000 } };
	// Package type n (ItemPackageType 1-3): days, rubies.
	static readonly uint[] _packageDays = { 0, 3, 7, 30 }, _packagePrices = { 0, 120, 230, 960 };

	static void JoinShop(Member member, List<IMessage> extras)
	{
		XXP_LINEPANGPANG_V24_TreasureKeyShopToC keys = new XXP_LINEPANGPANG_V24_TreasureKeyShopToC();
		for (uint code = 1; code < _keys.Length; code++) {
			XXP_LINEPANGPANG_V24_TreasureKeyInfo item = new XXP_LINEPANGPANG_V24_TreasureKeyInfo();
			item.code = code;
			item.count = _keys[code][0];
			item.priceCash = _keys[code][1];
			item.priceCoin = _keys[code][2];
			keys.treasuerKeyList.Add(item);
		}
		extras.Add(keys);
		XXP_TELRERO_V29_4_OpenItemPackageToC package = new XXP_TELRERO_V29_4_OpenItemPackageToC();
		package.isOpen = member["enableItemPackage"] == 0;
		extras.Add(package);
	}

	static bool ApplyShop(Member member, IMessage request, IMessage reply, Dictionary<string, long> result)
	{
		if (request is XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToS) {
			uint code = ((XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToS) request).code;
			if (code < 1 || code >= _keys.Length) result["errCode"] = ERR_INVALID_KEY_CODE;
			else if (member["cash"] < _keys[code][1]) result["errCode"] = ERR_NOT_ENOUGH_CASH;
			else if (member["coin"] < _keys[code][2]) result["errCode"] = ERR_NOT_ENOUGH_COIN;
			else if (member["treasureKeyCount"] + _keys[code][0] > MAX_KEYS) result["errCode"] = ERR_EXCEED_MAX_KEYS;
			else {
				member["cash"] -= _keys[code][1];
				member["coin"] -= _keys[code][2];
				member["treasureKeyCount"] += _keys[code][0];
				result["buyCount"] = _keys[code][0];
			}
			result["curCount"] = member["treasureKeyCount"];
		}
		else if (reply is XXP_TELRERO_V29_4_ItemPackageInfoToC) {
			XXP_TELRERO_V29_4_ItemPackageInfoToC info = (XXP_TELRERO_V29_4_ItemPackageInfoToC) reply;
			for (int i = 0; i < 3; i++) info.oriPrice[i] = info.dcPrice[i] = _packagePrices[i + 1];
			result["isOwned"] = member["enableItemPackage"];
			result["saleRemainSec"] = 7 * 86400;
		}
		else if (request is XXP_TELRERO_V29_4_BuyItemPackageToS) {
			sbyte type = ((XXP_TELRERO_V29_4_BuyItemPackageToS) request).itemPackageType;
			if (type < 1 || type > 3) result["errCode"] = ERR_FAILED;
			else if (member["enableItemPackage"] != 0) result["errCode"] = ERR_AREADY_OWNED;
			else if (member["cash"] < _packagePrices[type]) result["errCode"] = ERR_NOT_ENOUGH_CASH;
			else {
				member["cash"] -= _packagePrices[type];
				member["enableItemPackage"] = 1;
				member["ItemPackageMaxCount"] = member["ItemPackageCount"] = PACKAGE_PLAYS;
				member["ItemPackageRemainSec"] = _packageDays[type] * 86400;
			}
		}
		else return false;
		return true;
	}
}
