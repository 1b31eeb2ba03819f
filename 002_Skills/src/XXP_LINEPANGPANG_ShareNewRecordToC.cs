/*
 * Serializes errCode and then friendIndex after an optional 4-byte big-endian message ID. The
 * sub-message flag determines in all three of GetLength, Save and Load whether the ID takes part,
 * so it must be set the same way on the writing and the reading side.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_ShareNewRecordToC : XDR.IMessage
{
    public const int nMsgID = 172137226;

    private bool bSubMessageFlag;

    public int errCode;

    /// <summary>
    /// friendIndex is unsigned 32-bit, the same type as the friendIndex in ShareNewRecordToS.
    /// </summary>
    public uint friendIndex;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_ShareNewRecordToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_ShareNewRecordToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetIntLength(this.errCode);
        return num + XDR.Translator.Serializer.GetUIntLength(this.friendIndex);
    }

    /// <summary>
    /// errCode is written before friendIndex. Load reads them back in that same order.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveUInt(stream, this.friendIndex);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The raw int is converted back from network order before the comparison. A mismatch
            // throws before either field changes, although the four header bytes have already been
            // read.
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_ShareNewRecordToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.friendIndex = XDR.Translator.Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
