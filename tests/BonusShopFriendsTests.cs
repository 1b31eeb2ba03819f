/*
 * Exercises the daily bonus slot, the treasure chest, the key and package shop, the heart mails
 * and the friend lists from a logged-in lobby. Each test clicks the lobby's controls through
 * SendMessage or its public methods, answers confirmation dialogs with Okay, and waits for the
 * matching reply before checking balances and lists. Replied counts the replies of one type, which
 * also lets a test show that a click sent no request at all.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The daily bonus slot, the treasure chest, the key and package shop, the heart mails and the
// friends: the lobby built by Bootstrap, logged in to the game server stand-in.
[Collection("Scene")]
public class BonusShopFriendsTests : Session
{
	/// <summary>
	/// True once exactly count replies of type T are in _replies; a count past the number that
	/// arrives never matches, so Assert.False(Replied&lt;T&gt;(n)) shows the nth reply never came.
	/// </summary>
	bool Replied<T>(int count) where T : XDR.IMessage
	{
		return Run(() => _replies.Count(m => m is T) == count);
	}

	[Fact]
	public void TheFreeSpinShowsItsRewardAndAddsItAndTheNextSpinCostsRubies()
	{
		LogIn();
		SlotMachine slot = _lobby._slotmachine;
		_lobby._sideMenuControl.SendMessage("DailySpinButtonClicked");
		Assert.True(Run(() => _lobby.pCurrState == LobbyState.DailyBonus && slot._freeSpinButton.activeSelf));

		// The first spin is free; its reply also switches the slot to the ruby spin, which costs 3
		// rubies.
		slot.SendMessage("OnSpinButtonClicked");
		XXP_TELRERO_V25_DailyBonusSpinToC spin = Reply<XXP_TELRERO_V25_DailyBonusSpinToC>();
		Assert.True(Run(() => slot._resultPopup.gameObject.activeSelf && slot._rubySpinButton.activeSelf));

		Assert.Equal("TimePlus", slot._resultPopup._icon.GetCurAnim().name);
		// The TimePlus icon and the one item in the time-plus inventory slot are the same reward,
		// seen by the popup and by the reply.
		Assert.Equal(1, spin.inventory[(int)INVENTORY_INDEX.INVEN_TIME_PLUS]);
		int rubies = _lobby.rubies;
		slot.SendMessage("OnSpinButtonClicked");
		Assert.True(Replied<XXP_TELRERO_V25_DailyBonusSpinToC>(2));
		Assert.Equal(rubies - 3, _lobby.rubies);
	}

	[Fact]
	public void AKeyOpensAChestAndAddsItsRewardTheRatesShowAndWithoutAKeyTheClientAsksForOne()
	{
		LogIn();
		GemBoxControl box = _lobby._gemBox;
		_lobby._sideMenuControl.SendMessage("TreasureBoxButtonClicked");
		Assert.True(Run(() => _lobby.pCurrState == LobbyState.TreasureChest));
		// Counts read owned/maximum with three digits, so 5 chests show as 005/100.
		Assert.Equal("005/100", box._chestOwned.Text);
		int rubies = _lobby.rubies;

		box.SendMessage("OnUseKeyButtonClicked");
		XXP_TELRERO_V41_0_OpenTreasureChestToC opened = Reply<XXP_TELRERO_V41_0_OpenTreasureChestToC>();
		Assert.True(Run(() => box._resultPopup.gameObject.activeSelf));

		Assert.Equal("003/200", box._keysOwned.Text);
		Assert.Equal("004/100", box._chestOwned.Text);
		// The result picks the rubies from this table, so result 2 adds 50; results 4 to 7 add
		// none and give an item instead, making the item total 2 rather than 1.
		Assert.Equal(rubies + new[] { 0, 10, 50, 100, 0, 0, 0, 0 }[opened.result], _lobby.rubies);
		Assert.Equal(opened.result > 3 ? 2 : 1, opened.itemInventory.Sum(n => n));	// a new user has one item
		// Three more opens use the last three keys, four keys and four chests in all, leaving 0
		// keys and 1 chest.
		for (int i = 2; i <= 4; i++)
		{
			box._resultPopup.SendMessage("OnOkayButtonClicked");
			box.SendMessage("OnUseKeyButtonClicked");
			Assert.True(Replied<XXP_TELRERO_V41_0_OpenTreasureChestToC>(i));
			Assert.True(Run(() => box._resultPopup.gameObject.activeSelf));
		}
		box._resultPopup.SendMessage("OnOkayButtonClicked");
		// With no key left the client shows GemBoxNoKey without sending a request, which the final
		// Replied check confirms by finding no fifth open reply.
		box.SendMessage("OnUseKeyButtonClicked");
		Assert.Equal(StringValues.GemBoxNoKey, YesNoDialog.instance.message.Text);

		box.SendMessage("OnInfoButtonClicked");
		Reply<XXP_LINEPANGPANG_V57_0_TreasureChestRateToC>();
		Assert.Equal(LobbyState.TreasureChestRateInfo, _lobby.pCurrState);
		// The rate screen lists two rows; the first item's rate is shown with two decimals and a
		// percent sign.
		Assert.Equal(2, _lobby._treasureRateInfo._scrollList.Count);
		TreasureRateListItemContainer row = (TreasureRateListItemContainer)_lobby._treasureRateInfo._scrollList.GetItem(0);
		Assert.Equal("30.00 %", row.treasureItem[0]._rateInfo.Text);
		Assert.False(Replied<XXP_TELRERO_V41_0_OpenTreasureChestToC>(5));
	}

	[Fact]
	public void KeysAndAPackageAreBoughtAndAPackageShortOfRubiesIsRefusedByTheClient()
	{
		LogIn();
		_lobby.OpenShopBuyKey();
		Assert.True(Run(() => _lobby._shop._shopList.Count == 4));
		// Item 2 of the four shop rows is the ten-key item; three buys, each confirmed, take the
		// keys to 34 and the rubies to 940.
		KeyListItem tenKeys = (KeyListItem)_lobby._shop._shopList.GetItem(2);
		for (int i = 1; i <= 3; i++)
		{
			tenKeys.SendMessage("OnBuyButtonClicked");
			Okay();
			Assert.True(Replied<XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC>(i));
		}
		Assert.Equal(34, _lobby.treasureKey);
		Assert.Equal(940, _lobby.rubies);

		_lobby.PackageItemEventButtonClicked();
		Reply<XXP_TELRERO_V29_4_ItemPackageInfoToC>();
		GameObject ticket = _lobby._mainBoard.Find("ItemPackageTicket").gameObject;
		// The 30 package costs more than the 940 rubies left, so the client refuses it with a
		// dialog and sends nothing; the 7 package is confirmed and leaves 710, a price of 230.
		ticket.SendMessage("BuyItemPackage30");
		Assert.Equal(StringValues.NeedMoreRubies, YesNoDialog.instance.message.Text);
		ticket.SendMessage("BuyItemPackage7");
		Okay();
		Reply<XXP_TELRERO_V29_4_BuyItemPackageToC>();
		Assert.Equal(710, _lobby.rubies);
		Assert.False(_lobby._packageItemBucket.activeSelf);

		// Starting a play after the purchase reports the package active with all 30 plays left.
		_lobby.OnPlayButtonClicked();
		Assert.True(Reply<XXP_TELRERO_V41_0_MainPlayStartToC>().enableItemPackage);
		Assert.Equal("30/30", _lobby.itemShop._packagePlayCount_shadow.Text);
	}

	[Fact]
	public void HeartMailsAddAHeartTheHeartAndRubyMailBothAndARequestIsAnswered()
	{
		LogIn();
		_lobby.OpenMessageBox();
		_lobby._messages.SendMessage("OnMailTabClicked");
		Assert.True(Run(() => _lobby._messages._messageList.Count == 4));
		int hearts = _lobby._hearts.count, rubies = _lobby.rubies;

		// Mails are handled from the last index down: each handled mail leaves the list, and going
		// downward keeps the lower indexes on the same mails until one is left.
		_lobby._messages._messageList.GetItem(3).gameObject.SendMessage("OnAcceptRubyAndHeartButtonClicked");
		Reply<XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC>();
		Assert.Equal(hearts + 1, _lobby._hearts.count);
		Assert.Equal(rubies + 1, _lobby.rubies);
		_lobby._messages._messageList.GetItem(1).gameObject.SendMessage("OnAcceptButtonClicked");
		Reply<XXP_LINEPANGPANG_UseHPInMailBoxToC_2>();
		Assert.Equal(hearts + 2, _lobby._hearts.count);
		// Answering a heart request sends a heart away, so the own count stays at two above the
		// start.
		_lobby._messages._messageList.GetItem(0).gameObject.SendMessage("OnSendButtonClicked");
		Reply<XXP_LINEPANGPANG_GiveHPInMailBoxToC_2>();
		Assert.Equal(hearts + 2, _lobby._hearts.count);
		Assert.Equal(1, _lobby._messages._messageList.Count);
	}

	[Fact]
	public void FriendsAreListedInvitedAndAskedForAHeartOnceEach()
	{
		LogIn();
		int coins = _lobby.popcoins;
		_lobby.OnFriendsButtonClicked();
		// The invite list holds two friends; inviting the first earns its 100 coins and removes it
		// from the list.
		Assert.True(Run(() => _lobby._friendList._list.Count == 2));
		FriendListItem invitee = (FriendListItem)_lobby._friendList._list.GetItem(0);
		Assert.Equal("+100", invitee._popCoinCount.Text);

		invitee.SendMessage("OnInviteButtonClicked");
		Okay();
		Reply<XXP_LINEPANGPANG_V9_3_InviteFriendToC>();
		Assert.Equal(1, _lobby._friendList._list.Count);
		Assert.Equal(coins + 100, _lobby.popcoins);

		// Switching to the heart request state fills the list with three friends; a request,
		// confirmed and then acknowledged, adds 10 more coins.
		_lobby.SetState(LobbyState.RequestHeart, true);
		Assert.True(Run(() => _lobby._friendList._list.Count == 3));
		_lobby._friendList._list.GetItem(0).gameObject.SendMessage("OnRequestHeartClicked");
		Okay();
		Reply<XXP_LINEPANGPANG_V9_ReqHPFriendToC>();
		Okay();
		Assert.Equal(coins + 110, _lobby.popcoins);
	}

	[Fact]
	public void AFriendsProfileShowsAndAHeartSentTwiceIsRefused()
	{
		LogIn();
		RankingListItem top = (RankingListItem)_lobby._rankingList.GetItem(0);

		top.SendMessage("OnUserInfoClicked");
		Reply<XXP_LINEPANGPANG_V8_FriendGameInfoToC>();
		Assert.Equal(LobbyState.UserInfo, _lobby.pCurrState);
		Assert.Equal("Friend 1", _lobby._userInfoPopup._nickname.Text);
		// Built with the same N0 format, so the check holds whatever group separator the culture
		// uses.
		Assert.Equal(30000.ToString("N0"), _lobby._userInfoPopup._allScore.Text);

		int coins = _lobby.popcoins;
		top.SendMessage("SendGift");
		Okay();
		Reply<XXP_LINEPANGPANG_V9_GiveHPFirendToC>();
		Assert.Equal(coins + 10, _lobby.popcoins);
		Assert.False(top._giftButton.controlIsEnabled);
		// Repeats the gift as a raw request because the disabled button can no longer send it; the
		// server refuses, the client shows WarningSendHeart and the coins stay as they were.
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V9_GiveHPFirendToS),
			"userNo", (long)Caramel.instance.user._number, "friendIndex", 0, "friendUserNo", top._userNo));
		Assert.True(Replied<XXP_LINEPANGPANG_V9_GiveHPFirendToC>(2));
		// One more frame lets the refusal's dialog take its text before it is read.
		Host.Step(1f / 30f);
		Assert.Equal(StringValues.WarningSendHeart, YesNoDialog.instance.message.Text);
		Assert.Equal(coins + 10, _lobby.popcoins);
	}
}
