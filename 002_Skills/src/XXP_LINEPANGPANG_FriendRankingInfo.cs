/// <summary>
/// 140909 - LINEPANGPANG 기록 순위 정보
/// </summary>
public sealed class XXP_LINEPANGPANG_FriendRankingInfo : XDR.IMessage
{
    /// <summary>
    /// Written before the fields only when the entry is standalone; Load rejects a mismatching
    /// value with XDRException.
    /// </summary>
    public const int nMsgID = 209674250; // 140909 - LINEPANGPANG 기록 순위 정보

    /// <summary>
    /// Set to true by a caller to drop the identifier from length, save and load alike; the
    /// constructor starts it false.
    /// </summary>
    private bool bSubMessageFlag;

    // tag(*)=1, 순위
    public ushort rank;

    // tag(*)=2, 유저 번호
    public long userNo;

    // tag(*)=3, 닉네임
    public string nick;

    // tag(*)=4, 캐릭터 레벨
    public byte lv;

    // tag(*)=5, 순위 산정 점수
    public uint rankingScore;

    // tag(*)=6, 최고 기록
    public uint bestScore;

    // tag(*)=7, 유저 이미지 URL
    public string photoURL;

    // tag(*)=8, 친구 하트 주기까지 남은 시간(초)
    public ushort remainGiveHPSec;

    public XXP_LINEPANGPANG_FriendRankingInfo()
    {
        bSubMessageFlag = false;
    } // XXP_LINEPANGPANG_FriendRankingInfo()

    public override int GetID()
    {
        return nMsgID;
    } // GetID()

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_FriendRankingInfo";
    } // GetName()

    /// <summary>
    /// Sums the optional identifier and all eight fields in the same order Save writes them, so the
    /// result must change whenever a field is added or removed there.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetUShortLength(this.rank);
        nLength += XDR.Translator.Serializer.GetLongLength(this.userNo);
        // nick and photoURL are the only variable-length fields; the encoding name given here must
        // equal the one passed to SaveString and LoadString.
        nLength += XDR.Translator.Serializer.GetStringLength(this.nick, "utf-8");
        nLength += XDR.Translator.Serializer.GetByteLength(this.lv);
        nLength += XDR.Translator.Serializer.GetUIntLength(this.rankingScore);
        nLength += XDR.Translator.Serializer.GetUIntLength(this.bestScore);
        nLength += XDR.Translator.Serializer.GetStringLength(this.photoURL, "utf-8");
        nLength += XDR.Translator.Serializer.GetUShortLength(this.remainGiveHPSec);

        return nLength;
    } // GetLength()

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        // Write order is rank, userNo, nick, lv, rankingScore, bestScore, photoURL,
        // remainGiveHPSec; only values go on the wire, with no tags, so Load must read the same
        // sequence.
        XDR.Translator.Serializer.SaveUShort(stream, this.rank);
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        XDR.Translator.Serializer.SaveString(stream, this.nick, "utf-8");
        XDR.Translator.Serializer.SaveByte(stream, this.lv);
        XDR.Translator.Serializer.SaveUInt(stream, this.rankingScore);
        XDR.Translator.Serializer.SaveUInt(stream, this.bestScore);
        XDR.Translator.Serializer.SaveString(stream, this.photoURL, "utf-8");
        XDR.Translator.Serializer.SaveUShort(stream, this.remainGiveHPSec);
    } // Save()

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
                throw new XDR.XDRException("XXP_LINEPANGPANG_FriendRankingInfo.Load() - Invalid message identifier");
        } // if

        // Reads back in exactly the Save order; swapping any two lines would misalign every field
        // that follows.
        this.rank = XDR.Translator.Serializer.LoadUShort(stream);
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.nick = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.lv = XDR.Translator.Serializer.LoadByte(stream);
        this.rankingScore = XDR.Translator.Serializer.LoadUInt(stream);
        this.bestScore = XDR.Translator.Serializer.LoadUInt(stream);
        this.photoURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.remainGiveHPSec = XDR.Translator.Serializer.LoadUShort(stream);
    } // Load()

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    } // SetSubMessageFlag()

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    } // GetSubMessageFlag()
} // XXP_LINEPANGPANG_FriendRankingInfo
