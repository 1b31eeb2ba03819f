// Game server stand-in: the two bingo events. The bingo quest: a board of pets 1-25 whose cells are
// done one quest (pop blocks) at a time; a quest is picked (the first and, when asked, the server
// picks), cancelled for coins, done by plays or at once for rubies, and the board, done at three
// lines, is reset for keys.
// The minimon bingo: a board of pets 26-50 drawn with tickets (one a day at login, those found in
// plays), each draw the next cell not owned; it is reset at will. A line of either gives a key.
using System;
using System.Collections.Generic;
using XDR;

public static partial class Replies
{
	// TELRERO_ERROR_CODE: ERR_NOT_ENOUGH_TREASURE_KEYCOUNT, ERR_NOT_ENOUGH_EVENT_ITEM.
	const int ERR_NOT_ENOUGH_TREASURE_KEYCOUNT = 0x00020000 + 46, ERR_NOT_ENOUGH_EVENT_ITEM = 0x00020000 + 70;
	const int BINGO_COMMIT_CASH = 10, BINGO_CANCEL_COIN = 500, BINGO_RESET_KEYS = 3, BINGO_MAX_LINE = 3;

	static void JoinBingo(Member member, List<IMessage> extras)
	{
		XXP_TELRERO_V43_0_OpenBingoQuestEventToC quest = new XXP_TELRERO_V43_0_OpenBingoQuestEventToC();
		quest.isOpen = true;
		extras.Add(quest);
		XXP_TELRERO_V29_9_OpenBingoEventToC bingo = new XXP_TELRERO_V29_9_OpenBingoEventToC();
		bingo.isOpen = true;
		extras.Add(bingo);
		long today = (long) (DateTime.UtcNow - DateTime.UnixEpoch).TotalDays;
		if (member["bingoTicketDay"] != today) {
			member["bingoTicketDay"] = today;
			member["bingoTicket"] += 1;
			XXP_LINEPANGPANG_V29_9_RewardLoginBingoTicketToC ticket = new XXP_LINEPANGPANG_V29_9_RewardLoginBingoTicketToC();
			ticket.ticketCount = 1;
			extras.Add(ticket);
		}
	}

	static bool ApplyBingo(Member member, IMessage request, IMessage reply, Dictionary<string, long> result)
	{
		if (reply is XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC) {
			XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC main = (XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC) reply;
			// A new user's first quest is the server's pick.
			if (Board(main.bingoBoard, member["bingoCells"], 1) < BINGO_MAX_LINE && member["bingoPicked"] == 0) BingoPick(member);
			if (member["bingoPet"] != 0) main.missionTitle = BingoMission(member["bingoPet"], result);
			result["petNo"] = member["bingoPet"];
			result["curPoint"] = member["bingoPoint"];
			result["immediateCommitCash"] = BINGO_COMMIT_CASH;
			result["cancelMissionCoin"] = BINGO_CANCEL_COIN;
			result["resetTreasureKey"] = BINGO_RESET_KEYS;
			result["maxLine"] = BINGO_MAX_LINE;
			Period(result);
		}
		else if (request is XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToS) {
			ushort pet = ((XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToS) request).petNo;
			if (pet < 1 || pet > 25 || member["bingoPet"] != 0 || (member["bingoCells"] >> (pet - 1) & 1) != 0) result["errCode"] = ERR_INVALID_PETID;
			else {
				member["bingoPet"] = pet;
				((XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC) reply).missionTitle = BingoMission(pet, result);
			}
		}
		else if (request is XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToS) {
			if (member["bingoPet"] != 0 || Board(new XXP_LINEPANGPANG_V43_0_BingoBoard(), member["bingoCells"], 1) >= BINGO_MAX_LINE) result["errCode"] = ERR_FAILED;
			else ((XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToC) reply).missionTitle = BingoMission(BingoPick(member), result);
			result["petNo"] = member["bingoPet"];
		}
		else if (request is XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToS) {
			ushort pet = ((XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToS) request).petNo;
			if (pet == 0 || pet != member["bingoPet"]) result["errCode"] = ERR_INVALID_PETID;
			else if (member["coin"] < BINGO_CANCEL_COIN) result["errCode"] = ERR_NOT_ENOUGH_COIN;
			else {
				member["coin"] -= BINGO_CANCEL_COIN;
				member["bingoPet"] = member["bingoPoint"] = 0;
			}
		}
		else if (request is XXP_LINEPANGPANG_V43_0_BingoQuestImmediateCommitToS) {
			ushort pet = ((XXP_LINEPANGPANG_V43_0_BingoQuestImmediateCommitToS) request).petNo;
			if (pet == 0 || pet != member["bingoPet"]) result["errCode"] = ERR_INVALID_PETID;
			else if (member["cash"] < BINGO_COMMIT_CASH) result["errCode"] = ERR_NOT_ENOUGH_CASH;
			else {
				member["cash"] -= BINGO_COMMIT_CASH;
				BingoDone(member);
			}
		}
		else if (request is XXP_LINEPANGPANG_V43_0_ResetBingoBoardToS) {
			XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC reset = (XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC) reply;
			if (Board(reset.bingoBoard, member["bingoCells"], 1) < BINGO_MAX_LINE) result["errCode"] = ERR_FAILED;
			else if (member["treasureKeyCount"] < BINGO_RESET_KEYS) result["errCode"] = ERR_NOT_ENOUGH_TREASURE_KEYCOUNT;
			else {
				member["treasureKeyCount"] -= BINGO_RESET_KEYS;
				member["bingoCells"] = 0;
				Board(reset.bingoBoard, 0, 1);
				reset.missionTitle = BingoMission(BingoPick(member), result);
				result["petNo"] = member["bingoPet"];
			}
			result["treausureKey"] = member["treasureKeyCount"];
		}
		else if (reply is XXP_LINEPANGPANG_V29_9_BingoEventMainToC) {
			Board(((XXP_LINEPANGPANG_V29_9_BingoEventMainToC) reply).bingoBoard, member["minimonBingoCells"], 26);
			result["ticketCount"] = member["bingoTicket"];
			Period(result);
		}
		else if (request is XXP_TELRERO_V41_0_GotchBingoPetToS) {
			// The next cell not owned (the first, once all are); a new line gives its key.
			XXP_TELRERO_V41_0_GotchBingoPetToC drawn = (XXP_TELRERO_V41_0_GotchBingoPetToC) reply;
			if (member["bingoTicket"] <= 0) result["errCode"] = ERR_NOT_ENOUGH_EVENT_ITEM;
			else {
				long cells = member["minimonBingoCells"];
				int cell = 0;
				while (cell < 25 && (cells >> cell & 1) != 0) cell++;
				if (cell == 25) cell = 0;
				int before = Board(new XXP_TELRERO_V29_9_BingoBoard(), cells, 26);
				member["bingoTicket"] -= 1;
				member["minimonBingoCells"] = cells | 1L << cell;
				member["pet" + (26 + cell)] += 1;
				int lines = Board(drawn.bingoBoard, member["minimonBingoCells"], 26);
				member["treasureKeyCount"] += lines - before;
				result["resultPetID"] = 26 + cell;
				result["resultIndex"] = cell;
				result["isNewPetID"] = (cells >> cell & 1) == 0 ? 1 : 0;
				result["isRewared"] = lines > before ? 1 : 0;
			}
			result["ticketCount"] = member["bingoTicket"];
		}
		else if (request is XXP_LINEPANGPANG_V29_9_ResetBingoToS) {
			member["minimonBingoCells"] = 0;
			Board(((XXP_LINEPANGPANG_V29_9_ResetBingoToC) reply).bingoBoard, 0, 26);
		}
		else if (request is XXP_TELRERO_V40_0_SinglePlayResultToS) {
			// A play's popped blocks count for the quest; the tickets it found are kept.
			XXP_TELRERO_V40_0_SinglePlayResultToS play = (XXP_TELRERO_V40_0_SinglePlayResultToS) request;
			member["bingoTicket"] += play.bingoTicketCount;
			if (member["bingoPet"] != 0) {
				foreach (ushort blocks in play.blockCount) member["bingoPoint"] += blocks;
				if (member["bingoPoint"] >= BingoGoal(member["bingoPet"])) BingoDone(member);
			}
			return false;
		}
		else return false;
		return true;
	}

	/// <summary>
	/// The server's pick: the quest of the first cell not done.
	/// </summary>
	static long BingoPick(Member member)
	{
		int cell = 0;
		while (cell < 24 && (member["bingoCells"] >> cell & 1) != 0) cell++;
		member["bingoPicked"] = 1;
		member["bingoPoint"] = 0;
		return member["bingoPet"] = cell + 1;
	}

	/// <summary>
	/// The quest done: its cell and pet are won, a new line gives its key, and the mission-complete
	/// message is sent.
	/// </summary>
	static void BingoDone(Member member)
	{
		XXP_TELRERO_V43_0_BingoQuestEventMissionCompleteToC done = new XXP_TELRERO_V43_0_BingoQuestEventMissionCompleteToC();
		long pet = member["bingoPet"];
		int before = Board(new XXP_LINEPANGPANG_V43_0_BingoBoard(), member["bingoCells"], 1);
		member["bingoCells"] |= 1L << (int) (pet - 1);
		member["pet" + pet] += 1;
		XXP_LINEPANGPANG_V43_0_BingoBoard board = new XXP_LINEPANGPANG_V43_0_BingoBoard();
		int lines = Board(board, member["bingoCells"], 1);
		member["treasureKeyCount"] += lines - before;
		done.petNo = (ushort) pet;
		done.newLineNum = (byte) (lines - before);
		done.bingoLineCount = (byte) lines;
		done.horizontal = board.horizontal;
		done.vertical = board.vertical;
		done.diagonal = board.diagonal;
		done.missionTitle = BingoMission(pet, new Dictionary<string, long>());
		done.goalPoint = (uint) BingoGoal(pet);
		done.maxLine = BINGO_MAX_LINE;
		member["bingoPet"] = member["bingoPoint"] = 0;
		member.outbox.Add(done);
	}

	/// <summary>
	/// The mission of the bingo pet picked: pop 10 × (1 + pet % 5) blocks.
	/// </summary>
	static string BingoMission(long pet, Dictionary<string, long> result)
	{
		result["goalPoint"] = BingoGoal(pet);
		return "Pop " + result["goalPoint"] + " blocks";
	}

	static long BingoGoal(long pet)
	{
		return 10 * (1 + pet % 5);
	}

	/// <summary>
	/// Lays out a board (either bingo's) of pets first.. in rows of five from its cells done (a bit
	/// a cell), with its lines (rows, columns, the diagonal and the other); returns their count.
	/// </summary>
	static int Board(dynamic board, long cells, uint first)
	{
		board.petID.Clear();
		board.owned.Clear();
		for (int i = 0; i < 25; i++) {
			board.petID.Add(first + (uint) i);
			board.owned.Add((sbyte) (cells >> i & 1));
		}
		Func<int, int, bool> done = (row, column) => (cells >> (5 * row + column) & 1) != 0;
		int lines = 0;
		for (int i = 0; i < 5; i++) {
			board.horizontal[i] = board.vertical[i] = true;
			for (int j = 0; j < 5; j++) {
				board.horizontal[i] &= done(i, j);
				board.vertical[i] &= done(j, i);
			}
			lines += (board.horizontal[i] ? 1 : 0) + (board.vertical[i] ? 1 : 0);
		}
		board.diagonal[0] = board.diagonal[1] = true;
		for (int i = 0; i < 5; i++) {
			board.diagonal[0] &= done(i, i);
			board.diagonal[1] &= done(i, 4 - i);
		}
		lines += (board.diagonal[0] ? 1 : 0) + (board.diagonal[1] ? 1 : 0);
		board.completedLine = (byte) lines;
		return lines;
	}

	/// <summary>
	/// An event's period: this month.
	/// </summary>
	static void Period(Dictionary<string, long> result)
	{
		DateTime today = DateTime.Today;
		result["startMon"] = result["endMon"] = today.Month;
		result["startDay"] = 1;
		result["endDay"] = DateTime.DaysInMonth(today.Year, today.Month);
	}
}
