/// <summary>
/// Coupon reward codes 1 to 4, numbered the same as GiftMailItemType's first four codes.
/// </summary>
public enum CouponRewardType
{
	CP_RWD_TP_CASH = 1,
	CP_RWD_TP_HP = 2,
	CP_RWD_TP_TREASUREKEY = 3,
	CP_RWD_TP_POPCOIN = 4,
}
