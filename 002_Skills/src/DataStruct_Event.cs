/*
 * Defines the request and reply messages for an exchange event: a request carrying a user number,
 * a reply with an event window, a counter, a current sequence and nine reward records, and an
 * exchange request and its reply. Every class implements IMessage the same way. GetLength adds up
 * the field sizes, Save writes the fields and Load reads them back, all in one fixed order, so the
 * three methods must always list the same fields in the same sequence. While the sub-message flag
 * is false, each message is framed by its identifier, written as a four-byte network-order int,
 * and Load checks it before reading any field.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V30_3_CherryBlossomEventMainToS : IMessage
{
    /// <summary>
    /// Sent ahead of the fields when the message stands alone. Load rejects any stream whose first
    /// int differs, so sender and receiver must agree on this value.
    /// </summary>
    public const int nMsgID = 78166010;

    // Message fields
    public long userNo;

    // Constructor
    public XXP_TELRERO_V30_3_CherryBlossomEventMainToS()
    {
        // A new instance starts as a standalone message, so the identifier header is counted,
        // written and checked until SetSubMessageFlag(true) is called.
        bSubMessageFlag = false;
    }

    // Methods for/from IMessage
    public override int GetID()
    {
        return XXP_TELRERO_V30_3_CherryBlossomEventMainToS.nMsgID;
    }

    public override String GetName()
    {
        return "XXP_TELRERO_V30_3_CherryBlossomEventMainToS";
    }

    public override int GetLength()
    {
        int nSize = 0;

        // Apply common field size values.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);
        // With the flag false the result is the identifier's int length plus the long's length.
        // With the flag true only the long is counted. The result must equal the bytes Save
        // actually writes.
        nSize += Serializer.GetLongLength(userNo);

        // Return calculated value.
        return nSize;
    }

    /// <summary>
    /// The identifier goes through BinaryWriter.Write(int) after HostToNetworkOrder, so it is four
    /// big-endian bytes. The fields then follow in the same order GetLength counts them.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream)
    {
        // Save common fields.
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveLong(stream, userNo);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        // Load common fields.
        if (!bSubMessageFlag)
        {
            // Reads four bytes and converts them back from network order. On a mismatch
            // XDRException is thrown after those bytes are consumed and before any field is
            // assigned.
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMID != XXP_TELRERO_V30_3_CherryBlossomEventMainToS.nMsgID)
                throw new XDRException("XXP_TELRERO_V30_3_CherryBlossomEventMainToS.Load() - Invalid message identifier");
        }
        // Fields must be read in exactly the order Save writes them, because swapping two calls
        // misaligns every later field.
        userNo = Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        // Both ends must use the same flag value. If one side omits the header and the other
        // expects it, Load either fails the identifier check or takes field bytes as the
        // identifier.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    // Private fields
    private Boolean bSubMessageFlag;
}



/// <summary>
/// One reward record with its own identifier. The main reply holds nine of these and hands the
/// whole array to Serializer in a single call.
/// </summary>
public sealed class XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo : IMessage
{
    public XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo()
    {
        bSubMessageFlag = false;
    }

    public const int nMsgID = 251069882;

    public byte seq;
    public int rewardType;
    public uint rewardParam;
    public uint price;

        // Methods for/from IMessage
    public override int GetID()
    {
        return XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo.nMsgID;
    }

    public override String GetName()
    {
        return "XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo";
    }

    public override int GetLength()
    {
        int nSize = 0;

        // Apply common field size values.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);
        // The order here (seq, rewardType, rewardParam, price) is the order Save writes and Load
        // reads. Each field uses the helper family that matches its declared type.
        nSize += Serializer.GetByteLength(seq);
        nSize += Serializer.GetIntLength(rewardType);
        nSize += Serializer.GetUIntLength(rewardParam);
        nSize += Serializer.GetUIntLength(price);

        // Return calculated value.
        return nSize;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        // Save common fields.
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        // The byte-sized seq comes first, then the signed int and the two unsigned ints. Load
        // mirrors this exact sequence.
        Serializer.SaveByte(stream, seq);
        Serializer.SaveInt(stream, rewardType);
        Serializer.SaveUInt(stream, rewardParam);
        Serializer.SaveUInt(stream, price);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        // Load common fields.
        if (!bSubMessageFlag)
        {
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMID != XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo.nMsgID)
                throw new XDRException("XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo.Load() - Invalid message identifier");
        }
        // A record loaded with the flag false first consumes and checks its own four-byte
        // identifier, so the flag must match how the record was saved.
        seq = Serializer.LoadByte(stream);
        rewardType = Serializer.LoadInt(stream);
        rewardParam = Serializer.LoadUInt(stream);
        price = Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    // Private fields
    private Boolean bSubMessageFlag;
}



/// <summary>
/// Reply to the main request: an error code, start and end month/day bytes, an exchange-day flag, a
/// counter, the current sequence and a fixed array of reward records, which is always sent last.
/// </summary>
public sealed class  XXP_TELRERO_V30_3_CherryBlossomEventMainToC : IMessage
{
    public const int nMsgID = 144159242;

            // Message fields
    public int errCode;
    public byte startMon;
    public byte startDay;
    public byte endMon;
    public byte endDay;
    public Boolean isExchangeDay;
    public uint cherryBlossomCount;
    public byte curSeq;
	/// <summary>
	/// Fixed at nine entries, each created in the constructor. Load passes this same array to
	/// Serializer.LoadMessage instead of assigning a new one, so whatever that call fills in lands
	/// in this instance's array.
	/// </summary>
	public XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo[] rewardInfo = new XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo[9];

    // Constructor
    public XXP_TELRERO_V30_3_CherryBlossomEventMainToC()
    {
        bSubMessageFlag = false;
            // All nine slots are filled before any length, save or load call. If the array size
            // above changes, these lines must change with it so every slot holds an instance.
            rewardInfo[0] = new XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo();
            rewardInfo[1] = new XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo();
            rewardInfo[2] = new XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo();
            rewardInfo[3] = new XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo();
            rewardInfo[4] = new XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo();
            rewardInfo[5] = new XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo();
            rewardInfo[6] = new XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo();
            rewardInfo[7] = new XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo();
            rewardInfo[8] = new XXL_TELRERO_V30_3_CherryBlossomEventRewardInfo();
    }

        // Methods for/from IMessage
    public override int GetID()
    {
        return XXP_TELRERO_V30_3_CherryBlossomEventMainToC.nMsgID;
    }

    public override String GetName()
    {
        return "XXP_TELRERO_V30_3_CherryBlossomEventMainToC";
    }

    public override int GetLength()
    {
        int nSize = 0;

            // Apply common field size values.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);
        // With the flag false the total is the identifier int, the errCode int, four date bytes,
        // one boolean, one uint, the curSeq byte and whatever GetMessageLength reports for the
        // nine records.
        nSize += Serializer.GetIntLength(errCode);
        nSize += Serializer.GetByteLength(startMon);
        nSize += Serializer.GetByteLength(startDay);
        nSize += Serializer.GetByteLength(endMon);
        nSize += Serializer.GetByteLength(endDay);
        nSize += Serializer.GetBooleanLength(isExchangeDay);
        nSize += Serializer.GetUIntLength(cherryBlossomCount);
        nSize += Serializer.GetByteLength(curSeq);
    nSize += Serializer.GetMessageLength(rewardInfo);

        // Return calculated value.
        return nSize;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
            // Save common fields.
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        // errCode is written right after the header, before the date bytes. Load reads it at the
        // same point.
        Serializer.SaveInt(stream, errCode);
        Serializer.SaveByte(stream, startMon);
        Serializer.SaveByte(stream, startDay);
        Serializer.SaveByte(stream, endMon);
        Serializer.SaveByte(stream, endDay);
        Serializer.SaveBoolean(stream, isExchangeDay);
        Serializer.SaveUInt(stream, cherryBlossomCount);
        Serializer.SaveByte(stream, curSeq);
        // The reward records are written after every scalar field. Load reads them last as well,
        // so no field may be added after them on only one side.
        Serializer.SaveMessage(stream, rewardInfo);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        // Load common fields.
        if (!bSubMessageFlag)
        {
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMID != XXP_TELRERO_V30_3_CherryBlossomEventMainToC.nMsgID)
                throw new XDRException("XXP_TELRERO_V30_3_CherryBlossomEventMainToC.Load() - Invalid message identifier");
        }
        // Mirrors Save field for field. A reply saved with a different flag value than the one
        // used here fails the identifier check or shifts every field.
        errCode = Serializer.LoadInt(stream);
        startMon = Serializer.LoadByte(stream);
        startDay = Serializer.LoadByte(stream);
        endMon = Serializer.LoadByte(stream);
        endDay = Serializer.LoadByte(stream);
        isExchangeDay = Serializer.LoadBoolean(stream);
        cherryBlossomCount = Serializer.LoadUInt(stream);
        curSeq = Serializer.LoadByte(stream);
    Serializer.LoadMessage(stream, rewardInfo);
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    // Private fields
    private Boolean bSubMessageFlag;
}



/// <summary>
/// Exchange request carrying a user number followed by a one-byte seq, both sent in that order.
/// </summary>
public sealed class  XXP_TELRERO_V30_3_ExchangeCherryBlossomToS : IMessage
{
    public const int nMsgID = 237528922;

    // Message fields
    public long userNo;
    public byte seq;

    // Constructor
    public XXP_TELRERO_V30_3_ExchangeCherryBlossomToS()
    {
        bSubMessageFlag = false;
    }

    // Methods for/from IMessage
    public override int GetID()
    {
        return XXP_TELRERO_V30_3_ExchangeCherryBlossomToS.nMsgID;
    }

    public override String GetName()
    {
        return "XXP_TELRERO_V30_3_ExchangeCherryBlossomToS";
    }

    public override int GetLength()
    {
        int nSize = 0;

        // Apply common field size values.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);
        // With the flag false the size is the identifier int plus a long plus a byte. With the
        // flag true the identifier is dropped.
        nSize += Serializer.GetLongLength(userNo);
        nSize += Serializer.GetByteLength(seq);

        // Return calculated value.
        return nSize;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        // Save common fields.
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        // userNo is written before seq, and Load reads them back in the same order.
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveByte(stream, seq);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        // Load common fields.
        if (!bSubMessageFlag)
        {
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMID != XXP_TELRERO_V30_3_ExchangeCherryBlossomToS.nMsgID)
                throw new XDRException("XXP_TELRERO_V30_3_ExchangeCherryBlossomToS.Load() - Invalid message identifier");
        }
        userNo = Serializer.LoadLong(stream);
        seq = Serializer.LoadByte(stream);
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    // Private fields
    private Boolean bSubMessageFlag;
}



/// <summary>
/// Exchange reply: an error code, a reward type and parameter, a sequence byte, a counter and
/// several values of mixed widths (uint, ushort, byte, uint) written back to back.
/// </summary>
public sealed class XXP_TELRERO_V30_3_ExchangeCherryBlossomToC : IMessage
{
    public const int nMsgID = 38705098;

    // Message fields
    public int errCode;
    public int rewardType;
    public uint rewardParam;
    public byte curSeq;
    public uint cherryBlossomCount;
    public uint cash;
    public ushort hp;
    public byte treasureKey;
    public uint coin;

    // Constructor
    public XXP_TELRERO_V30_3_ExchangeCherryBlossomToC()
    {
        bSubMessageFlag = false;
    }

    // Methods for/from IMessage
    public override int GetID()
    {
        return XXP_TELRERO_V30_3_ExchangeCherryBlossomToC.nMsgID;
    }

    public override String GetName()
    {
        return "XXP_TELRERO_V30_3_ExchangeCherryBlossomToC";
    }

    public override int GetLength()
    {
        int nSize = 0;

        // Apply common field size values.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);
        nSize += Serializer.GetIntLength(errCode);
        nSize += Serializer.GetIntLength(rewardType);
        nSize += Serializer.GetUIntLength(rewardParam);
        nSize += Serializer.GetByteLength(curSeq);
        nSize += Serializer.GetUIntLength(cherryBlossomCount);
        nSize += Serializer.GetUIntLength(cash);
        // hp is a ushort and treasureKey a byte, so their sizes differ from the uint fields around
        // them. Changing a field's type means changing its length, save and load helpers together.
        nSize += Serializer.GetUShortLength(hp);
        nSize += Serializer.GetByteLength(treasureKey);
        nSize += Serializer.GetUIntLength(coin);

        // Return calculated value.
        return nSize;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        // Save common fields.
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        // The order is errCode, rewardType, rewardParam, curSeq, cherryBlossomCount, cash, hp,
        // treasureKey, coin. It must match GetLength and Load exactly.
        Serializer.SaveInt(stream, errCode);
        Serializer.SaveInt(stream, rewardType);
        Serializer.SaveUInt(stream, rewardParam);
        Serializer.SaveByte(stream, curSeq);
        Serializer.SaveUInt(stream, cherryBlossomCount);
        Serializer.SaveUInt(stream, cash);
        Serializer.SaveUShort(stream, hp);
        Serializer.SaveByte(stream, treasureKey);
        Serializer.SaveUInt(stream, coin);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        // Load common fields.
        if (!bSubMessageFlag)
        {
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMID != XXP_TELRERO_V30_3_ExchangeCherryBlossomToC.nMsgID)
                throw new XDRException("XXP_TELRERO_V30_3_ExchangeCherryBlossomToC.Load() - Invalid message identifier");
        }
        // Reads the nine fields in Save's order. A failed identifier check leaves all of them at
        // their previous values.
        errCode = Serializer.LoadInt(stream);
        rewardType = Serializer.LoadInt(stream);
        rewardParam = Serializer.LoadUInt(stream);
        curSeq = Serializer.LoadByte(stream);
        cherryBlossomCount = Serializer.LoadUInt(stream);
        cash = Serializer.LoadUInt(stream);
        hp = Serializer.LoadUShort(stream);
        treasureKey = Serializer.LoadByte(stream);
        coin = Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    // Private fields
    private Boolean bSubMessageFlag;
}
