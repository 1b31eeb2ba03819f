/*
 * Runs a five-reel cashback spin panel on top of Spinner. A spin click checks that every reel is
 * idle and no result is pending. It then sends a spin request to the lobby and locks the spin and
 * close buttons. The reply either shows an error or passes the cash amount to SpinSlots, which
 * gives each reel one digit. OnSpinResult then schedules ShowResult two seconds later, which swaps
 * the reels for the result message and unlocks the buttons.
 */
using XDR;
using System.Collections.Generic;
using UnityEngine;

public class CashBackSpin : Spinner
{
	public SpriteText _periodText;
	public int _spinCount;
	public SpriteText _spinCountText;
	public SpriteText _resultMessage;
	public List<SpriteRoot> _spinObjects;
	public List<PackedSprite> _fragments;
	public Transform _slotBackground;
	public Transform _slotRoot;
	public UIButton _spinButton;
	public UIButton _closeButton;
	[SerializeField] protected int _result;
	public bool _ongoingEvent;
	public float _roundTime = 0.3f;
	/// <summary>
	/// Indexed by reel in SpinSlots, so this array needs at least five entries; reel 0 gets 11 and
	/// reel 4 gets 3.
	/// </summary>
	public int[] _roundCount = new int[] { 11, 9, 7, 5, 3 };

	public int spinCount
	{
		get
		{
			return _spinCount;
		}
		set
		{
			_spinCount = value;
			_spinCountText.Text = value.ToString();
		}
	}

	LpLobbyControl _controls;

	public LpLobbyControl controls
	{
		get
		{
			if (!_controls)
			{
				_controls = LpLobbyControl.instance;
			}

			return _controls;
		}
	}

	public int result
	{
		get
		{
			return _result;
		}
		set
		{
			_result = value;
		}
	}

	protected override void Start()
	{
		base.Start();

		_spinObjects = new List<SpriteRoot>(_slotRoot.GetComponentsInChildren<SpriteRoot>(true));
	}

	void OnSpinButtonClicked()
	{
		Logger.Log("OnGetBonus");

		// A click while any reel is still moving is ignored.
		foreach (var item in _slots)
		{
			if (item.idle == false)
			{
				return;
			}
		}

		if (IsInvoking("ShowResult"))
		{
			Logger.Log("wait for result....");
			return;
		}

		if (_resultMessage.IsHidden() == false)
		{
			_resultMessage.Hide(true);
		}

		foreach (var item in _spinObjects)
		{
			if (item.IsHidden())
			{
				item.Hide(false);
			}
		}

		if (spinCount < 1)
		{
			ShowOkayDialog(StringValues.CashBackSpinNotAvailable);
			return;
		}

		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V6_GotchaCashBackSpinToS),
			"userNo", (long)caramel.user._number));

		LockSpinButton();
		Speaker.instance.Play(SoundTags.SpinButton);
	}

	public void OnInfo(XXP_TELRERO_V6_GotchaCashBackInfoToC msg)
	{
		// Two-digit month/day range, e.g. start 3/1 and end 3/31 give "03/01~03/31".
		_periodText.Text = string.Format("{0:D2}/{1:D2}~{2:D2}/{3:D2}", msg.startMonth, msg.startDay, msg.endMonth, msg.endDay);
		spinCount = (int)msg.remainSpinCount;
	}

	void OnInfoButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
        controller.LaunchWeb(" ", StringValues.InfoCashBackSpine_aos);
	}

	public void OnResult(XXP_TELRERO_V6_GotchaCashBackSpinToC msg)
	{
		// On error only the spin button is re-enabled here; the close button stays locked until
		// the scheduled unlock runs.
		if (msg.errCode != 0)
		{
			ShowErrorDialog(msg.errCode);
			_spinButton.controlIsEnabled = true;
			return;
		}
		SpinSlots((int)msg.resultCash);
		spinCount = (int)msg.remainSpinCount;
	}

	public void SpinSlots(int result)
	{
		this.result = result;

		// Zero-pads to five digits so each character maps to one reel: 1200 becomes "01200" and
		// reels 0 to 4 stop on 0, 1, 2, 0, 0. A value above 99999 gives more characters, and only
		// the first five are used.
		var str = result.ToString("D5");
		Speaker.instance.PlayLoop(SoundTags.Spinning);

		for (var i = 0; i < 5; i++)
		{
			Spin(_roundTime, _roundCount[i], i, str[i] - '0');
		}
	}

	void OnDisable()
	{
		// Outside the editor, stops the spinning loop and releases the buttons when the panel
		// leaves the hierarchy, so a later reopen is not left locked.
		if (gameObject.activeInHierarchy == false && Application.isEditor == false)
		{
			if (Speaker.instance.IsLooping(SoundTags.Spinning))
			{
				Speaker.instance.StopLoop(SoundTags.Spinning);
			}

			UnlockSpinButton();

			Logger.Log("OnDisable");
		}
	}


	protected override void OnSpinResult()
	{
		Logger.Log("OnSpinResult");
		Speaker.instance.StopLoop(SoundTags.Spinning);

		foreach (var item in _fragments)
		{
			item.Hide(false);
			item.PlayAnim(0);
		}

		Speaker.instance.Play(SoundTags.NormalSpin);
		// While ShowResult is pending, both spin and close clicks are ignored.
		this.Invoke(ShowResult, 2f);
	}

	void LockSpinButton()
	{
		_spinButton.controlIsEnabled = false;
		_closeButton.controlIsEnabled = false;

		if (this.IsInvoking(UnlockSpinButton))
		{
			this.CancelInvoke(UnlockSpinButton);
		}

		// This five-second timer is restarted on every lock and re-enables both buttons even if no
		// reply arrives.
		this.Invoke(UnlockSpinButton, 5f);
	}

	void UnlockSpinButton()
	{
		_spinButton.controlIsEnabled = true;
		_closeButton.controlIsEnabled = true;
		if (this.IsInvoking(UnlockSpinButton))
		{
			this.CancelInvoke(UnlockSpinButton);
		}
	}

	void ShowResult()
	{
		UnlockSpinButton();

		_resultMessage.Text = string.Format(StringValues.CashBackSpinResult , result);

		foreach (var item in _spinObjects)
		{
			if (item.IsHidden() == false)
			{
				item.Hide(true);
			}
		}

		_resultMessage.Hide(false);
	}

	void OnCloseButtonClicked()
	{
		if (spinning == false && this.IsInvoking(ShowResult) == false)
		{
			controls.RestoreState();
		}
	}

	void OnEnable()
	{
		Arrange();
		_resultMessage.Hide(true);
	}

}
