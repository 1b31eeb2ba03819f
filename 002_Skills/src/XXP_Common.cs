/// <summary>
/// Defines a set of message classes for item packages, sub-pet slots and two seasonal events. Each
/// class is a sealed XDR.IMessage that turns a fixed list of public fields into bytes and back. A
/// sender fills the fields, can ask GetLength for the byte count, and calls Save on a BinaryWriter;
/// a receiver calls Load on a BinaryReader to fill an instance in the same field order. Unless
/// SetSubMessageFlag(true) has been called, every message is framed by its own 32-bit nMsgID in
/// network byte order, and Load throws when the leading ID differs. All six ToS classes carry a
/// long userNo, three with one extra byte, and five of the nine ToC classes lead with an int
/// errCode.
/// </summary>
public sealed class XXP_TELRERO_V29_4_ItemPackageInfoToS : XDR.IMessage
{
    /// <summary>
    /// Written as the first four bytes of a framed message and compared on Load. Each class here
    /// has a different value, which is what lets Load reject bytes meant for another class; the
    /// value must also match the peer's for this message.
    /// </summary>
    public const int nMsgID = 245600810;

    /// <summary>
    /// Starts false in the constructor. When true, GetLength, Save and Load all leave out the ID
    /// header, so the message is only its fields.
    /// </summary>
    private bool bSubMessageFlag;

    public long userNo;

    public XXP_TELRERO_V29_4_ItemPackageInfoToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_4_ItemPackageInfoToS";
    }

    /// <summary>
    /// Counts the ID header only when the flag is false, then adds each field's size from the
    /// serializer. The sum should match what Save writes under the same flag, so a field added to
    /// Save also has to be counted here.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetLongLength(this.userNo);
        return num + 0;
    }

    /// <summary>
    /// HostToNetworkOrder turns the ID into big-endian form before BinaryWriter writes its four
    /// bytes. For example, an int of 1 goes out as 00 00 00 01 on any machine. Fields follow
    /// through the serializer.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
    }

    /// <summary>
    /// Reads four bytes and swaps them back from network order before comparing. On a mismatch it
    /// throws XDRException before userNo is read, so the instance keeps its earlier field values.
    /// The flag has to be set the same way it was when the bytes were saved. Otherwise the header
    /// and the first field line up wrongly.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_4_ItemPackageInfoToS.Load() - Invalid message identifier");
            }
        }
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
    }

    /// <summary>
    /// Each of GetLength, Save and Load reads the flag when it is called. Changing the flag between
    /// calls gives lengths or layouts that no longer agree with each other.
    /// </summary>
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
/// Holds an error code, a countdown in seconds, an ownership flag and three parallel fixed-size
/// arrays of prices and rates. This message has more fields than most of the others here.
/// </summary>
public sealed class XXP_TELRERO_V29_4_ItemPackageInfoToC : XDR.IMessage
{
    public const int nMsgID = 216943082;

    private bool bSubMessageFlag;

    public int errCode;

    public uint saleRemainSec;

    public bool isOwned;

    /// <summary>
    /// Created with three entries. Load hands this array to the serializer instead of assigning a
    /// returned one, so after Load the field still refers to the same array object.
    /// </summary>
    public uint[] oriPrice = new uint[3];

    public uint[] dcPrice = new uint[3];

    /// <summary>
    /// Bytes, so each rate can only be 0 to 255.
    /// </summary>
    public byte[] dcRate = new byte[3];

    public XXP_TELRERO_V29_4_ItemPackageInfoToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_4_ItemPackageInfoToC";
    }

    /// <summary>
    /// isOwned is declared before the arrays but is counted last, to match where Save writes it.
    /// The order of the terms does not change the sum.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetIntLength(this.errCode);
        num += XDR.Translator.Serializer.GetUIntLength(this.saleRemainSec);
        num += XDR.Translator.Serializer.GetUIntLength(this.oriPrice);
        num += XDR.Translator.Serializer.GetUIntLength(this.dcPrice);
        num += XDR.Translator.Serializer.GetByteLength(this.dcRate);
        return num + XDR.Translator.Serializer.GetBooleanLength(this.isOwned);
    }

    /// <summary>
    /// The wire order is header, errCode, saleRemainSec, oriPrice, dcPrice, dcRate, then isOwned.
    /// This is not the declaration order, and Load must read exactly this sequence.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveUInt(stream, this.saleRemainSec);
        XDR.Translator.Serializer.SaveUInt(stream, this.oriPrice);
        XDR.Translator.Serializer.SaveUInt(stream, this.dcPrice);
        XDR.Translator.Serializer.SaveByte(stream, this.dcRate);
        XDR.Translator.Serializer.SaveBoolean(stream, this.isOwned);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_4_ItemPackageInfoToC.Load() - Invalid message identifier");
            }
        }
        // The reads mirror Save one for one. Swapping any two lines would shift every later field
        // onto the wrong bytes.
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.saleRemainSec = XDR.Translator.Serializer.LoadUInt(stream);
        // The three array reads fill the existing oriPrice, dcPrice and dcRate arrays in place,
        // and nothing is assigned to the fields.
        XDR.Translator.Serializer.LoadUInt(stream, this.oriPrice);
        XDR.Translator.Serializer.LoadUInt(stream, this.dcPrice);
        XDR.Translator.Serializer.LoadByte(stream, this.dcRate);
        this.isOwned = XDR.Translator.Serializer.LoadBoolean(stream);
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
/// Sends a userNo together with a one-byte signed package selector.
/// </summary>
public sealed class XXP_TELRERO_V29_4_BuyItemPackageToS : XDR.IMessage
{
    public const int nMsgID = 160643834;

    private bool bSubMessageFlag;

    public long userNo;

    /// <summary>
    /// A signed byte, so values run from -128 to 127. The Save and Load calls use the SByte
    /// variants to keep that sign.
    /// </summary>
    public sbyte itemPackageType;

    public XXP_TELRERO_V29_4_BuyItemPackageToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_4_BuyItemPackageToS";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetLongLength(this.userNo);
        // The total has an optional header plus two field terms, the long and the signed byte.
        return num + XDR.Translator.Serializer.GetSByteLength(this.itemPackageType);
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        // Written after userNo. Load reads the two fields in the same order.
        XDR.Translator.Serializer.SaveSByte(stream, this.itemPackageType);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_4_BuyItemPackageToS.Load() - Invalid message identifier");
            }
        }
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        // LoadSByte returns the value directly, unlike the array loads, which fill a passed array.
        this.itemPackageType = XDR.Translator.Serializer.LoadSByte(stream);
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
/// Returns an error code and a signed cash amount, both plain ints.
/// </summary>
public sealed class XXP_TELRERO_V29_4_BuyItemPackageToC : XDR.IMessage
{
    public const int nMsgID = 173225130;

    private bool bSubMessageFlag;

    public int errCode;

    public int cash;

    public XXP_TELRERO_V29_4_BuyItemPackageToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_4_BuyItemPackageToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Both fields are ints, so apart from the header the length is twice GetIntLength.
        num += XDR.Translator.Serializer.GetIntLength(this.errCode);
        return num + XDR.Translator.Serializer.GetIntLength(this.cash);
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // errCode comes before cash on the wire. Load relies on that order to tell the two ints
        // apart, because nothing in the bytes labels them.
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveInt(stream, this.cash);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_4_BuyItemPackageToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.cash = XDR.Translator.Serializer.LoadInt(stream);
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
/// The type name is spelled as shown, and GetName and the Load error text repeat that spelling.
/// Unlike most ToC classes here, it has no errCode and carries only an unsigned count.
/// </summary>
public sealed class XXP_TELRERO_V29_4_RewardItemPacakgeToC : XDR.IMessage
{
    public const int nMsgID = 5872554;

    private bool bSubMessageFlag;

    /// <summary>
    /// Unsigned 32-bit, so it ranges from 0 to 4294967295 and can never be negative.
    /// </summary>
    public uint playCount;

    public XXP_TELRERO_V29_4_RewardItemPacakgeToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_4_RewardItemPacakgeToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The length is the optional header plus one unsigned int.
        return num + XDR.Translator.Serializer.GetUIntLength(this.playCount);
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveUInt(stream, this.playCount);
    }

    /// <summary>
    /// A wrong ID throws before playCount is read, leaving its earlier value in place.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_4_RewardItemPacakgeToC.Load() - Invalid message identifier");
            }
        }
        this.playCount = XDR.Translator.Serializer.LoadUInt(stream);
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
/// Sends a userNo and an unsigned slot byte.
/// </summary>
public sealed class XXP_TELRERO_V29_6_UnequipSubPetToS : XDR.IMessage
{
    public const int nMsgID = 189759034;

    private bool bSubMessageFlag;

    public long userNo;

    /// <summary>
    /// Unsigned byte from 0 to 255, handled with SaveByte and LoadByte. This differs from the
    /// signed selector in the buy-package request.
    /// </summary>
    public byte subPetSlot;

    public XXP_TELRERO_V29_6_UnequipSubPetToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_6_UnequipSubPetToS";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetLongLength(this.userNo);
        // Header plus one long and one byte.
        return num + XDR.Translator.Serializer.GetByteLength(this.subPetSlot);
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        XDR.Translator.Serializer.SaveByte(stream, this.subPetSlot);
    }

    /// <summary>
    /// Reads userNo and then subPetSlot, the order Save writes them.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_6_UnequipSubPetToS.Load() - Invalid message identifier");
            }
        }
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.subPetSlot = XDR.Translator.Serializer.LoadByte(stream);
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
/// Carries only an error code. Without the header, its payload is a single int.
/// </summary>
public sealed class XXP_TELRERO_V29_6_UnequipSubPetToC : XDR.IMessage
{
    public const int nMsgID = 234020202;

    private bool bSubMessageFlag;

    public int errCode;

    public XXP_TELRERO_V29_6_UnequipSubPetToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_6_UnequipSubPetToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Header plus the single errCode int.
        return num + XDR.Translator.Serializer.GetIntLength(this.errCode);
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_6_UnequipSubPetToC.Load() - Invalid message identifier");
            }
        }
        // The only field read after the header check.
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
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
/// Carries a single boolean and no errCode.
/// </summary>
public sealed class XXP_TELRERO_V29_7_OpenXMasTreeEventToC : XDR.IMessage
{
    public const int nMsgID = 214168170;

    private bool bSubMessageFlag;

    public bool isOpen;

    public XXP_TELRERO_V29_7_OpenXMasTreeEventToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_7_OpenXMasTreeEventToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Header plus the serializer's size for one boolean.
        return num + XDR.Translator.Serializer.GetBooleanLength(this.isOpen);
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveBoolean(stream, this.isOpen);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_7_OpenXMasTreeEventToC.Load() - Invalid message identifier");
            }
        }
        // The boolean is read in whatever form SaveBoolean wrote it, so both sides must use the
        // same serializer calls.
        this.isOpen = XDR.Translator.Serializer.LoadBoolean(stream);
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
/// Sends only userNo. This is the same layout as the item-package info request, but with its own
/// nMsgID.
/// </summary>
public sealed class XXP_TELRERO_V29_7_XMasTreeEventMainToS : XDR.IMessage
{
    public const int nMsgID = 83591770;

    private bool bSubMessageFlag;

    public long userNo;

    public XXP_TELRERO_V29_7_XMasTreeEventMainToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_7_XMasTreeEventMainToS";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The total is the optional header plus one long.
        num += XDR.Translator.Serializer.GetLongLength(this.userNo);
        return num + 0;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
    }

    /// <summary>
    /// If bytes framed for the item-package info request arrive here, the ID check rejects them,
    /// even though the payload after the header has the same shape.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_7_XMasTreeEventMainToS.Load() - Invalid message identifier");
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
}
/// <summary>
/// Has the widest layout here. It holds start and end dates as separate month and day bytes with no
/// year, a mission number and title, current and goal points, and two parallel seven-entry reward
/// arrays.
/// </summary>
public sealed class XXP_TELRERO_V29_7_XMasTreeEventMainToC : XDR.IMessage
{
    public const int nMsgID = 183286874;

    private bool bSubMessageFlag;

    public int errCode;

    /// <summary>
    /// startMon, startDay, endMon and endDay are each one unsigned byte. Nothing here checks that
    /// they form a valid date.
    /// </summary>
    public byte startMon;

    public byte startDay;

    public byte endMon;

    public byte endDay;

    public byte missionNo;

    /// <summary>
    /// Encoded as UTF-8 in both Save and Load. Changing the encoding name on only one side would
    /// garble any title outside ASCII.
    /// </summary>
    public string missionTitle;

    public uint curPoint;

    public uint goalPoint;

    /// <summary>
    /// Seven entries, allocated at construction. Load fills this array in place rather than
    /// replacing it.
    /// </summary>
    public int[] rwdType = new int[7];

    /// <summary>
    /// Seven unsigned counts, allocated and loaded the same way as rwdType.
    /// </summary>
    public uint[] rwdCnt = new uint[7];

    public XXP_TELRERO_V29_7_XMasTreeEventMainToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_7_XMasTreeEventMainToC";
    }

    /// <summary>
    /// With the header present, the sum is GetIntLength(nMsgID) plus eleven field terms. These are
    /// errCode, four date bytes, the two arrays, missionNo, the UTF-8 title, curPoint and
    /// goalPoint. The title's term depends on its text, so this length changes with missionTitle.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetIntLength(this.errCode);
        num += XDR.Translator.Serializer.GetByteLength(this.startMon);
        num += XDR.Translator.Serializer.GetByteLength(this.startDay);
        num += XDR.Translator.Serializer.GetByteLength(this.endMon);
        num += XDR.Translator.Serializer.GetByteLength(this.endDay);
        num += XDR.Translator.Serializer.GetIntLength(this.rwdType);
        num += XDR.Translator.Serializer.GetUIntLength(this.rwdCnt);
        num += XDR.Translator.Serializer.GetByteLength(this.missionNo);
        num += XDR.Translator.Serializer.GetStringLength(this.missionTitle, "utf-8");
        num += XDR.Translator.Serializer.GetUIntLength(this.curPoint);
        return num + XDR.Translator.Serializer.GetUIntLength(this.goalPoint);
    }

    /// <summary>
    /// The wire order puts rwdType and rwdCnt right after the date bytes and before missionNo. This
    /// differs from the declaration order, and Load follows Save exactly.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveByte(stream, this.startMon);
        XDR.Translator.Serializer.SaveByte(stream, this.startDay);
        XDR.Translator.Serializer.SaveByte(stream, this.endMon);
        XDR.Translator.Serializer.SaveByte(stream, this.endDay);
        XDR.Translator.Serializer.SaveInt(stream, this.rwdType);
        XDR.Translator.Serializer.SaveUInt(stream, this.rwdCnt);
        XDR.Translator.Serializer.SaveByte(stream, this.missionNo);
        // The title goes between missionNo and curPoint. The bytes read after it depend on how the
        // serializer marks the string's length.
        XDR.Translator.Serializer.SaveString(stream, this.missionTitle, "utf-8");
        XDR.Translator.Serializer.SaveUInt(stream, this.curPoint);
        XDR.Translator.Serializer.SaveUInt(stream, this.goalPoint);
    }

    /// <summary>
    /// A mismatched ID throws before any field is touched. After that, each read takes the next
    /// field in Save's order, and a reordering on one side would shift every later field.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_7_XMasTreeEventMainToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.startMon = XDR.Translator.Serializer.LoadByte(stream);
        this.startDay = XDR.Translator.Serializer.LoadByte(stream);
        this.endMon = XDR.Translator.Serializer.LoadByte(stream);
        this.endDay = XDR.Translator.Serializer.LoadByte(stream);
        // The reward arrays are filled in place, so rwdType and rwdCnt keep their seven-element
        // array objects after Load.
        XDR.Translator.Serializer.LoadInt(stream, this.rwdType);
        XDR.Translator.Serializer.LoadUInt(stream, this.rwdCnt);
        this.missionNo = XDR.Translator.Serializer.LoadByte(stream);
        // The title is assigned from the string LoadString returns, unlike the arrays, which are
        // filled in place.
        this.missionTitle = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.curPoint = XDR.Translator.Serializer.LoadUInt(stream);
        this.goalPoint = XDR.Translator.Serializer.LoadUInt(stream);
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
/// Carries only a mission number byte, without the title, points or reward arrays of the main event
/// reply.
/// </summary>
public sealed class XXP_TELRERO_V29_7_XMasTreeEventRewardToC : XDR.IMessage
{
    public const int nMsgID = 127671034;

    private bool bSubMessageFlag;

    public byte missionNo;

    public XXP_TELRERO_V29_7_XMasTreeEventRewardToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_7_XMasTreeEventRewardToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Header plus one byte.
        return num + XDR.Translator.Serializer.GetByteLength(this.missionNo);
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveByte(stream, this.missionNo);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_7_XMasTreeEventRewardToC.Load() - Invalid message identifier");
            }
        }
        // The only field read.
        this.missionNo = XDR.Translator.Serializer.LoadByte(stream);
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
/// Same one-boolean layout as the tree-event message above, but with its own ID and name, so
/// neither class's Load accepts the other's framed bytes.
/// </summary>
public sealed class XXP_TELRERO_V29_7_OpenXMasPackageEventToC : XDR.IMessage
{
    public const int nMsgID = 46601898;

    private bool bSubMessageFlag;

    public bool isOpen;

    public XXP_TELRERO_V29_7_OpenXMasPackageEventToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_7_OpenXMasPackageEventToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Header plus one boolean.
        return num + XDR.Translator.Serializer.GetBooleanLength(this.isOpen);
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveBoolean(stream, this.isOpen);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_7_OpenXMasPackageEventToC.Load() - Invalid message identifier");
            }
        }
        // Read right after the header check passes.
        this.isOpen = XDR.Translator.Serializer.LoadBoolean(stream);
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
/// Sends only userNo. The layout matches the other userNo-only requests and is told apart from them
/// only by nMsgID.
/// </summary>
public sealed class XXP_TELRERO_V29_7_XMasPackageEventMainToS : XDR.IMessage
{
    public const int nMsgID = 86264762;

    private bool bSubMessageFlag;

    public long userNo;

    public XXP_TELRERO_V29_7_XMasPackageEventMainToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_7_XMasPackageEventMainToS";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Header plus one long.
        num += XDR.Translator.Serializer.GetLongLength(this.userNo);
        return num + 0;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
    }

    /// <summary>
    /// The ID check is what ties these bytes to this class rather than to another userNo-only
    /// request.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_7_XMasPackageEventMainToS.Load() - Invalid message identifier");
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
}
/// <summary>
/// Returns an error code and an unsigned remaining-seconds count.
/// </summary>
public sealed class XXP_TELRERO_V29_7_XMasPackageEventMainToC : XDR.IMessage
{
    public const int nMsgID = 152883642;

    private bool bSubMessageFlag;

    public int errCode;

    /// <summary>
    /// Unsigned, so it cannot carry a negative countdown. Its range is 0 to 4294967295.
    /// </summary>
    public uint remainSec;

    public XXP_TELRERO_V29_7_XMasPackageEventMainToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_7_XMasPackageEventMainToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetIntLength(this.errCode);
        // Header plus one int and one unsigned int.
        return num + XDR.Translator.Serializer.GetUIntLength(this.remainSec);
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // errCode is written before remainSec. Load reads them back in that order.
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveUInt(stream, this.remainSec);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_7_XMasPackageEventMainToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.remainSec = XDR.Translator.Serializer.LoadUInt(stream);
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
/// Sends userNo and an unsigned package number byte.
/// </summary>
public sealed class XXP_TELRERO_V29_7_BuyXMasPackageToS : XDR.IMessage
{
    public const int nMsgID = 4838810;

    private bool bSubMessageFlag;

    public long userNo;

    /// <summary>
    /// An unsigned byte from 0 to 255, written with SaveByte. The other package-purchase request
    /// uses a signed byte for its selector.
    /// </summary>
    public byte packageNo;

    public XXP_TELRERO_V29_7_BuyXMasPackageToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_7_BuyXMasPackageToS";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetLongLength(this.userNo);
        // Header plus one long and one byte.
        return num + XDR.Translator.Serializer.GetByteLength(this.packageNo);
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // userNo is written before packageNo. Load keeps the same order.
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        XDR.Translator.Serializer.SaveByte(stream, this.packageNo);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V29_7_BuyXMasPackageToS.Load() - Invalid message identifier");
            }
        }
        // Both fields are read only after the ID check passes.
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.packageNo = XDR.Translator.Serializer.LoadByte(stream);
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
