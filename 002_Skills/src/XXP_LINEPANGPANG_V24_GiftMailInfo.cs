/*
 * Encodes a record of three longs, an sbyte, two ints, a uint and a UTF-8 string, behind an
 * optional 4-byte ID header. This type is also used as the element of GiftMailListToC, which
 * passes each instance to Serializer.SaveMessage and Serializer.LoadMessage. GetLength, Save and
 * Load go through the fields in one shared order that all three must keep.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

///
/// 메시지 XXP_LINEPANGPANG_V24_GiftMailInfo  58209066
///
public sealed class XXP_LINEPANGPANG_V24_GiftMailInfo : IMessage
{
    public const int nMsgID = 58209066;
    #region attribute field
    public long mailID;
    public long sendUserNo;
    public long recvUserNo;
    /// <summary>
    /// titleType is signed, so the matching GetSByteLength, SaveSByte and LoadSByte calls have to
    /// stay paired with it.
    /// </summary>
    public sbyte titleType;
    public int rewardType;
    public int itemType;
    public uint rewardParam;
    public string friendNick;
    #endregion

    private bool bSubMessageFlag;

    public XXP_LINEPANGPANG_V24_GiftMailInfo()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V24_GiftMailInfo";
    }

    public override int GetLength()
    {
        int dataSize = 0;
        if (!bSubMessageFlag)
        {
            dataSize += Serializer.GetIntLength(nMsgID);
        }
        dataSize += Serializer.GetLongLength(this.mailID);
        dataSize += Serializer.GetLongLength(this.sendUserNo);
        dataSize += Serializer.GetLongLength(this.recvUserNo);
        // Uses the sbyte length helper so that the counted size matches the SaveSByte call below.
        dataSize += Serializer.GetSByteLength(this.titleType);
        dataSize += Serializer.GetIntLength(this.rewardType);
        dataSize += Serializer.GetIntLength(this.itemType);
        dataSize += Serializer.GetUIntLength(this.rewardParam);
        dataSize += Serializer.GetStringLength(this.friendNick, "utf-8");
        return dataSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, this.mailID);
        Serializer.SaveLong(stream, this.sendUserNo);
        Serializer.SaveLong(stream, this.recvUserNo);
        // A change of titleType's type would require changing this call, the length call and the
        // load call together.
        Serializer.SaveSByte(stream, this.titleType);
        Serializer.SaveInt(stream, this.rewardType);
        Serializer.SaveInt(stream, this.itemType);
        Serializer.SaveUInt(stream, this.rewardParam);
        // The string comes last, so every fixed-size field before it sits at a constant offset
        // after the header.
        Serializer.SaveString(stream, this.friendNick, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_GiftMailInfo.Load() - Invalid message identifier");
            }
        }
        this.mailID = Serializer.LoadLong(stream);
        this.sendUserNo = Serializer.LoadLong(stream);
        this.recvUserNo = Serializer.LoadLong(stream);
        this.titleType = Serializer.LoadSByte(stream);
        this.rewardType = Serializer.LoadInt(stream);
        this.itemType = Serializer.LoadInt(stream);
        this.rewardParam = Serializer.LoadUInt(stream);
        // It is read with the same "utf-8" name that Save used.
        this.friendNick = Serializer.LoadString(stream, "utf-8");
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
