/*
 * Moves a long userNo and a UTF-8 cookie string across the stream. Save writes the optional ID
 * header, userNo and then cookie. Load checks the header and reads the two fields in that same
 * order, and GetLength sums the same pieces. Reordering the fields in one method without the
 * others would shift every later byte.
 */
using System.IO;

public sealed class XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToS : XDR.IMessage
{
	public const int nMsgID = 26727738;
	private bool bSubMessageFlag;
	public long userNo;
	public string cookie;
	public XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToS()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToS";
	}
	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetLongLength(userNo);
		// Measured with the same utf-8 encoding name that Save and Load pass, so all three must
		// keep using the same encoding for the length to match.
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
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToS.Load() - Invalid message identifier");
			}
		}
		// Must be read before cookie, mirroring the write order in Save.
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
