/*
 * Numbers jewel mark animations from zero upward, with NONE at -1 so it never matches a real
 * entry.
 */
using System.Xml.Serialization;
using UnityEngine;

public enum ELpJewelMarkAnimIndex
{
    NONE = -1,
    COLOR2,
    PLUS_SEC2,
    MULTIPLIER,
    TREASURE,
    CHRIST_MAS_BELL,
    EVENT_BLOCK,
    LEAGUE_TICKET,
    CHERRY_BLOSSOM,
    COSMOS,
    RED_WHITE,
    HARVEST,
    NEW_YEAR,
    LOVE_HEART,
    STEAM_PUNK,
    TRAVEL,
    EARTH,
    CONCERT,
    SPACE,
    BIRTHDAY,
    SNOWFIGHT,
    DOGYEAR,
    /// <summary>
    /// COUNT equals 21, the number of entries from COLOR2 through DOGYEAR.
    /// </summary>
    COUNT
};
