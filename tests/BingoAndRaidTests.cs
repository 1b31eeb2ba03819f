/*
 * Drives the bingo quest, the minimon bingo, the quest collection and the raid through the lobby
 * as a player would, and through raw requests where a refusal has to be provoked. Requests go out
 * through Send, which stamps each with the logged-in user's number and relays it to the lobby;
 * replies are then awaited with Reply or counted in _replies. Play and RaidPlay build the
 * single-play result whose blocks advance the missions, so the order of plays within a test
 * decides which notices arrive. Each test starts from LogIn, which also clears the popups the join
 * opens.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The bingo quest, the minimon bingo, the quest collection and the raid as a user reaches them: the
// join opens their buttons, the server stand-in keeps their state and sends on its own what a
// mission done or a reward due brings.
[Collection("Scene")]
public class BingoAndRaidTests : Session
{
	/// <summary>
	/// Error codes the replies carry, compared by value with errCode; ERR_FAILED is the plain
	/// failure the bingo board reset answers with while the board is not done.
	/// </summary>
	const int ERR_FAILED = -1, ERR_INVALID_PETID = 0x00020000 + 78, ERR_NOT_ENOUGH_EVENT_ITEM = 0x00020000 + 70,
		ERR_AREADY_REWARDED = 0x00020000 + 74, ERR_EVENT_REWARD_TIME_LATE = 0x00020000 + 91, ERR_REDWHITE_RANKING_NOT_PLAY = 0x00020000 + 92;

	/// <summary>
	/// Reads an instance field by name whatever its access; a misspelt name makes GetField return
	/// null, and the test then fails with a NullReferenceException rather than an assertion
	/// message.
	/// </summary>
	static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
	}

	static void Send(System.Type type, params object[] fields)
	{
		// The user number goes first, as a long, ahead of the caller's name/value pairs, so every
		// request built here names the logged-in user.
		List<object> all = new List<object> { "userNo", (long)CaramelBehaviour.caramel.user._number };
		all.AddRange(fields);
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(type, all.ToArray()));
	}

	/// <summary>A finished play's result as the scoreboard sends it: the blocks popped by colour.</summary>
	static void Play(params ushort[] blocks)
	{
		// The score is fixed and only the block counts vary, one position per colour, so Play(4,
		// 6) pops four blocks of the first colour and six of the second.
		Send(typeof(XXP_TELRERO_V40_0_SinglePlayResultToS), "score", 1000u, "blockCount", new List<ushort>(blocks));
	}

	/// <summary>A play that pops the raid's target blocks (a colour by user number).</summary>
	static void RaidPlay(ushort blocks)
	{
		ushort[] counts = new ushort[7];
		// The target colour is the user number modulo 7: user 15 gets its blocks at index 1, and
		// all other colours stay zero.
		counts[CaramelBehaviour.caramel.user._number % 7] = blocks;
		Play(counts);
	}

	/// <summary>A tap on the popup shown (the notification queue shows one at a time).</summary>
	static void Tap(string name, string handler)
	{
		// Waits for the popup to exist before sending, since it may still be queued behind
		// another; the one frame step afterwards lets the click's effects run.
		Assert.True(Run(() => GameObject.Find(name) != null));
		GameObject.Find(name).SendMessage(handler);
		Host.Step(1f / 30f);
	}

	/// <summary>
	/// Hides the base LogIn for calls made through this class, so every test here starts with the
	/// join's popups cleared, the bingo ticket popup last.
	/// </summary>
	new LpLobbyControl LogIn()
	{
		base.LogIn();
		Dismiss();
		Tap("BingoTicketPopup", "OnCloseButtonClicked");
		return _lobby;
	}

	[Fact]
	public void ABingoQuestIsGivenCompletedNowAndItsLineShown()
	{
		LogIn();
		Assert.True(_lobby._BingoQuestBucket.activeSelf);
		// Opening the bingo quest requests its main data; the reply selects pet 5, which is unit 4
		// of row 0 because pets are numbered from 1 along the rows.
		_lobby.SendMessage("OnClickBingoQuestButton");
		Assert.Equal(5, Reply<XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC>().petNo);
		LpBingoQuestUnit unit = _lobby._BingoQuest._BingoRowArray[0].GetUnit(4);
		Assert.Equal(ELpBingoQuestUnitState.SELECT, unit.GetState());

		// Immediate complete asks for confirmation first; the positive button sends the request,
		// and the completion reply reports one new line, row 0 across.
		_lobby._BingoQuest.SendMessage("OnClickImmediateCompleteButton");
		Tap("BingoQuestPopup", "OnClickPositiveButton");

		XXP_TELRERO_V43_0_BingoQuestEventMissionCompleteToC done = Reply<XXP_TELRERO_V43_0_BingoQuestEventMissionCompleteToC>();
		Assert.Equal(1, done.newLineNum);
		Assert.True(done.horizontal[0]);
		// 990 is the ruby balance once the paid immediate complete is through.
		Assert.Equal(990, _lobby.rubies);
		// The unit state and the count text change only after the reply is handled, so these
		// checks wait on Run instead of reading at once.
		Assert.True(Run(() => unit.GetState() == ELpBingoQuestUnitState.COMPLETE));
		Assert.Equal("1", _lobby._BingoQuest._BingoCountText.Text);
		Assert.True(Run(() => GameObject.Find("BingoQuestPopup") != null));
		Assert.Equal("Bingoquest popup desc 03 1", GameObject.Find("BingoQuestPopup").GetComponent<LpBingoQuestPopup>()._SubDesc.Text);
	}

	[Fact]
	public void APlayAdvancesTheBingoQuestAndOnlyADoneBoardIsResetForKeys()
	{
		LogIn();
		int keys = _lobby.treasureKey;
		_lobby.SendMessage("OnClickBingoQuestButton");
		Reply<XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC>();
		// Cancelling pet 21, which is not the selected pet 5, is refused with ERR_INVALID_PETID;
		// Okay answers the error dialog so it does not block the next steps.
		Send(typeof(XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToS), "petNo", (ushort)21);
		Assert.Equal(ERR_INVALID_PETID, Reply<XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToC>().errCode);
		Okay();

		// Four and six blocks of the first two colours finish pet 5's mission, and the completion
		// comes among the play's replies without being asked for.
		Play(4, 6);
		Assert.Equal(5, Reply<XXP_TELRERO_V43_0_BingoQuestEventMissionCompleteToC>().petNo);
		// The reset is refused with ERR_FAILED here because the board is not done yet.
		Send(typeof(XXP_LINEPANGPANG_V43_0_ResetBingoBoardToS));
		Assert.Equal(ERR_FAILED, Reply<XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC>().errCode);
		Okay();

		// Selecting and committing pets 21 and 25 adds two completions, three in all with the one
		// from the play; only then does the reset go through.
		foreach (ushort pet in new ushort[] { 21, 25 })
		{
			Send(typeof(XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToS), "petNo", pet);
			Send(typeof(XXP_LINEPANGPANG_V43_0_BingoQuestImmediateCommitToS), "petNo", pet);
		}
		Assert.True(Run(() => _replies.FindAll(m => m is XXP_TELRERO_V43_0_BingoQuestEventMissionCompleteToC).Count == 3));
		// Cleared so the reset reply read next cannot be an earlier one.
		_replies.Clear();
		Send(typeof(XXP_LINEPANGPANG_V43_0_ResetBingoBoardToS));
		XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC reset = Reply<XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC>();
		Assert.Equal(0, reset.errCode);
		Assert.Equal(0, reset.bingoBoard.completedLine);
		// The new board starts with no completed line and pet 1 selected.
		Assert.Equal(1, reset.petNo);
		Assert.Equal(keys, _lobby.treasureKey);	// a key for each of the three lines, three for the reset
	}

	[Fact]
	public void AMinimonBingoDrawMarksTheBoardAndALineShowsItsReward()
	{
		LogIn();
		Assert.True(_lobby._bingoEventBucket.activeSelf);
		// The main reply reports three tickets, which the two draws below bring down to one.
		_lobby.MinimonBingoEventButtonClicked();
		Assert.Equal(3u, Reply<XXP_LINEPANGPANG_V29_9_BingoEventMainToC>().ticketCount);
		MinimonBigo bingo = _lobby._minimonBingoMain;

		for (int draw = 3; draw <= 4; draw++)
		{
			// Each draw clears the replies first so Reply reads this draw's result and not the
			// previous one.
			_replies.Clear();
			bingo.SendMessage("OnDrawBingoButtonClicked");
			XXP_TELRERO_V41_0_GotchBingoPetToC drawn = Reply<XXP_TELRERO_V41_0_GotchBingoPetToC>();
			Assert.Equal(draw, drawn.resultIndex);
			// The draws land on indexes 3 and 4 of _bingo_0; only the second of them completes a
			// line and carries a reward.
			Assert.Equal(draw == 4, drawn.isRewared);
			// Closing the result popup is what marks the drawn panel, so the panel check follows
			// it.
			bingo._resultPopup.SendMessage("OnOkayButtonClicked");
			Assert.True(Run(() => bingo._bingo_0[draw]._panOn.gameObject.activeSelf));
		}
		Assert.True(Run(() => YesNoDialog.instance.gameObject.activeSelf));
		Assert.Equal("Bingo line reward 1", YesNoDialog.instance.message.Text);
		Assert.Equal("1", bingo._bingoLines.Text);
		Assert.Equal(1, bingo.ticketCount);
	}

	[Fact]
	public void AMinimonBingoDrawWithoutTicketsIsRefused()
	{
		LogIn();
		// Four draws are sent straight after login without opening the screen; with three tickets
		// the fourth is refused with ERR_NOT_ENOUGH_EVENT_ITEM and the client shows its message.
		for (int draw = 0; draw < 4; draw++) Send(typeof(XXP_TELRERO_V41_0_GotchBingoPetToS));
		Assert.True(Run(() => _replies.FindAll(m => m is XXP_TELRERO_V41_0_GotchBingoPetToC).Count == 4));
		// FindLast takes the fourth reply because _replies keeps the order of arrival.
		XXP_TELRERO_V41_0_GotchBingoPetToC refused = (XXP_TELRERO_V41_0_GotchBingoPetToC)_replies.FindLast(m => m is XXP_TELRERO_V41_0_GotchBingoPetToC);
		Assert.Equal(ERR_NOT_ENOUGH_EVENT_ITEM, refused.errCode);
		Assert.Equal("Ticket not enough", YesNoDialog.instance.message.Text);
	}

	[Fact]
	public void AQuestCollectionMissionAdvancesByAPlayAndItsRewardIsShown()
	{
		LogIn();
		// The event button is a private field of the button manager, so it is read by reflection.
		Assert.True(Field<GameObject>(_lobby._singleEventButtonManager, "_QuestCollection_SambaCarnival").activeSelf);
		_lobby.OnQuestCollectionEventButtonClicked();
		Reply<XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC>();
		LpQuestCollectionEvent_SambaCarnival samba = _lobby._questCollectionEventManager._sambaCarnival;
		// The point text shows progress against the goal: 0 of 10 for mission 0.
		Assert.Equal("0/10", Field<SpriteText>(samba, "_point").Text);

		// Ten blocks over three colours reach the goal of 10, so mission 0 is rewarded and the
		// reopened screen shows mission 1 with a goal of 20.
		Play(3, 3, 4);
		Assert.Equal(0, Reply<XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC>().missionNo);
		Tap("questCollectionEventRewardPopup", "OnCloseButtonClicked");
		_replies.Clear();
		_lobby.OnQuestCollectionEventButtonClicked();
		Assert.Equal(1, Reply<XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC>().missionNo);
		Assert.Equal("0/20", Field<SpriteText>(samba, "_point").Text);
	}

	[Fact]
	public void ARaidIsCheeredItsRankingListsThePlayersAndItsRewardIsClaimed()
	{
		LogIn();
		RaidEventMain raid = Field<RaidEventMain>(_lobby, "_raidEventMain");
		GameObject cheer = Field<GameObject>(raid, "_cheerUpButton");
		// Closing the raid result popup the join opens is what requests the raid main; the reply
		// says a raid is running, and the cheer button shows until the cheer reply hides it.
		GameObject.Find("RaidEventResult_Lobby(Clone)").SendMessage("OnButtonClicked");
		Assert.True(Reply<XXP_LINEPANGPANG_V40_0_RaidEventMainToC>().currentRaid);
		Assert.True(cheer.activeSelf);
		raid.OnCheerUpButtonClicked();
		Reply<XXP_LINEPANGPANG_V40_0_RaidEventCheerToC>();
		Assert.False(cheer.activeSelf);

		// Thirty target blocks reach the raid's reward point; the reward notice then comes with
		// three step rewards and the final step, team and league rewards.
		RaidPlay(30);
		Assert.True(Run(() => _replies.Exists(m => m is XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC)));
		// These checks read _replies without waiting, so they hold only if those notices came in
		// no later than the reward notice waited for above.
		Assert.Equal(3, _replies.FindAll(m => m is XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC).Count);
		Assert.Contains(_replies, m => m is XXP_TELRERO_V40_0_RaidEventNotifyFinalStepRewardToC);
		Assert.Contains(_replies, m => m is XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC);
		Assert.Contains(_replies, m => m is XXP_TELRERO_V42_0_RaidEventNotifyLeagueRewardToC);

		_lobby.ShowRaidEventRankingPopup();
		XXP_TELRERO_V42_0_RedWhiteRankingToC ranking = Reply<XXP_TELRERO_V42_0_RedWhiteRankingToC>();
		// Having played, the user ranks first in a list holding only itself, and the popup's
		// scroll list shows that one row.
		Assert.Equal(1u, ranking.myRanking);
		Assert.Single(ranking.redWhiteRankingList);
		Assert.Equal(1, Field<UIScrollList>(Field<RaidEventRanking>(_lobby, "_raidEventRanking"), "_rankingList").Count);

		RaidEventReward tab = GameObject.Find("RaidEventReward(Clone)").GetComponent<RaidEventReward>();
		// The claim button is enabled once the raid's result is in; the claim reply reports a win
		// and opens the reward popup.
		Assert.True(Run(() => Field<GameObject>(tab, "_receiveEnabled").activeSelf));
		tab.OnRewardClickedToResult();
		Assert.True(Reply<XXP_TELRERO_V40_0_RaidEventReceiveRewardToC>().byWin);
		Assert.True(Run(() => GameObject.Find("RaidEventRewardPopup(Clone)") != null));
	}

	[Fact]
	public void ARaidRankingBeforeAPlayAndItsRewardWhileItRunsOrOnceClaimedAreRefused()
	{
		LogIn();
		// Before any raid play the ranking is refused with ERR_REDWHITE_RANKING_NOT_PLAY, and a
		// claim while the raid runs with ERR_EVENT_REWARD_TIME_LATE.
		_lobby.ShowRaidEventRankingPopup();
		Assert.Equal(ERR_REDWHITE_RANKING_NOT_PLAY, Reply<XXP_TELRERO_V42_0_RedWhiteRankingToC>().errCode);
		Assert.Equal("Raid event ranking not played", YesNoDialog.instance.message.Text);
		Okay();
		Send(typeof(XXP_LINEPANGPANG_V40_0_RaidEventReceiveRewardToS));
		Assert.Equal(ERR_EVENT_REWARD_TIME_LATE, Reply<XXP_TELRERO_V40_0_RaidEventReceiveRewardToC>().errCode);
		Assert.Equal("Block cookie reward fail raid started", YesNoDialog.instance.message.Text);
		Okay();

		// Blocks add up across plays: 29 blocks bring only the play result, and one more makes 30,
		// which brings the reward notice.
		RaidPlay(29);
		Reply<XXP_LINEPANGPANG_V40_0_SinglePlayResultToC>();
		Assert.DoesNotContain(_replies, m => m is XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC);
		RaidPlay(1);
		Reply<XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC>();
		_replies.Clear();
		// Two claims sent back to back: the first is granted with 0 and the second refused with
		// ERR_AREADY_REWARDED, in the order the replies came in.
		for (int claim = 0; claim < 2; claim++) Send(typeof(XXP_LINEPANGPANG_V40_0_RaidEventReceiveRewardToS));
		Assert.True(Run(() => _replies.FindAll(m => m is XXP_TELRERO_V40_0_RaidEventReceiveRewardToC).Count == 2));
		Assert.Equal(new[] { 0, ERR_AREADY_REWARDED }, _replies.FindAll(m => m is XXP_TELRERO_V40_0_RaidEventReceiveRewardToC).ConvertAll(m => ((XXP_TELRERO_V40_0_RaidEventReceiveRewardToC)m).errCode));
	}
}
