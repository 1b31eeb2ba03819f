/*
 * Carries one boolean newAccount flag between the stream and this object. Save writes the optional
 * ID header and then the flag. Load checks the header before reading the flag, and GetLength
 * totals the same two parts.
 */
using System.IO;

public sealed class XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionNewAccountInfoToC : XDR.IMessage
{
	public const int nMsgID = 243449802;
	private bool bSubMessageFlag;
	public bool newAccount;
	public XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionNewAccountInfoToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionNewAccountInfoToC";
	}
	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// Leaves out the header size when this object is nested as a sub-message, just as Save and
		// Load skip it.
		return length + XDR.Translator.Serializer.GetBooleanLength(newAccount);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveBoolean(stream, newAccount);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// A wrong ID throws XDRException, and newAccount is then not assigned.
			int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionNewAccountInfoToC.Load() - Invalid message identifier");
			}
		}
		newAccount = XDR.Translator.Serializer.LoadBoolean(stream);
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
