// Game server stand-in: one user's state, kept in memory while the server runs.
using System.Collections.Generic;
using XDR;

public partial class Member
{
	/// <summary>
	/// A member mail (type 1 send a heart back, 2 and 3 a heart, 4 a heart and rubies) or a gift
	/// mail (type the title type, rewardType the GiftMailRewardType: 1 an item, 5 a coupon); the
	/// reward is itemType (GiftMailItemType) times rewardParam.
	/// </summary>
	public class Mail
	{
		public long id;
		public sbyte type;
		public int rewardType = 1;
		public long from;
		public string nick;
		public int itemType;
		public uint rewardParam;
	}

	public readonly long number;

	/// <summary>
	/// Values under the names the reply messages give their fields: hearts (hp), rubies (cash),
	/// coins, level, scores, keys and chests, league tickets, the game in progress, block cookies,
	/// item0..item6 the inventory, blockLevel0..6 the hyper blocks, pet1.. the minimons owned,
	/// equipPet the lead minimon (MinimonList number), helpPet the helper, curStar2 and 3 the star
	/// points, frame0.. the frames owned.
	/// </summary>
	public readonly Dictionary<string, long> values = new Dictionary<string, long> {
		{ "lv", 1 }, { "expRate", 0 }, { "cash", 1000 }, { "hp", 5 }, { "remainSec", 0 },
		{ "coin", 10000 }, { "playCount", 0 }, { "bestScore", 0 }, { "thisWeekBestScore", 0 },
		{ "lastWeekScore", 0 }, { "treasureChestCount", 5 }, { "treasureKeyCount", 4 },
		{ "leagueTicketCount", 5 }, { "gameSeq", 0 }, { "newGiftMailCount", 0 }, { "blockCookie", 500 }, { "collectionCount", 30 },
		// A new user owns and leads Combie (13), whose skill is one refresh bomb per play.
		{ "pet13", 1 }, { "equipPet", 13 },
		// The minimon screens: pets to fuse twice (5), to evolve (6) with a last spurt item and to equip (3,
		// 4); the helper's slot closed; no star points; the frames owned (0, 94, in the frame screen's first
		// row) and the one worn.
		{ "item0", 1 }, { "pet5", 10 }, { "pet6", 5 }, { "pet3", 1 }, { "pet4", 1 }, { "helpPet", 0 }, { "subSlotOpen", 0 },
		{ "curStar2", 0 }, { "curStar3", 0 }, { "frame0", 1 }, { "frame94", 1 }, { "equipFrameIndex", 0 },
		// The events: a lucky pocket of three kinds, a cashback spin, the pop quest's first floor.
		{ "gold", 1 }, { "silver", 1 }, { "bronze", 1 }, { "remainSpinCount", 1 }, { "questFloor", 1 },
		// The timed events (cells a bit each, row by row): the bingo quest's board has row 0, column 0
		// and the diagonal done but their last cells; the minimon bingo's first three cells are owned
		// and two tickets kept; the raid starts at its first step.
		{ "bingoCells", 0x4946F }, { "minimonBingoCells", 0x7 }, { "bingoTicket", 2 }, { "raidStep", 1 },
	};

	public readonly List<Mail> mails = new List<Mail>();
	/// <summary>
	/// Messages the server sends on its own (a mission done, a reward due), after the reply to the
	/// request that brought them about.
	/// </summary>
	public readonly List<IMessage> outbox = new List<IMessage>();
	public readonly List<Mail> gifts = new List<Mail>();

	public Member(long number)
	{
		this.number = number;
		values["userNo"] = number;
		for (int i = 0; i < 7; i++) {
			values.TryAdd("item" + i, 0);
			values["blockLevel" + i] = 1;
		}
		for (sbyte type = 1; type <= 4; type++) {
			mails.Add(new Mail { id = type, type = type, from = number - type, nick = "Friend " + type, itemType = type == 4 ? 1 : 2, rewardParam = 1 });
		}
		// Welcome gifts from the admin (title 4): hearts (item 2) and rubies (item 1).
		gifts.Add(new Mail { id = 10, type = 4, itemType = 2, rewardParam = 3 });
		gifts.Add(new Mail { id = 11, type = 4, itemType = 1, rewardParam = 5 });
		SeasonGifts();
	}

	public long this[string name]
	{
		get { long value; return values.TryGetValue(name, out value) ? value : 0; }
		set { values[name] = value; }
	}
}
