/*
 * Reads and writes one message with the fields errCode and hp through GetLength, Save and Load,
 * which all handle the fields in the same order. Unless the sub-message flag is set, a 4-byte
 * big-endian message ID comes before the body. Save writes that ID, Load checks it and GetLength
 * counts it. The bytes carry no field tags, so position alone tells Load which value is which.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_AcceptAllMailToC : XDR.IMessage
{
    /// <summary>
    /// Save writes this value first and Load compares against it, so the peer must use the same
    /// constant for this message.
    /// </summary>
    public const int nMsgID = 71651146;

    /// <summary>
    /// The writer and the reader must agree on this flag. If Save leaves out the header but Load
    /// expects one, Load takes the first four bytes of errCode as the ID and throws.
    /// </summary>
    private bool bSubMessageFlag;

    public int errCode;

    public ushort hp;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_AcceptAllMailToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_AcceptAllMailToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetIntLength(this.errCode);
        return num + XDR.Translator.Serializer.GetUShortLength(this.hp);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveUShort(stream, this.hp);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // On a mismatch the exception leaves errCode and hp unchanged, but the four header
            // bytes have already been read from the stream.
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_AcceptAllMailToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.hp = XDR.Translator.Serializer.LoadUShort(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
