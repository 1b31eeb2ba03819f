/*
 * Defines wire messages for rankings and pet equipment slots. Each message can report its encoded
 * size, write itself to a BinaryWriter and read itself back from a BinaryReader through the
 * XDR.Translator.Serializer helpers. Every message keeps a sub-message flag. When the flag is
 * false, Save first writes the message's nMsgID as a big-endian int, and Load reads that header,
 * compares it and throws XDRException on a mismatch; when the flag is true, the header is left
 * out. GetLength, Save and Load walk the fields in the same fixed order, which keeps the counted
 * size, the bytes written and the decoder in step. Lists go out as a big-endian int count followed
 * by each element through SaveMessage, and several messages nest others this way.
 */
using System.IO;
using System.Net;

// Type definition for message XXP_TELRERO_V41_0_LastLeagueRankingToC
public sealed class XXP_TELRERO_V41_0_LastLeagueRankingToC : XDR.IMessage {
	
	// Message strcuture definition
	public int errCode;
	public uint myRanking;
	public uint myScore;
	public byte mon;
	public byte day;
	public int rankingOffset;
	/// <summary>
	/// Load clears this list before refilling it, so a reused instance never keeps entries from an
	/// earlier decode. On the wire the list is a four-byte count followed by each LeagueRankingInfo
	/// in list order.
	/// </summary>
	public System.Collections.Generic.List< XXP_TELRERO_V41_0_LeagueRankingInfo >	leagueRankingList = new System.Collections.Generic.List< XXP_TELRERO_V41_0_LeagueRankingInfo >();
	

	/// <summary>
	/// Written as the first four bytes when the message is framed on its own. Load compares the
	/// decoded header against this value and throws on any other.
	/// </summary>
	public const int nMsgID = 227672810;
	/// <summary>
	/// False from the constructor, so a new instance is framed with its own ID header until
	/// SetSubMessageFlag(true) is called.
	/// </summary>
	private bool bSubMessageFlag;
	public XXP_TELRERO_V41_0_LastLeagueRankingToC() {
		bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return nMsgID;
	}
	
	public override string GetName() {
		return "XXP_TELRERO_V41_0_LastLeagueRankingToC";
	}
	
	/// <summary>
	/// Sums the encoded size field by field in the order Save writes them. The header term counts
	/// only while the sub-message flag is false, and the list adds its four-byte count plus each
	/// element's size.
	/// </summary>
	public override int GetLength() {
		int nSize = 0;
		
		if (bSubMessageFlag == false)
			nSize += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V41_0_LastLeagueRankingToC.nMsgID);
		nSize += XDR.Translator.Serializer.GetIntLength(errCode);
		nSize += XDR.Translator.Serializer.GetUIntLength(myRanking);
		nSize += XDR.Translator.Serializer.GetUIntLength(myScore);
		nSize += XDR.Translator.Serializer.GetByteLength(mon);
		nSize += XDR.Translator.Serializer.GetByteLength(day);
		nSize += XDR.Translator.Serializer.GetIntLength(rankingOffset);
		// Four bytes for the list count that Save writes directly as an int. An empty list still
		// costs these four bytes.
		nSize += 4;
		foreach (XDR.IMessage messageObj in leagueRankingList)
			nSize += XDR.Translator.Serializer.GetMessageLength(messageObj);
		return nSize;
	}
	
	/// <summary>
	/// Writes the optional header, the six scalar fields and then the ranking list. The order must
	/// match Load exactly, because the format carries no field tags or names.
	/// </summary>
	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false)
			stream.Write( IPAddress.HostToNetworkOrder(XXP_TELRERO_V41_0_LastLeagueRankingToC.nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, errCode);
		XDR.Translator.Serializer.SaveUInt(stream, myRanking);
		XDR.Translator.Serializer.SaveUInt(stream, myScore);
		XDR.Translator.Serializer.SaveByte(stream, mon);
		XDR.Translator.Serializer.SaveByte(stream, day);
		XDR.Translator.Serializer.SaveInt(stream, rankingOffset);
		
		// The count bypasses the serializer and is written as a raw big-endian int. With three
		// entries the bytes are 00 00 00 03, followed by the three entries in order.
		stream.Write( IPAddress.HostToNetworkOrder((int)leagueRankingList.Count));
		foreach (XDR.IMessage messageObj in leagueRankingList)
			XDR.Translator.Serializer.SaveMessage(stream, messageObj);
	}
	
	/// <summary>
	/// Reads fields back in the order Save wrote them. A wrong header throws before any field
	/// changes. If the stream ends partway, the fields already read keep their new values.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false)
		{
			// Converts the header out of network order before the comparison, the inverse of the
			// write in Save.
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V41_0_LastLeagueRankingToC.nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V41_0_LastLeagueRankingToC.Load() - Invalid message identifier");}
		}

		errCode = XDR.Translator.Serializer.LoadInt(stream);
		myRanking = XDR.Translator.Serializer.LoadUInt(stream);
		myScore = XDR.Translator.Serializer.LoadUInt(stream);
		mon = XDR.Translator.Serializer.LoadByte(stream);
		day = XDR.Translator.Serializer.LoadByte(stream);
		rankingOffset = XDR.Translator.Serializer.LoadInt(stream);
		leagueRankingList.Clear();
		// A count of zero or a negative value runs the loop no times and leaves the list empty.
		int leagueRankingListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < leagueRankingListCount; ++i)
		{
			// Each entry is a fresh object that LoadMessage fills in place before it is appended,
			// so list order follows wire order.
			XXP_TELRERO_V41_0_LeagueRankingInfo messageObj = new XXP_TELRERO_V41_0_LeagueRankingInfo();
			XDR.Translator.Serializer.LoadMessage(stream, messageObj);
			leagueRankingList.Add(messageObj);
		}
	}
	
	/// <summary>
	/// GetLength, Save and Load all branch on this flag. Set it before calling any of them;
	/// changing it between GetLength and Save makes the counted size differ from the bytes written.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}


// Type definition for message XXP_TELRERO_V41_0_FriendRankingInfo
public sealed class XXP_TELRERO_V41_0_FriendRankingInfo : XDR.IMessage {
	
	// Message strcuture definition
	public ushort rank;
	public long userNo;
	/// <summary>
	/// The three strings in this message are written and read with the "utf-8" encoding name, and
	/// GetLength is given the same name. Changing the encoding in only one of the three methods
	/// would make sizes and reads disagree with what was written.
	/// </summary>
	public string nick;
	public uint rankingScore;
	public string photoURL;
	public byte equipFrameIndex;
	public ushort equipPetID;
	public bool isDormant;
	public bool isDormantGift;
	public ushort remainGiveHPSec;
	public bool isNPC;
	public int rewardType;
	public string rewardURL;

	/// <summary>
	/// Checked by Load only when this object is framed on its own. When the object is carried as a
	/// list entry with the sub-message flag set, this ID never reaches the stream.
	/// </summary>
	public const int nMsgID = 18626410;
	private bool bSubMessageFlag;
	public XXP_TELRERO_V41_0_FriendRankingInfo() {
		bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return nMsgID;
	}
	
	public override string GetName() {
		return "XXP_TELRERO_V41_0_FriendRankingInfo";
	}
	
	/// <summary>
	/// Sizes all thirteen fields in Save's order. The three strings use the serializer's utf-8
	/// length, so the total varies with their content rather than being a fixed width.
	/// </summary>
	public override int GetLength() {
		int nSize = 0;
		
		if (bSubMessageFlag == false)
			nSize += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V41_0_FriendRankingInfo.nMsgID);
		nSize += XDR.Translator.Serializer.GetUShortLength(rank);
		nSize += XDR.Translator.Serializer.GetLongLength(userNo);
		nSize += XDR.Translator.Serializer.GetStringLength(nick, "utf-8");
		nSize += XDR.Translator.Serializer.GetUIntLength(rankingScore);
		nSize += XDR.Translator.Serializer.GetStringLength(photoURL, "utf-8");
		nSize += XDR.Translator.Serializer.GetByteLength(equipFrameIndex);
		nSize += XDR.Translator.Serializer.GetUShortLength(equipPetID);
		nSize += XDR.Translator.Serializer.GetBooleanLength(isDormant);
		nSize += XDR.Translator.Serializer.GetBooleanLength(isDormantGift);
		nSize += XDR.Translator.Serializer.GetUShortLength(remainGiveHPSec);
		nSize += XDR.Translator.Serializer.GetBooleanLength(isNPC);
		nSize += XDR.Translator.Serializer.GetIntLength(rewardType);
		nSize += XDR.Translator.Serializer.GetStringLength(rewardURL, "utf-8");
		return nSize;
	}
	
	/// <summary>
	/// This message has no list or nested message. The layout is the optional header followed by
	/// the thirteen fields in declaration order.
	/// </summary>
	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false)
			stream.Write( IPAddress.HostToNetworkOrder(XXP_TELRERO_V41_0_FriendRankingInfo.nMsgID));

		XDR.Translator.Serializer.SaveUShort(stream, rank);
		XDR.Translator.Serializer.SaveLong(stream, userNo);
		XDR.Translator.Serializer.SaveString(stream, nick, "utf-8");
		XDR.Translator.Serializer.SaveUInt(stream, rankingScore);
		XDR.Translator.Serializer.SaveString(stream, photoURL, "utf-8");
		XDR.Translator.Serializer.SaveByte(stream, equipFrameIndex);
		XDR.Translator.Serializer.SaveUShort(stream, equipPetID);
		XDR.Translator.Serializer.SaveBoolean(stream, isDormant);
		XDR.Translator.Serializer.SaveBoolean(stream, isDormantGift);
		XDR.Translator.Serializer.SaveUShort(stream, remainGiveHPSec);
		XDR.Translator.Serializer.SaveBoolean(stream, isNPC);
		XDR.Translator.Serializer.SaveInt(stream, rewardType);
		XDR.Translator.Serializer.SaveString(stream, rewardURL, "utf-8");
	}
	
	/// <summary>
	/// Overwrites every field from the stream. Because strings have variable length, any difference
	/// in order or encoding from Save shifts every read that follows.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V41_0_FriendRankingInfo.nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V41_0_FriendRankingInfo.Load() - Invalid message identifier");}
		}

		rank = XDR.Translator.Serializer.LoadUShort(stream);
		userNo = XDR.Translator.Serializer.LoadLong(stream);
		// Decoded with the same encoding name used in Save and GetLength. A different name here
		// would misread the bytes and could misplace every field after it.
		nick = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		rankingScore = XDR.Translator.Serializer.LoadUInt(stream);
		photoURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		equipFrameIndex = XDR.Translator.Serializer.LoadByte(stream);
		equipPetID = XDR.Translator.Serializer.LoadUShort(stream);
		isDormant = XDR.Translator.Serializer.LoadBoolean(stream);
		isDormantGift = XDR.Translator.Serializer.LoadBoolean(stream);
		remainGiveHPSec = XDR.Translator.Serializer.LoadUShort(stream);
		isNPC = XDR.Translator.Serializer.LoadBoolean(stream);
		rewardType = XDR.Translator.Serializer.LoadInt(stream);
		rewardURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}


// Type definition for message XXP_TELRERO_V41_0_FriendRankingToS
public sealed class XXP_TELRERO_V41_0_FriendRankingToS : XDR.IMessage {
	
	// Message strcuture definition
	public long userNo;
	public bool isSingleMode;
	/// <summary>
	/// This field is unsigned here, while LastLeagueRankingToC carries a signed int of the same
	/// name. The two therefore go through different serializer calls, SaveUInt and SaveInt.
	/// </summary>
	public uint rankingOffset;

	public const int nMsgID = 264186506;
	private bool bSubMessageFlag;
	public XXP_TELRERO_V41_0_FriendRankingToS() {
		bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return nMsgID;
	}
	
	public override string GetName() {
		return "XXP_TELRERO_V41_0_FriendRankingToS";
	}
	
	/// <summary>
	/// Optional header plus a long, a boolean and a uint. No field varies with content, so the size
	/// changes only with the sub-message flag.
	/// </summary>
	public override int GetLength() {
		int nSize = 0;
		
		if (bSubMessageFlag == false)
			nSize += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V41_0_FriendRankingToS.nMsgID);
		nSize += XDR.Translator.Serializer.GetLongLength(userNo);
		nSize += XDR.Translator.Serializer.GetBooleanLength(isSingleMode);
		nSize += XDR.Translator.Serializer.GetUIntLength(rankingOffset);
		return nSize;
	}
	
	/// <summary>
	/// Writes the header unless the flag is set, then userNo, isSingleMode and rankingOffset in
	/// that order.
	/// </summary>
	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false)
			stream.Write( IPAddress.HostToNetworkOrder(XXP_TELRERO_V41_0_FriendRankingToS.nMsgID));

		XDR.Translator.Serializer.SaveLong(stream, userNo);
		XDR.Translator.Serializer.SaveBoolean(stream, isSingleMode);
		XDR.Translator.Serializer.SaveUInt(stream, rankingOffset);
	}
	
	/// <summary>
	/// Reads the three fields in Save's order after the optional header check. A mismatched ID
	/// throws before userNo is touched.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V41_0_FriendRankingToS.nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V41_0_FriendRankingToS.Load() - Invalid message identifier");}
		}

		userNo = XDR.Translator.Serializer.LoadLong(stream);
		isSingleMode = XDR.Translator.Serializer.LoadBoolean(stream);
		rankingOffset = XDR.Translator.Serializer.LoadUInt(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}


// Type definition for message XXP_TELRERO_V41_0_FriendRankingToC
public sealed class XXP_TELRERO_V41_0_FriendRankingToC : XDR.IMessage {
	
	// Message strcuture definition
	public int errCode;
	public int remainInitSec;
	/// <summary>
	/// The list sits between the two ints and leagueTicketCount, so the byte field follows every
	/// entry on the wire. A reader must consume the whole list before it reaches the ticket count.
	/// </summary>
	public System.Collections.Generic.List< XXP_TELRERO_V41_0_FriendRankingInfo >	friendRankingList = new System.Collections.Generic.List< XXP_TELRERO_V41_0_FriendRankingInfo >();
	public byte leagueTicketCount;
	

	public const int nMsgID = 247649450;
	private bool bSubMessageFlag;
	public XXP_TELRERO_V41_0_FriendRankingToC() {
		bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return nMsgID;
	}
	
	public override string GetName() {
		return "XXP_TELRERO_V41_0_FriendRankingToC";
	}
	
	/// <summary>
	/// The total is the optional header, two ints, the list's count prefix and entries, then one
	/// trailing byte. The terms are added in exactly that order.
	/// </summary>
	public override int GetLength() {
		int nSize = 0;
		
		if (bSubMessageFlag == false)
			nSize += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V41_0_FriendRankingToC.nMsgID);
		nSize += XDR.Translator.Serializer.GetIntLength(errCode);
		nSize += XDR.Translator.Serializer.GetIntLength(remainInitSec);
		// Four bytes for the count prefix of friendRankingList. It is added before the entries and
		// before the trailing byte field, mirroring Save's order.
		nSize += 4;
		foreach (XDR.IMessage messageObj in friendRankingList)
			nSize += XDR.Translator.Serializer.GetMessageLength(messageObj);
		nSize += XDR.Translator.Serializer.GetByteLength(leagueTicketCount);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false)
			stream.Write( IPAddress.HostToNetworkOrder(XXP_TELRERO_V41_0_FriendRankingToC.nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, errCode);
		XDR.Translator.Serializer.SaveInt(stream, remainInitSec);
		
		// Written as a raw big-endian int, so an empty list still produces four zero bytes before
		// leagueTicketCount.
		stream.Write( IPAddress.HostToNetworkOrder((int)friendRankingList.Count));
		foreach (XDR.IMessage messageObj in friendRankingList)
			XDR.Translator.Serializer.SaveMessage(stream, messageObj);
		XDR.Translator.Serializer.SaveByte(stream, leagueTicketCount);
	}
	
	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V41_0_FriendRankingToC.nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V41_0_FriendRankingToC.Load() - Invalid message identifier");}
		}

		errCode = XDR.Translator.Serializer.LoadInt(stream);
		remainInitSec = XDR.Translator.Serializer.LoadInt(stream);
		friendRankingList.Clear();
		// A count of zero or less leaves the list empty after the Clear above and moves straight
		// on to the trailing byte.
		int friendRankingListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < friendRankingListCount; ++i)
		{
			// Each entry is a new FriendRankingInfo, so entries from an earlier load are never
			// reused or overwritten.
			XXP_TELRERO_V41_0_FriendRankingInfo messageObj = new XXP_TELRERO_V41_0_FriendRankingInfo();
			XDR.Translator.Serializer.LoadMessage(stream, messageObj);
			friendRankingList.Add(messageObj);
		}
		// Read only after every list entry is decoded, matching its position after the list in
		// Save.
		leagueTicketCount = XDR.Translator.Serializer.LoadByte(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}


// Type definition for message XXP_TELRERO_V41_0_EquipPetSlot
public sealed class XXP_TELRERO_V41_0_EquipPetSlot : XDR.IMessage {
	
	// Message strcuture definition
	public ushort petId;
	/// <summary>
	/// With the optional header, this slot encodes as a ushort followed by a byte. GetLength, Save
	/// and Load all keep that order.
	/// </summary>
	public byte petGrade;
	

	public const int nMsgID = 95885866;
	private bool bSubMessageFlag;
	public XXP_TELRERO_V41_0_EquipPetSlot() {
		bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return nMsgID;
	}
	
	public override string GetName() {
		return "XXP_TELRERO_V41_0_EquipPetSlot";
	}
	
	/// <summary>
	/// Sum of the optional header, petId and petGrade. No field varies with content.
	/// </summary>
	public override int GetLength() {
		int nSize = 0;
		
		if (bSubMessageFlag == false)
			nSize += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V41_0_EquipPetSlot.nMsgID);
		nSize += XDR.Translator.Serializer.GetUShortLength(petId);
		nSize += XDR.Translator.Serializer.GetByteLength(petGrade);
		return nSize;
	}
	
	/// <summary>
	/// Writes the optional header, then petId before petGrade. Load expects exactly that sequence.
	/// </summary>
	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false)
			stream.Write( IPAddress.HostToNetworkOrder(XXP_TELRERO_V41_0_EquipPetSlot.nMsgID));

		XDR.Translator.Serializer.SaveUShort(stream, petId);
		XDR.Translator.Serializer.SaveByte(stream, petGrade);
	}
	
	/// <summary>
	/// A mismatched header throws before petId or petGrade change, so the slot keeps its earlier
	/// values on that failure.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V41_0_EquipPetSlot.nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V41_0_EquipPetSlot.Load() - Invalid message identifier");}
		}

		petId = XDR.Translator.Serializer.LoadUShort(stream);
		petGrade = XDR.Translator.Serializer.LoadByte(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}


// Type definition for message XXP_TELRERO_V41_0_EquipSubPetSlot
public sealed class XXP_TELRERO_V41_0_EquipSubPetSlot : XDR.IMessage {
	
	// Message strcuture definition
	public bool isCompleatedMission;
	/// <summary>
	/// This slot's five fields are encoded in declaration order: two booleans, a byte, a ushort and
	/// a byte.
	/// </summary>
	public bool isOpen;
	public byte openPrice;
	public ushort petId;
	public byte petGrade;
	

	public const int nMsgID = 143315738;
	private bool bSubMessageFlag;
	public XXP_TELRERO_V41_0_EquipSubPetSlot() {
		bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return nMsgID;
	}
	
	public override string GetName() {
		return "XXP_TELRERO_V41_0_EquipSubPetSlot";
	}
	
	/// <summary>
	/// Adds the optional header and the five fields in Save's order. Every field has a fixed type,
	/// so the size depends only on the sub-message flag.
	/// </summary>
	public override int GetLength() {
		int nSize = 0;
		
		if (bSubMessageFlag == false)
			nSize += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V41_0_EquipSubPetSlot.nMsgID);
		nSize += XDR.Translator.Serializer.GetBooleanLength(isCompleatedMission);
		nSize += XDR.Translator.Serializer.GetBooleanLength(isOpen);
		nSize += XDR.Translator.Serializer.GetByteLength(openPrice);
		nSize += XDR.Translator.Serializer.GetUShortLength(petId);
		nSize += XDR.Translator.Serializer.GetByteLength(petGrade);
		return nSize;
	}
	
	/// <summary>
	/// Writes the two booleans first, then openPrice, petId and petGrade. Moving any field here
	/// requires the same move in Load and GetLength.
	/// </summary>
	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false)
			stream.Write( IPAddress.HostToNetworkOrder(XXP_TELRERO_V41_0_EquipSubPetSlot.nMsgID));

		XDR.Translator.Serializer.SaveBoolean(stream, isCompleatedMission);
		XDR.Translator.Serializer.SaveBoolean(stream, isOpen);
		XDR.Translator.Serializer.SaveByte(stream, openPrice);
		XDR.Translator.Serializer.SaveUShort(stream, petId);
		XDR.Translator.Serializer.SaveByte(stream, petGrade);
	}
	
	/// <summary>
	/// Reads the five fields in Save's order once the optional header has matched.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V41_0_EquipSubPetSlot.nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V41_0_EquipSubPetSlot.Load() - Invalid message identifier");}
		}

		isCompleatedMission = XDR.Translator.Serializer.LoadBoolean(stream);
		isOpen = XDR.Translator.Serializer.LoadBoolean(stream);
		openPrice = XDR.Translator.Serializer.LoadByte(stream);
		petId = XDR.Translator.Serializer.LoadUShort(stream);
		petGrade = XDR.Translator.Serializer.LoadByte(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}


// Type definition for message XXP_TELRERO_V41_0_EquipSubPetSlot_Simple
public sealed class XXP_TELRERO_V41_0_EquipSubPetSlot_Simple : XDR.IMessage {
	
	// Message strcuture definition
	public ushort petId;
	/// <summary>
	/// Same two fields, types and order as EquipPetSlot, but a different nMsgID. A standalone frame
	/// of one will not load as the other, while with the sub-message flag set the two encode to the
	/// same bytes.
	/// </summary>
	public byte petGrade;
	

	/// <summary>
	/// Differs from EquipPetSlot's ID, which is what makes the header check reject one type's frame
	/// when it is loaded as the other.
	/// </summary>
	public const int nMsgID = 65705066;
	private bool bSubMessageFlag;
	public XXP_TELRERO_V41_0_EquipSubPetSlot_Simple() {
		bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return nMsgID;
	}
	
	public override string GetName() {
		return "XXP_TELRERO_V41_0_EquipSubPetSlot_Simple";
	}
	
	/// <summary>
	/// Optional header plus petId and petGrade, added in the order Save writes them.
	/// </summary>
	public override int GetLength() {
		int nSize = 0;
		
		if (bSubMessageFlag == false)
			nSize += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V41_0_EquipSubPetSlot_Simple.nMsgID);
		nSize += XDR.Translator.Serializer.GetUShortLength(petId);
		nSize += XDR.Translator.Serializer.GetByteLength(petGrade);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false)
			stream.Write( IPAddress.HostToNetworkOrder(XXP_TELRERO_V41_0_EquipSubPetSlot_Simple.nMsgID));

		XDR.Translator.Serializer.SaveUShort(stream, petId);
		XDR.Translator.Serializer.SaveByte(stream, petGrade);
	}
	
	/// <summary>
	/// Reads the header only when the flag is false, then petId and petGrade.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V41_0_EquipSubPetSlot_Simple.nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V41_0_EquipSubPetSlot_Simple.Load() - Invalid message identifier");}
		}

		petId = XDR.Translator.Serializer.LoadUShort(stream);
		petGrade = XDR.Translator.Serializer.LoadByte(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}


// Type definition for message XXP_TELRERO_V41_0_EquipPetToS
public sealed class XXP_TELRERO_V41_0_EquipPetToS : XDR.IMessage {
	
	// Message strcuture definition
	public long userNo;
	/// <summary>
	/// Sent after userNo, as a ushort. GetLength, Save and Load all place it second.
	/// </summary>
	public ushort petID;

	public const int nMsgID = 128886938;
	private bool bSubMessageFlag;
	public XXP_TELRERO_V41_0_EquipPetToS() {
		bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return nMsgID;
	}
	
	public override string GetName() {
		return "XXP_TELRERO_V41_0_EquipPetToS";
	}
	
	/// <summary>
	/// Optional header plus a long and a ushort. Nothing here varies with content.
	/// </summary>
	public override int GetLength() {
		int nSize = 0;
		
		if (bSubMessageFlag == false)
			nSize += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V41_0_EquipPetToS.nMsgID);
		nSize += XDR.Translator.Serializer.GetLongLength(userNo);
		nSize += XDR.Translator.Serializer.GetUShortLength(petID);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false)
			stream.Write( IPAddress.HostToNetworkOrder(XXP_TELRERO_V41_0_EquipPetToS.nMsgID));

		XDR.Translator.Serializer.SaveLong(stream, userNo);
		XDR.Translator.Serializer.SaveUShort(stream, petID);
	}
	
	/// <summary>
	/// Throws on a foreign header before changing userNo or petID.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V41_0_EquipPetToS.nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V41_0_EquipPetToS.Load() - Invalid message identifier");}
		}

		userNo = XDR.Translator.Serializer.LoadLong(stream);
		petID = XDR.Translator.Serializer.LoadUShort(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}


// Type definition for message XXP_TELRERO_V41_0_EquipPetToC
public sealed class XXP_TELRERO_V41_0_EquipPetToC : XDR.IMessage {
	
	// Message strcuture definition
	public int errCode;
	/// <summary>
	/// Created together with the message and never replaced by Load. LoadMessage fills this same
	/// instance, so a caller holding a reference to it sees the new values after each load.
	/// </summary>
	public XXP_TELRERO_V41_0_EquipPetSlot	equipPetSlot = new XXP_TELRERO_V41_0_EquipPetSlot();
	

	public const int nMsgID = 34509242;
	private bool bSubMessageFlag;
	public XXP_TELRERO_V41_0_EquipPetToC() {
		bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return nMsgID;
	}
	
	public override string GetName() {
		return "XXP_TELRERO_V41_0_EquipPetToC";
	}
	
	/// <summary>
	/// Adds errCode and the nested slot's size as reported by GetMessageLength, which counts
	/// whatever the slot itself reports.
	/// </summary>
	public override int GetLength() {
		int nSize = 0;
		
		if (bSubMessageFlag == false)
			nSize += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V41_0_EquipPetToC.nMsgID);
		nSize += XDR.Translator.Serializer.GetIntLength(errCode);
		nSize += XDR.Translator.Serializer.GetMessageLength(equipPetSlot);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false)
			stream.Write( IPAddress.HostToNetworkOrder(XXP_TELRERO_V41_0_EquipPetToC.nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, errCode);
		// The slot is written after errCode. Load reads it back in that position, into the
		// existing object.
		XDR.Translator.Serializer.SaveMessage(stream, equipPetSlot);
	}
	
	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V41_0_EquipPetToC.nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V41_0_EquipPetToC.Load() - Invalid message identifier");}
		}

		errCode = XDR.Translator.Serializer.LoadInt(stream);
		// Fills the existing equipPetSlot rather than creating a new one, unlike the list loads
		// elsewhere in this file.
		XDR.Translator.Serializer.LoadMessage(stream, equipPetSlot);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}


// Type definition for message XXP_TELRERO_V41_0_EquipSubPetToS
public sealed class XXP_TELRERO_V41_0_EquipSubPetToS : XDR.IMessage {
	
	// Message strcuture definition
	public long userNo;
	/// <summary>
	/// Sent between userNo and petID as one byte, so a slot number above 255 cannot be expressed.
	/// </summary>
	public byte subPetSlot;
	public ushort petID;

	public const int nMsgID = 34075034;
	private bool bSubMessageFlag;
	public XXP_TELRERO_V41_0_EquipSubPetToS() {
		bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return nMsgID;
	}
	
	public override string GetName() {
		return "XXP_TELRERO_V41_0_EquipSubPetToS";
	}
	
	public override int GetLength() {
		int nSize = 0;
		
		if (bSubMessageFlag == false)
			nSize += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V41_0_EquipSubPetToS.nMsgID);
		nSize += XDR.Translator.Serializer.GetLongLength(userNo);
		// Counts subPetSlot as a byte, matching SaveByte in Save and LoadByte in Load.
		nSize += XDR.Translator.Serializer.GetByteLength(subPetSlot);
		nSize += XDR.Translator.Serializer.GetUShortLength(petID);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false)
			stream.Write( IPAddress.HostToNetworkOrder(XXP_TELRERO_V41_0_EquipSubPetToS.nMsgID));

		XDR.Translator.Serializer.SaveLong(stream, userNo);
		XDR.Translator.Serializer.SaveByte(stream, subPetSlot);
		XDR.Translator.Serializer.SaveUShort(stream, petID);
	}
	
	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V41_0_EquipSubPetToS.nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V41_0_EquipSubPetToS.Load() - Invalid message identifier");}
		}

		// Fields are read in the same long, byte, ushort order that Save writes them.
		userNo = XDR.Translator.Serializer.LoadLong(stream);
		subPetSlot = XDR.Translator.Serializer.LoadByte(stream);
		petID = XDR.Translator.Serializer.LoadUShort(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}


// Type definition for message XXP_TELRERO_V41_0_EquipSubPetToC
public sealed class XXP_TELRERO_V41_0_EquipSubPetToC : XDR.IMessage {
	
	// Message strcuture definition
	public int errCode;
	/// <summary>
	/// Despite the singular name, this field is a list of EquipSubPetSlot. It is encoded as a
	/// four-byte count followed by each slot in list order.
	/// </summary>
	public System.Collections.Generic.List< XXP_TELRERO_V41_0_EquipSubPetSlot >	equipSubPetSlot = new System.Collections.Generic.List< XXP_TELRERO_V41_0_EquipSubPetSlot >();


	public const int nMsgID = 158709898;
	private bool bSubMessageFlag;
	public XXP_TELRERO_V41_0_EquipSubPetToC() {
		bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return nMsgID;
	}
	
	public override string GetName() {
		return "XXP_TELRERO_V41_0_EquipSubPetToC";
	}
	
	/// <summary>
	/// Optional header, errCode, the list's four-byte count and then each slot's reported size.
	/// </summary>
	public override int GetLength() {
		int nSize = 0;
		
		if (bSubMessageFlag == false)
			nSize += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V41_0_EquipSubPetToC.nMsgID);
		nSize += XDR.Translator.Serializer.GetIntLength(errCode);
		// Four bytes for the count prefix, present even when the list is empty.
		nSize += 4;
		foreach (XDR.IMessage messageObj in equipSubPetSlot)
			nSize += XDR.Translator.Serializer.GetMessageLength(messageObj);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false)
			stream.Write( IPAddress.HostToNetworkOrder(XXP_TELRERO_V41_0_EquipSubPetToC.nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, errCode);
		
		// A raw big-endian int. For two slots it is 00 00 00 02, followed by the two slots through
		// SaveMessage.
		stream.Write( IPAddress.HostToNetworkOrder((int)equipSubPetSlot.Count));
		foreach (XDR.IMessage messageObj in equipSubPetSlot)
			XDR.Translator.Serializer.SaveMessage(stream, messageObj);
	}
	
	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V41_0_EquipSubPetToC.nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V41_0_EquipSubPetToC.Load() - Invalid message identifier");}
		}

		errCode = XDR.Translator.Serializer.LoadInt(stream);
		// Clearing first means a repeated Load replaces the slots instead of appending to the
		// earlier ones.
		equipSubPetSlot.Clear();
		// A zero or negative count skips the loop and leaves the cleared list empty.
		int equipSubPetSlotCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < equipSubPetSlotCount; ++i)
		{
			// Each slot is a new XXP_TELRERO_V41_0_EquipSubPetSlot, so the list holds no object
			// from an earlier load.
			XXP_TELRERO_V41_0_EquipSubPetSlot messageObj = new XXP_TELRERO_V41_0_EquipSubPetSlot();
			XDR.Translator.Serializer.LoadMessage(stream, messageObj);
			equipSubPetSlot.Add(messageObj);
		}
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}
