/*
 * Holds two unsigned values, a count of remaining free seconds and a price, and serializes them in
 * that order behind an optional message ID. Save and Load keep remainFreeSec first, and GetLength
 * sums the same parts.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

// S->C
// XXP_TELRERO_V2_DailyBonusInfoLoginToC
// Length:8
// uint - remainFreeSec
// uint - price//

public sealed class XXP_TELRERO_V2_DailyBonusInfoLoginToC : IMessage
{
	public const int nMsgID = 38420874;
	private bool bSubMessageFlag;
	/// <summary>
	/// Unsigned, so zero is the smallest value it can carry and a negative remainder cannot be
	/// represented.
	/// </summary>
	public uint remainFreeSec;
	public uint price;

	public XXP_TELRERO_V2_DailyBonusInfoLoginToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V2_DailyBonusInfoLoginToC";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetUIntLength(remainFreeSec);
		length += Serializer.GetUIntLength(price);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveUInt(stream, remainFreeSec);
		Serializer.SaveUInt(stream, price);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V2_DailyBonusInfoLoginToC.Load() - Invalid message identifier");
			}
		}

		// Follows the same field order as Save. Reading price first would swap the two values
		// without any error, since both are uints.
		remainFreeSec = Serializer.LoadUInt(stream);
		price = Serializer.LoadUInt(stream);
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
