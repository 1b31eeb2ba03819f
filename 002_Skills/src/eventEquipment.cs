/// <summary>
/// Members take implicit values from zero in order, so inserting or reordering shifts every later
/// value.
/// </summary>
public enum eventEquipment
{
    None,
    Halloween,
    Cherry_Blossom,
    Cosmos, //Cosmos 꽃잎 이펙트.
    Red_White,
    HARVEST,			// 수확의계절 추석 이펙트.
    NEW_YEAR,			// 설날 이펙트.
    LOVE_HEART,
    STEAM_PUNK,
    TRAVEL,
    EARTH,
    CONCERT,
    SPACE,
    BIRTHDAY,
    SNOWFIGHT,
    DOGYEAR,            // 2018년 무술년 개띠의해..
}
