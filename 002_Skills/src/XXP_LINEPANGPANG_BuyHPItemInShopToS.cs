/*
 * Serializes two 64-bit fields, userNo followed by itemCode, after an optional big-endian message
 * ID. The sub-message flag decides in all three of GetLength, Save and Load whether that 4-byte ID
 * is present, so the writer and the reader must set it the same way.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_BuyHPItemInShopToS : XDR.IMessage
{
    public const int nMsgID = 3284810;

    private bool bSubMessageFlag;

    public long userNo;

    /// <summary>
    /// In this message itemCode is a 64-bit integer. It has the same type as itemCode in the HP
    /// item entries, not the string itemCode used in the cash item entries.
    /// </summary>
    public long itemCode;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_BuyHPItemInShopToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_BuyHPItemInShopToS";
    }

    /// <summary>
    /// The header term is skipped when the flag is set, which mirrors Save. If this method and Save
    /// disagree, any length-based framing goes wrong.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetLongLength(this.userNo);
        return num + XDR.Translator.Serializer.GetLongLength(this.itemCode);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        XDR.Translator.Serializer.SaveLong(stream, this.itemCode);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_BuyHPItemInShopToS.Load() - Invalid message identifier");
            }
        }
        // userNo must be read before itemCode. Both are 64-bit, so swapping them would still parse
        // but would silently exchange the two values.
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.itemCode = XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
