/*
 * Converts a message holding a single long to and from a binary stream. The sub-message flag
 * decides whether GetLength, Save and Load also handle a four-byte message ID in front.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Message XXP_TELRERO_V30_9_LeagueInfoToS.
/// </summary>
public sealed class XXP_TELRERO_V30_9_LeagueInfoToS : IMessage
{
    /*
    [long][userNo]
    */
    public const int nMsgID = 37554682;
    /// <summary>
    /// When true, no ID is counted, written or checked; the constructor starts it false.
    /// </summary>
    private bool bSubMessageFlag;
    public long userNo;

    public XXP_TELRERO_V30_9_LeagueInfoToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V30_9_LeagueInfoToS";
    }

    public override int GetLength()
    {
        int size = 0;
        if (!bSubMessageFlag) size += Serializer.GetIntLength(nMsgID);
        size += Serializer.GetLongLength(userNo); // userNo
        return size;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveLong(stream,userNo); // userNo
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Undoes Save's byte swap on the four ID bytes; a mismatch throws XDRException before
            // userNo is assigned.
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_9_LeagueInfoToS.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream); // userNo
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
