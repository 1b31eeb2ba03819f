/*
 * Encodes a block of scalar fields plus three variable-length lists of ushort values into a binary
 * stream, and decodes them back, as an IMessage. Each list goes out as a 32-bit big-endian element
 * count followed by its elements, and Load rebuilds each list from that count. GetLength, Save and
 * Load visit fields in one shared order, which is the wire layout: changing the order or type of a
 * field in one method without the others shifts every later field. The optional leading identifier
 * follows the sub-message flag exactly as in the other message classes.
 */
using System;
using XDR;
using Serializer = XDR.Translator.Serializer;


public sealed class XXP_LINEPANGPANG_V30_9_LeaguePlayResultToS : IMessage 
{
	public const int 								nMsgID = 208052666;
	
	private bool 									bSubMessageFlag;

	public long 									userNo;
	public uint 									gameSeq;
	public uint 									score;
	public uint 									maxCombo;
	public uint 									accCombo;
	public ushort 									feverModeCount;
	public uint 									feverModeScore;
	/// <summary>
	/// Always non-null after construction; Save and GetLength iterate it directly, and Load clears
	/// and refills it rather than replacing it.
	/// </summary>
	public System.Collections.Generic.List<ushort> 	feverModeBlockCount;
	public ushort 									feverModeHyperCount;
	public uint 									feverModeAccCombo;
	public bool 									lastBonusMode;
	public uint 									lastBonusScore;
	public System.Collections.Generic.List<ushort> 	lastBonusBlockCount;
	public ushort 									lastBonusHyperCount;
	public uint 									lastBonusAccCombo;
	public bool 									useBonusChanceRareItem;
	public uint 									pauseSec;
	public System.Collections.Generic.List<ushort> 	blockCount;
	public ushort 									hyperCount;
	public ushort 									candyBlockCount;


	public XXP_LINEPANGPANG_V30_9_LeaguePlayResultToS()
	{
		bSubMessageFlag = false;

		// All three lists start empty, so a freshly built message saves each one as a zero count
		// with no elements.
		feverModeBlockCount = new System.Collections.Generic.List<ushort>();
		lastBonusBlockCount = new System.Collections.Generic.List<ushort>();
		blockCount = new System.Collections.Generic.List<ushort>();
	}

	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_9_LeaguePlayResultToS";
	}

	public override int GetLength()
	{
		int len = 0;

		if (!bSubMessageFlag)
			len += Serializer.GetIntLength(nMsgID);

		// Order here must mirror Save and Load field for field, since GetLength is only correct if
		// it sums the same items Save emits.
		len += Serializer.GetLongLength(userNo);
		len += Serializer.GetUIntLength(gameSeq);
		len += Serializer.GetUIntLength(score);
		len += Serializer.GetUIntLength(maxCombo);
		len += Serializer.GetUIntLength(accCombo);
		len += Serializer.GetUShortLength(feverModeCount);
		len += Serializer.GetUIntLength(feverModeScore);
		// The 4 is the count prefix Save writes with BinaryWriter.Write(int); for a list of three
		// values the total added is 4 plus the three GetUShortLength results.
		len += 4;
		foreach (ushort feverModeBlockCountElem in feverModeBlockCount)
		{
			len += Serializer.GetUShortLength(feverModeBlockCountElem);
		}
		len += Serializer.GetUShortLength(feverModeHyperCount);
		len += Serializer.GetUIntLength(feverModeAccCombo);
		len += Serializer.GetBooleanLength(lastBonusMode);
		len += Serializer.GetUIntLength(lastBonusScore);
		// Same count prefix for the second list; an empty list still costs these 4 bytes.
		len += 4;
		foreach (ushort lastBonusBlockCountElem in lastBonusBlockCount)
		{
			len += Serializer.GetUShortLength(lastBonusBlockCountElem);
		}
		len += Serializer.GetUShortLength(lastBonusHyperCount);
		len += Serializer.GetUIntLength(lastBonusAccCombo);
		len += Serializer.GetBooleanLength(useBonusChanceRareItem);
		len += Serializer.GetUIntLength(pauseSec);
		len += 4;
		foreach (ushort blockCountElem in blockCount)
		{
			len += Serializer.GetUShortLength(blockCountElem);
		}
		len += Serializer.GetUShortLength(hyperCount);
		len += Serializer.GetUShortLength(candyBlockCount);
		
		return len;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveLong(stream, userNo);
		Serializer.SaveUInt(stream, gameSeq);
		Serializer.SaveUInt(stream, score);
		Serializer.SaveUInt(stream, maxCombo);
		Serializer.SaveUInt(stream, accCombo);
		Serializer.SaveUShort(stream, feverModeCount);
		Serializer.SaveUInt(stream, feverModeScore);
		// The count is written as a byte-swapped int, so a list of 2 goes out as 00 00 00 02 on a
		// little-endian host, and Load reads exactly that many elements after it.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(feverModeBlockCount.Count));
		foreach (ushort feverModeBlockCountElem in feverModeBlockCount)
		{
			Serializer.SaveUShort(stream, feverModeBlockCountElem);
		}
		Serializer.SaveUShort(stream, feverModeHyperCount);
		Serializer.SaveUInt(stream, feverModeAccCombo);
		Serializer.SaveBoolean(stream, lastBonusMode);
		Serializer.SaveUInt(stream, lastBonusScore);
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(lastBonusBlockCount.Count));
		foreach (ushort lastBonusBlockCountElem in lastBonusBlockCount)
		{
			Serializer.SaveUShort(stream, lastBonusBlockCountElem);
		}
		Serializer.SaveUShort(stream, lastBonusHyperCount);
		Serializer.SaveUInt(stream, lastBonusAccCombo);
		Serializer.SaveBoolean(stream, useBonusChanceRareItem);
		Serializer.SaveUInt(stream, pauseSec);
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(blockCount.Count));
		foreach (ushort blockCountElem in blockCount)
		{
			Serializer.SaveUShort(stream, blockCountElem);
		}
		Serializer.SaveUShort(stream, hyperCount);
		Serializer.SaveUShort(stream, candyBlockCount);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int TempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (TempMsgID != nMsgID)
				throw new XDR.XDRException("XXP_LINEPANGPANG_V30_9_LeaguePlayResultToS.Load() - Invalid message identifier");
		}

		// Fields are read in the order Save wrote them; no field carries its own tag, so position
		// alone identifies it.
		userNo = Serializer.LoadLong(stream);
		gameSeq = Serializer.LoadUInt(stream);
		score = Serializer.LoadUInt(stream);
		maxCombo = Serializer.LoadUInt(stream);
		accCombo = Serializer.LoadUInt(stream);
		feverModeCount = Serializer.LoadUShort(stream);
		feverModeScore = Serializer.LoadUInt(stream);
		// Clearing first keeps a reused message from appending new elements to those left by an
		// earlier Load.
		feverModeBlockCount.Clear();
		// A count read as zero or negative makes the loop below run no times, leaving the list
		// empty.
		int feverModeBlockCountCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < feverModeBlockCountCount; ++i)
		{
			ushort feverModeBlockCountElem = Serializer.LoadUShort(stream);
			feverModeBlockCount.Add(feverModeBlockCountElem);
		}
		feverModeHyperCount = Serializer.LoadUShort(stream);
		feverModeAccCombo = Serializer.LoadUInt(stream);
		lastBonusMode = Serializer.LoadBoolean(stream);
		lastBonusScore = Serializer.LoadUInt(stream);
		lastBonusBlockCount.Clear();
		int lastBonusBlockCountCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < lastBonusBlockCountCount; ++i)
		{
			ushort lastBonusBlockCountElem = Serializer.LoadUShort(stream);
			lastBonusBlockCount.Add(lastBonusBlockCountElem);
		}
		lastBonusHyperCount = Serializer.LoadUShort(stream);
		lastBonusAccCombo = Serializer.LoadUInt(stream);
		useBonusChanceRareItem = Serializer.LoadBoolean(stream);
		pauseSec = Serializer.LoadUInt(stream);
		// The third list follows the same clear, count, then elements pattern as the two before
		// it.
		blockCount.Clear();
		int blockCountCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < blockCountCount; ++i)
		{
			ushort blockCountElem = Serializer.LoadUShort(stream);
			blockCount.Add(blockCountElem);
		}
		hyperCount = Serializer.LoadUShort(stream);
		candyBlockCount = Serializer.LoadUShort(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
