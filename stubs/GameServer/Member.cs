// Game server stand-in: one user's state, kept in memory while the server runs.
using System.Collections.Generic;

public class Member
{
	public class Mail
	{
		public long id;
		public sbyte type;
		public long from;
		public string nick;
	}

	public readonly long number;

	/// <summary>
	/// Values under the names the reply messages give their fields: hearts (hp), rubies (cash),
	/// coins, level, scores, keys and chests, league tickets, the game in progress.
	/// </summary>
	public readonly Dictionary<string, long> values = new Dictionary<string, long> {
		{ "lv", 1 }, { "expRate", 0 }, { "cash", 10 }, { "hp", 5 }, { "remainSec", 0 },
		{ "coin", 1000 }, { "playCount", 0 }, { "bestScore", 0 }, { "thisWeekBestScore", 0 },
		{ "lastWeekScore", 0 }, { "treasureChestCount", 0 }, { "treasureKeyCount", 0 },
		{ "leagueTicketCount", 5 }, { "gameSeq", 0 }, { "newGiftMailCount", 0 },
	};

	public readonly List<Mail> mails = new List<Mail>();

	public Member(long number)
	{
		this.number = number;
		values["userNo"] = number;
		mails.Add(new Mail { id = 1, type = 0, from = 0, nick = "Welcome" });
	}

	public long this[string name]
	{
		get { return values[name]; }
		set { values[name] = value; }
	}
}
