/*
 * Drives a logged-in lobby and checks its state after the server's replies. Login is checked for
 * hearts, level and the friend ranking. A play start is followed through the item state into the
 * game root. A destroyed lobby must leave the relay, a league play's hearts come from the reply,
 * and a recent play's lobby is rejoined through saved preferences. Conditions that need later
 * frames are polled with Run rather than read at once.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Scene")]
public class LobbyTests : Session
{
	[Fact]
	public void LoginListsTheLobbiesJoinsOneAndShowsTheMainUIAndTheFriendRanking()
	{
		LpLobbyControl lobby = LogIn();

		Assert.Equal(LoginState.Succeeded, lobby.loginState);
		// A new login holds five hearts; the league test below lowers this to three, so its five
		// can only come from a reply.
		Assert.Equal(5, lobby._hearts.count);
		Assert.Equal("1", lobby._level.Text);
		Assert.Equal(6, lobby._rankingList.Count);	// three friends, the event friend, the user's row and the add-friend row
		// The user's row is at index 3 of the six rows.
		Assert.Equal(3, lobby._rankingList.MyIndex);
	}

	[Fact]
	public void PlayStartsTheGameAfterTheServersMainPlayAndPreSinglePlayReplies()
	{
		LpLobbyControl lobby = LogIn();

		// The first click moves the lobby to the item state; the same click from that state starts
		// the game.
		lobby.OnPlayButtonClicked();
		Assert.True(Run(() => lobby.pCurrState == LobbyState.Item));
		lobby.OnPlayButtonClicked();
		Assert.True(Run(() => CaramelBehaviour.gameRoot.activeSelf));

		// An empty startup sequence means every login step finished, and gameSequence is 1 after
		// this one start.
		Assert.Empty(lobby.startupSequence);
		Assert.Equal(1u, lobby.gameSequence);
	}

	[Fact]
	public void ADestroyedLobbyNoLongerTakesTheRelayedReplies()
	{
		LpLobbyControl lobby = Start();

		UnityEngine.Object.Destroy(lobby.gameObject);
		// Destroy takes effect at the end of a frame, so one host step is needed before the relay
		// is inspected.
		Host.Step(1f / 30f);

		Delegate relay = Caramel.instance.OnRelayLobby;
		// The relay may be null once its last handler leaves; otherwise no entry in its invocation
		// list may target the destroyed lobby.
		Assert.True(relay == null || Array.TrueForAll(relay.GetInvocationList(), d => d.Target != (object)lobby));
	}

	[Fact]
	public void ALeaguePlayStartsTheGameWithTheHeartsOfTheServersReply()
	{
		LpLobbyControl lobby = LogIn();
		lobby._hearts.SetCount(3);

		lobby.OnLeaguePlayButtonClicked();
		Assert.True(Run(() => lobby.pCurrState == LobbyState.Item));
		lobby.OnPlayButtonClicked();
		Assert.True(Run(() => CaramelBehaviour.gameRoot.activeSelf));

		Assert.Empty(lobby.startupSequence);
		Assert.Equal(5, lobby._hearts.count);
	}

	[Fact]
	public void ALoginSoonAfterAPlayJoinsThePlaysLobbyAgain()
	{
		// A temporary preferences file keeps the saved lobby keys out of other tests; the finally
		// block deletes it and clears the path.
		Host.PlayerPrefsPath = Path.GetTempFileName();
		try
		{
			LogIn();
			uint drawn = Caramel.instance.joinedLobby._id;
			// A play started a minute ago in the other lobby left its id and time.
			uint played = Caramel.instance.lobbies.Keys[0] == drawn ? Caramel.instance.lobbies.Keys[1] : Caramel.instance.lobbies.Keys[0];
			PlayerPrefs.SetString("LastLobby", played.ToString());
			PlayerPrefs.SetString("LastLobbyTime", DateTime.Now.AddMinutes(-1).ToString());
			// Quitting the host ends this session, so the second LogIn starts over and reads the
			// saved lobby and time.
			Host.Quit();

			LogIn();
			Assert.Equal(played, Caramel.instance.joinedLobby._id);
		}
		finally
		{
			File.Delete(Host.PlayerPrefsPath);
			Host.PlayerPrefsPath = null;
		}
	}
}
