/*
 * Carries a list of XXP_LINEPANGPANG_CashItemInfo entries as an Int32 item count followed by each
 * entry serialized through Serializer. Save writes the count from the list, and Load rebuilds the
 * list from that count. GetLength reserves four bytes for the count plus each entry's own length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

// S->C
// XXP_TELRERO_CashShopToC
// Length:4
// int - saleCashItemList.length
// {
// XXP_LINEPANGPANG_CashItemInfo struct
// }//

public sealed class XXP_TELRERO_CashShopToC : IMessage
{
	public const int nMsgID = 214532186;
	private bool bSubMessageFlag;
	public List<XXP_LINEPANGPANG_CashItemInfo> saleCashItemList = new List<XXP_LINEPANGPANG_CashItemInfo>();

	public XXP_TELRERO_CashShopToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_CashShopToC";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		// Four bytes for the item count, which Save writes as a raw Int32 rather than through
		// Serializer.
		length += 4;

		foreach (IMessage val in saleCashItemList)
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

		stream.Write(IPAddress.HostToNetworkOrder(saleCashItemList.Count));

		foreach (IMessage val in saleCashItemList)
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
				throw new XDRException("XXP_TELRERO_CashShopToC.Load() - Invalid message identifier");
			}
		}

		// Clearing first lets an instance be reused, so entries from an earlier Load do not pile
		// up.
		saleCashItemList.Clear();
		// A count of zero or less leaves the list empty. For example, a count of 3 creates and
		// loads three new entries in stream order.
		int saleCashItemListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < saleCashItemListCount; i++)
		{
			XXP_LINEPANGPANG_CashItemInfo saleCashItemListItem = new XXP_LINEPANGPANG_CashItemInfo();
			Serializer.LoadMessage(stream, saleCashItemListItem);
			saleCashItemList.Add(saleCashItemListItem);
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
