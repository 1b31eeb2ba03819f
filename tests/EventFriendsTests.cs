/*
 * Checks the ranking list's event friend and dormant friend rows, the cross promotion banner and
 * reward popup, and the notice of the next raid from a logged-in lobby. Rows are found by user
 * number with Row, and private handlers are called through Tap. Refusals are provoked by relaying
 * a raw request that the disabled or removed button could no longer send.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The lobby's event rows and banners, logged in to the game server stand-in: the ranking's event
// friend and dormant friend, the cross promotion's banner and reward, and the notice of the next raid.
[Collection("Scene")]
public class EventFriendsTests : Session
{
	const int ERR_EXCEED_DORMANT_COUNT = 0x00020000 + 48;

	RankingListItem Row(long userNo)
	{
		// Linear search by user number; with no match it returns null, and callers then fail on
		// the null row.
		for (int i = 0; i < _lobby._rankingList.Count; i++)
		{
			RankingListItem row = _lobby._rankingList.GetItem(i) as RankingListItem;
			if (row != null && row._userNo == userNo) return row;
		}
		return null;
	}

	static void Tap(object target, string handler)
	{
		// Calls the handler by reflection, so a private method runs directly and a misspelt name
		// fails with a NullReferenceException instead of passing unnoticed; the handler must take
		// no arguments. One frame follows the call.
		target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, null);
		Host.Step(1f / 30f);
	}

	[Fact]
	public void TheEventFriendsRewardShowsItsImageAndClosesAfterTheNotices()
	{
		LogIn();
		NoticePopup popup = _lobby._noticePopup;
		// The two notices the join opens are closed first, so the popup is free for the reward
		// image.
		for (int i = 0; i < 2; i++) Tap(popup, "OnCloseButtonClicked");
		EventFriendReward reward = Row(10000001).transform.Find("EventFriendReward").GetComponent<EventFriendReward>();
		Assert.StartsWith("file://", reward.rewardURL);

		reward.RewardButtonClicked();
		// The reward image loads into the notice popup as a texture one pixel wide; closing the
		// popup hides it and releases its textures.
		Assert.True(Run(() => popup._instanceTextures.Count == 1 && popup.gameObject.activeSelf));
		Assert.Equal(1, popup._instanceTextures[0].width);
		Tap(popup, "OnCloseButtonClicked");
		Assert.False(popup.gameObject.activeSelf);
		Assert.Empty(popup._instanceTextures);
	}

	[Fact]
	public void ADormantFriendsWakeUpGiftEarnsRubiesOnceAndTurnsTheRowToAHeart()
	{
		LogIn();
		// The dormant friend in the ranking is the user number minus 3.
		RankingListItem dormant = Row(Caramel.instance.user._number - 3);
		Assert.NotNull(dormant._wakupButton);
		int rubies = _lobby.rubies;

		// The wake-up gift is confirmed, earns 3 rubies with a ReceiveRuby dialog, removes the
		// wake-up button and enables the plain heart gift.
		dormant.SendMessage("SendWakeUpGift");
		Okay();
		Reply<XXP_TELRERO_V9_3_GiveHPnCashFriendToC>();
		Assert.Equal(StringValues.ReceiveRuby, YesNoDialog.instance.message.Text);
		Okay();
		Assert.Equal(rubies + 3, _lobby.rubies);
		Assert.Null(dormant._wakupButton);
		Assert.True(dormant._giftButton.controlIsEnabled);

		_replies.Clear();
		// The same gift sent again as a raw request is refused with ERR_EXCEED_DORMANT_COUNT, and
		// the rubies stay at three above the start.
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V9_3_GiveHPnCashFriendToS),
			"userNo", (long)Caramel.instance.user._number, "friendIndex", dormant.Index, "friendUserNo", dormant._userNo));
		Assert.Equal(ERR_EXCEED_DORMANT_COUNT, Reply<XXP_TELRERO_V9_3_GiveHPnCashFriendToC>().errCode);
		Assert.Equal(StringValues.WarningSendHeart, YesNoDialog.instance.message.Text);
		Assert.Equal(rubies + 3, _lobby.rubies);
	}

	[Fact]
	public void TheCrossPromotionsBannerShowsItsImageAndOnceMutedNotAgainThatDay()
	{
		LogIn();
		Assert.True(Run(() => GameObject.Find("CGPBasePopup") != null));
		CGPBasePopup banner = GameObject.Find("CGPBasePopup").GetComponent<CGPBasePopup>();
		Assert.Equal(1, banner._cgpImage.renderer.sharedMaterial.mainTexture.width);

		// Ticking the check before closing mutes the banner; after the lobby connection drops and
		// the messages screen opens, ten frames pass and the banner does not come back.
		banner._exposeCheck.Click();
		Tap(banner, "OnCloseButtonClicked");
		_server.Drop();
		Assert.True(Run(() => Caramel.instance.HasFlavor("Disconnected.Lobby")));
		_lobby.OnMessageButtonClicked();
		Reply<XXP_LINEPANGPANG_V24_GiftMailListToC>();
		for (int frame = 0; frame < 10; frame++) Host.Step(1f / 30f);
		Assert.Null(GameObject.Find("CGPBasePopup"));
	}

	[Fact]
	public void TheCrossPromotionsRewardClosedByItsCrossShowsTheNextQueuedPopup()
	{
		LogIn();
		CrossPromotionRewardPopup reward = null;
		// Pumps the notification queue one popup at a time until the reward popup appears or
		// nothing is left; the coupon popup waits behind it and opens only when the reward is
		// closed.
		while (reward == null && Caramel.instance.controller.PumpNotification())
			reward = (CrossPromotionRewardPopup)Object.FindObjectOfType(typeof(CrossPromotionRewardPopup));
		Assert.NotNull(reward);
		Assert.Null(Object.FindObjectOfType(typeof(Pop2CouponPopup)));

		Tap(reward, "OnCloseButtonClicked");
		Assert.NotNull(Object.FindObjectOfType(typeof(Pop2CouponPopup)));
	}

	[Fact]
	public void TheNextRaidsNoticeOpensAtTheJoinAfterTheRewardIsClaimedAndClosesToTheMainScreen()
	{
		LogIn();
		// The blocks go to the colour given by the user number modulo 7 and reach 30, the raid's
		// reward point, so the reward can be claimed.
		ushort[] blocks = new ushort[7];
		blocks[Caramel.instance.user._number % 7] = 30;
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V40_0_SinglePlayResultToS),
			"userNo", (long)Caramel.instance.user._number, "score", 1000u, "blockCount", new List<ushort>(blocks)));
		Reply<XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC>();
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V40_0_RaidEventReceiveRewardToS),
			"userNo", (long)Caramel.instance.user._number));
		Assert.Equal(0, Reply<XXP_TELRERO_V40_0_RaidEventReceiveRewardToC>().errCode);

		// Start rejoins, and entering the lobby then opens the next raid's notice.
		Start();
		_lobby.OnEnterButtonClicked();
		Assert.True(Run(() => _lobby.pCurrState == LobbyState.RaidEventNotice));
		RaidEventNotice notice = GameObject.Find("Lobby/_raidEventNotice").GetComponent<RaidEventNotice>();
		// The red team title shows for an even user number, so user 10 sees it and user 11 does
		// not.
		Assert.Equal(Caramel.instance.user._number % 2 == 0, notice._redTeamTitle.activeSelf);
		notice.OnCloseButtonClicked();
		Assert.Equal(LobbyState.Main, _lobby.pCurrState);
		Assert.False(notice.gameObject.activeSelf);
	}
}
