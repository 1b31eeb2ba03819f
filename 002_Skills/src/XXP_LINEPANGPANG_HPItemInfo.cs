/*
 * Holds one HP item entry with a 64-bit itemCode, a 16-bit count and a 32-bit price_cash, written
 * in that order. HPShopToC keeps a list of these entries and passes each one to the serializer's
 * SaveMessage and LoadMessage. Like the standalone messages, an entry writes its 4-byte ID header
 * only while its sub-message flag is false.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_HPItemInfo : XDR.IMessage
{
    public const int nMsgID = 131831610;

    private bool bSubMessageFlag;

    public long itemCode;

    public ushort count;

    public uint price_cash;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    /// <summary>
    /// A new instance starts with the flag false. HPShopToC.Load builds each list entry this way
    /// before handing it to LoadMessage.
    /// </summary>
    public XXP_LINEPANGPANG_HPItemInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_HPItemInfo";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetLongLength(this.itemCode);
        num += XDR.Translator.Serializer.GetUShortLength(this.count);
        // Contributes the item's share to HPShopToC.GetLength, which adds up GetMessageLength over
        // every entry.
        return num + XDR.Translator.Serializer.GetUIntLength(this.price_cash);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.itemCode);
        XDR.Translator.Serializer.SaveUShort(stream, this.count);
        XDR.Translator.Serializer.SaveUInt(stream, this.price_cash);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_HPItemInfo.Load() - Invalid message identifier");
            }
        }
        // Whether the header check above runs depends on the flag the entry has at load time. If
        // the entry and the stream disagree, the fields here come out misaligned.
        this.itemCode = XDR.Translator.Serializer.LoadLong(stream);
        this.count = XDR.Translator.Serializer.LoadUShort(stream);
        this.price_cash = XDR.Translator.Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
