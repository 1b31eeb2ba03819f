/// <summary>
/// Non-frame reward ids of a treasure chest rate row (frames are 20010001 to 21100001).
/// </summary>
public enum EServerTreasureReawardTypeGroup
{
	POWERUP_JEWEL_01 = 1,
	POWERUP_JEWEL_05,
	POWERUP_JEWEL_10,
	POWERUP_COMBO,
	POWERUP_LASTSPURT,
	POWERUP_ONEMULTI,
	POWERUP_SUPERCANDY,
	REWARD_BINGO_TICKET,
	REWARD_STARTBONUS_ITEM,
}
