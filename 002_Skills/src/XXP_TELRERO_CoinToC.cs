/*
 * Holds one unsigned cash amount and serializes it behind an optional message ID. GetLength, Save
 * and Load each skip the ID when the sub-message flag is set.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

// S->C
// XXP_TELRERO_CoinToC
// Length:4
// uint - cash//

public sealed class XXP_TELRERO_CoinToC : IMessage
{
	public const int nMsgID = 103149754;
	private bool bSubMessageFlag;
	public uint cash;

	public XXP_TELRERO_CoinToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_CoinToC";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetUIntLength(cash);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveUInt(stream, cash);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// ReadInt32 consumes four bytes even when the ID is wrong, so after the exception the
			// stream is no longer at the start of the message.
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_CoinToC.Load() - Invalid message identifier");
			}
		}

		// Because cash is a uint, values above int.MaxValue stay positive here.
		cash = Serializer.LoadUInt(stream);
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
