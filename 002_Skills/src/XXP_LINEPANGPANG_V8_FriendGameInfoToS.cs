/*
 * Serializes a request holding two Int64 values, userNo then friendUserNo, after the optional
 * 4-byte big-endian identifier. The payload has a fixed layout: GetLength adds the two
 * GetLongLength results, plus the identifier length when the message stands alone. Load throws
 * XDRException on a foreign identifier.
 */
using System;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V8_FriendGameInfoToS : IMessage
{
    public const Int32 nMsgID = 198570410;
    private Boolean bSubMessageFlag;

    public Int64 userNo;
    public Int64 friendUserNo;

    public XXP_LINEPANGPANG_V8_FriendGameInfoToS()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LINEPANGPANG_V8_FriendGameInfoToS";
    }

    public override Int32 GetLength()
    {
        Int32 nLength = 0;

        if (this.bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetLongLength(userNo);
        nLength += Serializer.GetLongLength(friendUserNo);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Both values share a type, so swapping them in Save or Load would not fail but would
        // silently exchange them.
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveLong(stream, friendUserNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (this.bSubMessageFlag == false)
        {
            // Read as big-endian and converted back, the reverse of Save's HostToNetworkOrder.
            Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V8_FriendGameInfoToS.Load() - Invalid message identifier");
            }
        }

        userNo = Serializer.LoadLong(stream);
        friendUserNo = Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
