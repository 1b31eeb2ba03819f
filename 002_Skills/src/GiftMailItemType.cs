/// <summary>
/// Reward codes of a gift mail: currencies 1-4, items 100-106 as the other reward types.
/// </summary>
public enum GiftMailItemType
{
	GMIT_CASH = 1,
	GMIT_HP = 2,
	GMIT_TREASUREKEY = 3,
	GMIT_POPCOIN = 4,
	GMIT_BLOCK_COOKIE = 5,
	GMIT_ITEM_LASTSPURT = 100,
	GMIT_ITEM_MULTIPLIER,
	GMIT_ITEM_EASYCOMBO,
	GMIT_ITEM_COLORSPLASH,
	GMIT_ITEM_TIMEPLUS,
	GMIT_ITEM_COMBINATION,
	GMIT_ITEM_SPECIALCANDY,
}
