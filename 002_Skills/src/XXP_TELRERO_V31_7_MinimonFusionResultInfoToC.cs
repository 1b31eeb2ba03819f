/*
 * Encodes and decodes a message with an error code followed by a counted list of nested pet-info
 * messages. Save writes the list as a 4-byte big-endian count and then passes each element to
 * Serializer. Load rebuilds the list element by element in the same order.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_7_MinimonFusionResultInfoToC : IMessage
{
	public const int nMsgID = 163196922;
	private bool bSubMessageFlag;
	
	
	public int errCode;
	public List<XXP_LINEPANGPANG_V30_8_GotchaPetInfo> minimonInfo = new List<XXP_LINEPANGPANG_V30_8_GotchaPetInfo>();
	public XXP_TELRERO_V31_7_MinimonFusionResultInfoToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_TELRERO_V31_7_MinimonFusionResultInfoToC";
	}

	public override int GetLength()
	{
		int nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(this.errCode);
		// Counts the 4-byte list prefix that Save writes directly, so an empty list still adds 4.
		nLength += sizeof (int);
		foreach (XXP_LINEPANGPANG_V30_8_GotchaPetInfo minimonInfo in this.minimonInfo)
		{
			nLength += Serializer.GetMessageLength(minimonInfo);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.errCode);
		stream.Write(IPAddress.HostToNetworkOrder(this.minimonInfo.Count));
		foreach (XXP_LINEPANGPANG_V30_8_GotchaPetInfo minimonInfo in this.minimonInfo)
		{
			Serializer.SaveMessage(stream, minimonInfo);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			// The header check runs only when the sub-message flag is false, so a standalone
			// decode rejects any other message ID.
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V31_7_MinimonFusionResultInfoToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = Serializer.LoadInt(stream);
		// The list is emptied before reading, so afterwards it holds only the entries from this
		// stream.
		this.minimonInfo.Clear();
        int countOfminimonInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < countOfminimonInfo; i++)
		{
			// A fresh element is created for each entry, so list items never share state.
			XXP_LINEPANGPANG_V30_8_GotchaPetInfo newminimonInfo = new XXP_LINEPANGPANG_V30_8_GotchaPetInfo();
			Serializer.LoadMessage(stream, newminimonInfo);
			this.minimonInfo.Add(newminimonInfo);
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
