// Game server stand-in: the play's replies. The join carries the item shop's price list and the
// inventory's items; a play start offers the pre-game items and (from the user's second play on) a
// rare item; a play's payment is charged once per game number (hearts or a league ticket, the items
// and the rare item bought, the inventory items used, or an item package's play); a result counts
// once per game number, also when it is restored after a restart: coins, experience and levels, the
// bonus items' scores, the best scores, the league score, the bonus chance's price; the new record,
// level-up and ranking-up reports follow the result's reply; a league start without tickets is
// refused; the league ranking lists the user's row.
using System;
using System.Collections.Generic;
using System.Linq;
using XDR;

public static partial class Replies
{
	// TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_LEAGUE_TICKET.
	const int ERR_NOT_ENOUGH_LEAGUE_TICKET = 0x00020000 + 80;
	// The item shop: item n (ItemType n) costs ITEM_PRICE × (n + 1) rubies; rare item 100 + t
	// (RareItemType_V5 t) costs RARE_ITEM_PRICE, one of the six offered per game in turn.
	const long ITEM_PRICE = 50, RARE_ITEM_PRICE = 300, RARE_ITEM_CODE = 100, BONUS_CHANCE_PRICE = 500;
	// The bonus items by item code, and the score bonus each gives in percent: the bonus score item
	// (ItemType.IT_ADD_BONUSSCORE) and the special bonus rare item (RIT_V5_SPECIAL_BONUS).
	static readonly Dictionary<long, long> _bonusPer = new Dictionary<long, long> { { 3, 10 }, { RARE_ITEM_CODE + 3, 20 } };
	// Level n takes 10n experience; a level-up gives LEVEL_UP_CASH rubies.
	const long LEVEL_UP_CASH = 5;

	static void JoinPlay(Member member, List<IMessage> extras)
	{
		XXP_TELRERO_V6_1_GameItemShopToC shop = new XXP_TELRERO_V6_1_GameItemShopToC();
		for (byte type = 1; type <= 3; type++) {
			shop.saleGameItemList.Add(new XXP_TELRERO_V6_1_GameItemInfo { itemCode = type, itemType = type, lvLimit = 1, price = (uint) (ITEM_PRICE * (type + 1)) });
		}
		extras.Add(shop);
		XXP_TELRERO_V2_InventoryItemInfoToC inventory = new XXP_TELRERO_V2_InventoryItemInfoToC();
		for (byte index = 0; index < 7; index++) {
			inventory.inventoryItemInfoList.Add(new XXP_TELRERO_V2_InventoryItemInfo { inventoryIndex = index, lvLimit = 1 });
		}
		extras.Add(inventory);
	}

	static bool ApplyPlay(Member member, IMessage request, IMessage reply, Dictionary<string, long> result)
	{
		if (request is XXP_TELRERO_V41_0_MainPlayStartToS || request is XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToS) {
			result["enableGameItem"] = 1;
			if (request is XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToS && member["leagueTicketCount"] == 0) result["errCode"] = ERR_NOT_ENOUGH_LEAGUE_TICKET;
		}
		else if (request is XXP_TELRERO_V44_0_PreLeaguePlayStartToS) {
			member["gameSeq"] += 1;
			OfferRareItem(member, reply, result);
		}
		else if (request is XXP_TELRERO_V20_RestoreSinglePlayResultToS) {
			Played(member, request, result);
			member["treasureChestCount"] += ((XXP_TELRERO_V20_RestoreSinglePlayResultToS) request).treasureChestCount;
		}
		else if (request is XXP_LINEPANGPANG_V40_0_LeaguePlayResultToS || request is XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToS) {
			Played(member, request, result);
		}
		else if (reply is XXP_TELRERO_V41_0_LeagueRankingToC) {
			// The league of this stand-in is the user's own: one row, rank 1.
			XXP_TELRERO_V41_0_LeagueRankingInfo me = new XXP_TELRERO_V41_0_LeagueRankingInfo();
			Fill(me, member, null, new Dictionary<string, long> { { "rank", 1 }, { "score", member["leagueScore"] }, { "equipPetID", member["equipPet"] } });
			me.nick = "User " + member.number;
			((XXP_TELRERO_V41_0_LeagueRankingToC) reply).leagueRankingList.Add(me);
			result["myRanking"] = 1;
			result["myScore"] = member["leagueScore"];
			result["rankingOffset"] = 0;
		}
		else return false;
		return true;
	}

	/// <summary>
	/// From the user's second play on, a play start offers one rare item, the next of the six in turn.
	/// </summary>
	static void OfferRareItem(Member member, IMessage reply, Dictionary<string, long> result)
	{
		if (member["playCount"] == 0) return;
		byte type = (byte) (1 + member["gameSeq"] % 6);
		List<XXP_TELRERO_V7_RareItemInfo> offers = Field<List<XXP_TELRERO_V7_RareItemInfo>>(reply, "rareItemInfo");
		offers.Add(new XXP_TELRERO_V7_RareItemInfo { itemCode = RARE_ITEM_CODE + type, itemType = type, price = (uint) RARE_ITEM_PRICE });
		result["enableRareItem"] = 1;
	}

	/// <summary>
	/// A play's payment, once per game number (the bonus chance's Go sends it again): the game's
	/// heart or league ticket (the state named ticket), the items and the rare item bought, and the
	/// inventory items used. While an item package is owned, its items are the play's (the item
	/// shop selects them all) and the package's plays count down instead. The reply gives the bonus
	/// items' percentages, which the play's result adds.
	/// </summary>
	static void Pay(Member member, IMessage request, Dictionary<string, long> result, string ticket)
	{
		result["bonusChanceRareItemPrice"] = BONUS_CHANCE_PRICE;
		uint seq = Field<uint>(request, "gameSeq");
		bool rare = Field<bool>(request, "buyRareItem");
		List<long> codes = Field<List<long>>(request, "buyGameItemCodeList");
		result["gameItemBonusPer"] = codes.Sum(c => _bonusPer.GetValueOrDefault(c));
		result["rareItemBonusPer"] = rare ? _bonusPer.GetValueOrDefault(Field<long>(request, "buyRareItemCode")) : 0;
		if (member["paidSeq"] == seq) return;
		bool package = member["enableItemPackage"] != 0;
		long price = rare ? RARE_ITEM_PRICE : 0;
		foreach (long code in package ? new List<long>() : codes) price += ITEM_PRICE * (code + 1);
		List<byte> used = package ? new List<byte>() : Field<List<byte>>(request, "useInventoryItemList");
		if (member[ticket] == 0 || used.Exists(i => member["item" + i] == 0)) result["errCode"] = ERR_FAILED;
		else if (member["cash"] < price) result["errCode"] = ERR_NOT_ENOUGH_CASH;
		else {
			member["paidSeq"] = seq;
			member[ticket] -= 1;
			member["cash"] -= price;
			member["itemBonusPer"] = result["gameItemBonusPer"];
			member["rareBonusPer"] = result["rareItemBonusPer"];
			foreach (byte i in used) member["item" + i] -= 1;
			if (package && --member["ItemPackageCount"] == 0) member["enableItemPackage"] = 0;
		}
	}

	/// <summary>
	/// A play's result, once per game number: coins, experience (levels up, each with its report
	/// and rubies), the bonus items' scores (the percentages paid for this game of the score), the
	/// best scores of the total (a new record reported) or the league score, and the bonus chance's
	/// price when it was used.
	/// </summary>
	static void Played(Member member, IMessage request, Dictionary<string, long> result)
	{
		uint seq = Field<uint>(request, "gameSeq"), played = Field<uint>(request, "score");
		if (member["resultSeq"] == seq) return;
		member["resultSeq"] = seq;
		bool paid = member["paidSeq"] == seq;
		result["itemBonusScoreRate"] = paid ? member["itemBonusPer"] : 0;
		result["rareItemBonusScoreRate"] = paid ? member["rareBonusPer"] : 0;
		result["itemBonusScore"] = played * result["itemBonusScoreRate"] / 100;
		result["rareItemBonusScore"] = played * result["rareItemBonusScoreRate"] / 100;
		uint score = (uint) (played + result["itemBonusScore"] + result["rareItemBonusScore"]);
		// A restored result's reply shows no result panel, so it gets no reports.
		List<IMessage> reports = request.GetName().Contains("Restore") ? new List<IMessage>() : member.outbox;
		result["rewardCoin"] = played / 100;
		result["rewardExp"] = played / 1000;
		member["coin"] += played / 100;
		member["playCount"] += 1;
		if (Field<bool>(request, "useBonusChanceRareItem")) member["cash"] = Math.Max(0, member["cash"] - BONUS_CHANCE_PRICE);
		for (member["exp"] += played / 1000; member["exp"] >= 10 * member["lv"]; member["lv"] += 1) {
			member["exp"] -= 10 * member["lv"];
			member["cash"] += LEVEL_UP_CASH;
			reports.Add(new XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC { lv = (byte) (member["lv"] + 1), lvUpRewardCash = (byte) LEVEL_UP_CASH });
		}
		member["expRate"] = 100 * member["exp"] / (10 * member["lv"]);
		if (request.GetName().Contains("League")) {
			member["leagueScore"] = Math.Max(member["leagueScore"], score);
			return;
		}
		if (score > member["bestScore"]) reports.Add(new XXP_LINEPANGPANG_SinglePlayNewRecordResultToC { bestScore = score });
		// The friend ranking orders the week's best scores: a score past a friend's is reported with
		// the best of the friends passed, now just below the user.
		Member.Friend passed = member.friends.FindAll(f => f.score >= member["thisWeekBestScore"] && f.score < score).OrderBy(f => f.score).LastOrDefault();
		if (passed != null) {
			ushort rank = (ushort) (1 + member.friends.Count(f => f.score > score));
			reports.Add(new XXP_LINEPANGPANG_SinglePlayRankingResultToC { userNo = member.number, nick = "User " + member.number, rank = rank, score = score,
				otherUserNo = passed.number, otherUserNick = passed.nick, otherUserRank = (ushort) (rank + 1), otherUserScore = passed.score });
		}
		member["bestScore"] = Math.Max(member["bestScore"], score);
		member["thisWeekBestScore"] = Math.Max(member["thisWeekBestScore"], score);
	}

	static T Field<T>(object message, string name)
	{
		return (T) message.GetType().GetField(name).GetValue(message);
	}
}
