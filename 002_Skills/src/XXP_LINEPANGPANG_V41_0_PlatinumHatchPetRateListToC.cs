/*
 * Converts a reply holding errCode and a count-prefixed list of XXP_TELRERO_V41_0_GotchaPetInfo
 * messages to and from a binary stream. The layout is the same as the gold rate-list reply. When
 * the flag is false, only nMsgID, checked in Load, tells the two apart on the wire. GetLength,
 * Save and Load share one field order.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToC
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToC : IMessage
{
    public XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToC()
    {
        this.bSubMessageFlag = false;
    }

    private bool bSubMessageFlag;

    public int errCode;

    public List<XXP_TELRERO_V41_0_GotchaPetInfo> petinfoList = new List<XXP_TELRERO_V41_0_GotchaPetInfo>();

    public const int nMsgID = 0x26413BA;
 #region IMessage Members
    public override int GetID()
    {
        return nMsgID; 
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToC";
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
        
        // The list count takes 4 bytes because Save emits it with BinaryWriter.Write on an int.
        // The elements then add their GetMessageLength values, so 2 entries give 4 plus two such
        // lengths.
        nLength += 4;
        foreach (IMessage msg in petinfoList)
				{
				    nLength += Serializer.GetMessageLength(msg);
				}
        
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

        // The big-endian count goes first, then each element in list order. Load rebuilds the list
        // in that same order.
        stream.Write(IPAddress.HostToNetworkOrder(petinfoList.Count));
        foreach (IMessage msg in petinfoList)
				{
				    Serializer.SaveMessage(stream, msg);
				}
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message ID : int 32byte
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToC.Load() - Invalid message identifier");
            }
        }
        
        errCode = Serializer.LoadInt(stream);
        
        int petinfoListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        petinfoList.Clear();
        // Each element is a new instance filled by Serializer.LoadMessage before it is added. A
        // count of zero or below yields an empty list after the Clear above.
        for (int i = 0; i < petinfoListCount; ++i)
				{
				    XXP_TELRERO_V41_0_GotchaPetInfo tmp = new XXP_TELRERO_V41_0_GotchaPetInfo();
				    Serializer.LoadMessage(stream, tmp);
				    petinfoList.Add(tmp);
				}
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
