/*
 * Carries a client request holding the requester's number and a league user's number as 64-bit
 * values. It serializes through Serializer after an optional big-endian message ID header that is
 * skipped when the sub-message flag is set. All three methods keep userNo ahead of leagueUserNo.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V30_5_LeagueUserPetInfoToS : IMessage
{
    public const int nMsgID = 40680778;

    private bool bSubMessageFlag;

    public Int64 userNo;
    public Int64 leagueUserNo;

    public XXP_TELRERO_V30_5_LeagueUserPetInfoToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    
    public override string GetName()
    {
        return "XXP_TELRERO_V30_5_LeagueUserPetInfoToS";
    }

    /// <summary>
    /// The result is the header size when standalone plus the Serializer size of each 64-bit field.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetLongLength(userNo);
        nLength += Serializer.GetLongLength(leagueUserNo);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }


        Serializer.SaveLong(stream, userNo);
        Serializer.SaveLong(stream, leagueUserNo);
    }
                
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // A mismatched ID throws XDRException before either field is read, so earlier values
            // stay in place.
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_5_LeagueUserPetInfoToS.Load() - Invalid message identifier");
            }
        }

        userNo = Serializer.LoadLong(stream);
        leagueUserNo = Serializer.LoadLong(stream);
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
