/*
 * Holds an error code followed by a list of XXP_TELRERO_V2_MailInfo entries. Save writes errCode
 * through Serializer, then the list count as a raw Int32, then each entry. Load reads in the same
 * order and rebuilds the list from the count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

// C->S
// XXP_TELRERO_V2_MailListToS
// Length:8
// long - userNo
// 
// S->C
// XXP_TELRERO_V2_MailListToC
// Length:8
// int - errCode
// int - mailList.length//

public sealed class XXP_TELRERO_V2_MailListToC : IMessage
{
	public const int nMsgID = 206493290;
	private bool bSubMessageFlag;
	public int errCode;
	public List<XXP_TELRERO_V2_MailInfo> mailList = new List<XXP_TELRERO_V2_MailInfo>();

	public XXP_TELRERO_V2_MailListToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V2_MailListToC";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetIntLength(errCode);
		// Four bytes for the raw Int32 count that Save writes.
		length += 4;

		foreach (IMessage val in mailList)
		{
			length += Serializer.GetMessageLength(val);
		}

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, errCode);
		// Written after errCode, so Load must read errCode before the count.
		stream.Write(IPAddress.HostToNetworkOrder(mailList.Count));

		foreach (IMessage val in mailList)
		{
			Serializer.SaveMessage(stream, val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V2_MailListToC.Load() - Invalid message identifier");
			}
		}

		errCode = Serializer.LoadInt(stream);
		// The list is cleared only after the ID check has passed, so a rejected stream leaves the
		// old list in place.
		mailList.Clear();
		int mailListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// For example, a count of 2 loads two MailInfo entries in stream order, while a zero or
		// negative count yields an empty list.
		for (int i = 0; i < mailListCount; i++)
		{
			XXP_TELRERO_V2_MailInfo mailListItem = new XXP_TELRERO_V2_MailInfo();
			Serializer.LoadMessage(stream, mailListItem);
			mailList.Add(mailListItem);
		}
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
