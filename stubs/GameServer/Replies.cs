// Game server stand-in: the replies. Each request XXX_NameToS is answered with the message class
// of the same name ending in ToC (any of the protocol prefixes), its fields filled from the
// request's fields of the same name, then from the user's state and what the request changed.
// A request without a reply class gets XXP_COMM_FailToC.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text.RegularExpressions;
using XDR;
using XDR.Translator;

public static class Replies
{
	// XDoraError.UnknownPacket.
	const uint UNKNOWN_PACKET = 0x10000000 + 5;
	// TELRERO_ERROR_CODE.ERR_FAILED.
	const int ERR_FAILED = -1;
	public static int PACK = 256;

	static readonly Dictionary<int, Type> _byId = new Dictionary<int, Type>();
	static readonly Dictionary<string, List<Type>> _byName = new Dictionary<string, List<Type>>();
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
		Fill(main, member, null, null);
		extras.Add(main);
		extras.AddRange(Relay(member, payload));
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
		}
		return replies.ToArray();
	}

	/// <summary>
	/// A paid store receipt: the rubies its item names (the number in the item code) are added.
	/// </summary>
	public static IMessage[] Deliver(Member member, string item)
	{
		Match count = Regex.Match(item ?? string.Empty, "[0-9]+");
		member["cash"] += count.Success ? long.Parse(count.Value) : 0;
		XXP_TELRERO_BuyCashItemInShopToC bought = new XXP_TELRERO_BuyCashItemInShopToC();
		Fill(bought, member, null, new Dictionary<string, long> { { "buyCount", 1 } });
		return new IMessage[] { bought };
	}

	static Type ReplyType(Type request)
	{
		if (!request.Name.EndsWith("ToS")) return null;
		string name = request.Name.Substring(0, request.Name.Length - 1) + "C";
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
		if (request is XXP_TELRERO_V44_0_PreSinglePlayStartToS) {
			member["gameSeq"] += 1;
			result["isEnoughHP"] = member["hp"] > 0 ? 1 : 0;
		}
		else if (request is XXP_TELRERO_V9_7_PaySinglePlayCostToS) {
			if (member["hp"] > 0) member["hp"] -= 1;
			else result["errCode"] = ERR_FAILED;
		}
		else if (request is XXP_TELRERO_V40_0_SinglePlayResultToS) {
			XXP_TELRERO_V40_0_SinglePlayResultToS play = (XXP_TELRERO_V40_0_SinglePlayResultToS) request;
			result["rewardCoin"] = play.score / 100;
			result["rewardExp"] = play.score / 1000;
			member["coin"] += play.score / 100;
			member["playCount"] += 1;
			member["bestScore"] = Math.Max(member["bestScore"], play.score);
			member["thisWeekBestScore"] = Math.Max(member["thisWeekBestScore"], play.score);
			member["treasureChestCount"] += play.treasureChestCount;
		}
		else if (reply is XXP_TELRERO_V41_0_FriendRankingToC) {
			XXP_TELRERO_V41_0_FriendRankingInfo me = new XXP_TELRERO_V41_0_FriendRankingInfo();
			Fill(me, member, null, new Dictionary<string, long> { { "rank", 1 }, { "rankingScore", member["thisWeekBestScore"] } });
			me.nick = "User " + member.number;
			((XXP_TELRERO_V41_0_FriendRankingToC) reply).friendRankingList.Add(me);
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
		return result;
	}

	/// <summary>
	/// Sets each public field found under its name in the request, then the state, then the
	/// request's own results; nested messages are filled the same way.
	/// </summary>
	static void Fill(object message, Member member, object request, Dictionary<string, long> results)
	{
		foreach (FieldInfo field in message.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			long value;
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
