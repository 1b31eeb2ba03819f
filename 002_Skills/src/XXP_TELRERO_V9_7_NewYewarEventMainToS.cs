/*
 * Carries a request holding only one signed 64-bit value, preceded by the message identifier when
 * the private sub-message flag is false. GetLength, Save and Load each follow that single branch,
 * so all three agree on whether the identifier is on the stream.
 */
using System.IO;
using XDR;

public sealed class XXP_TELRERO_V9_7_NewYewarEventMainToS : XDR.IMessage
{
	public const int nMsgID = 116408042;
	private bool bSubMessageFlag;
	public long userNo;
	public XXP_TELRERO_V9_7_NewYewarEventMainToS()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_TELRERO_V9_7_NewYewarEventMainToS";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// With the flag set, the length is only the size of userNo, since no identifier is
		// written.
		return num + XDR.Translator.Serializer.GetLongLength(this.userNo);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int i = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (i != nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V9_7_NewYewarEventMainToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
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
