/*
 * Carries one long userNo between the stream and this object. Save writes the optional ID header
 * and the value, Load validates the header and reads it, and GetLength sums the same two parts.
 */
using System.IO;

public sealed class XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToS : XDR.IMessage
{
	public const int nMsgID = 137122266;
	private bool bSubMessageFlag;
	public long userNo;
	public XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToS()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToS";
	}
	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The header size is included only for a top-level message, matching Save and Load.
		return length + XDR.Translator.Serializer.GetLongLength(userNo);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, userNo);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A different ID at the head of the stream throws XDRException, and userNo is then not
			// assigned.
			if (msgId != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToS.Load() - Invalid message identifier");
			}
		}
		userNo = XDR.Translator.Serializer.LoadLong(stream);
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
