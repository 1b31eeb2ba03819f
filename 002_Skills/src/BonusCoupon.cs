/*
 * Shows a two-item bonus coupon popup and starts a store purchase for either item. A public
 * InitBonusCoupon overload takes one of two server messages and hands its fields to the private
 * InitBonusCoupon. That method fills in the remaining time, picks the newbie or limited layout
 * through SetupCouponMode, and stores item codes and prices. BuyLeftItem and BuyRightItem later
 * read those stored values, so initialization must run before either one. ClosePopup hides the
 * popup and moves it back under the scene's root popups object.
 */
using UnityEngine;
using System;

public class BonusCoupon : MonoBehaviour {
	public SpriteText _subTitle;
	public SpriteText _subTitle_shadow;
	public SpriteText _leftTime;
	public SpriteText _bottomText2;
	public SpriteText _bottomText2_shadow;
	public SpriteText _bottomText3;
	public SpriteText _bottomText3_shadow;
	public GameObject _newbieCoupon;
	public GameObject _limitedCoupon;
	public PackedSprite _originPrice_left;
	public PackedSprite _salePrice_left;
	public PackedSprite _originPrice_right;
	public PackedSprite _salePrice_right;

	private string _itemCode1;
	private string _itemCode2;
	private BONUS_COUPON_MODE _cuponMode;
	private uint _priceJPYLeft;
	private uint _priceJPYRight;
	private double _priceUSDLeft;
	private double _priceUSDRight;

	/// <summary>
	/// The purchase starts only inside the confirm callback, after the retry-delivery counter is
	/// reset to zero. Until then only the sound, the log and the dialog happen.
	/// </summary>
	private void BuyItem(string itemCode, string price){
		Speaker.instance.Play(SoundTags.Button);
		Logger.Log("itemCode = " + itemCode);
		string message = string.Format(StringValues.BonusCouponPurchasingQuestion, price);
		CaramelBehaviour.ShowOkayDialog(message,
		                                () => {
			Bootstrap._retryDeliverCnt = 0;
			Caramel.instance.controller.LaunchPurchase(itemCode);
		},
		                                null);

	}

	private void BuyLeftItem(){
		Logger.Log("BuyLeftItem");
		string price = "0";
		if(LPUIManager.language == SystemLanguage.Japanese){
			// "N0" adds group separators and no decimals, so 1200 becomes "1,200".
			price = _priceJPYLeft.ToString("N0");
		} else {
			// With "#,###.##", 1234.5 becomes "1,234.5", with at most two decimals and no trailing
			// zeros.
			price = _priceUSDLeft.ToString("#,###.##");
		}
		BuyItem(_itemCode1, price);
	}

	private void BuyRightItem(){
		Logger.Log("BuyRightItem");
		string price = "0";
		if(LPUIManager.language == SystemLanguage.Japanese){
			price = _priceJPYRight.ToString("N0");
		} else {
			price = _priceUSDRight.ToString("#,###.##");
		}
		BuyItem(_itemCode2, price);
	}

	/// <summary>
	/// If the product array does not have exactly two entries, the item codes and prices keep their
	/// earlier values, which are null and zero before the first successful call.
	/// </summary>
	private void InitBonusCoupon(uint remainSec, int titleType, int rewardType, int rewardParam, XXP_LINEPANGPANG_V21_CouponProductInfo[] product
	                             ){
		TimeSpan ts = TimeSpan.FromSeconds(remainSec);
		// 90000 seconds is 1 day 1 hour, so it uses the day-hour format. 5400 seconds has zero
		// days, so it shows 1 hour 30 minutes in the hour-minute format.
		if(ts.Days > 0){
			string strRemainTime = string.Format(StringValues.WeeklyResetTime_DayHour, ts.Days.ToString(), ts.Hours.ToString());
			_leftTime.Text = strRemainTime;
		}else{
			string strRemainTime = string.Format(StringValues.WeeklyResetTime_HourMinute, ts.Hours.ToString(), ts.Minutes.ToString());
			_leftTime.Text = strRemainTime;
		}

		if(rewardParam == 1){
			SetupCouponMode(BONUS_COUPON_MODE.NEWBIE_COUPON);
			_cuponMode = BONUS_COUPON_MODE.NEWBIE_COUPON;
		}else if (rewardParam == 2){
			SetupCouponMode(BONUS_COUPON_MODE.LIMITED_COUPON);
			_cuponMode = BONUS_COUPON_MODE.LIMITED_COUPON;
		}else{
			Logger.LogError("Bonus Coupon Reward Type Error");
		}

		if(product.Length == 2){
			_itemCode1 = product[0].itemCode;
			_itemCode2 = product[1].itemCode;
			_priceJPYLeft = product[0].priceJPY;
			_priceJPYRight = product[1].priceJPY;
			_priceUSDLeft = product[0].priceUSD;
			_priceUSDRight = product[1].priceUSD;
		}else{
			Logger.LogError("product.Length Error");
		}
	}

	public void InitBonusCoupon(XXP_LINEPANGPANG_V21_PopupCouponToC msg){
		Logger.Log("XXP_LINEPANGPANG_V21_PopupCouponToC");
		InitBonusCoupon(msg.remainSec, msg.titleType, msg.rewardType, msg.rewardParam, msg.product);
	}

	public void InitBonusCoupon(XXP_TELRERO_V24_AcceptCouponInMailBoxToC msg){
		Logger.Log("XXP_TELRERO_V24_AcceptCouponInMailBoxToC");
		InitBonusCoupon(msg.remainSec, msg.titleType, msg.rewardType, msg.rewardParam, msg.product);
	}

	public void SetupCouponMode(BONUS_COUPON_MODE mode){
		_bottomText2.Text = StringValues.BC_BottomText2;
		// Each shadow label copies its main label's text so the two always match.
		_bottomText2_shadow.Text = _bottomText2.Text;
		_bottomText3.Text = StringValues.BC_BottomText3;
		_bottomText3_shadow.Text = _bottomText3.Text;

		// The first PlayAnim argument follows the mode (0 for newbie, 1 for limited), and the
		// second follows the language (0 for Japanese, 1 otherwise). Each animation is paused
		// right after it is selected, so it stays put instead of playing.
		switch(mode){
		case BONUS_COUPON_MODE.NEWBIE_COUPON:
			_subTitle.Text = StringValues.BC_Subtitle_Newbie;
			_subTitle_shadow.Text = _subTitle.Text;
			_newbieCoupon.SetActive(true);
			_limitedCoupon.SetActive(false);
			//set animation
			if(LPUIManager.language == SystemLanguage.Japanese){
				_originPrice_left.PlayAnim(0, 0);
			}else{
				_originPrice_left.PlayAnim(0, 1);
			}
			_originPrice_left.PauseAnim();
			if(LPUIManager.language == SystemLanguage.Japanese){
				_salePrice_left.PlayAnim(0, 0);
			}else{
				_salePrice_left.PlayAnim(0, 1);
			}
			_salePrice_left.PauseAnim();
			if(LPUIManager.language == SystemLanguage.Japanese){
				_originPrice_right.PlayAnim(0, 0);
			}else{
				_originPrice_right.PlayAnim(0, 1);
			}
			_originPrice_right.PauseAnim();
			if(LPUIManager.language == SystemLanguage.Japanese){
				_salePrice_right.PlayAnim(0, 0);
			}else{
				_salePrice_right.PlayAnim(0, 1);
			}
			_salePrice_right.PauseAnim();
			break;
		case BONUS_COUPON_MODE.LIMITED_COUPON:
			_subTitle.Text = StringValues.BC_Subtitle_Limited;
			_subTitle_shadow.Text = _subTitle.Text;
			_newbieCoupon.SetActive(false);
			_limitedCoupon.SetActive(true);
			//set animation
			if(LPUIManager.language == SystemLanguage.Japanese){
				_originPrice_left.PlayAnim(1, 0);
			}else{
				_originPrice_left.PlayAnim(1, 1);
			}
			_originPrice_left.PauseAnim();
			if(LPUIManager.language == SystemLanguage.Japanese){
				_salePrice_left.PlayAnim(1, 0);
			}else{
				_salePrice_left.PlayAnim(1, 1);
			}
			_salePrice_left.PauseAnim();
			if(LPUIManager.language == SystemLanguage.Japanese){
				_originPrice_right.PlayAnim(1, 0);
			}else{
				_originPrice_right.PlayAnim(1, 1);
			}
			_originPrice_right.PauseAnim();
			if(LPUIManager.language == SystemLanguage.Japanese){
				_salePrice_right.PlayAnim(1, 0);
			}else{
				_salePrice_right.PlayAnim(1, 1);
			}
			_salePrice_right.PauseAnim();
			break;
		// An unknown mode changes only the bottom texts set above.
		default:
			break;
		}
	}

	public void ClosePopup(){
		gameObject.SetActive(false);
		// A leading slash makes GameObject.Find look only for a root object named "popups". Find
		// does not return inactive objects, so if that object is inactive the popup keeps its
		// current parent.
		GameObject popups = GameObject.Find("/popups");
		if(null != popups)
		{
			transform.parent = popups.transform;
		}
	}


	private void OnCloseButtonClicked(){
		Logger.Log("OnCloseButtonClicked");
		Speaker.instance.Play(SoundTags.Close);
		ClosePopup();
	}

}
