/*
 * Converts a reply holding an error code and a list of XXP_TELRERO_V41_0_GotchaPetInfo messages to
 * and from a binary stream. GetLength, Save and Load visit the fields in one fixed order: the
 * optional message ID, errCode, a big-endian element count, then each element through the
 * Serializer message helpers. Both sides must use the same sub-message flag, since it decides
 * whether the leading ID is present.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// XXP_LINEPANGPANG_V41_0_GoldHatchPetRateListToC
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_GoldHatchPetRateListToC : IMessage
{
    public XXP_LINEPANGPANG_V41_0_GoldHatchPetRateListToC()
    {
        this.bSubMessageFlag = false;
    }

    private bool bSubMessageFlag;

    public int errCode;

    public List<XXP_TELRERO_V41_0_GotchaPetInfo> petinfoList = new List<XXP_TELRERO_V41_0_GotchaPetInfo>();

    public const int nMsgID = 0x8946E5A;
 #region IMessage Members
    public override int GetID()
    {
        return nMsgID; 
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V41_0_GoldHatchPetRateListToC";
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
        
        // Covers the element count, which Save writes with BinaryWriter.Write on an int and so
        // always takes 4 bytes. An empty list still adds these 4.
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

        // The count is written big-endian so Load can undo it with NetworkToHostOrder. With 2
        // entries the stream holds the count 2 followed by the two serialized messages.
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
                throw new XDRException("XXP_LINEPANGPANG_V41_0_GoldHatchPetRateListToC.Load() - Invalid message identifier");
            }
        }
        
        errCode = Serializer.LoadInt(stream);
        
        int petinfoListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // Clearing first makes Load replace, not append, on a reused instance. A count of zero or
        // below skips the loop and leaves the list empty.
        petinfoList.Clear();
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
