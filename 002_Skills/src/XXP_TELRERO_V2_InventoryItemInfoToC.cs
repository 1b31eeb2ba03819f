/*
 * Carries a list of XXP_TELRERO_V2_InventoryItemInfo entries as an Int32 count followed by each
 * entry serialized through Serializer. Load replaces the list with newly created entries, one per
 * counted item, so any list contents from before the call are dropped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

// S->C
// XXP_TELRERO_V2_InventoryItemInfoToC
// Length:4
// int - inventoryItemInfoList.length
// {
// XXP_TELRERO_V2_InventoryItemInfo struct
// }//

public sealed class XXP_TELRERO_V2_InventoryItemInfoToC : IMessage
{
	public const int nMsgID = 233733754;
	private bool bSubMessageFlag;
	public List<XXP_TELRERO_V2_InventoryItemInfo> inventoryItemInfoList = new List<XXP_TELRERO_V2_InventoryItemInfo>();

	public XXP_TELRERO_V2_InventoryItemInfoToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V2_InventoryItemInfoToC";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		// Reserves four bytes for the count. For example, two entries give the ID's length, plus
		// 4, plus each entry's GetMessageLength.
		length += 4;

		foreach (IMessage val in inventoryItemInfoList)
		{
			length += Serializer.GetMessageLength(val);
		}

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// The count is taken from the list at write time, so entries added between GetLength and
		// Save make the computed length stale.
		stream.Write(IPAddress.HostToNetworkOrder(inventoryItemInfoList.Count));

		foreach (IMessage val in inventoryItemInfoList)
		{
			Serializer.SaveMessage(stream, val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V2_InventoryItemInfoToC.Load() - Invalid message identifier");
			}
		}

		inventoryItemInfoList.Clear();
		int inventoryItemInfoListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A zero or negative count skips the loop and leaves the list empty.
		for (int i = 0; i < inventoryItemInfoListCount; i++)
		{
			// Each entry gets a new instance, so list elements never share state.
			XXP_TELRERO_V2_InventoryItemInfo inventoryItemInfoListItem = new XXP_TELRERO_V2_InventoryItemInfo();
			Serializer.LoadMessage(stream, inventoryItemInfoListItem);
			inventoryItemInfoList.Add(inventoryItemInfoListItem);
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
