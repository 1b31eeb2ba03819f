// Game server stand-in: friends and heart mails. The join carries the pop-coin rewards; answers
// the friend lists (to invite, to ask for a heart), an invite, a heart asked for or sent (each
// once a friend, for pop coins), the friend ranking (the user, the friends and the event friend by
// score; a dormant friend has no score this week), a wake-up gift to a dormant friend (once, for
// rubies), a friend's profile, and the heart mails: a heart sent for a request, the heart of a heart-and-ruby
// mail (the mail rule adds its rubies).
using System.Collections.Generic;
using XDR;

public static partial class Replies
{
	// TELRERO_ERROR_CODE: ERR_EXCEED_GIVEHP_COUNT, ERR_CANNOT_GIVEHP, ERR_EXCEED_REQHP_COUNT,
	// ERR_CANNOT_REQHP, ERR_EXCEED_INVITE_COUNT, ERR_CANNOT_INVITE, ERR_CANNOT_FIND_USER,
	// ERR_EXCEED_DORMANT_COUNT.
	const int ERR_EXCEED_GIVEHP_COUNT = 0x00020000 + 16, ERR_CANNOT_GIVEHP = 0x00020000 + 17,
		ERR_EXCEED_REQHP_COUNT = 0x00020000 + 18, ERR_CANNOT_REQHP = 0x00020000 + 19,
		ERR_EXCEED_INVITE_COUNT = 0x00020000 + 20, ERR_CANNOT_INVITE = 0x00020000 + 21, ERR_CANNOT_FIND_USER = 0x00010000 + 4,
		ERR_EXCEED_DORMANT_COUNT = 0x00020000 + 48;
	// The pop coins for an invite, a heart sent, a heart asked for (XXP_LINEPANGPANG_V9_BonusCoinInfoToC);
	// the rubies for a wake-up gift.
	const int INVITE_COINS = 100, GIVE_HEART_COINS = 10, ASK_HEART_COINS = 10, WAKE_UP_CASH = 3;

	static void JoinFriends(Member member, List<IMessage> extras)
	{
		XXP_LINEPANGPANG_V9_BonusCoinInfoToC coins = new XXP_LINEPANGPANG_V9_BonusCoinInfoToC();
		coins.inviteFriend = INVITE_COINS;
		coins.giveHP = GIVE_HEART_COINS;
		coins.reqHP = ASK_HEART_COINS;
		extras.Add(coins);
	}

	static bool ApplyFriends(Member member, IMessage request, IMessage reply, Dictionary<string, long> result)
	{
		if (request is XXP_LINEPANGPANG_FriendListToS) {
			bool invite = ((XXP_LINEPANGPANG_FriendListToS) request).reqType == (sbyte) FriendListReqType.GotInvited;
			foreach (Member.Friend friend in invite ? member.invitees : member.friends) {
				if (invite ? friend.invited : friend.asked) continue;
				XXP_LINEPANGPANG_SimpleFriendInfo info = new XXP_LINEPANGPANG_SimpleFriendInfo();
				info.userNo = friend.number;
				info.nick = friend.nick;
				info.photoURL = string.Empty;
				((XXP_LINEPANGPANG_FriendListToC) reply).friendList.Add(info);
			}
		}
		else if (request is XXP_LINEPANGPANG_V9_3_InviteFriendToS) {
			Member.Friend friend = member.invitees.Find(f => f.number == ((XXP_LINEPANGPANG_V9_3_InviteFriendToS) request).friendUserNo);
			if (friend == null) result["errCode"] = ERR_CANNOT_INVITE;
			else if (friend.invited) result["errCode"] = ERR_EXCEED_INVITE_COUNT;
			else {
				friend.invited = true;
				Earn(member, INVITE_COINS, result);
			}
		}
		else if (request is XXP_LINEPANGPANG_V9_ReqHPFriendToS) {
			Member.Friend friend = member.friends.Find(f => f.number == ((XXP_LINEPANGPANG_V9_ReqHPFriendToS) request).friendUserNo);
			if (friend == null) result["errCode"] = ERR_CANNOT_REQHP;
			else if (friend.asked) result["errCode"] = ERR_EXCEED_REQHP_COUNT;
			else {
				friend.asked = true;
				Earn(member, ASK_HEART_COINS, result);
			}
		}
		else if (request is XXP_LINEPANGPANG_V9_GiveHPFirendToS || request is XXP_TELRERO_V2_GiveHPFriendInMailBoxToS) {
			long number = (long) request.GetType().GetField("friendUserNo").GetValue(request);
			Member.Friend friend = member.friends.Find(f => f.number == number);
			if (friend == null) result["errCode"] = ERR_CANNOT_GIVEHP;
			else if (friend.given) result["errCode"] = ERR_EXCEED_GIVEHP_COUNT;
			else {
				// A heart sent back from the mail box earns no coins (its reply has none).
				friend.given = true;
				if (request is XXP_LINEPANGPANG_V9_GiveHPFirendToS) Earn(member, GIVE_HEART_COINS, result);
			}
		}
		else if (reply is XXP_TELRERO_V41_0_FriendRankingToC) {
			// The user and the friends by score, ranked from 1; a friend sent a heart shows an hour's wait.
			List<XXP_TELRERO_V41_0_FriendRankingInfo> rows = ((XXP_TELRERO_V41_0_FriendRankingToC) reply).friendRankingList;
			XXP_TELRERO_V41_0_FriendRankingInfo me = new XXP_TELRERO_V41_0_FriendRankingInfo();
			Fill(me, member, null, new Dictionary<string, long> { { "rankingScore", member["thisWeekBestScore"] } });
			me.nick = "User " + member.number;
			rows.Add(me);
			foreach (Member.Friend friend in member.friends) {
				XXP_TELRERO_V41_0_FriendRankingInfo row = new XXP_TELRERO_V41_0_FriendRankingInfo();
				row.userNo = friend.number;
				row.nick = friend.nick;
				row.rankingScore = friend.dormant ? 0 : friend.score;
				row.remainGiveHPSec = (ushort) (friend.given ? 3600 : 0);
				row.isDormant = friend.dormant;
				row.isDormantGift = friend.dormant && !friend.woken;
				rows.Add(row);
			}
			// The event friend: its reward's type and the image that tells it.
			XXP_TELRERO_V41_0_FriendRankingInfo npc = new XXP_TELRERO_V41_0_FriendRankingInfo();
			npc.userNo = member.eventFriend.number;
			npc.nick = member.eventFriend.nick;
			npc.rankingScore = member.eventFriend.score;
			npc.isNPC = true;
			npc.rewardType = 1;
			npc.rewardURL = Art;
			rows.Add(npc);
			// By score; the user above a friend of the same score.
			rows.Sort((a, b) => a.rankingScore != b.rankingScore ? b.rankingScore.CompareTo(a.rankingScore) : (b == me).CompareTo(a == me));
			for (int i = 0; i < rows.Count; i++) rows[i].rank = (ushort) (i + 1);
		}
		else if (request is XXP_LINEPANGPANG_V9_3_GiveHPnCashFriendToS) {
			// A wake-up gift to a dormant friend (once a friend) earns the user rubies.
			Member.Friend friend = member.friends.Find(f => f.number == ((XXP_LINEPANGPANG_V9_3_GiveHPnCashFriendToS) request).friendUserNo);
			if (friend == null || !friend.dormant) result["errCode"] = ERR_CANNOT_GIVEHP;
			else if (friend.woken) result["errCode"] = ERR_EXCEED_DORMANT_COUNT;
			else {
				friend.woken = true;
				member["cash"] += WAKE_UP_CASH;
			}
			result["doGiveAnotherFriend"] = member.friends.Exists(f => f.dormant && !f.woken) ? 1 : 0;
		}
		else if (request is XXP_LINEPANGPANG_V8_FriendGameInfoToS) {
			// A friend's profile from the friend's state, the user's own from the user's.
			long number = ((XXP_LINEPANGPANG_V8_FriendGameInfoToS) request).friendUserNo;
			Member.Friend friend = member.friends.Find(f => f.number == number);
			XXP_LINEPANGPANG_V8_FriendGameInfo info = ((XXP_LINEPANGPANG_V8_FriendGameInfoToC) reply).friendGameInfo;
			if (friend == null && number != member.number) result["errCode"] = ERR_CANNOT_FIND_USER;
			else {
				info.nickname = friend != null ? friend.nick : "User " + member.number;
				info.photoURL = string.Empty;
				long score = friend != null ? friend.score : member["bestScore"];
				result["userNo"] = number;
				result["allScore"] = result["lastWeekScore"] = score;
				result["allTopRank"] = result["lastWeekTopRank"] = 1 + member.friends.FindAll(f => f.score > score).Count;
			}
		}
		else if (request is XXP_LINEPANGPANG_GiveHPInMailBoxToS_2) {
			// A heart request answered: the mail leaves the box, the user's hearts stay.
			Member.Mail mail = member.mails.Find(m => m.type == 1 && m.id == ((XXP_LINEPANGPANG_GiveHPInMailBoxToS_2) request).mailID);
			if (mail == null) result["errCode"] = ERR_INVALID_MAIL_ID;
			else member.mails.Remove(mail);
			result["newMailCount"] = member.mails.Count;
		}
		else if (request is XXP_TELRERO_V7_1_UseHPnCashInMailBoxToS) {
			// The heart of a heart-and-ruby mail; the mail rule then adds its rubies.
			if (member.mails.Exists(m => m.type == 4 && m.id == ((XXP_TELRERO_V7_1_UseHPnCashInMailBoxToS) request).mailID)) member["hp"] += 1;
			return false;
		}
		else return false;
		return true;
	}

	static void Earn(Member member, long coins, Dictionary<string, long> result)
	{
		member["coin"] += coins;
		result["earnCoin"] = coins;
	}
}
