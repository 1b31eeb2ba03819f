/*
 * Encodes a message of five scalar fields, four longs with one uint between them, behind an
 * optional 4-byte big-endian ID header. GetLength, Save and Load walk the fields in the same
 * order. The sub-message flag, which starts false, removes the header from all three at once when
 * it is set.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

///
/// 메시지 XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToS  130979898
///
public sealed class XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToS : IMessage
{
    public const int nMsgID = 130979898;
    #region attribute field
    public long userNo;
    public uint mailIndex;
    public long mailID;
    public long sendUserNo;
    public long recvUserNo;
    #endregion

    private bool bSubMessageFlag;

    public XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToS";
    }

    public override int GetLength()
    {
        int dataSize = 0;
        if (!bSubMessageFlag)
        {
            dataSize += Serializer.GetIntLength(nMsgID);
        }
        // The sum mixes long and uint lengths in field order; the order does not matter for the
        // total, but it has to match the order used in Save and Load.
        dataSize += Serializer.GetLongLength(this.userNo);
        dataSize += Serializer.GetUIntLength(this.mailIndex);
        dataSize += Serializer.GetLongLength(this.mailID);
        dataSize += Serializer.GetLongLength(this.sendUserNo);
        dataSize += Serializer.GetLongLength(this.recvUserNo);
        return dataSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, this.userNo);
        // mailIndex is a uint placed between longs, so moving it changes where every following
        // long begins on the wire.
        Serializer.SaveUInt(stream, this.mailIndex);
        Serializer.SaveLong(stream, this.mailID);
        Serializer.SaveLong(stream, this.sendUserNo);
        Serializer.SaveLong(stream, this.recvUserNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                // The exception is thrown before any field is read, so the instance keeps its
                // earlier values.
                throw new XDRException("XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToS.Load() - Invalid message identifier");
            }
        }
        this.userNo = Serializer.LoadLong(stream);
        this.mailIndex = Serializer.LoadUInt(stream);
        this.mailID = Serializer.LoadLong(stream);
        this.sendUserNo = Serializer.LoadLong(stream);
        // This is the last field read; nothing checks for trailing bytes after it.
        this.recvUserNo = Serializer.LoadLong(stream);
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
