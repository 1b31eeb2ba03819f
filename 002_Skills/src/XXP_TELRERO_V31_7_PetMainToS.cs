/*
 * Encodes and decodes a message whose only payload is one 64-bit number, preceded by the 4-byte
 * message ID unless the sub-message flag is set. GetLength adds the header and long sizes, Save
 * writes them, and Load checks the ID against nMsgID before reading the number.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_7_PetMainToS : IMessage
{
	public const int nMsgID = 169467626;
	private bool bSubMessageFlag;
	
	
	public long userNo;
	public XXP_TELRERO_V31_7_PetMainToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_TELRERO_V31_7_PetMainToS";
	}

	public override int GetLength()
	{
		int nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(this.userNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
			{
				// Throwing here leaves userNo unchanged, because the check runs before the read.
				throw new XDRException("XXP_TELRERO_V31_7_PetMainToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
