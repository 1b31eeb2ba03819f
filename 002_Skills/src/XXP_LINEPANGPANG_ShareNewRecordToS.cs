/*
 * Serializes userNo, friendUserNo and friendIndex after an optional big-endian message ID.
 * GetLength, Save and Load all follow this same order and test the sub-message flag in the same
 * way. As a result, the reported length matches the bytes Save writes, and Load consumes exactly
 * those bytes.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_ShareNewRecordToS : XDR.IMessage
{
    public const int nMsgID = 166475386;

    private bool bSubMessageFlag;

    public long userNo;

    public long friendUserNo;

    /// <summary>
    /// friendIndex is unsigned 32-bit, matching the friendIndex in ShareNewRecordToC.
    /// </summary>
    public uint friendIndex;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_ShareNewRecordToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_ShareNewRecordToS";
    }

    /// <summary>
    /// When the flag is set, the header term is left out, in step with Save, which then writes no
    /// ID.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetLongLength(this.userNo);
        num += XDR.Translator.Serializer.GetLongLength(this.friendUserNo);
        return num + XDR.Translator.Serializer.GetUIntLength(this.friendIndex);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        XDR.Translator.Serializer.SaveLong(stream, this.friendUserNo);
        XDR.Translator.Serializer.SaveUInt(stream, this.friendIndex);
    }

    /// <summary>
    /// Load validates the header before reading any field, so a mismatched ID leaves the object's
    /// values unchanged.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_ShareNewRecordToS.Load() - Invalid message identifier");
            }
        }
        // userNo and friendUserNo are both long. Reading them in a different order than Save would
        // exchange them without any error.
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.friendUserNo = XDR.Translator.Serializer.LoadLong(stream);
        this.friendIndex = XDR.Translator.Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
