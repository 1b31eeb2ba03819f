/// <summary>
/// 140909 - LINEPANGPANG 기록 순위 요청
/// </summary>
public sealed class XXP_LINEPANGPANG_FriendRankingToS : XDR.IMessage
{
    /// <summary>
    /// Standalone identifier; Load throws XDRException if the first four bytes, after conversion
    /// from network order, differ from it.
    /// </summary>
    public const int nMsgID = 13425674; // 140909 - LINEPANGPANG 기록 순위 요청

    /// <summary>
    /// When set, the identifier is left out of length, save and load alike; it is false after
    /// construction.
    /// </summary>
    private bool bSubMessageFlag;

    // tag(*)=1, 자신의 유저 번호
    public long userNo;

    // tag(*)=2, 순위 오프셋
    public uint rankingOffset;

    public XXP_LINEPANGPANG_FriendRankingToS()
    {
        bSubMessageFlag = false;
    } // XXP_LINEPANGPANG_FriendRankingToS()

    public override int GetID()
    {
        return nMsgID;
    } // GetID()

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_FriendRankingToS";
    } // GetName()

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // The body is userNo followed by rankingOffset, the same two fields in the same order that
        // Save and Load use.
        nLength += XDR.Translator.Serializer.GetLongLength(this.userNo);
        nLength += XDR.Translator.Serializer.GetUIntLength(this.rankingOffset);

        return nLength;
    } // GetLength()

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        // rankingOffset is unsigned, so it cannot be negative on the wire.
        XDR.Translator.Serializer.SaveUInt(stream, this.rankingOffset);
    } // Save()

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
                throw new XDR.XDRException("XXP_LINEPANGPANG_FriendRankingToS.Load() - Invalid message identifier");
        } // if

        // The order must match Save: userNo first, then rankingOffset.
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.rankingOffset = XDR.Translator.Serializer.LoadUInt(stream);
    } // Load()

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    } // SetSubMessageFlag()

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    } // GetSubMessageFlag()
} // XXP_LINEPANGPANG_FriendRankingToS
