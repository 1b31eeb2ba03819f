// Game server stand-in: the replies. Each request XXX_NameToS (XXX_NameToS_2) is answered with the
// message class of the same name ending in ToC (ToC_2; any of the protocol prefixes), its fields
// filled from the request's fields of the same name, then from the user's state and what the
// request changed.
// A request without a reply class gets XXP_COMM_FailToC (in a join's payload: nothing).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text.RegularExpressions;
using XDR;
using XDR.Translator;

public static partial class Replies
{
	// XDoraError.UnknownPacket.
	const uint UNKNOWN_PACKET = 0x10000000 + 5;
	// TELRERO_ERROR_CODE.ERR_FAILED.
	const int ERR_FAILED = -1;
	static readonly Regex _unpriced = new Regex("_(Buy|Pay|Spin|ReceiveReward|ImmediateCommit)");
	// TELRERO_ERROR_CODE (internal to the game): ERR_INVALID_MAIL_ID, ERR_NOT_ENOUGH_CASH,
	// ERR_NOT_ENOUGH_COIN, ERR_INVALID_PETID, ERR_HYPERBLOCK_UPGRADE_NOT_ENOUGH_BLOCK_COOKIE,
	// ERR_HYPERBLOCK_UPGRADE_MAX_LEVEL, ERR_HYPERBLOCK_UPGRADE_INVALID_BLOCK_TYPE.
	const int ERR_INVALID_MAIL_ID = 0x00020000 + 5, ERR_NOT_ENOUGH_CASH = 0x00020000 + 13,
		ERR_NOT_ENOUGH_COIN = 0x00020000 + 52, ERR_INVALID_PETID = 0x00020000 + 78,
		ERR_NOT_ENOUGH_BLOCK_COOKIE = 0x00020000 + 85, ERR_MAX_LEVEL = 0x00020000 + 87, ERR_INVALID_BLOCK_TYPE = 0x00020000 + 88;
	const int HYPER_BLOCK_MAX_LEVEL = 10;
	// Minimon hatching prices, under the names of the hatchery's price fields.
	static readonly Dictionary<string, long> _hatchPrices = new Dictionary<string, long> {
		{ "silverCash", 3 }, { "silverCoin", 1000 }, { "goldCash", 10 }, { "goldCoin", 3000 }, { "platinumCash", 30 },
	};
	// The state a reward code (CommonRewardItemType, GiftMailItemType) adds to; 100.. the items.
	static readonly string[] _rewards = { null, "cash", "hp", "treasureKeyCount", "coin", "blockCookie" };
	static readonly Regex _hatch = new Regex("HatchPet(Silver|Gold|Platinum)(Cash|Coin)ToS$");
	public static int PACK = 256;

	static readonly Dictionary<int, Type> _byId = new Dictionary<int, Type>();
	static readonly Dictionary<string, List<Type>> _byName = new Dictionary<string, List<Type>>();
	// Requests whose reply class has another name.
	static readonly Dictionary<Type, Type> _answers = new Dictionary<Type, Type> {
		{ typeof(XXP_TELRERO_CashShopIDToS), typeof(XXP_TELRERO_CashShopToC) },
	};
	static readonly Regex _prefix = new Regex("^(XXP_TELRERO_|XXP_LINEPANGPANG_|CYLERIX_TELRERO_|XXL_TELRERO_|XXL_LINEPANGPANG_)");

	static Replies()
	{
		foreach (Type type in typeof(IMessage).Assembly.GetTypes()) {
			FieldInfo id = type.GetField("nMsgID");
			if (type.IsAbstract || !type.IsSubclassOf(typeof(IMessage)) || id == null) continue;
			_byId[(int) id.GetValue(null)] = type;
			string name = _prefix.Replace(type.Name, string.Empty);
			if (!_byName.ContainsKey(name)) _byName[name] = new List<Type>();
			_byName[name].Add(type);
		}
	}

	/// <summary>
	/// Reads the messages of a CaramelBehaviour.SaveMessages buffer.
	/// </summary>
	public static List<IMessage> Load(byte[] buffer)
	{
		List<IMessage> messages = new List<IMessage>();
		MemoryStream stream = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(stream);
		while (stream.Position <= stream.Length - 8) {
			int length = Serializer.LoadInt(reader);
			int id = Serializer.LoadInt(reader);
			Type type;
			if (!_byId.TryGetValue(id, out type)) {
				stream.Seek(length - 4, SeekOrigin.Current);
				messages.Add(Fail(id, UNKNOWN_PACKET, "unknown message " + id));
				continue;
			}
			IMessage message = (IMessage) Activator.CreateInstance(type);
			Serializer.LoadMessage(reader, message);
			messages.Add(message);
		}
		return messages;
	}

	/// <summary>
	/// Replies longer than PACK bytes travel deflated in one XXP_COMM_CompressMsgListToC, each as
	/// its id and body.
	/// </summary>
	public static IMessage[] Pack(IMessage[] replies)
	{
		List<IMessage> packed = new List<IMessage>();
		XXP_COMM_CompressMsgListToC list = new XXP_COMM_CompressMsgListToC();
		foreach (IMessage reply in replies) {
			if (reply.GetLength() <= PACK) {
				packed.Add(reply);
				continue;
			}
			MemoryStream deflated = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(deflated, CompressionLevel.Optimal, true)) {
				byte[] bytes = CaramelBehaviour.SaveMessage(reply);
				zlib.Write(bytes, 0, bytes.Length);
			}
			_COMM_CompressMsg entry = new _COMM_CompressMsg();
			entry.nMsgId = reply.GetID();
			entry.vecData = deflated.ToArray();
			list.vecMsg.Add(entry);
		}
		if (list.vecMsg.Count > 0) packed.Add(list);
		return packed.ToArray();
	}

	public static XXP_COMM_FailToC Fail(int failedId, uint code, string text)
	{
		XXP_COMM_FailToC fail = new XXP_COMM_FailToC();
		fail.nFailedMsgID = failedId;
		fail.nFailCode = code;
		fail.strMessage = text;
		return fail;
	}

	/// <summary>
	/// A join carries the main UI message and the replies to its payload.
	/// </summary>
	public static IMessage[] Join(Member member, List<IMessage> payload)
	{
		List<IMessage> extras = new List<IMessage>();
		XXP_TELRERO_V30_9_MainUIToC main = new XXP_TELRERO_V30_9_MainUIToC();
		member["newMailCount"] = member.mails.Count;
		member["newGiftMailCount"] = member.gifts.Count;
		Fill(main, member, null, null);
		extras.Add(main);
		XXP_LINEPANGPANG_V21_DoHaveGiftMailToC gifts = new XXP_LINEPANGPANG_V21_DoHaveGiftMailToC();
		gifts.doHaveGiftMail = member.gifts.Count > 0;
		extras.Add(gifts);
		// The heart shop: item n is 5n hearts for 3n rubies (see BuyHPItemInShop).
		XXP_LINEPANGPANG_HPShopToC hearts = new XXP_LINEPANGPANG_HPShopToC();
		for (long code = 1; code <= 3; code++) {
			XXP_LINEPANGPANG_HPItemInfo item = new XXP_LINEPANGPANG_HPItemInfo();
			item.itemCode = code;
			item.count = (ushort) (5 * code);
			item.price_cash = (uint) (3 * code);
			hearts.saleHPItemList.Add(item);
		}
		extras.Add(hearts);
		// The open events: the cosmos block collection.
		XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC blocks = new XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC();
		blocks.isOpen = true;
		blocks.type = 3;	// BCT_TP_COSMOS
		extras.Add(blocks);
		JoinShop(member, extras);
		JoinFriends(member, extras);
		JoinNotices(member, extras);
		JoinPlay(member, extras);
		JoinSeason(member, extras);
		JoinBingo(member, extras);
		JoinQuestCollection(member, extras);
		JoinRaid(member, extras);
		// A payload message without a reply class is taken silently.
		extras.AddRange(Array.FindAll(Relay(member, payload), m => !(m is XXP_COMM_FailToC)));
		return extras.ToArray();
	}

	public static IMessage[] Relay(Member member, List<IMessage> requests)
	{
		List<IMessage> replies = new List<IMessage>();
		foreach (IMessage request in requests) {
			if (request is XXP_COMM_FailToC) {
				replies.Add(request);
				continue;
			}
			Type type = ReplyType(request.GetType());
			if (type == null || member == null) {
				replies.Add(Fail(request.GetID(), UNKNOWN_PACKET, "no reply to " + request.GetName()));
				continue;
			}
			IMessage reply = (IMessage) Activator.CreateInstance(type);
			Fill(reply, member, request, Apply(member, request, reply));
			replies.Add(reply);
			// What the request brought about and the server sends on its own follows the reply.
			replies.AddRange(member.outbox);
			member.outbox.Clear();
		}
		return replies.ToArray();
	}

	/// <summary>
	/// A paid store receipt: the rubies its item names (the number in the item code) are added.
	/// </summary>
	public static IMessage[] Deliver(Member member, string item)
	{
		IMessage[] coupon = DeliverCoupon(member, item);
		if (coupon != null) return coupon;
		Match count = Regex.Match(item ?? string.Empty, "[0-9]+");
		member["cash"] += count.Success ? long.Parse(count.Value) : 0;
		XXP_TELRERO_BuyCashItemInShopToC bought = new XXP_TELRERO_BuyCashItemInShopToC();
		Fill(bought, member, null, new Dictionary<string, long> { { "buyCount", 1 } });
		return new IMessage[] { bought };
	}

	static Type ReplyType(Type request)
	{
		if (_answers.ContainsKey(request)) return _answers[request];
		Match to = Regex.Match(request.Name, "ToS(_2)?$");
		if (!to.Success) return null;
		string name = request.Name.Substring(0, to.Index) + "ToC" + to.Groups[1].Value;
		List<Type> types;
		if (!_byName.TryGetValue(_prefix.Replace(name, string.Empty), out types)) return null;
		Type same = types.Find(t => t.Name == name);
		return same != null ? same : types[0];
	}

	/// <summary>
	/// What a request changes in the state; returns the values its reply gives besides the state.
	/// </summary>
	static Dictionary<string, long> Apply(Member member, IMessage request, IMessage reply)
	{
		Dictionary<string, long> result = new Dictionary<string, long>();
		if (ApplyDailyBonus(member, request, reply, result)) return result;
		if (ApplyTreasure(member, request, reply, result)) return result;
		if (ApplyShop(member, request, reply, result)) return result;
		if (ApplyFriends(member, request, reply, result)) return result;
		if (ApplyMinimon(member, request, reply, result)) return result;
		if (ApplyCoupon(member, request, reply, result)) return result;
		if (ApplyPlay(member, request, reply, result)) return result;
		if (ApplySeason(member, request, reply, result)) return result;
		if (ApplyBingo(member, request, reply, result)) return result;
		if (ApplyQuestCollection(member, request, reply, result)) return result;
		if (ApplyRaid(member, request, reply, result)) return result;
		if (request is XXP_TELRERO_V44_0_PreSinglePlayStartToS) {
			member["gameSeq"] += 1;
			result["isEnoughHP"] = member["hp"] > 0 ? 1 : 0;
			OfferRareItem(member, reply, result);
		}
		else if (request is XXP_TELRERO_V9_7_PaySinglePlayCostToS) {
			Pay(member, request, result, "hp");
		}
		else if (request is XXP_TELRERO_V40_0_SinglePlayResultToS) {
			XXP_TELRERO_V40_0_SinglePlayResultToS play = (XXP_TELRERO_V40_0_SinglePlayResultToS) request;
			Played(member, request, result);
			member["treasureChestCount"] += play.treasureChestCount;
			foreach (ushort blocks in play.mapEventBlockInfo.Values) member["collectionCount"] += blocks;
		}
		else if (request is XXP_LINEPANGPANG_BuyHPItemInShopToS) {
			long code = ((XXP_LINEPANGPANG_BuyHPItemInShopToS) request).itemCode;
			if (code < 1 || code > 3) result["errCode"] = ERR_FAILED;
			else if (member["cash"] < 3 * code) result["errCode"] = ERR_NOT_ENOUGH_CASH;
			else {
				member["cash"] -= 3 * code;
				member["hp"] += 5 * code;
				result["buyCount"] = 5 * code;
			}
		}
		else if (reply is XXP_TELRERO_V30_8_HatcheryInfoToC) {
			foreach (KeyValuePair<string, long> price in _hatchPrices) {
				result[price.Key] = price.Value;
				result[price.Key + "Org"] = price.Value;
			}
		}
		else if (reply is XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC) {
			XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC info = (XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC) reply;
			result["hyperBlockLevelLimit"] = HYPER_BLOCK_MAX_LEVEL;
			for (int i = 0; i < info.hyperBlockLevelList.Length; i++) {
				long level = member["blockLevel" + i];
				info.hyperBlockLevelList[i] = (ushort) level;
				info.hyperBlockUpgradePriceList[i] = (uint) (100 * level);
				info.hyperBlockBonusList[i] = (uint) (50 * level);
				info.UpgradeHyperBlockBonusList[i] = (uint) (50 * (level + 1));
			}
		}
		else if (request is XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToS) {
			// Level n costs 100n cookies and gives a 50n bonus.
			string key = "blockLevel" + ((XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToS) request).type;
			long level = member[key];
			if (!member.values.ContainsKey(key)) result["errCode"] = ERR_INVALID_BLOCK_TYPE;
			else if (level >= HYPER_BLOCK_MAX_LEVEL) result["errCode"] = ERR_MAX_LEVEL;
			else if (member["blockCookie"] < 100 * level) result["errCode"] = ERR_NOT_ENOUGH_BLOCK_COOKIE;
			else {
				member["blockCookie"] -= 100 * level;
				member[key] = ++level;
			}
			result["blockLevel"] = level;
			result["blockUpgradePrice"] = 100 * level;
			result["blockBonus"] = 50 * level;
			result["UpgradeBlockBonus"] = 50 * (level + 1);
		}
		else if (reply is XXP_LINEPANGPANG_V24_GiftMailListToC) {
			foreach (Member.Mail mail in member.gifts) {
				XXP_LINEPANGPANG_V24_GiftMailInfo info = new XXP_LINEPANGPANG_V24_GiftMailInfo();
				info.mailID = mail.id;
				info.recvUserNo = member.number;
				info.titleType = mail.type;
				info.rewardType = mail.rewardType;
				info.itemType = mail.itemType;
				info.rewardParam = mail.rewardParam;
				((XXP_LINEPANGPANG_V24_GiftMailListToC) reply).giftMailList.Add(info);
			}
		}
		else if (request.GetType().GetField("mailID") != null) {
			// Accepting one mail: its reward is added and it leaves the box.
			long id = (long) request.GetType().GetField("mailID").GetValue(request);
			List<Member.Mail> box = request.GetType().Name.Contains("Gift") ? member.gifts : member.mails;
			Member.Mail mail = box.Find(m => m.id == id);
			if (mail == null) result["errCode"] = ERR_INVALID_MAIL_ID;
			else {
				box.Remove(mail);
				Give(member, mail.itemType, mail.rewardParam);
				result["titleType"] = mail.type;
				result["itemType"] = mail.itemType;
				result["rewardCount"] = mail.rewardParam;
			}
			result["newMailCount"] = box.Count;
			result["popCoin"] = member["coin"];
			result["TreasureKey"] = member["treasureKeyCount"];
		}
		else if (request is XXP_TELRERO_V7_1_AcceptAllMailToS) {
			foreach (Member.Mail mail in member.mails.FindAll(m => m.type != 1)) {
				member.mails.Remove(mail);
				Give(member, mail.itemType, mail.rewardParam);
			}
		}
		else if (reply is XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC) {
			// Tier n costs 10(n+1) blocks and gives rubies, hearts or coins in turn.
			for (byte seq = 0; seq < 3; seq++) {
				XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo tier = new XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo();
				tier.seq = seq;
				tier.price = (uint) (10 * (seq + 1));
				tier.rewardType = new[] { 1, 2, 4 }[seq];
				tier.rewardParam = (uint) (seq == 2 ? 500 : 5);
				((XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC) reply).vecRewardInfo.Add(tier);
			}
			result["isExchangeDay"] = 1;
		}
		else if (request is XXP_TELRERO_V31_6_ExchangeBlockCollectionToS) {
			byte seq = ((XXP_TELRERO_V31_6_ExchangeBlockCollectionToS) request).seq;
			if (seq != member["curSeq"] || seq > 2 || member["collectionCount"] < 10 * (seq + 1)) result["errCode"] = ERR_FAILED;
			else {
				member["collectionCount"] -= 10 * (seq + 1);
				member["curSeq"] += 1;
				result["rewardType"] = new[] { 1, 2, 4 }[seq];
				result["rewardParam"] = seq == 2 ? 500 : 5;
				Give(member, (int) result["rewardType"], result["rewardParam"]);
			}
			result["treasureKey"] = member["treasureKeyCount"];
		}
		else if (request is XXP_TELRERO_CashShopIDToS) {
			// Packs of 5 × shop id × 1..3 rubies; the item code names the count (see Deliver).
			for (int i = 1; i <= 3; i++) {
				XXP_LINEPANGPANG_CashItemInfo item = new XXP_LINEPANGPANG_CashItemInfo();
				item.count = (ushort) (5 * ((XXP_TELRERO_CashShopIDToS) request).cashShopID * i);
				item.itemCode = "ruby_" + item.count;
				item.bonusCount = (ushort) (item.count / 10);
				item.priceJPY = item.count * 100u;
				item.priceUSD = item.count;
				((XXP_TELRERO_CashShopToC) reply).saleCashItemList.Add(item);
			}
		}
		else if (reply is XXP_TELRERO_V2_MailListToC) {
			foreach (Member.Mail mail in member.mails) {
				XXP_TELRERO_V2_MailInfo info = new XXP_TELRERO_V2_MailInfo();
				info.mailID = mail.id;
				info.mailType = mail.type;
				info.friendUserNo = mail.from;
				info.friendNick = mail.nick;
				((XXP_TELRERO_V2_MailListToC) reply).mailList.Add(info);
			}
		}
		else if (request is XXP_TELRERO_V30_9_PayLeaguePlayCostToS) {
			Pay(member, request, result, "leagueTicketCount");
			result["leagueTicket"] = member["leagueTicketCount"];
		}
		else if (_unpriced.IsMatch(request.GetType().Name)) {
			// The stand-in prices none of these, so it grants nothing for them.
			result["errCode"] = ERR_FAILED;
		}
		return result;
	}

	static void Give(Member member, int type, long count)
	{
		if (type > 0 && type < _rewards.Length) member[_rewards[type]] += count;
		else if (type >= 100 && type < 107) member["item" + (type - 100)] += count;
	}

	/// <summary>
	/// Sets each public field found under its name in the request, then the state, then the
	/// request's own results; nested messages are filled the same way.
	/// </summary>
	static void Fill(object message, Member member, object request, Dictionary<string, long> results)
	{
		foreach (FieldInfo field in message.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			long value;
			if (field.Name == "inventory" && field.FieldType == typeof(List<ushort>)) {
				List<ushort> inventory = (List<ushort>) field.GetValue(message);
				for (int i = 0; i < 7; i++) inventory.Add((ushort) member["item" + i]);
				continue;
			}
			if (results != null && results.TryGetValue(field.Name, out value) || member.values.TryGetValue(field.Name, out value)) {
				if (field.FieldType == typeof(bool)) field.SetValue(message, value != 0);
				else if (field.FieldType.IsPrimitive) field.SetValue(message, Convert.ChangeType(value, field.FieldType));
				continue;
			}
			FieldInfo asked = request != null ? request.GetType().GetField(field.Name) : null;
			if (asked != null && asked.FieldType == field.FieldType && !typeof(IEnumerable).IsAssignableFrom(field.FieldType) || asked != null && field.FieldType == typeof(string)) {
				field.SetValue(message, asked.GetValue(request));
			}
			else if (field.FieldType.IsSubclassOf(typeof(IMessage)) && field.GetValue(message) != null) {
				Fill(field.GetValue(message), member, request, results);
			}
		}
	}
}
