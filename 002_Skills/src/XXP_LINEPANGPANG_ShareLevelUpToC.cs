/*
 * Serializes errCode and then friendIndex after an optional 4-byte big-endian message ID.
 * GetLength, Save and Load each check the sub-message flag before handling the header, then
 * process the two fields in the same order. Load throws when the leading ID is not nMsgID.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_ShareLevelUpToC : XDR.IMessage
{
    public const int nMsgID = 159045018;

    private bool bSubMessageFlag;

    public int errCode;

    /// <summary>
    /// friendIndex is unsigned 32-bit, the same type as the friendIndex in ShareLevelUpToS.
    /// </summary>
    public uint friendIndex;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_ShareLevelUpToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_ShareLevelUpToC";
    }

    /// <summary>
    /// The result must match Save byte for byte, counting the header term only when the flag is
    /// false.
    /// </summary>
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

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveUInt(stream, this.friendIndex);
    }

    /// <summary>
    /// When the flag is false, the 4-byte ID is consumed and checked before either field. If the
    /// check fails, errCode and friendIndex keep their earlier values.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_ShareLevelUpToC.Load() - Invalid message identifier");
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
