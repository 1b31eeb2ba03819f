/*
 * Four message types convert their public fields to a byte stream and back through the XDR
 * Serializer, each with the same three-step contract. Save writes a big-endian message ID header
 * unless the sub-message flag is set, then writes the fields in a fixed order. Load reads the
 * header, throws XDRException if it differs from nMsgID, and reads the fields back in that same
 * order. GetLength adds up the same parts, so the three methods must change together whenever a
 * field is added, removed or reordered. MinimonFusionResultInfoToC also carries a count-prefixed
 * list of nested GotchaPetInfo messages.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_MinimonFusionResultInfoToS : IMessage
{
    /// <summary>
    /// Identifier written as the header and checked by Load. Every type in these files uses a
    /// distinct value, so a stream started by one type fails Load on any other.
    /// </summary>
    public const int nMsgID = 112192762;
    /// <summary>
    /// When true, the header is left out of GetLength, Save and Load alike. It starts false, and
    /// writer and reader must agree on it, or the first field is taken as the ID.
    /// </summary>
    private bool bSubMessageFlag;
    public Int64 userNo;
    public System.Int32 fusionGrade;

    public XXP_TELRERO_V41_0_MinimonFusionResultInfoToS() {
        bSubMessageFlag = false;
    }

    public override System.Int32 GetID() {
        return nMsgID;
    }
    public override String GetName() {
        return "XXP_TELRERO_V41_0_MinimonFusionResultInfoToS";
    }
    public override System.Int32 GetLength() {
        System.Int32 nLength = 0;
        // The header is counted only when Save will write it, which keeps this total equal to the
        // bytes Save produces.
        if(!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetLongLength(userNo);
        nLength += Serializer.GetIntLength(fusionGrade);
        return nLength;
    }
    public override void Save(BinaryWriter stream) {
        if(!bSubMessageFlag) {
            // On a little-endian host, HostToNetworkOrder reverses the ID's bytes so BinaryWriter
            // puts the most significant byte first.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveInt(stream, fusionGrade);
    }
    public override void Load(BinaryReader stream) {
        if(!bSubMessageFlag) {
            // The raw header is converted back to host order before the compare. On a mismatch its
            // four bytes are already consumed and no field is read.
            System.Int32 nRealMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nRealMsgID != nMsgID) {
                throw new XDRException("XXP_TELRERO_V41_0_MinimonFusionResultInfoToS.Load() - Invalid message identifier");
            }
        }
        // Fields come back in the order Save wrote them, userNo then fusionGrade; swapping either
        // side shifts every later value.
        userNo = Serializer.LoadLong(stream);
        fusionGrade = Serializer.LoadInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

public sealed class XXP_TELRERO_V41_0_MinimonFusionResultInfoToC : IMessage
{
    public const int nMsgID = 4134282;
    private bool bSubMessageFlag;
    public System.Int32 errCode;
    /// <summary>
    /// Starts as an empty list, so GetLength and Save handle zero elements; Load clears and refills
    /// this same instance.
    /// </summary>
    public List<XXP_TELRERO_V41_0_GotchaPetInfo> minimonInfo = new List<XXP_TELRERO_V41_0_GotchaPetInfo>();

    public XXP_TELRERO_V41_0_MinimonFusionResultInfoToC() {
        bSubMessageFlag = false;
    }

    public override System.Int32 GetID() {
        return nMsgID;
    }
    public override String GetName() {
        return "XXP_TELRERO_V41_0_MinimonFusionResultInfoToC";
    }
    public override System.Int32 GetLength() {
        System.Int32 nLength = 0;
        if(!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(errCode);
        // The element count is written by stream.Write as a plain int, so it is sized with
        // sizeof(int), 4 bytes, instead of through Serializer.
        nLength += sizeof(int);
        foreach(IMessage message in minimonInfo) {
            nLength += Serializer.GetMessageLength(message);
        }
        return nLength;
    }
    public override void Save(BinaryWriter stream) {
        if(!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, errCode);
        // The count precedes the elements so Load knows how many to read. With 3 pets on a
        // little-endian host this writes 00 00 00 03 and then three nested messages.
        stream.Write(IPAddress.HostToNetworkOrder(minimonInfo.Count));
        foreach(IMessage message in minimonInfo) {
            Serializer.SaveMessage(stream, message);
        }
    }
    public override void Load(BinaryReader stream) {
        if(!bSubMessageFlag) {
            System.Int32 nRealMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nRealMsgID != nMsgID) {
                throw new XDRException("XXP_TELRERO_V41_0_MinimonFusionResultInfoToC.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream);
        // Clearing first stops a reused instance from keeping elements from an earlier Load.
        minimonInfo.Clear();
        // A zero or negative count leaves the list empty, because the loop body then never runs.
        System.Int32 nMinimonInfoListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < nMinimonInfoListLength; ++i) {
            // Each element gets a new instance, so list entries share no state.
            XXP_TELRERO_V41_0_GotchaPetInfo message = new XXP_TELRERO_V41_0_GotchaPetInfo();
            Serializer.LoadMessage(stream, message);
            minimonInfo.Add(message);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

public sealed class XXP_TELRERO_V41_0_CashInfoToS : IMessage
{
    public const int nMsgID = 71320186;
    private bool bSubMessageFlag;
    public Int64 userNo;

    public XXP_TELRERO_V41_0_CashInfoToS() {
        bSubMessageFlag = false;
    }

    public override System.Int32 GetID() {
        return nMsgID;
    }
    public override String GetName() {
        return "XXP_TELRERO_V41_0_CashInfoToS";
    }
    public override System.Int32 GetLength() {
        System.Int32 nLength = 0;
        if(!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetLongLength(userNo);
        return nLength;
    }
    public override void Save(BinaryWriter stream) {
        if(!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, userNo);
    }
    public override void Load(BinaryReader stream) {
        if(!bSubMessageFlag) {
            System.Int32 nRealMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nRealMsgID != nMsgID) {
                throw new XDRException("XXP_TELRERO_V41_0_CashInfoToS.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

public sealed class XXP_TELRERO_V41_0_CashInfoToC : IMessage
{
    public const int nMsgID = 155786506;
    private bool bSubMessageFlag;
    public System.Int32 errCode;
    /// <summary>
    /// The four UInt32 fields follow errCode in this order and are read back in the same order.
    /// </summary>
    public System.UInt32 cash;
    public System.UInt32 freeCash;
    public System.UInt32 hp;
    public System.UInt32 freeHP;
    /// <summary>
    /// Two single-byte fields close the layout, after the four unsigned ints.
    /// </summary>
    public System.Byte key;
    public System.Byte freeKey;

    public XXP_TELRERO_V41_0_CashInfoToC() {
        bSubMessageFlag = false;
    }

    public override System.Int32 GetID() {
        return nMsgID;
    }
    public override String GetName() {
        return "XXP_TELRERO_V41_0_CashInfoToC";
    }
    public override System.Int32 GetLength() {
        System.Int32 nLength = 0;
        if(!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(errCode);
        nLength += Serializer.GetUIntLength(cash);
        nLength += Serializer.GetUIntLength(freeCash);
        nLength += Serializer.GetUIntLength(hp);
        nLength += Serializer.GetUIntLength(freeHP);
        nLength += Serializer.GetByteLength(key);
        nLength += Serializer.GetByteLength(freeKey);
        return nLength;
    }
    public override void Save(BinaryWriter stream) {
        if(!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, errCode);
        Serializer.SaveUInt(stream, cash);
        Serializer.SaveUInt(stream, freeCash);
        Serializer.SaveUInt(stream, hp);
        Serializer.SaveUInt(stream, freeHP);
        Serializer.SaveByte(stream, key);
        Serializer.SaveByte(stream, freeKey);
    }
    public override void Load(BinaryReader stream) {
        if(!bSubMessageFlag) {
            System.Int32 nRealMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nRealMsgID != nMsgID) {
                throw new XDRException("XXP_TELRERO_V41_0_CashInfoToC.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream);
        cash = Serializer.LoadUInt(stream);
        freeCash = Serializer.LoadUInt(stream);
        hp = Serializer.LoadUInt(stream);
        freeHP = Serializer.LoadUInt(stream);
        key = Serializer.LoadByte(stream);
        freeKey = Serializer.LoadByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
