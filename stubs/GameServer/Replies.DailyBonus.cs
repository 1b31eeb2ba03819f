// Game server stand-in: the daily bonus slot. One free spin a day (UTC), then each spin costs
// SPIN_PRICE rubies; a spin wins the four spin items in turn (DailyBonusResultType_V9_8 1-4), one
// of the item into the inventory.
using System;
using System.Collections.Generic;
using XDR;

public static partial class Replies
{
	const int SPIN_PRICE = 3;
	// The inventory slot (INVENTORY_INDEX) of each result: time plus, color splash, combination,
	// special candy.
	static readonly int[] _spinItems = { 4, 3, 5, 6 };

	static bool ApplyDailyBonus(Member member, IMessage request, IMessage reply, Dictionary<string, long> result)
	{
		long today = (long) (DateTime.UtcNow - DateTime.UnixEpoch).TotalDays;
		bool free = member["spinDay"] < today;
		if (reply is XXP_LINEPANGPANG_V23_DailyBonusInfoToC) {
			result["price"] = free ? 0 : SPIN_PRICE;
			result["remainFreeSec"] = free ? 0 : (long) (DateTime.UtcNow.Date.AddDays(1) - DateTime.UtcNow).TotalSeconds;
		}
		else if (request is XXP_TELRERO_V25_DailyBonusSpinToS) {
			if (!free && member["cash"] < SPIN_PRICE) result["errCode"] = ERR_NOT_ENOUGH_CASH;
			else {
				if (free) member["spinDay"] = today;
				else member["cash"] -= SPIN_PRICE;
				result["result"] = 1 + member["spinCount"]++ % 4;
				member["item" + _spinItems[result["result"] - 1]] += 1;
			}
		}
		else return false;
		return true;
	}
}
