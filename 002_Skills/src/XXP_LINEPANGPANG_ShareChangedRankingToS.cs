/*
 * Serializes two 64-bit fields, userNo and then friendUserNo, after an optional big-endian message
 * ID. The sub-message flag is tested in the same way in GetLength, Save and Load, so the computed
 * length always matches the bytes written. Because both fields have the same type, only agreement
 * on order keeps them from being exchanged.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_ShareChangedRankingToS : XDR.IMessage
{
    public const int nMsgID = 46932730;

    private bool bSubMessageFlag;

    public long userNo;

    public long friendUserNo;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_ShareChangedRankingToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_ShareChangedRankingToS";
    }

    /// <summary>
    /// The header term is counted only when the flag is false. If it were counted when Save skips
    /// the header, the reported length would exceed the bytes actually written.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetLongLength(this.userNo);
        return num + XDR.Translator.Serializer.GetLongLength(this.friendUserNo);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            // HostToNetworkOrder makes BinaryWriter's little-endian write produce big-endian
            // bytes, which NetworkToHostOrder in Load reverses.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        XDR.Translator.Serializer.SaveLong(stream, this.friendUserNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_ShareChangedRankingToS.Load() - Invalid message identifier");
            }
        }
        // The fields are read in Save's order. Both are long, so a reordering would not be
        // detected.
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.friendUserNo = XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
