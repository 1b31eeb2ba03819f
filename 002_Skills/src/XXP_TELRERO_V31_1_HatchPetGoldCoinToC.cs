/*
 * Encodes a hatch result reply that has a uint coin field where the cash replies have cash. The
 * order is: optional identifier, errCode, a 4-byte entry count, the
 * XXP_TELRERO_V31_1_HatchPetResultInfo entries, coin, then petEvtType. Save writes, Load reads and
 * GetLength counts the fields in exactly this order. Each of the three drops the identifier when
 * the sub-message flag is true.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_1_HatchPetGoldCoinToC : IMessage
{
    public const int nMsgID = 128638506;
    private bool bSubMessageFlag = false;
    public int errCode = 0;
    public List<XXP_TELRERO_V31_1_HatchPetResultInfo> resultList = new List<XXP_TELRERO_V31_1_HatchPetResultInfo>();
    public uint coin = 0;
    public sbyte petEvtType = 0;

    public XXP_TELRERO_V31_1_HatchPetGoldCoinToC()
    {
        this.bSubMessageFlag = false;
    }
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_TELRERO_V31_1_HatchPetGoldCoinToC";
    }
    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetIntLength(errCode);
        // Counts the Int32 that comes before the entries; an empty list still costs these four
        // bytes.
        nSize += 4;
        foreach (IMessage resultList_message in resultList)
        {
            // Each entry's size comes from Serializer.GetMessageLength, so the total grows with
            // both the number of entries and each entry's own length.
            nSize += Serializer.GetMessageLength(resultList_message);
        }
        nSize += Serializer.GetUIntLength(coin);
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
        // The count is written before the entries because Load needs it to know how many
        // HatchPetResultInfo objects to build.
        stream.Write(IPAddress.HostToNetworkOrder(resultList.Count));
        foreach (IMessage resultList_message in resultList)
        {
            Serializer.SaveMessage(stream, resultList_message);
        }
        Serializer.SaveUInt(stream, coin);
        Serializer.SaveSByte(stream, petEvtType);
    }
    public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Checked only in standalone mode; a different identifier throws XDRException before
            // errCode is read.
            if (nMsgID != XXP_TELRERO_V31_1_HatchPetGoldCoinToC.nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V31_1_HatchPetGoldCoinToC.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream);
        // Earlier entries are dropped, so the list holds only what this message contained.
        resultList.Clear();
        int resultList_count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < resultList_count; i++)
        {
            XXP_TELRERO_V31_1_HatchPetResultInfo resultList_message = new XXP_TELRERO_V31_1_HatchPetResultInfo();
            Serializer.LoadMessage(stream, resultList_message);
            resultList.Add(resultList_message);
        }
        coin = Serializer.LoadUInt(stream);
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
