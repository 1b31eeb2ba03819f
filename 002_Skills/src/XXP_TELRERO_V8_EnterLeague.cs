/// <summary>
/// Defines league-entry and league-user messages for XDR, in which a user-statistics class is both
/// a message of its own and the nested payload of another message. Every class follows one pattern:
/// GetLength sums the field sizes, and Save and Load write and read the fields in a single fixed
/// order. Each message is led by its identifier unless the sub-message flag is set. The statistics
/// reply writes its error code and then the nested statistics through SaveMessage. Load passes that
/// existing nested instance to LoadMessage instead of creating a new one.
/// </summary>
public sealed class XXP_TELRERO_V8_EnterLeagueToS : XDR.IMessage
{
	public const int nMsgID = 231670218;
	private bool bSubMessageFlag;	
	public long userNo = 0;	
	/// <summary>
	/// Held as sbyte, so on the wire a category is limited to -128 through 127.
	/// </summary>
	public sbyte leagueCategory = 0;	

	public XXP_TELRERO_V8_EnterLeagueToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V8_EnterLeagueToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V8_EnterLeagueToS";
	}

	/// <summary>
	/// Mirrors Save: the identifier counts only when Save would write it, followed by userNo and
	/// then leagueCategory, in Save's order.
	/// </summary>
	public override int GetLength()
	{
		int __nLength = 0;
		if (!this.bSubMessageFlag)
		{
			__nLength += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V8_EnterLeagueToS.nMsgID);
		}
		__nLength += XDR.Translator.Serializer.GetLongLength(this.userNo);
		__nLength += XDR.Translator.Serializer.GetSByteLength(this.leagueCategory);
		return __nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V8_EnterLeagueToS.nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
		XDR.Translator.Serializer.SaveSByte(stream, this.leagueCategory);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V8_EnterLeagueToS.nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V8_EnterLeagueToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.leagueCategory = XDR.Translator.Serializer.LoadSByte(stream);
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
/// Carries errCode, then the league sequence, category, title and state. leagueTitle starts null
/// and is sized, written and read through the serializer's string calls with a UTF-8 encoding name.
/// </summary>
public sealed class XXP_TELRERO_V8_EnterLeagueToC : XDR.IMessage
{
	public const int nMsgID = 211367498;
	private bool bSubMessageFlag;	
	public int errCode = 0;	
	public uint leagueSeq = 0;	
	public sbyte leagueCategory = 0;	
	public string leagueTitle = null;	
	public sbyte leagueState = 0;	

	public XXP_TELRERO_V8_EnterLeagueToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V8_EnterLeagueToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V8_EnterLeagueToC";
	}

	public override int GetLength()
	{
		int __nLength = 0;
		if (!this.bSubMessageFlag)
		{
			__nLength += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V8_EnterLeagueToC.nMsgID);
		}
		__nLength += XDR.Translator.Serializer.GetIntLength(this.errCode);
		__nLength += XDR.Translator.Serializer.GetUIntLength(this.leagueSeq);
		__nLength += XDR.Translator.Serializer.GetSByteLength(this.leagueCategory);
		// Keep this encoding name the same as the one given to SaveString and LoadString, so the
		// reported length describes the bytes that are actually written.
		__nLength += XDR.Translator.Serializer.GetStringLength(this.leagueTitle, "utf-8");
		__nLength += XDR.Translator.Serializer.GetSByteLength(this.leagueState);
		return __nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V8_EnterLeagueToC.nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.errCode);
		XDR.Translator.Serializer.SaveUInt(stream, this.leagueSeq);
		XDR.Translator.Serializer.SaveSByte(stream, this.leagueCategory);
		XDR.Translator.Serializer.SaveString(stream, this.leagueTitle, "utf-8");
		XDR.Translator.Serializer.SaveSByte(stream, this.leagueState);
	}

	/// <summary>
	/// Reads the fields in exactly the order Save writes them. Each assignment replaces the
	/// previous value, so one instance can be loaded repeatedly.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V8_EnterLeagueToC.nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V8_EnterLeagueToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = XDR.Translator.Serializer.LoadInt(stream);
		this.leagueSeq = XDR.Translator.Serializer.LoadUInt(stream);
		this.leagueCategory = XDR.Translator.Serializer.LoadSByte(stream);
		this.leagueTitle = XDR.Translator.Serializer.LoadString(stream, "utf-8");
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
/// Holds one user's overall and last-week figures, the equipped frame index, a variable-length list
/// of frame entries and two fixed three-element ushort arrays. It is also a message with its own
/// identifier and flag, and LeagueUserGameInfoToC embeds it.
/// </summary>
public sealed class XXP_TELRERO_V8_LeagueUserGameInfo : XDR.IMessage
{
	public const int nMsgID = 224743178;
	private bool bSubMessageFlag;	
	public long userNo = 0;	
	public string nickname = null;	
	public uint allScore = 0;	
	public ushort allTopRank = 0;	
	public uint allMaxCombo = 0;	
	public uint lastWeekScore = 0;	
	public ushort lastWeekTopRank = 0;	
	public uint lastWeekMaxCombo = 0;	
	public byte equipFrameIndex = 0;	
	/// <summary>
	/// Variable length: Save writes a count followed by one sbyte per entry.
	/// </summary>
	public System.Collections.Generic.List<sbyte> frameInventory = new System.Collections.Generic.List<sbyte>();	
	/// <summary>
	/// Both arrays are created with three elements and passed whole to the ushort array overloads.
	/// Load never assigns a new array, so the instance keeps these same array objects.
	/// </summary>
	public ushort[] friendRnkMedal = new ushort[3];	
	public ushort[] leagueTrophy = new ushort[3];	

	public XXP_TELRERO_V8_LeagueUserGameInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V8_LeagueUserGameInfo.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V8_LeagueUserGameInfo";
	}

	public override int GetLength()
	{
		int __nLength = 0;
		if (!this.bSubMessageFlag)
		{
			__nLength += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V8_LeagueUserGameInfo.nMsgID);
		}
		__nLength += XDR.Translator.Serializer.GetLongLength(this.userNo);
		__nLength += XDR.Translator.Serializer.GetStringLength(this.nickname, "utf-8");
		__nLength += XDR.Translator.Serializer.GetUIntLength(this.allScore);
		__nLength += XDR.Translator.Serializer.GetUShortLength(this.allTopRank);
		__nLength += XDR.Translator.Serializer.GetUIntLength(this.allMaxCombo);
		__nLength += XDR.Translator.Serializer.GetUIntLength(this.lastWeekScore);
		__nLength += XDR.Translator.Serializer.GetUShortLength(this.lastWeekTopRank);
		__nLength += XDR.Translator.Serializer.GetUIntLength(this.lastWeekMaxCombo);
		__nLength += XDR.Translator.Serializer.GetByteLength(this.equipFrameIndex);
		// Accounts for the element count that Save writes ahead of the list, sized with
		// GetIntLength like the other int fields, before adding one sbyte length per entry. For a
		// list holding 2 and 5, this adds one int length plus two sbyte lengths.
		__nLength += XDR.Translator.Serializer.GetIntLength(0);
		foreach (sbyte value0 in this.frameInventory)
		{
			__nLength += XDR.Translator.Serializer.GetSByteLength(value0);
		}
		__nLength += XDR.Translator.Serializer.GetUShortLength(this.friendRnkMedal);
		__nLength += XDR.Translator.Serializer.GetUShortLength(this.leagueTrophy);
		return __nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V8_LeagueUserGameInfo.nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
		XDR.Translator.Serializer.SaveString(stream, this.nickname, "utf-8");
		XDR.Translator.Serializer.SaveUInt(stream, this.allScore);
		XDR.Translator.Serializer.SaveUShort(stream, this.allTopRank);
		XDR.Translator.Serializer.SaveUInt(stream, this.allMaxCombo);
		XDR.Translator.Serializer.SaveUInt(stream, this.lastWeekScore);
		XDR.Translator.Serializer.SaveUShort(stream, this.lastWeekTopRank);
		XDR.Translator.Serializer.SaveUInt(stream, this.lastWeekMaxCombo);
		XDR.Translator.Serializer.SaveByte(stream, this.equipFrameIndex);
		// The count is written directly with BinaryWriter in network byte order rather than
		// through SaveInt, and Load reads it back with ReadInt32 and NetworkToHostOrder. For a
		// list holding 2 and 5, this writes the count 2 and then makes two SaveSByte calls.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.frameInventory.Count));
		foreach (sbyte value0 in this.frameInventory)
		{
			XDR.Translator.Serializer.SaveSByte(stream, value0);
		}
		XDR.Translator.Serializer.SaveUShort(stream, this.friendRnkMedal);
		XDR.Translator.Serializer.SaveUShort(stream, this.leagueTrophy);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V8_LeagueUserGameInfo.nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V8_LeagueUserGameInfo.Load() - Invalid message identifier");
			}
		}
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.nickname = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.allScore = XDR.Translator.Serializer.LoadUInt(stream);
		this.allTopRank = XDR.Translator.Serializer.LoadUShort(stream);
		this.allMaxCombo = XDR.Translator.Serializer.LoadUInt(stream);
		this.lastWeekScore = XDR.Translator.Serializer.LoadUInt(stream);
		this.lastWeekTopRank = XDR.Translator.Serializer.LoadUShort(stream);
		this.lastWeekMaxCombo = XDR.Translator.Serializer.LoadUInt(stream);
		this.equipFrameIndex = XDR.Translator.Serializer.LoadByte(stream);
		// Clearing first keeps entries from an earlier Load, or ones the caller added, out of the
		// result. Without it, a reused instance would append the new entries after the old ones.
		this.frameInventory.Clear();
		int frameInventory_count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero or a negative count leaves the list empty, because the loop body never
		// runs.
		for (int i = 0; i < frameInventory_count; i++)
		{
			sbyte value0;
			value0 = XDR.Translator.Serializer.LoadSByte(stream);
			this.frameInventory.Add(value0);
		}
		// Both arrays are passed as the instances the object already holds, so whatever length
		// they currently have, three unless replaced, is what these calls receive.
		XDR.Translator.Serializer.LoadUShort(stream, this.friendRnkMedal);
		XDR.Translator.Serializer.LoadUShort(stream, this.leagueTrophy);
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
/// Carries two user numbers, userNo and leagueUserNo, written and read as longs in that order.
/// Swapping their order in only one of Save and Load would exchange the two values.
/// </summary>
public sealed class XXP_TELRERO_V8_LeagueUserGameInfoToS : XDR.IMessage
{
	public const int nMsgID = 181592170;
	private bool bSubMessageFlag;	
	public long userNo = 0;	
	public long leagueUserNo = 0;	

	public XXP_TELRERO_V8_LeagueUserGameInfoToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V8_LeagueUserGameInfoToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V8_LeagueUserGameInfoToS";
	}

	public override int GetLength()
	{
		int __nLength = 0;
		if (!this.bSubMessageFlag)
		{
			__nLength += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V8_LeagueUserGameInfoToS.nMsgID);
		}
		__nLength += XDR.Translator.Serializer.GetLongLength(this.userNo);
		__nLength += XDR.Translator.Serializer.GetLongLength(this.leagueUserNo);
		return __nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V8_LeagueUserGameInfoToS.nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
		XDR.Translator.Serializer.SaveLong(stream, this.leagueUserNo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V8_LeagueUserGameInfoToS.nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V8_LeagueUserGameInfoToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.leagueUserNo = XDR.Translator.Serializer.LoadLong(stream);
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
/// Wraps an error code and a LeagueUserGameInfo. The nested field is created at construction, and
/// Load passes that instance to LoadMessage without ever reassigning the field.
/// </summary>
public sealed class XXP_TELRERO_V8_LeagueUserGameInfoToC : XDR.IMessage
{
	public const int nMsgID = 225271178;
	private bool bSubMessageFlag;	
	public int errCode = 0;	
	public XXP_TELRERO_V8_LeagueUserGameInfo leagueUserGameInfo = new XXP_TELRERO_V8_LeagueUserGameInfo();	

	public XXP_TELRERO_V8_LeagueUserGameInfoToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V8_LeagueUserGameInfoToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V8_LeagueUserGameInfoToC";
	}

	public override int GetLength()
	{
		int __nLength = 0;
		if (!this.bSubMessageFlag)
		{
			__nLength += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V8_LeagueUserGameInfoToC.nMsgID);
		}
		__nLength += XDR.Translator.Serializer.GetIntLength(this.errCode);
		// The nested message's size comes from GetMessageLength and follows errCode, matching the
		// SaveMessage call in Save and the LoadMessage call in Load.
		__nLength += XDR.Translator.Serializer.GetMessageLength(this.leagueUserGameInfo);
		return __nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V8_LeagueUserGameInfoToC.nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.errCode);
		XDR.Translator.Serializer.SaveMessage(stream, this.leagueUserGameInfo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V8_LeagueUserGameInfoToC.nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V8_LeagueUserGameInfoToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = XDR.Translator.Serializer.LoadInt(stream);
		// Read after errCode because Save writes it after errCode. Reading it first would take the
		// error code's bytes as the start of the nested message.
		XDR.Translator.Serializer.LoadMessage(stream, this.leagueUserGameInfo);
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
