/*
 * Carries a list of friend ranking entries. On the wire it is an optional big-endian message
 * identifier, then a four-byte big-endian entry count, then each
 * XXP_LINEPANGPANG_FriendRankingInfo serialized in list order through the shared Serializer
 * helpers. GetLength, Save and Load walk the same sequence. The bSubMessageFlag state, false by
 * default, decides in all three whether the identifier is present. Load throws XDRException when a
 * standalone message starts with a different identifier.
 */
using System.Collections.Generic;

/// <summary>
/// 140909 - LINEPANGPANG 이전 기록 순위 정보
/// </summary>
public sealed class XXP_LINEPANGPANG_FriendPastRankingToC : XDR.IMessage
{
    public const int nMsgID = 245545242; // 140909 - LINEPANGPANG 이전 기록 순위 정보

    private bool bSubMessageFlag;

    // tag(*)=1, 친구 기록 순위 정보
    public List<XXP_LINEPANGPANG_FriendRankingInfo> friendRankingList = new List<XXP_LINEPANGPANG_FriendRankingInfo>();

    public XXP_LINEPANGPANG_FriendPastRankingToC()
    {
        bSubMessageFlag = false;
    } // XXP_LINEPANGPANG_FriendPastRankingToC()

    public override int GetID()
    {
        return nMsgID;
    } // GetID()

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_FriendPastRankingToC";
    } // GetName()

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // A fixed four bytes for the count prefix that Save writes as a raw int, added even when
        // the list is empty; for two entries the total is the identifier length, plus 4, plus the
        // two entry lengths.
        nLength += sizeof(int);
        foreach (XXP_LINEPANGPANG_FriendRankingInfo v in this.friendRankingList)
            nLength += XDR.Translator.Serializer.GetMessageLength(v);

        return nLength;
    } // GetLength()

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        // The count goes out before the entries so Load knows how many to read; it is written in
        // network order directly on the writer rather than through SaveInt.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.friendRankingList.Count));
        foreach (XXP_LINEPANGPANG_FriendRankingInfo v in this.friendRankingList)
            XDR.Translator.Serializer.SaveMessage(stream, v);
    } // Save()

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
                throw new XDR.XDRException("XXP_LINEPANGPANG_FriendPastRankingToC.Load() - Invalid message identifier");
        } // if

        // Clearing first makes Load replace rather than append when an instance is reused; a count
        // of zero or less leaves the list empty.
        this.friendRankingList.Clear();
        int nFriendRankingListSize = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nFriendRankingListSize; i++)
        {
            // A fresh entry is created on each iteration, so every list element is a separate
            // object filled straight from the stream.
            XXP_LINEPANGPANG_FriendRankingInfo v = new XXP_LINEPANGPANG_FriendRankingInfo();

            XDR.Translator.Serializer.LoadMessage(stream, v);

            this.friendRankingList.Add(v);
        } // for
    } // Load()

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    } // SetSubMessageFlag()

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    } // GetSubMessageFlag()
} // XXP_LINEPANGPANG_FriendPastRankingToC
