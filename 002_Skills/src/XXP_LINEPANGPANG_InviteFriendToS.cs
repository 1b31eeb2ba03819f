/*
 * Serializes userNo, friendUserNo and friendIndex after an optional big-endian ID header. Two
 * 64-bit fields sit next to each other, so an order mismatch between writer and reader would not
 * throw; it would only exchange the two values. GetLength, Save and Load each handle the flag and
 * the fields identically.
 */
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_InviteFriendToS : XDR.IMessage
{
    public const int nMsgID = 237771674;

    private bool bSubMessageFlag;

    public long userNo;

    public long friendUserNo;

    /// <summary>
    /// friendIndex is unsigned 32-bit, matching the friendIndex field of InviteFriendToC.
    /// </summary>
    public uint friendIndex;

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_InviteFriendToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_InviteFriendToS";
    }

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

    /// <summary>
    /// When the flag is false, the ID is written as a raw big-endian int through BinaryWriter, and
    /// every field after it goes through the serializer.
    /// </summary>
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
                throw new XDR.XDRException("XXP_LINEPANGPANG_InviteFriendToS.Load() - Invalid message identifier");
            }
        }
        // userNo has to be read before friendUserNo, in the order Save wrote them.
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.friendUserNo = XDR.Translator.Serializer.LoadLong(stream);
        this.friendIndex = XDR.Translator.Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
