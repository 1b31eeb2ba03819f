/*
 * Holds the reply to a hatch request as a binary message. Its fields are, in order: an optional
 * big-endian identifier, errCode, a 4-byte count of XXP_TELRERO_V31_1_HatchPetResultInfo entries,
 * the entries themselves, cash as a uint, and petEvtType as an sbyte. GetLength, Save and Load
 * each follow this order. The sub-message flag adds or removes the identifier in all three at
 * once.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_1_HatchPetGoldCashToC : IMessage
{
    public const int nMsgID = 70879018;
    /// <summary>
    /// Set through SetSubMessageFlag before Save or Load when the message is embedded without its
    /// own identifier; the constructor resets it to false.
    /// </summary>
    private bool bSubMessageFlag = false;
    public int errCode = 0;
    public List<XXP_TELRERO_V31_1_HatchPetResultInfo> resultList = new List<XXP_TELRERO_V31_1_HatchPetResultInfo>();
    public uint cash = 0;
    public sbyte petEvtType = 0;

    public XXP_TELRERO_V31_1_HatchPetGoldCashToC()
    {
        this.bSubMessageFlag = false;
    }
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_TELRERO_V31_1_HatchPetGoldCashToC";
    }
    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetIntLength(errCode);
        // Four bytes for the list count, which Save writes directly as an Int32 instead of going
        // through Serializer.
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
        // HostToNetworkOrder puts the count in big-endian order, like the identifier, and Load
        // reverses it with NetworkToHostOrder.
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
            if (nMsgID != XXP_TELRERO_V31_1_HatchPetGoldCashToC.nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V31_1_HatchPetGoldCashToC.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream);
        // Load replaces the list instead of appending to it, so no entries from an earlier Load of
        // this instance survive.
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
