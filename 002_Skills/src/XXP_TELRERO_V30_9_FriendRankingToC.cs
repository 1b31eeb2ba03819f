/*
 * Carries a friend ranking reply as a binary message laid out as: an optional big-endian 4-byte
 * message identifier, errCode, remainInitSec, a 4-byte entry count, each
 * XXP_TELRERO_V22_FriendRankingInfo entry, then leagueTicketCount. GetLength, Save and Load all
 * walk the fields in that same order, so a field that is added or moved must change all three
 * together. The private sub-message flag decides whether the identifier header is counted, written
 * and expected.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

// Sequence of FriendRankingInfo
public sealed class XXP_TELRERO_V30_9_FriendRankingToC : IMessage
{
    public const int nMsgID = 78174250;
    /// <summary>
    /// When true, the 4-byte identifier is left out of GetLength, Save and Load; writer and reader
    /// must agree on it, or every later field is read four bytes off.
    /// </summary>
    private bool bSubMessageFlag = false;
    public int errCode = 0;
    public int remainInitSec = 0;
    public List<XXP_TELRERO_V22_FriendRankingInfo> friendRankingList = new List<XXP_TELRERO_V22_FriendRankingInfo>();
    public byte leagueTicketCount = 0;

    public XXP_TELRERO_V30_9_FriendRankingToC()
    {
        this.bSubMessageFlag = false;
    }
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_TELRERO_V30_9_FriendRankingToC";
    }
    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetIntLength(errCode);
        nSize += Serializer.GetIntLength(remainInitSec);
        // Matches the raw Int32 count that Save writes with BinaryWriter.Write, which takes four
        // bytes whatever the list holds, including when it is empty.
        nSize += 4;
        foreach (IMessage friendRankingList_message in friendRankingList)
        {
            nSize += Serializer.GetMessageLength(friendRankingList_message);
        }
        nSize += Serializer.GetByteLength(leagueTicketCount);
        return nSize;
    }
    public override void Save(BinaryWriter stream) 
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, errCode);
        Serializer.SaveInt(stream, remainInitSec);
        // The count goes first so Load knows how many entries to read; with three entries this
        // writes 3 in big-endian order, followed by three serialized entries.
        stream.Write(IPAddress.HostToNetworkOrder(friendRankingList.Count));
        foreach (IMessage friendRankingList_message in friendRankingList)
        {
            Serializer.SaveMessage(stream, friendRankingList_message);
        }
        Serializer.SaveByte(stream, leagueTicketCount);
    }
    public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            // The header is read only in standalone mode; a mismatch throws XDRException before
            // any field of this instance is changed.
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V30_9_FriendRankingToC.nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_9_FriendRankingToC.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream);
        remainInitSec = Serializer.LoadInt(stream);
        // Clearing first keeps a reused instance from holding entries left by an earlier Load; a
        // zero or negative count leaves the list empty.
        friendRankingList.Clear();
        int friendRankingList_count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < friendRankingList_count; i++)
        {
            XXP_TELRERO_V22_FriendRankingInfo friendRankingList_message = new XXP_TELRERO_V22_FriendRankingInfo();
            Serializer.LoadMessage(stream, friendRankingList_message);
            friendRankingList.Add(friendRankingList_message);
        }
        leagueTicketCount = Serializer.LoadByte(stream);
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
