/*
 * Holds a request made of two longs, a user number and an item code, and serializes them after an
 * optional 4-byte message ID. Save and Load handle userNo before itemCode, and GetLength sums the
 * same parts, so the three methods stay in step.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

// C->S
// XXP_TELRERO_BuyCashItemInShopToS
// Length:16
// long - userNo
// long - itemCode
// 
// S->C
// XXP_TELRERO_BuyCashItemInShopToC
// Length:12
// int - errCode
// uint - cash
// uint - buyCount//

public sealed class XXP_TELRERO_BuyCashItemInShopToS : IMessage
{
	public const int nMsgID = 239481306;
	private bool bSubMessageFlag;
	public long userNo;
	public long itemCode;

	public XXP_TELRERO_BuyCashItemInShopToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_BuyCashItemInShopToS";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetLongLength(userNo);
		length += Serializer.GetLongLength(itemCode);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// Load undoes this conversion with NetworkToHostOrder, so the two calls must stay
			// paired. Writing nMsgID unconverted would fail the ID check on a little-endian host.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
		Serializer.SaveLong(stream, itemCode);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_BuyCashItemInShopToS.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);
		itemCode = Serializer.LoadLong(stream);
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
