// The class Caramel lives in this file and not in Caramel.cs: CARAMEL.cs is beside it, and the two
// names are the same file on a case-insensitive file system.
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The client framework's state: the signed-in user, the lobbies, the joined lobby, the handlers
/// the screens register, the flavors (events) in progress and the last error. Its controller does
/// the talking to the server; Update pumps the controller, then fires OnUpdate, every frame.
/// </summary>
public class Caramel : MonoBehaviour {
	public delegate void Handler();
	public delegate void Handler<TArg>(TArg arg);
	public delegate void Handler<TArg0, TArg1>(TArg0 arg0, TArg1 arg1);

	public enum SNS {
		Line
	}
	public enum Error {
		None, NotConnected, LoginFailed, JoinFailed, ServerFailure, ProtocolNotFound
	}
	public enum Domain {
		Client, Server
	}

	public static Caramel instance { get; private set; }

	public CaramelController _controller;
	public CaramelController controller {
		get { return _controller; }
	}

	public User user = User._empty;
	public string ticket = string.Empty;

	public Table<uint, Lobby> lobbies = new Table<uint, Lobby>();
	public Lobby joinedLobby;
	public Room joinedRoom;
	public List<User> friends = new List<User>();
	public int roomIndex;
	public int roomCount;

	public Handler OnUpdate = DefaultHandler();
	public Handler OnUpdateLobbies = DefaultHandler();
	public Handler<string> OnLogin = DefaultHandler<string>();
	public Handler<Lobby> OnJoinLobby = DefaultHandler<Lobby>();
	public Handler<XDR.IMessage[]> OnRelayLobby = DefaultHandler<XDR.IMessage[]>();
	public Handler<Flavor> OnFlavor = DefaultHandler<Flavor>();
	public Handler<int, string> OnLog = DefaultHandler<int, string>();

	public Dictionary<int, Type> protocols = new Dictionary<int, Type>();

	public Error error { get; private set; }
	public int intError { get; private set; }
	public Domain errorDomain { get; private set; }
	public bool noError {
		get { return error == Error.None; }
	}

	private List<Flavor> _flavors = new List<Flavor>();
	private HashSet<SNS> _signedIn = new HashSet<SNS>();

	void Awake() {
		instance = this;
		// Every message class is registered by its nMsgID, so LoadMessages knows each id.
		foreach (Type type in typeof(Caramel).Assembly.GetTypes()) {
			if (!type.IsAbstract && type.GetField("nMsgID") != null) {
				CaramelBehaviour.AddProtocol(type);
			}
		}
		OnLog = delegate(int level, string message) {
			Logger.Log("[caramel] " + message);
		};
		_controller = gameObject.AddComponent<CaramelController>();
	}

	void Update() {
		_controller.Pump();
		OnUpdate();
	}

	void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}

	public bool SignedinAs(SNS sns) {
		return _signedIn.Contains(sns);
	}
	public void SetSignedIn(SNS sns, bool signedIn) {
		if (signedIn) _signedIn.Add(sns);
		else _signedIn.Remove(sns);
	}

#region Flavors
	public Flavor GetFlavor(string kind) {
		return _flavors.Find(f => f.kind == kind);
	}
	public bool HasFlavor(string kind) {
		return GetFlavor(kind) != null;
	}
	/// <summary>
	/// Starts a flavor of this kind unless one is in progress; the handlers see it active.
	/// </summary>
	public Flavor RaiseFlavor(string kind, params object[] ingredients) {
		Flavor flavor = GetFlavor(kind);
		if (flavor == null) {
			flavor = new Flavor(kind, ingredients);
			flavor.active = true;
			_flavors.Add(flavor);
			OnFlavor(flavor);
		}
		return flavor;
	}
	/// <summary>
	/// Ends the flavor of this kind in progress; the handlers see it gone.
	/// </summary>
	public void EndFlavor(string kind) {
		Flavor flavor = GetFlavor(kind);
		if (flavor != null) {
			_flavors.Remove(flavor);
			flavor.gone = true;
			OnFlavor(flavor);
		}
	}
#endregion
#region Errors
	public void SetError(Error e, string code, string message) {
		SetError(e, Domain.Client, (int) e, code + " " + message);
	}
	public void SetError(Error e, Domain domain, int code, string message) {
		error = e;
		intError = code;
		errorDomain = domain;
		if (e != Error.None) {
			OnLog(1, "error " + e + " (" + domain + " " + code + "): " + message);
		}
	}
	public void ClearError() {
		SetError(Error.None, Domain.Client, 0, null);
	}
#endregion
#region Handlers
	static void Nothing() {}
	static void Nothing<TArg>(TArg arg) {}
	static void Nothing<TArg0, TArg1>(TArg0 arg0, TArg1 arg1) {}

	public static Handler DefaultHandler() {
		return Nothing;
	}
	public static Handler<TArg> DefaultHandler<TArg>() {
		return Nothing<TArg>;
	}
	public static Handler<TArg0, TArg1> DefaultHandler<TArg0, TArg1>() {
		return Nothing<TArg0, TArg1>;
	}
	/// <summary>
	/// True when the chain holds nothing but the default handler.
	/// </summary>
	public static bool IsEmptyHandler(Delegate handler) {
		if (handler == null) {
			return true;
		}
		foreach (Delegate item in handler.GetInvocationList()) {
			if (item.Method.DeclaringType != typeof(Caramel) || item.Method.Name != "Nothing") {
				return false;
			}
		}
		return true;
	}
#endregion
}
