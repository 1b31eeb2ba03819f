/*
 * Defines the messages for a stamp event and a key shop, each implementing XDR.IMessage in the
 * same way. Classes ending in ToS hold a user number, and one of them also holds a code. The ToC
 * classes return results, and all of them except the shop list reply start with errCode.
 * GetLength, Save and Load walk the public fields in one fixed order. That order is the byte
 * layout, preceded by a big-endian 4-byte message ID unless the sub-message flag is set. Lists go
 * out as a big-endian int count followed by the elements, and TreasureKeyInfo serves both alone
 * and as the shop reply's element type.
 */
using System;
using System.IO;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

/// <summary>
/// Its wire form is the optional ID header followed by userNo and nothing else.
/// </summary>
public sealed class XXP_TELRERO_V9_3_HelloWeenStampMainToS : XDR.IMessage
{
	/// <summary>
	/// Load compares the incoming header against this value and rejects any stream that holds a
	/// different ID.
	/// </summary>
	public const int nMsgID = 203275578;
	// Info: 핼러윈 스탬프 정보 요청

 	public long userNo;

	/// <summary>
	/// When true, the ID header is left out of GetLength, Save and Load alike, so both ends must
	/// set it the same way before saving or loading.
	/// </summary>
	private bool bSubMessageFlag;

	public XXP_TELRERO_V9_3_HelloWeenStampMainToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V9_3_HelloWeenStampMainToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V9_3_HelloWeenStampMainToS";
	}

	/// <summary>
	/// Sums the size of the header, if it is written, and userNo. This must match exactly what Save
	/// writes.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;

		if(!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XXP_TELRERO_V9_3_HelloWeenStampMainToS.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.userNo);

		return	nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			// HostToNetworkOrder makes the ID go out big-endian whatever the host's byte order,
			// and Load undoes this with NetworkToHostOrder.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_3_HelloWeenStampMainToS.nMsgID));
		}

		// Fields follow the header in declaration order, and Load reads them back in the same
		// order.
		Serializer.SaveLong(stream, this.userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			// The header is consumed before any field. A stream already positioned past it must be
			// read with the sub-message flag set.
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V9_3_HelloWeenStampMainToS.nMsgID)
                throw new XDRException("XXP_TELRERO_V9_3_HelloWeenStampMainToS.Load() - Invalid message identifier");
		}
		this.userNo = Serializer.LoadLong(stream);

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
/// Reply layout: errCode, startMon, startDay, endMon, endDay, isOpen, then the stamp list.
/// </summary>
public sealed class XXP_TELRERO_V9_3_HelloWeenStampMainToC : XDR.IMessage
{
	public const int nMsgID = 211814186;
	// Info: 핼러윈 스탬프 정보

 	public int errCode;
 	public byte startMon;
 	public byte startDay;
 	public byte endMon;
 	public byte endDay;
 	public bool isOpen;
 	/// <summary>
 	/// Sent as a 4-byte big-endian count followed by one byte per entry, so an empty list still
 	/// costs the 4-byte count.
 	/// </summary>
 	public List<byte> stampList = new List<byte>(); // array

	private bool bSubMessageFlag;

	public XXP_TELRERO_V9_3_HelloWeenStampMainToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V9_3_HelloWeenStampMainToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V9_3_HelloWeenStampMainToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XXP_TELRERO_V9_3_HelloWeenStampMainToC.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.errCode);
		nLength += Serializer.GetByteLength(this.startMon);
		nLength += Serializer.GetByteLength(this.startDay);
		nLength += Serializer.GetByteLength(this.endMon);
		nLength += Serializer.GetByteLength(this.endDay);
		nLength += Serializer.GetBooleanLength(this.isOpen);
                // This matches the raw int count that Save writes with stream.Write, which
                // BinaryWriter always emits as 4 bytes.
                nLength += 4; // for array length

		// Each stamp adds its encoded byte size. For example, three stamps add 4 + 3 ×
		// GetByteLength to the fixed part.
		foreach(byte n1 in this.stampList)
		{
			nLength += Serializer.GetByteLength(n1);
		}

		return	nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_3_HelloWeenStampMainToC.nMsgID));
		}

		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveByte(stream, this.startMon);
		Serializer.SaveByte(stream, this.startDay);
		Serializer.SaveByte(stream, this.endMon);
		Serializer.SaveByte(stream, this.endDay);
		Serializer.SaveBoolean(stream, this.isOpen);

		// The count is written directly through BinaryWriter rather than through Serializer, which
		// is why GetLength adds a literal 4 for it.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.stampList.Count));
		foreach(byte n1 in this.stampList)
		{
			Serializer.SaveByte(stream, n1);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V9_3_HelloWeenStampMainToC.nMsgID)
                throw new XDRException("XXP_TELRERO_V9_3_HelloWeenStampMainToC.Load() - Invalid message identifier");
		}
		// The fields are read in the same order Save wrote them, so a field moved in one method
		// shifts every later value.
		this.errCode = Serializer.LoadInt(stream);
		this.startMon = Serializer.LoadByte(stream);
		this.startDay = Serializer.LoadByte(stream);
		this.endMon = Serializer.LoadByte(stream);
		this.endDay = Serializer.LoadByte(stream);
		this.isOpen = Serializer.LoadBoolean(stream);
		// Clearing first lets a reused instance be loaded again without keeping entries from an
		// earlier message.
		this.stampList.Clear();
		// A count of zero or less makes the loop run no times and leaves the list empty.
		int nstampList = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < nstampList; ++i)
		{
			byte n1 = Serializer.LoadByte(stream);
			this.stampList.Add(n1);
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

/// <summary>
/// The layout is the same as the stamp info request, userNo only, so the two messages differ on the
/// wire only by ID.
/// </summary>
public sealed class XXP_TELRERO_V9_3_HelloWeenStampDownloadToS : XDR.IMessage
{
	public const int nMsgID = 145818218;
	// Info: 핼러윈 스탬프 다운로드

 	public long userNo;

	private bool bSubMessageFlag;

	public XXP_TELRERO_V9_3_HelloWeenStampDownloadToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V9_3_HelloWeenStampDownloadToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V9_3_HelloWeenStampDownloadToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XXP_TELRERO_V9_3_HelloWeenStampDownloadToS.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.userNo);

		return	nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_3_HelloWeenStampDownloadToS.nMsgID));
		}

		Serializer.SaveLong(stream, this.userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V9_3_HelloWeenStampDownloadToS.nMsgID)
                throw new XDRException("XXP_TELRERO_V9_3_HelloWeenStampDownloadToS.Load() - Invalid message identifier");
		}
		this.userNo = Serializer.LoadLong(stream);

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
/// Reply holding errCode followed by packageID, a string encoded as UTF-8.
/// </summary>
public sealed class XXP_TELRERO_V9_3_HelloWeenStampDownloadToC : XDR.IMessage
{
	public const int nMsgID = 7878394;
	// Info: 핼러윈 스탬프 다운로드

 	public int errCode;
 	public string packageID;

	private bool bSubMessageFlag;

	public XXP_TELRERO_V9_3_HelloWeenStampDownloadToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V9_3_HelloWeenStampDownloadToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V9_3_HelloWeenStampDownloadToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XXP_TELRERO_V9_3_HelloWeenStampDownloadToC.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.errCode);
		// The string's size follows its UTF-8 byte count, which exceeds its character count when
		// it contains non-ASCII characters. GetLength therefore names the same encoding as Save
		// and Load.
		nLength += Serializer.GetStringLength(this.packageID, "utf-8");

		return	nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_3_HelloWeenStampDownloadToC.nMsgID));
		}

		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveString(stream, this.packageID, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V9_3_HelloWeenStampDownloadToC.nMsgID)
                throw new XDRException("XXP_TELRERO_V9_3_HelloWeenStampDownloadToC.Load() - Invalid message identifier");
		}
		this.errCode = Serializer.LoadInt(stream);
		// This must name the same encoding as Save, or a package ID containing non-ASCII
		// characters would decode differently.
		this.packageID = Serializer.LoadString(stream, "utf-8");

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
/// Five unsigned ints in a fixed order: code, count, bonusCount, priceCash, priceCoin. It is used
/// both as a message of its own and as each element of the shop reply's list.
/// </summary>
public sealed class XXP_TELRERO_V9_3_TreasureKeyInfo : XDR.IMessage
{
	public const int nMsgID = 56309370;
	// Info: 보물 열쇠 지급 정보

 	public uint code;
 	public uint count;
 	public uint bonusCount;
 	public uint priceCash;
 	public uint priceCoin;

	private bool bSubMessageFlag;

	public XXP_TELRERO_V9_3_TreasureKeyInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V9_3_TreasureKeyInfo.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V9_3_TreasureKeyInfo";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XXP_TELRERO_V9_3_TreasureKeyInfo.nMsgID);
		}

		nLength += Serializer.GetUIntLength(this.code);
		nLength += Serializer.GetUIntLength(this.count);
		nLength += Serializer.GetUIntLength(this.bonusCount);
		nLength += Serializer.GetUIntLength(this.priceCash);
		nLength += Serializer.GetUIntLength(this.priceCoin);

		return	nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_3_TreasureKeyInfo.nMsgID));
		}

		// The order here defines the layout both for a standalone message and for each element of
		// the shop list.
		Serializer.SaveUInt(stream, this.code);
		Serializer.SaveUInt(stream, this.count);
		Serializer.SaveUInt(stream, this.bonusCount);
		Serializer.SaveUInt(stream, this.priceCash);
		Serializer.SaveUInt(stream, this.priceCoin);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V9_3_TreasureKeyInfo.nMsgID)
                throw new XDRException("XXP_TELRERO_V9_3_TreasureKeyInfo.Load() - Invalid message identifier");
		}
		this.code = Serializer.LoadUInt(stream);
		this.count = Serializer.LoadUInt(stream);
		this.bonusCount = Serializer.LoadUInt(stream);
		this.priceCash = Serializer.LoadUInt(stream);
		this.priceCoin = Serializer.LoadUInt(stream);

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
/// Reply carrying only the list of key offers, with no errCode ahead of it.
/// </summary>
public sealed class XXP_TELRERO_V9_3_TreasureKeyShopToC : XDR.IMessage
{
	public const int nMsgID = 245107034;
	// Info: 보물 쇼핑

 	public List<XXP_TELRERO_V9_3_TreasureKeyInfo> treasuerKeyList = new List<XXP_TELRERO_V9_3_TreasureKeyInfo>(); // array

	private bool bSubMessageFlag;

	public XXP_TELRERO_V9_3_TreasureKeyShopToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V9_3_TreasureKeyShopToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V9_3_TreasureKeyShopToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XXP_TELRERO_V9_3_TreasureKeyShopToC.nMsgID);
		}

                // These 4 bytes hold the element count that Save writes raw before the entries.
                nLength += 4; // for array length

		// Each entry's size comes from Serializer.GetMessageLength, which must agree with how
		// Serializer.SaveMessage writes that entry.
		foreach(IMessage msg1 in this.treasuerKeyList)
		{
			nLength += Serializer.GetMessageLength(msg1);
		}

		return	nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_3_TreasureKeyShopToC.nMsgID));
		}

		// The count goes first, then each entry, so a reader learns how many TreasureKeyInfo
		// records to parse before reading any of them.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.treasuerKeyList.Count));
		foreach(IMessage msg1 in this.treasuerKeyList)
		{
			Serializer.SaveMessage(stream, msg1);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V9_3_TreasureKeyShopToC.nMsgID)
                throw new XDRException("XXP_TELRERO_V9_3_TreasureKeyShopToC.Load() - Invalid message identifier");
		}
		// Clearing first ensures a reused instance holds only the entries of the message now being
		// read.
		this.treasuerKeyList.Clear();
		int ntreasuerKeyList = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < ntreasuerKeyList; ++i)
		{
			// A fresh object per element means entries share no state. Its sub-message flag starts
			// false unless LoadMessage changes it.
			XXP_TELRERO_V9_3_TreasureKeyInfo n1 = new XXP_TELRERO_V9_3_TreasureKeyInfo();
			Serializer.LoadMessage(stream, n1);
			this.treasuerKeyList.Add(n1);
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

/// <summary>
/// Purchase request: userNo, then code as an unsigned int.
/// </summary>
public sealed class XXP_TELRERO_V9_3_BuyTreasureKeyInShopToS : XDR.IMessage
{
	public const int nMsgID = 263927466;
	// Info: 보물 상자 상점 열쇠 구매

 	public long userNo;
 	public uint code;

	private bool bSubMessageFlag;

	public XXP_TELRERO_V9_3_BuyTreasureKeyInShopToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V9_3_BuyTreasureKeyInShopToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V9_3_BuyTreasureKeyInShopToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XXP_TELRERO_V9_3_BuyTreasureKeyInShopToS.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.userNo);
		nLength += Serializer.GetUIntLength(this.code);

		return	nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_3_BuyTreasureKeyInShopToS.nMsgID));
		}

		Serializer.SaveLong(stream, this.userNo);
		Serializer.SaveUInt(stream, this.code);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V9_3_BuyTreasureKeyInShopToS.nMsgID)
                throw new XDRException("XXP_TELRERO_V9_3_BuyTreasureKeyInShopToS.Load() - Invalid message identifier");
		}
		this.userNo = Serializer.LoadLong(stream);
		this.code = Serializer.LoadUInt(stream);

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
/// Purchase reply: errCode, cash and coin as unsigned ints, then buyCount and curCount as single
/// bytes.
/// </summary>
public sealed class XXP_TELRERO_V9_3_BuyTreasureKeyInShopToC : XDR.IMessage
{
	public const int nMsgID = 232350602;
	// Info: 보물 상자 상점 열쇠 구매

 	public int errCode;
 	public uint cash;
 	public uint coin;
        /// <summary>
        /// As a byte this holds only 0 to 255. A wider value would need a new type in GetLength,
        /// Save and Load and on the peer.
        /// </summary>
        public byte buyCount;
 	public byte curCount;

	private bool bSubMessageFlag;

	public XXP_TELRERO_V9_3_BuyTreasureKeyInShopToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V9_3_BuyTreasureKeyInShopToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V9_3_BuyTreasureKeyInShopToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XXP_TELRERO_V9_3_BuyTreasureKeyInShopToC.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.errCode);
		nLength += Serializer.GetUIntLength(this.cash);
		nLength += Serializer.GetUIntLength(this.coin);
		nLength += Serializer.GetByteLength(this.buyCount);
		nLength += Serializer.GetByteLength(this.curCount);

		return	nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_3_BuyTreasureKeyInShopToC.nMsgID));
		}

		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveUInt(stream, this.cash);
		Serializer.SaveUInt(stream, this.coin);
		Serializer.SaveByte(stream, this.buyCount);
		Serializer.SaveByte(stream, this.curCount);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V9_3_BuyTreasureKeyInShopToC.nMsgID)
                throw new XDRException("XXP_TELRERO_V9_3_BuyTreasureKeyInShopToC.Load() - Invalid message identifier");
		}
		// Reads mirror the field order of Save one for one, so any change must be applied to all
		// three methods.
		this.errCode = Serializer.LoadInt(stream);
		this.cash = Serializer.LoadUInt(stream);
                this.coin = Serializer.LoadUInt(stream);
                this.buyCount = Serializer.LoadByte(stream);
		this.curCount = Serializer.LoadByte(stream);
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
