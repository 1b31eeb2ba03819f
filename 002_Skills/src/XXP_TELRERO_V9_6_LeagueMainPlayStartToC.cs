/*
 * Carries a reply made of an error code, a flag, a list of unsigned 16-bit values and three
 * single-byte values. GetLength sizes it, Save writes it and Load reads it back, all in one fixed
 * field order. The three methods must list the same fields in the same order, or a reader
 * misaligns every field after the first difference. The private sub-message flag, set through
 * SetSubMessageFlag, decides for all three whether the leading message identifier is counted,
 * written and checked, so it must hold the same value on the writing and the reading side.
 */
using System;
using System.Collections.Generic;
using System.IO;
using XDR;

public sealed class XXP_TELRERO_V9_6_LeagueMainPlayStartToC : XDR.IMessage
{
	public const int nMsgID = 223272346;
	/// <summary>
	/// False by default, so a freshly built instance writes and expects its own identifier first.
	/// </summary>
	private bool bSubMessageFlag;
	public int errCode;
	public bool enableGameItem;
	public List<ushort> inventory = new List<ushort>();
	public byte equipPet;
	public byte petGrade;
	public sbyte petEvetType;
	public XXP_TELRERO_V9_6_LeagueMainPlayStartToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_TELRERO_V9_6_LeagueMainPlayStartToC";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		num += XDR.Translator.Serializer.GetIntLength(this.errCode);
		num += XDR.Translator.Serializer.GetBooleanLength(this.enableGameItem);
		// Four bytes for the element count, which Save writes with BinaryWriter.Write(int) ahead
		// of the items.
		num += 4;
		foreach (ushort current in this.inventory)
		{
			num += XDR.Translator.Serializer.GetUShortLength(current);
		}
		num += XDR.Translator.Serializer.GetByteLength(this.equipPet);
		num += XDR.Translator.Serializer.GetByteLength(this.petGrade);
		return num + XDR.Translator.Serializer.GetSByteLength(this.petEvetType);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.errCode);
		XDR.Translator.Serializer.SaveBoolean(stream, this.enableGameItem);
		// The count is swapped to network byte order, so on a little-endian host a list of three
		// values puts the bytes 00 00 00 03 on the stream before the three values.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.inventory.Count));
		foreach (ushort current in this.inventory)
		{
			XDR.Translator.Serializer.SaveUShort(stream, current);
		}
		XDR.Translator.Serializer.SaveByte(stream, this.equipPet);
		XDR.Translator.Serializer.SaveByte(stream, this.petGrade);
		XDR.Translator.Serializer.SaveSByte(stream, this.petEvetType);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int i = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (i != nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V9_6_LeagueMainPlayStartToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = XDR.Translator.Serializer.LoadInt(stream);
		this.enableGameItem = XDR.Translator.Serializer.LoadBoolean(stream);
		// Cleared first, so reusing one instance for several loads replaces the list instead of
		// appending to it.
		this.inventory.Clear();
		// A count of zero or below makes the loop run no times and leaves the list empty.
		int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int j = 0; j < num; j++)
		{
			ushort item = XDR.Translator.Serializer.LoadUShort(stream);
			this.inventory.Add(item);
		}
		this.equipPet = XDR.Translator.Serializer.LoadByte(stream);
		this.petGrade = XDR.Translator.Serializer.LoadByte(stream);
		this.petEvetType = XDR.Translator.Serializer.LoadSByte(stream);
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
