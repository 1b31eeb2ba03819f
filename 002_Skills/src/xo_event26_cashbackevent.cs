/*
 * Defines the messages for a cash-back event: a material record, a request carrying a user number,
 * and a reply with an error code, six open flags and two dictionaries. As in the other IMessage
 * classes, GetLength, Save and Load walk the same fields in the same order, and the identifier
 * header is written and checked only while the sub-message flag is false. The reply encodes each
 * dictionary as a four-byte big-endian count followed by its key/value pairs. Load clears both
 * dictionaries before refilling them from the stream.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

// XXP_TELRERO_V30_5_MaterialInfo
public sealed class XXP_TELRERO_V30_5_MaterialInfo : IMessage
{
    // Message identifier
    public const int nMsgID = 218345082;

    // Message fields
    public int materialType;
    /// <summary>
    /// materialType uses the Int helpers and priceCount the UInt helpers. Each field must keep the
    /// same helper family in GetLength, Save and Load.
    /// </summary>
    public uint priceCount;

    // Constructor
    public XXP_TELRERO_V30_5_MaterialInfo()
    {
        bSubMessageFlag = false;
    }

    // Methods for/from IMessage
    public override int GetID()
    {
        return XXP_TELRERO_V30_5_MaterialInfo.nMsgID;
    }

    public override String GetName()
    {
        return "XXP_TELRERO_V30_5_MaterialInfo";
    }

    public override int GetLength()
    {
        int nSize = 0;

        // Apply common field size values.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);
        // With the flag false the size is three values: the identifier int, the materialType int
        // and the priceCount uint. With the flag true it is only the last two.
        nSize += Serializer.GetIntLength(materialType);
        nSize += Serializer.GetUIntLength(priceCount);

        // Return calculated value.
        return nSize;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        // Save common fields.
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, materialType);
        Serializer.SaveUInt(stream, priceCount);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        // Load common fields.
        if (!bSubMessageFlag)
        {
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws XDRException before either field is read, so the instance keeps
            // its earlier values.
            if (nMID != XXP_TELRERO_V30_5_MaterialInfo.nMsgID)
                throw new XDRException("XXP_TELRERO_V30_5_MaterialInfo.Load() - Invalid message identifier");
        }
        materialType = Serializer.LoadInt(stream);
        priceCount = Serializer.LoadUInt(stream);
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



// 캐쉬백 이벤트
// XXP_TELRERO_V30_5_OpenCashBackEventToS
public sealed class XXP_TELRERO_V30_5_OpenCashBackEventToS : IMessage
{
    // Message identifier
    public const int nMsgID = 171906378;

    // Message fields
    public long userNo;

    // Constructor
    public XXP_TELRERO_V30_5_OpenCashBackEventToS()
    {
        // Starts framed by the identifier. Call SetSubMessageFlag(true) before GetLength, Save or
        // Load only when the message is embedded without a header.
        bSubMessageFlag = false;
    }

    // Methods for/from IMessage
    public override int GetID()
    {
        return XXP_TELRERO_V30_5_OpenCashBackEventToS.nMsgID;
    }

    public override String GetName()
    {
        return "XXP_TELRERO_V30_5_OpenCashBackEventToS";
    }

    public override int GetLength()
    {
        int nSize = 0;

        // Apply common field size values.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);
        nSize += Serializer.GetLongLength(userNo);

        // Return calculated value.
        return nSize;
    }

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
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMID != XXP_TELRERO_V30_5_OpenCashBackEventToS.nMsgID)
                throw new XDRException("XXP_TELRERO_V30_5_OpenCashBackEventToS.Load() - Invalid message identifier");
        }
        userNo = Serializer.LoadLong(stream);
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



// 캐쉬백 이벤트
// XXP_TELRERO_V30_5_OpenCashBackEventToC
public sealed class XXP_TELRERO_V30_5_OpenCashBackEventToC : IMessage
{
    // Message identifier
    public const int nMsgID = 91382234;

    // Message fields
    public int errCode;
    /// <summary>
    /// Six booleans sent in declaration order. A new flag must be inserted at the same position in
    /// GetLength, Save and Load.
    /// </summary>
    public Boolean isOpen;
    public Boolean isOpenCashBackEvent;
    public Boolean isOpenGotchaCashBackEvent;
    public Boolean isOpenGiftCashBackEvent;
    public Boolean isOpenTreasureKeyCashBackEvent;
    public Boolean isOpenTreasureKeyPriceEvent;
    /// <summary>
    /// String keys are measured, saved and loaded with the same "utf-8" encoding name. All three
    /// places must keep passing the same name, or the counted length and the written bytes can
    /// disagree.
    /// </summary>
    public Dictionary<String, ushort> cashBackInfoList = new Dictionary<string, ushort>();
    /// <summary>
    /// Keyed by uint. On the wire each entry is a uint key followed by a ushort value.
    /// </summary>
    public Dictionary<uint, ushort> treasureKeyCashBackInfo = new Dictionary<uint, ushort>();

    // Constructor
    public XXP_TELRERO_V30_5_OpenCashBackEventToC()
    {
        bSubMessageFlag = false;
    }

    // Methods for/from IMessage
    public override int GetID()
    {
        return XXP_TELRERO_V30_5_OpenCashBackEventToC.nMsgID;
    }

    public override String GetName()
    {
        return "XXP_TELRERO_V30_5_OpenCashBackEventToC";
    }

    public override int GetLength()
    {
        int nSize = 0;

        // Apply common field size values.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);
        nSize += Serializer.GetIntLength(errCode);
        nSize += Serializer.GetBooleanLength(isOpen);
        nSize += Serializer.GetBooleanLength(isOpenCashBackEvent);
        nSize += Serializer.GetBooleanLength(isOpenGotchaCashBackEvent);
        nSize += Serializer.GetBooleanLength(isOpenGiftCashBackEvent);
        nSize += Serializer.GetBooleanLength(isOpenTreasureKeyCashBackEvent);
        nSize += Serializer.GetBooleanLength(isOpenTreasureKeyPriceEvent);
        // map 크기
        nSize += sizeof(int);
        // The count prefix is a plain four-byte int because Save writes Count directly. Each entry
        // then adds its key's encoded length plus a ushort. For example, two entries add 4 plus
        // two key lengths plus two ushort lengths, and an empty dictionary still adds 4.
        foreach (var it in cashBackInfoList)
        {
            nSize += Serializer.GetStringLength(it.Key, "utf-8");
            nSize += Serializer.GetUShortLength(it.Value);
        }
        // map 크기
        nSize += sizeof(int);
        // Same pattern for the second dictionary, but with fixed-width uint keys instead of
        // strings.
        foreach (var it in treasureKeyCashBackInfo)
        {
            nSize += Serializer.GetUIntLength(it.Key);
            nSize += Serializer.GetUShortLength(it.Value);
        }

        // Return calculated value.
        return nSize;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        // Save common fields.
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, errCode);
        Serializer.SaveBoolean(stream, isOpen);
        Serializer.SaveBoolean(stream, isOpenCashBackEvent);
        Serializer.SaveBoolean(stream, isOpenGotchaCashBackEvent);
        Serializer.SaveBoolean(stream, isOpenGiftCashBackEvent);
        Serializer.SaveBoolean(stream, isOpenTreasureKeyCashBackEvent);
        Serializer.SaveBoolean(stream, isOpenTreasureKeyPriceEvent);
        // The count bypasses Serializer and is written as a raw big-endian int, which Load reads
        // back with ReadInt32 and NetworkToHostOrder. Entries follow in the dictionary's
        // enumeration order, and the receiver rebuilds a dictionary, so that order carries no
        // meaning.
        stream.Write(IPAddress.HostToNetworkOrder(cashBackInfoList.Count));
        foreach (var it in cashBackInfoList)
        {
            Serializer.SaveString(stream, it.Key, "utf-8");
            Serializer.SaveUShort(stream, it.Value);
        }
        // The second dictionary starts only after every entry of the first, and Load reads them in
        // that same order.
        stream.Write(IPAddress.HostToNetworkOrder(treasureKeyCashBackInfo.Count));
        foreach (var it in treasureKeyCashBackInfo)
        {
            Serializer.SaveUInt(stream, it.Key);
            Serializer.SaveUShort(stream, it.Value);
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        // Load common fields.
        if (!bSubMessageFlag)
        {
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMID != XXP_TELRERO_V30_5_OpenCashBackEventToC.nMsgID)
                throw new XDRException("XXP_TELRERO_V30_5_OpenCashBackEventToC.Load() - Invalid message identifier");
        }
        errCode = Serializer.LoadInt(stream);
        isOpen = Serializer.LoadBoolean(stream);
        isOpenCashBackEvent = Serializer.LoadBoolean(stream);
        isOpenGotchaCashBackEvent = Serializer.LoadBoolean(stream);
        isOpenGiftCashBackEvent = Serializer.LoadBoolean(stream);
        isOpenTreasureKeyCashBackEvent = Serializer.LoadBoolean(stream);
        isOpenTreasureKeyPriceEvent = Serializer.LoadBoolean(stream);
        // Clearing first lets the same instance be loaded more than once without keeping entries
        // from an earlier message.
        cashBackInfoList.Clear();
        // A count of zero or below skips the loop, so the dictionary stays empty.
        int nSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nSize; i++)
        {
            String key = Serializer.LoadString(stream, "utf-8");
            ushort value = Serializer.LoadUShort(stream);

            // Dictionary.Add throws ArgumentException if the stream holds the same key twice. The
            // message is then left partly loaded.
            cashBackInfoList.Add(key, value);
        }
        treasureKeyCashBackInfo.Clear();
        // nSize is reused for the second count, which is read only after the first dictionary is
        // complete.
        nSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nSize; i++)
        {
            uint key = Serializer.LoadUInt(stream);
            ushort value = Serializer.LoadUShort(stream);

            // The same duplicate-key rule applies here: a repeated uint key throws and stops the
            // load.
            treasureKeyCashBackInfo.Add(key, value);
        }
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
