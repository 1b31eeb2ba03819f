/*
 * Wraps one unsigned value, remainSec, as a binary record, optionally preceded by the message ID.
 * GetLength, Save and Load each handle the ID only when the sub-message flag is false, then the
 * single remainSec value.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC : IMessage
{
    public const int nMsgID = 91641306;
    private bool bSubMessageFlag;
    public uint remainSec;
    public XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC()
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
        return ("XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC");
    }

    // @Override
    public override int GetLength()
    {
        int nLength = 0;

        if (bSubMessageFlag == false)
        {
            // Counting the ID here must mirror Save, which writes it under the same flag check.
            // Otherwise the reported length differs from the bytes written.
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetUIntLength(remainSec);

        return nLength;
    }

    // @Override
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveUInt(stream, remainSec);
    }

    // @Override
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            // The ID is read as a big-endian Int32 and compared with nMsgID. A mismatch throws
            // XDRException and remainSec keeps its prior value.
            int nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V21_CouponGiftMailLeftTimeToC.Load() - Invalid message identifier");
            }
        }

        remainSec = Serializer.LoadUInt(stream);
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
