/*
 * Encodes a message that carries a single long, userNo, behind the optional 4-byte big-endian ID
 * header that the sub-message flag controls. Its GetLength, Save and Load follow the same pattern
 * as the other messages.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

///
/// 메시지 XXP_LINEPANGPANG_V24_CashGiftFriendListToS  71271274
///
public sealed class XXP_LINEPANGPANG_V24_CashGiftFriendListToS : IMessage
{
    public const int nMsgID = 71271274;
    #region attribute field
    public long userNo;
    #endregion

    private bool bSubMessageFlag;

    public XXP_LINEPANGPANG_V24_CashGiftFriendListToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V24_CashGiftFriendListToS";
    }

    public override int GetLength()
    {
        int dataSize = 0;
        if (!bSubMessageFlag)
        {
            // The header is counted only when the flag is false, which is the same condition Save
            // uses to write it.
            dataSize += Serializer.GetIntLength(nMsgID);
        }
        dataSize += Serializer.GetLongLength(this.userNo);
        return dataSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, this.userNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                // A wrong header throws XDRException, and userNo is left unchanged.
                throw new XDRException("XXP_LINEPANGPANG_V24_CashGiftFriendListToS.Load() - Invalid message identifier");
            }
        }
        this.userNo = Serializer.LoadLong(stream);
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
