/*
 * A message holding only a user number, written after an optional big-endian message ID;
 * GetLength, Save and Load each handle the ID first and userNo second.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_GoldHatchPetRateListToS : IMessage
{
	public const int nMsgID = 12104362;

	private bool bSubMessageFlag;

	public long userNo;

	public XXP_TELRERO_V41_0_GoldHatchPetRateListToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_GoldHatchPetRateListToS";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
		// The total is the ID length, counted only when the sub-message flag is clear, plus the
		// length of the long userNo.
		return length + Serializer.GetLongLength(userNo);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int receivedID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (receivedID != nMsgID)
			{
				// Thrown when the stream's first int, converted to host order, doesn't equal
				// nMsgID; userNo is not read in that case.
				throw new XDRException("XXP_TELRERO_V41_0_GoldHatchPetRateListToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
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
