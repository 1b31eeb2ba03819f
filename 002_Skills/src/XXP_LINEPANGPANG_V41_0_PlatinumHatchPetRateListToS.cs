/*
 * Converts a request made of the long userNo to and from a binary stream, with the message ID in
 * front when bSubMessageFlag is false. GetLength, Save and Load check the flag in the same way and
 * handle userNo last, so the declared length follows the same flag setting as Save.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToS
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToS : IMessage
{
    public XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToS()
    {
        this.bSubMessageFlag = false;
    }

    /// <summary>
    /// False after construction, so by default Save writes the ID and Load requires it.
    /// SetSubMessageFlag(true) drops the ID from all three methods.
    /// </summary>
    private bool bSubMessageFlag;

    public long userNo;

    public const int nMsgID = 0xD13B44A;
 #region IMessage Members
    public override int GetID()
    {
        return nMsgID; 
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToS";
    }

    public override int GetLength()
    {
        int nLength = 0;
        
        if (!bSubMessageFlag)
        {
            // Message ID : int 32byte
            nLength += Serializer.GetIntLength(nMsgID);
        }
        
        nLength += Serializer.GetLongLength(userNo);
        
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // Message ID : int 32byte
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        
        Serializer.SaveLong(stream, userNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message ID : int 32byte
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // The comparison happens after NetworkToHostOrder, so it matches the big-endian ID
            // that Save writes.
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToS.Load() - Invalid message identifier");
            }
        }
        
        userNo = Serializer.LoadLong(stream);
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
