/*
 * Defines a message with ID 154233338 whose whole payload is one 64-bit userNo, and converts it to
 * and from a binary stream. Save writes the ID header (unless the sub-message flag is set) and
 * then userNo. Load checks that same header before reading userNo.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToS : XDR.IMessage
{
	public const int nMsgID = 154233338;
	private bool bSubMessageFlag;

	public long userNo;

	public XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToS.nMsgID);
		}
		nLength += Serializer.GetLongLength(this.userNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToS.nMsgID));
		}
		Serializer.SaveLong(stream, this.userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			// The four ID bytes are converted from network order before the comparison. A stream
			// that starts with another message's ID throws here, and userNo is left unchanged.
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nCheckMsgID != XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToS.nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToS.Load() - Invalid message identifier");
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
