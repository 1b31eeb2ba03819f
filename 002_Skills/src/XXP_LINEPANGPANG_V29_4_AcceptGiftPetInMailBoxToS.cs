/*
 * Defines a message with ID 32461178 and converts it to and from a binary stream. It is made of
 * four 64-bit values (userNo, mailID, sendUserNo, recvUserNo) and one unsigned 32-bit mailIndex.
 * The mailIndex sits second, between userNo and mailID, in GetLength, Save and Load alike. Moving
 * it in one method but not the others would misread every long that follows it.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToS : XDR.IMessage
{
	public const int nMsgID = 32461178;
	private bool bSubMessageFlag;

	public long userNo;
	public UInt32 mailIndex;
	public long mailID;
	public long sendUserNo;
	public long recvUserNo;

	public XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToS.nMsgID);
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
		if (this.bSubMessageFlag == false)
		{
			// The ID header is written only for a top-level message. With the sub-message flag
			// set, the first bytes on the stream are userNo.
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToS.nMsgID));
		}
		Serializer.SaveLong(stream, this.userNo);
		Serializer.SaveUInt(stream, this.mailIndex);
		Serializer.SaveLong(stream, this.mailID);
		Serializer.SaveLong(stream, this.sendUserNo);
		Serializer.SaveLong(stream, this.recvUserNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nCheckMsgID != XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToS.nMsgID)
			{
				// Reached when the first four bytes, after network-to-host conversion, are not
				// 32461178. For example, this happens when the bytes of a different message are
				// passed in.
				throw new XDRException("XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToS.Load() - Invalid message identifier");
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
