/*
 * Defines three event messages: a reply carrying one open-state boolean, a reward record, and a
 * request carrying a user number. Each class follows the same IMessage pattern as the other event
 * messages. GetLength, Save and Load handle the same fields in the same order, and the four-byte
 * network-order identifier is written and verified only while the sub-message flag is false.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Carries a single boolean. With the flag false its length is the identifier's int length plus one
/// boolean length.
/// </summary>
public sealed class XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC : IMessage
{
    public const int nMsgID = 156388154;

    // Message fields
    public Boolean isOpen;

    // Constructor
    public XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC()
    {
        // A new instance includes the identifier header until SetSubMessageFlag(true) is called.
        bSubMessageFlag = false;
    }

    // Methods for/from IMessage
    public override int GetID()
    {
        return XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC.nMsgID;
    }

    public override String GetName()
    {
        return "XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC";
    }

    public override int GetLength()
    {
        int nSize = 0;

        // Apply common field size values.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);
        nSize += Serializer.GetBooleanLength(isOpen);

        // Return calculated value.
        return nSize;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        // Save common fields.
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveBoolean(stream, isOpen);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        // Load common fields.
        if (!bSubMessageFlag)
        {
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A stream holding any other message's identifier is rejected here before isOpen is
            // touched.
            if (nMID != XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC.nMsgID)
                throw new XDRException("XXP_TELRERO_V30_7_OpenCollectSallyBlockEventToC.Load() - Invalid message identifier");
        }
        isOpen = Serializer.LoadBoolean(stream);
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
/// Same layout as the reward record in the exchange event (seq byte, rewardType int, rewardParam
/// uint, price uint) but with a different identifier. While headers are present, a stream saved as
/// one cannot be loaded as the other.
/// </summary>
public sealed class XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo : IMessage
{
    public XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo()
    {
        bSubMessageFlag = false;
    }

    public const int nMsgID = 246909850;

    public byte seq;
    public int rewardType;
    public uint rewardParam;
    public uint price;

    // Methods for/from IMessage
    public override int GetID()
    {
        return XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo.nMsgID;
    }

    public override String GetName()
    {
        return "XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo";
    }

    public override int GetLength()
    {
        int nSize = 0;

        // Apply common field size values.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);
        // With the flag false the total is the identifier int plus one byte, one int and two
        // uints. With the flag true the identifier is left out.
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
        // The order is seq, rewardType, rewardParam, price. It must stay identical to GetLength
        // and Load.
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
            // Consumes four bytes and checks them against this record's own identifier. An
            // embedded record saved without a header must be loaded with the flag already set.
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMID != XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo.nMsgID)
                throw new XDRException("XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo.Load() - Invalid message identifier");
        }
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
/// Request carrying only a user number, framed by its identifier unless the flag is set.
/// </summary>
public sealed class XXP_TELRERO_V30_7_CollectSallyBlockEventMainToS : IMessage
{
    public const int nMsgID = 33337626;

    // Message fields
    public long userNo;

    // Constructor
    public XXP_TELRERO_V30_7_CollectSallyBlockEventMainToS()
    {
        bSubMessageFlag = false;
    }

    // Methods for/from IMessage
    public override int GetID()
    {
        return XXP_TELRERO_V30_7_CollectSallyBlockEventMainToS.nMsgID;
    }

    public override String GetName()
    {
        return "XXP_TELRERO_V30_7_CollectSallyBlockEventMainToS";
    }

    public override int GetLength()
    {
        int nSize = 0;

        // Apply common field size values.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);
        // The size is the identifier int (flag false only) plus one long.
        nSize += Serializer.GetLongLength(userNo);

        // Return calculated value.
        return nSize;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        // Save common fields.
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        // Writes the long through Serializer after the raw big-endian identifier.
        Serializer.SaveLong(stream, userNo);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        // Load common fields.
        if (!bSubMessageFlag)
        {
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMID != XXP_TELRERO_V30_7_CollectSallyBlockEventMainToS.nMsgID)
                throw new XDRException("XXP_TELRERO_V30_7_CollectSallyBlockEventMainToS.Load() - Invalid message identifier");
        }
        // The long is read only after the identifier check passes, so a rejected stream leaves
        // userNo unchanged.
        userNo = Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        // Must be set the same way on the sending and receiving instance, or the header check
        // fails or the fields shift by four bytes.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    // Private fields
    private Boolean bSubMessageFlag;
}
