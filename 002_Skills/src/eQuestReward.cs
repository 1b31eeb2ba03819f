/// <summary>
/// Frames of the reward icon sprite, in frame order (RewardIcon casts the value to a frame).
/// </summary>
public enum eQuestReward
{
	Ruby,
	Heart,
	Splash,
	TimePlus,
	LastBonus,
	Multiple,
	EasyCombo,
	Combination,
	Key,
	SuperCandy,
	PopCoin,
	MinimonCoupon_Silver,
	MinimonCoupon_Gold,
	MinimonCoupon_Platinum,
	BlockCookie,
}
