/*
 * Carries a single errCode between the stream and this object. Save writes the optional ID header
 * and errCode, Load checks the header and reads errCode, and GetLength sums the same two parts.
 */
using System.IO;

public sealed class XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC : XDR.IMessage
{
	public const int nMsgID = 264636794;
	private bool bSubMessageFlag;
	public int errCode;
	public XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC";
	}
	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The header term appears only when the sub-message flag is off, matching Save's branch.
		return length + XDR.Translator.Serializer.GetIntLength(errCode);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, errCode);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A stream that starts with any other message ID throws XDRException, and errCode is
			// then left as it was.
			if (msgId != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC.Load() - Invalid message identifier");
			}
		}
		errCode = XDR.Translator.Serializer.LoadInt(stream);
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
