/*
 * Groups integer codes for event reward kinds and for ball and coin box tiers. The reward enums
 * share values for matching names: cash 1, treasure key 3, popcoin 4, item combination 105 and
 * frame 1000. A code therefore names the same kind across these events, though the monster strike
 * set departs from this for pet and frame. Every member has an explicit value, so inserting a
 * member never shifts the others.
 */
using UnityEngine;
using XDR.Translator;

enum CollectBallEventRewardType
{
    CBE_RWD_TP_CASH                  = 1,
    CBE_RWD_TP_TREASUREKEY           = 3,
    CBE_RWD_TP_POPCOIN               = 4,

    CBE_RWD_TP_ITEM_COMBINATION      = 105,

    CBE_RWD_TP_FRAME                 = 1000,
}

/// <summary>
/// Unlike the ball event codes, this set fills value 2 with HP and adds a pet code at 400.
/// </summary>
enum CollectCakeEventRewardType
{
    CCE_RWD_TP_CASH                  = 1,
    CCE_RWD_TP_HP                    = 2,
    CCE_RWD_TP_TREASUREKEY           = 3,
    CCE_RWD_TP_POPCOIN               = 4,

    CCE_RWD_TP_ITEM_COMBINATION      = 105,
    CCE_RWD_TP_ITEM_SUPERCANDY       = 106,

    CCE_RWD_TP_PET                   = 400,

    CCE_RWD_TP_FRAME                 = 1000,
}

enum LuckyBallEventRewardType
{
    LBE_RWD_TP_CASH                  = 1,
    LBE_RWD_TP_TREASUREKEY           = 3,
    LBE_RWD_TP_POPCOIN               = 4,

    LBE_RWD_TP_ITEM_COMBINATION      = 105,
    LBE_RWD_TP_ITEM_SPECIALCANDY     = 106,

    LBE_RWD_TP_PET                   = 400,

    LBE_RWD_TP_FRAME                 = 1000,
}

/// <summary>
/// Zero is named here, so an unset field of this type reads as the none tier.
/// </summary>
enum LuckyBallType
{
    LB_TP_NONE                  = 0,

    LB_TP_PLATINUM              = 1,
    LB_TP_GOLD                  = 2,
    LB_TP_SILVER                = 3,
    LB_TP_BRONZE                = 4,
}

enum LuckyCoinBoxType
{
    LCEB_TP_NONE                 = 0,
    LCEB_TP_GOLD                 = 1,
    LCEB_TP_SILVER               = 2,
    LCEB_TP_BRONZE               = 3,
    LCEB_TP_HAPPYBOX             = 4,
}

enum LuckyCoinEventRewardType
{
    LCEB_RWD_TP_CASH                  = 1,
    LCEB_RWD_TP_HP                    = 2,
    LCEB_RWD_TP_TREASUREKEY           = 3,
    LCEB_RWD_TP_POPCOIN               = 4,

    LCEB_RWD_TP_ITEM_LASTSPURT        = 100,
    LCEB_RWD_TP_ITEM_MULTIPLIER       = 101,
    LCEB_RWD_TP_ITEM_EASYCOMBO        = 102,
    LCEB_RWD_TP_ITEM_COLORSPLASH      = 103,
    LCEB_RWD_TP_ITEM_TIMEPLUS         = 104,
    LCEB_RWD_TP_ITEM_COMBINATION      = 105,
    LCEB_RWD_TP_ITEM_SPECIALCANDY     = 106,

    LCEB_RWD_TP_PET                   = 400,

    LCEB_RWD_TP_FRAME                 = 1000,
}

enum MonsterStrikeEventRewardType
{
    MSER_TP_CASH                  = 1,
    MSER_TP_TREASUREKEY           = 3,
    MSER_TP_POPCOIN               = 4,
    /// <summary>
    /// Pet and frame use 410 and 1041 here, not the 400 and 1000 of the other sets, so a code can't
    /// be carried from one enum to another by member name alone.
    /// </summary>
    MSER_TP_PET                   = 410,
    MSER_TP_FRAME_41              = 1041,
}
