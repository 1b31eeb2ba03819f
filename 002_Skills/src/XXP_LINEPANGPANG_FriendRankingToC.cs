/*
 * Answers a friend ranking request with an error code, a countdown in seconds and a list of friend
 * ranking entries. The body is errCode, then remainInitSec, then a four-byte big-endian entry
 * count, then each XXP_LINEPANGPANG_FriendRankingInfo in list order. The message identifier comes
 * first only when bSubMessageFlag is false. GetLength, Save and Load follow this same order, and
 * Load checks the identifier before it reads the body.
 */
using System.Collections.Generic;

/// <summary>
/// 140909 - LINEPANGPANG 기록 순위
/// </summary>
public sealed class XXP_LINEPANGPANG_FriendRankingToC : XDR.IMessage
{
    public const int nMsgID = 171993882; // 140909 - LINEPANGPANG 기록 순위

    private bool bSubMessageFlag;

    // tag(*)=1, 오류 코드(1=잘못된 요청)
    public int errCode;

    // tag(*)=2, 초기화(펑팡 판 초기화 작업(획득 하트 리셋, 친구에게 하트 준 기록 리셋)까지 남은 시간(초)
    public int remainInitSec;

    // tag(*)=3, 친구 커뮤니티 기록 순위 정보
    public List<XXP_LINEPANGPANG_FriendRankingInfo> friendRankingList = new List<XXP_LINEPANGPANG_FriendRankingInfo>();

    public XXP_LINEPANGPANG_FriendRankingToC()
    {
        bSubMessageFlag = false;
    } // XXP_LINEPANGPANG_FriendRankingToC()

    public override int GetID()
    {
        return nMsgID;
    } // GetID()

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_FriendRankingToC";
    } // GetName()

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetIntLength(this.errCode);
        nLength += XDR.Translator.Serializer.GetIntLength(this.remainInitSec);
        // Four bytes for the entry count that Save writes as a raw int, counted even for an empty
        // list.
        nLength += sizeof(int);
        foreach (XXP_LINEPANGPANG_FriendRankingInfo v in this.friendRankingList)
            nLength += XDR.Translator.Serializer.GetMessageLength(v);

        return nLength;
    } // GetLength()

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        // errCode and remainInitSec go out before the list, and Load reads them in this same
        // position.
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveInt(stream, this.remainInitSec);
        // The count is written in network order directly on the writer, so Load reads it back with
        // ReadInt32 and NetworkToHostOrder rather than LoadInt.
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
                throw new XDR.XDRException("XXP_LINEPANGPANG_FriendRankingToC.Load() - Invalid message identifier");
        } // if

        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.remainInitSec = XDR.Translator.Serializer.LoadInt(stream);
        // Cleared before reading so a reused instance keeps no entries from an earlier Load; a
        // count of zero or less reads no entries.
        this.friendRankingList.Clear();
        int nFriendRankingListSize = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nFriendRankingListSize; i++)
        {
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
} // XXP_LINEPANGPANG_FriendRankingToC
