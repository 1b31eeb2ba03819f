/*
 * Encodes and decodes a message that carries just one 64-bit number, with the same layout as
 * XXP_TELRERO_V31_7_PetMainToS but a different nMsgID. When the header is present, only its ID
 * tells the two apart on the wire, and without the header their bytes are identical in form.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_7_SynthesizePetMainToS : IMessage
{
	/// <summary>
	/// Load compares the incoming header with this value, so a stream that holds the other
	/// single-number message is rejected here with XDRException.
	/// </summary>
	public const int nMsgID = 261859658;
	private bool bSubMessageFlag;
	
	
	public long userNo;
	public XXP_TELRERO_V31_7_SynthesizePetMainToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_TELRERO_V31_7_SynthesizePetMainToS";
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
				throw new XDRException("XXP_TELRERO_V31_7_SynthesizePetMainToS.Load() - Invalid message identifier");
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
