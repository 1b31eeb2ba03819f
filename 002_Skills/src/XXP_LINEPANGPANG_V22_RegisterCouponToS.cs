/*
 * Packs a long userNo and a UTF-8 couponSn string into a binary record and reads them back,
 * optionally led by the message ID. GetLength, Save and Load keep the same order, with the long
 * first and the string second.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V22_RegisterCouponToS : IMessage
{
    public const int nMsgID = 127271786;
    private bool bSubMessageFlag;
    public long userNo;
    public string couponSn;
    public XXP_LINEPANGPANG_V22_RegisterCouponToS()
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
        return ("XXP_LINEPANGPANG_V22_RegisterCouponToS");
    }

    // @Override
    public override int GetLength()
    {
        int nLength = 0;

        if (bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetLongLength(userNo);
        // The UTF-8 encoding name here must match the one in Save and Load, since the string's
        // stored size depends on the encoding.
        nLength += Serializer.GetStringLength(couponSn, "utf-8");

        return nLength;
    }

    // @Override
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveString(stream, couponSn, "utf-8");
    }

    // @Override
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V22_RegisterCouponToS.Load() - Invalid message identifier");
            }
        }

        userNo = Serializer.LoadLong(stream);
        // The string is read with the same encoding it was written in. Load leaves userNo set even
        // if reading the string then fails.
        couponSn = Serializer.LoadString(stream, "utf-8");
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
