/*
 * Encodes a long followed by two UTF-8 strings, behind an optional ID header. This type also
 * appears as an element of CashGiftFriendListToC, whose Save and Load hand each instance to
 * Serializer.SaveMessage and Serializer.LoadMessage.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

///
/// 메시지 XXP_LINEPANGPANG_V24_CashGiftFriendInfo  64208890
///
public sealed class XXP_LINEPANGPANG_V24_CashGiftFriendInfo : IMessage
{
    public const int nMsgID = 64208890;
    #region attribute field
    public long userNo;
    public string nick;
    public string photoURL;
    #endregion

    private bool bSubMessageFlag;

    public XXP_LINEPANGPANG_V24_CashGiftFriendInfo()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V24_CashGiftFriendInfo";
    }

    public override int GetLength()
    {
        int dataSize = 0;
        if (!bSubMessageFlag)
        {
            dataSize += Serializer.GetIntLength(nMsgID);
        }
        dataSize += Serializer.GetLongLength(this.userNo);
        // The same "utf-8" name is passed here, to SaveString and to LoadString, so the counted
        // length matches the bytes written and the decoded text matches the text encoded.
        dataSize += Serializer.GetStringLength(this.nick, "utf-8");
        dataSize += Serializer.GetStringLength(this.photoURL, "utf-8");
        return dataSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, this.userNo);
        // The strings follow userNo directly, with no padding between fields.
        Serializer.SaveString(stream, this.nick, "utf-8");
        Serializer.SaveString(stream, this.photoURL, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_CashGiftFriendInfo.Load() - Invalid message identifier");
            }
        }
        this.userNo = Serializer.LoadLong(stream);
        // nick is read before photoURL, in the same order Save writes them.
        this.nick = Serializer.LoadString(stream, "utf-8");
        this.photoURL = Serializer.LoadString(stream, "utf-8");
    }


    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
