/*
 * Describes one mail entry: an ID, a signed type byte, a friend's user number, two UTF-8 strings
 * and a boolean, serialized behind an optional message ID. XXP_TELRERO_V2_MailListToC creates and
 * loads these as list elements. GetLength, Save and Load visit the six fields in the same order
 * and pass the same encoding name for both strings each time.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

// S->C
// XXP_TELRERO_V2_MailInfo
// long - mailID
// sbyte - mailType
// long - friendUserNo
// string - friendNick
// string - photoURL
// boolean - enableGiveHP//

public sealed class XXP_TELRERO_V2_MailInfo : IMessage
{
	public const int nMsgID = 92543258;
	private bool bSubMessageFlag;
	public long mailID;
	public sbyte mailType;
	public long friendUserNo;
	public string friendNick;
	public string photoURL;
	/// <summary>
	/// The last field in the stream, read after both strings.
	/// </summary>
	public bool enableGiveHP;

	public XXP_TELRERO_V2_MailInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V2_MailInfo";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetLongLength(mailID);
		length += Serializer.GetSByteLength(mailType);
		length += Serializer.GetLongLength(friendUserNo);
		// The string length calls take the current text and encoding name, so the total depends on
		// friendNick and photoURL as they are when GetLength runs.
		length += Serializer.GetStringLength(friendNick, "utf-8");
		length += Serializer.GetStringLength(photoURL, "utf-8");
		length += Serializer.GetBooleanLength(enableGiveHP);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, mailID);
		Serializer.SaveSByte(stream, mailType);
		Serializer.SaveLong(stream, friendUserNo);
		Serializer.SaveString(stream, friendNick, "utf-8");
		Serializer.SaveString(stream, photoURL, "utf-8");
		Serializer.SaveBoolean(stream, enableGiveHP);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V2_MailInfo.Load() - Invalid message identifier");
			}
		}

		mailID = Serializer.LoadLong(stream);
		mailType = Serializer.LoadSByte(stream);
		friendUserNo = Serializer.LoadLong(stream);
		// The encoding name must match the one Save uses, or non-ASCII text will decode
		// differently.
		friendNick = Serializer.LoadString(stream, "utf-8");
		photoURL = Serializer.LoadString(stream, "utf-8");
		enableGiveHP = Serializer.LoadBoolean(stream);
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
