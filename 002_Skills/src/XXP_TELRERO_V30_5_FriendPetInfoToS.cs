/*
 * Carries a client request naming the requesting user and a friend, both as 64-bit numbers. An
 * optional big-endian message ID header, controlled by the sub-message flag, comes first.
 * GetLength, Save and Load handle userNo before friendUserNo.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V30_5_FriendPetInfoToS : IMessage
{
    public const int nMsgID = 111698746;

    private bool bSubMessageFlag;

    public Int64 userNo;
    public Int64 friendUserNo;

    public XXP_TELRERO_V30_5_FriendPetInfoToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    
    public override string GetName()
    {
        return "XXP_TELRERO_V30_5_FriendPetInfoToS";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // The size is the header when present plus two 64-bit fields sized by Serializer.
        nLength += Serializer.GetLongLength(userNo);
        nLength += Serializer.GetLongLength(friendUserNo);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }


        // userNo is written first, and Load reads in the same order, so swapping these lines on
        // only one side would exchange the two values.
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveLong(stream, friendUserNo);
    }
                
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_5_FriendPetInfoToS.Load() - Invalid message identifier");
            }
        }

        userNo = Serializer.LoadLong(stream);
        friendUserNo = Serializer.LoadLong(stream);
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
