/*
 * Carries a single errCode after an optional 4-byte big-endian message ID. With the sub-message
 * flag false, the body is the header followed by errCode. With the flag true, it is errCode alone,
 * so the writer and the reader must agree on the flag.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_ShareChangedRankingToC : XDR.IMessage
{
    public const int nMsgID = 180654746;

    private bool bSubMessageFlag;

    public int errCode;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_ShareChangedRankingToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_ShareChangedRankingToC";
    }

    /// <summary>
    /// GetLength returns GetIntLength of the ID only when the flag is false, plus GetIntLength of
    /// errCode. This mirrors the two writes that Save can make.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        return num + XDR.Translator.Serializer.GetIntLength(this.errCode);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
    }

    /// <summary>
    /// A header mismatch throws before errCode is assigned, so the previous value stays in place.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_ShareChangedRankingToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
