/*
 * Runs whole plays from the lobby on the host clock. A play is entered through the item shop,
 * begun past the tutorial tip, and played until its result panel opens, with Until stepping frames
 * for up to the seconds given. The helpers build on each other in order: Enter, then Begin, then
 * the wait for the result. Shop plays and closes a first game before opening the shop a second
 * time. Tests check rubies, hearts, the play's duration, board equipment, score bonuses, saved
 * preferences and league tickets.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// The play as the lobby runs it against the server stand-in: the item shop and the rare item before
// a play, its payment (also with an item package), the bonus chance, the pause's restart, the result
// and its reports, the unsent result restored, the league's tickets and ranking.
[Collection("Scene")]
public class PlayLobbyTests : Session
{
	/// <summary>
	/// Steps the host a frame at a time until done holds or the simulated seconds run out, and
	/// returns the final check; 20 seconds allows about 600 frames.
	/// </summary>
	static bool Until(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 1f / 30f)
		{
			Host.Step(1f / 30f);
			// The sleep gives other threads real time to run between frames.
			Thread.Sleep(1);
		}
		// The condition is checked once more, so a condition met on the last step still counts.
		return done();
	}

	/// <summary>The game the lobby started, past the tutorial tip, until its timer runs.</summary>
	static void Begin()
	{
		// The tutorial tip is looked up at the scene root and dismissed; a running timer marks the
		// play as started.
		Assert.True(Until(() => GameObject.Find("/HelpTip"), 20f));
		GameObject.Find("/HelpTip").SendMessage("OnTutorialOKButtonClicked");
		Assert.True(Until(() => StageControl.instance.updatingTimer, 20f));
	}

	/// <summary>A play's start (the play or league button) through the item shop's start button.</summary>
	void Enter(Action button)
	{
		button();
		// Both the item state and an active shop are awaited before the same button is clicked
		// again, which starts the play from the item state.
		Assert.True(Run(() => _lobby.pCurrState == LobbyState.Item && _lobby.itemShop.gameObject.activeInHierarchy));
		_lobby.OnPlayButtonClicked();
	}

	/// <summary>A play from the lobby's play button to its result panel.</summary>
	void Play()
	{
		Enter(_lobby.OnPlayButtonClicked);
		Begin();
		// A play has up to 120 simulated seconds to reach its result.
		Assert.True(Until(() => _lobby._result.gameObject.activeInHierarchy, 120f));
	}

	/// <summary>The result panel closed, then the reports it opens.</summary>
	void Close()
	{
		_lobby._result.OnCloseButtonClicked();
		// Each report opens only for some results, so each is closed only when active, in the
		// order the result shows them.
		if (_lobby._result._newRecord.gameObject.activeSelf) _lobby._result._newRecord.OnClose();
		if (_lobby._result._levelup.gameObject.activeSelf) _lobby._result._levelup.OnClose();
		if (_lobby._result._rankingup.gameObject.activeSelf) _lobby._result._rankingup.SendMessage("OnCloseButtonClicked");
	}

	/// <summary>The second play's start: the item shop, the items toggled, the rare item offered.</summary>
	ItemShop Shop(params int[] items)
	{
		Play();
		Close();
		_lobby.OnPlayButtonClicked();
		Assert.True(Run(() => _lobby.pCurrState == LobbyState.Item));
		ItemShop shop = _lobby.itemShop;
		// Each index toggles one purchase item of the shop.
		foreach (int i in items) shop._purchaseItem[i].Click();
		_lobby.OnPlayButtonClicked();
		// With items chosen, the start click brings up the rare item offer before the game.
		Assert.True(Run(() => _lobby._rareItemPopup.gameObject.activeInHierarchy));
		return shop;
	}

	[Fact]
	public void ItemsAndARareItemBoughtForAPlayAreChargedOnceAndTakeEffect()
	{
		LogIn();
		Shop(0, 1);
		int rubies = _lobby.rubies;
		_lobby._rareItemPopup.OnPurchasingButtonClicked();
		Okay();
		Begin();
		// Items 0 and 1 and the rare item cost 100, 150 and 300 rubies, 550 in all.
		Assert.True(Run(() => _lobby.rubies == rubies - 100 - 150 - 300));
		// The first play and this one took a heart each, from five to three.
		Assert.Equal(3, _lobby._hearts.count);
		Assert.Equal(65f, StageControl.instance.duration);
		// At least three jewels on the board carry equipment after the items take effect.
		Assert.True(Jewel.board.Cast<Jewel>().Count(j => j.equipped != Equipment.None) >= 3);
		Assert.True((StageControl.instance.items & CalvirixItem.RareItem) != 0);

		// The bonus chance's Go sends the game's payment again: nothing more is charged, and its
		// price is more than the rubies left.
		Scoreboard.instance.ApplyPayment();
		// The repeated payment message must have left the queue, and a second of steps lets its
		// reply arrive, before the balances are read.
		Assert.True(Run(() => !Scoreboard.instance.HasMessage(typeof(XXP_TELRERO_V9_7_PaySinglePlayCostToS))));
		Host.Step(1f);
		// Rubies are still 550 below the start, so the repeat charged nothing.
		Assert.Equal(rubies - 550, _lobby.rubies);
		Assert.Equal(3, _lobby._hearts.count);
		BonusChance bonus = StageControl.instance._bonusChance;
		// The bonus chance is priced at the rare item price, so its purchase must bring up the
		// need-more-rubies dialog.
		bonus.SetInfo(Scoreboard.instance._bonusChanceRareItemPrice, 1, 1, false);
		bonus.SendMessage("OnPurchaseButtonClicked");
		Assert.Equal(StringValues.NeedMoreRubies, YesNoDialog.instance.message.Text);
	}

	[Fact]
	public void TheBonusScoreItemAndTheSpecialBonusRareItemAddTheirPercentagesOfTheScoreToTheTotal()
	{
		LogIn();
		Shop(2);
		// Earlier replies are cleared so the result reply read below belongs to this play.
		_replies.Clear();
		_lobby._rareItemPopup.OnPurchasingButtonClicked();
		Okay();
		Begin();
		Assert.True(Until(() => _lobby._result.gameObject.activeInHierarchy, 120f));
		uint score = Reply<XXP_LINEPANGPANG_V40_0_SinglePlayResultToC>().score;
		// Both shares use integer division: a score of 12,345 gives 1,234 + 2,469 = 3,703.
		Assert.Equal(string.Format("{0:N0}(10% + 20%)", score / 10 + score / 5), _lobby._result._itemBonus.Text);
		// The total counts up on screen, so it is awaited rather than read at once.
		Assert.True(Until(() => _lobby._result._totalScore.Text == (score + score / 10 + score / 5).ToString("N0"), 5f));
	}

	[Fact]
	public void ThePausesRestartOfANewUsersFirstPlayStartsANewPlayThroughTheItemShop()
	{
		LogIn();
		Enter(_lobby.OnPlayButtonClicked);
		Begin();
		StageControl.instance.Pause();
		// The restart passes through the item shop just as the play button does.
		Enter(StageControl.instance.Restart);
		Begin();
		// Two plays were started, and each took a heart, from five to three.
		Assert.Equal(2u, _lobby.gameSequence);
		Assert.True(Run(() => _lobby._hearts.count == 3));
	}

	[Fact]
	public void APlayWithAnItemPackageTakesAHeartAndOneOfItsPlaysButNoRubies()
	{
		LogIn();
		_lobby.PackageItemEventButtonClicked();
		Reply<XXP_TELRERO_V29_4_ItemPackageInfoToC>();
		// The package is bought by a message to its button, then the purchase is confirmed.
		_lobby._mainBoard.Find("ItemPackageTicket").gameObject.SendMessage("BuyItemPackage3");
		Okay();
		Reply<XXP_TELRERO_V29_4_BuyItemPackageToC>();
		int rubies = _lobby.rubies;
		Enter(_lobby.OnPlayButtonClicked);
		Begin();
		// One heart and no rubies are taken, while the package still gives a 65-second play.
		Assert.True(Run(() => _lobby._hearts.count == 4));
		Assert.Equal(rubies, _lobby.rubies);
		Assert.Equal(65f, StageControl.instance.duration);
		StageControl.instance.Pause();
		Enter(StageControl.instance.Restart);
		// One of the package's 30 plays is used.
		Assert.Equal("29/30", _lobby.itemShop._packagePlayCount_shadow.Text);
	}

	[Fact]
	public void AResultRaisesTheLevelAndReportsItsNewRecordLevelUpAndTheFriendItPassed()
	{
		LogIn();
		Play();
		Assert.NotNull(Reply<XXP_LINEPANGPANG_SinglePlayNewRecordResultToC>());
		XXP_LINEPANGPANG_SinglePlayRankingResultToC up = Reply<XXP_LINEPANGPANG_SinglePlayRankingResultToC>();
		// The passed friend scored at least 10000 and less than this play, and now ranks one place
		// below it.
		Assert.InRange(up.otherUserScore, 10000u, up.score - 1);
		Assert.Equal(up.rank + 1, up.otherUserRank);
		// The level shown is that of the last level-up reply.
		Assert.Equal(_lobby._level.Text, _replies.OfType<XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC>().Last().lv.ToString());
		Assert.NotEqual("1", _lobby._level.Text);

		_lobby._result.OnCloseButtonClicked();
		// Closing the result opens new record, then level up, then ranking up, each once the one
		// before is closed.
		Assert.True(_lobby._result._newRecord.gameObject.activeInHierarchy);
		_lobby._result._newRecord.OnClose();
		Assert.True(_lobby._result._levelup.gameObject.activeInHierarchy);
		_lobby._result._levelup.OnClose();
		Assert.False(_lobby._result._levelup.gameObject.activeInHierarchy);
		Assert.True(_lobby._result._rankingup.gameObject.activeInHierarchy);
		Assert.Equal(up.otherUserNick, _lobby._result._rankingup._opponentNick.Text);
		_lobby._result._rankingup.SendMessage("OnCloseButtonClicked");
		Assert.Equal(LobbyState.Main, _lobby.pCurrState);
	}

	[Fact]
	public void AResultSavedButNotSentIsRestoredAtTheNextLogin()
	{
		// A temporary preferences file holds the saved result; the finally block deletes it and
		// clears the path.
		Host.PlayerPrefsPath = Path.GetTempFileName();
		try
		{
			LogIn();
			Enter(_lobby.OnPlayButtonClicked);
			Begin();
			// The host quits as soon as the result's key appears in preferences, leaving that
			// result unsent.
			Assert.True(Until(() => PlayerPrefs.HasKey(Scoreboard.LASTRESULT), 120f));
			Host.Quit();

			LogIn();
			// At the next login the saved result raises the level, and its key is removed.
			Assert.True(Run(() => _lobby._level.Text != "1"));
			Assert.False(PlayerPrefs.HasKey(Scoreboard.LASTRESULT));
		}
		finally
		{
			File.Delete(Host.PlayerPrefsPath);
			Host.PlayerPrefsPath = null;
		}
	}

	[Fact]
	public void ALeaguePlayRaisesTheLeaguePointsAndAStartWithoutTicketsIsRefused()
	{
		LogIn();
		Assert.Equal("5", _lobby._leagueTicketNum[0].Text);
		// Four plays are quit from the pause, each taking a ticket: from 5 down to 1.
		for (int ticket = 5; ticket > 1; ticket--)
		{
			Enter(_lobby.OnLeaguePlayButtonClicked);
			Begin();
			StageControl.instance.Pause();
			StageControl.instance.Quit();
			Assert.True(Run(() => _lobby._leagueTicketNum[0].Text == (ticket - 1).ToString()));
		}
		Enter(_lobby.OnLeaguePlayButtonClicked);
		Begin();
		// The fifth play uses the last ticket and runs to its result.
		Assert.True(Until(() => _lobby._result.gameObject.activeInHierarchy, 120f));
		Close();
		// The ranking then lists a single row, with non-zero points equal to that row's score.
		Assert.True(Run(() => _lobby.leagueRanking._list.Count == 1 && _lobby.leagueRanking._labels._points.Text != "0"));
		Assert.Equal(_lobby.leagueRanking._labels._points.Text, ((LeagueRankingItem)_lobby.leagueRanking._list.GetItem(0))._score.Text);
		Assert.Equal("0", _lobby._leagueTicketNum[0].Text);

		// With no tickets left, the league button brings up the dialog, and the game root stays
		// off.
		_lobby.OnLeaguePlayButtonClicked();
		Assert.True(Run(() => YesNoDialog.instance.gameObject.activeSelf));
		Assert.Equal(StringValues.NotEnoughLeagueTicket, YesNoDialog.instance.message.Text);
		Assert.False(CaramelBehaviour.gameRoot.activeSelf);
	}

	[Fact]
	public void TheHeartRefillPopupClosesBackAmongThePopups()
	{
		LogIn();
		// With no hearts, starting a play opens the heart refill popup.
		_lobby._hearts.SetCount(0);
		Enter(_lobby.OnPlayButtonClicked);
		Assert.True(Run(() => _lobby._heartRefill.gameObject.activeInHierarchy));
		_lobby._heartRefill.SendMessage("OnCloseButtonClicked");
		// Once closed, the popup is inactive and back under the lobby's popup parent.
		Assert.Equal(_lobby._popups, _lobby._heartRefill.transform.parent);
		Assert.False(_lobby._heartRefill.gameObject.activeSelf);
	}
}
