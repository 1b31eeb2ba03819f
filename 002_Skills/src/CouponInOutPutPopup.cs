/*
 * Drives one popup with two modes: coupon entry (_popupType 0) and reward display (_popupType 1).
 * In entry mode the _KeyPadUp coroutine polls the on-screen keyboard. It keeps the typed code
 * alphanumeric and at most 12 characters, and spreads it across the _couponNumbers boxes four
 * characters each. The OK button then sends the code to the lobby through OnCouponSend.
 * SetCouponReward switches the same popup to reward mode, where OK only closes it, so
 * OnOkButtonClicekd reads _popupType to pick its action.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CouponInOutPutPopup : CaramelBehaviour
{
	public SpriteText[] _couponNumbers;
	public Transform _backPanel;
	public GameObject _couponInput;
	
	public GameObject _couponOutput;
	public GameObject _porketReward;
	public SpriteText _itemCount;
	public GameObject _minimonTransform;
	public PackedSprite _itemAndRuby;
	
	public PackedSprite _frameBG;
	PackedSprite _frame = null;
	
	private MinimonBase		_minimon = null;
	public GlobalText	 _description = null;
	
	public GameObject[]		_minimonStars;
	
	/// <summary>
	/// Coupon code typed so far. SetCouponInputType resets it, _KeyPadUp rewrites it on each
	/// keyboard change, and OnCouponSend sends it.
	/// </summary>
	public string _keyboardText	= string.Empty;
	/// <summary>
	/// 0 means entry mode and 1 means reward mode; SetCouponInputType and SetCouponReward set it.
	/// </summary>
	int _popupType = 0;
	TouchScreenKeyboard keyboard;	
		
	void OnCloseButtonClicked()
	{
		Logger.Log.Invoke("OnCloseButtonClicked");
		Speaker.instance.Play(SoundTags.Close);	
		ClosePopup();
	}
			
	/**
	  * Mothod for Closing Popup
	 */ 
	public void ClosePopup()
	{
		// The popup is deactivated rather than destroyed, so it can be shown again; it is moved
		// back under the /popups object only when that object exists.
		gameObject.SetActive(false);		
		GameObject popups = GameObject.Find("/popups");
		if(null != popups)
			transform.parent = popups.transform;
	}
		
	void OnOkButtonClicekd()
	{
		if(_popupType == 0)
		{
			OnCouponSend();
			Speaker.instance.Play(SoundTags.Button);
		} else
		{
			ClosePopup();
			Speaker.instance.Play(SoundTags.Close);
		}
	}
		
	void OnCouponSend()
	{
		Logger.Log.Invoke("OnCouponSend couponNumber = " + _keyboardText);
		// While the lobby is flagged as disconnected, a reconnect attempt replaces the send and no
		// coupon message goes out.
		if(caramel.HasFlavor("Disconnected.Lobby"))
		{
			RetryConnect();
			return;
		}
		// Only a full 12-character code is sent; any other length shows the invalid-number dialog.
		if(_keyboardText.Length != 12)
		{
			Logger.Log.Invoke("wrong coupon");
			ShowOkayDialog(StringValues.Coupon_ERR_InvalidNumber, null);
			return;
		}
		// If no reply arrives, CancelWait clears waiting after 5 seconds.
		waiting = true;
		this.Invoke (CancelWait, 5);
		LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V22_RegisterCouponToS), "userNo", (long)caramel.user._number, "couponSn", _keyboardText));
	}
	
	public void CancelWait()
	{
		waiting = false;
		// Cancelling the pending invoke lets an earlier call stop the 5-second timer, so it cannot
		// fire later.
		if(this.IsInvoking (CancelWait))
			this.CancelInvoke (CancelWait);		
	}
						
	IEnumerator	_KeyPadUp()
	{		
		yield return null;
		
		// The keyboard opens one frame after the coroutine starts, preloaded with the current
		// code. The back panel is raised 200 units after 0.1 seconds and lowered again once the
		// keyboard closes.
		keyboard = TouchScreenKeyboard.Open(_keyboardText);
		
		yield return new WaitForSeconds(0.1f);
		_backPanel.localPosition = new Vector3(0,200,0);
		
		while(TouchScreenKeyboard.visible)
		{
			yield return new WaitForSeconds(0.1f);
			
			// The text is processed again only when it has changed since the last 0.1-second poll.
			if(keyboard.text != _keyboardText)
			{
				if(keyboard.text.Length > 12)
				{
					keyboard.text = keyboard.text.Remove(12);
				}	
				_keyboardText = keyboard.text;
				Logger.Log.Invoke("_keyboardText = " + _keyboardText);
	
				// Walking backwards keeps the remaining indexes valid while characters are
				// removed. Any character outside 0-9, a-z and A-Z is dropped, and the keyboard
				// text is overwritten to match.
				for(int i = _keyboardText.Length-1; i >=0; i--)
				{	
					Logger.Log.Invoke("_keyboardText[" + i + "] = " + _keyboardText[i]);
					
					if(_keyboardText[i] >= '0' && _keyboardText[i] <= '9' ||
					   _keyboardText[i] >= 'a' && _keyboardText[i] <= 'z' ||
					   _keyboardText[i] >= 'A' && _keyboardText[i] <= 'Z')
					{
						Logger.Log.Invoke("pass");
					} else
					{
						Logger.Log.Invoke("not pass");
						_keyboardText = _keyboardText.Remove(i,1);
						keyboard.text = _keyboardText;
						Logger.Log.Invoke("_keyboardText = " + _keyboardText);
					}
				}
				
				for(int i = 0; i < _couponNumbers.Length; i++)
				{
					_couponNumbers[i].Text = string.Empty;
				}
				
				// Each box gets four slots, each holding a character or a "_ " placeholder. After
				// every fourth slot the trailing space is trimmed (an empty TrimEnd array trims
				// whitespace) and the next box starts. For "AB3" the boxes read "AB3_", "_ _ _ _",
				// "_ _ _ _".
				int textBoxIndex = 0;
				for(int i = 0; i < 12; i++)
				{					
					if(_keyboardText.Length > i)
					{
						_couponNumbers[textBoxIndex].Text += _keyboardText[i];
					} else
					{
						_couponNumbers[textBoxIndex].Text += "_ ";
					}
										
					if((i+1) % 4 == 0)
					{
						_couponNumbers[textBoxIndex].Text = _couponNumbers[textBoxIndex].Text.TrimEnd(new char[]{});
						textBoxIndex++;
					}
				}
			}
		}
		
		_backPanel.localPosition = new Vector3(0,0,0);
	}
		
	void popupKeyBoard()
	{
		StartCoroutine(_KeyPadUp());
	}
	
	public void SetCouponInputType()
	{
		_popupType = 0;
		_couponInput.SetActive(true);
		_couponOutput.SetActive(false);
		// The previous code is cleared, so each opening starts empty and matches the placeholder
		// text written to every box.
		_keyboardText = string.Empty;
		for(int i = 0; i < _couponNumbers.Length; i++)
		{
			_couponNumbers[i].Text = "_ _ _ _";
		}
		
		gameObject.SetActive(true);
		CaramelBehaviour.AdjustPosition(transform, 31);
	}
		
	public void SetCouponReward(XXP_LINEPANGPANG_V22_RegisterCouponToC msg)
	{
		_popupType = 1;
		_couponInput.SetActive(false);
		_couponOutput.SetActive(true);
		
		// Reward types other than these four leave _description and the icon animation as they
		// were.
		switch ((CouponRewardType)msg.rewardType) 
		{
		case CouponRewardType.CP_RWD_TP_CASH:
			_description.Text = string.Format(StringValues.RecieveRubies, msg.rewardCount);
			_itemAndRuby.PlayAnim("Ruby");
			break;
		case CouponRewardType.CP_RWD_TP_HP:
			_description.Text = string.Format("You have received [{0} Hearts].", msg.rewardCount);
			_itemAndRuby.PlayAnim("Heart");
			break;
		case CouponRewardType.CP_RWD_TP_POPCOIN:
			_description.Text = string.Format(StringValues.ReceivePopCoin, msg.rewardCount);
			_itemAndRuby.PlayAnim("PopCoin");
			break;
		case CouponRewardType.CP_RWD_TP_TREASUREKEY:
			_description.Text = string.Format("You have received [{0} Keys].", msg.rewardCount);
			_itemAndRuby.PlayAnim("Key");
			break;
		}
		
		gameObject.SetActive(true);
		CaramelBehaviour.AdjustPosition(transform, 32);
	}
		
	void MakeFrame(int frameIndex)
	{
		// If the manager returns no frame, the position and scale steps are skipped and _frame
		// stays null.
		_frame = FrameManager.Instance.CreateFrame(frameIndex, _frameBG.transform);
		if (null == _frame)
			return;
		_frame.transform.localPosition = new Vector3(0, 0, -1);
		_frame.transform.localScale = Vector3.one;
	}
	
	void MakeMinimon(int minimon)
	{
		_minimonTransform.SetActive(true);
		_minimon = MinimonManager.Instance.CreateMinimon(minimon, _minimonTransform.transform);
		if(null != _minimon)
		{
			_minimon.transform.parent = _minimonTransform.transform;
			_minimon.transform.localPosition = Vector3.zero;
			_minimon.transform.localScale = new Vector3(1.2f, 1.2f, 1);
		}
		
		// The sound plays even when no minimon was created.
		MinimonManager.Instance.PlayMinimonSound (minimon);
	}
}
