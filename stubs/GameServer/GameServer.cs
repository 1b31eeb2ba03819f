// Game server stand-in: what the client's jobs need of the game server, on loopback TCP.
//
// Frames both ways: int32 big-endian length of what follows, a kind byte, then the payload.
//   1 login  client: SaveMessages(XXP_LBBY_TicketLoginToS)
//            server: SaveMessages(XXP_LBBY_TicketLoginToC) or SaveMessages(XXP_COMM_FailToC)
//   2 list   client: uint32 lobby type
//            server: int32 count, then per lobby uint32 id, string name, int64 group id,
//                    string group name, uint32 users, uint32 maximum (XDR scalars and strings)
//   3 join   client: uint32 lobby id, SaveMessages(payload messages)
//            server: uint32 lobby id, SaveMessages(the join's extras) or of XXP_COMM_FailToC
//   4 relay  client: SaveMessages(requests)   server: SaveMessages(replies), those over
//            Replies.PACK bytes deflated together in one XXP_COMM_CompressMsgListToC
//   5 deliver client: string item, uint64 gift-to (a paid store receipt)
//            server: a relay frame with XXP_TELRERO_BuyCashItemInShopToC (a coupon product:
//                    XXP_LINEPANGPANG_V21_CouponCoinToC)
// After a join, relay or deliver, what the server sends on its own goes out in a relay frame.
// Start: GameServer [port]; without a port, the port of 002_Skills/Resources/CaramelSettings.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using XDR;
using XDR.Translator;

public class GameServer
{
	public const byte LOGIN = 1, LIST = 2, JOIN = 3, RELAY = 4, DELIVER = 5;

	// XDoraError.InvalidRequest: the login carries no device id.
	const uint INVALID_REQUEST = 0x10000000 + 4;

	TcpListener _listener;
	readonly Dictionary<string, Member> _members = new Dictionary<string, Member>();
	readonly List<TcpClient> _clients = new List<TcpClient>();
	readonly object _lock = new object();

	public int Port
	{
		get { return ((IPEndPoint) _listener.LocalEndpoint).Port; }
	}

	/// <summary>
	/// Listens on loopback at port (0: a free port) and serves each client on its own thread.
	/// </summary>
	public GameServer(int port)
	{
		_listener = new TcpListener(IPAddress.Loopback, port);
		_listener.Start();
		Thread thread = new Thread(Accept);
		thread.IsBackground = true;
		thread.Start();
	}

	public void Stop()
	{
		_listener.Stop();
		Drop();
	}

	/// <summary>
	/// Cuts every client's connection; the server goes on listening.
	/// </summary>
	public void Drop()
	{
		lock (_lock) {
			foreach (TcpClient client in _clients) client.Close();
			_clients.Clear();
		}
	}

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : SettingsPort();
		GameServer server = new GameServer(port);
		Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Port);
		Thread.Sleep(Timeout.Infinite);
	}

	static int SettingsPort()
	{
		for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent) {
			string path = Path.Combine(dir.FullName, "002_Skills", "Resources", "CaramelSettings.txt");
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					if (line.StartsWith("port=")) return int.Parse(line.Substring(5).Trim());
				}
			}
		}
		throw new FileNotFoundException("CaramelSettings.txt with a port= line");
	}

	void Accept()
	{
		try {
			while (true) {
				TcpClient client = _listener.AcceptTcpClient();
				lock (_lock) _clients.Add(client);
				Thread thread = new Thread(() => Serve(client));
				thread.IsBackground = true;
				thread.Start();
			}
		}
		catch (SocketException) {
		}
		catch (ObjectDisposedException) {
		}
		catch (InvalidOperationException) {
		}
	}

	void Serve(TcpClient client)
	{
		Member member = null;
		using (client) {
			try {
				NetworkStream stream = client.GetStream();
				BinaryReader reader = new BinaryReader(stream);
				while (true) {
					int length = Serializer.LoadInt(reader);
					byte kind = reader.ReadByte();
					byte[] payload = reader.ReadBytes(length - 1);
					if (payload.Length != length - 1) break;
					lock (_lock) {
						Handle(stream, kind, payload, ref member);
					}
				}
			}
			catch (IOException) {
			}
			catch (ObjectDisposedException) {
			}
		}
	}

	void Handle(Stream stream, byte kind, byte[] payload, ref Member member)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(payload));
		switch (kind) {
		case LOGIN:
			XXP_LBBY_TicketLoginToS login = (XXP_LBBY_TicketLoginToS) Replies.Load(payload)[0];
			if (string.IsNullOrEmpty(login.strDeviceId)) {
				Send(stream, LOGIN, CaramelBehaviour.SaveMessages(Replies.Fail(XXP_LBBY_TicketLoginToS.nMsgID, INVALID_REQUEST, "no device id")));
				break;
			}
			if (!_members.TryGetValue(login.strDeviceId, out member)) {
				member = new Member(1000001 + _members.Count);
				_members[login.strDeviceId] = member;
			}
			XXP_LBBY_TicketLoginToC ticket = new XXP_LBBY_TicketLoginToC();
			ticket.llSessionNo = member.number;
			Send(stream, LOGIN, CaramelBehaviour.SaveMessages(ticket));
			break;
		case LIST:
			uint type = Serializer.LoadUInt(reader);
			MemoryStream list = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(list);
			Serializer.SaveInt(writer, 2);
			for (uint id = 1; id <= 2; id++) {
				Serializer.SaveUInt(writer, type * 100 + id);
				Serializer.SaveString(writer, "Lobby " + id, "utf-8");
				Serializer.SaveLong(writer, type);
				Serializer.SaveString(writer, "Channel " + type, "utf-8");
				Serializer.SaveUInt(writer, (uint) _members.Count);
				Serializer.SaveUInt(writer, 1000);
			}
			Send(stream, LIST, list.ToArray());
			break;
		case JOIN:
			uint lobby = Serializer.LoadUInt(reader);
			MemoryStream join = new MemoryStream();
			Serializer.SaveUInt(new BinaryWriter(join), lobby);
			byte[] extras = member == null || lobby % 100 == 0 || lobby % 100 > 2
				? CaramelBehaviour.SaveMessages(Replies.Fail(XXP_LBBY_RoomInfoToC.nMsgID, INVALID_REQUEST, "no such lobby"))
				: CaramelBehaviour.SaveMessages(Replies.Join(member, Replies.Load(Rest(payload, 4))));
			join.Write(extras, 0, extras.Length);
			Send(stream, JOIN, join.ToArray());
			break;
		case RELAY:
			Send(stream, RELAY, CaramelBehaviour.SaveMessages(Replies.Pack(Replies.Relay(member, Replies.Load(payload)))));
			break;
		case DELIVER:
			string item = Serializer.LoadString(reader, "utf-8");
			Serializer.LoadULong(reader);
			Send(stream, RELAY, CaramelBehaviour.SaveMessages(Replies.Deliver(member, item)));
			break;
		}
		// What the server sends on its own follows, as a relay of its own.
		IMessage[] pushed = Replies.Pushed(member);
		if (pushed.Length > 0) Send(stream, RELAY, CaramelBehaviour.SaveMessages(Replies.Pack(pushed)));
	}

	static byte[] Rest(byte[] payload, int offset)
	{
		byte[] rest = new byte[payload.Length - offset];
		Array.Copy(payload, offset, rest, 0, rest.Length);
		return rest;
	}

	static void Send(Stream stream, byte kind, byte[] payload)
	{
		MemoryStream frame = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(frame);
		Serializer.SaveInt(writer, payload.Length + 1);
		writer.Write(kind);
		writer.Write(payload);
		stream.Write(frame.GetBuffer(), 0, (int) frame.Length);
	}
}
