/// <summary>
/// Carries league open flags, league periods stored as month and day bytes, and league states, as
/// XDR messages that all share one pattern. The score and mission descriptions have the same first
/// six fields in the same order, and the mission description appends a UTF-8 title at the end. The
/// channel reply writes its error code and then both descriptions as nested messages, score first.
/// Every class prefixes its fields with its identifier unless the sub-message flag is set, and
/// GetLength, Save and Load must walk the same fields in the same order.
/// </summary>
public sealed class XXP_TELRERO_V8_OpenLeagueToC : XDR.IMessage
{
	public const int nMsgID = 148881466;
	private bool bSubMessageFlag;	
	/// <summary>
	/// Both flags are written and read as booleans, score flag first. Load assigns both, replacing
	/// any earlier values.
	/// </summary>
	public bool openScoreLeague = false;	
	public bool openMissionLeague = false;	

	public XXP_TELRERO_V8_OpenLeagueToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V8_OpenLeagueToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V8_OpenLeagueToC";
	}

	public override int GetLength()
	{
		int __nLength = 0;
		if (!this.bSubMessageFlag)
		{
			__nLength += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V8_OpenLeagueToC.nMsgID);
		}
		// Each boolean is sized with GetBooleanLength, in the order Save writes them.
		__nLength += XDR.Translator.Serializer.GetBooleanLength(this.openScoreLeague);
		__nLength += XDR.Translator.Serializer.GetBooleanLength(this.openMissionLeague);
		return __nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V8_OpenLeagueToC.nMsgID));
		}
		XDR.Translator.Serializer.SaveBoolean(stream, this.openScoreLeague);
		XDR.Translator.Serializer.SaveBoolean(stream, this.openMissionLeague);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			// A mismatched identifier throws XDRException only after ReadInt32 has consumed four
			// bytes.
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V8_OpenLeagueToC.nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V8_OpenLeagueToC.Load() - Invalid message identifier");
			}
		}
		this.openScoreLeague = XDR.Translator.Serializer.LoadBoolean(stream);
		this.openMissionLeague = XDR.Translator.Serializer.LoadBoolean(stream);
	}

	/// <summary>
	/// Setting this to true drops the identifier from GetLength, Save and Load alike. Set it the
	/// same way on the writing and the reading instance, or Load will treat field bytes as an
	/// identifier, or leave an identifier unread.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
public sealed class XXP_TELRERO_V8_LeagueChannelToS : XDR.IMessage
{
	public const int nMsgID = 163281162;
	private bool bSubMessageFlag;	
	public long userNo = 0;	

	public XXP_TELRERO_V8_LeagueChannelToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V8_LeagueChannelToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V8_LeagueChannelToS";
	}

	public override int GetLength()
	{
		int __nLength = 0;
		if (!this.bSubMessageFlag)
		{
			__nLength += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V8_LeagueChannelToS.nMsgID);
		}
		__nLength += XDR.Translator.Serializer.GetLongLength(this.userNo);
		return __nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V8_LeagueChannelToS.nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V8_LeagueChannelToS.nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V8_LeagueChannelToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// Describes one period using month and day bytes with no year, so each part ranges from 0 to 255
/// and Load stores whatever byte values arrive. Its six fields share their order with the first six
/// fields of MissionLeagueInfo.
/// </summary>
public sealed class ScoreLeagueInfo : XDR.IMessage
{
	public const int nMsgID = 229393242;
	private bool bSubMessageFlag;	
	public uint leagueSeq = 0;	
	public byte startMonth = 0;	
	public byte startDay = 0;	
	public byte endMonth = 0;	
	public byte endDay = 0;	
	/// <summary>
	/// Held as sbyte, so states range from -128 to 127; the value is stored exactly as read.
	/// </summary>
	public sbyte leagueState = 0;	

	public ScoreLeagueInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return ScoreLeagueInfo.nMsgID;
	}

	public override string GetName()
	{
		return "ScoreLeagueInfo";
	}

	public override int GetLength()
	{
		int __nLength = 0;
		if (!this.bSubMessageFlag)
		{
			__nLength += XDR.Translator.Serializer.GetIntLength(ScoreLeagueInfo.nMsgID);
		}
		__nLength += XDR.Translator.Serializer.GetUIntLength(this.leagueSeq);
		__nLength += XDR.Translator.Serializer.GetByteLength(this.startMonth);
		__nLength += XDR.Translator.Serializer.GetByteLength(this.startDay);
		__nLength += XDR.Translator.Serializer.GetByteLength(this.endMonth);
		__nLength += XDR.Translator.Serializer.GetByteLength(this.endDay);
		// leagueState is the last field here, so the mission layout's extra title begins where
		// this layout ends.
		__nLength += XDR.Translator.Serializer.GetSByteLength(this.leagueState);
		return __nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(ScoreLeagueInfo.nMsgID));
		}
		XDR.Translator.Serializer.SaveUInt(stream, this.leagueSeq);
		XDR.Translator.Serializer.SaveByte(stream, this.startMonth);
		XDR.Translator.Serializer.SaveByte(stream, this.startDay);
		XDR.Translator.Serializer.SaveByte(stream, this.endMonth);
		XDR.Translator.Serializer.SaveByte(stream, this.endDay);
		XDR.Translator.Serializer.SaveSByte(stream, this.leagueState);
	}

	/// <summary>
	/// Reads leagueSeq, the four date bytes and the state in Save's order. For a start of 3/1 and
	/// an end of 3/31, Save writes 3, 1, 3 and 31 through SaveByte, and Load assigns them back to
	/// startMonth, startDay, endMonth and endDay.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != ScoreLeagueInfo.nMsgID)
			{
				throw new XDR.XDRException("ScoreLeagueInfo.Load() - Invalid message identifier");
			}
		}
		this.leagueSeq = XDR.Translator.Serializer.LoadUInt(stream);
		this.startMonth = XDR.Translator.Serializer.LoadByte(stream);
		this.startDay = XDR.Translator.Serializer.LoadByte(stream);
		this.endMonth = XDR.Translator.Serializer.LoadByte(stream);
		this.endDay = XDR.Translator.Serializer.LoadByte(stream);
		this.leagueState = XDR.Translator.Serializer.LoadSByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// Same layout as ScoreLeagueInfo with leagueTitle added at the end. The two types have separate
/// identifiers, and each one's Load checks its own.
/// </summary>
public sealed class MissionLeagueInfo : XDR.IMessage
{
	public const int nMsgID = 19568986;
	private bool bSubMessageFlag;	
	public uint leagueSeq = 0;	
	public byte startMonth = 0;	
	public byte startDay = 0;	
	public byte endMonth = 0;	
	public byte endDay = 0;	
	public sbyte leagueState = 0;	
	/// <summary>
	/// Starts null. Its length and bytes come from the serializer's string calls with the UTF-8
	/// encoding name, which must be the same in GetLength, Save and Load.
	/// </summary>
	public string leagueTitle = null;	

	public MissionLeagueInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return MissionLeagueInfo.nMsgID;
	}

	public override string GetName()
	{
		return "MissionLeagueInfo";
	}

	public override int GetLength()
	{
		int __nLength = 0;
		if (!this.bSubMessageFlag)
		{
			__nLength += XDR.Translator.Serializer.GetIntLength(MissionLeagueInfo.nMsgID);
		}
		__nLength += XDR.Translator.Serializer.GetUIntLength(this.leagueSeq);
		__nLength += XDR.Translator.Serializer.GetByteLength(this.startMonth);
		__nLength += XDR.Translator.Serializer.GetByteLength(this.startDay);
		__nLength += XDR.Translator.Serializer.GetByteLength(this.endMonth);
		__nLength += XDR.Translator.Serializer.GetByteLength(this.endDay);
		__nLength += XDR.Translator.Serializer.GetSByteLength(this.leagueState);
		__nLength += XDR.Translator.Serializer.GetStringLength(this.leagueTitle, "utf-8");
		return __nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(MissionLeagueInfo.nMsgID));
		}
		XDR.Translator.Serializer.SaveUInt(stream, this.leagueSeq);
		XDR.Translator.Serializer.SaveByte(stream, this.startMonth);
		XDR.Translator.Serializer.SaveByte(stream, this.startDay);
		XDR.Translator.Serializer.SaveByte(stream, this.endMonth);
		XDR.Translator.Serializer.SaveByte(stream, this.endDay);
		XDR.Translator.Serializer.SaveSByte(stream, this.leagueState);
		XDR.Translator.Serializer.SaveString(stream, this.leagueTitle, "utf-8");
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != MissionLeagueInfo.nMsgID)
			{
				throw new XDR.XDRException("MissionLeagueInfo.Load() - Invalid message identifier");
			}
		}
		this.leagueSeq = XDR.Translator.Serializer.LoadUInt(stream);
		this.startMonth = XDR.Translator.Serializer.LoadByte(stream);
		this.startDay = XDR.Translator.Serializer.LoadByte(stream);
		this.endMonth = XDR.Translator.Serializer.LoadByte(stream);
		this.endDay = XDR.Translator.Serializer.LoadByte(stream);
		this.leagueState = XDR.Translator.Serializer.LoadSByte(stream);
		// The title is read last because Save writes it last.
		this.leagueTitle = XDR.Translator.Serializer.LoadString(stream, "utf-8");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// Holds the score and mission descriptions as instances created at construction. Load hands those
/// same instances to LoadMessage and never reassigns the fields, so references taken before Load
/// still point at the objects Load used.
/// </summary>
public sealed class XXP_TELRERO_V8_LeagueChannelToC : XDR.IMessage
{
	public const int nMsgID = 85975434;
	private bool bSubMessageFlag;	
	public int errCode = 0;	
	public ScoreLeagueInfo scoreLeaugeInfo = new ScoreLeagueInfo();	
	public MissionLeagueInfo missionLeagueInfo = new MissionLeagueInfo();	

	public XXP_TELRERO_V8_LeagueChannelToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V8_LeagueChannelToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V8_LeagueChannelToC";
	}

	public override int GetLength()
	{
		int __nLength = 0;
		if (!this.bSubMessageFlag)
		{
			__nLength += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V8_LeagueChannelToC.nMsgID);
		}
		__nLength += XDR.Translator.Serializer.GetIntLength(this.errCode);
		// Nested sizes are added in the order errCode, score, mission, matching Save and Load. The
		// mission part depends on leagueTitle, the only string in either description.
		__nLength += XDR.Translator.Serializer.GetMessageLength(this.scoreLeaugeInfo);
		__nLength += XDR.Translator.Serializer.GetMessageLength(this.missionLeagueInfo);
		return __nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V8_LeagueChannelToC.nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.errCode);
		XDR.Translator.Serializer.SaveMessage(stream, this.scoreLeaugeInfo);
		// The mission description is written after the score description, so Load must read score
		// first. Swapping only one side would feed the score bytes to the mission reader.
		XDR.Translator.Serializer.SaveMessage(stream, this.missionLeagueInfo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V8_LeagueChannelToC.nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V8_LeagueChannelToC.Load() - Invalid message identifier");
			}
		}
		// errCode comes first on the wire, ahead of both nested descriptions.
		this.errCode = XDR.Translator.Serializer.LoadInt(stream);
		XDR.Translator.Serializer.LoadMessage(stream, this.scoreLeaugeInfo);
		XDR.Translator.Serializer.LoadMessage(stream, this.missionLeagueInfo);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
