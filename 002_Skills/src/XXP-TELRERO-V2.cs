using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

/// <summary>
/// Reply to a request to give a friend's health gift from the mailbox. It carries the result code,
/// the mail index it refers to and the sending friend's user number.
/// </summary>
public sealed class XXP_TELRERO_V2_GiveHPFriendInMailBoxToC : XDR.IMessage
{
	public const int nMsgID = 222482234;

	/// <summary>
	/// When true, the four-byte message id header is left out of GetLength, Save and Load alike.
	/// Both ends must agree on this, or every later field is read four bytes off.
	/// </summary>
	private bool bSubMessageFlag;

	/// <summary>
	/// OperationResult errCode - 성공여부
	/// </summary>
	public int errCode;

	/// <summary>
	/// Int mailIndex - 메일 인덱스
	/// </summary>
	public int mailIndex;

	/// <summary>
	/// Long friendUserNo - 메일 보낸 친구 번호
	/// </summary>
	public long friendUserNo;


	/// <summary>
	/// Constructor
	/// </summary>
	public XXP_TELRERO_V2_GiveHPFriendInMailBoxToC()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Returns the message id
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Returns the message name
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V2_GiveHPFriendInMailBoxToC";
	}

	/// <summary>
	/// Returns the length of the message in bytes
	/// </summary>
	public override int GetLength()
	{
		int length = 0;

		// This must stay in step with the id write in Save. If it is dropped here but still
		// written there, the computed length is four bytes short of what goes on the wire.
		if (!bSubMessageFlag) length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		length += XDR.Translator.Serializer.GetIntLength(errCode);
		length += XDR.Translator.Serializer.GetIntLength(mailIndex);
		length += XDR.Translator.Serializer.GetLongLength(friendUserNo);

		return length;
	}

	/// <summary>
	/// Serializes the message
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		// The id is written as a raw big-endian Int32 with BinaryWriter, not through the
		// serializer. Load reads it back the same way and rejects any other value.
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		// Field order here must match GetLength and Load exactly: errCode, mailIndex,
		// friendUserNo. The wire carries no field names, so a swap is read silently as wrong
		// values.
		XDR.Translator.Serializer.SaveInt(stream, errCode);
		XDR.Translator.Serializer.SaveInt(stream, mailIndex);
		XDR.Translator.Serializer.SaveLong(stream, friendUserNo);
	}

	/// <summary>
	/// Parses the message
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// This reads four bytes and converts them from network order before comparing. A
			// stream holding a different message type fails here before any field is touched.
			int val = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// On a mismatch this throws, and none of the fields below are assigned. The object
			// keeps whatever values it held before the call.
			if (val != nMsgID) throw new XDR.XDRException("XXP_TELRERO_V2_GiveHPFriendInMailBoxToC.Load() - Invalid message identifier");
		}

		errCode = XDR.Translator.Serializer.LoadInt(stream);
		mailIndex = XDR.Translator.Serializer.LoadInt(stream);
		friendUserNo = XDR.Translator.Serializer.LoadLong(stream);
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

/// <summary>
/// One entry of the cash mailbox, sent inside the list reply. In that reply each element is saved
/// and loaded through the serializer's message helpers.
/// </summary>
public sealed class XXP_TELRERO_V2_CashMailInfo : XDR.IMessage
{
	public const int nMsgID = 4807098;

	private bool bSubMessageFlag;

	/// <summary>
	/// Long mailID - 메일 사서 함 고유 아이디
	/// </summary>
	public long mailID;

	/// <summary>
	/// SByte mailType - 메일 종류 (XXP_LP_Enums.sMailType 참고)
	/// </summary>
	public sbyte mailType;

	/// <summary>
	/// Long friendUserNo - 친구 (메일 보낸 사람) 번호
	/// </summary>
	public long friendUserNo;

	/// <summary>
	/// String friendNick - 친구 닉네임
	/// </summary>
	public string friendNick;

	/// <summary>
	/// UInt cash - 캐쉬
	/// </summary>
	public uint cash;

	/// <summary>
	/// String photoURL - 친구의 pofile photo
	/// </summary>
	public string photoURL;


	/// <summary>
	/// Constructor
	/// </summary>
	public XXP_TELRERO_V2_CashMailInfo()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Returns the message id
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Returns the message name
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V2_CashMailInfo";
	}

	/// <summary>
	/// Returns the length of the message in bytes
	/// </summary>
	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag) length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		length += XDR.Translator.Serializer.GetLongLength(mailID);
		length += XDR.Translator.Serializer.GetSByteLength(mailType);
		length += XDR.Translator.Serializer.GetLongLength(friendUserNo);
		// The nick is measured as UTF-8, and Save writes it as UTF-8 too. Changing the encoding in
		// only one of the two makes the length disagree with the bytes written for non-ASCII
		// names.
		length += XDR.Translator.Serializer.GetStringLength(friendNick, "utf-8");
		length += XDR.Translator.Serializer.GetUIntLength(cash);
		// photoURL is the last field, so an error in its encoding or length shows up only at the
		// end of each element. It then pushes every later list element out of alignment.
		length += XDR.Translator.Serializer.GetStringLength(photoURL, "utf-8");

		return length;
	}

	/// <summary>
	/// Serializes the message
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveLong(stream, mailID);
		// mailType is a single signed byte on the wire. Its values are read according to the enum
		// named in the field comment.
		XDR.Translator.Serializer.SaveSByte(stream, mailType);
		XDR.Translator.Serializer.SaveLong(stream, friendUserNo);
		XDR.Translator.Serializer.SaveString(stream, friendNick, "utf-8");
		XDR.Translator.Serializer.SaveUInt(stream, cash);
		XDR.Translator.Serializer.SaveString(stream, photoURL, "utf-8");
	}

	/// <summary>
	/// Parses the message
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int val = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (val != nMsgID) throw new XDR.XDRException("XXP_TELRERO_V2_CashMailInfo.Load() - Invalid message identifier");
		}

		mailID = XDR.Translator.Serializer.LoadLong(stream);
		mailType = XDR.Translator.Serializer.LoadSByte(stream);
		friendUserNo = XDR.Translator.Serializer.LoadLong(stream);
		friendNick = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		cash = XDR.Translator.Serializer.LoadUInt(stream);
		photoURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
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

/// <summary>
/// Request for the cash mail list of one user. Its only body field is the user number.
/// </summary>
public sealed class XXP_TELRERO_V2_CashMailListToS : XDR.IMessage
{
	public const int nMsgID = 212158682;

	private bool bSubMessageFlag;

	/// <summary>
	/// Long userNo - 사용자 번호
	/// </summary>
	public long userNo;


	/// <summary>
	/// Constructor
	/// </summary>
	public XXP_TELRERO_V2_CashMailListToS()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Returns the message id
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Returns the message name
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V2_CashMailListToS";
	}

	/// <summary>
	/// Returns the length of the message in bytes
	/// </summary>
	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag) length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		length += XDR.Translator.Serializer.GetLongLength(userNo);

		return length;
	}

	/// <summary>
	/// Serializes the message
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveLong(stream, userNo);
	}

	/// <summary>
	/// Parses the message
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int val = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (val != nMsgID) throw new XDR.XDRException("XXP_TELRERO_V2_CashMailListToS.Load() - Invalid message identifier");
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

/// <summary>
/// Reply holding the result code and a counted list of cash mail entries.
/// </summary>
public sealed class XXP_TELRERO_V2_CashMailListToC : XDR.IMessage
{
	public const int nMsgID = 151592714;

	private bool bSubMessageFlag;

	/// <summary>
	/// OperationResult errCode - 실패시에 리턴을 줌 유저가 없을 경우
	/// </summary>
	public int errCode;

	/// <summary>
	/// XXP_TELRERO_V2_CashMailInfo[] mailList
	/// </summary>
	public List<XXP_TELRERO_V2_CashMailInfo> mailList = new List<XXP_TELRERO_V2_CashMailInfo>();


	/// <summary>
	/// Constructor
	/// </summary>
	public XXP_TELRERO_V2_CashMailListToC()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Returns the message id
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Returns the message name
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V2_CashMailListToC";
	}

	/// <summary>
	/// Returns the length of the message in bytes
	/// </summary>
	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag) length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		length += XDR.Translator.Serializer.GetIntLength(errCode);
		// This fixed 4 is the Int32 element count that Save writes before the list. With two
		// entries the total is id + errCode + 4 + the two element lengths. With an empty list it
		// still adds 4.
		length += 4;

		foreach (XXP_TELRERO_V2_CashMailInfo element in mailList)
		{
			length += XDR.Translator.Serializer.GetMessageLength(element);
		}

		return length;
	}

	/// <summary>
	/// Serializes the message
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, errCode);

		// The count is written raw in network order, not through the serializer. Load reads it the
		// same way, so both sides must change together.
		stream.Write(IPAddress.HostToNetworkOrder(mailList.Count));
		foreach (XXP_TELRERO_V2_CashMailInfo element in mailList)
		{
			XDR.Translator.Serializer.SaveMessage(stream, element);
		}
	}

	/// <summary>
	/// Parses the message
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int val = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (val != nMsgID) throw new XDR.XDRException("XXP_TELRERO_V2_CashMailListToC.Load() - Invalid message identifier");
		}

		errCode = XDR.Translator.Serializer.LoadInt(stream);

		// The list is cleared first so that loading into a reused instance replaces the old
		// entries instead of appending to them.
		mailList.Clear();
		// The count comes straight from the stream. A negative value makes the loop below run zero
		// times and leaves the list empty. A large value is looped over as given.
		int mailListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < mailListCount; i++)
		{
			// A new element is made for every entry, so entries in the list never share an
			// instance.
			XXP_TELRERO_V2_CashMailInfo element = new XXP_TELRERO_V2_CashMailInfo();
			XDR.Translator.Serializer.LoadMessage(stream, element);
			mailList.Add(element);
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

/// <summary>
/// Request to take the cash from one mail. It names the mail by both its index and its mail id,
/// alongside the user number.
/// </summary>
public sealed class XXP_TELRERO_V2_AcceptCashInCashMailBoxToS : XDR.IMessage
{
	public const int nMsgID = 211676090;

	private bool bSubMessageFlag;

	/// <summary>
	/// Long userNo - 로그한 사용자 번호
	/// </summary>
	public long userNo;

	/// <summary>
	/// UInt mailIndex - 메일 인덱스
	/// </summary>
	public uint mailIndex;

	/// <summary>
	/// Long mailID - 메일의 고유 아이디
	/// </summary>
	public long mailID;


	/// <summary>
	/// Constructor
	/// </summary>
	public XXP_TELRERO_V2_AcceptCashInCashMailBoxToS()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Returns the message id
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Returns the message name
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V2_AcceptCashInCashMailBoxToS";
	}

	/// <summary>
	/// Returns the length of the message in bytes
	/// </summary>
	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag) length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		length += XDR.Translator.Serializer.GetLongLength(userNo);
		// mailIndex is unsigned in this request but signed in the health gift reply above. Both
		// take four bytes on the wire.
		length += XDR.Translator.Serializer.GetUIntLength(mailIndex);
		length += XDR.Translator.Serializer.GetLongLength(mailID);

		return length;
	}

	/// <summary>
	/// Serializes the message
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveLong(stream, userNo);
		XDR.Translator.Serializer.SaveUInt(stream, mailIndex);
		XDR.Translator.Serializer.SaveLong(stream, mailID);
	}

	/// <summary>
	/// Parses the message
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int val = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (val != nMsgID) throw new XDR.XDRException("XXP_TELRERO_V2_AcceptCashInCashMailBoxToS.Load() - Invalid message identifier");
		}

		userNo = XDR.Translator.Serializer.LoadLong(stream);
		mailIndex = XDR.Translator.Serializer.LoadUInt(stream);
		mailID = XDR.Translator.Serializer.LoadLong(stream);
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

/// <summary>
/// Reply to a cash claim. It carries the result code, the index that was claimed, the remaining new
/// mail count and the cash gained.
/// </summary>
public sealed class XXP_TELRERO_V2_AcceptCashInCashMailBoxToC : XDR.IMessage
{
	public const int nMsgID = 123562618;

	private bool bSubMessageFlag;

	/// <summary>
	/// int errCode - OperationResult{성공, 실패, CASH_MAIL_NOT_FOUNT}
	/// </summary>
	public int errCode;

	/// <summary>
	/// UInt mailIndex - 메일 인덱스
	/// </summary>
	public uint mailIndex;

	/// <summary>
	/// UInt newMailCount - 새 메일 갯수
	/// </summary>
	public uint newMailCount;

	/// <summary>
	/// UShort cash - 획득 캐쉬
	/// </summary>
	public ushort cash;
	

	/// <summary>
	/// Constructor
	/// </summary>
	public XXP_TELRERO_V2_AcceptCashInCashMailBoxToC()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Returns the message id
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Returns the message name
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V2_AcceptCashInCashMailBoxToC";
	}

	/// <summary>
	/// Returns the length of the message in bytes
	/// </summary>
	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag) length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		length += XDR.Translator.Serializer.GetIntLength(errCode);
		length += XDR.Translator.Serializer.GetUIntLength(mailIndex);
		length += XDR.Translator.Serializer.GetUIntLength(newMailCount);
		// cash here is a ushort, narrower than the uint cash field of the mail entry. Values
		// written into it are limited to 0 to 65535.
		length += XDR.Translator.Serializer.GetUShortLength(cash);

		return length;
	}

	/// <summary>
	/// Serializes the message
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, errCode);
		XDR.Translator.Serializer.SaveUInt(stream, mailIndex);
		XDR.Translator.Serializer.SaveUInt(stream, newMailCount);
		XDR.Translator.Serializer.SaveUShort(stream, cash);
	}

	/// <summary>
	/// Parses the message
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int val = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (val != nMsgID) throw new XDR.XDRException("XXP_TELRERO_V2_AcceptCashInCashMailBoxToC.Load() - Invalid message identifier");
		}

		errCode = XDR.Translator.Serializer.LoadInt(stream);
		mailIndex = XDR.Translator.Serializer.LoadUInt(stream);
		newMailCount = XDR.Translator.Serializer.LoadUInt(stream);
		// This is the last field, so a stream cut short by even two bytes fails here after the
		// earlier fields have already been assigned.
		cash = XDR.Translator.Serializer.LoadUShort(stream);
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


/// <summary>
/// Carries only the number of cash mails.
/// </summary>
public sealed class XXP_TELRERO_V2_CashMailCountToC : XDR.IMessage
{
	public const int nMsgID = 116500106;

	private bool bSubMessageFlag;

	/// <summary>
	/// 캐쉬 메일 갯수
	/// </summary>
	public int mailCount;


	/// <summary>
	/// Constructor
	/// </summary>
	public XXP_TELRERO_V2_CashMailCountToC()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Returns the message id
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Returns the message name
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V2_CashMailCountToC";
	}

	/// <summary>
	/// Returns the length of the message in bytes
	/// </summary>
	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag) length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		// mailCount is a signed int here, while the claim reply reports newMailCount as unsigned.
		length += XDR.Translator.Serializer.GetIntLength(mailCount);

		return length;
	}

	/// <summary>
	/// Serializes the message
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, mailCount);
	}

	/// <summary>
	/// Parses the message
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int val = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (val != nMsgID) throw new XDR.XDRException("XXP_TELRERO_V2_CashMailCountToC.Load() - Invalid message identifier");
		}

		mailCount = XDR.Translator.Serializer.LoadInt(stream);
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
