/// <summary>
/// 140909 - LINEPANGPANG 하트 추가
/// </summary>
public sealed class XXP_LINEPANGPANG_AddHPToC : XDR.IMessage
{
    /// <summary>
    /// Response to a heart request: error code, current hearts, seconds until the next heart.
    /// </summary>
    public const int nMsgID = 76832874; // 140909 - LINEPANGPANG 하트 추가

    private bool bSubMessageFlag;

    // tag(*)=1, 오류 코드(1=잘못된 요청, 2=최대 획득 하트 도달, 3=친구 하루 하트 획득 횟수 초과, 4=친구 하트 초기화 필요)
    public int errCode;

    // tag(*)=2, 보유 하트
    public ushort hp;

    // tag(*)=3, 하트 1개 주기까지 남은 시간(초)
    public ushort remainHPSec;

    public XXP_LINEPANGPANG_AddHPToC()
    {
        bSubMessageFlag = false;
    } // XXP_LINEPANGPANG_AddHPToC()

    public override int GetID()
    {
        return nMsgID;
    } // GetID()

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_AddHPToC";
    } // GetName()

    /// <summary>
    /// Fixed size: four bytes for errCode plus two for each ushort.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetIntLength(this.errCode);
        nLength += XDR.Translator.Serializer.GetUShortLength(this.hp);
        nLength += XDR.Translator.Serializer.GetUShortLength(this.remainHPSec);

        return nLength;
    } // GetLength()

    /// <summary>
    /// Order errCode, hp, remainHPSec must match Load and the server.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveUShort(stream, this.hp);
        XDR.Translator.Serializer.SaveUShort(stream, this.remainHPSec);
    } // Save()

    /// <summary>
    /// hp and remainHPSec are read even when errCode reports a failure, because the layout does not
    /// change.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
                throw new XDR.XDRException("XXP_LINEPANGPANG_AddHPToC.Load() - Invalid message identifier");
        } // if

        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.hp = XDR.Translator.Serializer.LoadUShort(stream);
        this.remainHPSec = XDR.Translator.Serializer.LoadUShort(stream);
    } // Load()

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    } // SetSubMessageFlag()

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    } // GetSubMessageFlag()
} // XXP_LINEPANGPANG_AddHPToC
