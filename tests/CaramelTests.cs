/*
 * Tests Caramel's connection layer against a GameServer on a local port, without the lobby scene.
 * The constructor chains the handlers so a login requests the lobby list, the list joins the first
 * lobby together with a language request, and the join and each relayed batch are captured in
 * _joined and _relayed. StepUntil alternates frame steps with real sleeps so replies coming off
 * the socket are handled between frames.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

[Collection("Scene")]
public class CaramelTests : IDisposable
{
	readonly GameServer _server = new GameServer(0);
	readonly Caramel _caramel;
	Lobby _joined;
	XDR.IMessage[] _relayed;

	public CaramelTests()
	{
		Host.Reset();
		_caramel = new GameObject("Caramel").AddComponent<Caramel>();
		// The controller connects to whatever port the server reports, set before any login
		// starts.
		_caramel.controller._port = _server.Port;
		// Login leads straight to the lobby list and the list to joining its first lobby with the
		// language request, whose reply later shows among the lobby's extras.
		CaramelBehaviour.AddHandler<string>(ref _caramel.OnLogin, ticket => _caramel.controller.XLobbyList(10));
		CaramelBehaviour.AddHandler(ref _caramel.OnUpdateLobbies, () => _caramel.controller.XLobbyJoin(_caramel.lobbies.Keys[0],
			CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V4_ClientLanguageToS), "userNo", _caramel.user._number, "langType", (sbyte) 2)));
		CaramelBehaviour.AddHandler<Lobby>(ref _caramel.OnJoinLobby, lobby => _joined = lobby);
		CaramelBehaviour.AddHandler<XDR.IMessage[]>(ref _caramel.OnRelayLobby, messages => _relayed = messages);
	}

	public void Dispose()
	{
		_server.Stop();
		// Replies.PACK is static and the login test lowers it, so it is put back here for the
		// tests that follow.
		Replies.PACK = 256;
	}

	static bool StepUntil(Func<bool> done)
	{
		// At most 1000 rounds of a 0.02 s step and a 5 ms sleep; the condition is checked once
		// more at the end so the last step counts.
		for (int i = 0; i < 1000 && !done(); i++) {
			Host.Step(0.02f);
			Thread.Sleep(5);
		}
		return done();
	}

	void Join()
	{
		_caramel.controller.LaunchLogin();
		Assert.True(StepUntil(() => _joined != null));
	}

	[Fact]
	public void LoginJoinsALobbyWithTheMainUIAndRelaysARequest()
	{
		_caramel.controller.LaunchLogin();
		// The Logging.In flavour is set while the login is under way and gone once the lobby is
		// joined.
		Assert.True(_caramel.HasFlavor("Logging.In"));
		Assert.True(StepUntil(() => _joined != null));

		Assert.False(_caramel.HasFlavor("Logging.In"));
		Assert.True(_caramel.SignedinAs(Caramel.SNS.Line));
		Assert.NotEqual(0L, _caramel.user._number);
		Assert.Same(_joined, _caramel.joinedLobby);
		XDR.IMessage main;
		// The join's MainUI reply is kept among the lobby's extras under its message id, with an
		// hp of 5.
		Assert.True(_joined._extras.TryGetValue(XXP_TELRERO_V30_9_MainUIToC.nMsgID, out main));
		Assert.Equal(5, ((XXP_TELRERO_V30_9_MainUIToC) main).myInfo.hp);
		Assert.True(_joined._extras.ContainsKey(XXP_TELRERO_V4_ClientLanguageToC.nMsgID));

		// The reply comes deflated in an XXP_COMM_CompressMsgListToC.
		Replies.PACK = 0;
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_FriendRankingToS), "userNo", _caramel.user._number, "isSingleMode", true));
		Assert.True(_caramel.noError);
		Assert.True(StepUntil(() => _relayed != null));
		// One request gives exactly one relayed reply, and the ranking includes the user itself.
		XXP_TELRERO_V41_0_FriendRankingToC ranking = Assert.IsType<XXP_TELRERO_V41_0_FriendRankingToC>(Assert.Single(_relayed));
		Assert.Contains(ranking.friendRankingList, r => r.userNo == _caramel.user._number);
	}

	[Fact]
	public void RefusedLoginEndsLoggingInWithTheServersError()
	{
		List<Flavor> flavors = new List<Flavor>();
		CaramelBehaviour.AddHandler<Flavor>(ref _caramel.OnFlavor, flavors.Add);
		bool loggedIn = false;
		CaramelBehaviour.AddHandler<string>(ref _caramel.OnLogin, ticket => loggedIn = true);
		// An empty device id makes the server refuse the login: the login handler never runs and
		// the error comes back as a server-side LoginFailed with no ticket.
		_caramel.controller._deviceId = string.Empty;

		_caramel.controller.LaunchLogin();
		Assert.True(StepUntil(() => !_caramel.HasFlavor("Logging.In")));

		Assert.False(loggedIn);
		Assert.Equal(Caramel.Error.LoginFailed, _caramel.error);
		Assert.Equal(Caramel.Domain.Server, _caramel.errorDomain);
		Assert.Equal(0x10000004, _caramel.intError);
		Assert.Equal(string.Empty, _caramel.ticket);
		// Two flavour events arrive, the second reporting Logging.In gone.
		Assert.True(flavors.Count == 2 && flavors[1].kind == "Logging.In" && flavors[1].gone);
	}

	[Fact]
	public void UnknownRequestGetsTheErrorReplyAndStopsTheQueue()
	{
		Join();
		// A request the server has no handler for is answered with XXP_COMM_FailToC naming the
		// failed message id, which sets the client's ServerFailure error.
		_caramel.controller.XLobbyRelay(new XXP_LBBY_UpdateHSPInfoToS());
		Assert.True(StepUntil(() => _relayed != null));

		XXP_COMM_FailToC fail = Assert.IsType<XXP_COMM_FailToC>(Assert.Single(_relayed));
		Assert.Equal(XXP_LBBY_UpdateHSPInfoToS.nMsgID, fail.nFailedMsgID);
		Assert.False(_caramel.noError);
		Assert.Equal(Caramel.Error.ServerFailure, _caramel.error);
	}

	[Fact]
	public void PurchaseStaysUnpaidUntilTheTestPays()
	{
		Join();
		_caramel.controller.LaunchPurchase("ruby_10");
		_caramel.controller.XShopDeliver();
		// Twenty frames give the unpaid purchase time to deliver; nothing is relayed, so it stays
		// unpaid.
		for (int i = 0; i < 20; i++) {
			Host.Step(0.02f);
			Thread.Sleep(5);
		}
		Assert.Null(_relayed);

		// PayNext lets the following purchase through; a new purchase is launched and its delivery
		// brings the ruby balance to 1010.
		Billing.PayNext();
		_caramel.controller.LaunchPurchase("ruby_10");
		_caramel.controller.XShopDeliver();
		Assert.True(StepUntil(() => _relayed != null));
		Assert.Equal(1010u, Assert.IsType<XXP_TELRERO_BuyCashItemInShopToC>(Assert.Single(_relayed)).cash);
	}

	[Fact]
	public void LostConnectionRaisesDisconnectedAndTryConnectRestoresTheLobby()
	{
		Join();
		uint lobby = _joined._id;
		// Dropping the connection raises Disconnected.Lobby and clears the joined lobby;
		// TryConnect's success callback runs once the same lobby id is joined again.
		_server.Drop();
		Assert.True(StepUntil(() => _caramel.HasFlavor("Disconnected.Lobby")));
		Assert.Null(_caramel.joinedLobby);

		_joined = null;
		bool restored = false;
		_caramel.controller.TryConnect(() => restored = true, null);
		Assert.True(StepUntil(() => restored));
		Assert.False(_caramel.HasFlavor("Disconnected.Lobby"));
		Assert.Equal(lobby, _caramel.joinedLobby._id);
	}
}
