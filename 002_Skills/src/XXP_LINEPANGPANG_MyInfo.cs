/// <summary>
/// 140901 - LINEPANGPANG 정보 전달
/// </summary>
public sealed class XXP_LINEPANGPANG_MyInfo : XDR.IMessage
{
    /// <summary>
    /// Written before the body when the message stands alone; Load rejects any other value with
    /// XDRException.
    /// </summary>
    public const int nMsgID = 248607930; // 140901 - LINEPANGPANG 정보 전달

    /// <summary>
    /// Setting it true drops the identifier from GetLength, Save and Load together; it is false on
    /// construction.
    /// </summary>
    private bool bSubMessageFlag;

    // tag(*)=1, 케릭터 레벨
    public byte lv;

    // Tag(*)=2, 경험치 배율
    public byte expRate;

    // Tag(*)=3, 보유 캐쉬
    public uint cash;

    // Tag(*)=4, 보유 하트
    public ushort hp;

    // Tag(*)=5, 남은 시간(초)
    public ushort remainSec;

    // Tag(*)=6, 새 우편 와있는지
    public byte newMailCount;

    // Tag(*)=7, 누적 플레이 횟수
    public uint playCount;

    // Tag(*)=8, 최고 기록
    public uint bestScore;

    public XXP_LINEPANGPANG_MyInfo()
    {
        bSubMessageFlag = false;
    } // XXP_LINEPANGPANG_MyInfo()

    public override int GetID()
    {
        return nMsgID;
    } // GetID()

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_MyInfo";
    } // GetName()

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // Sums eight fields and adds the identifier when the message stands alone. Three are bytes
        // (lv, expRate, newMailCount), two are ushorts (hp, remainSec) and three are uints (cash,
        // playCount, bestScore).
        nLength += XDR.Translator.Serializer.GetByteLength(this.lv);
        nLength += XDR.Translator.Serializer.GetByteLength(this.expRate);
        nLength += XDR.Translator.Serializer.GetUIntLength(this.cash);
        nLength += XDR.Translator.Serializer.GetUShortLength(this.hp);
        nLength += XDR.Translator.Serializer.GetUShortLength(this.remainSec);
        nLength += XDR.Translator.Serializer.GetByteLength(this.newMailCount);
        nLength += XDR.Translator.Serializer.GetUIntLength(this.playCount);
        nLength += XDR.Translator.Serializer.GetUIntLength(this.bestScore);

        return nLength;
    } // GetLength()

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        // Write order is lv, expRate, cash, hp, remainSec, newMailCount, playCount, bestScore;
        // Load reads in the same order, and since no tags are written, changing one side alone
        // shifts every later field.
        XDR.Translator.Serializer.SaveByte(stream, this.lv);
        XDR.Translator.Serializer.SaveByte(stream, this.expRate);
        XDR.Translator.Serializer.SaveUInt(stream, this.cash);
        XDR.Translator.Serializer.SaveUShort(stream, this.hp);
        XDR.Translator.Serializer.SaveUShort(stream, this.remainSec);
        XDR.Translator.Serializer.SaveByte(stream, this.newMailCount);
        XDR.Translator.Serializer.SaveUInt(stream, this.playCount);
        XDR.Translator.Serializer.SaveUInt(stream, this.bestScore);
    } // Save()

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
                throw new XDR.XDRException("XXP_LINEPANGPANG_MyInfo.Load() - Invalid message identifier");
        } // if

        // Mirrors Save field for field, in type as well as in order.
        this.lv = XDR.Translator.Serializer.LoadByte(stream);
        this.expRate = XDR.Translator.Serializer.LoadByte(stream);
        this.cash = XDR.Translator.Serializer.LoadUInt(stream);
        this.hp = XDR.Translator.Serializer.LoadUShort(stream);
        this.remainSec = XDR.Translator.Serializer.LoadUShort(stream);
        // newMailCount is a byte, so it holds 0 to 255.
        this.newMailCount = XDR.Translator.Serializer.LoadByte(stream);
        this.playCount = XDR.Translator.Serializer.LoadUInt(stream);
        this.bestScore = XDR.Translator.Serializer.LoadUInt(stream);
    } // Load()

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    } // SetSubMessageFlag()

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    } // GetSubMessageFlag()
} // XXP_LINEPANGPANG_MyInfo
