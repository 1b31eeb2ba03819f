using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using XDR.Translator;

/// <summary>
/// Talks to the game server for Caramel: login, the lobby list, joining a lobby, relaying
/// messages, reconnecting; also purchases, sign-in, web pages, the popup queue and the native
/// key-path bridge. The server's host and port come from the text asset CaramelSettings.
///
/// Frames both ways: int32 big-endian length of what follows, a kind byte, then the payload.
/// Login, join and relay payloads carry CaramelBehaviour.SaveMessages bytes. Connecting and
/// reading run on a background thread; the frames received wait in a queue that Caramel's
/// Update hands to Pump, so every handler runs on the frame loop.
/// </summary>
public class CaramelController : MonoBehaviour {
	public enum ServerZone {
		ALPHA, REAL
	}

	public const byte LOGIN = 1, LIST = 2, JOIN = 3, RELAY = 4, DELIVER = 5;
	const byte CONNECTED = 0, CLOSED = 255;

	public ServerZone _serverZone = ServerZone.ALPHA;
	public string _clientVersion = "3.1.7";
	public string _buildTime = string.Empty;
	public int _logLevel;
	public string lineTicket;
	public string _host = "127.0.0.1";
	public int _port;
	public string _deviceId;

	public bool itemEnabled;
	public bool notificationEnabled = true;

	private Link _link;
	private Action _onConnected;
	private long _sessionNo;
	private uint _lastLobby;
	private XDR.IMessage[] _joinPayload = new XDR.IMessage[0];
	private Action _restored, _restoreFailed;

	static Caramel caramel {
		get { return Caramel.instance; }
	}

	void Awake() {
		// Lines of "key=value"; a missing asset leaves the defaults.
		TextAsset settings = Resources.Load("CaramelSettings") as TextAsset;
		if (settings != null) {
			foreach (string line in settings.text.Split('\n')) {
				string[] pair = line.Trim().Split(new char[]{'='}, 2);
				if (pair.Length < 2) continue;
				switch (pair[0].Trim()) {
				case "host": _host = pair[1].Trim(); break;
				case "port": _port = int.Parse(pair[1].Trim()); break;
				case "deviceId": _deviceId = pair[1].Trim(); break;
				case "clientVersion": _clientVersion = pair[1].Trim(); break;
				}
			}
		}
	}

	void OnDestroy() {
		if (_link != null) _link.Close();
	}

#region Connection
	/// <summary>
	/// One TCP connection; its thread connects, then reads frames into the inbox until the end.
	/// </summary>
	class Link {
		public readonly System.Collections.Concurrent.ConcurrentQueue<KeyValuePair<byte, byte[]>> inbox = new System.Collections.Concurrent.ConcurrentQueue<KeyValuePair<byte, byte[]>>();
		private TcpClient _client = new TcpClient();
		private NetworkStream _stream;
		public bool connected;

		public Link(string host, int port) {
			Thread thread = new Thread(delegate() { Run(host, port); });
			thread.IsBackground = true;
			thread.Start();
		}
		void Run(string host, int port) {
			try {
				_client.Connect(host, port);
				_stream = _client.GetStream();
				inbox.Enqueue(new KeyValuePair<byte, byte[]>(CONNECTED, null));
				BinaryReader reader = new BinaryReader(_stream);
				while (true) {
					int length = Serializer.LoadInt(reader);
					byte kind = reader.ReadByte();
					inbox.Enqueue(new KeyValuePair<byte, byte[]>(kind, reader.ReadBytes(length - 1)));
				}
			}
			catch (Exception) {
			}
			inbox.Enqueue(new KeyValuePair<byte, byte[]>(CLOSED, null));
		}
		public void Send(byte kind, byte[] payload) {
			MemoryStream frame = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(frame);
			Serializer.SaveInt(writer, payload.Length + 1);
			writer.Write(kind);
			writer.Write(payload);
			_stream.Write(frame.GetBuffer(), 0, (int) frame.Length);
		}
		public void Close() {
			_client.Close();
		}
	}

	void Connect(Action connected) {
		if (_link != null) _link.Close();
		_link = new Link(_host, _port);
		_onConnected = connected;
	}

	bool Send(byte kind, byte[] payload) {
		if (_link == null || !_link.connected) {
			return false;
		}
		try {
			_link.Send(kind, payload);
			return true;
		}
		catch (Exception) {
			return false;
		}
	}

	/// <summary>
	/// Handles the frames received since the last frame; called by Caramel's Update.
	/// </summary>
	public void Pump() {
		Link link = _link;
		KeyValuePair<byte, byte[]> frame;
		while (link != null && link == _link && link.inbox.TryDequeue(out frame)) {
			switch (frame.Key) {
			case CONNECTED:
				link.connected = true;
				_onConnected();
				break;
			case CLOSED:
				link.connected = false;
				_link = null;
				OnClosed();
				break;
			case LOGIN:
				OnLoginReply(CaramelBehaviour.LoadMessages(frame.Value));
				break;
			case LIST:
				OnListReply(frame.Value);
				break;
			case JOIN:
				OnJoinReply(frame.Value);
				break;
			case RELAY:
				OnRelayReply(CaramelBehaviour.LoadMessages(frame.Value));
				break;
			}
		}
		PumpTimers();
		if (notificationEnabled && (!_shown || !_shown.gameObject.activeSelf) && _notifications.Count > 0) {
			PumpNotification();
		}
	}

	void OnClosed() {
		caramel.OnLog(1, "connection closed");
		if (caramel.HasFlavor(Logging.In)) {
			caramel.SetError(Caramel.Error.NotConnected, _host, "port " + _port);
			caramel.EndFlavor(Logging.In);
		}
		if (caramel.joinedLobby != null) {
			_lastLobby = caramel.joinedLobby._id;
			caramel.joinedLobby = null;
			caramel.RaiseFlavor(Disconnected.Lobby, Disconnected.LastLobby, _lastLobby);
		}
		RestoreFailed();
	}
#endregion
#region Login, lobby list and join
	public void LaunchLogin() {
		if (caramel.HasFlavor(Logging.In)) {
			return;
		}
		caramel.RaiseFlavor(Logging.In);
		// The sign-in stand-in gives the ticket of the local user.
		lineTicket = SignIn.Ticket(Caramel.SNS.Line.ToString());
		Connect(SendLogin);
	}

	void SendLogin() {
		string[] version = _clientVersion.Split('.');
		XXP_LBBY_TicketLoginToS login = new XXP_LBBY_TicketLoginToS();
		login.nMajorVer = version.Length > 0 ? int.Parse(version[0]) : 0;
		login.nMinorVer = version.Length > 1 ? int.Parse(version[1]) : 0;
		login.nBuildNo = version.Length > 2 ? int.Parse(version[2]) : 0;
		login.llSessionNo = _sessionNo;
		login.strOSName = Environment.OSVersion.Platform.ToString();
		login.strDeviceId = _deviceId;
		Send(LOGIN, CaramelBehaviour.SaveMessages(login));
	}

	void OnLoginReply(XDR.IMessage[] messages) {
		XDR.IMessage reply = messages != null ? messages[0] : null;
		if (reply is XXP_LBBY_TicketLoginToC) {
			// The session number the server gives is the member number of the user.
			_sessionNo = ((XXP_LBBY_TicketLoginToC) reply).llSessionNo;
			caramel.user = new User(_sessionNo);
			caramel.ticket = lineTicket;
			caramel.SetSignedIn(Caramel.SNS.Line, !string.IsNullOrEmpty(lineTicket));
			caramel.ClearError();
			caramel.EndFlavor(Logging.In);
			if (_restored != null && caramel.lobbies.ContainsKey(_lastLobby)) {
				XLobbyJoin(_lastLobby, _joinPayload);
			}
			else {
				Action restored = _restored;
				_restored = _restoreFailed = null;
				if (restored != null) restored();
				caramel.OnLogin(caramel.ticket);
			}
			return;
		}
		XXP_COMM_FailToC failure = reply as XXP_COMM_FailToC;
		caramel.SetError(Caramel.Error.LoginFailed, Caramel.Domain.Server, failure != null ? (int) failure.nFailCode : 0, failure != null ? failure.strMessage : "no reply");
		caramel.EndFlavor(Logging.In);
		_link.Close();
		RestoreFailed();
		if (Bootstrap.Exists()) {
			CaramelBehaviour.ShowErrorDialog(failure != null ? failure.strMessage : StringValues.RequestFail, caramel.intError, delegate {
				Bootstrap.instance.GotoTitle();
			});
		}
	}

	public void XLobbyList(uint type) {
		MemoryStream payload = new MemoryStream();
		Serializer.SaveUInt(new BinaryWriter(payload), type);
		if (!Send(LIST, payload.ToArray())) {
			caramel.SetError(Caramel.Error.NotConnected, _host, "lobby list");
		}
	}

	/// <summary>
	/// The list: an int32 count, then per lobby its id, name, group id and name, users and maximum.
	/// </summary>
	void OnListReply(byte[] payload) {
		BinaryReader reader = new BinaryReader(new MemoryStream(payload));
		caramel.lobbies.Clear();
		for (int count = Serializer.LoadInt(reader); count > 0; count--) {
			Lobby lobby = new Lobby(_host, (uint) _port);
			lobby._id = Serializer.LoadUInt(reader);
			lobby._name = Serializer.LoadString(reader, "utf-8");
			lobby._group = Serializer.LoadLong(reader);
			lobby._groupName = Serializer.LoadString(reader, "utf-8");
			lobby._userCount = Serializer.LoadUInt(reader);
			lobby._userMax = Serializer.LoadUInt(reader);
			caramel.lobbies[lobby._id] = lobby;
		}
		caramel.OnUpdateLobbies();
	}

	public void XLobbyJoin(uint id, params XDR.IMessage[] payload) {
		_lastLobby = id;
		_joinPayload = payload;
		MemoryStream frame = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(frame);
		Serializer.SaveUInt(writer, id);
		writer.Write(CaramelBehaviour.SaveMessages(payload));
		if (!Send(JOIN, frame.ToArray())) {
			caramel.SetError(Caramel.Error.NotConnected, _host, "join " + id);
		}
	}

	/// <summary>
	/// The join reply: the lobby id, then the messages the join carries; a failure carries
	/// XXP_COMM_FailToC.
	/// </summary>
	void OnJoinReply(byte[] payload) {
		uint id = Serializer.LoadUInt(new BinaryReader(new MemoryStream(payload)));
		byte[] rest = new byte[payload.Length - 4];
		Array.Copy(payload, 4, rest, 0, rest.Length);
		XDR.IMessage[] extras = CaramelBehaviour.LoadMessages(rest);
		XXP_COMM_FailToC failure = Failure(extras);
		if (failure != null) {
			caramel.SetError(Caramel.Error.JoinFailed, Caramel.Domain.Server, (int) failure.nFailCode, failure.strMessage);
			RestoreFailed();
			return;
		}
		Lobby lobby;
		if (!caramel.lobbies.TryGetValue(id, out lobby)) {
			lobby = new Lobby(_host, (uint) _port);
			lobby._id = id;
			caramel.lobbies[id] = lobby;
		}
		lobby.SetExtras(extras);
		caramel.joinedLobby = lobby;
		caramel.ClearError();
		caramel.EndFlavor(Disconnected.Lobby);
		if (_restored != null) {
			Action restored = _restored;
			_restored = _restoreFailed = null;
			restored();
		}
		caramel.OnJoinLobby(lobby);
	}

	static XXP_COMM_FailToC Failure(XDR.IMessage[] messages) {
		if (messages != null) {
			foreach (XDR.IMessage message in messages) {
				if (message is XXP_COMM_FailToC) return (XXP_COMM_FailToC) message;
			}
		}
		return null;
	}
#endregion
#region Relay
	/// <summary>
	/// Sends the messages to the joined lobby; noError tells whether they went out.
	/// </summary>
	public void XLobbyRelay(params XDR.IMessage[] messages) {
		if (caramel.joinedLobby == null || !Send(RELAY, CaramelBehaviour.SaveMessages(messages))) {
			caramel.SetError(Caramel.Error.NotConnected, _host, "relay");
			return;
		}
		caramel.ClearError();
	}

	void OnRelayReply(XDR.IMessage[] messages) {
		XXP_COMM_FailToC failure = Failure(messages);
		if (failure != null) {
			caramel.SetError(Caramel.Error.ServerFailure, Caramel.Domain.Server, (int) failure.nFailCode, failure.strMessage);
		}
		if (messages != null) {
			caramel.OnRelayLobby(messages);
		}
	}
#endregion
#region Restoring
	/// <summary>
	/// Connects again, logs in with the last session and joins the last lobby with the same
	/// payload; then connected runs, or failed if any step fails.
	/// </summary>
	public void TryConnect(Action connected, Action failed) {
		_restored = connected != null ? connected : delegate {};
		_restoreFailed = failed;
		caramel.RaiseFlavor(Logging.In);
		Connect(SendLogin);
	}

	/// <summary>
	/// What runs once a lost connection is back: the busy indicator ends.
	/// </summary>
	public void OnRestored() {
		CaramelBehaviour.waiting = false;
	}

	public void CancelRestoring() {
		_restored = _restoreFailed = null;
	}

	void RestoreFailed() {
		Action failed = _restoreFailed;
		_restored = _restoreFailed = null;
		if (failed != null) failed();
	}
#endregion
#region Shop
	/// <summary>
	/// The store is the billing stand-in, which answers unpaid; nothing is granted here, only the
	/// server grants what a paid receipt bought (see XShopDeliver).
	/// </summary>
	public void LaunchPurchase(string item, ulong giftTo = 0, bool notify = false) {
		Billing.Receipt receipt = Billing.Purchase(item, giftTo);
		caramel.OnLog(1, string.Format("purchase {0} for {1}: {2}", item, giftTo, receipt.paid ? "paid" : "not paid"));
	}

	/// <summary>
	/// Hands each paid receipt the server has not seen to the server, which grants what it
	/// bought and answers through the relay.
	/// </summary>
	public void XShopDeliver() {
		foreach (Billing.Receipt receipt in Billing.Undelivered()) {
			MemoryStream payload = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(payload);
			Serializer.SaveString(writer, receipt.item, "utf-8");
			Serializer.SaveULong(writer, receipt.giftTo);
			if (Send(DELIVER, payload.ToArray())) {
				receipt.delivered = true;
			}
		}
	}

	public void LaunchSignin(Caramel.SNS sns) {
		caramel.RaiseFlavor(Loading.Social);
		lineTicket = SignIn.Ticket(sns.ToString());
		caramel.SetSignedIn(sns, !string.IsNullOrEmpty(lineTicket));
		caramel.EndFlavor(Loading.Social);
	}

	public void LaunchWeb(string title, string url) {
		caramel.OnLog(1, string.Format("web [{0}] {1}", title, url));
	}
#endregion
#region Notifications
	private Queue<KeyValuePair<Transform, Vector3>> _notifications = new Queue<KeyValuePair<Transform, Vector3>>();
	private Transform _shown;

	/// <summary>
	/// Queues a popup; it shows at position when no other queued popup is showing.
	/// </summary>
	public void PushNotification(Transform popup, Vector3 position) {
		_notifications.Enqueue(new KeyValuePair<Transform, Vector3>(popup, position));
	}

	/// <summary>
	/// The shown popup is done: shows the next one, if any, and tells whether it did.
	/// </summary>
	public bool PumpNotification() {
		_shown = null;
		while (_notifications.Count > 0) {
			KeyValuePair<Transform, Vector3> next = _notifications.Dequeue();
			if (!next.Key) continue;
			next.Key.localPosition = next.Value;
			next.Key.gameObject.SetActive(true);
			_shown = next.Key;
			return true;
		}
		return false;
	}
#endregion
#region Timers
	private SpriteText _heartLabel;
	private float _heartTime = -1f;
	private List<SpriteText> _friendRankingLabels, _dailyLeagueLabels;
	private float _friendRankingTime = -1f, _dailyLeagueTime = -1f;
	private int _shownSeconds = -1;

	/// <summary>
	/// Counts the seconds to the next heart down on the label; 0 or less stops the count.
	/// </summary>
	public void WaitForHeart(SpriteText label, int seconds) {
		_heartLabel = label;
		WaitForHeart(seconds);
	}
	public void WaitForHeart(int seconds) {
		_heartTime = seconds > 0 ? Time.time + seconds : -1f;
		_shownSeconds = -1;
	}

	/// <summary>
	/// The labels tell the time left to the ranking's reset; when it comes they are cleared.
	/// </summary>
	public void WaitForFriendRankingReset(List<SpriteText> labels, int seconds) {
		_friendRankingLabels = labels;
		_friendRankingTime = Time.time + seconds;
	}
	public void WaitForDailyLeagueRankingReset(List<SpriteText> labels, int seconds) {
		_dailyLeagueLabels = labels;
		_dailyLeagueTime = Time.time + seconds;
	}

	void PumpTimers() {
		if (_heartTime >= 0f && _heartLabel) {
			int left = Mathf.Max(0, Mathf.CeilToInt(_heartTime - Time.time));
			if (left != _shownSeconds) {
				_shownSeconds = left;
				_heartLabel.Text = string.Format("{0}:{1:00}", left / 60, left % 60);
			}
			if (left == 0) {
				_heartTime = -1f;
			}
		}
		if (_friendRankingTime >= 0f && Time.time >= _friendRankingTime) {
			_friendRankingTime = -1f;
			ClearLabels(_friendRankingLabels);
		}
		if (_dailyLeagueTime >= 0f && Time.time >= _dailyLeagueTime) {
			_dailyLeagueTime = -1f;
			ClearLabels(_dailyLeagueLabels);
		}
	}

	static void ClearLabels(List<SpriteText> labels) {
		foreach (SpriteText label in labels) {
			if (label) label.Text = string.Empty;
		}
	}
#endregion
#region Native bridge
	// The device's native services are not here: each call is logged and answers what a device
	// without them would, except text moderation, which passes every text as it is.
	private static Dictionary<int, string> _moderated = new Dictionary<int, string>();

	public static string CaramelString(string value, params long[] path) {
		Logger.Log("CaramelString " + value + " {" + string.Join(",", Array.ConvertAll(path, p => p.ToString())) + "}");
		string text;
		if (path.Length == 4 && path[0] == 14 && path[2] == 100 && _moderated.TryGetValue((int) path[3], out text)) {
			// 40: the text itself; 41: "0" (safe) then the text.
			return path[1] == 41 ? "0" + text : text;
		}
		return null;
	}

	public static int? CaramelInt(string value, params long[] path) {
		Logger.Log("CaramelInt " + value + " {" + string.Join(",", Array.ConvertAll(path, p => p.ToString())) + "}");
		if (path.Length == 3 && path[0] == 14) {
			int handle = _moderated.Count + 1;
			_moderated[handle] = value;
			return handle;
		}
		return null;
	}

	public static void InitLAN(string user, string phase, string language) {
		Logger.Log("InitLAN " + user + " " + phase + " " + language);
	}
	public static void LaunchLineShop(string packageID) {
		Logger.Log("LaunchLineShop " + packageID);
	}
	public static bool IsInstalledBundleId(string bundleId) {
		Logger.Log("IsInstalledBundleId " + bundleId);
		return false;
	}
	public static bool IsInstalledLineQ() {
		Logger.Log("IsInstalledLineQ");
		return false;
	}
	public static void ClickHelp() {
		Logger.Log("ClickHelp");
	}
	public static void ClickNoticeList() {
		Logger.Log("ClickNoticeList");
	}
	public static void ClickSpecificGoodsLawGuide() {
		Logger.Log("ClickSpecificGoodsLawGuide");
	}
	public static void ClickFundingLawGuide() {
		Logger.Log("ClickFundingLawGuide");
	}
#endregion
}
