/*
 * Defines a message with ID 154600090 whose only payload is the 64-bit userNo, and converts it to
 * and from a binary stream. Unless the sub-message flag is set, the stream holds the ID in network
 * byte order followed by userNo. Load rejects any other leading ID with an XDRException.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V29_4_HatchPetNormalCashToS : XDR.IMessage
{
	public const int nMsgID = 154600090;
	private bool bSubMessageFlag;

	public long userNo;

	public XXP_LINEPANGPANG_V29_4_HatchPetNormalCashToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEPANGPANG_V29_4_HatchPetNormalCashToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V29_4_HatchPetNormalCashToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_LINEPANGPANG_V29_4_HatchPetNormalCashToS.nMsgID);
		}
		nLength += Serializer.GetLongLength(this.userNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V29_4_HatchPetNormalCashToS.nMsgID));
		}
		Serializer.SaveLong(stream, this.userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			// Read as a signed 32-bit int and swapped to host byte order, so it can be compared
			// with the constant. Any mismatch stops Load before userNo is read.
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nCheckMsgID != XXP_LINEPANGPANG_V29_4_HatchPetNormalCashToS.nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V29_4_HatchPetNormalCashToS.Load() - Invalid message identifier");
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
