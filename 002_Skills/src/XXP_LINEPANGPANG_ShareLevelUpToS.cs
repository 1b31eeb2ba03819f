/*
 * Serializes userNo, friendUserNo and friendIndex in that order after an optional big-endian ID
 * header. The sub-message flag controls the header in GetLength, Save and Load alike. The layout
 * has no field tags, so the peer has to read exactly these types in exactly this sequence.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_ShareLevelUpToS : XDR.IMessage
{
    public const int nMsgID = 158001738;

    private bool bSubMessageFlag;

    public long userNo;

    public long friendUserNo;

    /// <summary>
    /// friendIndex is unsigned 32-bit, matching the friendIndex in ShareLevelUpToC.
    /// </summary>
    public uint friendIndex;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_ShareLevelUpToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_ShareLevelUpToS";
    }

    /// <summary>
    /// The terms mirror Save's writes one for one. A new field needs a term here and a read in Load
    /// at the same position.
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

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_ShareLevelUpToS.Load() - Invalid message identifier");
            }
        }
        // The two long fields come first and in Save's order, because a swap would go undetected.
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.friendUserNo = XDR.Translator.Serializer.LoadLong(stream);
        this.friendIndex = XDR.Translator.Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
