/*
 * A message holding two user numbers, userNo then leagueUserNo, written after an optional
 * big-endian message ID; GetLength, Save and Load all keep that order.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_LeagueUserPetInfoToS : IMessage
{
	public const int nMsgID = 213237402;

	private bool bSubMessageFlag;

	public long userNo;

	public long leagueUserNo;

	public XXP_TELRERO_V41_0_LeagueUserPetInfoToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_LeagueUserPetInfoToS";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
		length += Serializer.GetLongLength(userNo);
		// Two longs follow the optional ID. Swapping their order in Save or Load would silently
		// exchange the values, because both have the same type and no error would be raised.
		return length + Serializer.GetLongLength(leagueUserNo);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveLong(stream, leagueUserNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int receivedID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws before either number is read, leaving both fields unchanged.
			if (receivedID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V41_0_LeagueUserPetInfoToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
		leagueUserNo = Serializer.LoadLong(stream);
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
