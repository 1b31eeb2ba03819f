/*
 * Encodes a UTF-8 string followed by two uints, behind an optional ID header. GetLength, Save and
 * Load handle the fields in one shared order, and the sub-message flag governs the header in all
 * three.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

///
/// 메시지 XXP_LINEPANGPANG_V24_GiftCoinToC  14710970
///
public sealed class XXP_LINEPANGPANG_V24_GiftCoinToC : IMessage
{
    public const int nMsgID = 14710970;
    #region attribute field
    public string friendNick;
    public uint giftCash;
    public uint cash;
    #endregion

    private bool bSubMessageFlag;

    public XXP_LINEPANGPANG_V24_GiftCoinToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V24_GiftCoinToC";
    }

    public override int GetLength()
    {
        int dataSize = 0;
        if (!bSubMessageFlag)
        {
            dataSize += Serializer.GetIntLength(nMsgID);
        }
        // The string's size depends on its UTF-8 encoding, so this total changes with friendNick's
        // content and is not a fixed number.
        dataSize += Serializer.GetStringLength(this.friendNick, "utf-8");
        dataSize += Serializer.GetUIntLength(this.giftCash);
        dataSize += Serializer.GetUIntLength(this.cash);
        return dataSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The string is written first, so the two uints sit at offsets that depend on the length
        // of the encoded string.
        Serializer.SaveString(stream, this.friendNick, "utf-8");
        Serializer.SaveUInt(stream, this.giftCash);
        Serializer.SaveUInt(stream, this.cash);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_GiftCoinToC.Load() - Invalid message identifier");
            }
        }
        // It is decoded with the same "utf-8" name that Save used, and the read order matches the
        // write order.
        this.friendNick = Serializer.LoadString(stream, "utf-8");
        this.giftCash = Serializer.LoadUInt(stream);
        this.cash = Serializer.LoadUInt(stream);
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
