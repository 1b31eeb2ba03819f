// Game server stand-in: the red / white raid. Two teams by user number pop a target block (a colour
// by user number) in plays; a user's score is the target blocks popped, a team's the sum of its
// players'. Three steps of 10, 20, 30 blocks each give a step reward; past the last the raid is over
// for the user: the final-step reward, the team reward (the team ahead, a tie counting as ahead) and
// the ranking reward are sent, and the reward tab is offered, whose block cookies are claimed once;
// once claimed, the next raid starts at the user's next join, which carries its notice.
// A cheer is taken once a raid; the ranking lists the players by score, 50 a page.
using System.Collections.Generic;
using XDR;

public static partial class Replies
{
	// TELRERO_ERROR_CODE: ERR_AREADY_REWARDED, ERR_EVENT_REWARD_TIME_LATE, ERR_REDWHITE_RANKING_NOT_PLAY.
	const int ERR_AREADY_REWARDED = 0x00020000 + 74, ERR_EVENT_REWARD_TIME_LATE = 0x00020000 + 91, ERR_REDWHITE_RANKING_NOT_PLAY = 0x00020000 + 92;
	const int RAID_STEPS = 3, RAID_REWARD_SECONDS = 6 * 3600, RAID_PAGE = 50;
	// The raid's players by user number (a server numbers its users alike).
	static readonly Dictionary<long, Member> _raiders = new Dictionary<long, Member>();

	static void JoinRaid(Member member, List<IMessage> extras)
	{
		if (member["raidStep"] > RAID_STEPS && member["raidRewarded"] != 0) {
			// The next raid starts: the join carries its notice (the period, the team, the target).
			foreach (string name in new[] { "raidCount", "raidCheered", "raidPlayed", "raidRewarded" }) member[name] = 0;
			member["raidStep"] = 1;
			XXP_LINEPANGPANG_V40_0_RaidEventMainToC notice = new XXP_LINEPANGPANG_V40_0_RaidEventMainToC();
			Dictionary<string, long> result = new Dictionary<string, long>();
			ApplyRaid(member, null, notice, result);
			Fill(notice, member, null, result);
			extras.Add(notice);
		}
		if (member["raidStep"] <= RAID_STEPS) {
			XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC score = new XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC();
			score.teamId = RaidTeam(member);
			score.mapTeamScore = TeamScores();
			score.targetType = (byte) (member.number % 7);
			extras.Add(score);
		}
		else extras.Add(RaidReward(member));
	}

	static bool ApplyRaid(Member member, IMessage request, IMessage reply, Dictionary<string, long> result)
	{
		bool running = member["raidStep"] <= RAID_STEPS;
		if (reply is XXP_LINEPANGPANG_V40_0_RaidEventMainToC) {
			long step = running ? member["raidStep"] : RAID_STEPS;
			_raiders[member.number] = member;
			((XXP_LINEPANGPANG_V40_0_RaidEventMainToC) reply).mapTeamScore = TeamScores();
			result["currentRaid"] = running ? 1 : 0;
			result["chearTeam"] = member["raidCheered"] == 0 ? 1 : 0;
			result["teamId"] = RaidTeam(member);
			result["eventStep"] = step;
			result["targetType"] = member.number % 7;
			result["targetGoalCount"] = 10 * step;
			result["targetCurCount"] = member["raidCount"];
			result["rewardType"] = 4;
			result["rewardCount"] = 100 * step;
			result["rewardStackCount"] = result["rewardStackCountTotal"] = member["raidStep"] - 1;
			result["score"] = member["raidCount"];
			result["endHour"] = 23;
			result["endMinute"] = 59;
			Period(result);
		}
		else if (request is XXP_LINEPANGPANG_V40_0_RaidEventCheerToS) {
			member["raidCheered"] = 1;
		}
		else if (request is XXP_TELRERO_V42_0_RedWhiteShowProfileToS) {
			member["raidProfile"] = ((XXP_TELRERO_V42_0_RedWhiteShowProfileToS) request).showProfile ? 1 : 0;
		}
		else if (request is XXP_TELRERO_V42_0_RedWhiteRankingToS) {
			// Offset -1 asks for the page holding the user's own rank.
			XXP_TELRERO_V42_0_RedWhiteRankingToC ranking = (XXP_TELRERO_V42_0_RedWhiteRankingToC) reply;
			List<Member> players = Ranked();
			int mine = players.IndexOf(member), page = ((XXP_TELRERO_V42_0_RedWhiteRankingToS) request).rankingOffset;
			if (mine < 0) result["errCode"] = ERR_REDWHITE_RANKING_NOT_PLAY;
			else {
				if (page < 0) page = mine / RAID_PAGE;
				for (int i = page * RAID_PAGE; i < players.Count && i < (page + 1) * RAID_PAGE; i++) {
					XXP_TELRERO_V42_0_RedWhiteRankingInfo row = new XXP_TELRERO_V42_0_RedWhiteRankingInfo();
					row.rank = (uint) (i + 1);
					row.userNo = players[i].number;
					row.nick = "User " + players[i].number;
					row.score = (uint) players[i]["raidCount"];
					row.equipPetID = (ushort) players[i]["equipPet"];
					// A profile shown is the user's own; else an anonymous character's.
					row.profileID = (sbyte) (players[i]["raidProfile"] != 0 ? -1 : players[i].number % 8);
					row.teamID = RaidTeam(players[i]);
					ranking.redWhiteRankingList.Add(row);
				}
				result["myRanking"] = mine + 1;
				result["myScore"] = member["raidCount"];
				result["rankingOffset"] = page;
			}
		}
		else if (request is XXP_LINEPANGPANG_V40_0_RaidEventReceiveRewardToS) {
			// Block cookies: 100 for the team ahead, else 50.
			if (running) result["errCode"] = ERR_EVENT_REWARD_TIME_LATE;
			else if (member["raidRewarded"] != 0) result["errCode"] = ERR_AREADY_REWARDED;
			else {
				member["raidRewarded"] = 1;
				result["byWin"] = RaidWon(member) ? 1 : 0;
				member["blockCookie"] += RaidWon(member) ? 100 : 50;
				member.outbox.Add(RaidReward(member));
			}
		}
		else if (request is XXP_TELRERO_V40_0_SinglePlayResultToS && running) {
			// Step s rewards 100 s coins; the final step 10 rubies, the team 3 hearts, the ranking
			// 10 rubies to the first three, else 5.
			XXP_TELRERO_V40_0_SinglePlayResultToS play = (XXP_TELRERO_V40_0_SinglePlayResultToS) request;
			_raiders[member.number] = member;
			member["raidPlayed"] = 1;
			int target = (int) (member.number % 7);
			if (target < play.blockCount.Count) member["raidCount"] += play.blockCount[target];
			for (long step = member["raidStep"]; step <= RAID_STEPS && member["raidCount"] >= 10 * step; step = ++member["raidStep"]) {
				XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC reward = new XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC();
				reward.totalStep = RAID_STEPS;
				reward.currentStep = (byte) step;
				RaidGive(member, reward, 4, 100 * (int) step);
			}
			if (member["raidStep"] > RAID_STEPS) {
				RaidGive(member, new XXP_TELRERO_V40_0_RaidEventNotifyFinalStepRewardToC(), 1, 10);
				if (RaidWon(member)) RaidGive(member, new XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC(), 2, 3);
				RaidGive(member, new XXP_TELRERO_V42_0_RaidEventNotifyLeagueRewardToC(), 1, Ranked().IndexOf(member) < 3 ? 10 : 5);
				member.outbox.Add(RaidReward(member));
			}
			return false;
		}
		else return false;
		return true;
	}

	static int RaidTeam(Member member)
	{
		return 1 + (int) (member.number % 2);
	}

	static Dictionary<int, long> TeamScores()
	{
		Dictionary<int, long> scores = new Dictionary<int, long> { { 1, 0 }, { 2, 0 } };
		foreach (Member player in _raiders.Values) scores[RaidTeam(player)] += player["raidCount"];
		return scores;
	}

	static bool RaidWon(Member member)
	{
		Dictionary<int, long> scores = TeamScores();
		return scores[RaidTeam(member)] >= scores[3 - RaidTeam(member)];
	}

	/// <summary>
	/// The players who played this raid, by score.
	/// </summary>
	static List<Member> Ranked()
	{
		List<Member> players = new List<Member>(_raiders.Values);
		players.RemoveAll(p => p["raidPlayed"] == 0);
		players.Sort((a, b) => a["raidCount"] != b["raidCount"] ? b["raidCount"].CompareTo(a["raidCount"]) : a.number.CompareTo(b.number));
		return players;
	}

	/// <summary>
	/// A reward given and its message (of the step, final step, team or ranking) sent.
	/// </summary>
	static void RaidGive(Member member, IMessage message, int type, int count)
	{
		Give(member, type, count);
		Fill(message, member, null, new Dictionary<string, long> { { "rewardType", type }, { "rewardCount", count } });
		member.outbox.Add(message);
	}

	/// <summary>
	/// The reward tab: the block cookies ready to claim, or once claimed the next raid, due at the
	/// next join.
	/// </summary>
	static XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC RaidReward(Member member)
	{
		XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC reward = new XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC();
		reward.available = member["raidRewarded"] == 0;
		reward.totalSeconds = RAID_REWARD_SECONDS;
		return reward;
	}
}
