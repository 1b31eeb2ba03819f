using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The puzzle play: the game root as the scene holds it, started as the lobby's single play starts
// it (SwitchToGame), run on the host clock with swaps delivered as a user's drag delivers them.
[Collection("Scene")]
public class PlayTests
{
	const float Frame = 1f / 30f;

	/// <summary>
	/// The game as Bootstrap starts it, past the tutorial plays (a count the server's main UI reply
	/// gives), then the lobby's single play start.
	/// </summary>
	static Stage Start(MinimonList lead = MinimonList.None)
	{
		Host.Reset();
		Random.InitState(5);
		new GameObject("Bootstrap").AddComponent<Bootstrap>();
		typeof(LpLobbyControl).GetProperty("playCount").SetValue(LpLobbyControl.instance, 10u);
		Host.Step(Frame);

		CaramelBehaviour.SwitchToGame(CalvirixItem.None, lead, MinimonList.None, new bool[4], new bool[4], new bool[4], new bool[4], 0,
			new float[4], new uint[] { 2500, 2500, 2500, 2500, 2500, 2500, 2500 }, 0, 0, -4);
		Stage stage = StageControl.instance._stage;
		Run(() => stage.updatingTimer, 60f);
		return stage;
	}

	static void Run(System.Func<bool> until, float seconds)
	{
		for (float t = 0; t < seconds && !until(); t += Frame) Host.Step(Frame);
	}

	static bool Settled(Stage stage)
	{
		return Jewel.board.Cast<Jewel>().All(j => j && j.pLanded && !j.swapping) && !stage.hasFreeJewels;
	}

	/// <summary>
	/// The first pair whose swap makes a match, as a user's drag would pick it.
	/// </summary>
	static Stage.Swap Move()
	{
		foreach (Jewel j in Jewel.board)
			foreach (Jewel n in new[] { j.right, j.bottom })
				if (n && j.HitTest(n)) return new Stage.Swap(j, n);
		return null;
	}

	/// <summary>
	/// A user's drag from one jewel onto its neighbour: a touch begins on the first, moves onto the
	/// second and ends there, a frame each.
	/// </summary>
	static void Drag(Stage.Swap move)
	{
		foreach (var touch in new[] { (move.lhs, TouchPhase.Began), (move.rhs, TouchPhase.Moved), (move.rhs, TouchPhase.Ended) }) {
			Host.Touches.Clear();
			Host.Touches.Add(new Touch { position = touch.Item1.transform.position, phase = touch.Item2 });
			Host.Step(Frame);
		}
		Host.Touches.Clear();
	}

	static void Swap(Stage stage)
	{
		Run(() => Settled(stage), 5f);
		Drag(Move());
		Run(() => Settled(stage), 5f);
	}

	[Fact]
	public void ASwapScoresItsMatch()
	{
		Stage stage = Start();
		Assert.NotNull(Move());
		int before = Scoreboard.instance.score;
		Swap(stage);
		Assert.True(Scoreboard.instance.score >= before + 250, "score " + Scoreboard.instance.score);
	}

	[Fact]
	public void AHyperBlockInTheMatchFires()
	{
		Stage stage = Start();
		Run(() => Settled(stage), 5f);
		Stage.Swap move = Move();
		move.lhs.Hyperize(Equipment.Hyper1);
		move.rhs.Hyperize(Equipment.Hyper1);
		int before = Scoreboard.instance.score;
		Drag(move);
		System.Func<int> fired = () => ((List<ushort>)typeof(Scoreboard).GetField("_hyperBlockCounts",
			System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Scoreboard.instance)).Sum(n => n);
		Run(() => fired() > 0 && Settled(stage), 10f);
		Assert.True(fired() >= 1);
		Assert.True(Scoreboard.instance.score > before + 250, "score " + Scoreboard.instance.score);
	}

	[Fact]
	public void ALeadMinimonsRefreshBombClearsTheBoardForScore()
	{
		Stage stage = Start(MinimonList.Combie);
		Run(() => Jewel.board[6, 6] && Jewel.board[6, 6].refresh, 5f);
		Jewel bomb = Jewel.board[6, 6];
		Assert.True(bomb.refresh);
		int before = Scoreboard.instance.score;
		bomb.Touch();
		Run(() => Scoreboard.instance.score > before && Settled(stage) && stage.inputEnabled, 10f);
		Assert.True(Scoreboard.instance.score >= before + 49 * 500, "score " + Scoreboard.instance.score);
	}

	[Fact]
	public void TheEndOfThePlaySendsTheSingleResult()
	{
		Stage stage = Start();
		Swap(stage);
		Run(() => Scoreboard.instance.HasMessage(typeof(XXP_TELRERO_V40_0_SinglePlayResultToS)), 90f);
		Assert.True(Scoreboard.instance.HasMessage(typeof(XXP_TELRERO_V40_0_SinglePlayResultToS)));
	}

	/// <summary>
	/// Repaints the settled board with four colours in 2x2 tiles (no run anywhere), then paints the
	/// given cells with colour 4.
	/// </summary>
	static int Judge(params int[] cells)
	{
		Stage stage = Start();
		Run(() => Settled(stage), 5f);
		foreach (Jewel j in Jewel.board) {
			j.category = (Jewel.Category)(j.x % 2 + 2 * (j.y % 2));
			j.Dispatch(true);
		}
		for (int i = 0; i < cells.Length; i += 2) Jewel.board[cells[i], cells[i + 1]].category = (Jewel.Category)4;
		int before = Scoreboard.instance.score;
		HashSet<Jewel> bangs;
		Assert.True(StageControl.instance._stage.judge.Query(out bangs));
		StageControl.instance._stage.judge.Record();
		return Scoreboard.instance.score - before;
	}

	static int Hypers(Equipment e)
	{
		return Jewel.board.Cast<Jewel>().Count(j => (j.equipped & Equipment.Hyper) == e);
	}

	[Fact]
	public void TheJudgeScoresEachRunByItsShape()
	{
		Assert.Equal(250, Judge(0, 0, 1, 0, 2, 0));
		Assert.Equal(0, Hypers(Equipment.Hyper1));
		Assert.Equal(500, Judge(0, 0, 1, 0, 2, 0, 3, 0));
		Assert.Equal(1, Hypers(Equipment.Hyper1));
		Assert.Equal(700, Judge(0, 0, 1, 0, 2, 0, 3, 0, 4, 0));
		Assert.Equal(1, Hypers(Equipment.Hyper2));
		// an L of two runs sharing the corner is one merged match
		Assert.Equal(900, Judge(0, 0, 1, 0, 2, 0, 0, 1, 0, 2));
		Assert.Equal(1, Hypers(Equipment.Hyper2));
	}
}
