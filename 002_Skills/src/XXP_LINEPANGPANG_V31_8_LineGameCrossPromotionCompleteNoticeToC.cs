/*
 * Carries one boolean complete flag between the stream and this object. Save writes the optional
 * ID header and the flag, Load validates the header and reads the flag, and GetLength adds the
 * same two sizes.
 */
using System.IO;

public sealed class XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC : XDR.IMessage
{
	public const int nMsgID = 199394874;
	private bool bSubMessageFlag;
	public bool complete;
	public XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC";
	}
	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// Header size is included only when the sub-message flag is off, matching the branch in
		// Save.
		return length + XDR.Translator.Serializer.GetBooleanLength(complete);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveBoolean(stream, complete);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Reads the header in network byte order and throws XDRException if it is not nMsgID,
			// so complete keeps its old value on failure.
			int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC.Load() - Invalid message identifier");
			}
		}
		complete = XDR.Translator.Serializer.LoadBoolean(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
