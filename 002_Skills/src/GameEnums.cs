/*
 * Declares game enums for league, lucky pocket, mail, material, mission, minimon and pet event
 * codes, and turns off compiler warning 1591 for public members that lack XML doc comments. The
 * reward and material enums use the same numbers for the same thing, such as 1 for cash, 3 for
 * treasure key and 100 upward for items.
 */
#pragma warning disable 1591

using System;

internal enum LeagueCategory
{
	LC_SCORE_LEAGUE = 1,
	LC_MISSION_LEAGUE = 2
}

internal enum LeagueRewardType
{
	LRT_CASH = 1,
	LRT_TREASUREKEY = 3
}

internal enum LeagueRewardType_NEW
{
	LG_RWD_TP_CASH = 1,
	LG_RWD_TP_MINIMON_GOTCHA_COUPON = 800,
	LG_RWD_TP_MINIMON_STAR_COUPON = 900
}

internal enum LeagueState
{
	LS_PLAY = 1,
	/// <summary>
	/// With LS_PLAY at 1, LS_END and LS_RESULT take 2 and 3.
	/// </summary>
	LS_END,
	LS_RESULT
}

public enum LoginState
{
	Not,
	Trying,
	Succeeded
}

internal enum LuckyPocketEventRewardType
{
	LPE_RWD_TP_CASH = 1,
	LPE_RWD_TP_TREASUREKEY = 3,
	LPE_RWD_TP_POPCOIN = 4,
	LPE_RWD_TP_ITEM_LASTSPURT = 100,
	LPE_RWD_TP_ITEM_SPECIALCANDY = 106,
	LPE_RWD_TP_PET = 400,
	LPE_RWD_TP_PREMIUM_PET_COUPON = 405,
	LPE_RWD_TP_FRAME = 1000
}

internal enum LuckyPocketType
{
	LP_TP_NONE,
	LP_TP_PLATINUM,
	LP_TP_GOLD,
	LP_TP_SILVER,
	LP_TP_BRONZE,
	LP_TP_LUCKY
}

public enum MESSAGE_OPEN_MODE
{
	MINIMON_HATCH,
	LIMITED_MINIMON_HATCH,
	MINIMON_RESULT,
	RUBY_RESULT
}

public enum MESSAGE_TAB_STATE
{
	MT_NONE,
	MT_GIFT,
	MT_MESSAGE
}

internal enum MailType
{
	MT_HPREQ = 1,
	MT_HPGIFT,
	MT_HPREQGIFT,
	MT_HPNCASHGIFT
}

internal enum MaterialType
{
	MAT_TP_TREASUREKEY = 3,
	/// <summary>
	/// POPCOIN is 4 and TREASURECHEST 5; after LASTSPURT at 100 the values climb to SPECIAL_CANDY
	/// at 106, the same as LPE_RWD_TP_ITEM_SPECIALCANDY.
	/// </summary>
	MAT_TP_POPCOIN,
	MAT_TP_TREASURECHEST,
	MAT_TP_LASTSPURT = 100,
	MAT_TP_MULTIPLE_SCORE,
	MAT_TP_EASYCOMBO,
	MAT_TP_COLOR_SPLASH,
	MAT_TP_TIME_PLUS,
	MAT_TP_COMBINATION,
	MAT_TP_SPECIAL_CANDY
}

public enum MinimonPopupState
{
	None,
	HasMinimon,
	LeadMinimon,
	HelpMinimon
}

public enum MinimonState
{
	LeadMinimon,
	HelpMinimon1
}

public enum MissionState
{
	Fail,
	Clear,
	Bonus
}

internal enum NPCRankingEventRewardType
{
	NRER_TP_CASH = 1,
	NRER_TP_HP,
	NRER_TP_TREASUREKEY,
	NRER_TP_POPCOIN,
	NRER_TP_ITEM_LASTSPURT = 100,
	NRER_TP_ITEM_MULTIPLIER,
	NRER_TP_ITEM_EASYCOMBO,
	NRER_TP_ITEM_COLORSPLASH,
	NRER_TP_ITEM_TIMEPLUS,
	NRER_TP_ITEM_COMBINATION,
	NRER_TP_ITEM_SPECIALCANDY,
	NRER_TP_PET_NORMAL = 404,
	NRER_TP_PET_PREMIUM,
	NRER_TP_LINESTICKER = 500,
	NRER_TP_PET_GOTCHA_SILVER = 801,
	/// <summary>
	/// GOLD and PLATINUM follow SILVER as 802 and 803.
	/// </summary>
	NRER_TP_PET_GOTCHA_GOLD,
	NRER_TP_PET_GOTCHA_PLATINUM,
	NRER_TP_FRAME_31 = 1031,
	NRER_TP_LINEPLAY_COLLABO_COUPON = 900000000
}

internal enum NewYearPopupType
{
	LUCKYBAG,
	OPENREWARD
}

/// <summary>
/// Lock and Blind are separate bits, so the two together are 3, while MAX is the bit 16.
/// </summary>
[Flags]
public enum Obstacle
{
	None = 0,
	Lock = 1,
	Blind = 2,
	MAX = 0x10
}

internal enum PetEventType
{
	PET_EVT_TP_NONE,
	PET_EVT_TP_NEWPET,
	PET_EVT_TP_ONSALE,
	/// <summary>
	/// The values from here on are 4, 8 and 16, one bit each.
	/// </summary>
	PET_EVT_TP_LIMITEDPET = 4,
	PET_EVT_TP_RATEUP_EVENT = 8,
	PET_EVT_TP_DOUBLE_EVENT = 0x10
}
