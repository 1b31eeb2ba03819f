using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The game as the host runs it: the game server stand-in on a free port, the boot object, frames on
/// the engine clock, and the login that reaches the lobby's main screen; the replies the lobby gets
/// are kept.
/// </summary>
public abstract class Session : IDisposable
{
	protected readonly GameServer _server = new GameServer(0);
	protected readonly List<XDR.IMessage> _replies = new List<XDR.IMessage>();
	protected LpLobbyControl _lobby;

	public void Dispose()
	{
		_server.Stop();
	}

	protected static bool Run(Func<bool> done)
	{
		for (int frame = 0; frame < 600 && !done(); frame++)
		{
			Host.Step(1f / 30f);
			Thread.Sleep(2);
		}
		return done();
	}

	/// <summary>The start as Bootstrap builds it.</summary>
	protected LpLobbyControl Start()
	{
		Host.Reset();
		new GameObject("Bootstrap").AddComponent<Bootstrap>();
		Caramel.instance.controller._port = _server.Port;
		_lobby = LpLobbyControl.instance;
		Assert.True(Run(() => !Bootstrap.mainLoadingBrown.gameObject.activeSelf));
		return _lobby;
	}

	/// <summary>
	/// The login as far as the main screen, its ranking and its league info, which the login's own
	/// messages precede; the replies kept start after it.
	/// </summary>
	protected LpLobbyControl LogIn()
	{
		Start();
		CaramelBehaviour.AddHandler<XDR.IMessage[]>(ref Caramel.instance.OnRelayLobby, _replies.AddRange);
		_lobby.OnEnterButtonClicked();
		Assert.True(Run(() => _lobby.pCurrState == LobbyState.Main && _lobby._rankingList.Count > 0 && _replies.Exists(m => m is XXP_TELRERO_V30_9_LeagueInfoToC)));
		Host.Step(1f / 30f);
		_replies.Clear();
		return _lobby;
	}

	/// <summary>The first reply of that class the lobby got, once the lobby has handled it.</summary>
	protected T Reply<T>() where T : XDR.IMessage
	{
		Assert.True(Run(() => _replies.Exists(m => m is T)));
		Host.Step(1f / 30f);
		return (T)_replies.Find(m => m is T);
	}

	/// <summary>The queued popups (the login's, a play's) all shown at once.</summary>
	protected static void Dismiss()
	{
		while (Caramel.instance.controller.PumpNotification()) { }
	}

	protected static void Okay()
	{
		Assert.True(YesNoDialog.instance.gameObject.activeSelf);
		YesNoDialog.instance.SendMessage("OnOkay");
	}
}
