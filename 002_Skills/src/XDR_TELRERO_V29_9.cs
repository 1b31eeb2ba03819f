/*
 * Defines five binary message classes that share one contract: GetLength sizes the encoded form,
 * Save writes it to a BinaryWriter, and Load reads it back from a BinaryReader. Each message
 * starts with its constant ID unless the per-instance sub-message flag is set, in which case the
 * ID is neither counted, written nor checked. Scalars go through the shared Serializer helpers,
 * while each list is written as a big-endian int count followed by its elements. Within a class,
 * GetLength, Save and Load must visit fields in one identical order, and that order is not always
 * the field declaration order.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Carries userNo, two lists and equipPet; on the wire equipPet comes after both lists even though
/// it is declared before them.
/// </summary>
public sealed class XXP_TELRERO_V29_9_PreSinglePlayStartToS : IMessage
{
	/// <summary>
	/// Written first as a big-endian int via HostToNetworkOrder, and compared on Load so a stream
	/// holding a different message is rejected.
	/// </summary>
	public const int nMsgID = 39708026;
	/// <summary>
	/// When true, GetLength, Save and Load all skip the ID header; writer and reader must hold the
	/// same setting or the reader is out of step by the size of the ID.
	/// </summary>
	private bool bSubMessageFlag;


	public long userNo;
	public byte equipPet;
	/// <summary>
	/// Initialized here so GetLength, Save and Load can iterate without a null check; assigning
	/// null would make each of them throw on its foreach or Clear.
	/// </summary>
	public List<long> buyGameItemCodeList = new List<long>();
	public List<byte> useInventoryItemList = new List<byte>();
	
	public XXP_TELRERO_V29_9_PreSinglePlayStartToS() : base()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V29_9_PreSinglePlayStartToS";
	}

	/// <summary>
	/// Sums the sizes of the items Save writes, in the same sequence. Example: flag unset, two item
	/// codes and one inventory byte gives GetIntLength(nMsgID) + GetLongLength(userNo) + 4 + two
	/// GetLongLength + 4 + one GetByteLength + GetByteLength(equipPet).
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		
		nLength += Serializer.GetLongLength(userNo);
		
		// buyGameItemCodeList
		nLength += 4;

		// The fixed 4 above covers the int count prefix that Save writes with
		// BinaryWriter.Write(int), so an empty list still adds 4; each element then adds its own
		// size.
		foreach( long item in buyGameItemCodeList )
		{
			nLength += Serializer.GetLongLength(item);
		}
		
		// useInventoryItemList
		nLength += 4;

		foreach( byte item in useInventoryItemList )
		{
			nLength += Serializer.GetByteLength(item);
		}
		
		nLength += Serializer.GetByteLength(equipPet);
		
		return nLength;
	}

	/// <summary>
	/// Writes the optional ID, userNo, each list as count then elements, and equipPet last; Load
	/// reads in exactly this sequence, so reordering here alone corrupts every later field.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if( bSubMessageFlag == false )
		{
			// HostToNetworkOrder turns the ID big-endian before BinaryWriter writes it, so the
			// bytes go out in the same order whatever the host's byte order.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		Serializer.SaveLong(stream, userNo);
		
		// save buyGameItemCodeList
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));

		foreach( long item in buyGameItemCodeList )
		{
			Serializer.SaveLong(stream, item);
		}
		
		// save useInventoryItemList
		stream.Write(IPAddress.HostToNetworkOrder(useInventoryItemList.Count));

		foreach( byte item in useInventoryItemList )
		{
			Serializer.SaveByte(stream, item);
		}
		
		Serializer.SaveByte(stream, equipPet);
	}

	/// <summary>
	/// Overwrites every field from the stream. A wrong ID throws before any field changes, but a
	/// stream that ends partway leaves the fields read so far already updated.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
	    if ( bSubMessageFlag == false )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// Only checked when the ID was read; as a sub-message the first bytes are taken to be
			// userNo directly.
			if (nMessageID != nMsgID) 
			{
			    throw new XDRException("XXP_TELRERO_V29_9_PreSinglePlayStartToS.Load() - Invalid message identifier");
			}
		}
		
		userNo = Serializer.LoadLong(stream);

		// load buyGameItemCodeList
		
		buyGameItemCodeList.Clear();
		
        // The list was cleared just above so a reused instance keeps no old entries; a count of
        // zero or below leaves it empty because the loop body never runs.
        int buyGameItemCodeListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());

		for( int i=0; i<buyGameItemCodeListLength; i++ )
		{
			long item = Serializer.LoadLong(stream);

			buyGameItemCodeList.Add(item);
		}

		// load useInventoryItemList
		
		useInventoryItemList.Clear();
		
        int useInventoryItemListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());

		for( int i=0; i<useInventoryItemListLength; i++ )
		{
			byte item = Serializer.LoadByte(stream);

			useInventoryItemList.Add(item);
		}
		
		// Read last to match Save, even though it is the second field declared.
		equipPet = Serializer.LoadByte(stream);
	}

	/// <summary>
	/// Stored only in the instance, never on the wire; set it before calling GetLength, Save or
	/// Load, since each reads it at call time.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Ten scalars followed by a list of nested RareItemInfo messages; here wire order follows
/// declaration order.
/// </summary>
public sealed class XXP_TELRERO_V29_9_PreSinglePlayStartToC : IMessage
{
	public const int nMsgID = 198480618;
	private bool bSubMessageFlag;


	public int errCode;
	public uint gameSeq;
	public bool isEnoughHP;
	public ushort hp;
	public uint cash;
	public long startDate;
	public byte lv;
	public byte treasure;
	public byte bingoTicket;
	public bool enableRareItem;
	/// <summary>
	/// Each element is itself a message: sized with GetMessageLength, written with SaveMessage and
	/// filled by LoadMessage, rather than handled as a primitive.
	/// </summary>
	public List<XXP_TELRERO_V7_RareItemInfo> rareItemInfo = new List<XXP_TELRERO_V7_RareItemInfo>();
	
	public XXP_TELRERO_V29_9_PreSinglePlayStartToC() : base()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V29_9_PreSinglePlayStartToC";
	}

	/// <summary>
	/// Example: flag unset and no rare items gives GetIntLength(nMsgID) + the ten scalar lengths +
	/// 4 for the empty list's count.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		
		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetUIntLength(gameSeq);
		nLength += Serializer.GetBooleanLength(isEnoughHP);
		nLength += Serializer.GetUShortLength(hp);
		nLength += Serializer.GetUIntLength(cash);
		nLength += Serializer.GetLongLength(startDate);
		nLength += Serializer.GetByteLength(lv);
		nLength += Serializer.GetByteLength(treasure);
		nLength += Serializer.GetByteLength(bingoTicket);
		nLength += Serializer.GetBooleanLength(enableRareItem);
		
		// rareItemInfo
		nLength += 4;

		foreach( IMessage item in rareItemInfo )
		{
			nLength += Serializer.GetMessageLength(item);
		}
		
		return nLength;
	}

	/// <summary>
	/// Same field sequence as GetLength and Load; the rare-item count is written big-endian before
	/// the elements so Load knows how many to read.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if( bSubMessageFlag == false )
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, gameSeq);
		Serializer.SaveBoolean(stream, isEnoughHP);
		Serializer.SaveUShort(stream, hp);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveLong(stream, startDate);
		Serializer.SaveByte(stream, lv);
		Serializer.SaveByte(stream, treasure);
		Serializer.SaveByte(stream, bingoTicket);
		Serializer.SaveBoolean(stream, enableRareItem);
		
		// save rareItemInfo
		stream.Write(IPAddress.HostToNetworkOrder(rareItemInfo.Count));

		foreach( IMessage item in rareItemInfo )
		{
			Serializer.SaveMessage(stream, item);
		}
	}

	/// <summary>
	/// Throws XDRException on a wrong ID before touching any field; otherwise fields are replaced
	/// in Save's order and the list is rebuilt from scratch.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
	    if ( bSubMessageFlag == false )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMessageID != nMsgID) 
			{
			    throw new XDRException("XXP_TELRERO_V29_9_PreSinglePlayStartToC.Load() - Invalid message identifier");
			}
		}
		
		errCode = Serializer.LoadInt(stream);
		gameSeq = Serializer.LoadUInt(stream);
		isEnoughHP = Serializer.LoadBoolean(stream);
		hp = Serializer.LoadUShort(stream);
		cash = Serializer.LoadUInt(stream);
		startDate = Serializer.LoadLong(stream);
		lv = Serializer.LoadByte(stream);
		treasure = Serializer.LoadByte(stream);
		bingoTicket = Serializer.LoadByte(stream);
		enableRareItem = Serializer.LoadBoolean(stream);

		// load rareItemInfo
		
		rareItemInfo.Clear();
		
        // Read with ReadInt32 and NetworkToHostOrder to match the big-endian count Save writes.
        int rareItemInfoLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());

		for( int i=0; i<rareItemInfoLength; i++ )
		{
			// A new instance per element, so list entries never share state and LoadMessage fills
			// each one in place.
			XXP_TELRERO_V7_RareItemInfo item = new XXP_TELRERO_V7_RareItemInfo();
			Serializer.LoadMessage(stream, item);

			rareItemInfo.Add(item);
		}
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

/// <summary>
/// Same layout as the single-play request plus leagueSeq and leagueCategory; those two and then
/// equipPet follow both lists on the wire.
/// </summary>
public sealed class XXP_TELRERO_V29_9_PreLeaguePlayStartToS : IMessage
{
	public const int nMsgID = 76725946;
	private bool bSubMessageFlag;


	public long userNo;
	public uint leagueSeq;
	/// <summary>
	/// Signed, so negative values round-trip; it uses the SByte helpers in GetLength, Save and
	/// Load, and changing its type means changing all three together.
	/// </summary>
	public sbyte leagueCategory;
	public byte equipPet;
	public List<long> buyGameItemCodeList = new List<long>();
	public List<byte> useInventoryItemList = new List<byte>();
	
	public XXP_TELRERO_V29_9_PreLeaguePlayStartToS() : base()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V29_9_PreLeaguePlayStartToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		
		nLength += Serializer.GetLongLength(userNo);
		
		// buyGameItemCodeList
		nLength += 4;

		foreach( long item in buyGameItemCodeList )
		{
			nLength += Serializer.GetLongLength(item);
		}
		
		// useInventoryItemList
		nLength += 4;

		foreach( byte item in useInventoryItemList )
		{
			nLength += Serializer.GetByteLength(item);
		}
		
		// leagueSeq, leagueCategory and equipPet trail the lists in this order, matching Save and
		// Load.
		nLength += Serializer.GetUIntLength(leagueSeq);
		nLength += Serializer.GetSByteLength(leagueCategory);
		nLength += Serializer.GetByteLength(equipPet);
		
		return nLength;
	}

	/// <summary>
	/// The optional ID, userNo, both counted lists, then the three trailing scalars; Load mirrors
	/// this sequence.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if( bSubMessageFlag == false )
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		Serializer.SaveLong(stream, userNo);
		
		// save buyGameItemCodeList
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));

		foreach( long item in buyGameItemCodeList )
		{
			Serializer.SaveLong(stream, item);
		}
		
		// save useInventoryItemList
		stream.Write(IPAddress.HostToNetworkOrder(useInventoryItemList.Count));

		foreach( byte item in useInventoryItemList )
		{
			Serializer.SaveByte(stream, item);
		}
		
		Serializer.SaveUInt(stream, leagueSeq);
		Serializer.SaveSByte(stream, leagueCategory);
		Serializer.SaveByte(stream, equipPet);
	}

	/// <summary>
	/// Clears and refills both lists, so a reused instance ends with only what this stream holds.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
	    if ( bSubMessageFlag == false )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMessageID != nMsgID) 
			{
			    throw new XDRException("XXP_TELRERO_V29_9_PreLeaguePlayStartToS.Load() - Invalid message identifier");
			}
		}
		
		userNo = Serializer.LoadLong(stream);

		// load buyGameItemCodeList
		
		buyGameItemCodeList.Clear();
		
        // Zero or a negative count yields an empty list since the loop does not run.
        int buyGameItemCodeListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());

		for( int i=0; i<buyGameItemCodeListLength; i++ )
		{
			long item = Serializer.LoadLong(stream);

			buyGameItemCodeList.Add(item);
		}

		// load useInventoryItemList
		
		useInventoryItemList.Clear();
		
        int useInventoryItemListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());

		for( int i=0; i<useInventoryItemListLength; i++ )
		{
			byte item = Serializer.LoadByte(stream);

			useInventoryItemList.Add(item);
		}
		
		leagueSeq = Serializer.LoadUInt(stream);
		leagueCategory = Serializer.LoadSByte(stream);
		equipPet = Serializer.LoadByte(stream);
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

/// <summary>
/// Field for field the same as PreSinglePlayStartToC; only the ID and name differ, so each Load
/// rejects a stream written by the other.
/// </summary>
public sealed class XXP_TELRERO_V29_9_PreLeaguePlayStartToC : IMessage
{
	public const int nMsgID = 231699402;
	private bool bSubMessageFlag;


	public int errCode;
	public uint gameSeq;
	public bool isEnoughHP;
	public ushort hp;
	public uint cash;
	public long startDate;
	public byte lv;
	public byte treasure;
	public byte bingoTicket;
	public bool enableRareItem;
	public List<XXP_TELRERO_V7_RareItemInfo> rareItemInfo = new List<XXP_TELRERO_V7_RareItemInfo>();
	
	public XXP_TELRERO_V29_9_PreLeaguePlayStartToC() : base()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V29_9_PreLeaguePlayStartToC";
	}

	/// <summary>
	/// Same sum as the single-play reply: ID when not a sub-message, ten scalars, 4 for the count,
	/// then each nested message's length.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		
		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetUIntLength(gameSeq);
		nLength += Serializer.GetBooleanLength(isEnoughHP);
		nLength += Serializer.GetUShortLength(hp);
		nLength += Serializer.GetUIntLength(cash);
		nLength += Serializer.GetLongLength(startDate);
		nLength += Serializer.GetByteLength(lv);
		nLength += Serializer.GetByteLength(treasure);
		nLength += Serializer.GetByteLength(bingoTicket);
		nLength += Serializer.GetBooleanLength(enableRareItem);
		
		// rareItemInfo
		nLength += 4;

		foreach( IMessage item in rareItemInfo )
		{
			nLength += Serializer.GetMessageLength(item);
		}
		
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if( bSubMessageFlag == false )
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, gameSeq);
		Serializer.SaveBoolean(stream, isEnoughHP);
		Serializer.SaveUShort(stream, hp);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveLong(stream, startDate);
		Serializer.SaveByte(stream, lv);
		Serializer.SaveByte(stream, treasure);
		Serializer.SaveByte(stream, bingoTicket);
		Serializer.SaveBoolean(stream, enableRareItem);
		
		// save rareItemInfo
		stream.Write(IPAddress.HostToNetworkOrder(rareItemInfo.Count));

		foreach( IMessage item in rareItemInfo )
		{
			Serializer.SaveMessage(stream, item);
		}
	}

	/// <summary>
	/// Reads scalars in Save's order, then rebuilds rareItemInfo with one new instance per counted
	/// element.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
	    if ( bSubMessageFlag == false )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMessageID != nMsgID) 
			{
			    throw new XDRException("XXP_TELRERO_V29_9_PreLeaguePlayStartToC.Load() - Invalid message identifier");
			}
		}
		
		errCode = Serializer.LoadInt(stream);
		gameSeq = Serializer.LoadUInt(stream);
		isEnoughHP = Serializer.LoadBoolean(stream);
		hp = Serializer.LoadUShort(stream);
		cash = Serializer.LoadUInt(stream);
		startDate = Serializer.LoadLong(stream);
		lv = Serializer.LoadByte(stream);
		treasure = Serializer.LoadByte(stream);
		bingoTicket = Serializer.LoadByte(stream);
		enableRareItem = Serializer.LoadBoolean(stream);

		// load rareItemInfo
		
		rareItemInfo.Clear();
		
        int rareItemInfoLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());

		for( int i=0; i<rareItemInfoLength; i++ )
		{
			// Fresh object per element; LoadMessage fills it from the stream before it is added.
			XXP_TELRERO_V7_RareItemInfo item = new XXP_TELRERO_V7_RareItemInfo();
			Serializer.LoadMessage(stream, item);

			rareItemInfo.Add(item);
		}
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

/// <summary>
/// Scalar counters interleaved with three ushort lists: feverModeBlockCount, lastBonusBlockCount
/// and blockCount, each placed on the wire exactly where it is declared.
/// </summary>
public sealed class XXP_TELRERO_V29_9_SinglePlayResultToS : IMessage
{
	public const int nMsgID = 213993962;
	private bool bSubMessageFlag;


	public long userNo;
	public uint gameSeq;
	public uint score;
	public uint maxCombo;
	public uint accCombo;
	public ushort feverModeCount;
	public uint feverModeScore;
	/// <summary>
	/// Counted list; on the wire it sits between feverModeScore and feverModeHyperCount.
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
	public byte treasureChestCount;
	public byte bingoTicketCount;
	public bool isSingleMode;
	
	public XXP_TELRERO_V29_9_SinglePlayResultToS() : base()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V29_9_SinglePlayResultToS";
	}

	/// <summary>
	/// Example: flag set and three entries in each of the three lists adds no ID length, and the
	/// lists contribute 3 * (4 + 3 * GetUShortLength).
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		
		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetUIntLength(gameSeq);
		nLength += Serializer.GetUIntLength(score);
		nLength += Serializer.GetUIntLength(maxCombo);
		nLength += Serializer.GetUIntLength(accCombo);
		nLength += Serializer.GetUShortLength(feverModeCount);
		nLength += Serializer.GetUIntLength(feverModeScore);
		
		// feverModeBlockCount
		nLength += 4;

		foreach( ushort item in feverModeBlockCount )
		{
			nLength += Serializer.GetUShortLength(item);
		}
		
		nLength += Serializer.GetUShortLength(feverModeHyperCount);
		nLength += Serializer.GetUIntLength(feverModeAccCombo);
		nLength += Serializer.GetBooleanLength(lastBonusMode);
		nLength += Serializer.GetUIntLength(lastBonusScore);
		
		// lastBonusBlockCount
		nLength += 4;

		foreach( ushort item in lastBonusBlockCount )
		{
			nLength += Serializer.GetUShortLength(item);
		}
		
		nLength += Serializer.GetUShortLength(lastBonusHyperCount);
		nLength += Serializer.GetUIntLength(lastBonusAccCombo);
		nLength += Serializer.GetBooleanLength(useBonusChanceRareItem);
		nLength += Serializer.GetUIntLength(pauseSec);
		
		// blockCount
		nLength += 4;

		foreach( ushort item in blockCount )
		{
			nLength += Serializer.GetUShortLength(item);
		}
		
		nLength += Serializer.GetUShortLength(hyperCount);
		nLength += Serializer.GetByteLength(treasureChestCount);
		nLength += Serializer.GetByteLength(bingoTicketCount);
		nLength += Serializer.GetBooleanLength(isSingleMode);
		
		return nLength;
	}

	/// <summary>
	/// Each list's count goes out big-endian right before its elements, at the same position
	/// GetLength counts it.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if( bSubMessageFlag == false )
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveUInt(stream, gameSeq);
		Serializer.SaveUInt(stream, score);
		Serializer.SaveUInt(stream, maxCombo);
		Serializer.SaveUInt(stream, accCombo);
		Serializer.SaveUShort(stream, feverModeCount);
		Serializer.SaveUInt(stream, feverModeScore);
		
		// save feverModeBlockCount
		stream.Write(IPAddress.HostToNetworkOrder(feverModeBlockCount.Count));

		foreach( ushort item in feverModeBlockCount )
		{
			Serializer.SaveUShort(stream, item);
		}
		
		Serializer.SaveUShort(stream, feverModeHyperCount);
		Serializer.SaveUInt(stream, feverModeAccCombo);
		Serializer.SaveBoolean(stream, lastBonusMode);
		Serializer.SaveUInt(stream, lastBonusScore);
		
		// save lastBonusBlockCount
		stream.Write(IPAddress.HostToNetworkOrder(lastBonusBlockCount.Count));

		foreach( ushort item in lastBonusBlockCount )
		{
			Serializer.SaveUShort(stream, item);
		}
		
		Serializer.SaveUShort(stream, lastBonusHyperCount);
		Serializer.SaveUInt(stream, lastBonusAccCombo);
		Serializer.SaveBoolean(stream, useBonusChanceRareItem);
		Serializer.SaveUInt(stream, pauseSec);
		
		// save blockCount
		stream.Write(IPAddress.HostToNetworkOrder(blockCount.Count));

		foreach( ushort item in blockCount )
		{
			Serializer.SaveUShort(stream, item);
		}
		
		Serializer.SaveUShort(stream, hyperCount);
		Serializer.SaveByte(stream, treasureChestCount);
		Serializer.SaveByte(stream, bingoTicketCount);
		Serializer.SaveBoolean(stream, isSingleMode);
	}

	/// <summary>
	/// Moving a scalar across a list in one of GetLength, Save or Load but not the others shifts
	/// every field read after it.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
	    if ( bSubMessageFlag == false )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMessageID != nMsgID) 
			{
			    throw new XDRException("XXP_TELRERO_V29_9_SinglePlayResultToS.Load() - Invalid message identifier");
			}
		}
		
		userNo = Serializer.LoadLong(stream);
		gameSeq = Serializer.LoadUInt(stream);
		score = Serializer.LoadUInt(stream);
		maxCombo = Serializer.LoadUInt(stream);
		accCombo = Serializer.LoadUInt(stream);
		feverModeCount = Serializer.LoadUShort(stream);
		feverModeScore = Serializer.LoadUInt(stream);

		// load feverModeBlockCount
		
		feverModeBlockCount.Clear();
		
        // Count read big-endian to match Save; the list was cleared above so entries from an
        // earlier Load do not remain.
        int feverModeBlockCountLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());

		for( int i=0; i<feverModeBlockCountLength; i++ )
		{
			ushort item = Serializer.LoadUShort(stream);

			feverModeBlockCount.Add(item);
		}
		
		feverModeHyperCount = Serializer.LoadUShort(stream);
		feverModeAccCombo = Serializer.LoadUInt(stream);
		lastBonusMode = Serializer.LoadBoolean(stream);
		lastBonusScore = Serializer.LoadUInt(stream);

		// load lastBonusBlockCount
		
		lastBonusBlockCount.Clear();
		
        // Same count-then-elements pattern; zero or a negative count leaves lastBonusBlockCount
        // empty.
        int lastBonusBlockCountLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());

		for( int i=0; i<lastBonusBlockCountLength; i++ )
		{
			ushort item = Serializer.LoadUShort(stream);

			lastBonusBlockCount.Add(item);
		}
		
		lastBonusHyperCount = Serializer.LoadUShort(stream);
		lastBonusAccCombo = Serializer.LoadUInt(stream);
		useBonusChanceRareItem = Serializer.LoadBoolean(stream);
		pauseSec = Serializer.LoadUInt(stream);

		// load blockCount
		
		blockCount.Clear();
		
        // Third list, read after pauseSec exactly where Save writes it.
        int blockCountLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());

		for( int i=0; i<blockCountLength; i++ )
		{
			ushort item = Serializer.LoadUShort(stream);

			blockCount.Add(item);
		}
		
		hyperCount = Serializer.LoadUShort(stream);
		treasureChestCount = Serializer.LoadByte(stream);
		bingoTicketCount = Serializer.LoadByte(stream);
		// Last field in all three methods; any new field must be added at the same position in
		// each.
		isSingleMode = Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	/// <summary>
	/// Reports the stored setting that decides whether the ID header is handled.
	/// </summary>
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
