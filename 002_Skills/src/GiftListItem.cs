/*
 * Renders one row of the gift mailbox list and sends the matching accept request when its button
 * is pressed. A SetInfo method fills the row from a gift mail record: each stores the title type
 * and reward type, and the display variants then pick title text, title animation, sprite size and
 * position, description and button label from those types. OnAcceptGiftRewrad later reads the same
 * fields to choose between relaying an accept message to the lobby and opening a minimon hatch
 * screen. The sender, receiver and reward parameter are stored only by SetInfoCommon, so accept
 * requests carry them only if that method ran for the row. Item rewards are throttled by a
 * five-second window that Wait starts and waiting checks.
 */
using System;
using UnityEngine;

public class GiftListItem : UIListItemContainer
{
	private const float _duration = 5f;

	public UIButton _acceptButton;

	public SpriteText _titleText;

	public SpriteText _textDesc;

	public SpriteText _buttonText;

	public SpriteText _buttonText_shadow;

	/// <summary>
	/// Title type of the mail; selects the header in the SetInfo methods and, for
	/// GMTT_LEAGUE_REWARD, the league accept message.
	/// </summary>
	private GiftMailTitleType _mailType;

	private GiftMailRewardType _mailRewardType;

	/// <summary>
	/// Stored only by SetInfoCommon; handed to the hatch screen as the gatcha tier or star count.
	/// </summary>
	private uint _mailRewardParam;

	public PackedSprite _titleImg;

	public DynamicText _dynamicTextDesc;

	/// <summary>
	/// Mail identity that every accept path sends back, either in a lobby message or to the hatch
	/// screen.
	/// </summary>
	private long _mailID;

	private long _sendUserNo;

	private long _recvUserNo;

	/// <summary>
	/// Time of the last Wait call. Starting at float.MinValue makes Time.time minus this value
	/// huge, so waiting reports false until Wait has run once.
	/// </summary>
	private float _offset = float.MinValue;

	public override void Start()
	{
		base.Start();
	}

	public override void OnDestroy()
	{
		this._acceptButton = null;
		this._textDesc = null;
	}

	/// <summary>
	/// Maps a GiftMailItemType value to its plural format string and fills in the count. Unknown
	/// types fall back to the literal "item", which has no placeholder, so the count is dropped.
	/// Example: type GMIT_HP with 3 formats Plural_Heart, and any {0} in it becomes 3.
	/// </summary>
	public static string GetRewardString(int type, int rewardParam)
	{
		string text = "item";
		switch ((GiftMailItemType)type)
		{
		case GiftMailItemType.GMIT_CASH:
			text = StringValues.Plural_Ruby;
			break;
		case GiftMailItemType.GMIT_HP:
			text = StringValues.Plural_Heart;
			break;
		case GiftMailItemType.GMIT_TREASUREKEY:
			text = StringValues.Plural_Key;
			break;
		case GiftMailItemType.GMIT_POPCOIN:
			text = StringValues.Plural_Popcoin;
			break;
		case GiftMailItemType.GMIT_ITEM_LASTSPURT:
			text = StringValues.Plural_LastSpurt;
			break;
		case GiftMailItemType.GMIT_ITEM_MULTIPLIER:
			text = StringValues.Plural_Multiplier;
			break;
		case GiftMailItemType.GMIT_ITEM_EASYCOMBO:
			text = StringValues.Plural_EasyCombo;
			break;
		case GiftMailItemType.GMIT_ITEM_COLORSPLASH:
			text = StringValues.Plural_ColorSplash;
			break;
		case GiftMailItemType.GMIT_ITEM_TIMEPLUS:
			text = StringValues.Plural_Timeplus;
			break;
		case GiftMailItemType.GMIT_ITEM_COMBINATION:
			text = StringValues.Plural_Combination;
			break;
		case GiftMailItemType.GMIT_ITEM_SPECIALCANDY:
			text = StringValues.Plural_SuperCandy;
			break;
		case GiftMailItemType.GMIT_BLOCK_COOKIE:
			text = StringValues.Plural_BlockCookie;
			break;
		}
		text = string.Format(text, rewardParam);
		return text;
	}

	/// <summary>
	/// Wraps the phrase from GetRewardString in GiftRewardItemText, so the count passes through two
	/// formats before it is shown.
	/// </summary>
	public static string GetGiftRewardString(int type, int rewardParam)
	{
		string rewardString = GiftListItem.GetRewardString(type, rewardParam);
		return string.Format(StringValues.GiftRewardItemText, rewardString);
	}

	/// <summary>
	/// Stores the mail's identity and reward data without touching any UI. It is the only method
	/// here that records the reward parameter and the sender and receiver numbers.
	/// </summary>
	public void SetInfoCommon(XXP_LINEPANGPANG_V24_GiftMailInfo info)
	{
		this._mailType = (GiftMailTitleType)info.titleType;
		this._mailRewardType = (GiftMailRewardType)info.rewardType;
		this._mailRewardParam = info.rewardParam;
		this._mailID = info.mailID;
		this._sendUserNo = info.sendUserNo;
		this._recvUserNo = info.recvUserNo;
	}

	/// <summary>
	/// Fills the row for reward mails: first the title block by title type, then the description
	/// and button label by reward type, and last a league-reward override of the description.
	/// </summary>
	public void SetInfoCommonGift(XXP_LINEPANGPANG_V24_GiftMailInfo info)
	{
		// Logs the raw record at warning level, and the item type as well when rewardType is 1.
		Logger.LogWarning("titleType = " + info.titleType + ", rewardType = " + info.rewardType + ", rewardParam = " + info.rewardParam);
		if (info.rewardType == 1)
		{
			Logger.LogWarning("itemType = " + info.itemType);
		}
		this._mailType = (GiftMailTitleType)info.titleType;
		this._mailRewardType = (GiftMailRewardType)info.rewardType;
		this._mailID = info.mailID;
		// Stays empty when the reward type matches no case, which blanks the description.
		string text = string.Empty;
		// Title types with no case leave the title text, animation, size and position as the row
		// already had them.
		switch (this._mailType)
		{
		case GiftMailTitleType.GMTT_DAILYMISSION_REWARD:
			this._titleText.Text = StringValues.GTDailyMissionReward;
			this._titleImg.PlayAnim("dailymissionReward");
			this._titleImg.SetSize(74.4f, 66.4f);
			break;
		case GiftMailTitleType.GMTT_DAILYMISSION_PERFECT_REWARD:
			this._titleText.Text = StringValues.GTDailyMissionPerfectReward;
			this._titleImg.PlayAnim("dailyPerfectReward");
			this._titleImg.SetSize(76f, 80f);
			break;
		case GiftMailTitleType.GMTT_LEAGUE_REWARD:
		case GiftMailTitleType.GMTT_LEAGUE_REWARD_NEW:
			this._titleText.Text = StringValues.GTLeagueReward;
			this._titleImg.PlayAnim("leagueReward");
			this._titleImg.SetSize(77f, 70f);
			// Only some title types move the image. The others keep whatever position it already
			// had, including one set by an earlier call on the same row.
			this._titleImg.transform.localPosition = new Vector3(-258f, -30f, -3f);
			break;
		case GiftMailTitleType.GMTT_ADMIN_REWARD:
			this._titleText.Text = StringValues.GTAdminReward;
			this._titleImg.PlayAnim("etcReward");
			this._titleImg.SetSize(70.4f, 60.8f);
			break;
		case GiftMailTitleType.GMTT_NEWBIE_COUPON:
			this._titleText.Text = StringValues.GTCouponNewbie;
			this._titleImg.PlayAnim("CouponNewbie");
			// The two-argument Vector3 sets z to 0, unlike the -3 used by the other cases that
			// reposition the image.
			this._titleImg.transform.localPosition = new Vector3(-255.1555f, -50f);
			break;
		case GiftMailTitleType.GMTT_EVENT_REWARD:
			this._titleText.Text = StringValues.GTEventReward;
			this._titleImg.PlayAnim("eventReward");
			this._titleImg.SetSize(81.2f, 74.9f);
			this._titleImg.transform.localPosition = new Vector3(-258f, -30f, -3f);
			break;
		case GiftMailTitleType.GMTT_QUEST_REWARD:
			this._titleText.Text = StringValues.GTQuestReward;
			this._titleImg.PlayAnim("questReward");
			this._titleImg.SetSize(77.25f, 69f);
			break;
		case GiftMailTitleType.GMTT_VSBROWN_EVENT_REWARD:
			this._titleText.Text = StringValues.GTBrownVsReward;
			this._titleImg.PlayAnim("brownvs");
			break;
		case GiftMailTitleType.GMTT_BINGO_EVENT_REWARD:
			this._titleText.Text = StringValues.GTBingoReward;
			this._titleImg.PlayAnim("bingo");
			this._titleImg.SetSize(65.8f, 70.7f);
			break;
		case GiftMailTitleType.GMTT_COMEBACK_REWARD:
			this._titleText.Text = StringValues.GTComebackReward;
			this._titleImg.PlayAnim("etcReward");
			this._titleImg.SetSize(70.4f, 60.8f);
			break;
		case GiftMailTitleType.GMTT_LINE_CROSSPROMOTION:
			this._titleText.Text = StringValues.GTPromotion;
			this._titleImg.PlayAnim("eventReward");
			this._titleImg.SetSize(81.2f, 74.9f);
			this._titleImg.transform.localPosition = new Vector3(-258f, -30f, -3f);
			break;
		case GiftMailTitleType.GMTT_LOGIN_EVENT_REWARD:
			this._titleText.Text = StringValues.GTLoginReward;
			this._titleImg.PlayAnim("loginReward");
			break;
		case GiftMailTitleType.GMTT_RAID_EVENT_REWARD:
			this._titleText.Text = StringValues.GTRaidRedWhite;
			this._titleImg.PlayAnim("raidredwhite");
			this._titleImg.SetSize(79f, 83f);
			this._titleImg.transform.localPosition = new Vector3(-245f, -42f, -3f);
			break;
		case GiftMailTitleType.GMTT_BLOCK_COOKIE_REWARD:
			this._titleText.Text = StringValues.GTBlockCookie;
			this._titleImg.PlayAnim("blockcookie");
			this._titleImg.SetSize(77f, 77f);
			this._titleImg.transform.localPosition = new Vector3(-243f, -42f, -3f);
			break;
		case GiftMailTitleType.GMTT_RAID_EVENT_LEAGUE_REWARD:
			this._titleText.Text = StringValues.GTRaidRedWhite;
			this._titleImg.PlayAnim("raidredwhite");
			this._titleImg.SetSize(79f, 83f);
			this._titleImg.transform.localPosition = new Vector3(-245f, -42f, -3f);
			break;
		case GiftMailTitleType.GMTT_BINGO_QUEST_EVENT_REWARD:
			this._titleText.Text = StringValues.GTBingoReward;
			this._titleImg.PlayAnim("bingo");
			this._titleImg.SetSize(65.8f, 70.7f);
			break;
		}
		switch (this._mailRewardType)
		{
		case GiftMailRewardType.GMRT_ITEM:
			// Item rewards pick the noun from itemType rather than rewardType and use rewardParam
			// as the count. Example: GMIT_CASH with 10 formats Plural_Ruby with 10, and that
			// phrase is then placed into GiftRewardItemText.
			text = GiftListItem.GetGiftRewardString(info.itemType, (int)info.rewardParam);
			this._buttonText.Text = StringValues.GTButtonlabelAccept;
			this._buttonText_shadow.Text = StringValues.GTButtonlabelAccept;
			break;
		case GiftMailRewardType.GMRT_PET:
			// rewardParam 4 and 5 select the normal and premium coupon wording; any other value is
			// shown as a number in GiftRewardMinimonText.
			if (info.rewardParam == 4u)
			{
				text = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Normal);
			}
			else if (info.rewardParam == 5u)
			{
				text = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Premium);
			}
			else
			{
				text = string.Format(StringValues.GiftRewardMinimonText, info.rewardParam);
			}
			this._buttonText.Text = StringValues.GTButtonlabelAccept;
			this._buttonText_shadow.Text = StringValues.GTButtonlabelAccept;
			break;
		case GiftMailRewardType.GMRT_LIMITEDPET:
			text = StringValues.GiftRewardLimitedMinimonText;
			this._buttonText.Text = StringValues.GTButtonlabelAccept;
			this._buttonText_shadow.Text = StringValues.GTButtonlabelAccept;
			break;
		case GiftMailRewardType.GMRT_LINESTICKER:
			text = StringValues.GiftRewardStampText;
			this._buttonText.Text = StringValues.GTButtonlabelDownLoad;
			this._buttonText_shadow.Text = StringValues.GTButtonlabelDownLoad;
			break;
		case GiftMailRewardType.GMRT_GIFT_PACKAGE:
			// 1 shows the normal package, and every other value, including 0, shows premium.
			if (info.rewardParam == 1u)
			{
				text = string.Format(StringValues.GDCouonPackage, StringValues.String_Normal);
			}
			else
			{
				text = string.Format(StringValues.GDCouonPackage, StringValues.String_Premium);
			}
			this._buttonText.Text = StringValues.GTButtonlabelAccept;
			this._buttonText_shadow.Text = StringValues.GTButtonlabelAccept;
			break;
		case GiftMailRewardType.GMRT_PET_GOTCHA:
			// 1 is silver and 2 is gold; any other value is shown as platinum.
			if (info.rewardParam == 1u)
			{
				text = string.Format(StringValues.GiftRewardFreeGatchaMinimonCoupon, StringValues.String_Silver);
			}
			else if (info.rewardParam == 2u)
			{
				text = string.Format(StringValues.GiftRewardFreeGatchaMinimonCoupon, StringValues.String_Gold);
			}
			else
			{
				text = string.Format(StringValues.GiftRewardFreeGatchaMinimonCoupon, StringValues.String_Platinum);
			}
			this._buttonText.Text = StringValues.GTButtonlabelAccept;
			this._buttonText_shadow.Text = StringValues.GTButtonlabelAccept;
			break;
		case GiftMailRewardType.GMRT_PET_STAR:
			text = string.Format(StringValues.GiftRewardStarMinimonCoupon, info.rewardParam.ToString());
			this._buttonText.Text = StringValues.GTButtonlabelAccept;
			this._buttonText_shadow.Text = StringValues.GTButtonlabelAccept;
			break;
		}
		// League rewards replace whatever description the reward type produced.
		// GMTT_LEAGUE_REWARD_NEW is not matched here, so it keeps the reward-type text.
		if (this._mailType == GiftMailTitleType.GMTT_LEAGUE_REWARD)
		{
			text = StringValues.GiftRewardLeagueReward;
		}
		this._textDesc.Text = text;
	}

	/// <summary>
	/// Fills the row for coupon mails, choosing title, description and button purely by title type.
	/// Title types without a case change nothing on screen, only the stored fields.
	/// </summary>
	public void SetInfoCouponGift(XXP_LINEPANGPANG_V24_GiftMailInfo info)
	{
		Logger.LogWarning("titleType = " + info.titleType + ", rewardType = " + info.rewardType + ", rewardParam = " + info.rewardParam);
		if (info.rewardType == 1)
		{
			Logger.LogWarning("itemType = " + info.itemType);
		}
		this._mailType = (GiftMailTitleType)info.titleType;
		this._mailRewardType = (GiftMailRewardType)info.rewardType;
		this._mailID = info.mailID;
		switch (this._mailType)
		{
		case GiftMailTitleType.GMTT_NEWBIE_COUPON:
			this._titleText.Text = StringValues.GTCouponNewbie;
			this._titleImg.PlayAnim("CouponNewbie");
			this._textDesc.Text = StringValues.GDCouonNewbie;
			this._buttonText.Text = StringValues.GTButtonlabelView;
			// The shadow label copies the main label so both layers always show the same text.
			this._buttonText_shadow.Text = this._buttonText.Text;
			break;
		case GiftMailTitleType.GMTT_LIMIT_PERIOD_COUPON:
			this._titleText.Text = StringValues.GTCouponLimited;
			this._titleImg.PlayAnim("CouponNoCharge");
			this._textDesc.Text = StringValues.GDCouonLimited;
			this._buttonText.Text = StringValues.GTButtonlabelView;
			this._buttonText_shadow.Text = this._buttonText.Text;
			break;
		case GiftMailTitleType.GMTT_COUPON_PET_REWARD:
			this._titleText.Text = StringValues.GTCouponReward;
			this._titleImg.PlayAnim("CouponRewardMinimon");
			this._buttonText.Text = StringValues.GTButtonlabelAccept;
			this._buttonText_shadow.Text = StringValues.GTButtonlabelAccept;
			// Gatcha coupons map rewardParam 1 to 3 onto silver, gold and platinum; other reward
			// types map 4 and 5 onto normal and premium. Any other value leaves the previous
			// description in place.
			if (this._mailRewardType == GiftMailRewardType.GMRT_PET_GOTCHA)
			{
				if (info.rewardParam == 1u)
				{
					this._textDesc.Text = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Silver);
				}
				else if (info.rewardParam == 2u)
				{
					this._textDesc.Text = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Gold);
				}
				else if (info.rewardParam == 3u)
				{
					this._textDesc.Text = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Platinum);
				}
			}
			else if (info.rewardParam == 4u)
			{
				this._textDesc.Text = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Normal);
			}
			else if (info.rewardParam == 5u)
			{
				this._textDesc.Text = string.Format(StringValues.GDCouonMinimonCoupon, StringValues.String_Premium);
			}
			break;
		case GiftMailTitleType.GMTT_COUPON_CASH_REWARD:
			this._titleText.Text = StringValues.GTCouponReward;
			this._titleImg.PlayAnim("CouponRewardRuby");
			this._buttonText.Text = StringValues.GTButtonlabelAccept;
			this._buttonText_shadow.Text = StringValues.GTButtonlabelAccept;
			// rewardParam is the ruby count shown in the coupon text.
			this._textDesc.Text = string.Format(StringValues.GDCouonRuby, info.rewardParam);
			break;
		case GiftMailTitleType.GMTT_COUPON_GIFT_PACKAGE_N_REWARD:
			this._titleText.Text = StringValues.GTCouponReward;
			this._titleImg.PlayAnim("CouponRewardNPack");
			this._buttonText.Text = StringValues.GTButtonlabelAccept;
			this._buttonText_shadow.Text = StringValues.GTButtonlabelAccept;
			this._textDesc.Text = string.Format(StringValues.GDCouonPackage, StringValues.String_Normal);
			break;
		case GiftMailTitleType.GMTT_COUPON_GIFT_PACKAGE_P_REWARD:
			this._titleText.Text = StringValues.GTCouponReward;
			this._titleImg.PlayAnim("CouponRewardPPack");
			this._buttonText.Text = StringValues.GTButtonlabelAccept;
			this._buttonText_shadow.Text = StringValues.GTButtonlabelAccept;
			this._textDesc.Text = string.Format(StringValues.GDCouonPackage, StringValues.String_Premium);
			break;
		}
	}

	/// <summary>
	/// Handles only the friend ruby gift title type. It shows the shortened friend nickname and the
	/// ruby count in the dynamic text.
	/// </summary>
	public void SetInfoRubyGift(XXP_LINEPANGPANG_V24_GiftMailInfo info)
	{
		Logger.LogWarning("titleType = " + info.titleType + ", rewardType = " + info.rewardType + ", rewardParam = " + info.rewardParam);
		if (info.rewardType == 1)
		{
			Logger.LogWarning("itemType = " + info.itemType);
		}
		this._mailType = (GiftMailTitleType)info.titleType;
		this._mailRewardType = (GiftMailRewardType)info.rewardType;
		this._mailID = info.mailID;
		GiftMailTitleType titleType = (GiftMailTitleType)info.titleType;
		if (titleType == GiftMailTitleType.GMTT_CASH_GIFT_FROM_FRIEND)
		{
			this._titleText.Text = StringValues.GTRubyGift;
			this._titleImg.PlayAnim("rubyGift");
			// The static and dynamic descriptions are toggled so that only one is visible. Nothing
			// in this class switches them back.
			this._textDesc.gameObject.SetActive(false);
			this._dynamicTextDesc.gameObject.SetActive(true);
			this._dynamicTextDesc.Text = string.Format(StringValues.GDRubyGift, GiftListItem.EllipsisNickname(info.friendNick), info.rewardParam);
			this._buttonText.Text = StringValues.GTButtonlabelAccept;
			this._buttonText_shadow.Text = this._buttonText.Text;
		}
	}

	/// <summary>
	/// Shortens nicknames longer than four characters to their first three characters followed by
	/// dots, capped at six characters in all. Example: "abcdefgh" becomes "abc....." and is then
	/// cut to "abc..."; "abcde" becomes "abc.."; "abcd" is returned unchanged. A null nickname
	/// throws at ToCharArray.
	/// </summary>
	public static string EllipsisNickname(string nickname)
	{
		char[] array = nickname.ToCharArray();
		if (array.Length > 4)
		{
			for (int i = 3; i < array.Length; i++)
			{
				array[i] = '.';
			}
		}
		string text = new string(array);
		if (text.Length > 6)
		{
			text = text.Substring(0, 6);
		}
		return text;
	}

	/// <summary>
	/// Plays the button sound, then either relays an accept message to the lobby or opens a minimon
	/// screen. The title type is checked first and the reward type second.
	/// </summary>
	private void OnAcceptGiftRewrad()
	{
		Logger.Log("OnAcceptGiftReard()");
		// The sound plays even when the press is then ignored by the throttle.
		Speaker.instance.Play(SoundTags.Button);
		// Only item rewards are throttled. A press within five seconds of the last Wait, or while
		// the lobby is flagged disconnected, returns here. Reading waiting can also start a
		// reconnect attempt.
		if (this._mailRewardType == GiftMailRewardType.GMRT_ITEM && this.waiting)
		{
			return;
		}
		if (this._mailRewardType == GiftMailRewardType.GMRT_ITEM)
		{
			// Opens the window before the request is sent, so a double tap produces a single
			// request.
			this.Wait();
		}
		// League rewards are checked before the reward type, so a GMTT_LEAGUE_REWARD mail always
		// uses the league accept message, whatever its reward type is.
		if (this._mailType == GiftMailTitleType.GMTT_LEAGUE_REWARD)
		{
			Logger.Log("XXP_TELRERO_V23_AcceptLeagueGiftInMailBoxToS");
			// Message fields are given as alternating name and value entries. The casts fix each
			// value's type in the object array.
			CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
			{
				CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToS), new object[]
				{
					"userNo",
					(long)Caramel.instance.user._number,
					"mailIndex",
					(uint)this.Index,
					"mailID",
					this._mailID,
					"sendUserNo",
					this._sendUserNo,
					"recvUserNo",
					this._recvUserNo
				})
			});
		}
		else
		{
			// Pet and limited pet rewards open the same hatch popup and differ only in the final
			// flag. All other reward types go through the switch.
			GiftMailRewardType mailRewardType = this._mailRewardType;
			if (mailRewardType != GiftMailRewardType.GMRT_PET)
			{
				if (mailRewardType != GiftMailRewardType.GMRT_LIMITEDPET)
				{
					switch (mailRewardType)
					{
					case GiftMailRewardType.GMRT_ITEM:
						Logger.Log("GiftMailRewardType.GMRT_ITEM");
						CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
						{
							CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToS), new object[]
							{
								"userNo",
								(long)Caramel.instance.user._number,
								"mailIndex",
								(uint)this.Index,
								"mailID",
								this._mailID,
								"sendUserNo",
								this._sendUserNo,
								"recvUserNo",
								this._recvUserNo
							})
						});
						break;
					// Sticker and coupon accept messages carry no mailIndex, unlike the item and
					// package messages.
					case GiftMailRewardType.GMRT_LINESTICKER:
						Logger.Log("GiftMailRewardType.GMRT_LINESTICKER");
						CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
						{
							CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V24_AcceptGiftStampInMailBoxToS), new object[]
							{
								"userNo",
								(long)Caramel.instance.user._number,
								"mailID",
								this._mailID,
								"sendUserNo",
								this._sendUserNo,
								"recvUserNo",
								this._recvUserNo
							})
						});
						break;
					case GiftMailRewardType.GMRT_COUPON:
						Logger.Log("GiftMailRewardType.GMRT_COUPON");
						CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
						{
							CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V24_AcceptCouponInMailBoxToS), new object[]
							{
								"userNo",
								(long)Caramel.instance.user._number,
								"mailID",
								this._mailID,
								"sendUserNo",
								this._sendUserNo,
								"recvUserNo",
								this._recvUserNo
							})
						});
						break;
					case GiftMailRewardType.GMRT_GIFT_PACKAGE:
						Logger.Log("GiftMailRewardType.GMRT_GIFT_PACKAGE");
						CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
						{
							CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToS), new object[]
							{
								"userNo",
								(long)Caramel.instance.user._number,
								"mailIndex",
								(uint)this.Index,
								"mailID",
								this._mailID,
								"sendUserNo",
								this._sendUserNo,
								"recvUserNo",
								this._recvUserNo
							})
						});
						break;
					case GiftMailRewardType.GMRT_PET_GOTCHA:
						Logger.Log("GiftMailRewardType.GMRT_PET_GOTCHA");
						// Gatcha and star rewards send no lobby message from here. Instead they
						// request hatchery info, enable the hatch screen's free coupon button and
						// pass it the mail identity together with _mailRewardParam.
						LpLobbyControl.instance._minimonMain.RequestHatcheryInfo();
						LpLobbyControl.instance._minimonHatch.SetOpenFromGiftMailReward(true);
						LpLobbyControl.instance._minimonHatch.EnableHatchFreeCouponButton(true);
						LpLobbyControl.instance._minimonHatch.SetGiftMailRewardType_Gatcha(this._mailRewardParam);
						LpLobbyControl.instance._minimonHatch.SetGiftMailInfo((uint)this.Index, this._mailID, this._sendUserNo, this._recvUserNo);
						break;
					case GiftMailRewardType.GMRT_PET_STAR:
						Logger.Log("GiftMailRewardType.GMRT_PET_STAR");
						LpLobbyControl.instance._minimonMain.RequestHatcheryInfo();
						LpLobbyControl.instance._minimonHatch.SetOpenFromGiftMailReward(true);
						LpLobbyControl.instance._minimonHatch.EnableHatchFreeCouponButton(true);
						LpLobbyControl.instance._minimonHatch.SetGiftMailRewardType_Star(this._mailRewardParam);
						LpLobbyControl.instance._minimonHatch.SetGiftMailInfo((uint)this.Index, this._mailID, this._sendUserNo, this._recvUserNo);
						break;
					}
				}
				else
				{
					Logger.Log("GiftMailRewardType.GMRT_LIMITEDPET");
					LpLobbyControl.instance._messages.OpenHatchMinimonPopup(this._mailID, this._sendUserNo, this._recvUserNo, this.Index, true);
				}
			}
			else
			{
				Logger.Log("GiftMailRewardType.GMRT_PET");
				LpLobbyControl.instance._messages.OpenHatchMinimonPopup(this._mailID, this._sendUserNo, this._recvUserNo, this.Index, false);
			}
		}
	}

	/// <summary>
	/// Marks the current time as the start of the five-second throttle window that waiting reads.
	/// </summary>
	public void Wait()
	{
		this._offset = Time.time;
	}

	/// <summary>
	/// True while the lobby is flagged disconnected, and then every read also calls RetryConnect.
	/// Otherwise it is true for five seconds after the last Wait. Example: Wait at 12.0 s keeps
	/// waiting true until Time.time reaches 17.0 s, where 17.0 − 12.0 is no longer below 5.
	/// </summary>
	public bool waiting
	{
		get
		{
			bool flag = Caramel.instance.HasFlavor("Disconnected.Lobby");
			if (flag)
			{
				CaramelBehaviour.RetryConnect();
				return true;
			}
			return Time.time - this._offset < 5f;
		}
	}
}
