/*
 * Request carrying a single long, userNo, after an optional big-endian identifier; the sub-message
 * flag removes that identifier from the length, the written bytes and the read check alike.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_1_HatchPetGoldCoinToS : IMessage
{
    public const int nMsgID = 108293802;
    /// <summary>
    /// Must hold the same value on the sending and the receiving side; otherwise Load reads the
    /// first four bytes of userNo as an identifier, or reads the identifier as part of userNo.
    /// </summary>
    private bool bSubMessageFlag = false;
    public long userNo = 0;

    public XXP_TELRERO_V31_1_HatchPetGoldCoinToS()
    {
        this.bSubMessageFlag = false;
    }
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_TELRERO_V31_1_HatchPetGoldCoinToS";
    }
    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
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
            // Converted from network order before the comparison, so the check matches the
            // big-endian value that Save writes.
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V31_1_HatchPetGoldCoinToS.nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V31_1_HatchPetGoldCoinToS.Load() - Invalid message identifier");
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
