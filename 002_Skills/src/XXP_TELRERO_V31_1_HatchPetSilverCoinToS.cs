/*
 * Request made of a long userNo with an optional big-endian identifier in front; GetLength, Save
 * and Load all include that identifier only while the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_1_HatchPetSilverCoinToS : IMessage
{
    public const int nMsgID = 25551034;
    private bool bSubMessageFlag = false;
    public long userNo = 0;

    public XXP_TELRERO_V31_1_HatchPetSilverCoinToS()
    {
        this.bSubMessageFlag = false;
    }
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_TELRERO_V31_1_HatchPetSilverCoinToS";
    }
    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        // Only userNo is counted after the optional header, matching the single value that Save
        // writes.
        nSize += Serializer.GetLongLength(userNo);
        return nSize;
    }
    public override void Save(BinaryWriter stream) 
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, userNo);
    }
    public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            // Read and compared only in standalone mode; any other value throws XDRException and
            // userNo keeps its old value.
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V31_1_HatchPetSilverCoinToS.nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V31_1_HatchPetSilverCoinToS.Load() - Invalid message identifier");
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
