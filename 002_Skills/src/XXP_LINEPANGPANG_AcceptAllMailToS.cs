/*
 * Serializes a message whose only body field is the 64-bit userNo, with an optional 4-byte message
 * ID in network byte order in front of it. GetLength, Save and Load test the sub-message flag in
 * the same way before they handle userNo, so the computed size and the bytes stay in step.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_AcceptAllMailToS : XDR.IMessage
{
    public const int nMsgID = 175329226;

    private bool bSubMessageFlag;

    public long userNo;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_AcceptAllMailToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_AcceptAllMailToS";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        return num + XDR.Translator.Serializer.GetLongLength(this.userNo);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            // HostToNetworkOrder swaps the int to big-endian. BinaryWriter writes little-endian,
            // so after the swap the most significant byte goes out first.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // ReadInt32 followed by NetworkToHostOrder undoes the swap that Save applied, so the
            // value equals nMsgID only when the peer wrote the same constant.
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_AcceptAllMailToS.Load() - Invalid message identifier");
            }
        }
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
