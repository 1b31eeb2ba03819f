/*
 * Holds a reply made of an error code, a friend index, a cash amount and a flag, and moves it to
 * and from a binary stream. GetLength, Save and Load handle the same four fields in the same
 * order. All three check bSubMessageFlag to decide whether a leading 4-byte message ID is counted,
 * written and checked. Set the flag through SetSubMessageFlag before calling any of them, so the
 * byte count and the stream contents agree.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V9_3_GiveHPnCashFriendToC : IMessage
{
    public const int nMsgID = 58093290;

    /// <summary>
    /// False from construction, so a standalone message starts with its ID. When true, the ID is
    /// left out of the length, the output and the input alike.
    /// </summary>
    private bool bSubMessageFlag;
    public int errCode;
    public int friendIndex;
    public uint cash;
    public bool doGiveAnotherFriend;

    public XXP_TELRERO_V9_3_GiveHPnCashFriendToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_3_GiveHPnCashFriendToC";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(errCode);
        nLength += Serializer.GetIntLength(friendIndex);
        nLength += Serializer.GetUIntLength(cash);
        nLength += Serializer.GetBooleanLength(doGiveAnotherFriend);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // HostToNetworkOrder makes the ID big-endian, which matches the NetworkToHostOrder
            // read in Load.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, errCode);
        Serializer.SaveInt(stream, friendIndex);
        Serializer.SaveUInt(stream, cash);
        Serializer.SaveBoolean(stream, doGiveAnotherFriend);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nTestMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched ID throws before any field is read, so the fields keep their previous
            // values.
            if (nTestMsgID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V9_3_GiveHPnCashFriendToC.Load() - Invalid message identifier");
            }
        }

        errCode = Serializer.LoadInt(stream);
        friendIndex = Serializer.LoadInt(stream);
        cash = Serializer.LoadUInt(stream);
        doGiveAnotherFriend = Serializer.LoadBoolean(stream);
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
