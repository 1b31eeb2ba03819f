/*
 * Holds a reply of an error code, a cash amount and a buy count, and moves it to and from a binary
 * stream. GetLength, Save and Load each handle an optional leading message ID and then the three
 * fields in the same order, so adding or reordering a field means changing all three methods
 * together.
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

public sealed class XXP_TELRERO_BuyCashItemInShopToC : IMessage
{
	public const int nMsgID = 56123962;
	/// <summary>
	/// When true, GetLength, Save and Load all skip the leading ID. Writer and reader must set it
	/// the same way, or every field is read four bytes off.
	/// </summary>
	private bool bSubMessageFlag;
	public int errCode;
	public uint cash;
	public uint buyCount;

	public XXP_TELRERO_BuyCashItemInShopToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_BuyCashItemInShopToC";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetIntLength(errCode);
		length += Serializer.GetUIntLength(cash);
		length += Serializer.GetUIntLength(buyCount);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveUInt(stream, buyCount);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// A mismatch means the stream holds some other message, so loading stops before any
			// field is overwritten.
			if (messageID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_BuyCashItemInShopToC.Load() - Invalid message identifier");
			}
		}

		errCode = Serializer.LoadInt(stream);
		cash = Serializer.LoadUInt(stream);
		buyCount = Serializer.LoadUInt(stream);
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
