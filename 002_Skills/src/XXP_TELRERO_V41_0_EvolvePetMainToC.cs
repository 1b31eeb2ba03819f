/*
 * Carries an error code, a price with its type and event flag, four unsigned balances, a list of
 * ushort item ids and a list of nested pet slot messages, and moves them into and out of a binary
 * stream. GetLength, Save and Load walk the fields in the same fixed order, so the reader decodes
 * exactly what the writer encoded. Adding, removing or reordering a field means changing all three
 * methods together. Unless the sub-message flag is set, a big-endian message ID leads the data,
 * and Load rejects any other ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_EvolvePetMainToC : IMessage
{
	public const int nMsgID = 180914378;

	/// <summary>
	/// When true, the message ID is neither counted, written nor checked, as when this message sits
	/// inside another; it starts false.
	/// </summary>
	private bool bSubMessageFlag;

	public int errCode;

	public sbyte priceType;

	public uint price;

	public bool onPriceEvent;

	public uint cash;

	public uint treasureKey;

	public uint treasureChest;

	public uint coin;

	public List<ushort> itemInventory = new List<ushort>();

	public List<XXP_TELRERO_V41_0_PetSlot> petInventory = new List<XXP_TELRERO_V41_0_PetSlot>();

	public XXP_TELRERO_V41_0_EvolvePetMainToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_EvolvePetMainToC";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
		length += Serializer.GetIntLength(errCode);
		length += Serializer.GetSByteLength(priceType);
		length += Serializer.GetUIntLength(price);
		length += Serializer.GetBooleanLength(onPriceEvent);
		length += Serializer.GetUIntLength(cash);
		length += Serializer.GetUIntLength(treasureKey);
		length += Serializer.GetUIntLength(treasureChest);
		length += Serializer.GetUIntLength(coin);
		// Four bytes for the int count that Save writes before the items; an empty list still
		// costs these four bytes. With three items, this section adds 4 plus three ushort lengths.
		length += 4;
		foreach (ushort itemId in itemInventory)
		{
			length += Serializer.GetUShortLength(itemId);
		}
		length += 4;
		foreach (XXP_TELRERO_V41_0_PetSlot petSlot in petInventory)
		{
			length += Serializer.GetMessageLength(petSlot);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveSByte(stream, priceType);
		Serializer.SaveUInt(stream, price);
		Serializer.SaveBoolean(stream, onPriceEvent);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveUInt(stream, treasureKey);
		Serializer.SaveUInt(stream, treasureChest);
		Serializer.SaveUInt(stream, coin);
		// The count goes out through BinaryWriter.Write(int) in big-endian order, matching the
		// four bytes counted in GetLength and the ReadInt32 in Load.
		stream.Write(IPAddress.HostToNetworkOrder(itemInventory.Count));
		foreach (ushort itemId in itemInventory)
		{
			Serializer.SaveUShort(stream, itemId);
		}
		stream.Write(IPAddress.HostToNetworkOrder(petInventory.Count));
		foreach (XXP_TELRERO_V41_0_PetSlot petSlot in petInventory)
		{
			Serializer.SaveMessage(stream, petSlot);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int receivedID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (receivedID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V41_0_EvolvePetMainToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		priceType = Serializer.LoadSByte(stream);
		price = Serializer.LoadUInt(stream);
		onPriceEvent = Serializer.LoadBoolean(stream);
		cash = Serializer.LoadUInt(stream);
		treasureKey = Serializer.LoadUInt(stream);
		treasureChest = Serializer.LoadUInt(stream);
		coin = Serializer.LoadUInt(stream);
		// Clearing first keeps a reused instance from appending to entries left by an earlier
		// load.
		itemInventory.Clear();
		int itemCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A zero or negative count leaves the list empty, since the loop body never runs.
		for (int i = 0; i < itemCount; i++)
		{
			ushort itemId = Serializer.LoadUShort(stream);
			itemInventory.Add(itemId);
		}
		petInventory.Clear();
		int petCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int j = 0; j < petCount; j++)
		{
			// Each slot is a fresh instance, so no two list entries share one object.
			XXP_TELRERO_V41_0_PetSlot petSlot = new XXP_TELRERO_V41_0_PetSlot();
			Serializer.LoadMessage(stream, petSlot);
			petInventory.Add(petSlot);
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
