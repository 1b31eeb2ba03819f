/*
 * Represents a hatch reply that reports the resulting cash balance as a uint, after errCode and a
 * counted list of XXP_TELRERO_V31_1_HatchPetResultInfo entries, and ends with petEvtType as an
 * sbyte. The three serialization methods share one field order. Unless the sub-message flag is
 * set, a big-endian identifier comes first, and Load checks it before reading anything else.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_1_HatchPetSilverCashToC : IMessage
{
    public const int nMsgID = 45935594;
    /// <summary>
    /// False by default; SetSubMessageFlag switches all three serialization methods together, so it
    /// should be set before GetLength is used to size a buffer.
    /// </summary>
    private bool bSubMessageFlag = false;
    public int errCode = 0;
    public List<XXP_TELRERO_V31_1_HatchPetResultInfo> resultList = new List<XXP_TELRERO_V31_1_HatchPetResultInfo>();
    public uint cash = 0;
    public sbyte petEvtType = 0;

    public XXP_TELRERO_V31_1_HatchPetSilverCashToC()
    {
        this.bSubMessageFlag = false;
    }
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_TELRERO_V31_1_HatchPetSilverCashToC";
    }
    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetIntLength(errCode);
        // Reserved for the entry count, which is a plain 4-byte Int32 on the wire.
        nSize += 4;
        foreach (IMessage resultList_message in resultList)
        {
            nSize += Serializer.GetMessageLength(resultList_message);
        }
        nSize += Serializer.GetUIntLength(cash);
        nSize += Serializer.GetSByteLength(petEvtType);
        return nSize;
    }
    public override void Save(BinaryWriter stream) 
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, errCode);
        // For an empty list this writes 0 and no entries, and Load then reads no entries back.
        stream.Write(IPAddress.HostToNetworkOrder(resultList.Count));
        foreach (IMessage resultList_message in resultList)
        {
            Serializer.SaveMessage(stream, resultList_message);
        }
        Serializer.SaveUInt(stream, cash);
        Serializer.SaveSByte(stream, petEvtType);
    }
    public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Guards against decoding another message type; the XDRException leaves the previous
            // field values in place.
            if (nMsgID != XXP_TELRERO_V31_1_HatchPetSilverCashToC.nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V31_1_HatchPetSilverCashToC.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream);
        // Emptied before the count is read, so loading into the same object twice does not
        // duplicate entries.
        resultList.Clear();
        int resultList_count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < resultList_count; i++)
        {
            XXP_TELRERO_V31_1_HatchPetResultInfo resultList_message = new XXP_TELRERO_V31_1_HatchPetResultInfo();
            Serializer.LoadMessage(stream, resultList_message);
            resultList.Add(resultList_message);
        }
        cash = Serializer.LoadUInt(stream);
        petEvtType = Serializer.LoadSByte(stream);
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
