/*
 * Defines the wire messages for two request and reply exchanges. Each one implements IMessage the
 * same way: GetLength predicts the byte count, Save writes the fields in a fixed order and Load
 * reads them back in that same order, so the three methods must change together. Unless the
 * sub-message flag is set, a message starts with its 4-byte id in network byte order, and Load
 * throws XDRException when the id differs; a sub-message omits the id. Each list is sent as a
 * 4-byte big-endian count followed by its elements, while fixed arrays go through the Serializer
 * array overloads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Request message that carries only the user number.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_OpenTreasureChestToS : IMessage
{
	/// <summary>
	/// This id is written as the message header and checked again on Load.
	/// </summary>
	public const int nMsgID = 109987034;

	/// <summary>
	/// False by default, so a standalone message includes its id. A parent message sets it to true
	/// when this message is nested inside it.
	/// </summary>
	private bool bSubMessageFlag;
	public long userNo;

	public XXP_LINEPANGPANG_V30_OpenTreasureChestToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_OpenTreasureChestToS";
	}

	public override int GetLength()
	{
		int length = 0;

		if (bSubMessageFlag == false)
		{
			length += Serializer.GetIntLength(nMsgID);	// message id
		}
		length += Serializer.GetLongLength(userNo);
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			// HostToNetworkOrder swaps the bytes on little-endian hosts, so the id reaches the
			// stream big-endian even though BinaryWriter writes little-endian.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));	// message id
		}
		Serializer.SaveLong(stream, userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			// The id is converted back before it is compared. A mismatch throws before any field
			// is read, so the stream stays positioned just after the id.
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V30_OpenTreasureChestToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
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
/// Reply to the chest request. Its wire order runs from errCode through the counts, result and
/// cash, then the two counted lists, then bingoTicket.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_OpenTreasureChestToC : IMessage
{
	public const int nMsgID = 50864698;

	private bool bSubMessageFlag;
	public int errCode;
	public byte chestCount;
	public byte keyCount;
	public int result;
	public uint cash;
	public List<ushort> itemInventory = new List<ushort>();
	public List<sbyte> frameInventory = new List<sbyte>();
	public uint bingoTicket;
	
	
	public XXP_LINEPANGPANG_V30_OpenTreasureChestToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_OpenTreasureChestToC";
	}

	public override int GetLength()
	{
		int length = 0;

		if (bSubMessageFlag == false)
		{
			length += Serializer.GetIntLength(nMsgID);	// message id
		}
		length += Serializer.GetIntLength(errCode);
		length += Serializer.GetByteLength(chestCount);
		length += Serializer.GetByteLength(keyCount);
		length += Serializer.GetIntLength(result);
		length += Serializer.GetUIntLength(cash);
		// These 4 bytes are the item count prefix, which Save writes before the elements; each
		// element then adds its own Serializer length.
		length += 4;
		foreach (ushort val in itemInventory)
		{
			length += Serializer.GetUShortLength(val);
		}
		// Count prefix for the frame list, in the same form as the item list above.
		length += 4;
		foreach (sbyte val in frameInventory)
		{
			length += Serializer.GetSByteLength(val);
		}
		length += Serializer.GetUIntLength(bingoTicket);
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));	// message id
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveByte(stream, chestCount);
		Serializer.SaveByte(stream, keyCount);
		Serializer.SaveInt(stream, result);
		Serializer.SaveUInt(stream, cash);
		// The count goes out through a raw big-endian write instead of Serializer, which matches
		// the raw ReadInt32 in Load.
		stream.Write(IPAddress.HostToNetworkOrder(itemInventory.Count));
		foreach (ushort val in itemInventory)
		{
			Serializer.SaveUShort(stream, val);
		}
		stream.Write(IPAddress.HostToNetworkOrder(frameInventory.Count));
		foreach (sbyte val in frameInventory)
		{
			Serializer.SaveSByte(stream, val);
		}
		Serializer.SaveUInt(stream, bingoTicket);
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V30_OpenTreasureChestToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		chestCount = Serializer.LoadByte(stream);
		keyCount = Serializer.LoadByte(stream);
		result = Serializer.LoadInt(stream);
		cash = Serializer.LoadUInt(stream);
		// The list is cleared first so a reused instance does not add to its earlier contents; a
		// count of zero or less leaves it empty.
		itemInventory.Clear();
		int itemInventory_cnt = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0; i<itemInventory_cnt; ++i)
		{
			ushort val = Serializer.LoadUShort(stream);
			itemInventory.Add(val);
		}
		frameInventory.Clear();
		// The frame count is read only after every item element, so the two loops must keep this
		// order in both Save and Load.
		int frameInventory_cnt = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0; i<frameInventory_cnt; ++i)
		{
			sbyte val = Serializer.LoadSByte(stream);
			frameInventory.Add(val);
		}
		bingoTicket = Serializer.LoadUInt(stream);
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
/// Request message that carries only the user number, in the same layout as the chest request.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_5_SynthesizePetMainToS : IMessage
{
	public const int nMsgID = 261881514;

	private bool bSubMessageFlag;
	public long userNo;

	public XXP_LINEPANGPANG_V30_5_SynthesizePetMainToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_5_SynthesizePetMainToS";
	}

	public override int GetLength()
	{
		int length = 0;

		if (bSubMessageFlag == false)
		{
			length += Serializer.GetIntLength(nMsgID);	// message id
		}
		length += Serializer.GetLongLength(userNo);
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));	// message id
		}
		Serializer.SaveLong(stream, userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V30_5_SynthesizePetMainToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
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
/// Reply for the pet screen: three parallel arrays of price type, price and event flag, then cash,
/// coin and a counted list of nested pet slot messages.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_5_SynthesizePetMainToC : IMessage
{
	public const int nMsgID = 241508234;

	private bool bSubMessageFlag;
	public int errCode;
	/// <summary>
	/// These arrays are allocated here because Load fills them in place through the Serializer
	/// overloads instead of assigning new ones; replacing one with a different length would change
	/// what is written and read.
	/// </summary>
	public sbyte[] priceType = new sbyte[3];
	public uint[] price = new uint[3];
	public bool[] onPriceEvent = new bool[3];
	public uint cash;
	public uint coin;
	public List<XXP_TELRERO_V30_5_PetSlot> petInventory = new List<XXP_TELRERO_V30_5_PetSlot>();
	
	
	public XXP_LINEPANGPANG_V30_5_SynthesizePetMainToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_5_SynthesizePetMainToC";
	}

	public override int GetLength()
	{
		int length = 0;

		if (bSubMessageFlag == false)
		{
			length += Serializer.GetIntLength(nMsgID);	// message id
		}
		length += Serializer.GetIntLength(errCode);
		// Array lengths come from the Serializer overloads, with no explicit count added in this
		// method.
		length += Serializer.GetSByteLength(priceType);
		length += Serializer.GetUIntLength(price);
		length += Serializer.GetBooleanLength(onPriceEvent);
		length += Serializer.GetUIntLength(cash);
		length += Serializer.GetUIntLength(coin);
		length += 4;
		// Each slot is measured as a nested message, so its length depends on the slot's own
		// GetLength and sub-message state.
		foreach (IMessage val in petInventory)
		{
			length += Serializer.GetMessageLength(val);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));	// message id
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveSByte(stream, priceType);
		Serializer.SaveUInt(stream, price);
		Serializer.SaveBoolean(stream, onPriceEvent);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveUInt(stream, coin);
		stream.Write(IPAddress.HostToNetworkOrder(petInventory.Count));
		foreach (IMessage val in petInventory)
		{
			Serializer.SaveMessage(stream, val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V30_5_SynthesizePetMainToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		// The array overloads fill the existing arrays and return nothing, unlike the scalar loads
		// that assign a result.
		Serializer.LoadSByte(stream, priceType);
		Serializer.LoadUInt(stream, price);
		Serializer.LoadBoolean(stream, onPriceEvent);
		cash = Serializer.LoadUInt(stream);
		coin = Serializer.LoadUInt(stream);
		petInventory.Clear();
		int petInventory_cnt = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0; i<petInventory_cnt; ++i)
		{
			// A fresh slot is created for each element and loaded as a nested message, so no entry
			// shares an instance with another.
			XXP_TELRERO_V30_5_PetSlot val = new XXP_TELRERO_V30_5_PetSlot();
			Serializer.LoadMessage(stream, val);
			petInventory.Add(val);
		}
	}

	/// <summary>
	/// Set by an enclosing message before it saves or loads this one, so that GetLength, Save and
	/// Load all skip the id together.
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
