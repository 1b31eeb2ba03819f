/// <summary>
/// 140909 - LINEPANGPANG 하트 추가
/// </summary>
public sealed class XXP_LINEPANGPANG_AddHPToS : XDR.IMessage
{
    /// <summary>
    /// Written big-endian ahead of the body when the message stands alone; Load compares the first
    /// four bytes it reads against this value and rejects any other.
    /// </summary>
    public const int nMsgID = 183064090; // 140909 - LINEPANGPANG 하트 추가

    /// <summary>
    /// When true the message is treated as embedded in another, so GetLength, Save and Load all
    /// skip the leading identifier; it starts false, so a fresh instance writes and expects its own
    /// ID.
    /// </summary>
    private bool bSubMessageFlag;

    // tag(*)=1, 유저 번호
    public long userNo;

    public XXP_LINEPANGPANG_AddHPToS()
    {
        bSubMessageFlag = false;
    } // XXP_LINEPANGPANG_AddHPToS()

    public override int GetID()
    {
        return nMsgID;
    } // GetID()

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_AddHPToS";
    } // GetName()

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // Length is the optional identifier plus the single userNo field, and it must track
        // exactly what Save writes.
        nLength += XDR.Translator.Serializer.GetLongLength(this.userNo);

        return nLength;
    } // GetLength()

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
    } // Save()

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Reads four bytes and converts them from network to host order before comparing,
            // mirroring the HostToNetworkOrder call in Save.
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
                throw new XDR.XDRException("XXP_LINEPANGPANG_AddHPToS.Load() - Invalid message identifier");
        } // if

        // userNo is the only body field, so Save and Load must keep this one-field layout in step.
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
    } // Load()

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    } // SetSubMessageFlag()

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    } // GetSubMessageFlag()
} // XXP_LINEPANGPANG_AddHPToS
