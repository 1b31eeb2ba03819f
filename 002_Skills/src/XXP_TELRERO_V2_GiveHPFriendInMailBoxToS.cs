/*
 * Holds a user number, a mail index and a friend's user number and serializes them behind an
 * optional message ID. The fields are a long, an int and a long, in that order in GetLength, Save
 * and Load alike, so the int sits between the two longs in the stream.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

// C->S
// XXP_TELRERO_V2_GiveHPFriendInMailBoxToS
// Length:20
// long - userNo
// int - mailIndex
// long - friendUserNo//

public sealed class XXP_TELRERO_V2_GiveHPFriendInMailBoxToS : IMessage
{
	public const int nMsgID = 25710890;
	private bool bSubMessageFlag;
	public long userNo;
	/// <summary>
	/// Unlike the two longs around it, this is an int. Changing its type means changing its Get,
	/// Save and Load calls together.
	/// </summary>
	public int mailIndex;
	public long friendUserNo;

	public XXP_TELRERO_V2_GiveHPFriendInMailBoxToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V2_GiveHPFriendInMailBoxToS";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetLongLength(userNo);
		length += Serializer.GetIntLength(mailIndex);
		length += Serializer.GetLongLength(friendUserNo);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
		Serializer.SaveInt(stream, mailIndex);
		Serializer.SaveLong(stream, friendUserNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The ID is checked only for standalone messages. With the flag set, the first bytes
			// read belong to userNo.
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V2_GiveHPFriendInMailBoxToS.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);
		mailIndex = Serializer.LoadInt(stream);
		friendUserNo = Serializer.LoadLong(stream);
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
