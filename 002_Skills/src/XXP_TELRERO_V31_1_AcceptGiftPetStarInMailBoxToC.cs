/*
 * Encodes and decodes one fixed-layout message that carries an error code, two unsigned counters
 * and a nested result message. GetLength, Save and Load walk the fields in the same order. In all
 * three methods, the private sub-message flag decides whether a leading 4-byte message ID is
 * counted, written and checked, so the writer and the reader must set it alike.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_1_AcceptGiftPetStarInMailBoxToC : IMessage
{
	public const int nMsgID = 170477050;
	/// <summary>
	/// When true, the ID header is left out of the length, the output and the input. It starts
	/// false in the constructor, and only SetSubMessageFlag changes it.
	/// </summary>
	private bool bSubMessageFlag;
	
	
	public int errCode;
	public uint mailIndex;
	public uint newMailCount;
	/// <summary>
	/// Allocated up front so that Load can fill this instance in place through
	/// Serializer.LoadMessage instead of replacing it.
	/// </summary>
	public XXP_TELRERO_V31_1_HatchPetResultInfo result = new XXP_TELRERO_V31_1_HatchPetResultInfo();
	public XXP_TELRERO_V31_1_AcceptGiftPetStarInMailBoxToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_TELRERO_V31_1_AcceptGiftPetStarInMailBoxToC";
	}

	public override int GetLength()
	{
		int nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(this.errCode);
		nLength += Serializer.GetUIntLength(this.mailIndex);
		nLength += Serializer.GetUIntLength(this.newMailCount);
		nLength += Serializer.GetMessageLength(this.result);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveUInt(stream, this.mailIndex);
		Serializer.SaveUInt(stream, this.newMailCount);
		Serializer.SaveMessage(stream, this.result);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V31_1_AcceptGiftPetStarInMailBoxToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = Serializer.LoadInt(stream);
		this.mailIndex = Serializer.LoadUInt(stream);
		this.newMailCount = Serializer.LoadUInt(stream);
		Serializer.LoadMessage(stream, this.result);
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
