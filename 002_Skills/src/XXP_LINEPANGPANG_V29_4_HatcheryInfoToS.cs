/*
 * Defines a message with ID 141039274 that carries only the 64-bit userNo, and converts it to and
 * from a binary stream. GetLength, Save and Load each handle the optional ID header first and then
 * userNo. The sub-message flag must match on both ends for the ID header to line up.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V29_4_HatcheryInfoToS : XDR.IMessage
{
	public const int nMsgID = 141039274;
	private bool bSubMessageFlag;

	public long userNo;

	public XXP_LINEPANGPANG_V29_4_HatcheryInfoToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEPANGPANG_V29_4_HatcheryInfoToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V29_4_HatcheryInfoToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_LINEPANGPANG_V29_4_HatcheryInfoToS.nMsgID);
		}
		nLength += Serializer.GetLongLength(this.userNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V29_4_HatcheryInfoToS.nMsgID));
		}
		Serializer.SaveLong(stream, this.userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			// Converted from network order before the comparison. If the ID is not 141039274, Load
			// throws and never reads userNo.
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nCheckMsgID != XXP_LINEPANGPANG_V29_4_HatcheryInfoToS.nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V29_4_HatcheryInfoToS.Load() - Invalid message identifier");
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
