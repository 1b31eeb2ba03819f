/*
 * Drives a five-slot reward panel for an event. A server main-data message fills in the date range
 * and puts each slot into one of three states: not cleared, cleared but unclaimed, or claimed.
 * SetClearState then applies the matching visuals and button enablement for that slot. The
 * receive-button handlers send a claim request carrying the slot index. The reward reply shows a
 * dialog and asks for main data again. Each slot index addresses the same position in every
 * per-slot array, so those arrays need at least five entries.
 */
using System;
using XDR;

public class FairyTaleMinimonEvent : CaramelBehaviour
{
	public enum FairyTaleMinimonEventState
	{
		NotClear = 0,
		ClearNotReceived = 1,
		Received = 2
	}

	public SpriteText _eventDay;

	public SpriteText _eventDay_Shadow;

	public UIButton[] _receivedButton;

	public PackedSprite[] _rewardIcon;

	public PackedSprite _rewardFrameIconOn;

	public UnityEngine.Transform[] _minimon;

	public UnityEngine.Transform[] _minimon_Shadow;

	public UIButton[] _button;

	public UnityEngine.Transform[] _buttonDeco_Selection;

	public UnityEngine.Transform[] _buttonDeco_Received;

	/// <summary>
	/// Last state applied to each of the five slots. It is indexed like the UI arrays, not like the
	/// message's isRewared list.
	/// </summary>
	private FairyTaleMinimonEventState[] _eventState = new FairyTaleMinimonEventState[5];

	public void OnFairyTaleMinimonEventMain(XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC msg)
	{
		object[] formatParamList = new object[0];
		Logger.Log(String.Format("OnFairyTaleMinimonEventMain", formatParamList));
		// D2 pads each part to two digits, so a start of 3/5 and an end of 4/12 reads "03/05 ~
		// 04/12".
		_eventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
		_eventDay_Shadow.Text = _eventDay.Text;
		// Message entry i drives slot 4 - i, so isRewared[0] sets slot 4 and isRewared[4] sets
		// slot 0. A value outside 0-2 leaves that slot as it was.
		for (int i = 0; i < 5; i++)
		{
			if (msg.isRewared[i] == 0)
			{
				SetClearState(4 - i, FairyTaleMinimonEventState.NotClear);
			}
			else if (msg.isRewared[i] == 1)
			{
				SetClearState(4 - i, FairyTaleMinimonEventState.ClearNotReceived);
			}
			else if (msg.isRewared[i] == 2)
			{
				SetClearState(4 - i, FairyTaleMinimonEventState.Received);
			}
		}
		// Under the reversal, entry 2 maps to slot 2. Once that slot is cleared (1) or claimed
		// (2), the frame icon replaces its reward icon; otherwise the plain icon shows.
		if (msg.isRewared[2] >= 1)
		{
			_rewardIcon[2].gameObject.SetActive(false);
			_rewardFrameIconOn.gameObject.SetActive(true);
		}
		else
		{
			_rewardIcon[2].gameObject.SetActive(true);
			_rewardFrameIconOn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sets one slot's visuals. Only ClearNotReceived enables the button and the selection
	/// decoration. NotClear dims the reward icon to half alpha and shows the shadow figure instead
	/// of the figure. Any other value is treated as Received and shows the received decoration.
	/// </summary>
	private void SetClearState(int index, FairyTaleMinimonEventState clearType)
	{
		_eventState[index] = clearType;
		if (clearType == FairyTaleMinimonEventState.NotClear)
		{
			_rewardIcon[index].color.a = 0.5f;
			_minimon[index].gameObject.SetActive(false);
			_minimon_Shadow[index].gameObject.SetActive(true);
			_button[index].controlIsEnabled = false;
			_buttonDeco_Selection[index].gameObject.SetActive(false);
			_buttonDeco_Received[index].gameObject.SetActive(false);
		}
		else if (clearType == FairyTaleMinimonEventState.ClearNotReceived)
		{
			_rewardIcon[index].color.a = 1f;
			_minimon[index].gameObject.SetActive(true);
			_minimon_Shadow[index].gameObject.SetActive(false);
			_button[index].controlIsEnabled = true;
			_buttonDeco_Selection[index].gameObject.SetActive(true);
			_buttonDeco_Received[index].gameObject.SetActive(false);
		}
		else
		{
			_rewardIcon[index].color.a = 1f;
			_minimon[index].gameObject.SetActive(true);
			_minimon_Shadow[index].gameObject.SetActive(false);
			_button[index].controlIsEnabled = false;
			_buttonDeco_Selection[index].gameObject.SetActive(false);
			_buttonDeco_Received[index].gameObject.SetActive(true);
		}
	}

	private void OnCloseButtonClicked()
	{
		object[] formatParamList = new object[0];
		Logger.Log(String.Format("OnCloseButtonClicked", formatParamList));
		LpLobbyControl.instance.OnCloseCommonLobbyState();
	}

	private void OnHatchButtonClicked()
	{
		object[] formatParamList = new object[0];
		Logger.Log(String.Format("OnHatchButtonClicked", formatParamList));
		Speaker.instance.Play(SoundTags.Button);
		// Without a joined lobby the hatch request is not relayed; a reconnect is attempted
		// instead.
		if (caramel.joinedLobby == null)
		{
			RetryConnect();
			return;
		}
		LpLobbyControl.instance.OnHatchWhiteDay(true);
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V30_8_HatcheryInfoToS), "userNo", (long)caramel.user._number));
	}

	/// <summary>
	/// rewardIndex is the UI slot index (0-4) and is sent narrowed to sbyte. If the lobby is
	/// flagged as disconnected, a reconnect is attempted and nothing is sent.
	/// </summary>
	private void OnReceiveButtonCommon(int rewardIndex)
	{
		object[] formatParamList = new object[1] { rewardIndex };
		Logger.Log(String.Format("OnReceiveButtonCommon : " + formatParamList[0] + "", formatParamList));
		Speaker.instance.Play(SoundTags.Button);
		if (caramel.HasFlavor("Disconnected.Lobby"))
		{
			RetryConnect();
			return;
		}
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToS), "userNo", (long)caramel.user._number, "rewardIndex", (sbyte)rewardIndex));
	}

	public void OnRewardFairyTaleMinimonEvent(XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC msg)
	{
		object[] formatParamList = new object[1] { msg.rewardType };
		Logger.Log(String.Format("OnRewardWhiteDayMinimon rewardType : " + formatParamList[0] + "", formatParamList));
		string receivedMessage = string.Empty;
		// Reward types not listed here show no dialog but still trigger the main-data request
		// below.
		switch ((FairyTaleEventRewardType)msg.rewardType)
		{
		case FairyTaleEventRewardType.FTE_RWD_TP_CASH:
		case FairyTaleEventRewardType.FTE_RWD_TP_HP:
		case FairyTaleEventRewardType.FTE_RWD_TP_TREASUREKEY:
		case FairyTaleEventRewardType.FTE_RWD_TP_ITEM_SPECIALCANDY:
			// Cash, HP, key and candy rewards share one text built from the reward type and count.
			receivedMessage = GiftListItem.GetGiftRewardString(msg.rewardType, (int)msg.rewardCount);
			ShowOkayDialog(receivedMessage, (Action)null);
			break;
		case FairyTaleEventRewardType.FTE_RWD_TP_FRAME:
			receivedMessage = StringValues.WhiteDayEventFrameReward;
			// For the frame reward, the dialog is given a callback that opens the frame window.
			ShowOkayDialog(receivedMessage, delegate
			{
				LpLobbyControl.instance.OpenFrameWindow();
			}, (Action)null);
			break;
		}
		if (caramel.HasFlavor("Disconnected.Lobby"))
		{
			RetryConnect();
		}
		// Requests main data again so the slot states can reflect the claim.
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToS), "userNo", (long)caramel.user._number));
	}

	/// <summary>
	/// Buttons 1-5 map to slots 4 down to 0 (button N sends 5 - N), matching the reversed slot
	/// order used when states are applied.
	/// </summary>
	private void OnReceiveButton1()
	{
		object[] formatParamList = new object[0];
		Logger.Log(String.Format("OnReceiveButton1", formatParamList));
		OnReceiveButtonCommon(4);
	}

	private void OnReceiveButton2()
	{
		object[] formatParamList = new object[0];
		Logger.Log(String.Format("OnReceiveButton2", formatParamList));
		OnReceiveButtonCommon(3);
	}

	private void OnReceiveButton3()
	{
		object[] formatParamList = new object[0];
		Logger.Log(String.Format("OnReceiveButton3", formatParamList));
		OnReceiveButtonCommon(2);
	}

	private void OnReceiveButton4()
	{
		object[] formatParamList = new object[0];
		Logger.Log(String.Format("OnReceiveButton4", formatParamList));
		OnReceiveButtonCommon(1);
	}

	private void OnReceiveButton5()
	{
		object[] formatParamList = new object[0];
		Logger.Log(String.Format("OnReceiveButton5", formatParamList));
		OnReceiveButtonCommon(0);
	}
}
