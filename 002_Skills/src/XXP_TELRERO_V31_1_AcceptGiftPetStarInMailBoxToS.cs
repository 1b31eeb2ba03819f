/*
 * Encodes and decodes a flat message of one unsigned index and four 64-bit numbers, with no lists
 * or nested messages. Save writes the fields in declaration order after an optional ID header, and
 * Load reads them back in that same order. GetLength adds up their sizes, so a buffer can be sized
 * before Save is called.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_1_AcceptGiftPetStarInMailBoxToS : IMessage
{
	public const int nMsgID = 46929018;
	private bool bSubMessageFlag;
	
	
	public long userNo;
	public uint mailIndex;
	public long mailID;
	public long sendUserNo;
	public long recvUserNo;
	public XXP_TELRERO_V31_1_AcceptGiftPetStarInMailBoxToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_TELRERO_V31_1_AcceptGiftPetStarInMailBoxToS";
	}

	public override int GetLength()
	{
		int nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(this.userNo);
		nLength += Serializer.GetUIntLength(this.mailIndex);
		nLength += Serializer.GetLongLength(this.mailID);
		nLength += Serializer.GetLongLength(this.sendUserNo);
		nLength += Serializer.GetLongLength(this.recvUserNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			// HostToNetworkOrder puts the 4-byte ID into big-endian order before BinaryWriter
			// writes it. Load undoes this with NetworkToHostOrder, so the check in Load matches
			// only when both sides use this swap.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.userNo);
		Serializer.SaveUInt(stream, this.mailIndex);
		Serializer.SaveLong(stream, this.mailID);
		Serializer.SaveLong(stream, this.sendUserNo);
		Serializer.SaveLong(stream, this.recvUserNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws XDRException before any field is read, so the object's fields
			// keep their earlier values.
			if (msgID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V31_1_AcceptGiftPetStarInMailBoxToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = Serializer.LoadLong(stream);
		this.mailIndex = Serializer.LoadUInt(stream);
		this.mailID = Serializer.LoadLong(stream);
		this.sendUserNo = Serializer.LoadLong(stream);
		this.recvUserNo = Serializer.LoadLong(stream);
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
