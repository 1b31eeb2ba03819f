/*
 * Serializes a group of message classes, and a nested pet-slot record, to and from binary streams
 * through the XDR.IMessage contract. Every class uses one layout. Unless its private sub-message
 * flag is set, a 4-byte message ID in network byte order comes first. Then each field follows in
 * the order the class declares it, and each list is written as a 4-byte count followed by its
 * items. Load reads that layout back and throws if the leading ID differs from the class constant.
 * GetLength, Save and Load each walk the same field list, so adding, removing or reordering a
 * field means changing all three together.
 */
#pragma warning disable 0219 // disable unuesd variable warnings

/// <summary>
/// Carries a user number and a slot byte. With the flag off, the stream holds the ID, then userNo,
/// then subPetSlot, and Load expects exactly that order.
/// </summary>
public sealed class XXP_TELRERO_V41_0_OpenSubPetSlotToS : XDR.IMessage
{
    /// <summary>
    /// Save writes this identifier as the header and Load compares against it. Changing it stops
    /// Load from reading any stream written with the old value, because Load rejects any header
    /// that differs.
    /// </summary>
    public const int	nMsgID = 111029882;

    /// <summary>
    /// When true, GetLength, Save and Load all skip the ID header. Writer and reader must use the
    /// same setting. Otherwise the reader either takes the first four bytes of field data as the
    /// ID, or reads the ID as the first field.
    /// </summary>
    private bool 	bSubMessageFlag;
    public long	userNo;
    public byte	subPetSlot;

    /// <summary>
    /// Because the flag starts false, a newly built instance writes and expects the ID header until
    /// SetSubMessageFlag(true) is called.
    /// </summary>
    public XXP_TELRERO_V41_0_OpenSubPetSlotToS()
	{
		this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V41_0_OpenSubPetSlotToS";
    }

    /// <summary>
    /// Returns the byte count Save produces for the current field values, adding the header size
    /// only when the flag is off. It reads no stream and changes no state.
    /// </summary>
    public override int GetLength()
    {
        int length = 0;

        if ( !this.bSubMessageFlag )
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        // Each field's size comes from the serializer helper that matches the Save call for that
        // field, so the sum stays aligned with what Save writes.
        length += XDR.Translator.Serializer.GetLongLength(this.userNo);
        length += XDR.Translator.Serializer.GetByteLength(this.subPetSlot);
        return length;
    }

    /// <summary>
    /// Writes the header, then userNo, then subPetSlot. Load reads in this same order, so the two
    /// sequences must stay in step.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream)
    {
         if ( !this.bSubMessageFlag )
        {
            // HostToNetworkOrder reorders the ID's bytes to network order before BinaryWriter
            // writes its four bytes, and Load reverses this with NetworkToHostOrder.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        XDR.Translator.Serializer.SaveByte(stream, this.subPetSlot);
    }

    /// <summary>
    /// Reads into this instance in place. An exception part-way through leaves the fields read
    /// before it updated and the later ones unchanged.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if ( !this.bSubMessageFlag )
        {
            {
                // ReadInt32 consumes four bytes whether or not the ID matches, so after a mismatch
                // the stream position has already moved past the header.
                int check_msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                // A mismatch throws before any field is assigned, so the instance keeps the values
                // it had before the call.
                if (check_msgID != nMsgID)
                {
                    throw new XDR.XDRException("XXP_TELRERO_V41_0_OpenSubPetSlotToS.Load() - Invalid message identifier");
                }

            }
        }

        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.subPetSlot = XDR.Translator.Serializer.LoadByte(stream);
    }

    /// <summary>
    /// Set this the same way before GetLength, Save and Load for one exchange. Changing it between
    /// GetLength and Save makes the computed length differ from the written bytes by the header
    /// size.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
};

/// <summary>
/// Holds an error code, a list of equipped sub-pet slot records and a key-count byte, written and
/// read in that order.
/// </summary>
public sealed class XXP_TELRERO_V41_0_OpenSubPetSlotToC : XDR.IMessage
{
    public const int	nMsgID = 65926586;

    private bool 	bSubMessageFlag;
    public int	errCode;
    /// <summary>
    /// Starts as an empty list, so GetLength and Save can iterate without a null check. Load
    /// refills this same list object rather than replacing it.
    /// </summary>
    public System.Collections.Generic.List<XXP_TELRERO_V41_0_EquipSubPetSlot> equipSubPetSlot = new System.Collections.Generic.List<XXP_TELRERO_V41_0_EquipSubPetSlot>();
    public byte	treasureKeyCount;

    public XXP_TELRERO_V41_0_OpenSubPetSlotToC()
	{
		this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V41_0_OpenSubPetSlotToC";
    }

    public override int GetLength()
    {
        int length = 0;

        if ( !this.bSubMessageFlag )
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        length += XDR.Translator.Serializer.GetIntLength(this.errCode);
        // Matches the count that Save writes with stream.Write(int), which BinaryWriter emits as
        // four bytes. For two slots, the list contributes 4 plus the two items' message lengths.
        length += 4; // nCount for equipSubPetSlot
        foreach( XDR.IMessage item in this.equipSubPetSlot )
        {
            // Item sizes come from GetMessageLength, the counterpart of the SaveMessage call Save
            // uses for each item, so size changes in the nested type flow into this total.
            length += XDR.Translator.Serializer.GetMessageLength(item);
        }

        length += XDR.Translator.Serializer.GetByteLength(this.treasureKeyCount);
        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
         if ( !this.bSubMessageFlag )
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        // The count goes first so Load knows how many items to read. It is the list's Count at
        // call time, so the list must not change between GetLength and Save.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.equipSubPetSlot.Count));
        foreach( XXP_TELRERO_V41_0_EquipSubPetSlot item in this.equipSubPetSlot )
        {
            XDR.Translator.Serializer.SaveMessage(stream, item);
        }

        XDR.Translator.Serializer.SaveByte(stream, this.treasureKeyCount);
    }

    /// <summary>
    /// Reads the header, error code, list and key count in Save's order, filling this instance in
    /// place.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if ( !this.bSubMessageFlag )
        {
            {
                int check_msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (check_msgID != nMsgID)
                {
                    throw new XDR.XDRException("XXP_TELRERO_V41_0_OpenSubPetSlotToC.Load() - Invalid message identifier");
                }

            }
        }

        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        // Clearing first keeps a reused instance from appending the new items after those from an
        // earlier Load.
        this.equipSubPetSlot.Clear();
        {
            // The count comes from the stream in network order. A negative value makes the loop
            // below run zero times, which leaves the list empty.
            int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for(int i = 0; i < count; i++)
            {
                // Creating a fresh item per element keeps each list entry a separate object, which
                // LoadMessage then fills from the stream.
                XXP_TELRERO_V41_0_EquipSubPetSlot item = new XXP_TELRERO_V41_0_EquipSubPetSlot();
                XDR.Translator.Serializer.LoadMessage(stream, item);
                this.equipSubPetSlot.Add(item);
            }
        }
        // This byte is read only after all list items. If the count does not match the items
        // actually written, it is taken from the wrong position.
        this.treasureKeyCount = XDR.Translator.Serializer.LoadByte(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
};

/// <summary>
/// Carries only a user number after the optional header.
/// </summary>
public sealed class XXP_TELRERO_V41_0_SubPetSlotInfoToS : XDR.IMessage
{
    public const int	nMsgID = 207710618;

    private bool 	bSubMessageFlag;
    public long	userNo;

    public XXP_TELRERO_V41_0_SubPetSlotInfoToS()
	{
		this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V41_0_SubPetSlotInfoToS";
    }

    public override int GetLength()
    {
        int length = 0;

        if ( !this.bSubMessageFlag )
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        length += XDR.Translator.Serializer.GetLongLength(this.userNo);
        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
         if ( !this.bSubMessageFlag )
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if ( !this.bSubMessageFlag )
        {
            {
                int check_msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (check_msgID != nMsgID)
                {
                    throw new XDR.XDRException("XXP_TELRERO_V41_0_SubPetSlotInfoToS.Load() - Invalid message identifier");
                }

            }
        }

        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
};

/// <summary>
/// Same layout as the OpenSubPetSlotToC reply, but without the trailing key-count byte. Each class
/// checks its own ID, and the other's stream ends with a different trailing field, so the two are
/// not interchangeable.
/// </summary>
public sealed class XXP_TELRERO_V41_0_SubPetSlotInfoToC : XDR.IMessage
{
    public const int	nMsgID = 2907706;

    private bool 	bSubMessageFlag;
    public int	errCode;
    public System.Collections.Generic.List<XXP_TELRERO_V41_0_EquipSubPetSlot> equipSubPetSlot = new System.Collections.Generic.List<XXP_TELRERO_V41_0_EquipSubPetSlot>();

    public XXP_TELRERO_V41_0_SubPetSlotInfoToC()
	{
		this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V41_0_SubPetSlotInfoToC";
    }

    public override int GetLength()
    {
        int length = 0;

        if ( !this.bSubMessageFlag )
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        length += XDR.Translator.Serializer.GetIntLength(this.errCode);
        length += 4; // nCount for equipSubPetSlot
        foreach( XDR.IMessage item in this.equipSubPetSlot )
        {
            length += XDR.Translator.Serializer.GetMessageLength(item);
        }

        return length;
    }

    /// <summary>
    /// Save stops after the list, so GetLength must not add the key byte that the open-slot reply
    /// carries.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream)
    {
         if ( !this.bSubMessageFlag )
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.equipSubPetSlot.Count));
        foreach( XXP_TELRERO_V41_0_EquipSubPetSlot item in this.equipSubPetSlot )
        {
            XDR.Translator.Serializer.SaveMessage(stream, item);
        }

    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if ( !this.bSubMessageFlag )
        {
            {
                int check_msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (check_msgID != nMsgID)
                {
                    throw new XDR.XDRException("XXP_TELRERO_V41_0_SubPetSlotInfoToC.Load() - Invalid message identifier");
                }

            }
        }

        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.equipSubPetSlot.Clear();
        {
            int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for(int i = 0; i < count; i++)
            {
                XXP_TELRERO_V41_0_EquipSubPetSlot item = new XXP_TELRERO_V41_0_EquipSubPetSlot();
                XDR.Translator.Serializer.LoadMessage(stream, item);
                this.equipSubPetSlot.Add(item);
            }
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
};

/// <summary>
/// Carries only a user number, so its layout equals SubPetSlotInfoToS. Only the header ID tells the
/// two apart, and with the sub-message flag set a reader cannot distinguish them.
/// </summary>
public sealed class XXP_TELRERO_V41_0_GotchBingoPetToS : XDR.IMessage
{
    public const int	nMsgID = 100021706;

    private bool 	bSubMessageFlag;
    public long	userNo;

    public XXP_TELRERO_V41_0_GotchBingoPetToS()
	{
		this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V41_0_GotchBingoPetToS";
    }

    public override int GetLength()
    {
        int length = 0;

        if ( !this.bSubMessageFlag )
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        length += XDR.Translator.Serializer.GetLongLength(this.userNo);
        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
         if ( !this.bSubMessageFlag )
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if ( !this.bSubMessageFlag )
        {
            {
                int check_msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (check_msgID != nMsgID)
                {
                    throw new XDR.XDRException("XXP_TELRERO_V41_0_GotchBingoPetToS.Load() - Invalid message identifier");
                }

            }
        }

        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
};

/// <summary>
/// Holds an error code, a result pet ID, a signed result index, a new-pet flag, a ticket count, a
/// nested bingo board and a reward flag, written in that order.
/// </summary>
public sealed class XXP_TELRERO_V41_0_GotchBingoPetToC : XDR.IMessage
{
    public const int	nMsgID = 86054074;

    private bool 	bSubMessageFlag;
    public int	errCode;
    public ushort	resultPetID;
    public sbyte	resultIndex;
    public bool	isNewPetID;
    public uint	ticketCount;
    /// <summary>
    /// Created with the instance, so GetLength and Save never meet a null board. Load fills this
    /// same object rather than allocating a new one.
    /// </summary>
    public XXP_TELRERO_V29_9_BingoBoard bingoBoard = new XXP_TELRERO_V29_9_BingoBoard();
    public bool	isRewared;

    public XXP_TELRERO_V41_0_GotchBingoPetToC()
	{
		this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V41_0_GotchBingoPetToC";
    }

    public override int GetLength()
    {
        int length = 0;

        if ( !this.bSubMessageFlag )
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        length += XDR.Translator.Serializer.GetIntLength(this.errCode);
        length += XDR.Translator.Serializer.GetUShortLength(this.resultPetID);
        length += XDR.Translator.Serializer.GetSByteLength(this.resultIndex);
        length += XDR.Translator.Serializer.GetBooleanLength(this.isNewPetID);
        length += XDR.Translator.Serializer.GetUIntLength(this.ticketCount);
        // The board's size comes from GetMessageLength, so this total depends on the board's own
        // contents, not on a fixed width.
        length += XDR.Translator.Serializer.GetMessageLength(this.bingoBoard);
        length += XDR.Translator.Serializer.GetBooleanLength(this.isRewared);
        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
         if ( !this.bSubMessageFlag )
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveUShort(stream, this.resultPetID);
        XDR.Translator.Serializer.SaveSByte(stream, this.resultIndex);
        XDR.Translator.Serializer.SaveBoolean(stream, this.isNewPetID);
        XDR.Translator.Serializer.SaveUInt(stream, this.ticketCount);
        // The board sits in the middle of the sequence, so the isRewared byte after it lands at
        // the right position only when the board's layout matches on both sides.
        XDR.Translator.Serializer.SaveMessage(stream, this.bingoBoard);
        XDR.Translator.Serializer.SaveBoolean(stream, this.isRewared);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if ( !this.bSubMessageFlag )
        {
            {
                int check_msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (check_msgID != nMsgID)
                {
                    throw new XDR.XDRException("XXP_TELRERO_V41_0_GotchBingoPetToC.Load() - Invalid message identifier");
                }

            }
        }

        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.resultPetID = XDR.Translator.Serializer.LoadUShort(stream);
        this.resultIndex = XDR.Translator.Serializer.LoadSByte(stream);
        this.isNewPetID = XDR.Translator.Serializer.LoadBoolean(stream);
        this.ticketCount = XDR.Translator.Serializer.LoadUInt(stream);
        XDR.Translator.Serializer.LoadMessage(stream, this.bingoBoard);
        this.isRewared = XDR.Translator.Serializer.LoadBoolean(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
};

/// <summary>
/// Carries a user number followed by one boolean.
/// </summary>
public sealed class XXP_TELRERO_V41_0_MainPlayStartToS : XDR.IMessage
{
    public const int	nMsgID = 240322090;

    private bool 	bSubMessageFlag;
    public long	userNo;
    public bool	isVsBrownPlay;

    public XXP_TELRERO_V41_0_MainPlayStartToS()
	{
		this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V41_0_MainPlayStartToS";
    }

    public override int GetLength()
    {
        int length = 0;

        if ( !this.bSubMessageFlag )
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        length += XDR.Translator.Serializer.GetLongLength(this.userNo);
        length += XDR.Translator.Serializer.GetBooleanLength(this.isVsBrownPlay);
        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
         if ( !this.bSubMessageFlag )
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        XDR.Translator.Serializer.SaveBoolean(stream, this.isVsBrownPlay);
    }

    /// <summary>
    /// userNo is read before isVsBrownPlay, so the boolean comes from whatever byte follows the
    /// long.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if ( !this.bSubMessageFlag )
        {
            {
                int check_msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (check_msgID != nMsgID)
                {
                    throw new XDR.XDRException("XXP_TELRERO_V41_0_MainPlayStartToS.Load() - Invalid message identifier");
                }

            }
        }

        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.isVsBrownPlay = XDR.Translator.Serializer.LoadBoolean(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
};

/// <summary>
/// After the error code and a flag, this reply holds three counted lists interleaved with scalar
/// fields. It then ends with event, score and item-package fields, finishing with a long.
/// </summary>
public sealed class XXP_TELRERO_V41_0_MainPlayStartToC : XDR.IMessage
{
    public const int	nMsgID = 111058442;

    private bool 	bSubMessageFlag;
    public int	errCode;
    public bool	enableGameItem;
    /// <summary>
    /// Each list carries its own count on the stream, and nothing in this class ties inventory's
    /// length to isInventoryItemfreeEvent's. For example, two inventory entries and three flag
    /// entries are written as count 2, two ushorts, count 3, three sbytes.
    /// </summary>
    public System.Collections.Generic.List<ushort> inventory = new System.Collections.Generic.List<ushort>();
    public System.Collections.Generic.List<sbyte> isInventoryItemfreeEvent = new System.Collections.Generic.List<sbyte>();
    public ushort	equipPet;
    public System.Collections.Generic.List<ushort> equipSubPet = new System.Collections.Generic.List<ushort>();
    public sbyte	petEvtType;
    public sbyte	spinEvtType;
    public uint	startBonusScore;
    public bool	enableItemPackage;
    public byte	ItemPackageMaxCount;
    public byte	ItemPackageCount;
    public long	ItemPackageRemainSec;

    public XXP_TELRERO_V41_0_MainPlayStartToC()
	{
		this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V41_0_MainPlayStartToC";
    }

    public override int GetLength()
    {
        int length = 0;

        if ( !this.bSubMessageFlag )
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        length += XDR.Translator.Serializer.GetIntLength(this.errCode);
        length += XDR.Translator.Serializer.GetBooleanLength(this.enableGameItem);
        // Each of the three lists adds four bytes for its count even when empty, so three empty
        // lists contribute exactly 12 bytes.
        length += 4; // nCount for inventory
        foreach( ushort item in this.inventory )
        {
            length += XDR.Translator.Serializer.GetUShortLength(item);
        }

        length += 4; // nCount for isInventoryItemfreeEvent
        foreach( sbyte item in this.isInventoryItemfreeEvent )
        {
            length += XDR.Translator.Serializer.GetSByteLength(item);
        }

        length += XDR.Translator.Serializer.GetUShortLength(this.equipPet);
        length += 4; // nCount for equipSubPet
        foreach( ushort item in this.equipSubPet )
        {
            length += XDR.Translator.Serializer.GetUShortLength(item);
        }

        length += XDR.Translator.Serializer.GetSByteLength(this.petEvtType);
        length += XDR.Translator.Serializer.GetSByteLength(this.spinEvtType);
        length += XDR.Translator.Serializer.GetUIntLength(this.startBonusScore);
        length += XDR.Translator.Serializer.GetBooleanLength(this.enableItemPackage);
        length += XDR.Translator.Serializer.GetByteLength(this.ItemPackageMaxCount);
        length += XDR.Translator.Serializer.GetByteLength(this.ItemPackageCount);
        length += XDR.Translator.Serializer.GetLongLength(this.ItemPackageRemainSec);
        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
         if ( !this.bSubMessageFlag )
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveBoolean(stream, this.enableGameItem);
        // Each count is taken from Count at write time and its items follow immediately, with
        // equipPet written between the second and third list.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.inventory.Count));
        foreach( ushort item in this.inventory )
        {
            XDR.Translator.Serializer.SaveUShort(stream, item);
        }

        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.isInventoryItemfreeEvent.Count));
        foreach( sbyte item in this.isInventoryItemfreeEvent )
        {
            XDR.Translator.Serializer.SaveSByte(stream, item);
        }

        XDR.Translator.Serializer.SaveUShort(stream, this.equipPet);
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.equipSubPet.Count));
        foreach( ushort item in this.equipSubPet )
        {
            XDR.Translator.Serializer.SaveUShort(stream, item);
        }

        XDR.Translator.Serializer.SaveSByte(stream, this.petEvtType);
        XDR.Translator.Serializer.SaveSByte(stream, this.spinEvtType);
        XDR.Translator.Serializer.SaveUInt(stream, this.startBonusScore);
        XDR.Translator.Serializer.SaveBoolean(stream, this.enableItemPackage);
        // ItemPackageMaxCount and ItemPackageCount have the same byte type. Swapping these two
        // lines in Save or Load would exchange the values silently, with no exception.
        XDR.Translator.Serializer.SaveByte(stream, this.ItemPackageMaxCount);
        XDR.Translator.Serializer.SaveByte(stream, this.ItemPackageCount);
        XDR.Translator.Serializer.SaveLong(stream, this.ItemPackageRemainSec);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if ( !this.bSubMessageFlag )
        {
            {
                int check_msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (check_msgID != nMsgID)
                {
                    throw new XDR.XDRException("XXP_TELRERO_V41_0_MainPlayStartToC.Load() - Invalid message identifier");
                }

            }
        }

        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.enableGameItem = XDR.Translator.Serializer.LoadBoolean(stream);
        // Each list is cleared just before its own count is read, so a reused instance ends up
        // holding only this stream's items.
        this.inventory.Clear();
        {
            int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for(int i = 0; i < count; i++)
            {
                ushort item = XDR.Translator.Serializer.LoadUShort(stream);
                this.inventory.Add(item);
            }
        }
        this.isInventoryItemfreeEvent.Clear();
        {
            int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for(int i = 0; i < count; i++)
            {
                sbyte item = XDR.Translator.Serializer.LoadSByte(stream);
                this.isInventoryItemfreeEvent.Add(item);
            }
        }
        this.equipPet = XDR.Translator.Serializer.LoadUShort(stream);
        this.equipSubPet.Clear();
        {
            int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for(int i = 0; i < count; i++)
            {
                ushort item = XDR.Translator.Serializer.LoadUShort(stream);
                this.equipSubPet.Add(item);
            }
        }
        this.petEvtType = XDR.Translator.Serializer.LoadSByte(stream);
        this.spinEvtType = XDR.Translator.Serializer.LoadSByte(stream);
        this.startBonusScore = XDR.Translator.Serializer.LoadUInt(stream);
        this.enableItemPackage = XDR.Translator.Serializer.LoadBoolean(stream);
        this.ItemPackageMaxCount = XDR.Translator.Serializer.LoadByte(stream);
        this.ItemPackageCount = XDR.Translator.Serializer.LoadByte(stream);
        this.ItemPackageRemainSec = XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
};

/// <summary>
/// A record that still has its own ID and header logic. It holds pet identity, grade, ownership and
/// count, then an evolution target with its material list, then six flags and a quantity.
/// </summary>
public sealed class XXP_TELRERO_V41_0_PetSlot : XDR.IMessage
{
    public const int	nMsgID = 82457514;

    private bool 	bSubMessageFlag;
    public ushort	id;
    public byte	grade;
    public bool	isOwned;
    public uint	petCount;
    public ushort	evolvePetId;
    /// <summary>
    /// Material entries are nested messages of another class. Load creates one per counted entry
    /// and adds them in stream order.
    /// </summary>
    public System.Collections.Generic.List<XXP_TELRERO_V30_5_MaterialInfo> materialList = new System.Collections.Generic.List<XXP_TELRERO_V30_5_MaterialInfo>();
    public bool	showNotEvolvable;
    public bool	isLimited;
    public bool	onSale;
    public bool	isNew;
    public bool	isFreqUp;
    public bool	isLimitedQuantities;
    public uint	limitedQuantities;

    public XXP_TELRERO_V41_0_PetSlot()
	{
		this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V41_0_PetSlot";
    }

    public override int GetLength()
    {
        int length = 0;

        if ( !this.bSubMessageFlag )
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        length += XDR.Translator.Serializer.GetUShortLength(this.id);
        length += XDR.Translator.Serializer.GetByteLength(this.grade);
        length += XDR.Translator.Serializer.GetBooleanLength(this.isOwned);
        length += XDR.Translator.Serializer.GetUIntLength(this.petCount);
        length += XDR.Translator.Serializer.GetUShortLength(this.evolvePetId);
        length += 4; // nCount for materialList
        foreach( XDR.IMessage item in this.materialList )
        {
            length += XDR.Translator.Serializer.GetMessageLength(item);
        }

        // The six boolean lengths follow the material list, matching the order Save writes them. A
        // new flag must go in the same position in all three methods.
        length += XDR.Translator.Serializer.GetBooleanLength(this.showNotEvolvable);
        length += XDR.Translator.Serializer.GetBooleanLength(this.isLimited);
        length += XDR.Translator.Serializer.GetBooleanLength(this.onSale);
        length += XDR.Translator.Serializer.GetBooleanLength(this.isNew);
        length += XDR.Translator.Serializer.GetBooleanLength(this.isFreqUp);
        length += XDR.Translator.Serializer.GetBooleanLength(this.isLimitedQuantities);
        length += XDR.Translator.Serializer.GetUIntLength(this.limitedQuantities);
        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
         if ( !this.bSubMessageFlag )
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveUShort(stream, this.id);
        XDR.Translator.Serializer.SaveByte(stream, this.grade);
        XDR.Translator.Serializer.SaveBoolean(stream, this.isOwned);
        XDR.Translator.Serializer.SaveUInt(stream, this.petCount);
        XDR.Translator.Serializer.SaveUShort(stream, this.evolvePetId);
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.materialList.Count));
        foreach( XXP_TELRERO_V30_5_MaterialInfo item in this.materialList )
        {
            XDR.Translator.Serializer.SaveMessage(stream, item);
        }

        XDR.Translator.Serializer.SaveBoolean(stream, this.showNotEvolvable);
        XDR.Translator.Serializer.SaveBoolean(stream, this.isLimited);
        XDR.Translator.Serializer.SaveBoolean(stream, this.onSale);
        XDR.Translator.Serializer.SaveBoolean(stream, this.isNew);
        XDR.Translator.Serializer.SaveBoolean(stream, this.isFreqUp);
        // isLimitedQuantities is written before limitedQuantities, and the quantity is written
        // even when that flag is false.
        XDR.Translator.Serializer.SaveBoolean(stream, this.isLimitedQuantities);
        XDR.Translator.Serializer.SaveUInt(stream, this.limitedQuantities);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if ( !this.bSubMessageFlag )
        {
            {
                int check_msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (check_msgID != nMsgID)
                {
                    throw new XDR.XDRException("XXP_TELRERO_V41_0_PetSlot.Load() - Invalid message identifier");
                }

            }
        }

        // Fields are read back in exactly Save's order, starting with the ushort id right after
        // the optional header.
        this.id = XDR.Translator.Serializer.LoadUShort(stream);
        this.grade = XDR.Translator.Serializer.LoadByte(stream);
        this.isOwned = XDR.Translator.Serializer.LoadBoolean(stream);
        this.petCount = XDR.Translator.Serializer.LoadUInt(stream);
        this.evolvePetId = XDR.Translator.Serializer.LoadUShort(stream);
        this.materialList.Clear();
        {
            int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for(int i = 0; i < count; i++)
            {
                XXP_TELRERO_V30_5_MaterialInfo item = new XXP_TELRERO_V30_5_MaterialInfo();
                XDR.Translator.Serializer.LoadMessage(stream, item);
                this.materialList.Add(item);
            }
        }
        this.showNotEvolvable = XDR.Translator.Serializer.LoadBoolean(stream);
        this.isLimited = XDR.Translator.Serializer.LoadBoolean(stream);
        this.onSale = XDR.Translator.Serializer.LoadBoolean(stream);
        this.isNew = XDR.Translator.Serializer.LoadBoolean(stream);
        this.isFreqUp = XDR.Translator.Serializer.LoadBoolean(stream);
        this.isLimitedQuantities = XDR.Translator.Serializer.LoadBoolean(stream);
        this.limitedQuantities = XDR.Translator.Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
};

/// <summary>
/// Carries userNo and then friendUserNo. Both are longs, so swapping their order in Save or Load
/// raises no error and silently exchanges the two values.
/// </summary>
public sealed class XXP_TELRERO_V41_0_FriendPetInfoToS : XDR.IMessage
{
    public const int	nMsgID = 262696538;

    private bool 	bSubMessageFlag;
    public long	userNo;
    public long	friendUserNo;

    public XXP_TELRERO_V41_0_FriendPetInfoToS()
	{
		this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V41_0_FriendPetInfoToS";
    }

    public override int GetLength()
    {
        int length = 0;

        if ( !this.bSubMessageFlag )
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        length += XDR.Translator.Serializer.GetLongLength(this.userNo);
        length += XDR.Translator.Serializer.GetLongLength(this.friendUserNo);
        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
         if ( !this.bSubMessageFlag )
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        XDR.Translator.Serializer.SaveLong(stream, this.friendUserNo);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if ( !this.bSubMessageFlag )
        {
            {
                int check_msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (check_msgID != nMsgID)
                {
                    throw new XDR.XDRException("XXP_TELRERO_V41_0_FriendPetInfoToS.Load() - Invalid message identifier");
                }

            }
        }

        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.friendUserNo = XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
};

#pragma warning restore 0219 // enable unuesd variable warnings
