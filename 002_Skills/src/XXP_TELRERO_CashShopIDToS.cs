/*
 * Sends one byte that identifies a cash shop, preceded by the message ID unless the sub-message
 * flag is set. With a single field, Save and Load mirror each other directly, and GetLength adds
 * the byte's length to the ID's length when the ID is present.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

// C->S
// XXP_TELRERO_CashShopIDToS
// Length:1
// byte - cashShopID//

public sealed class XXP_TELRERO_CashShopIDToS : IMessage
{
	public const int nMsgID = 241407306;
	private bool bSubMessageFlag;
	public byte cashShopID;

	public XXP_TELRERO_CashShopIDToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_CashShopIDToS";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetByteLength(cashShopID);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveByte(stream, cashShopID);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// Any ID other than nMsgID raises XDRException, so a stream positioned at the wrong
			// message fails here instead of yielding a wrong cashShopID.
			if (messageID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_CashShopIDToS.Load() - Invalid message identifier");
			}
		}

		cashShopID = Serializer.LoadByte(stream);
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
