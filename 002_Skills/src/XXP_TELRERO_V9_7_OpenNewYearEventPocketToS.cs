/*
 * Carries a request of a signed 64-bit userNo followed by a signed 32-bit porketType, sized,
 * written and read in that order after an optional message identifier. The private sub-message
 * flag decides for GetLength, Save and Load alike whether the identifier is part of the message.
 */
using System.IO;
using XDR;

public sealed class XXP_TELRERO_V9_7_OpenNewYearEventPocketToS : XDR.IMessage
{
	public const int nMsgID = 11448218;
	private bool bSubMessageFlag;
	public long userNo;
	public int porketType;
	public XXP_TELRERO_V9_7_OpenNewYearEventPocketToS()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_TELRERO_V9_7_OpenNewYearEventPocketToS";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		num += XDR.Translator.Serializer.GetLongLength(this.userNo);
		return num + XDR.Translator.Serializer.GetIntLength(this.porketType);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
		// porketType comes after userNo on the wire and Load reads it second, so swapping these
		// two lines in only one method corrupts both values.
		XDR.Translator.Serializer.SaveInt(stream, this.porketType);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int i = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (i != nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V9_7_OpenNewYearEventPocketToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.porketType = XDR.Translator.Serializer.LoadInt(stream);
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
