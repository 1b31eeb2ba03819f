/// <summary>
/// Server reward codes, the same as QuestRewardType; frame is 1000 as in WhiteDayEventRewardType.
/// </summary>
enum FairyTaleEventRewardType
{
	FTE_RWD_TP_CASH = 1,
	FTE_RWD_TP_HP = 2,
	FTE_RWD_TP_TREASUREKEY = 3,

	FTE_RWD_TP_ITEM_SPECIALCANDY = 106,
	FTE_RWD_TP_FRAME = 1000,
};
