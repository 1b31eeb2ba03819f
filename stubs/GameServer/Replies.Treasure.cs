// Game server stand-in: the treasure chest. A key opens a chest and draws its reward from the rate
// table (in hundredths of a percent, by EServerTreasureReawardTypeGroup code); the rate list is
// that table. The replies' chestCount and keyCount read the state treasureChestCount and
// treasureKeyCount.
using System;
using System.Collections.Generic;
using XDR;

public static partial class Replies
{
	// TELRERO_ERROR_CODE: ERR_NOT_ENOUGH_TREASURE_CHESTCOUNT, ERR_NOT_ENOUGH_TREASURE_KEYCOUNT.
	const int ERR_NOT_ENOUGH_CHESTS = 0x00020000 + 45, ERR_NOT_ENOUGH_KEYS = 0x00020000 + 46;
	// 10, 50 and 100 rubies, then one easy combo, last spurt, multiplier, super candy.
	static readonly Dictionary<int, int> _chestRates = new Dictionary<int, int> {
		{ 1, 3000 }, { 2, 1000 }, { 3, 500 }, { 4, 1500 }, { 5, 1500 }, { 6, 1500 }, { 7, 1000 },
	};
	// What each code adds: rubies, or one item in its inventory slot (INVENTORY_INDEX).
	static readonly string[] _chestRewards = { null, "cash", "cash", "cash", "item2", "item0", "item1", "item6" };
	static readonly int[] _chestCounts = { 0, 10, 50, 100, 1, 1, 1, 1 };
	static readonly Random _draw = new Random();

	static bool ApplyTreasure(Member member, IMessage request, IMessage reply, Dictionary<string, long> result)
	{
		if (request is XXP_TELRERO_V41_0_OpenTreasureChestToS) {
			if (member["treasureChestCount"] < 1) result["errCode"] = ERR_NOT_ENOUGH_CHESTS;
			else if (member["treasureKeyCount"] < 1) result["errCode"] = ERR_NOT_ENOUGH_KEYS;
			else {
				member["treasureChestCount"] -= 1;
				member["treasureKeyCount"] -= 1;
				int code = 1;
				for (int draw = _draw.Next(10000); draw >= _chestRates[code]; code++) draw -= _chestRates[code];
				member[_chestRewards[code]] += _chestCounts[code];
				result["result"] = code;
			}
			for (int i = 0; i < 7; i++) ((XXP_TELRERO_V41_0_OpenTreasureChestToC) reply).itemInventory.Add((ushort) member["item" + i]);
		}
		else if (reply is XXP_LINEPANGPANG_V57_0_TreasureChestRateToC) {
			foreach (KeyValuePair<int, int> rate in _chestRates) ((XXP_LINEPANGPANG_V57_0_TreasureChestRateToC) reply).rateMap[rate.Key] = rate.Value;
		}
		else if (reply.GetType().GetField("chestCount") == null) return false;
		result["chestCount"] = member["treasureChestCount"];
		result["keyCount"] = member["treasureKeyCount"];
		return true;
	}
}
