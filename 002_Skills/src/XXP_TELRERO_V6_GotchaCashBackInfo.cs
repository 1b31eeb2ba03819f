/*
 * Defines four wire messages: two carry only a user number, and two carry an error code and a spin
 * counter, one of them adding a date range and a cash amount. Each class writes a fixed integer ID
 * followed by its fields with Save, reads them back in the same order with Load, and reports the
 * byte count with GetLength. A per-instance sub-message flag, off by default, drops the ID from
 * all three methods, so both ends must set it the same way before saving or loading.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V6_GotchaCashBackSimpleInfoToS : XDR.IMessage
{
    /// <summary>
    /// Identifier written ahead of the fields. Load rejects a stream whose first int differs from
    /// it, and it is the only thing on the wire that tells these four messages apart.
    /// </summary>
    public const int nMsgID = 245406826;

    /// <summary>
    /// When true, the message ID is neither counted, written nor read. It starts false and changes
    /// only through SetSubMessageFlag.
    /// </summary>
    private bool bSubMessageFlag;
    public long userNo;

    public XXP_TELRERO_V6_GotchaCashBackSimpleInfoToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V6_GotchaCashBackSimpleInfoToS";
    }

    /// <summary>
    /// Sums the sizes of what Save writes: the ID header unless the flag is set, then userNo. A
    /// field added to Save but not here would make the reported length too short.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID); 
        }

        nLength += XDR.Translator.Serializer.GetLongLength(userNo); 

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // The header goes through IPAddress.HostToNetworkOrder so it is big-endian whatever
            // the host's byte order; Load undoes this with NetworkToHostOrder.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); 
        }

        XDR.Translator.Serializer.SaveLong(stream, userNo); 
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // This local nMsgID hides the constant of the same name, which is why the check below
            // names the class. An unqualified name would compare the local with itself and never
            // throw.
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V6_GotchaCashBackSimpleInfoToS.nMsgID)
            {
                // A mismatch throws before any field is read, leaving the stream just past the
                // four header bytes.
                throw new XDR.XDRException("XXP_TELRERO_V6_GotchaCashBackSimpleInfoToS.Load() - Invalid message identifier");
            }
        }

        // Fields must be read in exactly the order Save wrote them.
        userNo = XDR.Translator.Serializer.LoadLong(stream); 
    }

    /// <summary>
    /// Set this before GetLength, Save or Load, since each of them checks the flag on entry.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

public sealed class XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC : XDR.IMessage
{
    public const int nMsgID = 133394826;

    private bool bSubMessageFlag;
    public int errCode;
    public uint remainSpinCount;

    public XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID); 
        }

        // After the optional header come errCode and then remainSpinCount, the same order Save and
        // Load use.
        nLength += XDR.Translator.Serializer.GetIntLength(errCode); 
        nLength += XDR.Translator.Serializer.GetUIntLength(remainSpinCount); 

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); 
        }

        // errCode precedes remainSpinCount. Swapping them here without also swapping Load would
        // put each value into the wrong field.
        XDR.Translator.Serializer.SaveInt(stream, errCode); 
        XDR.Translator.Serializer.SaveUInt(stream, remainSpinCount); 
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC.nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V6_GotchaCashBackSimpleInfoToC.Load() - Invalid message identifier");
            }
        }

        errCode = XDR.Translator.Serializer.LoadInt(stream); 
        remainSpinCount = XDR.Translator.Serializer.LoadUInt(stream); 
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

public sealed class XXP_TELRERO_V6_GotchaCashBackInfoToS : XDR.IMessage
{
    public const int nMsgID = 89092186;

    private bool bSubMessageFlag;
    /// <summary>
    /// Same layout as the simple request: an optional ID header, then userNo. Only the ID differs,
    /// and that is what lets Load tell the two apart.
    /// </summary>
    public long userNo;

    public XXP_TELRERO_V6_GotchaCashBackInfoToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V6_GotchaCashBackInfoToS";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID); 
        }

        nLength += XDR.Translator.Serializer.GetLongLength(userNo); 

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); 
        }

        XDR.Translator.Serializer.SaveLong(stream, userNo); 
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V6_GotchaCashBackInfoToS.nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V6_GotchaCashBackInfoToS.Load() - Invalid message identifier");
            }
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

public sealed class XXP_TELRERO_V6_GotchaCashBackInfoToC : XDR.IMessage
{
    public const int nMsgID = 162145354;

    private bool bSubMessageFlag;
    public int errCode;
    /// <summary>
    /// The four date bytes travel in the order start month, start day, end month, end day. No range
    /// check is made on any of them here.
    /// </summary>
    public byte startMonth;
    public byte startDay;
    public byte endMonth;
    public byte endDay;
    public uint cash;
    public uint remainSpinCount;

    public XXP_TELRERO_V6_GotchaCashBackInfoToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V6_GotchaCashBackInfoToC";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID); 
        }

        // Each line must match one Save call in type and order: errCode, four byte fields, then
        // cash and remainSpinCount.
        nLength += XDR.Translator.Serializer.GetIntLength(errCode); 
        nLength += XDR.Translator.Serializer.GetByteLength(startMonth); 
        nLength += XDR.Translator.Serializer.GetByteLength(startDay); 
        nLength += XDR.Translator.Serializer.GetByteLength(endMonth); 
        nLength += XDR.Translator.Serializer.GetByteLength(endDay); 
        nLength += XDR.Translator.Serializer.GetUIntLength(cash); 
        nLength += XDR.Translator.Serializer.GetUIntLength(remainSpinCount); 

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); 
        }

        XDR.Translator.Serializer.SaveInt(stream, errCode); 
        XDR.Translator.Serializer.SaveByte(stream, startMonth); 
        XDR.Translator.Serializer.SaveByte(stream, startDay); 
        XDR.Translator.Serializer.SaveByte(stream, endMonth); 
        XDR.Translator.Serializer.SaveByte(stream, endDay); 
        XDR.Translator.Serializer.SaveUInt(stream, cash); 
        XDR.Translator.Serializer.SaveUInt(stream, remainSpinCount); 
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V6_GotchaCashBackInfoToC.nMsgID)
            {
                throw new XDR.XDRException("XXP_TELRERO_V6_GotchaCashBackInfoToC.Load() - Invalid message identifier");
            }
        }

        // Fields are assigned one by one as they are read. If a later read fails, the earlier
        // fields already hold new values.
        errCode = XDR.Translator.Serializer.LoadInt(stream); 
        startMonth = XDR.Translator.Serializer.LoadByte(stream); 
        startDay = XDR.Translator.Serializer.LoadByte(stream); 
        endMonth = XDR.Translator.Serializer.LoadByte(stream); 
        endDay = XDR.Translator.Serializer.LoadByte(stream); 
        cash = XDR.Translator.Serializer.LoadUInt(stream); 
        remainSpinCount = XDR.Translator.Serializer.LoadUInt(stream); 
    }

    /// <summary>
    /// The flag applies to this instance only. A newly constructed message has it false, so its
    /// bytes begin with the ID.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
