/*
 * Request message whose only field is userNo, a long, preceded by a big-endian 4-byte identifier
 * unless the sub-message flag is set; GetLength, Save and Load all apply that same rule.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_1_HatchPetGoldCashToS : IMessage
{
    public const int nMsgID = 108788490;
    private bool bSubMessageFlag = false;
    public long userNo = 0;

    public XXP_TELRERO_V31_1_HatchPetGoldCashToS()
    {
        this.bSubMessageFlag = false;
    }
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_TELRERO_V31_1_HatchPetGoldCashToS";
    }
    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        // With the flag false, the size is the identifier's length plus the long's length; with it
        // true, only the long is counted.
        nSize += Serializer.GetLongLength(userNo);
        return nSize;
    }
    public override void Save(BinaryWriter stream) 
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // Written right after the header, so Load finds it at the same position.
        Serializer.SaveLong(stream, userNo);
    }
    public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            // A stream that starts with another message's identifier throws XDRException here and
            // leaves userNo unchanged.
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V31_1_HatchPetGoldCashToS.nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V31_1_HatchPetGoldCashToS.Load() - Invalid message identifier");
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
}
