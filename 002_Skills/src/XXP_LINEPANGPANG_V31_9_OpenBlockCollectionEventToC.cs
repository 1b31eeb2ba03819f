/*
 * Carries a byte type and a boolean isOpen between the stream and this object. Save writes the
 * optional ID header, then type, then isOpen. Load validates the header and reads the two fields
 * in that order, and GetLength totals the same parts.
 */
using System.IO;

public sealed class XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC : XDR.IMessage
{
	public const int nMsgID = 263705434;
	private bool bSubMessageFlag;
	public byte type;
	public bool isOpen;
	public XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC";
	}
	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetByteLength(type);
		// Adds the bool's size after the byte's, so the total matches Save's output with or
		// without the header.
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
			// Throws XDRException when the ID differs, before type or isOpen is read.
			if (msgId != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC.Load() - Invalid message identifier");
			}
		}
		// Must come before isOpen, because Save writes the byte first and nothing on the stream
		// marks where one field ends.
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
