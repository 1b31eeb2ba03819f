// Game server stand-in: the lobby's second half of timed events. It answers the weekly mission, the
// pop quest tower, the lucky pockets, the white day candy and minimon rewards, the fairy tale
// minimon rewards, the cashback spin, the bonus coupon, the review offer and the sally block event;
// a play advances the day's mission, the quest, the candies and the pockets. What a server sends on
// its own (a mission or quest done, a pocket or candy reward due, a review or coupon offer) waits in
// the member's outbox and goes out after the reply; a new user's login rewards go out once the
// lobby shows its main screen (its league info request). Each join opens the cross promotion's
// banner, a blank image.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using XDR;

public static partial class Replies
{
	// TELRERO_ERROR_CODE: ERR_DAILYMISSION_INVAILD_DAYOFWEEK, ERR_GOTCHACASH_NOT_ENOUGH_SPINCOUNT,
	// ERR_NEWYEAR_INVALID_POCKET_TYPE, ERR_NEWYEAR_NOT_ENOUGH_POCKET, ERR_AREADY_REWARDED,
	// ERR_NOT_COMPLEATED_MISSION.
	const int ERR_INVALID_DAY = 0x00020000 + 37, ERR_NOT_ENOUGH_SPIN = 0x00020000 + 40,
		ERR_INVALID_POCKET = 0x00020000 + 62, ERR_NOT_ENOUGH_POCKET = 0x00020000 + 63,
		ERR_REWARDED = 0x00020000 + 74, ERR_NOT_COMPLETED = 0x00020000 + 76;
	// The day's mission: play 1, 2 and 3 games for a star each; its reward by day (cash, hearts,
	// coins, keys), times the stars. The bonus tab counts the week's stars.
	static readonly int[] _missionRewards = { 1, 2, 4, 3, 1, 2, 4 };
	static readonly uint[] _missionCounts = { 0, 1, 1, 100, 1 };
	// Lucky pockets by LuckyPocketType (1 platinum .. 5 lucky): the reward code and count; a bronze
	// pocket for every third play.
	static readonly string[] _pockets = { null, "platinum", "gold", "silver", "bronze", "lucky" };
	static readonly int[,] _pocketRewards = { { 0, 0 }, { 1, 50 }, { 1, 20 }, { 3, 3 }, { 4, 1000 }, { 2, 10 } };
	// The five slots of the white day and fairy tale minimon events (server order): reward code
	// and count; 400 a minimon (Chupa, 103), 1000 a frame.
	static readonly int[,] _whiteDayRewards = { { 400, 103 }, { 1, 5 }, { 1000, 31 }, { 3, 1 }, { 106, 1 } };
	static readonly int[,] _fairyTaleRewards = { { 1, 10 }, { 2, 5 }, { 1000, 32 }, { 3, 2 }, { 106, 1 } };
	// The candy goal's reward: frame CANDY_FRAME (reward code 1000 a frame, its count the frame).
	const int CANDY_GOAL = 30, CANDY_FRAME = 95, QUEST_PRICE = 3, LAST_QUEST = 300, REVIEW_CASH = 5, CASHBACK = 20;
	// The events' images (the cross promotion's banner, the event friend's reward): blank, beside
	// the stand-in.
	static readonly string Art = "file://" + Path.Combine(AppContext.BaseDirectory, "blank.png");

	static bool ApplySeason(Member member, IMessage request, IMessage reply, Dictionary<string, long> result)
	{
		int today = ((int) DateTime.Now.DayOfWeek + 6) % 7;
		if (request is XXP_TELRERO_V40_0_SinglePlayResultToS) {
			Play(member, (XXP_TELRERO_V40_0_SinglePlayResultToS) request, today);
			return false;
		}
		if (request is XXP_TELRERO_V30_9_LeagueInfoToS) {
			// The lobby shows its main screen: the login rewards follow.
			member.outbox.AddRange(member.atMain);
			member.atMain.Clear();
			return false;
		}
		if (reply is XXP_LINEPANGPANG_V24_WeeklyMissionMainToC) {
			XXP_LINEPANGPANG_V24_WeeklyMissionMainToC main = (XXP_LINEPANGPANG_V24_WeeklyMissionMainToC) reply;
			Week(result, "Mon", "Day");
			result["todayOfWeek"] = today;
			for (int day = 0; day < 7; day++) main.missionStar[day] = (byte) member["missionStar" + day];
			Mission(member, main.todayMission, today, today, result);
		}
		else if (request is XXP_LINEPANGPANG_V24_WeeklyMissionInfoToS) {
			sbyte day = ((XXP_LINEPANGPANG_V24_WeeklyMissionInfoToS) request).dayOfWeek;
			if (day < 0 || day > 7 || day < 7 && day > today) result["errCode"] = ERR_INVALID_DAY;
			else Mission(member, ((XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC) reply).missionInfo, day, today, result);
		}
		else if (reply is XXP_TELRERO_V31_1_QuestMainToC) {
			// The towers hold quests 1-100, 101-200 and 201-300; tower 0 asks for the user's own.
			XXP_TELRERO_V31_1_QuestMainToC main = (XXP_TELRERO_V31_1_QuestMainToC) reply;
			long floor = member["questFloor"], mine = (floor - 1) / 100 + 1;
			int tower = ((XXP_TELRERO_V31_1_QuestMainToS) request).questTowerType;
			if (tower == 0) tower = (int) mine;
			if (tower < 1 || tower > 3) result["errCode"] = ERR_FAILED;
			result["questTowerType"] = tower;
			main.questTitle = QuestTitle(floor);
			result["myIndex"] = -1;
			if (tower == mine) {
				main.questUserList.Add(new XXP_LINEPANGPANG_V25_QuestUserInfo { userNo = member.number, questNo = (uint) floor, photoURL = string.Empty });
				result["myIndex"] = 0;
			}
			for (uint no = (uint) (tower - 1) * 100 + 10; no <= tower * 100; no += 10) {
				main.questRewardList.Add(new XXP_DALLADOR_V25_QuestRewardInfo { questNo = no, rewardType = 1, rewardParam = 5 });
			}
			result["questNo"] = floor;
			result["lastQuestNo"] = LAST_QUEST;
			result["goalCount"] = QuestGoal(floor);
			result["curCount"] = member["questPlays"];
			result["immediateCommitPrice"] = QUEST_PRICE;
		}
		else if (request is XXP_TELRERO_V31_QuestImmediateCommitToS) {
			if (((XXP_TELRERO_V31_QuestImmediateCommitToS) request).questNo != member["questFloor"]) result["errCode"] = ERR_FAILED;
			else if (member["cash"] < QUEST_PRICE) result["errCode"] = ERR_NOT_ENOUGH_CASH;
			else {
				member["cash"] -= QUEST_PRICE;
				QuestDone(member, ((XXP_TELRERO_V31_QuestImmediateCommitToC) reply).nextQestInfo);
			}
		}
		else if (reply is XXP_TELRERO_V29_8_LuckyPocketEventMainToC) {
			Week(result, "Mon", "Day");
			result["playCount"] = member["pocketPlays"];
		}
		else if (request is XXP_TELRERO_V29_8_GotchaLuckyPocketToS) {
			sbyte type = ((XXP_TELRERO_V29_8_GotchaLuckyPocketToS) request).luckyPocketType;
			if (type < 1 || type >= _pockets.Length) result["errCode"] = ERR_INVALID_POCKET;
			else if (member[_pockets[type]] < 1) result["errCode"] = ERR_NOT_ENOUGH_POCKET;
			else {
				member[_pockets[type]] -= 1;
				result["rewardType"] = _pocketRewards[type, 0];
				result["rewardParam"] = _pocketRewards[type, 1];
				Give(member, _pocketRewards[type, 0], _pocketRewards[type, 1]);
			}
			result["treasureKey"] = member["treasureKeyCount"];
		}
		else if (reply is XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC) {
			Week(result, "Mon", "Day");
			result["goalPoint"] = CANDY_GOAL;
			result["curPoint"] = member["candy"];
			result["rewardType"] = 1000;
			result["rewardCount"] = CANDY_FRAME;
		}
		else if (reply is XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC) {
			// Slot i is cleared by the (i+1)th play.
			XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC main = (XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC) reply;
			Week(result, "Mon", "Day");
			Slots(member, "whiteDay", i => member["playCount"] > i, _whiteDayRewards, main.isRewared, main.rewardType, main.rewardCount);
		}
		else if (request is XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToS) {
			sbyte index = ((XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToS) request).rewardIndex;
			Claim(member, "whiteDay", index, index >= 0 && member["playCount"] > index, _whiteDayRewards, result);
		}
		else if (reply is XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC) {
			// Slot i is cleared once the user owns minimon i+1.
			XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC main = (XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC) reply;
			Week(result, "Mon", "Day");
			Slots(member, "fairyTale", i => member["pet" + (i + 1)] > 0, _fairyTaleRewards, main.isRewared, main.rewardType, main.rewardCount);
		}
		else if (request is XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToS) {
			sbyte index = ((XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToS) request).rewardIndex;
			Claim(member, "fairyTale", index, index >= 0 && member["pet" + (index + 1)] > 0, _fairyTaleRewards, result);
		}
		else if (reply is XXP_TELRERO_V6_GotchaCashBackInfoToC) {
			Week(result, "Month", "Day");
		}
		else if (request is XXP_TELRERO_V6_GotchaCashBackSpinToS) {
			if (member["remainSpinCount"] < 1) result["errCode"] = ERR_NOT_ENOUGH_SPIN;
			else {
				member["remainSpinCount"] -= 1;
				member["cash"] += CASHBACK;
				result["resultCash"] = CASHBACK;
			}
		}
		else if (request is XXP_TELRERO_V24_AcceptCouponInMailBoxToS) {
			long id = ((XXP_TELRERO_V24_AcceptCouponInMailBoxToS) request).mailID;
			Member.Mail coupon = member.gifts.Find(m => m.id == id && m.rewardType == 5);
			if (coupon == null) result["errCode"] = ERR_INVALID_MAIL_ID;
			else {
				member.gifts.Remove(coupon);
				Coupon(((XXP_TELRERO_V24_AcceptCouponInMailBoxToC) reply).product, result);
			}
		}
		else if (request is XXP_TELRERO_V6_WriteReviewToS) {
			if (member["reviewOffered"] == 0) result["errCode"] = ERR_FAILED;
			else if (member["reviewed"] != 0) result["errCode"] = ERR_REWARDED;
			else {
				member["reviewed"] = 1;
				member["cash"] += REVIEW_CASH;
			}
		}
		else if (reply is XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC) {
			// Sally blocks are the collected event blocks; tier n costs 10(n+1) of them.
			XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC main = (XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC) reply;
			Week(result, "Mon", "Day");
			result["sallyBlockCount"] = member["collectionCount"];
			result["curSeq"] = member["curSeq"];
			for (byte seq = 0; seq < 3; seq++) {
				main.rewardInfo[seq] = new XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo { seq = seq, rewardType = new[] { 1, 2, 4 }[seq], rewardParam = (uint) (seq == 2 ? 500 : 5), price = (uint) (10 * (seq + 1)) };
			}
		}
		else return false;
		return true;
	}

	/// <summary>
	/// The open events each join carries, and a new user's login rewards, once.
	/// </summary>
	static void JoinSeason(Member member, List<IMessage> extras)
	{
		extras.Add(new XXP_TELRERO_V29_8_OpenLuckyPocketEventToC { isOpen = true });
		extras.Add(new XXP_LINEPANGPANG_V30_2_OpenWhiteDayCandyEventToC { isOpen = true });
		extras.Add(new XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC { isOpen = true });
		extras.Add(new XXP_TELRERO_V31_6_OpenDormantFriendEventToC { isOpen = true });
		// The cross promotion's banner, each join (the user may mute it for the day).
		extras.Add(new XXP_TELRERO_V29_3_OpenCrossPromotionToC { isOpen = true, onSidebarButton = true, url = Art, pubId = "promotion1" });
		if (member["welcomed"]++ > 0) return;
		// The welcome notice gives 100 coins; the notice carries the new totals.
		member["coin"] += 100;
		XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC notices = new XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC();
		XXP_LINEPANGPANG_V8_2_EventRewardNotiToC notice = new XXP_LINEPANGPANG_V8_2_EventRewardNotiToC();
		Fill(notice, member, null, new Dictionary<string, long> { { "type", 0 } });
		notice.message = "Welcome! 100 coins";
		notices.noticeList.Add(notice);
		extras.Add(notices);
		extras.Add(new XXP_TELRERO_V31_6_NotifyComebackUserToC { isComeback = true });
		// The coupon mail comes with its offer (the lobby counts it in); the valentine and cross
		// promotion rewards wait in the box (Member.SeasonGifts).
		member.gifts.Add(new Member.Mail { id = 14, type = 23, rewardType = 5, rewardParam = 1 });
		XXP_LINEPANGPANG_V21_PopupCouponToC offer = new XXP_LINEPANGPANG_V21_PopupCouponToC();
		Dictionary<string, long> coupon = new Dictionary<string, long>();
		Coupon(offer.product, coupon);
		Fill(offer, member, null, coupon);
		member.atMain.Add(offer);
		member.atMain.Add(new XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC { missionNo = 0 });
		member.atMain.Add(new XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC { complete = true });
		member.atMain.Add(new XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC { couponSn = "POP2-" + member.number });
	}

	/// <summary>
	/// A paid coupon product (coupon_normal_N, coupon_premium_N): N rubies and the coupon's
	/// reward popup.
	/// </summary>
	static IMessage[] DeliverCoupon(Member member, string item)
	{
		if (item == null || !item.StartsWith("coupon_")) return null;
		member["cash"] += long.Parse(item.Substring(item.LastIndexOf('_') + 1));
		XXP_LINEPANGPANG_V21_CouponCoinToC coin = new XXP_LINEPANGPANG_V21_CouponCoinToC();
		Fill(coin, member, null, new Dictionary<string, long> { { "popupType", 1 }, { "rewardParam", item.Contains("premium") ? 2 : 1 } });
		return new IMessage[] { coin };
	}

	/// <summary>
	/// A played game: a game for today's mission (a star and its reward mail at each goal), for
	/// the quest, the lucky pockets and the review offer; its popped blocks are candies.
	/// </summary>
	static void Play(Member member, XXP_TELRERO_V40_0_SinglePlayResultToS play, int today)
	{
		long plays = ++member["missionPlays" + today];
		if (plays <= 3) {
			member["missionStar" + today] = plays;
			member.outbox.Add(new XXP_LINEPANGPANG_V24_MissionCompleteToC { star = (byte) plays });
			int type = _missionRewards[today];
			member.gifts.Add(new Member.Mail { id = 100 + member["giftSeq"]++, type = 1, itemType = type, rewardParam = (uint) (_missionCounts[type] * plays) });
		}
		if (++member["questPlays"] >= QuestGoal(member["questFloor"]) && member["questFloor"] <= LAST_QUEST) {
			XXP_LINEPANGPANG_V25_QuestCompleteToC done = new XXP_LINEPANGPANG_V25_QuestCompleteToC();
			QuestDone(member, done.nextQestInfo);
			member.outbox.Add(done);
		}
		if (++member["pocketPlays"] % 3 == 0) {
			member["bronze"] += 1;
			member.outbox.Add(new XXP_TELRERO_V29_8_RewardLuckyPocketToC { luckyPocketType = 4, luckyPocketCount = 1 });
		}
		long candy = member["candy"];
		member["candy"] += play.blockCount.Sum(b => (long) b);
		if (candy < CANDY_GOAL && member["candy"] >= CANDY_GOAL) {
			member["frame" + CANDY_FRAME] = 1;
			member.outbox.Add(new XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC { rewardType = 1000, rewardCount = CANDY_FRAME });
		}
		if (member["reviewOffered"]++ == 0) member.outbox.Add(new XXP_TELRERO_V6_ReviewEventToC { rewardCash = REVIEW_CASH });
	}

	/// <summary>
	/// Quest n asks for 1 + (n - 1) % 3 plays; every tenth quest's reward (5 rubies) goes to the
	/// gift box.
	/// </summary>
	static long QuestGoal(long floor)
	{
		return 1 + (floor - 1) % 3;
	}

	static string QuestTitle(long floor)
	{
		return "Play " + QuestGoal(floor) + " games";
	}

	static void QuestDone(Member member, XXP_LINEPANGPANG_V25_NextQuestInfo next)
	{
		long floor = member["questFloor"]++;
		member["questPlays"] = 0;
		next.complateQuestNo = (uint) floor;
		next.nextQuestNo = (uint) floor + 1;
		next.questTitle = QuestTitle(floor + 1);
		next.lastQuest = floor == LAST_QUEST;
		next.isRewarded = floor % 10 == 0;
		if (next.isRewarded) member.gifts.Add(new Member.Mail { id = 100 + member["giftSeq"]++, type = 8, itemType = 1, rewardParam = 5 });
	}

	/// <summary>
	/// The day's mission (day 7 the bonus: the week's stars against 3, 7 and 14); the time left
	/// goes in the results, over the heart timer's value of the same name.
	/// </summary>
	static void Mission(Member member, XXP_TELRERO_V24_WeeklyMissionInfo mission, int day, int today, Dictionary<string, long> result)
	{
		mission.dayOfWeek = (sbyte) day;
		if (day == 7) {
			mission.goal = new uint[] { 3, 7, 14 };
			for (int d = 0; d < 7; d++) mission.cur += (uint) member["missionStar" + d];
			return;
		}
		int type = _missionRewards[day];
		mission.starCount = (sbyte) member["missionStar" + day];
		mission.goal = new uint[] { 1, 2, 3 };
		mission.cur = (uint) member["missionPlays" + day];
		mission.goalDesc = "Play games";
		result["remainSec"] = day == today ? (long) (DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds : 0;
		mission.rewardType = type;
		mission.rewardCount = new uint[] { _missionCounts[type], _missionCounts[type] * 2, _missionCounts[type] * 3 };
	}

	/// <summary>
	/// Five reward slots: 0 not cleared, 1 cleared, 2 received.
	/// </summary>
	static void Slots(Member member, string name, Func<int, bool> cleared, int[,] rewards, sbyte[] states, int[] types, uint[] counts)
	{
		for (int i = 0; i < 5; i++) {
			states[i] = (sbyte) (member[name + i] != 0 ? 2 : cleared(i) ? 1 : 0);
			types[i] = rewards[i, 0];
			counts[i] = (uint) rewards[i, 1];
		}
	}

	static void Claim(Member member, string name, int index, bool cleared, int[,] rewards, Dictionary<string, long> result)
	{
		if (index < 0 || index > 4 || !cleared) result["errCode"] = ERR_NOT_COMPLETED;
		else if (member[name + index] != 0) result["errCode"] = ERR_REWARDED;
		else {
			member[name + index] = 1;
			result["rewardType"] = rewards[index, 0];
			result["rewardCount"] = rewards[index, 1];
			if (rewards[index, 0] == 400) member["pet" + rewards[index, 1]] += 1;
			else Give(member, rewards[index, 0], rewards[index, 1]);
		}
		result["treasureKey"] = member["treasureKeyCount"];
	}

	/// <summary>
	/// The newbie coupon (rewardParam 1): a normal and a premium ruby pack, for three days.
	/// </summary>
	static void Coupon(XXP_LINEPANGPANG_V21_CouponProductInfo[] product, Dictionary<string, long> result)
	{
		product[0] = new XXP_LINEPANGPANG_V21_CouponProductInfo { itemCode = "coupon_normal_30", priceJPY = 120, priceUSD = 0.99 };
		product[1] = new XXP_LINEPANGPANG_V21_CouponProductInfo { itemCode = "coupon_premium_80", priceJPY = 360, priceUSD = 2.99 };
		result["remainSec"] = 3 * 24 * 3600;
		result["titleType"] = 23;
		result["rewardType"] = 5;
		result["rewardParam"] = 1;
	}

	/// <summary>
	/// This week, Monday to Sunday, under the fields start/end + month + day.
	/// </summary>
	static void Week(Dictionary<string, long> result, string month, string day)
	{
		DateTime start = DateTime.Today.AddDays(-(((int) DateTime.Today.DayOfWeek + 6) % 7)), end = start.AddDays(6);
		result["start" + month] = start.Month;
		result["start" + day] = start.Day;
		result["end" + month] = end.Month;
		result["end" + day] = end.Day;
	}
}
