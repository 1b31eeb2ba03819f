/*
 * A reply message carrying an error code, price details, three further uint values, and two lists:
 * one of ushort values and one of PetSlot messages. Save writes the optional big-endian ID, then
 * the scalars in a fixed order, then each list as a big-endian Int32 count followed by its
 * entries. Load reads the same sequence and rejects a mismatched ID with XDRException, and
 * GetLength adds up the same pieces so that it matches what Save writes.
 */
using System;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V30_5_EvolvePetMainToC : IMessage
{
	public const int nMsgID = 213109930;
	private bool bSubMessageFlag;

	public int errCode;
	/// <summary>
	/// Entries are written with Serializer.SaveUShort as plain values, not as messages.
	/// </summary>
	public List<ushort> itemInventory;
	public List<XXP_TELRERO_V30_5_PetSlot> petInventory;
	public sbyte priceType;
	public uint price;
	public bool onPriceEvent;
	public uint cash;
    public uint treasureKey;
    public uint treasureChest;
    public uint coin;

	public XXP_LINEPANGPANG_V30_5_EvolvePetMainToC()
	{
		bSubMessageFlag = false;
		itemInventory = new List<ushort>();
		// Both lists are created here so that a freshly built reply saves two zero counts instead
		// of failing.
		petInventory = new List<XXP_TELRERO_V30_5_PetSlot>();
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_5_EvolvePetMainToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);

		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetSByteLength(priceType);
		nLength += Serializer.GetUIntLength(price);
		nLength += Serializer.GetBooleanLength(onPriceEvent);
		nLength += Serializer.GetUIntLength(cash);

        nLength += Serializer.GetUIntLength(treasureKey);
        nLength += Serializer.GetUIntLength(treasureChest);
        nLength += Serializer.GetUIntLength(coin);

        // Each list adds four bytes for its count. For example, five item values and two pet slots
        // add 4, five GetUShortLength results, 4, and two GetMessageLength results.
        nLength += 4;	// for fetching count
		foreach (ushort each in itemInventory)
			nLength += Serializer.GetUShortLength(each);

		nLength += 4;	// for fetching count
		foreach (IMessage each in petInventory)
			nLength += Serializer.GetMessageLength(each);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
	
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveSByte(stream, priceType);
		Serializer.SaveUInt(stream, price);
		Serializer.SaveBoolean(stream, onPriceEvent);
		Serializer.SaveUInt(stream, cash);

        // These three values lie between cash and the item list, so Load must read them at the
        // same point or both lists would start at the wrong offset.
        Serializer.SaveUInt(stream, treasureKey);
        Serializer.SaveUInt(stream, treasureChest);
        Serializer.SaveUInt(stream, coin);

		// The item list is written before the pet list, and Load reads them in that same order.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(itemInventory.Count));
		foreach (ushort each in itemInventory)
			Serializer.SaveUShort(stream, each);

		stream.Write(System.Net.IPAddress.HostToNetworkOrder(petInventory.Count));
		foreach (IMessage each in petInventory)
			Serializer.SaveMessage(stream, each);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != XXP_LINEPANGPANG_V30_5_EvolvePetMainToC.nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V30_5_EvolvePetMainToC.Load() - Invalid message identifier");
		}

		errCode = Serializer.LoadInt(stream);
		priceType = Serializer.LoadSByte(stream);
		price = Serializer.LoadUInt(stream);
		onPriceEvent = Serializer.LoadBoolean(stream);
		cash = Serializer.LoadUInt(stream);

        treasureKey = Serializer.LoadUInt(stream);
        treasureChest = Serializer.LoadUInt(stream);
        coin = Serializer.LoadUInt(stream);

        // Each list is cleared before it is read, so a reused object does not accumulate entries.
        // A count of zero or less leaves the list empty.
        itemInventory.Clear();
		int nItemInventSz = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nItemInventSz; ++i)
		{
			ushort each = Serializer.LoadUShort(stream);
			itemInventory.Add(each);
		}

		petInventory.Clear();
		int nPetInventSz = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nPetInventSz; ++i)
		{
			// A fresh PetSlot for each entry keeps the list items separate, since the list stores
			// references.
			XXP_TELRERO_V30_5_PetSlot each = new XXP_TELRERO_V30_5_PetSlot();
			Serializer.LoadMessage(stream, each);
			petInventory.Add(each);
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
