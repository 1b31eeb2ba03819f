using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Mailbox screen with a gift tab and a message tab. Each tab asks the server for its list and the
/// answer is passed to ShowGiftMailList or ShowMailList.
/// </summary>
public class Messages : CaramelBehaviour
{
	public MESSAGE_TAB_STATE _currentState;

	private LeagueRewardpopup _leagueRewardPopup;

	public MessageOpenPopup _messageOpenPopup;

	public PackedSprite _noMessages;

	public SpriteText _noMessageText;

	public GameObject _messageObject;

	public GameObject _giftObject;

	public UIScrollList _messageList;

	public UIScrollList _giftList;

	public UIButton _acceptButton;

	public SpriteText _unreadCount;

	public PackedSprite _unreadCountBack;

	public PackedSprite _unreadGift;

	public MsgListItem _sendItem;

	public MsgListItem _acceptItem;

	public MsgListItem _acceptRubyAndHeart;

	public GiftListItem _acceptGiftItem;

	public GameObject _messageLimit;

	public GameObject _giftLimit;

	public GameObject _loading;

	public PackedSprite _tabButton;

	public SpriteText _countMail;

	public SpriteText _countGift;

	public SpriteText _labelGift;

	public SpriteText _labelGift_shadow;

	public SpriteText _labelMail;

	public SpriteText _labelMail_shadow;

	public LobbyState _toForceReturnLobbyState;

	public int _count;

	public int _giftCount;

	private int _giftCountInBox;

	public Color selectColor;

	public Color selectColor_shadow;

	public Color deselectColor;

	public Color deselectColor_shadow;

	public int count
	{
		get
		{
			return _count;
		}
		set
		{
			_count = value;
			_countMail.Text = _count.ToString();
			if (value == 0)
			{
				_unreadCountBack.gameObject.SetActive(false);
				_unreadCount.gameObject.SetActive(false);
			}
			else
			{
				_unreadCountBack.gameObject.SetActive(true);
				_unreadCount.gameObject.SetActive(true);
				_unreadCount.Text = _count.ToString();
			}
			if (giftCount == 0)
			{
				_unreadGift.gameObject.SetActive(false);
			}
			else
			{
				_unreadCountBack.gameObject.SetActive(true);
				_unreadCount.gameObject.SetActive(false);
				_unreadGift.gameObject.SetActive(true);
			}
		}
	}

	public int giftCount
	{
		get
		{
			return _giftCount;
		}
		set
		{
			_giftCount = value;
			// This reads the mail count as it stands, so setting giftCount alone still brings the
			// whole badge up to date.
			if (count == 0)
			{
				_unreadCountBack.gameObject.SetActive(false);
				_unreadCount.gameObject.SetActive(false);
			}
			else
			{
				_unreadCountBack.gameObject.SetActive(true);
				_unreadCount.gameObject.SetActive(true);
				_unreadCount.Text = _count.ToString();
			}
			if (value == 0)
			{
				_unreadGift.gameObject.SetActive(false);
			}
			else
			{
				_unreadCountBack.gameObject.SetActive(true);
				_unreadCount.gameObject.SetActive(false);
				_unreadGift.gameObject.SetActive(true);
			}
		}
	}

	public int GiftCountInBox
	{
		get
		{
			return _giftCountInBox;
		}
		set
		{
			_giftCountInBox = value;
			_countGift.Text = _giftCountInBox.ToString();
		}
	}

	private void OnEnable()
	{
		// Every time the screen is shown it starts empty with the loading indicator on.
		// _currentState is not reset here, so clicking the tab already marked current sends no
		// request.
		_loading.SetActive(true);
		_messageList.ClearList(true);
		_giftList.ClearList(true);
		_noMessages.gameObject.SetActive(false);
		_acceptButton.gameObject.SetActive(false);
	}

	public void OnGiftTabClicked()
	{
		Logger.Log("OnGiftTabClicked()");
		Speaker.instance.Play(SoundTags.Button);
		// The guard stops a repeat click from clearing the list and asking the server again.
		if (_currentState != MESSAGE_TAB_STATE.MT_GIFT)
		{
			_currentState = MESSAGE_TAB_STATE.MT_GIFT;
			_loading.SetActive(true);
			_noMessages.gameObject.SetActive(false);
			// Frame 0 of the tab sprite is the gift tab and frame 1 is the mail tab. The animation
			// is paused so that frame stays on screen.
			_tabButton.PlayAnim(0, 0);
			_tabButton.PauseAnim();
			_labelGift.SetColor(selectColor);
			_labelGift_shadow.SetColor(selectColor_shadow);
			_countGift.SetColor(Color.white);
			_labelMail.SetColor(deselectColor);
			_labelMail_shadow.SetColor(deselectColor_shadow);
			_countMail.SetColor(new Color(1f, 0.7647059f, 0.60784316f));
			_messageObject.SetActive(false);
			_giftObject.SetActive(true);
			_acceptButton.gameObject.SetActive(false);
			// Both lists are cleared before the request, so old entries never show while the reply
			// is on its way.
			_messageList.ClearList(true);
			_giftList.ClearList(true);
			LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V24_GiftMailListToS), "userNo", (long)caramel.user._number));
		}
	}

	public void OnMailTabClicked()
	{
		Logger.Log("OnMailTabClicked()");
		Speaker.instance.Play(SoundTags.Button);
		if (_currentState != MESSAGE_TAB_STATE.MT_MESSAGE)
		{
			_currentState = MESSAGE_TAB_STATE.MT_MESSAGE;
			_loading.SetActive(true);
			_noMessages.gameObject.SetActive(false);
			_tabButton.PlayAnim(0, 1);
			_tabButton.PauseAnim();
			_labelGift.SetColor(deselectColor);
			_labelGift_shadow.SetColor(deselectColor_shadow);
			_countGift.SetColor(new Color(1f, 0.7647059f, 0.60784316f));
			_labelMail.SetColor(selectColor);
			_labelMail_shadow.SetColor(selectColor_shadow);
			_countMail.SetColor(Color.white);
			_messageObject.SetActive(true);
			_giftObject.SetActive(false);
			_messageList.ClearList(true);
			_giftList.ClearList(true);
			LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V2_MailListToS), "userNo", (long)caramel.user._number));
		}
	}

	public void ShowGiftMailList(List<XXP_LINEPANGPANG_V24_GiftMailInfo> giftMailList)
	{
		_loading.SetActive(false);
		// Setting this to zero hides the gift badge once the box has been opened.
		giftCount = 0;
		_giftList.ClearList(true);
		foreach (XXP_LINEPANGPANG_V24_GiftMailInfo mail in giftMailList)
		{
			GiftListItem item = _acceptGiftItem;
			if (item == null)
			{
				continue;
			}
			// item is declared inside the loop, so each delegate fills in its own list entry.
			item = _giftList.CreateItem(item.gameObject) as GiftListItem;
			item.DoActiveTask(delegate
			{
				item.SetInfoCommon(mail);
				// Title types not listed here get only the common info.
				switch ((GiftMailTitleType)mail.titleType)
				{
				case GiftMailTitleType.GMTT_DAILYMISSION_REWARD:
				case GiftMailTitleType.GMTT_DAILYMISSION_PERFECT_REWARD:
				case GiftMailTitleType.GMTT_LEAGUE_REWARD:
				case GiftMailTitleType.GMTT_ADMIN_REWARD:
				case GiftMailTitleType.GMTT_EVENT_REWARD:
				case GiftMailTitleType.GMTT_QUEST_REWARD:
				case GiftMailTitleType.GMTT_VSBROWN_EVENT_REWARD:
				case GiftMailTitleType.GMTT_BINGO_EVENT_REWARD:
				case GiftMailTitleType.GMTT_LEAGUE_REWARD_NEW:
				case GiftMailTitleType.GMTT_COMEBACK_REWARD:
				case GiftMailTitleType.GMTT_LINE_CROSSPROMOTION:
				case GiftMailTitleType.GMTT_LOGIN_EVENT_REWARD:
				case GiftMailTitleType.GMTT_RAID_EVENT_REWARD:
				case GiftMailTitleType.GMTT_BLOCK_COOKIE_REWARD:
				case GiftMailTitleType.GMTT_RAID_EVENT_LEAGUE_REWARD:
				case GiftMailTitleType.GMTT_BINGO_QUEST_EVENT_REWARD:
					item.SetInfoCommonGift(mail);
					break;
				case GiftMailTitleType.GMTT_NEWBIE_COUPON:
				case GiftMailTitleType.GMTT_LIMIT_PERIOD_COUPON:
				case GiftMailTitleType.GMTT_COUPON_PET_REWARD:
				case GiftMailTitleType.GMTT_COUPON_CASH_REWARD:
				case GiftMailTitleType.GMTT_COUPON_GIFT_PACKAGE_N_REWARD:
				case GiftMailTitleType.GMTT_COUPON_GIFT_PACKAGE_P_REWARD:
					item.SetInfoCouponGift(mail);
					break;
				case GiftMailTitleType.GMTT_CASH_GIFT_FROM_FRIEND:
					item.SetInfoRubyGift(mail);
					break;
				}
			});
		}
		Logger.Log("gift count : " + giftMailList.Count);
		if (giftMailList.Count == 0)
		{
			_noMessages.gameObject.SetActive(true);
			_noMessageText.Text = StringValues.NO_GIFTS;
			_giftLimit.SetActive(false);
		}
		else
		{
			_noMessages.gameObject.SetActive(false);
			_giftLimit.SetActive(true);
		}
		// This takes the count from the built list rather than from giftMailList, so entries
		// skipped because the template is missing are not counted.
		GiftCountInBox = _giftList.Count;
		_giftList.RepositionItems();
	}

	public void ShowMailList(List<XXP_TELRERO_V2_MailInfo> list)
	{
		_loading.SetActive(false);
		// This counts every entry, including those of an unknown mailType that the loop skips.
		count = list.Count;
		_messageList.ClearList(true);
		foreach (XXP_TELRERO_V2_MailInfo info in list)
		{
			MsgListItem item = null;
			switch (info.mailType)
			{
			// Types 2 and 3 share one template.
			case 2:
			case 3:
				item = _acceptItem;
				break;
			case 1:
				item = _sendItem;
				break;
			case 4:
				item = _acceptRubyAndHeart;
				break;
			default:
				continue;
			}
			if (!(item == null))
			{
				item = _messageList.CreateItem(item.gameObject) as MsgListItem;
				item.SetInfo(info);
				// The portrait is fetched only when a URL is present and the profile slot is
				// shown.
				if (!string.IsNullOrEmpty(info.photoURL) && !item._profile.IsHidden())
				{
					PortraitLoader.Download(item._profile, info.photoURL, info.friendUserNo);
				}
			}
		}
		Logger.Log("messsage count : " + list.Count);
		if (list.Count == 0)
		{
			_noMessages.gameObject.SetActive(true);
			_noMessageText.Text = StringValues.NO_MESSAGES;
			_acceptButton.gameObject.SetActive(false);
			_messageLimit.SetActive(false);
		}
		else
		{
			_noMessages.gameObject.SetActive(false);
			_acceptButton.gameObject.SetActive(true);
			_messageLimit.gameObject.SetActive(true);
		}
		_messageList.RepositionItems();
	}

	/// <summary>
	/// index is the item's position in the list. Items after it move up by one once it is removed.
	/// </summary>
	public void RemoveMailItem(int index)
	{
		_messageList.RemoveItem(index, true);
		if (_messageList.Count == 0)
		{
			_acceptButton.gameObject.SetActive(false);
			_noMessages.gameObject.SetActive(true);
			_noMessageText.Text = StringValues.NO_MESSAGES;
		}
	}

	public void RemoveGiftItem(int index)
	{
		Logger.Log("RemoveGiftItem = " + index);
		// msg.mailIndex is used as this position, so it must match the order of the list as built.
		_giftList.RemoveItem(index, true);
		GiftCountInBox = _giftList.Count;
		if (_giftList.Count == 0)
		{
			_noMessages.gameObject.SetActive(true);
			_noMessageText.Text = StringValues.NO_GIFTS;
		}
	}

	public void OnAcceptLeagueGiftInMailBox(XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC msg)
	{
		// The popup is loaded from Resources the first time only, then reused.
		if (_leagueRewardPopup == null)
		{
			UnityEngine.Object original = Resources.Load("Prefabs/EtcPopup/LeagueRewardPopup");
			GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject.name = "LeagueRewardPopup";
			_leagueRewardPopup = gameObject.GetComponent<LeagueRewardpopup>();
		}
		_leagueRewardPopup.PopupLeagueReward(msg);
		RemoveGiftItem((int)msg.mailIndex);
	}

	public void OnAcceptGiftLimitedPetInMailBox(XXP_TELRERO_V41_0_AcceptGiftPetLimitedInMailBoxToC msg)
	{
		_messageOpenPopup.SetHatchResultLimitedMinimon(msg.result.petIDResult, msg.result.petGrade, (int)msg.result.petCount, msg.result.isEvolvable);
		RemoveGiftItem((int)msg.mailIndex);
	}

	public void OnAceptGiftPetInMailBox(XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToC msg)
	{
		_messageOpenPopup.SetHatchResultMinimon(msg.result);
		RemoveGiftItem((int)msg.mailIndex);
	}

	private void OnAcceptAllButoonClicked()
	{
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V7_1_AcceptAllMailToS), "userNo", (long)Caramel.instance.user._number));
	}

	public void OpenHatchMinimonPopup(long mailID, long sendUserNo, long recvUserNo, int index, bool isLimited)
	{
		_messageOpenPopup.OpenHatchMinimonPopup(mailID, sendUserNo, recvUserNo, index, isLimited);
	}

	public void SetToForceReturnLobbyState(LobbyState state)
	{
		_toForceReturnLobbyState = state;
	}
}
