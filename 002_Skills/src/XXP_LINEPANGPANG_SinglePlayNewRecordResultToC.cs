/// <summary>
/// 140912 - LINEPANGPANG 싱글 플레이 신기록 갱신 결과
/// </summary>
public sealed class XXP_LINEPANGPANG_SinglePlayNewRecordResultToC : XDR.IMessage
{
    /// <summary>
    /// Written before bestScore when the message is standalone; Load compares it after converting
    /// from network order.
    /// </summary>
    public const int nMsgID = 50332730; // 140912 - LINEPANGPANG 싱글 플레이 신기록 갱신 결과

    /// <summary>
    /// When true, the identifier is skipped in all three of GetLength, Save and Load; it is false
    /// after construction.
    /// </summary>
    private bool bSubMessageFlag;

    // tag(*)=1, 개인 최고 기록
    public uint bestScore;

    public XXP_LINEPANGPANG_SinglePlayNewRecordResultToC()
    {
        bSubMessageFlag = false;
    } // XXP_LINEPANGPANG_SinglePlayNewRecordResultToC()

    public override int GetID()
    {
        return nMsgID;
    } // GetID()

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_SinglePlayNewRecordResultToC";
    } // GetName()

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // The body is only bestScore, an unsigned 32-bit value, so the length is the identifier,
        // if present, plus that one field.
        nLength += XDR.Translator.Serializer.GetUIntLength(this.bestScore);

        return nLength;
    } // GetLength()

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveUInt(stream, this.bestScore);
    } // Save()

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
                throw new XDR.XDRException("XXP_LINEPANGPANG_SinglePlayNewRecordResultToC.Load() - Invalid message identifier");
        } // if

        // With a single field, Save and Load stay in step as long as both use the uint helpers.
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
} // XXP_LINEPANGPANG_SinglePlayNewRecordResultToC
