/*
 * Carries a reply of an error code, four single-byte values and four unsigned 32-bit values as a
 * flat message with no lists, so its length depends only on the sub-message flag and the fixed
 * field types. GetLength, Save and Load walk the fields in one shared order, and reordering any
 * one of them without the other two shifts every later field on the reading side. When the private
 * flag is false, the message opens with its identifier, which Load checks and rejects with an
 * XDRException on mismatch.
 */
using System.IO;
using XDR;

public sealed class XXP_TELRERO_V9_7_NewYewarEventMainToC : XDR.IMessage
{
	public const int nMsgID = 60334682;
	private bool bSubMessageFlag;
	public int errCode;
	public byte startMon;
	public byte startDay;
	public byte endMon;
	public byte endDay;
	public uint pocketPlatinum;
	public uint pocketGold;
	public uint pocketSilver;
	public uint pocketBronze;
	public XXP_TELRERO_V9_7_NewYewarEventMainToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_TELRERO_V9_7_NewYewarEventMainToC";
	}
	public override int GetLength()
	{
		// Starts at zero and adds the identifier's size only when this message is sent on its own
		// rather than nested, mirroring the branches in Save and Load.
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		num += XDR.Translator.Serializer.GetIntLength(this.errCode);
		num += XDR.Translator.Serializer.GetByteLength(this.startMon);
		num += XDR.Translator.Serializer.GetByteLength(this.startDay);
		num += XDR.Translator.Serializer.GetByteLength(this.endMon);
		num += XDR.Translator.Serializer.GetByteLength(this.endDay);
		num += XDR.Translator.Serializer.GetUIntLength(this.pocketPlatinum);
		num += XDR.Translator.Serializer.GetUIntLength(this.pocketGold);
		num += XDR.Translator.Serializer.GetUIntLength(this.pocketSilver);
		return num + XDR.Translator.Serializer.GetUIntLength(this.pocketBronze);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.errCode);
		// The four byte fields go out one after another in the order startMon, startDay, endMon,
		// endDay, and Load assigns them back in that same order.
		XDR.Translator.Serializer.SaveByte(stream, this.startMon);
		XDR.Translator.Serializer.SaveByte(stream, this.startDay);
		XDR.Translator.Serializer.SaveByte(stream, this.endMon);
		XDR.Translator.Serializer.SaveByte(stream, this.endDay);
		XDR.Translator.Serializer.SaveUInt(stream, this.pocketPlatinum);
		XDR.Translator.Serializer.SaveUInt(stream, this.pocketGold);
		XDR.Translator.Serializer.SaveUInt(stream, this.pocketSilver);
		XDR.Translator.Serializer.SaveUInt(stream, this.pocketBronze);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int i = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (i != nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V9_7_NewYewarEventMainToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = XDR.Translator.Serializer.LoadInt(stream);
		this.startMon = XDR.Translator.Serializer.LoadByte(stream);
		this.startDay = XDR.Translator.Serializer.LoadByte(stream);
		this.endMon = XDR.Translator.Serializer.LoadByte(stream);
		this.endDay = XDR.Translator.Serializer.LoadByte(stream);
		// The four uint fields follow the bytes in the order pocketPlatinum, pocketGold,
		// pocketSilver, pocketBronze, and Load stores whatever values it reads without any range
		// check.
		this.pocketPlatinum = XDR.Translator.Serializer.LoadUInt(stream);
		this.pocketGold = XDR.Translator.Serializer.LoadUInt(stream);
		this.pocketSilver = XDR.Translator.Serializer.LoadUInt(stream);
		this.pocketBronze = XDR.Translator.Serializer.LoadUInt(stream);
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
