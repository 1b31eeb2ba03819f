/*
 * Drives a five-slot event reward screen. InitWhiteDayEventMain reads the event period and a
 * status for each reward from the server message, reversing their order onto the UI slots.
 * SetClearState then sets each slot's effect, button, sprites and cover for one of three states.
 * The receive buttons request the reward for their index, and OnRewardWhiteDayMinimon shows the
 * result by reward type and then requests the event main data again. Reward index 0 (slot 4)
 * differs from the others: once it is received, its button opens another app or a web page
 * instead.
 */
using UnityEngine;

public class WhiteDayEvent : CaramelBehaviour
{
	/// <summary>
	/// Values match the status codes 0, 1 and 2 in isRewared; Received is implicitly 2.
	/// </summary>
	public enum   WhiteDayEventState
	{
		NotClear = 0,
		ClearNotReceived = 1,
		Received,
	}

	public SpriteText _eventDay;
	public UIButton[] _receivedButton;
	public PackedSprite[] _receivedBack;
	public PackedSprite[] _getReceived;
	public GameObject[] _receivedCover;
	public GameObject[] _receivedEffect;

	private bool _minimonReceived = false;

	/// <summary>
	/// One entry per UI slot; each UI array above needs at least five elements, because slots 0 to
	/// 4 are indexed directly.
	/// </summary>
	private WhiteDayEventState[] _eventState = new WhiteDayEventState[5];

	public void InitWhiteDayEventMain(XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC msg)
	{
		Logger.Log("InitWhiteDayEventMain");

		// D2 pads each number to two digits, so month 3 day 1 to month 3 day 14 reads "03/01 ~
		// 03/14".
		_eventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);

		for (int i = 0; i < 5; i++)
		{
			// Message entry i goes to UI slot 4-i, so entry 0 is slot 4; status codes other than
			// 0, 1 and 2 leave the slot unchanged.
			if (msg.isRewared[i] == 0)
			{
				SetClearState(4-i, WhiteDayEventState.NotClear);
			}
			else if (msg.isRewared[i] == 1)
			{
				SetClearState(4-i, WhiteDayEventState.ClearNotReceived);
			}
			else if (msg.isRewared[i] == 2)
			{
				SetClearState(4-i, WhiteDayEventState.Received);
			}
		}
	}

	private void SetClearState(int index, WhiteDayEventState clearType)
	{
		_eventState[index] = clearType;
		// The _getReceived animations use frame 0 for Japanese and frame 1 for other languages.
		// Each PlayAnim is followed by PauseAnim, so the sprite holds a single frame.
		int whiteDayFrameIndex = (LPUIManager.language == SystemLanguage.Japanese ? 0 : 1);


		if (clearType == WhiteDayEventState.NotClear)
		{
			_receivedEffect[index].SetActive(false);
			_receivedButton[index].controlIsEnabled = false;
			_receivedBack[index].PlayAnim(0, 1);
			_receivedBack[index].PauseAnim();
			_getReceived[index].gameObject.SetActive(false);
			
			_receivedCover[index].SetActive(false);
		}
		else if (clearType == WhiteDayEventState.ClearNotReceived)
		{
			_receivedEffect[index].SetActive(true);
			_receivedButton[index].controlIsEnabled = true;
			_receivedBack[index].PlayAnim(0, 0);
			_receivedBack[index].PauseAnim();
			_getReceived[index].gameObject.SetActive(true);
			_getReceived[index].PlayAnim(0, whiteDayFrameIndex);
			_getReceived[index].PauseAnim();
			_receivedCover[index].SetActive(false);
		}
		else 
		{
			_receivedEffect[index].SetActive(false);
			_receivedButton[index].controlIsEnabled = false;
			_receivedBack[index].PlayAnim(0, 1);
			_receivedBack[index].PauseAnim();
			_getReceived[index].gameObject.SetActive(true);
			_getReceived[index].PlayAnim(1, whiteDayFrameIndex);
			_getReceived[index].PauseAnim();
			_receivedCover[index].SetActive(true);
		}

		// Slot 4 stays clickable in every state, which lets OnReceiveButtonCommon open the
		// external target once that reward has been received.
		if (index == 4)
		{
			if (clearType == WhiteDayEventState.Received)
			{
				_minimonReceived = true;
			}else
			{
				_minimonReceived = false;	
			}
			_receivedButton[index].controlIsEnabled = true;
		}
	}

	private void OnCloseButtonClicked()
	{
		Logger.Log("OnCloseButtonClicked");

		LpLobbyControl.instance.OnCloseCommonLobbyState();
	}

	private void OnHatchButtonClicked()
	{
		Logger.Log("OnHatchButtonClicked");

		Speaker.instance.Play(SoundTags.Button);

		if (caramel.joinedLobby == null)
		{
			RetryConnect();
			return;
		}		
		LpLobbyControl.instance.OnHatchWhiteDay( true);

		LobbyRelay(
			MakeMessage(typeof(XXP_TELRERO_V30_8_HatcheryInfoToS),
				"userNo", ( long )caramel.user._number
				));
	}

	private void OnReceiveButtonCommon(int rewardIndex)
	{ 
		Logger.Log("OnReceiveButtonCommon : " +rewardIndex);

		Speaker.instance.Play(SoundTags.Button);

		// Reward index 0 corresponds to slot 4, whose Received state sets _minimonReceived. A
		// click then opens another app if its bundle is installed, or a web page otherwise, and
		// sends no reward request.
		if (rewardIndex == 0 && _minimonReceived)
		{
			if (CaramelController.IsInstalledBundleId( "com.lantezo.LGLP2" ))
				UnityEngine.Application.OpenURL("LGLP2://");
			else
				UnityEngine.Application.OpenURL("http://bit.ly/ZVmxSy");
		}
		else
		{
			if (caramel.HasFlavor("Disconnected.Lobby"))
			{
				RetryConnect();
				return;
			}

			LobbyRelay(
				MakeMessage(typeof(XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToS),
					"userNo", (long)caramel.user._number,
					"rewardIndex", (sbyte)rewardIndex
				));
		}
	}

	public void OnRewardWhiteDayMinimon(XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC msg)
	{
		Logger.Log("OnRewardWhiteDayMinimon rewardType : " +msg.rewardType);
		string rewardMessage = string.Empty;

		WhiteDayEventRewardType rewardType = (WhiteDayEventRewardType)msg.rewardType;

		// Cash, key and special-candy rewards share one text dialog. Reward types not listed here
		// show nothing but still trigger the request below.
		switch (rewardType)
		{
			case WhiteDayEventRewardType.WD_RWD_TP_CASH:
			case WhiteDayEventRewardType.WD_RWD_TP_TREASUREKEY:
			case WhiteDayEventRewardType.WD_RWD_TP_ITEM_SPECIALCANDY:
				rewardMessage = GiftListItem.GetGiftRewardString(msg.rewardType, (int)msg.rewardCount);
				ShowOkayDialog(rewardMessage);
				break;
			case WhiteDayEventRewardType.WD_RWD_TP_FRAME:
				rewardMessage = StringValues.WhiteDayEventFrameReward;
				ShowOkayDialog(rewardMessage,
					() =>
					{
						if (Caramel.instance.joinedLobby == null) RetryConnect();
						LobbyRelay(
							MakeMessage(typeof(XXP_TELRERO_V9_5_FrameInventoryToS),
								"userNo", (long)Caramel.instance.user._number
								));
					});
				break;
			case WhiteDayEventRewardType.WD_RWD_TP_PET:
				// 미니몬 획득
				Invoke("ShowGotMinimonMessage", 3.0f);

				if (CaramelController.IsInstalledBundleId( "com.lantezo.LGLP2" ))
					UnityEngine.Application.OpenURL("LGLP2://");
				else
					UnityEngine.Application.OpenURL("http://bit.ly/ZVmxSy");

				break;
		}

		if (caramel.HasFlavor("Disconnected.Lobby"))
		{
			RetryConnect();
		}

		// Sent after every reward message, whatever its type, so the event main data is requested
		// again.
		LobbyRelay(
			MakeMessage(typeof(XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToS),
				"userNo", ( long )caramel.user._number
				));
	}

	public void ShowGotMinimonMessage()
	{
		string minimonName = MinimonManager.GetMinimonName(MinimonList.Chupa);
		ShowOkayDialog(string.Format(StringValues.GTPopupResultMinimon, minimonName),
			() => {
				LpLobbyControl.instance.RequestPetMain();
				});
	}

	/// <summary>
	/// Button N sends reward index 5 - N, so button 1 sends 4 and button 5 sends 0.
	/// </summary>
	private void OnReceiveButton1()
	{
		Logger.Log("OnReceiveButton1");

		OnReceiveButtonCommon(4);
	}

	private void OnReceiveButton2()
	{
		Logger.Log("OnReceiveButton2");

		OnReceiveButtonCommon(3);
	}

	private void OnReceiveButton3()
	{
		Logger.Log("OnReceiveButton3");

		OnReceiveButtonCommon(2);
	}

	private void OnReceiveButton4()
	{
		Logger.Log("OnReceiveButton4");

		OnReceiveButtonCommon(1);
	}

	private void OnReceiveButton5()
	{
		Logger.Log("OnReceiveButton5");

		OnReceiveButtonCommon(0);
	}
}
