/*
 * Carries an error code and a list of GotchaPetInfo entries, each holding a pet id, a grade and
 * flags, and encodes them to and from a binary stream. The list is written as a four-byte
 * big-endian count followed by each entry through Serializer.SaveMessage. Load rebuilds the list
 * entry by entry in the same order. Unless the sub-message flag is set, a message ID comes first
 * and is verified on load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_SilverHatchPetRateListToC : IMessage
{
	public const int nMsgID = 191722410;

	private bool bSubMessageFlag;

	public int errCode;

	public List<XXP_TELRERO_V41_0_GotchaPetInfo> petinfoList = new List<XXP_TELRERO_V41_0_GotchaPetInfo>();

	public XXP_TELRERO_V41_0_SilverHatchPetRateListToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_SilverHatchPetRateListToC";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
		length += Serializer.GetIntLength(errCode);
		// Four bytes for the list count. An empty list still adds them, so the smallest body is
		// the errCode length plus 4.
		length += 4;
		foreach (XXP_TELRERO_V41_0_GotchaPetInfo petInfo in petinfoList)
		{
			length += Serializer.GetMessageLength(petInfo);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		stream.Write(IPAddress.HostToNetworkOrder(petinfoList.Count));
		foreach (XXP_TELRERO_V41_0_GotchaPetInfo petInfo in petinfoList)
		{
			Serializer.SaveMessage(stream, petInfo);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int receivedID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (receivedID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V41_0_SilverHatchPetRateListToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		petinfoList.Clear();
		int petInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < petInfoCount; i++)
		{
			// A new GotchaPetInfo is created for each entry and added only after it is filled, so
			// entries never share state.
			XXP_TELRERO_V41_0_GotchaPetInfo petInfo = new XXP_TELRERO_V41_0_GotchaPetInfo();
			Serializer.LoadMessage(stream, petInfo);
			petinfoList.Add(petInfo);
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
