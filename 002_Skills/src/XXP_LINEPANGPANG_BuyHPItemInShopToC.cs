/*
 * Carries errCode, hp, cash and buyCount in a fixed order with no field tags. Load therefore
 * relies entirely on reading them in the sequence Save wrote them. An optional 4-byte ID header,
 * controlled by the sub-message flag, comes before the body: Save writes it, Load validates it and
 * GetLength includes it.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_BuyHPItemInShopToC : XDR.IMessage
{
    public const int nMsgID = 88007770;

    private bool bSubMessageFlag;

    public int errCode;

    public ushort hp;

    /// <summary>
    /// cash is unsigned 32-bit and buyCount unsigned 16-bit. Changing either type changes the byte
    /// layout, so the peer must change in the same way.
    /// </summary>
    public uint cash;

    public ushort buyCount;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_BuyHPItemInShopToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_BuyHPItemInShopToC";
    }

    /// <summary>
    /// The sum must match exactly what Save writes, counting the header only when the flag is
    /// false. A new field needs a matching term here plus matching steps in Save and Load, at the
    /// same position in all three.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetIntLength(this.errCode);
        num += XDR.Translator.Serializer.GetUShortLength(this.hp);
        num += XDR.Translator.Serializer.GetUIntLength(this.cash);
        return num + XDR.Translator.Serializer.GetUShortLength(this.buyCount);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveUShort(stream, this.hp);
        XDR.Translator.Serializer.SaveUInt(stream, this.cash);
        XDR.Translator.Serializer.SaveUShort(stream, this.buyCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_BuyHPItemInShopToC.Load() - Invalid message identifier");
            }
        }
        // Reading in the same order as Save is required, because a reordering on either side
        // shifts every later value.
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.hp = XDR.Translator.Serializer.LoadUShort(stream);
        this.cash = XDR.Translator.Serializer.LoadUInt(stream);
        this.buyCount = XDR.Translator.Serializer.LoadUShort(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
