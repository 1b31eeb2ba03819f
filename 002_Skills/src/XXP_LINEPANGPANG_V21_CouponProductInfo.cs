/*
 * Holds one product entry, an item code string and two price values, and converts it to and from a
 * binary record. The string is measured, written and read as UTF-8, with the same encoding name in
 * all three methods. It is followed by an unsigned int and a double, in that order.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V21_CouponProductInfo : IMessage
{
    public const int nMsgID = 101738682;
    private bool bSubMessageFlag;
    public string itemCode;
    public uint priceJPY;
    public double priceUSD;
    public XXP_LINEPANGPANG_V21_CouponProductInfo()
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
        return ("XXP_LINEPANGPANG_V21_CouponProductInfo");
    }

    // @Override
    public override int GetLength()
    {
        int nLength = 0;

        if (bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        // The encoding name is passed because the string's stored size depends on it. Save and
        // Load name the same encoding so the bytes read back match those written.
        nLength += Serializer.GetStringLength(itemCode, "utf-8");
        nLength += Serializer.GetUIntLength(priceJPY);
        nLength += Serializer.GetDoubleLength(priceUSD);

        return nLength;
    }

    // @Override
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveString(stream, itemCode, "utf-8");
        Serializer.SaveUInt(stream, priceJPY);
        Serializer.SaveDouble(stream, priceUSD);
    }

    // @Override
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V21_CouponProductInfo.Load() - Invalid message identifier");
            }
        }

        itemCode = Serializer.LoadString(stream, "utf-8");
        priceJPY = Serializer.LoadUInt(stream);
        // The double is read last, matching Save. Load does not reset fields before reading, so on
        // a failed ID check the old values remain.
        priceUSD = Serializer.LoadDouble(stream);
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
