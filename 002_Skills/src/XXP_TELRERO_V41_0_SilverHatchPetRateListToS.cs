/*
 * A message holding one user number, written after an optional big-endian message ID; GetLength,
 * Save and Load treat the ID and userNo in the same order.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_SilverHatchPetRateListToS : IMessage
{
	public const int nMsgID = 188676442;

	private bool bSubMessageFlag;

	public long userNo;

	public XXP_TELRERO_V41_0_SilverHatchPetRateListToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_SilverHatchPetRateListToS";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
		return length + Serializer.GetLongLength(userNo);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder makes the ID big-endian before BinaryWriter writes it, and Load
			// reverses this with NetworkToHostOrder before comparing.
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
				throw new XDRException("XXP_TELRERO_V41_0_SilverHatchPetRateListToS.Load() - Invalid message identifier");
			}
		}
		// Reached only when the ID matched or the sub-message flag skipped the check.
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
