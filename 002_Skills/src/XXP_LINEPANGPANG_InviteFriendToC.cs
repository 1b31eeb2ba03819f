/*
 * Serializes errCode, friendIndex and hp in that order after an optional 4-byte big-endian message
 * ID. The sub-message flag decides whether the ID is present, and GetLength, Save and Load all
 * test it in the same way. Load rejects a stream whose leading ID differs from nMsgID before it
 * touches any field.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_InviteFriendToC : XDR.IMessage
{
    public const int nMsgID = 53020026;

    private bool bSubMessageFlag;

    public int errCode;

    /// <summary>
    /// friendIndex is unsigned 32-bit here, the same type as in InviteFriendToS, so the value can
    /// pass between the two messages without conversion.
    /// </summary>
    public uint friendIndex;

    public ushort hp;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_InviteFriendToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_InviteFriendToC";
    }

    /// <summary>
    /// The terms follow the order Save writes in. A new field must be added here, in Save and in
    /// Load at the same position, or the length no longer matches the bytes.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetIntLength(this.errCode);
        num += XDR.Translator.Serializer.GetUIntLength(this.friendIndex);
        return num + XDR.Translator.Serializer.GetUShortLength(this.hp);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveUInt(stream, this.friendIndex);
        XDR.Translator.Serializer.SaveUShort(stream, this.hp);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_InviteFriendToC.Load() - Invalid message identifier");
            }
        }
        // If errCode is read in the wrong order, the bytes that belong to friendIndex and hp shift
        // as well.
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.friendIndex = XDR.Translator.Serializer.LoadUInt(stream);
        this.hp = XDR.Translator.Serializer.LoadUShort(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
