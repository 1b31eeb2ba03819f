/*
 * Defines a message with ID 208781690 and converts it to and from a binary stream. It holds an
 * error code, two mail counters, one nested pet result message and a bonus score. GetLength, Save
 * and Load handle the fields in one fixed order, which must stay identical across all three. The
 * nested result sits between newMailCount and startBonusScore. It has no count prefix, since it is
 * a single message and not a list.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToC : XDR.IMessage
{
	public const int nMsgID = 208781690;
	private bool bSubMessageFlag;

	public int errCode;
	public UInt32 mailIndex;
	public UInt32 newMailCount;
	/// <summary>
	/// Created together with the message so that Load can fill it in place. Load never replaces
	/// this reference, so a caller already holding it sees the loaded values.
	/// </summary>
	public XXP_LINEPANGPANG_V25_HatchPetResultInfo result = new XXP_LINEPANGPANG_V25_HatchPetResultInfo();
	public UInt32 startBonusScore;

	public XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToC.nMsgID);
		}
		nLength += Serializer.GetIntLength(this.errCode);
		nLength += Serializer.GetUIntLength(this.mailIndex);
		nLength += Serializer.GetUIntLength(this.newMailCount);
		nLength += Serializer.GetMessageLength(this.result);
		nLength += Serializer.GetUIntLength(this.startBonusScore);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToC.nMsgID));
		}
		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveUInt(stream, this.mailIndex);
		Serializer.SaveUInt(stream, this.newMailCount);
		Serializer.SaveMessage(stream, this.result);
		Serializer.SaveUInt(stream, this.startBonusScore);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nCheckMsgID != XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToC.nMsgID)
			{
				// Thrown before any field is read, so the object keeps its previous values when
				// the ID does not match.
				throw new XDRException("XXP_LINEPANGPANG_V29_4_AcceptGiftPetInMailBoxToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = Serializer.LoadInt(stream);
		this.mailIndex = Serializer.LoadUInt(stream);
		this.newMailCount = Serializer.LoadUInt(stream);
		Serializer.LoadMessage(stream, this.result);
		this.startBonusScore = Serializer.LoadUInt(stream);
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
