/*
 * Logs in and checks screens against the server's replies. List items are made at run time by
 * Make, and buttons are pressed by sending their messages. Some replies are injected straight into
 * the relay. Buy tests confirm their dialog with Okay and compare the lobby's rubies and hearts
 * with the reply's fields. The last tests check a dialog rebuilt after destruction and the static
 * helpers for reward icons and nickname masks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

// The shop, mail and minimon screens: the lobby built by Bootstrap, logged in to the game server
// stand-in; a screen's button sends its request and the server's reply reaches the screen through
// the lobby's dispatch.
[Collection("Scene")]
public class ScreensTests : Session
{
	/// <summary>
	/// Makes the component on a new object named after its type, under the given parent. Callers
	/// step a frame afterwards so Unity's start-up runs before they set fields.
	/// </summary>
	static T Make<T>(Transform parent) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	[Fact]
	public void BuyingHeartsShowsTheHeartsAndRubiesTheServerGives()
	{
		LogIn();
		HeartListItem item = Make<HeartListItem>(_lobby.transform);
		Host.Step(1f / 30f);
		item.itemCode = 1;
		item._quantity.Text = "x5";

		item.SendMessage("OnBuyButtonClicked");
		Okay();

		XXP_LINEPANGPANG_BuyHPItemInShopToC bought = Reply<XXP_LINEPANGPANG_BuyHPItemInShopToC>();
		// The lobby takes its balances from the reply rather than counting them itself.
		Assert.Equal((int)bought.cash, _lobby.rubies);
		Assert.Equal((int)bought.hp, _lobby._hearts.count);
		Assert.Equal(string.Format(StringValues.HeartPurchasingNotice, bought.buyCount), YesNoDialog.instance.message.Text);
	}

	[Fact]
	public void ARubyPurchaseStaysUnpaid()
	{
		LogIn();
		int rubies = _lobby.rubies;
		RubyListItem item = Make<RubyListItem>(_lobby.transform);
		Host.Step(1f / 30f);
		item.itemCode = "ruby_10";
		item._quantity.Text = "10";

		item.SendMessage("OnBuyButtonClicked");
		Okay();
		Caramel.instance.controller.XShopDeliver();
		// The condition never holds, so Run can't stop early and any reply has its whole wait to
		// arrive.
		Run(() => false);

		// Neither a cash-item reply nor a change in rubies may follow.
		Assert.DoesNotContain(_replies, m => m is XXP_TELRERO_BuyCashItemInShopToC);
		Assert.Equal(rubies, _lobby.rubies);
	}

	[Fact]
	public void AcceptingAGiftMailRemovesItsRowAndTakesTheServersBalance()
	{
		LogIn();
		_lobby.OpenMessageBox();
		Reply<XXP_LINEPANGPANG_V24_GiftMailListToC>();
		XXP_LINEPANGPANG_V24_GiftMailListToC list = new XXP_LINEPANGPANG_V24_GiftMailListToC();
		for (int i = 0; i < 2; i++)
		{
			XXP_LINEPANGPANG_V24_GiftMailInfo mail = new XXP_LINEPANGPANG_V24_GiftMailInfo();
			mail.mailID = 10 + i;
			mail.titleType = (int)GiftMailTitleType.GMTT_ADMIN_REWARD;
			mail.rewardType = (int)GiftMailRewardType.GMRT_ITEM;
			mail.itemType = (int)GiftMailItemType.GMIT_HP;
			mail.rewardParam = 3;
			list.giftMailList.Add(mail);
		}
		// Two mails of three hearts each are shown directly, in place of the server's list.
		_lobby._messages.ShowGiftMailList(list.giftMailList);
		Assert.Equal("2", _lobby._messages._countGift.Text);

		// The second row is accepted, so the reply names mail index 1 and one row is left.
		_lobby._messages._giftList.GetItem(1).gameObject.SendMessage("OnAcceptGiftRewrad");

		XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC accepted = Reply<XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC>();
		Assert.Equal(1u, accepted.mailIndex);
		Assert.Equal("1", _lobby._messages._countGift.Text);
		Assert.Equal((int)accepted.hp, _lobby._hearts.count);
	}

	[Fact]
	public void HatchingWithRubiesShowsTheServersBalance()
	{
		LogIn();
		MinimonHatch hatch = _lobby._minimonHatch;
		HatchButtonController button = hatch._silverCashButtonCtrl;
		// The button is set up by hand as a silver ruby hatch priced at 0, and pointed at the
		// hatch screen.
		button._gachaGradeType = HatchButtonController.EGachaGradeType.GGT_SILVER_TYPE;
		button._gatchaPaymentType = HatchButtonController.EGatchaPaymentType.GPT_RUBY;
		button._minimonHatch = hatch;
		button._price.Text = "0";
		hatch._effect.AddComponent<ParticleSystem>();	// the scene's particle effect

		button.OnButtonClicked();

		XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC hatched = Reply<XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC>();
		Assert.Equal(0, hatched.errCode);
		Assert.Equal((int)hatched.cash, _lobby.rubies);
		// The reply's balance reaches both the lobby and the minimon main screen's label.
		Assert.Equal(hatched.cash.ToString(), _lobby._minimonMain._cash.Text);
	}

	[Fact]
	public void AHeartBuyRefusedForRubiesAsksToBuyRubiesAndKeepsTheHearts()
	{
		LogIn();
		int hearts = _lobby._hearts.count;
		XXP_LINEPANGPANG_BuyHPItemInShopToC refused = new XXP_LINEPANGPANG_BuyHPItemInShopToC();
		// The error code is looked up by name, through reflection on the enum in the lobby's
		// assembly.
		refused.errCode = (int)Enum.Parse(typeof(LpLobbyControl).Assembly.GetType("TELRERO_ERROR_CODE"), "ERR_NOT_ENOUGH_CASH");
		refused.hp = (ushort)hearts;
		refused.cash = 3;

		// The refused reply goes straight into the relay, and one step lets the lobby handle it.
		Caramel.instance.OnRelayLobby(new XDR.IMessage[] { refused });
		Host.Step(1f / 30f);

		Assert.Equal(StringValues.NeedMoreRubies, YesNoDialog.instance.message.Text);
		// The hearts stay as they were, but the reply's cash of 3 is still taken.
		Assert.Equal(hearts, _lobby._hearts.count);
		Assert.Equal(3, _lobby.rubies);
	}

	[Fact]
	public void ADialogMadeByItsFirstShowStaysShown()
	{
		LogIn();
		// As in a scene without the dialog: the first show makes it from its prefab.
		UnityEngine.Object.Destroy(YesNoDialog.instance.gameObject);
		// Destroy completes only at the end of a frame, so a step is needed before the dialog is
		// shown again.
		Host.Step(1f / 30f);

		CaramelBehaviour.ShowOkayDialog(StringValues.NeedMoreRubies);
		Host.Step(1f / 30f);

		Assert.True(YesNoDialog.instance.gameObject.activeSelf);
		Assert.Equal(StringValues.NeedMoreRubies, YesNoDialog.instance.message.Text);
	}

	[Fact]
	public void RewardIconsShowTimePlusAsAnItemAndNameIt()
	{
		Host.Reset();
		new GameObject("Bootstrap").AddComponent<Bootstrap>();	// the texts of the start
		// Reward codes map to icon types: 104 to item, 1000 to frame, 400 to minimon.
		Assert.Equal(RewardIcon.IconType.ICON_TYPE_ITEM, RewardIcon.GetIconType(104));
		Assert.Equal(RewardIcon.IconType.ICON_TYPE_FRAME, RewardIcon.GetIconType(1000));
		Assert.Equal(RewardIcon.IconType.ICON_TYPE_MINIMON, RewardIcon.GetIconType(400));
		Assert.Equal(string.Format(StringValues.Plural_Timeplus, 2), RewardIcon.GetItemNameAndCount((CommonRewardItemType)104, 2));
	}

	[Fact]
	public void TheLastLeagueRankingMasksOtherNicknames()
	{
		// Half the length is kept and the rest becomes stars: six letters keep three, two keep
		// one, and empty stays empty.
		Assert.Equal("abc***", DailyLeagueLastLeagueRanking.MaskNickname("abcdef"));
		Assert.Equal("a*", DailyLeagueLastLeagueRanking.MaskNickname("ab"));
		Assert.Equal(string.Empty, DailyLeagueLastLeagueRanking.MaskNickname(string.Empty));
	}
}
