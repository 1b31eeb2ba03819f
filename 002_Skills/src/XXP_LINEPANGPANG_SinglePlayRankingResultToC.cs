/// <summary>
/// 140912 - LINEPANGPANG 싱글 플레이 순위 결과
/// </summary>
public sealed class XXP_LINEPANGPANG_SinglePlayRankingResultToC : XDR.IMessage
{
    /// <summary>
    /// Single-play ranking result holding the player's own entry and one other user's entry.
    /// </summary>
    public const int nMsgID = 47761434; // 140912 - LINEPANGPANG 싱글 플레이 순위 결과

    private bool bSubMessageFlag;

    // tag(*)=1, 유저 번호
    public long userNo;

    // tag(*)=2, 닉네임
    public string nick;

    // tag(*)=3, 순위(본인보다 기록이 우수한 사람이 없으면 1)
    public ushort rank;

    // tag(*)=4, 점수
    public uint score;

    // tag(*)=5, 유저 이미지 URL(네이버 카페의 경우 포토박스 ID)
    public string photoURL;

    // tag(*)=6, 자신의 다음 순위 설정 인원에 대응하는 유저 번호
    public long otherUserNo;

    // tag(*)=7, 자신의 다음 순위 설정 인원에 대응하는 유저 닉네임
    public string otherUserNick;

    // tag(*)=8, 자신의 다음 순위 설정 인원에 대응하는 유저 순위
    public ushort otherUserRank;

    // tag(*)=9, 자신의 다음 순위 설정 인원에 대응하는 유저 점수
    public uint otherUserScore;

    // tag(*)=10, 자신의 다음 순위 설정 인원에 대응하는 유저 이미지 URL(네이버 카페의 경우 포토박스 ID)
    public string otherUserPhotoURL;

    public XXP_LINEPANGPANG_SinglePlayRankingResultToC()
    {
        bSubMessageFlag = false;
    } // XXP_LINEPANGPANG_SinglePlayRankingResultToC()

    public override int GetID()
    {
        return nMsgID;
    } // GetID()

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_SinglePlayRankingResultToC";
    } // GetName()

    /// <summary>
    /// Four strings make the size variable; each is measured in UTF-8 to match Save.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // The player's own fields come first, then the other user's, in the same field order.
        nLength += XDR.Translator.Serializer.GetLongLength(this.userNo);
        nLength += XDR.Translator.Serializer.GetStringLength(this.nick, "utf-8");
        nLength += XDR.Translator.Serializer.GetUShortLength(this.rank);
        nLength += XDR.Translator.Serializer.GetUIntLength(this.score);
        nLength += XDR.Translator.Serializer.GetStringLength(this.photoURL, "utf-8");
        nLength += XDR.Translator.Serializer.GetLongLength(this.otherUserNo);
        nLength += XDR.Translator.Serializer.GetStringLength(this.otherUserNick, "utf-8");
        nLength += XDR.Translator.Serializer.GetUShortLength(this.otherUserRank);
        nLength += XDR.Translator.Serializer.GetUIntLength(this.otherUserScore);
        nLength += XDR.Translator.Serializer.GetStringLength(this.otherUserPhotoURL, "utf-8");

        return nLength;
    } // GetLength()

    /// <summary>
    /// Wire order: the player's userNo, nick, rank, score, photoURL, then the same five fields for
    /// the other user.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        XDR.Translator.Serializer.SaveString(stream, this.nick, "utf-8");
        XDR.Translator.Serializer.SaveUShort(stream, this.rank);
        XDR.Translator.Serializer.SaveUInt(stream, this.score);
        XDR.Translator.Serializer.SaveString(stream, this.photoURL, "utf-8");
        // The other user's block mirrors the player's block, so the two must change together.
        XDR.Translator.Serializer.SaveLong(stream, this.otherUserNo);
        XDR.Translator.Serializer.SaveString(stream, this.otherUserNick, "utf-8");
        XDR.Translator.Serializer.SaveUShort(stream, this.otherUserRank);
        XDR.Translator.Serializer.SaveUInt(stream, this.otherUserScore);
        XDR.Translator.Serializer.SaveString(stream, this.otherUserPhotoURL, "utf-8");
    } // Save()

    /// <summary>
    /// Reads the player's block, then the other user's; a wrong string length here misplaces
    /// everything that follows.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
                throw new XDR.XDRException("XXP_LINEPANGPANG_SinglePlayRankingResultToC.Load() - Invalid message identifier");
        } // if

        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.nick = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.rank = XDR.Translator.Serializer.LoadUShort(stream);
        this.score = XDR.Translator.Serializer.LoadUInt(stream);
        this.photoURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        // Start of the other user's block, read in the same order as the player's block.
        this.otherUserNo = XDR.Translator.Serializer.LoadLong(stream);
        this.otherUserNick = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.otherUserRank = XDR.Translator.Serializer.LoadUShort(stream);
        this.otherUserScore = XDR.Translator.Serializer.LoadUInt(stream);
        this.otherUserPhotoURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
    } // Load()

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    } // SetSubMessageFlag()

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    } // GetSubMessageFlag()
} // XXP_LINEPANGPANG_SinglePlayRankingResultToC
