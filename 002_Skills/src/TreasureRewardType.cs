/// <summary>
/// Treasure chest result codes below the frame range, the same values as
/// EServerTreasureReawardTypeGroup.
/// </summary>
public enum TreasureRewardType
{
	/// <summary>
	/// Each member copies its value from the server group through an int cast. So for these nine,
	/// (TreasureRewardType)(int)serverValue gives the matching name; other server values still
	/// cast, but have no name here.
	/// </summary>
	TREASURE_RUBY_10 = (int)EServerTreasureReawardTypeGroup.POWERUP_JEWEL_01,
	TREASURE_RUBY_50 = (int)EServerTreasureReawardTypeGroup.POWERUP_JEWEL_05,
	TREASURE_RUBY_100 = (int)EServerTreasureReawardTypeGroup.POWERUP_JEWEL_10,
	TREASURE_EASYCOMBO_1 = (int)EServerTreasureReawardTypeGroup.POWERUP_COMBO,
	TREASURE_LASTSPURT_1 = (int)EServerTreasureReawardTypeGroup.POWERUP_LASTSPURT,
	TREASURE_MULTIPLIER_1 = (int)EServerTreasureReawardTypeGroup.POWERUP_ONEMULTI,
	TREASURE_SUPERCANDY_1 = (int)EServerTreasureReawardTypeGroup.POWERUP_SUPERCANDY,
	TREASURE_TICKET_1 = (int)EServerTreasureReawardTypeGroup.REWARD_BINGO_TICKET,
	TREASURE_STARTBONUS_ITEM = (int)EServerTreasureReawardTypeGroup.REWARD_STARTBONUS_ITEM
}
