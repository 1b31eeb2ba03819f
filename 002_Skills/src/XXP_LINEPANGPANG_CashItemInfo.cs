/*
 * Describes one cash item entry: a UTF-8 itemCode string, then count and bonusCount, then priceJPY
 * and priceUSD. The optional message ID header comes first. Because the string's encoded size
 * depends on its content, GetLength gives different totals for different instances, unlike the
 * purely numeric messages. Save and Load visit the fields in one fixed order, which the peer must
 * share.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_CashItemInfo : XDR.IMessage
{
    public const int nMsgID = 182178234;

    private bool bSubMessageFlag;

    /// <summary>
    /// All three methods name UTF-8 for this field. If the encoding passed to GetStringLength,
    /// SaveString or LoadString differs between them, the computed length and the bytes no longer
    /// match what the peer reads.
    /// </summary>
    public string itemCode;

    public ushort count;

    public ushort bonusCount;

    /// <summary>
    /// priceJPY is an unsigned 32-bit integer, while priceUSD travels as a double. The two prices
    /// therefore use different number formats on the wire.
    /// </summary>
    public uint priceJPY;

    public double priceUSD;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_CashItemInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_CashItemInfo";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // This is the only term whose size depends on the data: a longer itemCode makes the whole
        // message longer.
        num += XDR.Translator.Serializer.GetStringLength(this.itemCode, "utf-8");
        num += XDR.Translator.Serializer.GetUShortLength(this.count);
        num += XDR.Translator.Serializer.GetUShortLength(this.bonusCount);
        num += XDR.Translator.Serializer.GetUIntLength(this.priceJPY);
        return num + XDR.Translator.Serializer.GetDoubleLength(this.priceUSD);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveString(stream, this.itemCode, "utf-8");
        XDR.Translator.Serializer.SaveUShort(stream, this.count);
        XDR.Translator.Serializer.SaveUShort(stream, this.bonusCount);
        XDR.Translator.Serializer.SaveUInt(stream, this.priceJPY);
        XDR.Translator.Serializer.SaveDouble(stream, this.priceUSD);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_CashItemInfo.Load() - Invalid message identifier");
            }
        }
        // The string is read first, so everything after it depends on its encoded length having
        // been read correctly.
        this.itemCode = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.count = XDR.Translator.Serializer.LoadUShort(stream);
        this.bonusCount = XDR.Translator.Serializer.LoadUShort(stream);
        this.priceJPY = XDR.Translator.Serializer.LoadUInt(stream);
        this.priceUSD = XDR.Translator.Serializer.LoadDouble(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
