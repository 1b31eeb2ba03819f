/*
 * Drives the timed-event screens against the local game server through a logged-in Session: each
 * test presses a screen's handler or relays a request itself, waits for the matching reply among
 * the kept replies, and checks both its fields and the lobby's rubies, state or labels. Play is
 * what advances the events. It relays a play's result, waits for a fresh result reply, and closes
 * the result screen. Next is used wherever a reply of the same class already arrived earlier in
 * the test, since Reply returns the first one kept.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The second half of the timed events, logged in to the game server stand-in: a screen's button
// sends its request, a play's result advances the events, and what the server sends on its own
// reaches the lobby's popups.
[Collection("Scene")]
public class SeasonTests : Session
{
	/// <summary>A play's result as the scoreboard sends it, with the blocks it popped; the user
	/// closes the result screen (which holds the popups back while it shows).</summary>
	void Play(ushort blocks)
	{
		// The request carries the logged-in user's number, game 1, score 1000 and a one-entry
		// block list; only the blocks vary between tests, and the candy test adds them up over
		// plays.
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V40_0_SinglePlayResultToS),
			"userNo", Caramel.instance.user._number, "gameSeq", 1u, "score", 1000u, "blockCount", new List<ushort> { blocks }));
		// Each play yields a new result reply, so earlier ones are dropped first or the wait would
		// end at once on a stale one.
		Next<XXP_LINEPANGPANG_V40_0_SinglePlayResultToC>();
		_lobby._result.OnCloseButtonClicked();
	}

	T Next<T>() where T : XDR.IMessage
	{
		// After this removal the wait can only end on a reply of T added later, and that is the
		// one returned.
		_replies.RemoveAll(m => m is T);
		return Reply<T>();
	}

	static GameObject Shown(string path)
	{
		// Waits up to 600 frames for the object to appear; the path doubles as the assertion's
		// failure message.
		Assert.True(Run(() => GameObject.Find(path) != null), path);
		// Looked up again because Run only reports whether the condition held.
		return GameObject.Find(path);
	}

	[Fact]
	public void APlayEarnsTheDaysMissionStarAndItsRewardMail()
	{
		LogIn();
		_lobby.OnDailyQuestButtonClicked();
		// The day's mission starts with no progress right after login.
		Assert.Equal(0u, Reply<XXP_LINEPANGPANG_V24_WeeklyMissionMainToC>().todayMission.cur);
		Assert.Equal("0", _lobby._dailyMission._starCountHap.Text);

		// A play with no blocks popped is enough to finish the day's mission for its first star.
		Play(0);
		Assert.Equal(1, Reply<XXP_LINEPANGPANG_V24_MissionCompleteToC>().star);
		Assert.Equal(StringValues.DailyMission1StarComplete, Shown("/DailyMissionRewardPopup").GetComponent<DailyMissionRewardPopup>()._rewardText.Text);

		// Init asks for the mission screen again; Next skips the reply already kept from the first
		// opening.
		_lobby._dailyMission.Init();
		Next<XXP_LINEPANGPANG_V24_WeeklyMissionMainToC>();
		Assert.Equal("1", _lobby._dailyMission._starCountHap.Text);
		_lobby.OpenMessageBox();
		// The star's reward arrives as gift mail, found by its title type in the mailbox list.
		Assert.Contains(Reply<XXP_LINEPANGPANG_V24_GiftMailListToC>().giftMailList, m => m.titleType == (int)GiftMailTitleType.GMTT_DAILYMISSION_REWARD);
	}

	[Fact]
	public void TheQuestTowerClimbsByRubiesOrPlaysAndRefusesAStaleQuest()
	{
		LogIn();
		PopQuestControl.instance.OnPopQuestButtonClicked();
		_lobby.RequestPopQuest(0);
		XXP_TELRERO_V31_1_QuestMainToC main = Reply<XXP_TELRERO_V31_1_QuestMainToC>();
		Assert.Equal(1, main.questTowerType);
		Assert.Equal(LobbyState.PopQuest, _lobby.pCurrState);
		// Item 0 of the list is the tower, whose floor label is the floor text formatted with the
		// floor number.
		PopQuestListItem tower = (PopQuestListItem)_lobby._popQuestMain._scrollList.GetItem(0);
		Assert.Equal(string.Format(StringValues.PopQuestFloor, 1), tower._questFloor.Text);

		int rubies = _lobby.rubies;
		// Completing by rubies goes through a confirm dialog, which Okay accepts before the
		// request is sent.
		tower.SendMessage("UseKeyQuestComplete");
		Okay();
		XXP_TELRERO_V31_QuestImmediateCommitToC commit = Reply<XXP_TELRERO_V31_QuestImmediateCommitToC>();
		Assert.Equal(2u, commit.nextQestInfo.nextQuestNo);
		// Example: with 100 rubies before, the lobby shows 97 after the immediate commit.
		Assert.Equal(rubies - 3, _lobby.rubies);
		// The floor label changes some frames after the reply is handled, so frames are run until
		// it reads floor 2.
		Assert.True(Run(() => tower._questFloor.Text == string.Format(StringValues.PopQuestFloor, 2)));

		Play(0);
		Play(0);
		// Two plays finish quest 2, moving the tower on to quest 3.
		Assert.Equal(3u, Reply<XXP_LINEPANGPANG_V25_QuestCompleteToC>().nextQestInfo.nextQuestNo);

		// A commit for quest 2 is relayed again while quest 3 is current; the earlier commit reply
		// is still kept, hence Next.
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V31_QuestImmediateCommitToS), "userNo", Caramel.instance.user._number, "questNo", 2u));
		Assert.NotEqual(0, Next<XXP_TELRERO_V31_QuestImmediateCommitToC>().errCode);
	}

	[Fact]
	public void ALuckyPocketOpensForItsRewardAndAnEmptyOneIsRefused()
	{
		LogIn();
		_lobby.LuckyPocketEventButtonClicked();
		Reply<XXP_TELRERO_V29_8_LuckyPocketEventMainToC>();
		NewYearEvent pockets = _lobby._luckyPocketEvent;
		Assert.Equal("1", pockets._pocketGold.Text);

		// With no pocket of this kind held, the button only shows a dialog; the check that no open
		// reply came runs without any frames in between.
		pockets.SendMessage("OnPlaOpenButtonClicked");
		Assert.Equal(StringValues.LuckyBagNoHave, YesNoDialog.instance.message.Text);
		Assert.DoesNotContain(_replies, m => m is XXP_TELRERO_V29_8_GotchaLuckyPocketToC);

		int rubies = _lobby.rubies;
		pockets.SendMessage("OnGoldOpenButtonClicked");
		XXP_TELRERO_V29_8_GotchaLuckyPocketToC opened = Reply<XXP_TELRERO_V29_8_GotchaLuckyPocketToC>();
		Assert.Equal("0", pockets._pocketGold.Text);
		// The pocket's reward is added to the rubies, and the held count drops from 1 to 0.
		Assert.Equal(rubies + (int)opened.rewardParam, _lobby.rubies);

		for (int i = 0; i < 3; i++) Play(0);
		// Three plays in a row earn a reward pocket of type 4.
		Assert.Equal(4, Reply<XXP_TELRERO_V29_8_RewardLuckyPocketToC>().luckyPocketType);
	}

	[Fact]
	public void TheCandyGoalIsShownAndItsRewardSentWhenPlaysReachIt()
	{
		LogIn();
		_lobby.SuperCandyEventButtonClicked();
		Reply<XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC>();
		Assert.Equal("0/30", Shown("/DeleteCandyEvent").GetComponent<DeleteCandyEventPopup>()._currentCandy.Text);

		// 20 blocks leaves the count below the goal of 30, so no reward reply is expected yet.
		Play(20);
		Assert.DoesNotContain(_replies, m => m is XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC);
		// 20 + 20 = 40 reaches the goal of 30, which sends the reward.
		Play(20);
		Reply<XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC>();
		// The reward popup stays queued until the queued notifications are pumped.
		Dismiss();
		// Its confirm opens the frame screen, where the frame won is open (the first row's third).
		Shown("CandyRewardPopup").SendMessage("OnConfirmButtonClicked");
		Assert.Equal(1, Reply<XXP_TELRERO_V9_5_FrameInventoryToC>().frameInventory[95]);
		FrameItems frame = ((FrameListItemContainer)_lobby._userFrame._list.GetItem(0)).frames[2];
		Assert.Equal(LobbyState.UserFrame, _lobby.pCurrState);
		frame.SendMessage("OnClicked");
		// Clicking the won frame equips index 95, and its select border shows.
		Assert.Equal(95, Reply<XXP_TELRERO_V7_EquipFrameToC>().equipFrameIndex);
		Assert.True(frame._selectBorder.gameObject.activeSelf);
	}

	[Fact]
	public void AFairyTaleSlotIsRefusedUntilItsMinimonIsHatched()
	{
		LogIn();
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToS), "userNo", Caramel.instance.user._number));
		Reply<XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC>();
		FairyTaleMinimonEvent fairyTale = _lobby._minimonCollectionEvent;
		Assert.Equal(LobbyState.MinimonCollectionEvent, _lobby.pCurrState);
		// Slot index 4 answers to the fifth receive handler; it starts disabled.
		Assert.False(fairyTale._button[4].controlIsEnabled);

		fairyTale.SendMessage("OnReceiveButton5");
		// The server still refuses the request, and the dialog shows the error code's text as
		// sent.
		Assert.NotEqual(0, Reply<XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC>().errCode);
		Assert.Equal("ERR_NOT_COMPLEATED_MISSION", YesNoDialog.instance.message.Text);

		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToS), "userNo", Caramel.instance.user._number));
		// Hatching the minimon through the server is what fulfils the slot's mission.
		Reply<XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC>();
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToS), "userNo", Caramel.instance.user._number));
		// The event screen is asked for again so the button state is rebuilt; the earlier main
		// reply is skipped.
		Next<XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC>();
		Assert.True(fairyTale._button[4].controlIsEnabled);

		int rubies = _lobby.rubies;
		fairyTale.SendMessage("OnReceiveButton5");
		// The refusal from before is still kept, so Next waits for the second answer.
		XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC granted = Next<XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC>();
		Assert.Equal(0, granted.errCode);
		Assert.Equal(rubies + (int)granted.rewardCount, _lobby.rubies);
	}

	[Fact]
	public void AWhiteDaySlotClearedByAPlayGivesItsMinimon()
	{
		LogIn();
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToS), "userNo", Caramel.instance.user._number));
		Reply<XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC>();
		Assert.Equal(LobbyState.WhiteDay, _lobby.pCurrState);
		Assert.False(_lobby._whitedayEventMain._receivedButton[3].controlIsEnabled);

		Play(0);
		_lobby._whitedayEventMain.SendMessage("OnReceiveButton5");
		XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC granted = Reply<XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC>();
		Assert.Equal(0, granted.errCode);
		Assert.Equal(400, granted.rewardType);
		// The dialog's text is set some frames after the reply, so frames are run until it names
		// the granted minimon.
		Assert.True(Run(() => YesNoDialog.instance.message.Text == string.Format(StringValues.GTPopupResultMinimon, MinimonManager.GetMinimonName(MinimonList.Chupa))));
	}

	[Fact]
	public void ACashbackSpinPaysRubiesOnceAndTheNextIsRefused()
	{
		LogIn();
		_lobby.OnRubyPlusButtonClicked();
		Reply<XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC>();
		_lobby.SendMessage("OnRubyBonusButtonClicked");
		// The small info reply opens the ruby screen; the bonus button then fetches the full info
		// that switches to the spin state.
		Reply<XXP_TELRERO_V6_GotchaCashBackInfoToC>();
		Assert.Equal(LobbyState.CashBackSpin, _lobby.pCurrState);
		CashBackSpin spin = _lobby._states[(int)LobbyState.CashBackSpin].GetComponent<CashBackSpin>();
		Assert.Equal(1, spin.spinCount);

		int rubies = _lobby.rubies;
		spin.SendMessage("OnSpinButtonClicked");
		XXP_TELRERO_V6_GotchaCashBackSpinToC result = Reply<XXP_TELRERO_V6_GotchaCashBackSpinToC>();
		// The spin's cash is added to the rubies, and the result label shows it some frames later.
		Assert.Equal(rubies + (int)result.resultCash, _lobby.rubies);
		Assert.True(Run(() => spin._resultMessage.Text == string.Format(StringValues.CashBackSpinResult, result.resultCash)));

		spin.SendMessage("OnSpinButtonClicked");
		// With the one spin used, a second press only shows the not-available dialog.
		Assert.Equal(StringValues.CashBackSpinNotAvailable, YesNoDialog.instance.message.Text);
	}

	[Fact]
	public void TheBonusCouponIsOfferedAndAPaidPackShowsItsReward()
	{
		LogIn();
		BonusCoupon coupon = _lobby._bonusCouponPopup;
		Assert.True(Run(() => coupon.gameObject.activeSelf));
		Assert.Equal(StringValues.BC_Subtitle_Newbie, coupon._subTitle.Text);

		int rubies = _lobby.rubies;
		coupon.SendMessage("BuyLeftItem");
		Okay();
		Caramel.instance.controller.XShopDeliver();
		// All 600 frames are run, so a late coin reply would have landed; none does for this first
		// buy.
		Run(() => false);
		Assert.DoesNotContain(_replies, m => m is XXP_LINEPANGPANG_V21_CouponCoinToC);

		Billing.PayNext();
		coupon.SendMessage("BuyLeftItem");
		Okay();
		Caramel.instance.controller.XShopDeliver();
		// The reply's cash is the new total, 30 above the rubies before either buy.
		Assert.Equal(rubies + 30, (int)Reply<XXP_LINEPANGPANG_V21_CouponCoinToC>().cash);
		// A dialog follows the delivery and must be accepted before the reward popup shows.
		Okay();
		Assert.True(_lobby._bonusCouponRewardPopup.gameObject.activeSelf);

		// The coupon's mail offers it again from the mail box.
		_lobby.OpenMessageBox();
		Next<XXP_LINEPANGPANG_V24_GiftMailListToC>();
		// The coupon's mail is the last item of the gift list.
		_lobby._messages._giftList.GetItem(_lobby._messages._giftList.Count - 1).gameObject.SendMessage("OnAcceptGiftRewrad");
		XXP_TELRERO_V24_AcceptCouponInMailBoxToC accepted = Reply<XXP_TELRERO_V24_AcceptCouponInMailBoxToC>();
		Assert.Equal(0, accepted.errCode);
		Assert.Equal("coupon_normal_30", accepted.product[0].itemCode);
		// Accepting the mail brings the coupon popup up again.
		Assert.True(coupon.gameObject.activeSelf);
	}

	[Fact]
	public void TheReviewOfferAfterAPlayAddsItsRubiesOnce()
	{
		LogIn();
		Play(0);
		// A play triggers the review offer, worth 5 rubies.
		Assert.Equal(5u, Reply<XXP_TELRERO_V6_ReviewEventToC>().rewardCash);
		// The offer's popup is queued behind others until they are pumped.
		Dismiss();
		ReviewEventPopup review = Shown("ReviewEventPopup").GetComponent<ReviewEventPopup>();

		int rubies = _lobby.rubies;
		review.SendMessage("OnWriteReviewButtnClicked");
		// Writing the review returns the new total in the reply, and the lobby shows the same
		// total.
		Assert.Equal(rubies + 5, (int)Reply<XXP_TELRERO_V6_WriteReviewToC>().cash);
		Assert.Equal(rubies + 5, _lobby.rubies);

		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V6_WriteReviewToS), "userNo", Caramel.instance.user._number));
		// A second write request is refused, and the rubies stay unchanged; Next skips the first
		// reply.
		Assert.NotEqual(0, Next<XXP_TELRERO_V6_WriteReviewToC>().errCode);
		Assert.Equal(rubies + 5, _lobby.rubies);
	}

	[Fact]
	public void ANewUsersLoginRewardsComeOnceAndTheSallyEventOpens()
	{
		LogIn();
		// Each shows when the one before it is closed.
		Shown("EventPopup").SendMessage("OnCloseButtonClicked");
		Shown("BingoTicketPopup").SendMessage("OnCloseButtonClicked");
		Shown("NotifyComebackUserPopup").SendMessage("OnOkButtonClicked");
		// The Christmas reward text is the receive line and the mailbox line joined by a newline.
		Assert.Equal(StringValues.ChristMasRewardReceive + "\n" + StringValues.ChristMasRewardCheckMailBox, Shown("ChristmasEventRewardPopup").GetComponent<ChristmasEventRewardPopup>()._desc.Text);
		GameObject.Find("ChristmasEventRewardPopup").SendMessage("OnCloseButtonClicked");
		Shown("questCollectionEventRewardPopup").SendMessage("OnOkButtonClicked");
		// The coupon serial shown is the prefix joined to the user's number.
		Assert.Equal("POP2-" + Caramel.instance.user._number, Shown("Pop2CouponPopup").GetComponent<Pop2CouponPopup>()._couponSn.Text);
		Assert.True(_lobby._dravaRiaMainEventButton.gameObject.activeSelf);

		_lobby.PopMainEventButtonClicked();
		XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC sally = Reply<XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC>();
		Assert.Equal(LobbyState.SallyEvent, _lobby.pCurrState);
		// The bell count is shown with thousands separators, as the N0 format gives.
		Assert.Equal(sally.sallyBlockCount.ToString("N0"), _lobby._sallyEventMain._bellCount.Text);

		// A second login resets the host but keeps the same server, so the server remembers the
		// rewards already given.
		LogIn();
		// All 600 frames are run so any popup of this login would have had time to appear.
		Run(() => false);
		Assert.Null(GameObject.Find("EventPopup"));
		Assert.Null(GameObject.Find("Pop2CouponPopup"));
	}
}
