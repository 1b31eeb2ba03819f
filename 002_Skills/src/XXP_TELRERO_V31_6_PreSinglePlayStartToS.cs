/*
 * Encodes and decodes a message holding a 64-bit number, two counted lists (64-bit codes and
 * single bytes) and one trailing byte. Each list goes on the wire as a 4-byte big-endian count
 * followed by its elements. GetLength, Save and Load agree on that layout and on the field order.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_6_PreSinglePlayStartToS : IMessage
{
	public const int nMsgID = 39183482;
	private bool bSubMessageFlag;
	
	
	public long userNo;
	public List<long> buyGameItemCodeList = new List<long>();
	public List<byte> useInventoryItemList = new List<byte>();
	public byte equipPet;
	public XXP_TELRERO_V31_6_PreSinglePlayStartToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_TELRERO_V31_6_PreSinglePlayStartToS";
	}

	public override int GetLength()
	{
		int nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(this.userNo);
		// Each list's count prefix is counted as sizeof(int), which is 4 bytes, because Save
		// writes it directly with stream.Write. Three codes therefore add 4 plus three long
		// lengths.
		nLength += sizeof (int);
		foreach (long buyGameItemCode in this.buyGameItemCodeList)
		{
			nLength += Serializer.GetLongLength(buyGameItemCode);
		}
		nLength += sizeof (int);
		foreach (byte useInventoryItem in this.useInventoryItemList)
		{
			nLength += Serializer.GetByteLength(useInventoryItem);
		}
		nLength += Serializer.GetByteLength(this.equipPet);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.userNo);
		stream.Write(IPAddress.HostToNetworkOrder(this.buyGameItemCodeList.Count));
		foreach (long buyGameItemCode in this.buyGameItemCodeList)
		{
			Serializer.SaveLong(stream, buyGameItemCode);
		}
		// The byte list uses the same count-then-elements layout as the code list above.
		stream.Write(IPAddress.HostToNetworkOrder(this.useInventoryItemList.Count));
		foreach (byte useInventoryItem in this.useInventoryItemList)
		{
			Serializer.SaveByte(stream, useInventoryItem);
		}
		Serializer.SaveByte(stream, this.equipPet);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V31_6_PreSinglePlayStartToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = Serializer.LoadLong(stream);
        // Each list is cleared before its count is read, so reusing this object for another Load
        // replaces entries rather than appending them. A zero or negative count leaves the list
        // empty.
        this.buyGameItemCodeList.Clear();
        int countOfbuyGameItemCodeList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < countOfbuyGameItemCodeList; i++)
		{
			long newbuyGameItemCode = Serializer.LoadLong(stream);
			this.buyGameItemCodeList.Add(newbuyGameItemCode);
		}
		this.useInventoryItemList.Clear();
        int countOfuseInventoryItemList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < countOfuseInventoryItemList; i++)
		{
			byte newuseInventoryItem = Serializer.LoadByte(stream);
			this.useInventoryItemList.Add(newuseInventoryItem);
		}
		// equipPet comes after both lists, so it is read correctly only if both counts matched the
		// number of elements that were written.
		this.equipPet = Serializer.LoadByte(stream);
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
