// Game server stand-in: the coupons. It knows a few codes, each with its reward; a code it doesn't
// know, or one this user has used, is refused with the error the client's coupon handler checks.
using System.Collections.Generic;
using XDR;

public static partial class Replies
{
	// TELRERO_ERROR_CODE: ERR_COUPON_AREADY_USED, ERR_COUPON_SN_INVALID.
	const int ERR_COUPON_USED = 0x00020000 + 64, ERR_COUPON_INVALID = 0x00020000 + 65;
	// Code: reward (CouponRewardType: 1 rubies, 2 hearts, 3 keys, 4 coins) and count.
	static readonly Dictionary<string, uint[]> _coupons = new Dictionary<string, uint[]> {
		{ "RUBIES000010", new uint[] { 1, 10 } }, { "HEARTS000005", new uint[] { 2, 5 } },
		{ "KEYS00000003", new uint[] { 3, 3 } }, { "COINS0001000", new uint[] { 4, 1000 } },
	};

	static bool ApplyCoupon(Member member, IMessage request, IMessage reply, Dictionary<string, long> result)
	{
		if (!(request is XXP_LINEPANGPANG_V22_RegisterCouponToS)) return false;
		string code = ((XXP_LINEPANGPANG_V22_RegisterCouponToS) request).couponSn ?? string.Empty;
		uint[] reward;
		if (!_coupons.TryGetValue(code, out reward)) result["errCode"] = ERR_COUPON_INVALID;
		else if (member["coupon " + code] > 0) result["errCode"] = ERR_COUPON_USED;
		else {
			member["coupon " + code] = 1;
			Give(member, (int) reward[0], reward[1]);
			result["rewardType"] = reward[0];
			result["rewardCount"] = reward[1];
		}
		return true;
	}
}
