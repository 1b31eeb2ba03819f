/*
 * Carries a play report (user number, game sequence, score and combo totals, fever and last-bonus
 * statistics, several per-block count lists, an event-block map and a single-mode flag) and
 * converts it to and from a binary stream. Every list and the map are written as a 4-byte
 * big-endian count followed by their elements. GetLength, Save and Load visit the fields in one
 * fixed order that must stay identical across the three. The optional message-ID header at the
 * front is controlled by bSubMessageFlag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V40_0_LeaguePlayResultToS : IMessage
{
	public const int nMsgID = 67475114;

	private bool bSubMessageFlag;

	public long userNo;

	public uint gameSeq;

	public uint score;

	public uint maxCombo;

	public uint accCombo;

	public ushort feverModeCount;

	public uint feverModeScore;

	/// <summary>
	/// Each element is one ushort on the wire; list order is kept because Save writes and Load
	/// appends elements in sequence.
	/// </summary>
	public List<ushort> feverModeBlockCount = new List<ushort>();

	public ushort feverModeHyperCount;

	public uint feverModeAccCombo;

	public bool lastBonusMode;

	public uint lastBonusScore;

	public List<ushort> lastBonusBlockCount = new List<ushort>();

	public ushort lastBonusHyperCount;

	public uint lastBonusAccCombo;

	public bool useBonusChanceRareItem;

	public uint pauseSec;

	public List<ushort> blockCount = new List<ushort>();

	public ushort hyperCount;

	public List<ushort> vecHyperCount = new List<ushort>();

	/// <summary>
	/// Unlike the four lists, the map's order on the wire is the dictionary's enumeration order,
	/// and duplicate keys cannot be carried because Load adds each key with Dictionary.Add.
	/// </summary>
	public Dictionary<byte, ushort> mapEventBlockInfo = new Dictionary<byte, ushort>();

	public bool isSingleMode;

	public XXP_LINEPANGPANG_V40_0_LeaguePlayResultToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V40_0_LeaguePlayResultToS";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(nMsgID);
		}
		num += Serializer.GetLongLength(this.userNo);
		num += Serializer.GetUIntLength(this.gameSeq);
		num += Serializer.GetUIntLength(this.score);
		num += Serializer.GetUIntLength(this.maxCombo);
		num += Serializer.GetUIntLength(this.accCombo);
		num += Serializer.GetUShortLength(this.feverModeCount);
		num += Serializer.GetUIntLength(this.feverModeScore);
		// 4 bytes for the count prefix of feverModeBlockCount; the same literal appears before
		// each of the other three lists and the map, five in all. For example, three fever block
		// counts add 4 plus three ushort lengths.
		num += 4;
		foreach (ushort current in this.feverModeBlockCount)
		{
			num += Serializer.GetUShortLength(current);
		}
		num += Serializer.GetUShortLength(this.feverModeHyperCount);
		num += Serializer.GetUIntLength(this.feverModeAccCombo);
		num += Serializer.GetBooleanLength(this.lastBonusMode);
		num += Serializer.GetUIntLength(this.lastBonusScore);
		num += 4;
		foreach (ushort current2 in this.lastBonusBlockCount)
		{
			num += Serializer.GetUShortLength(current2);
		}
		num += Serializer.GetUShortLength(this.lastBonusHyperCount);
		num += Serializer.GetUIntLength(this.lastBonusAccCombo);
		num += Serializer.GetBooleanLength(this.useBonusChanceRareItem);
		num += Serializer.GetUIntLength(this.pauseSec);
		num += 4;
		foreach (ushort current3 in this.blockCount)
		{
			num += Serializer.GetUShortLength(current3);
		}
		num += Serializer.GetUShortLength(this.hyperCount);
		num += 4;
		foreach (ushort current4 in this.vecHyperCount)
		{
			num += Serializer.GetUShortLength(current4);
		}
		// Count prefix for mapEventBlockInfo, followed by a byte and a ushort length per entry.
		num += 4;
		foreach (KeyValuePair<byte, ushort> current5 in this.mapEventBlockInfo)
		{
			num += Serializer.GetByteLength(current5.Key);
			num += Serializer.GetUShortLength(current5.Value);
		}
		return num + Serializer.GetBooleanLength(this.isSingleMode);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.userNo);
		Serializer.SaveUInt(stream, this.gameSeq);
		Serializer.SaveUInt(stream, this.score);
		Serializer.SaveUInt(stream, this.maxCombo);
		Serializer.SaveUInt(stream, this.accCombo);
		Serializer.SaveUShort(stream, this.feverModeCount);
		Serializer.SaveUInt(stream, this.feverModeScore);
		// The count is the list's Count at write time, sent as a big-endian int; the elements that
		// follow must match it exactly for Load to stay aligned.
		stream.Write(IPAddress.HostToNetworkOrder(this.feverModeBlockCount.Count));
		foreach (ushort current in this.feverModeBlockCount)
		{
			Serializer.SaveUShort(stream, current);
		}
		Serializer.SaveUShort(stream, this.feverModeHyperCount);
		Serializer.SaveUInt(stream, this.feverModeAccCombo);
		Serializer.SaveBoolean(stream, this.lastBonusMode);
		Serializer.SaveUInt(stream, this.lastBonusScore);
		stream.Write(IPAddress.HostToNetworkOrder(this.lastBonusBlockCount.Count));
		foreach (ushort current2 in this.lastBonusBlockCount)
		{
			Serializer.SaveUShort(stream, current2);
		}
		Serializer.SaveUShort(stream, this.lastBonusHyperCount);
		Serializer.SaveUInt(stream, this.lastBonusAccCombo);
		Serializer.SaveBoolean(stream, this.useBonusChanceRareItem);
		Serializer.SaveUInt(stream, this.pauseSec);
		stream.Write(IPAddress.HostToNetworkOrder(this.blockCount.Count));
		foreach (ushort current3 in this.blockCount)
		{
			Serializer.SaveUShort(stream, current3);
		}
		// hyperCount is a single scalar placed between blockCount and vecHyperCount, so Load must
		// read it between those two lists.
		Serializer.SaveUShort(stream, this.hyperCount);
		stream.Write(IPAddress.HostToNetworkOrder(this.vecHyperCount.Count));
		foreach (ushort current4 in this.vecHyperCount)
		{
			Serializer.SaveUShort(stream, current4);
		}
		stream.Write(IPAddress.HostToNetworkOrder(this.mapEventBlockInfo.Count));
		foreach (KeyValuePair<byte, ushort> current5 in this.mapEventBlockInfo)
		{
			Serializer.SaveByte(stream, current5.Key);
			Serializer.SaveUShort(stream, current5.Value);
		}
		Serializer.SaveBoolean(stream, this.isSingleMode);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong ID throws XDRException before any field or collection is changed.
			if (num != nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V40_0_LeaguePlayResultToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = Serializer.LoadLong(stream);
		this.gameSeq = Serializer.LoadUInt(stream);
		this.score = Serializer.LoadUInt(stream);
		this.maxCombo = Serializer.LoadUInt(stream);
		this.accCombo = Serializer.LoadUInt(stream);
		this.feverModeCount = Serializer.LoadUShort(stream);
		this.feverModeScore = Serializer.LoadUInt(stream);
		// Each collection is cleared just before its count is read, so an instance reused for a
		// second Load does not keep earlier elements.
		this.feverModeBlockCount.Clear();
		// A count of zero or below reads no elements; the count comes from ReadInt32 and
		// NetworkToHostOrder to mirror the raw write in Save.
		int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			ushort item = Serializer.LoadUShort(stream);
			this.feverModeBlockCount.Add(item);
		}
		this.feverModeHyperCount = Serializer.LoadUShort(stream);
		this.feverModeAccCombo = Serializer.LoadUInt(stream);
		this.lastBonusMode = Serializer.LoadBoolean(stream);
		this.lastBonusScore = Serializer.LoadUInt(stream);
		this.lastBonusBlockCount.Clear();
		int num3 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int j = 0; j < num3; j++)
		{
			ushort item2 = Serializer.LoadUShort(stream);
			this.lastBonusBlockCount.Add(item2);
		}
		this.lastBonusHyperCount = Serializer.LoadUShort(stream);
		this.lastBonusAccCombo = Serializer.LoadUInt(stream);
		this.useBonusChanceRareItem = Serializer.LoadBoolean(stream);
		this.pauseSec = Serializer.LoadUInt(stream);
		this.blockCount.Clear();
		int num4 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int k = 0; k < num4; k++)
		{
			ushort item3 = Serializer.LoadUShort(stream);
			this.blockCount.Add(item3);
		}
		this.hyperCount = Serializer.LoadUShort(stream);
		this.vecHyperCount.Clear();
		int num5 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int l = 0; l < num5; l++)
		{
			ushort item4 = Serializer.LoadUShort(stream);
			this.vecHyperCount.Add(item4);
		}
		this.mapEventBlockInfo.Clear();
		// Map entries are read as a byte key then a ushort value; a repeated key in the stream
		// makes Dictionary.Add throw ArgumentException, aborting the load with earlier fields
		// already overwritten.
		int num6 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int m = 0; m < num6; m++)
		{
			byte key = Serializer.LoadByte(stream);
			ushort value = Serializer.LoadUShort(stream);
			this.mapEventBlockInfo.Add(key, value);
		}
		// isSingleMode is last in all three methods; anything appended to the message must go
		// after it in each.
		this.isSingleMode = Serializer.LoadBoolean(stream);
	}

	/// <summary>
	/// Set this before GetLength, Save or Load; a mismatch between the writer's and reader's flag
	/// shifts every field by the ID header.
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
