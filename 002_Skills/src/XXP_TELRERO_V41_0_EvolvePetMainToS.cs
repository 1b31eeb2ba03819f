/*
 * A message holding a single user number, serialized after an optional big-endian message ID;
 * GetLength, Save and Load handle the same two parts in the same order.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_EvolvePetMainToS : IMessage
{
	public const int nMsgID = 240837930;

	/// <summary>
	/// When set, no ID is written or expected, so the caller must already know which message type
	/// the bytes hold.
	/// </summary>
	private bool bSubMessageFlag;

	public long userNo;

	public XXP_TELRERO_V41_0_EvolvePetMainToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_EvolvePetMainToS";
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
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The ID is read and byte-swapped to host order before the comparison, so a stream
			// carrying any other message type throws XDRException before userNo is read.
			int receivedID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (receivedID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V41_0_EvolvePetMainToS.Load() - Invalid message identifier");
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
