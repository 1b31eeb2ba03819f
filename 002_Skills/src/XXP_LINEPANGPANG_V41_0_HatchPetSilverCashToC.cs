/*
 * Converts a reply holding errCode, a list of XXP_LINEPANGPANG_V41_0_HatchPetResultInfo records,
 * cash and petEvtType to and from a binary stream. GetLength, Save and Load walk these fields in
 * the same order after the optional message ID. The list goes out as a big-endian int count
 * followed by each record through the Serializer message helpers. Because cash and petEvtType
 * follow the list, their position depends on how many records come before them.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC : IMessage
{
    public XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC()
    {
        this.bSubMessageFlag = false;
    }

    private bool bSubMessageFlag;

    public int errCode;

    public List<XXP_LINEPANGPANG_V41_0_HatchPetResultInfo> resultList = new List<XXP_LINEPANGPANG_V41_0_HatchPetResultInfo>();

    public uint cash;

    public sbyte petEvtType;

    public const int nMsgID = 0xC46FFFA;
 #region IMessage Members
    public override int GetID()
    {
        return nMsgID; 
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC";
    }

    public override int GetLength()
    {
        int nLength = 0;
        
        if (!bSubMessageFlag)
        {
            // Message ID : int 32byte
            nLength += Serializer.GetIntLength(nMsgID);
        }
        
        nLength += Serializer.GetIntLength(errCode);
        
        // Adds the 4 bytes of the list count written by stream.Write on an int. With 3 results the
        // list part totals 4 plus the three GetMessageLength values.
        nLength += 4;
        foreach (IMessage msg in resultList)
				{
				    nLength += Serializer.GetMessageLength(msg);
				}
        
        nLength += Serializer.GetUIntLength(cash);
        
        nLength += Serializer.GetSByteLength(petEvtType);
        
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // Message ID : int 32byte
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        
        Serializer.SaveInt(stream, errCode);

        stream.Write(IPAddress.HostToNetworkOrder(resultList.Count));
        foreach (IMessage msg in resultList)
				{
				    Serializer.SaveMessage(stream, msg);
				}

        // cash and petEvtType are written only after the last record, so a reader must consume the
        // whole list before it can reach them.
        Serializer.SaveUInt(stream, cash);

        Serializer.SaveSByte(stream, petEvtType);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message ID : int 32byte
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V41_0_HatchPetSilverCashToC.Load() - Invalid message identifier");
            }
        }
        
        errCode = Serializer.LoadInt(stream);
        
        int resultListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // Cleared before filling, so a reused instance holds only the records from this stream.
        // Each record is a fresh instance loaded by Serializer.LoadMessage.
        resultList.Clear();
        for (int i = 0; i < resultListCount; ++i)
				{
				    XXP_LINEPANGPANG_V41_0_HatchPetResultInfo tmp = new XXP_LINEPANGPANG_V41_0_HatchPetResultInfo();
				    Serializer.LoadMessage(stream, tmp);
				    resultList.Add(tmp);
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
  #endregion

}
