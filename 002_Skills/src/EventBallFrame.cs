/*
 * Represents one reward slot of a block collection exchange. SetBellRequire stores the cost,
 * SetEventType shows the slot as current, already received or not yet available, and a click sends
 * an exchange request. While a request is out, input and the button stay locked until
 * UnlockOpenButton runs or five seconds pass.
 */
using UnityEngine;

public class EventBallFrame : MonoBehaviour {

	public enum eChristMasReward {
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
	}

	public UIButton _mainButton;
	public PackedSprite _backPanel;
	public PackedSprite _blockTypeIcon;

	public PackedSprite _received;
	public SpriteText _bellCount;

	private int _bellCountInt = 0;

	public int rewardIndex = -1;

	void LockOpenButton() {
		UIManager.instance.LockInput();
        _mainButton.controlIsEnabled = false;
		// The scheduled unlock is a fallback, and UnlockOpenButton cancels it when it is called
		// earlier.
		this.Invoke(UnlockOpenButton, 5f);
	}

	public void UnlockOpenButton() {
		UIManager.instance.UnlockInput();
        _mainButton.controlIsEnabled = true;

        if (this.IsInvoking(UnlockOpenButton)) {
            this.CancelInvoke(UnlockOpenButton);
        }
	}

	/// <summary>
	/// The checks run in order: a slot index must be set, the collected blocks must cover the cost,
	/// and a lobby must be joined. Each failed check stops before the lock is taken.
	/// </summary>
	void ReceiveButtonClicked()
	{
		if (rewardIndex == -1)
		{
			Logger.LogError("(rewardIndex == -1)");
			return;
		}

		Speaker.instance.Play(SoundTags.Button);
		Logger.Log("ReceiveButtonClicked");

		var collectedCount = BlockCollectionEventManager.instance.GetCollectedBlockCount();
		if (collectedCount < _bellCountInt)
		{
			CaramelBehaviour.ShowOkayDialog(BlockCollectionEventManager.instance.GetNotEnoughBlockMessage(), null);
			return;
		}

		if (Caramel.instance.joinedLobby == null)
		{
			CaramelBehaviour.RetryConnect();
			return;
		}

		LockOpenButton();

		// rewardIndex is sent as a byte, so in an unchecked context an index of 256 would arrive
		// as 0.
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V31_6_ExchangeBlockCollectionToS),
				"userNo", (long)Caramel.instance.user._number, "seq", (byte)rewardIndex));
	}

	public void SetEventType(eRewardType type)
	{
		// Unlocking first clears any pending request lock, and each case then sets the button's
		// own enabled state.
		UnlockOpenButton();

		switch(type)
		{
		case eRewardType.current:
			_backPanel.PlayAnim(1);
			_received.gameObject.SetActive(false);
			_bellCount.gameObject.SetActive(true);
			_mainButton.controlIsEnabled = true;
			if (null != _blockTypeIcon)
				_blockTypeIcon.gameObject.SetActive(true);
            break;

        case eRewardType.aleady:
			_backPanel.PlayAnim(2);
            _received.gameObject.SetActive(true);
            _bellCount.gameObject.SetActive(false);
            _mainButton.controlIsEnabled = false;

			if (null != _blockTypeIcon)
				_blockTypeIcon.gameObject.SetActive(false);
            break;

        case eRewardType.notyet:
			_backPanel.PlayAnim(0);
            _received.gameObject.SetActive(false);
            _bellCount.gameObject.SetActive(true);
            _mainButton.controlIsEnabled = false;
			if (null != _blockTypeIcon)
				_blockTypeIcon.gameObject.SetActive(true);
			break;
		}
	}

	public void SetBellRequire(int count)
	{
		_bellCountInt = count;
		_bellCount.Text = count.ToString();
	}

	public int GetBellRequire()
	{
		return _bellCountInt;
	}
}
