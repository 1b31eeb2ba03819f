/*
 * Carries a single errCode between the stream and this object. Save writes the optional message-ID
 * header and then errCode. Load checks the header and reads errCode back, and GetLength sums the
 * same two parts so it matches what Save emits.
 */
using System.IO;

public sealed class XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC : XDR.IMessage
{
	public const int nMsgID = 112177258;
	private bool bSubMessageFlag;
	public int errCode;
	public XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC";
	}
	public override int GetLength()
	{
		int length = 0;
		// The ID header is counted only for a top-level message. As a sub-message it is neither
		// written nor read, so leaving it out here keeps the length equal to Save's output.
		if (!bSubMessageFlag)
		{
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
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
			// Any other message ID at the head of the stream throws XDRException, and errCode is
			// then left unchanged.
			if (msgId != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC.Load() - Invalid message identifier");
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
