/*
 * Carries a reply of a boolean followed by a count-prefixed set of string keys, each paired with a
 * signed byte. GetLength, Save and Load walk the dictionary the same way: first a four-byte count
 * in network byte order, then each key as a UTF-8 string through the XDR serializer, followed by
 * its value. When the private sub-message flag is false, the identifier comes first and Load
 * checks it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using XDR;

public sealed class XXP_TELRERO_V9_7_OpenNewYearEventToC : XDR.IMessage
{
	public const int nMsgID = 234706314;
	private bool bSubMessageFlag;
	public bool isOpen;
	public Dictionary<string, sbyte> newYearPocketList = new Dictionary<string, sbyte>();
	public XXP_TELRERO_V9_7_OpenNewYearEventToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_TELRERO_V9_7_OpenNewYearEventToC";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		num += XDR.Translator.Serializer.GetBooleanLength(this.isOpen);
		// Four bytes for the entry count, which Save writes as a plain int; each key's size is
		// then taken by the serializer with the same utf-8 encoding that Save uses.
		num += 4;
		foreach (KeyValuePair<string, sbyte> current in this.newYearPocketList)
		{
			num += XDR.Translator.Serializer.GetStringLength(current.Key, "utf-8");
			num += XDR.Translator.Serializer.GetSByteLength(current.Value);
		}
		return num;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveBoolean(stream, this.isOpen);
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.newYearPocketList.Count));
		foreach (KeyValuePair<string, sbyte> current in this.newYearPocketList)
		{
			XDR.Translator.Serializer.SaveString(stream, current.Key, "utf-8");
			XDR.Translator.Serializer.SaveSByte(stream, current.Value);
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int i = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (i != nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V9_7_OpenNewYearEventToC.Load() - Invalid message identifier");
			}
		}
		this.isOpen = XDR.Translator.Serializer.LoadBoolean(stream);
		this.newYearPocketList.Clear();
		int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int j = 0; j < num; j++)
		{
			string key = XDR.Translator.Serializer.LoadString(stream, "utf-8");
			sbyte value = XDR.Translator.Serializer.LoadSByte(stream);
			// Dictionary.Add throws an ArgumentException if the stream holds the same key twice,
			// which ends the load and keeps only the entries read before it.
			this.newYearPocketList.Add(key, value);
		}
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
