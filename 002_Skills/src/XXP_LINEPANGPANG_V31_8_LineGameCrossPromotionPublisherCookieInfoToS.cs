/*
 * Moves a long userNo followed by a UTF-8 cookie string across the stream. Save writes the
 * optional ID header and both fields, and Load reads them back in the same order after validating
 * the header. GetLength must total exactly those bytes, so field order and encoding have to stay
 * the same in all three methods.
 */
using System.IO;

public sealed class XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToS : XDR.IMessage
{
	public const int nMsgID = 225233482;
	private bool bSubMessageFlag;
	public long userNo;
	public string cookie;
	public XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToS()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToS";
	}
	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetLongLength(userNo);
		// Uses the same utf-8 encoding name as Save and Load, so the counted bytes match what is
		// written.
		return length + XDR.Translator.Serializer.GetStringLength(cookie, "utf-8");
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, userNo);
		XDR.Translator.Serializer.SaveString(stream, cookie, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToS.Load() - Invalid message identifier");
			}
		}
		// Read in the same order Save wrote it: userNo comes first, then cookie.
		userNo = XDR.Translator.Serializer.LoadLong(stream);
		cookie = XDR.Translator.Serializer.LoadString(stream, "utf-8");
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
