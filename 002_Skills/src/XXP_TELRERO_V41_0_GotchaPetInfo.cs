/*
 * Describes one pet entry as an unsigned short id, a byte grade and three boolean flags, and
 * serializes them in that fixed order through GetLength, Save and Load. It is the element type of
 * petinfoList in the silver hatch rate list message.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_GotchaPetInfo : IMessage
{
	public const int nMsgID = 218632522;

	private bool bSubMessageFlag;

	public ushort id;

	public byte grade;

	public bool isLimited;

	public bool isNew;

	public bool isFreqUp;

	public XXP_TELRERO_V41_0_GotchaPetInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_GotchaPetInfo";
	}

	public override int GetLength()
	{
		int length = 0;
		// The ID is counted only while the sub-message flag is false. Setting the flag to true
		// drops the ID from length, Save and Load alike.
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
		length += Serializer.GetUShortLength(id);
		length += Serializer.GetByteLength(grade);
		length += Serializer.GetBooleanLength(isLimited);
		length += Serializer.GetBooleanLength(isNew);
		return length + Serializer.GetBooleanLength(isFreqUp);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUShort(stream, id);
		Serializer.SaveByte(stream, grade);
		Serializer.SaveBoolean(stream, isLimited);
		Serializer.SaveBoolean(stream, isNew);
		Serializer.SaveBoolean(stream, isFreqUp);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int receivedID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (receivedID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V41_0_GotchaPetInfo.Load() - Invalid message identifier");
			}
		}
		// Fields must be read in the exact order Save writes them: id, grade, then isLimited,
		// isNew and isFreqUp.
		id = Serializer.LoadUShort(stream);
		grade = Serializer.LoadByte(stream);
		isLimited = Serializer.LoadBoolean(stream);
		isNew = Serializer.LoadBoolean(stream);
		isFreqUp = Serializer.LoadBoolean(stream);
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
