/*
 * Encodes and decodes a message that mixes scalar fields, four fixed-size flag arrays, a float
 * array and a counted list of nested rare-item messages. GetLength, Save and Load follow one wire
 * order, which differs from the declaration order because the float array is placed before
 * enableRareItem. The private sub-message flag governs the optional ID header, as in the other
 * messages here.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_6_PreSinglePlayStartToC : IMessage
{
	public const int nMsgID = 262919178;
	private bool bSubMessageFlag;
	
	
	public int errCode;
	public uint gameSeq;
	public bool isEnoughHP;
	public ushort hp;
	public uint cash;
	public long startDate;
	public byte lv;
	public uint lastWeekScore;
	/// <summary>
	/// Each flag array is created with four elements, and Load reads into these same array objects
	/// rather than allocating new ones.
	/// </summary>
	public bool[] treasure = new bool[4];
	public bool[] bingoTicket = new bool[4];
	public bool[] leagueTicket = new bool[4];
	public bool[] eventBlock = new bool[4];
	public bool enableRareItem;
	/// <summary>
	/// Declared after enableRareItem but measured, written and read before it. Changing only one of
	/// these orders breaks decoding.
	/// </summary>
	public float[] lastWeekScoreRate = new float[4];
	public List<XXP_TELRERO_V7_RareItemInfo> rareItemInfo = new List<XXP_TELRERO_V7_RareItemInfo>();
	public XXP_TELRERO_V31_6_PreSinglePlayStartToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_TELRERO_V31_6_PreSinglePlayStartToC";
	}

	public override int GetLength()
	{
		int nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(this.errCode);
		nLength += Serializer.GetUIntLength(this.gameSeq);
		nLength += Serializer.GetBooleanLength(this.isEnoughHP);
		nLength += Serializer.GetUShortLength(this.hp);
		nLength += Serializer.GetUIntLength(this.cash);
		nLength += Serializer.GetLongLength(this.startDate);
		nLength += Serializer.GetByteLength(this.lv);
		nLength += Serializer.GetUIntLength(this.lastWeekScore);
		nLength += Serializer.GetBooleanLength(this.treasure);
		nLength += Serializer.GetBooleanLength(this.bingoTicket);
		nLength += Serializer.GetBooleanLength(this.leagueTicket);
		nLength += Serializer.GetBooleanLength(this.eventBlock);
		nLength += Serializer.GetFloatLength(this.lastWeekScoreRate);
		nLength += Serializer.GetBooleanLength(this.enableRareItem);
		// The list is prefixed with a 4-byte count, so an empty list still costs 4 bytes. With two
		// entries, this part adds 4 plus the two message lengths.
		nLength += sizeof (int);
		foreach (XXP_TELRERO_V7_RareItemInfo rareItemInfo in this.rareItemInfo)
		{
			nLength += Serializer.GetMessageLength(rareItemInfo);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveUInt(stream, this.gameSeq);
		Serializer.SaveBoolean(stream, this.isEnoughHP);
		Serializer.SaveUShort(stream, this.hp);
		Serializer.SaveUInt(stream, this.cash);
		Serializer.SaveLong(stream, this.startDate);
		Serializer.SaveByte(stream, this.lv);
		Serializer.SaveUInt(stream, this.lastWeekScore);
		Serializer.SaveBoolean(stream, this.treasure);
		Serializer.SaveBoolean(stream, this.bingoTicket);
		Serializer.SaveBoolean(stream, this.leagueTicket);
		Serializer.SaveBoolean(stream, this.eventBlock);
		Serializer.SaveFloat(stream, this.lastWeekScoreRate);
		Serializer.SaveBoolean(stream, this.enableRareItem);
		// The count goes out big-endian, matching the NetworkToHostOrder read in Load. The entries
		// follow with no separators, so Load depends on each nested message reading exactly its
		// own bytes.
		stream.Write(IPAddress.HostToNetworkOrder(this.rareItemInfo.Count));
		foreach (XXP_TELRERO_V7_RareItemInfo rareItemInfo in this.rareItemInfo)
		{
			Serializer.SaveMessage(stream, rareItemInfo);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V31_6_PreSinglePlayStartToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = Serializer.LoadInt(stream);
		this.gameSeq = Serializer.LoadUInt(stream);
		this.isEnoughHP = Serializer.LoadBoolean(stream);
		this.hp = Serializer.LoadUShort(stream);
		this.cash = Serializer.LoadUInt(stream);
		this.startDate = Serializer.LoadLong(stream);
		this.lv = Serializer.LoadByte(stream);
		this.lastWeekScore = Serializer.LoadUInt(stream);
		// Scalar fields are assigned from return values, while the arrays and nested messages are
		// filled by passing the existing objects in.
		Serializer.LoadBoolean(stream, this.treasure);
		Serializer.LoadBoolean(stream, this.bingoTicket);
		Serializer.LoadBoolean(stream, this.leagueTicket);
		Serializer.LoadBoolean(stream, this.eventBlock);
		Serializer.LoadFloat(stream, this.lastWeekScoreRate);
		this.enableRareItem = Serializer.LoadBoolean(stream);
		// Clearing first makes Load replace any entries left from an earlier use of this object
		// instead of appending to them.
		this.rareItemInfo.Clear();
        // If the count read is zero or negative, the loop does not run and the list stays empty.
        int countOfrareItemInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < countOfrareItemInfo; i++)
		{
			XXP_TELRERO_V7_RareItemInfo newrareItemInfo = new XXP_TELRERO_V7_RareItemInfo();
			Serializer.LoadMessage(stream, newrareItemInfo);
			this.rareItemInfo.Add(newrareItemInfo);
		}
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
