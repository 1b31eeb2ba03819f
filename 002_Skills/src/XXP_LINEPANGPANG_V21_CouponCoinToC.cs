/*
 * Serializes three numbers, cash, popupType and rewardParam, as one binary record, optionally led
 * by the message ID. GetLength adds up the sizes, Save writes the values and Load reads them back,
 * all in the same fixed order, so a field reordered in one method misaligns the rest.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V21_CouponCoinToC : IMessage
{
    public const int nMsgID = 162619594;
    private bool bSubMessageFlag;
    public uint cash;
    public int popupType;
    public int rewardParam;
    public XXP_LINEPANGPANG_V21_CouponCoinToC()
    {
        bSubMessageFlag = false;
    }

    // @Override
    public override int GetID()
    {
        return nMsgID;
    }

    // @Override
    public override string GetName()
    {
        return ("XXP_LINEPANGPANG_V21_CouponCoinToC");
    }

    // @Override
    public override int GetLength()
    {
        int nLength = 0;

        if (bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetUIntLength(cash);
        nLength += Serializer.GetIntLength(popupType);
        nLength += Serializer.GetIntLength(rewardParam);

        return nLength;
    }

    // @Override
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            // The ID is written big-endian and only when the sub-message flag is false. Load
            // checks for it under the same condition.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveUInt(stream, cash);
        Serializer.SaveInt(stream, popupType);
        Serializer.SaveInt(stream, rewardParam);
    }

    // @Override
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A record whose first four bytes decode to another ID is rejected with XDRException
            // before any field is read.
            if (nTemp != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V21_CouponCoinToC.Load() - Invalid message identifier");
            }
        }

        // Reads follow Save's order: the unsigned cash first, then the two signed ints.
        cash = Serializer.LoadUInt(stream);
        popupType = Serializer.LoadInt(stream);
        rewardParam = Serializer.LoadInt(stream);
    }

    // @Override
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // @Override
    public override bool GetSubMessageFlag()
    {
        return (bSubMessageFlag);
    }

};
