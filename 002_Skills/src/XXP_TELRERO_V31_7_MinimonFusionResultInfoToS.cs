/*
 * Encodes and decodes a two-field message: a 64-bit number followed by a signed 32-bit grade,
 * behind the optional 4-byte message ID. Save and Load handle the fields in the order GetLength
 * counts them, and Load throws XDRException when the ID does not match nMsgID.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_7_MinimonFusionResultInfoToS : IMessage
{
	public const int nMsgID = 229620986;
	/// <summary>
	/// Starts false, so the ID header is included by default. SetSubMessageFlag(true) drops it from
	/// the length, the output and the input.
	/// </summary>
	private bool bSubMessageFlag;
	
	
	public long userNo;
	public int fusionGrade;
	public XXP_TELRERO_V31_7_MinimonFusionResultInfoToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_TELRERO_V31_7_MinimonFusionResultInfoToS";
	}

	public override int GetLength()
	{
		int nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(this.userNo);
		nLength += Serializer.GetIntLength(this.fusionGrade);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.userNo);
		// fusionGrade is written last, so adding a field before it would shift where Load finds
		// it.
		Serializer.SaveInt(stream, this.fusionGrade);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V31_7_MinimonFusionResultInfoToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = Serializer.LoadLong(stream);
		this.fusionGrade = Serializer.LoadInt(stream);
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
