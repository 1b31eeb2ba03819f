/*
 * Carries a byte type and a boolean isOpen between the stream and this object. Save emits the
 * optional ID header, type and then isOpen. Load checks the header and reads them back in that
 * order, and GetLength adds up the same pieces.
 */
using System.IO;

public sealed class XXP_LINEPANGPANG_V31_9_OpenQuestCollectionEventToC : XDR.IMessage
{
	public const int nMsgID = 245957322;
	private bool bSubMessageFlag;
	public byte type;
	public bool isOpen;
	public XXP_LINEPANGPANG_V31_9_OpenQuestCollectionEventToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_9_OpenQuestCollectionEventToC";
	}
	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetByteLength(type);
		// Counts the bool after the byte, keeping the total equal to the bytes Save writes for
		// this message.
		return length + XDR.Translator.Serializer.GetBooleanLength(isOpen);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveByte(stream, type);
		XDR.Translator.Serializer.SaveBoolean(stream, isOpen);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws XDRException, leaving type and isOpen unchanged.
			if (msgId != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_9_OpenQuestCollectionEventToC.Load() - Invalid message identifier");
			}
		}
		// Read before isOpen to mirror the write order in Save, since the stream carries no field
		// markers.
		type = XDR.Translator.Serializer.LoadByte(stream);
		isOpen = XDR.Translator.Serializer.LoadBoolean(stream);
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
