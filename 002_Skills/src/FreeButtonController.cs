/*
 * Drives a free gacha coupon button. SetDescription stores the coupon type, shows the matching
 * icon and grade object, and hides the other three icons and grade objects and the five-star
 * platinum grade. SetPlatinum5StarExist acts on the stored type, so it must run after
 * SetDescription. SetButtonEnable switches the button between normal and disabled states.
 */
using UnityEngine;

public class FreeButtonController : CaramelBehaviour
{

	/// <summary>
	/// Values count up from 0; GFCT_MAX has no case in SetDescription.
	/// </summary>
	public enum EGatchaFreeCouponType : int
	{
		GFCT_SILVER = 0,
		GFCT_GOLD,
		GFCT_PLATINUM,
		GFCT_MINIMON,
		GFCT_MAX
	};

	public GlobalSprite _Mininon;
	public GlobalSprite _Silver;
	public GlobalSprite _Gold;
	public GlobalSprite _Platinum;

	public GameObject _grade_Mininon;
	public GameObject _grade_Silver;
	public GameObject _grade_Gold;
	public GameObject _grade_Platinum4;
	public GameObject _grade_Platinum5;
	public UIButton _button;
	public EGatchaFreeCouponType _freeCouponType;

	public void SetDescription(EGatchaFreeCouponType FreeCouponType)
	{
		_freeCouponType = FreeCouponType;

		// GFCT_MAX or any other unmatched value changes no icon or grade object, yet the five-star
		// grade below is still hidden.
		switch (FreeCouponType)
		{
		case EGatchaFreeCouponType.GFCT_SILVER:
			{
				_Silver.Hide(false);
				_Gold.Hide(true);
				_Platinum.Hide(true);
				_Mininon.Hide(true);

				_grade_Mininon.gameObject.SetActive(false);
				_grade_Silver.gameObject.SetActive(true);
				_grade_Gold.gameObject.SetActive(false);
				_grade_Platinum4.gameObject.SetActive(false);
				break;
			}
		case EGatchaFreeCouponType.GFCT_GOLD:
			{
				_Silver.Hide(true);
				_Gold.Hide(false);
				_Platinum.Hide(true);
				_Mininon.Hide(true);

				_grade_Mininon.gameObject.SetActive(false);
				_grade_Silver.gameObject.SetActive(false);
				_grade_Gold.gameObject.SetActive(true);
				_grade_Platinum4.gameObject.SetActive(false);
				break;
			}
		case EGatchaFreeCouponType.GFCT_PLATINUM:
			{
				_Silver.Hide(true);
				_Gold.Hide(true);
				_Platinum.Hide(false);
				_Mininon.Hide(true);

				_grade_Mininon.gameObject.SetActive(false);
				_grade_Silver.gameObject.SetActive(false);
				_grade_Gold.gameObject.SetActive(false);
				_grade_Platinum4.gameObject.SetActive(true);
				break;
			}
		case EGatchaFreeCouponType.GFCT_MINIMON:
			{
				_Silver.Hide(true);
				_Gold.Hide(true);
				_Platinum.Hide(true);
				_Mininon.Hide(false);

				_grade_Mininon.gameObject.SetActive(true);
				_grade_Silver.gameObject.SetActive(false);
				_grade_Gold.gameObject.SetActive(false);
				_grade_Platinum4.gameObject.SetActive(false);
				break;
			}
		
		}
		// This runs for every type, so it undoes an earlier SetPlatinum5StarExist call; the
		// five-star grade reappears only through that method.
		_grade_Platinum5.gameObject.SetActive(false);
	}

	public void SetPlatinum5StarExist()
	{
		// Only a platinum coupon swaps the four-star grade for the five-star one; other types keep
		// what SetDescription set.
		switch (_freeCouponType)
		{
		case EGatchaFreeCouponType.GFCT_PLATINUM:
			{
				_grade_Platinum4.gameObject.SetActive(false);
				_grade_Platinum5.gameObject.SetActive(true);
				break;
			}

		}
	}

	public void SetButtonEnable(bool bIsEnable)
	{
		if (bIsEnable == true)
		{
			_button.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		}
		else
		{
			_button.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
	}
}
