/*
 * Carries a request of play results: a user number, several unsigned 32-bit counters, a flag, a
 * count-prefixed list of unsigned 16-bit values, then a 16-bit value, a byte and a second flag.
 * GetLength, Save and Load list these fields in one shared order, and the list's element count is
 * written as a plain four-byte int in network byte order just before its items. The private
 * sub-message flag decides whether the message identifier leads the message, and Load throws an
 * XDRException when the identifier is expected and differs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using XDR;

public sealed class XXP_TELRERO_V9_7_SinglePlayResultToS : XDR.IMessage
{
	public const int nMsgID = 246506170;
	private bool bSubMessageFlag;
	public long userNo;
	public uint gameSeq;
	public uint score;
	public uint maxCombo;
	public uint accCombo;
	public bool useBonusChanceRareItem;
	public uint pauseSec;
	public List<ushort> blockCount = new List<ushort>();
	public ushort hyperCount;
	public byte treasureChestCount;
	public bool isSingleMode;
	public XXP_TELRERO_V9_7_SinglePlayResultToS()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_TELRERO_V9_7_SinglePlayResultToS";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		num += XDR.Translator.Serializer.GetLongLength(this.userNo);
		num += XDR.Translator.Serializer.GetUIntLength(this.gameSeq);
		num += XDR.Translator.Serializer.GetUIntLength(this.score);
		num += XDR.Translator.Serializer.GetUIntLength(this.maxCombo);
		num += XDR.Translator.Serializer.GetUIntLength(this.accCombo);
		num += XDR.Translator.Serializer.GetBooleanLength(this.useBonusChanceRareItem);
		num += XDR.Translator.Serializer.GetUIntLength(this.pauseSec);
		// Four bytes for the blockCount element count; the loop then adds one ushort size per
		// element, so an empty list contributes only these four bytes.
		num += 4;
		foreach (ushort current in this.blockCount)
		{
			num += XDR.Translator.Serializer.GetUShortLength(current);
		}
		num += XDR.Translator.Serializer.GetUShortLength(this.hyperCount);
		num += XDR.Translator.Serializer.GetByteLength(this.treasureChestCount);
		return num + XDR.Translator.Serializer.GetBooleanLength(this.isSingleMode);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
		XDR.Translator.Serializer.SaveUInt(stream, this.gameSeq);
		XDR.Translator.Serializer.SaveUInt(stream, this.score);
		XDR.Translator.Serializer.SaveUInt(stream, this.maxCombo);
		XDR.Translator.Serializer.SaveUInt(stream, this.accCombo);
		XDR.Translator.Serializer.SaveBoolean(stream, this.useBonusChanceRareItem);
		XDR.Translator.Serializer.SaveUInt(stream, this.pauseSec);
		// The count is taken from blockCount at write time, so on a little-endian host two
		// elements produce the bytes 00 00 00 02 before the two values.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.blockCount.Count));
		foreach (ushort current in this.blockCount)
		{
			XDR.Translator.Serializer.SaveUShort(stream, current);
		}
		// hyperCount, treasureChestCount and isSingleMode follow the list, so the reader can only
		// reach them after consuming exactly the announced number of elements.
		XDR.Translator.Serializer.SaveUShort(stream, this.hyperCount);
		XDR.Translator.Serializer.SaveByte(stream, this.treasureChestCount);
		XDR.Translator.Serializer.SaveBoolean(stream, this.isSingleMode);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int i = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (i != nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V9_7_SinglePlayResultToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.gameSeq = XDR.Translator.Serializer.LoadUInt(stream);
		this.score = XDR.Translator.Serializer.LoadUInt(stream);
		this.maxCombo = XDR.Translator.Serializer.LoadUInt(stream);
		this.accCombo = XDR.Translator.Serializer.LoadUInt(stream);
		this.useBonusChanceRareItem = XDR.Translator.Serializer.LoadBoolean(stream);
		this.pauseSec = XDR.Translator.Serializer.LoadUInt(stream);
		// Cleared so that a reused instance replaces the list rather than extending it; a count of
		// zero or below reads no elements.
		this.blockCount.Clear();
		int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int j = 0; j < num; j++)
		{
			ushort item = XDR.Translator.Serializer.LoadUShort(stream);
			this.blockCount.Add(item);
		}
		this.hyperCount = XDR.Translator.Serializer.LoadUShort(stream);
		this.treasureChestCount = XDR.Translator.Serializer.LoadByte(stream);
		this.isSingleMode = XDR.Translator.Serializer.LoadBoolean(stream);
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
