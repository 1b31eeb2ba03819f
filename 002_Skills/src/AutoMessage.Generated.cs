using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;


/// <summary>
/// Request sent to start a single-player round, carrying the user number, the pet to equip and the
/// game and inventory items to use. Its fields go on the wire in a different order from their
/// declaration, and the reply comes back as XXP_TELRERO_V29_5_PreSinglePlayStartToC.
/// </summary>
public sealed class XXP_TELRERO_V29_5_PreSinglePlayStartToS : IMessage
{
    public const int nMsgID = 39704954;
    /// <summary>
    /// When true, this message is nested inside another, so the leading 4-byte message ID is
    /// neither counted, written nor read. GetLength, Save and Load must all check this flag the
    /// same way.
    /// </summary>
    private bool bSubMessageFlag;
	/// <summary>
	/// @type:    	int64
	/// @name:    	userNo
	/// @brief:    	유저번호
	/// </summary>
    public long userNo;
	/// <summary>
	/// @type:    	byte
	/// @name:    	equipPet
	/// @brief:    	장착펫종류
	/// </summary>
    public byte equipPet;
	/// <summary>
	/// @type:    	List(long)
	/// @MaxLength:	255
	/// @name:    	buyGameItemCodeList
	/// @brief:    	사용할 게임아이템리스트
	/// </summary>
    public List<long> buyGameItemCodeList = new List<long>();
	/// <summary>
	/// @type:    	List(byte)
	/// @MaxLength:	255
	/// @name:    	useInventoryItemList
	/// @brief:    	사용할 인벤토리아이템리스트
	/// </summary>
    public List<byte> useInventoryItemList = new List<byte>();

    public XXP_TELRERO_V29_5_PreSinglePlayStartToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V29_5_PreSinglePlayStartToS";
    }

    /// <summary>
    /// The result must equal the number of bytes Save writes, including the same flag check and the
    /// same field order. A mismatch would misframe every message that follows it on the stream.
    /// </summary>
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag) 
        {
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetLongLength(this.userNo);
        
        // Each list is preceded by a 4-byte element count written with stream.Write(int). An empty
        // list therefore still costs 4 bytes, so two empty lists here add 8 bytes on top of the
        // scalar fields.
        length += 4;
        foreach(long item in this.buyGameItemCodeList)
        {
            length += Serializer.GetLongLength(item);
        }
        
        length += 4;
        foreach(byte item in this.useInventoryItemList)
        {
            length += Serializer.GetByteLength(item);
        }
        
        // equipPet is declared first but counted last, which matches its position in Save and
        // Load. Keep these three in step rather than following the declaration order.
        length += Serializer.GetByteLength(this.equipPet);
        
        return length;
    }

    /// <summary>
    /// Writes the fields in wire order. Load reads them back in exactly this order, so any
    /// reordering must be made in GetLength, Save and Load together.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) 
        {
            // IPAddress.HostToNetworkOrder turns the int into big-endian form, so the ID has the
            // same byte layout on any device.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, this.userNo);

        // The count is written as a raw big-endian int32 of List.Count, not through Serializer.
        // Load reads it back with NetworkToHostOrder(ReadInt32()).
        stream.Write(IPAddress.HostToNetworkOrder(this.buyGameItemCodeList.Count));
        foreach(long item in this.buyGameItemCodeList)
        {
            Serializer.SaveLong(stream, item);
        }

        stream.Write(IPAddress.HostToNetworkOrder(this.useInventoryItemList.Count));
        foreach(byte item in this.useInventoryItemList)
        {
            Serializer.SaveByte(stream, item);
        }

        // The pet byte goes last. It follows the inventory list, not the user number.
        Serializer.SaveByte(stream, this.equipPet);

    }

    /// <summary>
    /// Fills this instance from the stream. If the leading ID does not equal nMsgID, it throws
    /// XDRException before any field is changed.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V29_5_PreSinglePlayStartToS.Load() - Invalid message identifier");
            }
        }

        this.userNo = Serializer.LoadLong(stream);

        // The list is cleared before filling so that loading into a reused instance does not
        // append to earlier contents. The list then holds exactly the count read from the stream.
        this.buyGameItemCodeList.Clear();
        int bySendBuyGameItemCodeListLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // If the count read is zero or negative, the loop body never runs and the list stays
        // empty.
        for (int i=0; i<bySendBuyGameItemCodeListLen; i++)
        {
            long item;
            
            item = Serializer.LoadLong(stream);

            this.buyGameItemCodeList.Add(item);
        }

        this.useInventoryItemList.Clear();
        int bySendUseInventoryItemListLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i=0; i<bySendUseInventoryItemListLen; i++)
        {
            byte item;
            
            item = Serializer.LoadByte(stream);

            this.useInventoryItemList.Add(item);
        }

        // Read last to mirror Save. Reading it right after userNo would shift every later field.
        this.equipPet = Serializer.LoadByte(stream);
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

/// <summary>
/// Server reply to the single-player start request. errCode 0 means success, and the other fields
/// describe the round and the player's remaining hearts and cash.
/// </summary>
public sealed class XXP_TELRERO_V29_5_PreSinglePlayStartToC : IMessage
{
    public const int nMsgID = 118343098;
    private bool bSubMessageFlag;
	/// <summary>
	/// @type:    	int32
	/// @name:    	errCode
	/// @brief:    	에러코드 (0:성공, 1:게임 최대 횟수 오류, 2:기타)
	/// </summary>
    public int errCode;
	/// <summary>
	/// @type:    	uint32
	/// @name:    	gameSeq
	/// @brief:    	게임순번
	/// </summary>
    public uint gameSeq;
	/// <summary>
	/// @type:    	bool
	/// @name:    	isEnoughHP
	/// @brief:    	게임시작여부
	/// </summary>
    public bool isEnoughHP;
	/// <summary>
	/// @type:    	uint16
	/// @name:    	hp
	/// @brief:    	하트메니저 남은수
	/// </summary>
    public ushort hp;
	/// <summary>
	/// @type:    	uint32
	/// @name:    	cash
	/// @brief:    	하트메니저 캐쉬
	/// </summary>
    public uint cash;
	/// <summary>
	/// @type:    	int64
	/// @name:    	startDate
	/// @brief:    	점수계산 시작날짜
	/// </summary>
    public long startDate;
	/// <summary>
	/// @type:    	byte
	/// @name:    	lv
	/// @brief:    	게임레벨
	/// </summary>
    public byte lv;
	/// <summary>
	/// @type:    	byte
	/// @name:    	treasure
	/// @brief:    	보물상자 갯수(최대2개)
	/// </summary>
    public byte treasure;
	/// <summary>
	/// @type:    	byte
	/// @name:    	collectCakeCount
	/// @brief:    	보유중인 펫뽀짝 수량(최대 99개)
	/// </summary>
    public byte collectCakeCount;
	/// <summary>
	/// @type:    	bool
	/// @name:    	enableRareItem
	/// @brief:    	고득점 보상 진행가능여부
	/// </summary>
    public bool enableRareItem;
	/// <summary>
	/// @type:    	List(XXP_TELRERO_V7_RareItemInfo)
	/// @MaxLength:	255
	/// @name:    	rareItemInfo
	/// @brief:    	고득점 아이템 정보 리스트 (최초 결제후 7일까지만 존재함)
	/// </summary>
    public List<XXP_TELRERO_V7_RareItemInfo> rareItemInfo = new List<XXP_TELRERO_V7_RareItemInfo>();

    public XXP_TELRERO_V29_5_PreSinglePlayStartToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V29_5_PreSinglePlayStartToC";
    }

    /// <summary>
    /// The count here must match Save byte for byte. The rare-item list adds a 4-byte count, and
    /// each nested message adds whatever Serializer.GetMessageLength reports for it.
    /// </summary>
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag) 
        {
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetIntLength(this.errCode);
        
        length += Serializer.GetUIntLength(this.gameSeq);
        
        length += Serializer.GetBooleanLength(this.isEnoughHP);
        
        length += Serializer.GetUShortLength(this.hp);
        
        length += Serializer.GetUIntLength(this.cash);
        
        length += Serializer.GetLongLength(this.startDate);
        
        length += Serializer.GetByteLength(this.lv);
        
        length += Serializer.GetByteLength(this.treasure);
        
        length += Serializer.GetByteLength(this.collectCakeCount);
        
        length += Serializer.GetBooleanLength(this.enableRareItem);
        
        length += 4;
        // Each item is measured through the IMessage interface, so the size comes from the nested
        // message's own rules.
        foreach(IMessage item in this.rareItemInfo)
        {
            length += Serializer.GetMessageLength(item);
        }
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) 
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, this.errCode);

        Serializer.SaveUInt(stream, this.gameSeq);

        Serializer.SaveBoolean(stream, this.isEnoughHP);

        Serializer.SaveUShort(stream, this.hp);

        Serializer.SaveUInt(stream, this.cash);

        Serializer.SaveLong(stream, this.startDate);

        Serializer.SaveByte(stream, this.lv);

        Serializer.SaveByte(stream, this.treasure);

        Serializer.SaveByte(stream, this.collectCakeCount);

        Serializer.SaveBoolean(stream, this.enableRareItem);

        // The number of nested messages is written before the messages themselves, so the reader
        // knows how many to construct.
        stream.Write(IPAddress.HostToNetworkOrder(this.rareItemInfo.Count));
        foreach(IMessage item in this.rareItemInfo)
        {
            Serializer.SaveMessage(stream, item);
        }

    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V29_5_PreSinglePlayStartToC.Load() - Invalid message identifier");
            }
        }

        this.errCode = Serializer.LoadInt(stream);

        this.gameSeq = Serializer.LoadUInt(stream);

        this.isEnoughHP = Serializer.LoadBoolean(stream);

        this.hp = Serializer.LoadUShort(stream);

        this.cash = Serializer.LoadUInt(stream);

        this.startDate = Serializer.LoadLong(stream);

        this.lv = Serializer.LoadByte(stream);

        this.treasure = Serializer.LoadByte(stream);

        this.collectCakeCount = Serializer.LoadByte(stream);

        this.enableRareItem = Serializer.LoadBoolean(stream);

        // Cleared so that a reused reply holds only the items from this stream.
        this.rareItemInfo.Clear();
        int bySendrareItemInfoLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i=0; i<bySendrareItemInfoLen; i++)
        {
            // A fresh instance is made for each element and filled by Serializer.LoadMessage. The
            // list therefore never shares one object between entries.
            XXP_TELRERO_V7_RareItemInfo item = new XXP_TELRERO_V7_RareItemInfo();
            Serializer.LoadMessage(stream, item);
            this.rareItemInfo.Add(item);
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

/// <summary>
/// Request to start a league round. It carries the same fields as the single-player request, plus
/// the league number and the league type (1 for individual, 2 for team). Here equipPet is both
/// declared and written last.
/// </summary>
public sealed class XXP_TELRERO_V29_5_PreLeaguePlayStartToS : IMessage
{
    public const int nMsgID = 76740090;
    private bool bSubMessageFlag;
	/// <summary>
	/// @type:    	int64
	/// @name:    	userNo
	/// @brief:    	유저번호
	/// </summary>
    public long userNo;
	/// <summary>
	/// @type:    	List(long)
	/// @MaxLength:	255
	/// @name:    	buyGameItemCodeList
	/// @brief:    	사용할 게임아이템리스트
	/// </summary>
    public List<long> buyGameItemCodeList = new List<long>();
	/// <summary>
	/// @type:    	List(byte)
	/// @MaxLength:	255
	/// @name:    	useInventoryItemList
	/// @brief:    	사용할 인벤토리아이템리스트
	/// </summary>
    public List<byte> useInventoryItemList = new List<byte>();
	/// <summary>
	/// @type:    	uint32
	/// @name:    	leagueSeq
	/// @brief:    	리그번호
	/// </summary>
    public uint leagueSeq;
	/// <summary>
	/// @type:    	sbyte
	/// @name:    	leagueCategory
	/// @brief:    	리그타입 (1:개인전, 2:팀전)
	/// </summary>
    public sbyte leagueCategory;
	/// <summary>
	/// @type:    	byte
	/// @name:    	equipPet
	/// @brief:    	착용한펫
	/// </summary>
    public byte equipPet;

    public XXP_TELRERO_V29_5_PreLeaguePlayStartToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V29_5_PreLeaguePlayStartToS";
    }

    /// <summary>
    /// The size counted here must equal what Save writes. That is the optional 4-byte ID, userNo,
    /// two lists each with a 4-byte count, then leagueSeq, leagueCategory and equipPet.
    /// </summary>
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag) 
        {
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetLongLength(this.userNo);
        
        length += 4;
        foreach(long item in this.buyGameItemCodeList)
        {
            length += Serializer.GetLongLength(item);
        }
        
        length += 4;
        foreach(byte item in this.useInventoryItemList)
        {
            length += Serializer.GetByteLength(item);
        }
        
        // leagueSeq, leagueCategory and equipPet follow both lists on the wire. Changing their
        // order requires the same change in Save and Load.
        length += Serializer.GetUIntLength(this.leagueSeq);
        
        length += Serializer.GetSByteLength(this.leagueCategory);
        
        length += Serializer.GetByteLength(this.equipPet);
        
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) 
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, this.userNo);

        stream.Write(IPAddress.HostToNetworkOrder(this.buyGameItemCodeList.Count));
        foreach(long item in this.buyGameItemCodeList)
        {
            Serializer.SaveLong(stream, item);
        }

        stream.Write(IPAddress.HostToNetworkOrder(this.useInventoryItemList.Count));
        foreach(byte item in this.useInventoryItemList)
        {
            Serializer.SaveByte(stream, item);
        }

        Serializer.SaveUInt(stream, this.leagueSeq);

        // leagueCategory is signed (sbyte), so it uses the SByte variants in all three methods.
        Serializer.SaveSByte(stream, this.leagueCategory);

        Serializer.SaveByte(stream, this.equipPet);

    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V29_5_PreLeaguePlayStartToS.Load() - Invalid message identifier");
            }
        }

        this.userNo = Serializer.LoadLong(stream);

        // Cleared so that a reused instance does not keep items from an earlier load.
        this.buyGameItemCodeList.Clear();
        int bySendBuyGameItemCodeListLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i=0; i<bySendBuyGameItemCodeListLen; i++)
        {
            long item;
            
            item = Serializer.LoadLong(stream);

            this.buyGameItemCodeList.Add(item);
        }

        this.useInventoryItemList.Clear();
        int bySendUseInventoryItemListLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i=0; i<bySendUseInventoryItemListLen; i++)
        {
            byte item;
            
            item = Serializer.LoadByte(stream);

            this.useInventoryItemList.Add(item);
        }

        this.leagueSeq = Serializer.LoadUInt(stream);

        this.leagueCategory = Serializer.LoadSByte(stream);

        this.equipPet = Serializer.LoadByte(stream);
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

/// <summary>
/// Reply to the league start request. Its layout is the same as the single-player reply, but
/// errCode covers more league cases: 2 for a league that has already passed and 3 for a user who
/// did not sign up.
/// </summary>
public sealed class XXP_TELRERO_V29_5_PreLeaguePlayStartToC : IMessage
{
    public const int nMsgID = 176508938;
    private bool bSubMessageFlag;
	/// <summary>
	/// @type:    	int32
	/// @name:    	errCode
	/// @brief:    	에러코드 (0:성공, 1:게임 최대 횟수 오류, 2:이미 지나간 리그, 3:리그에 신청하지 않은 유저, 4:기타)
	/// </summary>
    public int errCode;
	/// <summary>
	/// @type:    	uint32
	/// @name:    	gameSeq
	/// @brief:    	게임순번
	/// </summary>
    public uint gameSeq;
	/// <summary>
	/// @type:    	bool
	/// @name:    	isEnoughHP
	/// @brief:    	게임시작여부
	/// </summary>
    public bool isEnoughHP;
	/// <summary>
	/// @type:    	uint16
	/// @name:    	hp
	/// @brief:    	하트메니저 남은수
	/// </summary>
    public ushort hp;
	/// <summary>
	/// @type:    	uint32
	/// @name:    	cash
	/// @brief:    	하트메니저 캐쉬
	/// </summary>
    public uint cash;
	/// <summary>
	/// @type:    	int64
	/// @name:    	startDate
	/// @brief:    	점수계산 시작날짜
	/// </summary>
    public long startDate;
	/// <summary>
	/// @type:    	byte
	/// @name:    	lv
	/// @brief:    	게임레벨
	/// </summary>
    public byte lv;
	/// <summary>
	/// @type:    	byte
	/// @name:    	treasure
	/// @brief:    	보물상자 갯수(최대2개)
	/// </summary>
    public byte treasure;
	/// <summary>
	/// @type:    	byte
	/// @name:    	collectCakeCount
	/// @brief:    	보유중인 펫뽀짝 수량
	/// </summary>
    public byte collectCakeCount;
	/// <summary>
	/// @type:    	bool
	/// @name:    	enableRareItem
	/// @brief:    	고득점 보상 진행가능여부
	/// </summary>
    public bool enableRareItem;
	/// <summary>
	/// @type:    	List(XXP_TELRERO_V7_RareItemInfo)
	/// @MaxLength:	255
	/// @name:    	rareItemInfo
	/// @brief:    	고득점 아이템 정보 리스트 (최초 결제후 7일까지만 존재함)
	/// </summary>
    public List<XXP_TELRERO_V7_RareItemInfo> rareItemInfo = new List<XXP_TELRERO_V7_RareItemInfo>();

    public XXP_TELRERO_V29_5_PreLeaguePlayStartToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V29_5_PreLeaguePlayStartToC";
    }

    /// <summary>
    /// The size must match Save: the optional 4-byte ID, the fixed fields in order, then a 4-byte
    /// count and each nested rare-item message.
    /// </summary>
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag) 
        {
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetIntLength(this.errCode);
        
        length += Serializer.GetUIntLength(this.gameSeq);
        
        length += Serializer.GetBooleanLength(this.isEnoughHP);
        
        length += Serializer.GetUShortLength(this.hp);
        
        length += Serializer.GetUIntLength(this.cash);
        
        length += Serializer.GetLongLength(this.startDate);
        
        length += Serializer.GetByteLength(this.lv);
        
        length += Serializer.GetByteLength(this.treasure);
        
        length += Serializer.GetByteLength(this.collectCakeCount);
        
        length += Serializer.GetBooleanLength(this.enableRareItem);
        
        length += 4;
        foreach(IMessage item in this.rareItemInfo)
        {
            length += Serializer.GetMessageLength(item);
        }
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) 
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, this.errCode);

        Serializer.SaveUInt(stream, this.gameSeq);

        Serializer.SaveBoolean(stream, this.isEnoughHP);

        Serializer.SaveUShort(stream, this.hp);

        Serializer.SaveUInt(stream, this.cash);

        Serializer.SaveLong(stream, this.startDate);

        Serializer.SaveByte(stream, this.lv);

        Serializer.SaveByte(stream, this.treasure);

        Serializer.SaveByte(stream, this.collectCakeCount);

        Serializer.SaveBoolean(stream, this.enableRareItem);

        // The element count comes first, as a big-endian int32.
        stream.Write(IPAddress.HostToNetworkOrder(this.rareItemInfo.Count));
        foreach(IMessage item in this.rareItemInfo)
        {
            Serializer.SaveMessage(stream, item);
        }

    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V29_5_PreLeaguePlayStartToC.Load() - Invalid message identifier");
            }
        }

        this.errCode = Serializer.LoadInt(stream);

        this.gameSeq = Serializer.LoadUInt(stream);

        this.isEnoughHP = Serializer.LoadBoolean(stream);

        this.hp = Serializer.LoadUShort(stream);

        this.cash = Serializer.LoadUInt(stream);

        this.startDate = Serializer.LoadLong(stream);

        this.lv = Serializer.LoadByte(stream);

        this.treasure = Serializer.LoadByte(stream);

        this.collectCakeCount = Serializer.LoadByte(stream);

        this.enableRareItem = Serializer.LoadBoolean(stream);

        // Cleared before loading so the list reflects only this stream.
        this.rareItemInfo.Clear();
        int bySendrareItemInfoLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i=0; i<bySendrareItemInfoLen; i++)
        {
            XXP_TELRERO_V7_RareItemInfo item = new XXP_TELRERO_V7_RareItemInfo();
            Serializer.LoadMessage(stream, item);
            this.rareItemInfo.Add(item);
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

/// <summary>
/// Round result sent to the server. It holds the score, combo and fever-mode statistics, last-bonus
/// statistics and block totals for the whole round. It has three ushort lists, whose index 0 is the
/// rainbow block according to the field notes.
/// </summary>
public sealed class XXP_TELRERO_V29_5_SinglePlayResultToS : IMessage
{
    public const int nMsgID = 83250762;
    private bool bSubMessageFlag;
	/// <summary>
	/// @type:    	int64
	/// @name:    	userNo
	/// @brief:    	유저번호
	/// </summary>
    public long userNo;
	/// <summary>
	/// @type:    	uint32
	/// @name:    	gameSeq
	/// @brief:    	게임순번
	/// </summary>
    public uint gameSeq;
	/// <summary>
	/// @type:    	uint32
	/// @name:    	score
	/// @brief:    	서버에서 판단한 점수
	/// </summary>
    public uint score;
	/// <summary>
	/// @type:    	uint32
	/// @name:    	maxCombo
	/// @brief:    	서버에서 판단한 콤보
	/// </summary>
    public uint maxCombo;
	/// <summary>
	/// @type:    	uint32
	/// @name:    	accCombo
	/// @brief:    	서버에서 판단한 누적 콤보
	/// </summary>
    public uint accCombo;
	/// <summary>
	/// @type:    	uint16
	/// @name:    	feverModeCount
	/// @brief:    	피버모드 발동횟수
	/// </summary>
    public ushort feverModeCount;
	/// <summary>
	/// @type:    	uint32
	/// @name:    	feverModeScore
	/// @brief:    	피버모드 점수
	/// </summary>
    public uint feverModeScore;
	/// <summary>
	/// @type:    	List(uint16)
	/// @MaxLength:	255
	/// @name:    	feverModeBlockCount
	/// @brief:    	피버모드 각 각 블록 수, 인덱스(0:레인보우)
	/// </summary>
    public List<ushort> feverModeBlockCount = new List<ushort>();
	/// <summary>
	/// @type:    	uint16
	/// @name:    	feverModeHyperCount
	/// @brief:    	피버모드 하이퍼 큐브개수
	/// </summary>
    public ushort feverModeHyperCount;
	/// <summary>
	/// @type:    	uint32
	/// @name:    	feverModeAccCombo
	/// @brief:    	피버모드 누적콤보
	/// </summary>
    public uint feverModeAccCombo;
	/// <summary>
	/// @type:    	bool
	/// @name:    	lastBonusMode
	/// @brief:    	라스트 보너스 모드 존재 유무
	/// </summary>
    public bool lastBonusMode;
	/// <summary>
	/// @type:    	uint32
	/// @name:    	lastBonusScore
	/// @brief:    	라스트 보너스 점수
	/// </summary>
    public uint lastBonusScore;
	/// <summary>
	/// @type:    	List(uint16)
	/// @MaxLength:	255
	/// @name:    	lastBonusBlockCount
	/// @brief:    	라스트 보너스 각 블록 수, 인덱스(0:레인보우)
	/// </summary>
    public List<ushort> lastBonusBlockCount = new List<ushort>();
	/// <summary>
	/// @type:    	uint16
	/// @name:    	lastBonusHyperCount
	/// @brief:    	라스트 보너스 하이퍼 큐브 개수
	/// </summary>
    public ushort lastBonusHyperCount;
	/// <summary>
	/// @type:    	uint32
	/// @name:    	lastBonusAccCombo
	/// @brief:    	라스트 보너스 누적콤보
	/// </summary>
    public uint lastBonusAccCombo;
	/// <summary>
	/// @type:    	bool
	/// @name:    	useBonusChanceRareItem
	/// @brief:    	보너스찬스 아이템 사용했는지 체크
	/// </summary>
    public bool useBonusChanceRareItem;
	/// <summary>
	/// @type:    	uint32
	/// @name:    	pauseSec
	/// @brief:    	일시정지해서 날아간 plaingTime보상 초
	/// </summary>
    public uint pauseSec;
	/// <summary>
	/// @type:    	List(uint16)
	/// @MaxLength:	255
	/// @name:    	blockCount
	/// @brief:    	시작부터 끝까지 각 블록 수, 인덱스(0:레인보우)
	/// </summary>
    public List<ushort> blockCount = new List<ushort>();
	/// <summary>
	/// @type:    	uint16
	/// @name:    	hyperCount
	/// @brief:    	시작부터 하이퍼 큐브 개수
	/// </summary>
    public ushort hyperCount;
	/// <summary>
	/// @type:    	byte
	/// @name:    	treasureChestCount
	/// @brief:    	오픈한 보물상자 갯수
	/// </summary>
    public byte treasureChestCount;
	/// <summary>
	/// @type:    	bool
	/// @name:    	isSingleMode
	/// @brief:    	일반 게임인지 체크 (false:일반, true:오픈게임)
	/// </summary>
    public bool isSingleMode;
	/// <summary>
	/// @type:    	byte
	/// @name:    	collectCakeCount
	/// @brief:    	보유중인 펫뽀짝 수량
	/// </summary>
    public byte collectCakeCount;

    public XXP_TELRERO_V29_5_SinglePlayResultToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V29_5_SinglePlayResultToS";
    }

    /// <summary>
    /// The total must equal Save's output. Each of the three block-count lists adds 4 bytes for its
    /// count plus its elements, so with all three lists empty the lists alone add 12 bytes.
    /// </summary>
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag) 
        {
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetLongLength(this.userNo);
        
        length += Serializer.GetUIntLength(this.gameSeq);
        
        length += Serializer.GetUIntLength(this.score);
        
        length += Serializer.GetUIntLength(this.maxCombo);
        
        length += Serializer.GetUIntLength(this.accCombo);
        
        length += Serializer.GetUShortLength(this.feverModeCount);
        
        length += Serializer.GetUIntLength(this.feverModeScore);
        
        // This is the count prefix of feverModeBlockCount. It sits between feverModeScore and
        // feverModeHyperCount in the byte order.
        length += 4;
        foreach(ushort item in this.feverModeBlockCount)
        {
            length += Serializer.GetUShortLength(item);
        }
        
        length += Serializer.GetUShortLength(this.feverModeHyperCount);
        
        length += Serializer.GetUIntLength(this.feverModeAccCombo);
        
        length += Serializer.GetBooleanLength(this.lastBonusMode);
        
        length += Serializer.GetUIntLength(this.lastBonusScore);
        
        // This is the count prefix of lastBonusBlockCount. It follows lastBonusScore.
        length += 4;
        foreach(ushort item in this.lastBonusBlockCount)
        {
            length += Serializer.GetUShortLength(item);
        }
        
        length += Serializer.GetUShortLength(this.lastBonusHyperCount);
        
        length += Serializer.GetUIntLength(this.lastBonusAccCombo);
        
        length += Serializer.GetBooleanLength(this.useBonusChanceRareItem);
        
        length += Serializer.GetUIntLength(this.pauseSec);
        
        // This is the count prefix of blockCount, the per-block totals from start to end. It
        // follows pauseSec.
        length += 4;
        foreach(ushort item in this.blockCount)
        {
            length += Serializer.GetUShortLength(item);
        }
        
        length += Serializer.GetUShortLength(this.hyperCount);
        
        length += Serializer.GetByteLength(this.treasureChestCount);
        
        length += Serializer.GetBooleanLength(this.isSingleMode);
        
        length += Serializer.GetByteLength(this.collectCakeCount);
        
        return length;
    }

    /// <summary>
    /// The order here is the wire contract. Load reads the same sequence, and any field added must
    /// go into GetLength, Save and Load at the same position.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) 
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, this.userNo);

        Serializer.SaveUInt(stream, this.gameSeq);

        Serializer.SaveUInt(stream, this.score);

        Serializer.SaveUInt(stream, this.maxCombo);

        Serializer.SaveUInt(stream, this.accCombo);

        Serializer.SaveUShort(stream, this.feverModeCount);

        Serializer.SaveUInt(stream, this.feverModeScore);

        // Every list count is written as a raw big-endian int32, matching the 4 bytes counted in
        // GetLength.
        stream.Write(IPAddress.HostToNetworkOrder(this.feverModeBlockCount.Count));
        foreach(ushort item in this.feverModeBlockCount)
        {
            Serializer.SaveUShort(stream, item);
        }

        Serializer.SaveUShort(stream, this.feverModeHyperCount);

        Serializer.SaveUInt(stream, this.feverModeAccCombo);

        Serializer.SaveBoolean(stream, this.lastBonusMode);

        Serializer.SaveUInt(stream, this.lastBonusScore);

        stream.Write(IPAddress.HostToNetworkOrder(this.lastBonusBlockCount.Count));
        foreach(ushort item in this.lastBonusBlockCount)
        {
            Serializer.SaveUShort(stream, item);
        }

        Serializer.SaveUShort(stream, this.lastBonusHyperCount);

        Serializer.SaveUInt(stream, this.lastBonusAccCombo);

        Serializer.SaveBoolean(stream, this.useBonusChanceRareItem);

        Serializer.SaveUInt(stream, this.pauseSec);

        stream.Write(IPAddress.HostToNetworkOrder(this.blockCount.Count));
        foreach(ushort item in this.blockCount)
        {
            Serializer.SaveUShort(stream, item);
        }

        Serializer.SaveUShort(stream, this.hyperCount);

        Serializer.SaveByte(stream, this.treasureChestCount);

        Serializer.SaveBoolean(stream, this.isSingleMode);

        Serializer.SaveByte(stream, this.collectCakeCount);

    }

    /// <summary>
    /// Reads the result back in Save's order. The ID is checked first unless this is a nested
    /// sub-message.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V29_5_SinglePlayResultToS.Load() - Invalid message identifier");
            }
        }

        this.userNo = Serializer.LoadLong(stream);

        this.gameSeq = Serializer.LoadUInt(stream);

        this.score = Serializer.LoadUInt(stream);

        this.maxCombo = Serializer.LoadUInt(stream);

        this.accCombo = Serializer.LoadUInt(stream);

        this.feverModeCount = Serializer.LoadUShort(stream);

        this.feverModeScore = Serializer.LoadUInt(stream);

        // Each list is cleared before it is filled, so reloading an instance replaces the old
        // counts instead of appending to them.
        this.feverModeBlockCount.Clear();
        int bysendFeverModeBlockCountLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i=0; i<bysendFeverModeBlockCountLen; i++)
        {
            ushort item;
            
            item = Serializer.LoadUShort(stream);

            this.feverModeBlockCount.Add(item);
        }

        this.feverModeHyperCount = Serializer.LoadUShort(stream);

        this.feverModeAccCombo = Serializer.LoadUInt(stream);

        this.lastBonusMode = Serializer.LoadBoolean(stream);

        this.lastBonusScore = Serializer.LoadUInt(stream);

        this.lastBonusBlockCount.Clear();
        int bysendLastBonusBlockCountLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i=0; i<bysendLastBonusBlockCountLen; i++)
        {
            ushort item;
            
            item = Serializer.LoadUShort(stream);

            this.lastBonusBlockCount.Add(item);
        }

        this.lastBonusHyperCount = Serializer.LoadUShort(stream);

        this.lastBonusAccCombo = Serializer.LoadUInt(stream);

        this.useBonusChanceRareItem = Serializer.LoadBoolean(stream);

        this.pauseSec = Serializer.LoadUInt(stream);

        this.blockCount.Clear();
        int bysendBlockCountLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i=0; i<bysendBlockCountLen; i++)
        {
            ushort item;
            
            item = Serializer.LoadUShort(stream);

            this.blockCount.Add(item);
        }

        this.hyperCount = Serializer.LoadUShort(stream);

        this.treasureChestCount = Serializer.LoadByte(stream);

        this.isSingleMode = Serializer.LoadBoolean(stream);

        // collectCakeCount is the last field. No trailing data is read after it.
        this.collectCakeCount = Serializer.LoadByte(stream);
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
