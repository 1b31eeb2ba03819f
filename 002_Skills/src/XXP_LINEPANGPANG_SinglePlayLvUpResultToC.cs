/// <summary>
/// 140912 - LINEPANGPANG 싱글 플레이 레벨 업 결과
/// </summary>
public sealed class XXP_LINEPANGPANG_SinglePlayLvUpResultToC : XDR.IMessage
{
    /// <summary>
    /// Sent ahead of the three fields when the message is standalone; Load throws XDRException if
    /// the stream starts with another value.
    /// </summary>
    public const int nMsgID = 79764970; // 140912 - LINEPANGPANG 싱글 플레이 레벨 업 결과

    /// <summary>
    /// Sub-message mode, off by default, leaves the identifier out of length, save and load.
    /// </summary>
    private bool bSubMessageFlag;

    // tag(*)=1, 레벨
    public byte lv;

    // tag(*)=2, 레벨 업 보상 캐쉬
    public byte lvUpRewardCash;

    // tag(*)=3, 레벨 업 보상 이후 보너스 캐쉬 배율
    public byte lvUpBonusRate;

    public XXP_LINEPANGPANG_SinglePlayLvUpResultToC()
    {
        bSubMessageFlag = false;
    } // XXP_LINEPANGPANG_SinglePlayLvUpResultToC()

    public override int GetID()
    {
        return nMsgID;
    } // GetID()

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_SinglePlayLvUpResultToC";
    } // GetName()

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // Three single-byte fields plus the optional identifier; lv, lvUpRewardCash and
        // lvUpBonusRate each range from 0 to 255.
        nLength += XDR.Translator.Serializer.GetByteLength(this.lv);
        nLength += XDR.Translator.Serializer.GetByteLength(this.lvUpRewardCash);
        nLength += XDR.Translator.Serializer.GetByteLength(this.lvUpBonusRate);

        return nLength;
    } // GetLength()

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        // The order lv, lvUpRewardCash, lvUpBonusRate must match Load, since fields are identified
        // only by position on the wire.
        XDR.Translator.Serializer.SaveByte(stream, this.lv);
        XDR.Translator.Serializer.SaveByte(stream, this.lvUpRewardCash);
        XDR.Translator.Serializer.SaveByte(stream, this.lvUpBonusRate);
    } // Save()

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
                throw new XDR.XDRException("XXP_LINEPANGPANG_SinglePlayLvUpResultToC.Load() - Invalid message identifier");
        } // if

        // Reads back in Save order; all three fields are bytes, so no sign handling is involved.
        this.lv = XDR.Translator.Serializer.LoadByte(stream);
        this.lvUpRewardCash = XDR.Translator.Serializer.LoadByte(stream);
        this.lvUpBonusRate = XDR.Translator.Serializer.LoadByte(stream);
    } // Load()

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    } // SetSubMessageFlag()

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    } // GetSubMessageFlag()
} // XXP_LINEPANGPANG_SinglePlayLvUpResultToC
