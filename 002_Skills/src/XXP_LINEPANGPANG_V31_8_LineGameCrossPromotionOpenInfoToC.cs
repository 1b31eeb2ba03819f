/*
 * Carries one boolean open flag between the stream and this object. Save emits the optional ID
 * header followed by the flag, Load validates the header and reads the flag, and GetLength adds
 * the matching sizes.
 */
using System.IO;

public sealed class XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionOpenInfoToC : XDR.IMessage
{
	public const int nMsgID = 205647818;
	private bool bSubMessageFlag;
	public bool open;
	public XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionOpenInfoToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionOpenInfoToC";
	}
	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// Counts the header only for a top-level message, keeping this total equal to Save's
		// output.
		return length + XDR.Translator.Serializer.GetBooleanLength(open);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveBoolean(stream, open);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Throws XDRException on a mismatched ID before open is read.
			int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionOpenInfoToC.Load() - Invalid message identifier");
			}
		}
		open = XDR.Translator.Serializer.LoadBoolean(stream);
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
