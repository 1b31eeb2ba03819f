/*
 * Writes and reads a message made of one long, a list of longs, a list of bytes and one trailing
 * byte, over the IMessage contract. Both lists are framed by a 32-bit big-endian count ahead of
 * their elements, and Load clears each list before refilling it from that count. GetLength must
 * add the same items Save writes, in the same order, and the optional identifier header is
 * governed by the sub-message flag.
 */
using System;
using XDR;
using Serializer = XDR.Translator.Serializer;


public sealed class XXP_LINEPANGPANG_V31_2_PreSinglePlayStartToS : IMessage 
{
	public const int nMsgID = 39131258;
	
	private bool 				bSubMessageFlag;

	public long 				userNo;
	public System.Collections.Generic.List<long> 		buyGameItemCodeList;
	public System.Collections.Generic.List<byte> 		useInventoryItemList;
	public byte 				equipPet;


	public XXP_LINEPANGPANG_V31_2_PreSinglePlayStartToS()
	{
		bSubMessageFlag = false;

		// Both lists exist from construction, so Save and GetLength never see them unset on a new
		// instance.
		buyGameItemCodeList = new System.Collections.Generic.List<long>();
		useInventoryItemList = new System.Collections.Generic.List<byte>();
	}

	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_2_PreSinglePlayStartToS";
	}

	public override int GetLength()
	{
		int len = 0;

		if (!bSubMessageFlag)
			len += Serializer.GetIntLength(nMsgID);

		len += Serializer.GetLongLength(userNo);
		// Accounts for the 4-byte count that precedes the list; with two item codes the total
		// added is 4 plus two GetLongLength results.
		len += 4;
		foreach (long buyGameItemCodeListElem in buyGameItemCodeList)
		{
			len += Serializer.GetLongLength(buyGameItemCodeListElem);
		}
		len += 4;
		foreach (byte useInventoryItemListElem in useInventoryItemList)
		{
			len += Serializer.GetByteLength(useInventoryItemListElem);
		}
		len += Serializer.GetByteLength(equipPet);
		
		return len;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveLong(stream, userNo);
		// The count goes first so the reader knows how many longs follow; a list of 0 still writes
		// the 4-byte prefix.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (long buyGameItemCodeListElem in buyGameItemCodeList)
		{
			Serializer.SaveLong(stream, buyGameItemCodeListElem);
		}
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(useInventoryItemList.Count));
		foreach (byte useInventoryItemListElem in useInventoryItemList)
		{
			Serializer.SaveByte(stream, useInventoryItemListElem);
		}
		Serializer.SaveByte(stream, equipPet);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int TempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (TempMsgID != nMsgID)
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_2_PreSinglePlayStartToS.Load() - Invalid message identifier");
		}

		userNo = Serializer.LoadLong(stream);
		// Cleared before reading so a second Load on the same instance does not keep old item
		// codes.
		buyGameItemCodeList.Clear();
		int buyGameItemCodeListCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < buyGameItemCodeListCount; ++i)
		{
			long buyGameItemCodeListElem = Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(buyGameItemCodeListElem);
		}
		useInventoryItemList.Clear();
		// A negative count read from the stream leaves this list empty, since the loop condition
		// fails at once.
		int useInventoryItemListCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < useInventoryItemListCount; ++i)
		{
			byte useInventoryItemListElem = Serializer.LoadByte(stream);
			useInventoryItemList.Add(useInventoryItemListElem);
		}
		// Read last because Save writes it after both lists; moving it in one method but not the
		// other misreads everything from here on.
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
