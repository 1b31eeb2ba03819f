/*
 * Builds the lobby scene with Bootstrap and feeds it server replies by calling Caramel's
 * OnRelayLobby directly, with no connection, then checks what the event screens show. Boot lets a
 * test fill the arrays a scene would hold before the first frame runs the components' Start. The
 * other helpers create the child objects those arrays need and set private fields by reflection.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// The timed events: the lobby built by Bootstrap receives the server's replies through Caramel's
// relay, as the network layer hands them on, and dispatches them to the event screens.
[Collection("Scene")]
public class EventsTests
{
	static void Set(object target, string field, object value)
	{
		// Writes an instance field of any access; a misspelt name fails with a
		// NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	static T[] Make<T>(int count, Transform parent) where T : Component
	{
		T[] made = new T[count];
		for (int i = 0; i < count; i++) {
			// Each object is named after its component type and index, such as EventBallFrame0,
			// and parented under the screen being built.
			GameObject go = new GameObject(typeof(T).Name + i);
			go.transform.parent = parent;
			made[i] = go.AddComponent<T>();
		}
		return made;
	}

	static GameObject[] Objects(int count, Transform parent)
	{
		GameObject[] made = new GameObject[count];
		for (int i = 0; i < count; i++) {
			made[i] = new GameObject("line" + i);
			made[i].transform.parent = parent;
		}
		return made;
	}

	/// <summary>
	/// Bootstrap builds the scene; setup fills the arrays the scene would hold before their Start,
	/// and each text gets its slot per language (GlobalText.GetLanguageIndex: 0-5) as in the scene.
	/// </summary>
	static LpLobbyControl Boot(System.Action<LpLobbyControl> setup)
	{
		Host.Reset();
		new GameObject("Bootstrap").AddComponent<Bootstrap>();
		foreach (GlobalText text in LpLobbyControl.instance.GetComponentsInChildren<GlobalText>(true)) text.globalization = new string[6];
		// The setup runs before the first step, so the arrays it fills are in place when the
		// components start.
		setup(LpLobbyControl.instance);
		Host.Step(0.02f);
		return LpLobbyControl.instance;
	}

	static void Deliver(params XDR.IMessage[] replies)
	{
		// Calls the relay handler as the network layer would, then steps one frame for the lobby
		// to dispatch the replies.
		Caramel.instance.OnRelayLobby(replies);
		Host.Step(0.02f);
	}

	static LpBingoQuestUnit[] BuildBingoBoard(LpBingoQuest bingo)
	{
		// Twenty-five units laid out in rows of five: row r holds units r*5 to r*5+4, so row 1 is
		// units 5 to 9.
		LpBingoQuestUnit[] units = Make<LpBingoQuestUnit>(25, bingo.transform);
		LpBingoRow[] rows = new LpBingoRow[5];
		for (int r = 0; r < 5; r++) {
			rows[r] = new LpBingoRow();
			Set(rows[r], "_BingoRow", new LpBingoQuestUnit[] { units[r * 5], units[r * 5 + 1], units[r * 5 + 2], units[r * 5 + 3], units[r * 5 + 4] });
		}
		bingo._BingoRowArray = rows;
		// Five line objects across, five down and two diagonals, then the board's two buttons.
		bingo._HorizontalBingoLine = Objects(5, bingo.transform);
		bingo._VerticalBingoLine = Objects(5, bingo.transform);
		bingo._DiagonalBingoLine = Objects(2, bingo.transform);
		bingo._ButtonArray = Make<UIButton>(2, bingo.transform);
		return units;
	}

	static XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC BingoMain(ushort petNo)
	{
		XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC main = new XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC();
		for (uint i = 0; i < 25; i++) {
			// Pet ids run from 1 to 25 in unit order, none owned, so petNo n is units[n-1].
			main.bingoBoard.petID.Add(i + 1);
			main.bingoBoard.owned.Add(0);
		}
		main.petNo = petNo;
		main.missionTitle = "Pop 10 blocks";
		main.goalPoint = 10;
		main.maxLine = 3;
		return main;
	}

	[Fact]
	public void BingoPickSelectsThePetTheServerConfirms()
	{
		LpBingoQuestUnit[] units = null;
		LpLobbyControl lobby = Boot(l => units = BuildBingoBoard(l._BingoQuest));
		Deliver(BingoMain(1));
		Assert.Equal(ELpBingoQuestUnitState.SELECT, units[0].GetState());

		XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC picked = new XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC();
		picked.petNo = 8;
		picked.missionTitle = "Pop 20 blocks";
		picked.goalPoint = 20;
		Deliver(picked);

		// The confirmed pet 8 is selected at units[7], while units[8], pet 9, stays normal.
		Assert.Equal(ELpBingoQuestUnitState.SELECT, units[7].GetState());
		Assert.Equal(ELpBingoQuestUnitState.NORMAL, units[8].GetState());
	}

	[Fact]
	public void BingoPickRefusedForAnUnknownPetUnlocksTheBoard()
	{
		LpBingoQuestUnit[] units = null;
		LpLobbyControl lobby = Boot(l => units = BuildBingoBoard(l._BingoQuest));
		Deliver(BingoMain(1));
		// The buttons are disabled as while a pick waits for its answer; the refusal has to enable
		// them again and leave pet 8 unselected.
		foreach (UIButton button in lobby._BingoQuest._ButtonArray) button.controlIsEnabled = false;

		XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC refused = new XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC();
		refused.errCode = 0x00020000 + 78; // TELRERO_ERROR_CODE.ERR_INVALID_PETID (internal to the game)
		refused.petNo = 8;
		Deliver(refused);
		// A longer step gives the refusal's handling time to enable the buttons again.
		Host.Step(0.2f);

		Assert.True(lobby._BingoQuest._ButtonArray[0].controlIsEnabled);
		Assert.Equal(ELpBingoQuestUnitState.NORMAL, units[7].GetState());
	}

	[Fact]
	public void BlockExchangeMovesThePanelToTheNextTier()
	{
		EventBallFrame[] frames = null;
		LpLobbyControl lobby = Boot(l => {
			LpBlockCollectionEvent_Cosmos cosmos = l._blockCollectionEventManager._cosmosEvent;
			frames = Make<EventBallFrame>(3, cosmos.transform);
			cosmos._frameList = frames;
			cosmos._RewardIconList = new System.Collections.Generic.List<RewardIcon>();
		});
		// The open collection type is set through its property so the reply reaches the cosmos
		// screen.
		lobby.GetType().GetProperty("openedBlockCollectionType").SetValue(lobby, (int)BlockCollectionType.BCT_TP_COSMOS);

		XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC main = new XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC();
		// With 25 collected, tier prices 10, 20 and 30 and curSeq 1, frame 0 shows received, frame
		// 1 is open and frame 2 stays locked.
		main.collectionCount = 25;
		main.curSeq = 1;
		for (byte i = 0; i < 3; i++) {
			XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo tier = new XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo();
			tier.seq = i;
			tier.price = (uint)(10 * (i + 1));
			tier.rewardType = 1;
			tier.rewardParam = 5;
			main.vecRewardInfo.Add(tier);
		}
		Deliver(main);
		Assert.True(frames[0]._received.gameObject.activeSelf);
		Assert.True(frames[1]._mainButton.controlIsEnabled);
		Assert.False(frames[2]._mainButton.controlIsEnabled);

		XXP_TELRERO_V31_6_ExchangeBlockCollectionToC exchanged = new XXP_TELRERO_V31_6_ExchangeBlockCollectionToC();
		exchanged.rewardType = 1;
		exchanged.rewardParam = 5;
		// The exchange moves curSeq to 2 with 5 left: frame 1 now shows received, frame 2 opens
		// and the bell count reads 5.
		exchanged.curSeq = 2;
		exchanged.collectionCount = 5;
		Deliver(exchanged);

		Assert.Equal(5, LpBlockCollectionEvent_Cosmos.pInstance.BellCount);
		Assert.True(frames[1]._received.gameObject.activeSelf);
		Assert.True(frames[2]._mainButton.controlIsEnabled);
	}

	[Fact]
	public void CandyGoalPassedCountsAsComplete()
	{
		Host.Reset();
		DeleteCandyEventPopup popup = new GameObject("DeleteCandyEvent").AddComponent<DeleteCandyEventPopup>();
		XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC main = new XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC();
		main.goalPoint = 100;
		// A point total of 120, past the goal of 100, still marks the popup as complete.
		main.curPoint = 120;
		popup.CandyEventMain(main);
		Assert.True(popup._checked.activeSelf);
	}
}
