/// <summary>
/// 140909 - LINEPANGPANG 게임 아이템 정보
/// </summary>
public sealed class XXP_LINEPANGPANG_GameItemInfo : XDR.IMessage
{
    /// <summary>
    /// Written and checked only when the item travels as a standalone message.
    /// </summary>
    public const int nMsgID = 22634666; // 140909 - LINEPANGPANG 게임 아이템 정보

    /// <summary>
    /// Controls whether the identifier is included; GetLength, Save and Load all consult it, so it
    /// must hold the same value across a measure-and-write pass.
    /// </summary>
    private bool bSubMessageFlag;

    // tag(*)=1, 아이템 코드
    public long itemCode;

    // tag(*)=2, 아이템 종류(1=아이템, 2=장식용, 3=기타)
    public byte itemType;

    // tag(*)=3, 사용 가능 레벨
    public byte lvLimit;

    // tag(*)=4, 가격(-1=판매중 아님)
    public uint price;

    public XXP_LINEPANGPANG_GameItemInfo()
    {
        bSubMessageFlag = false;
    } // XXP_LINEPANGPANG_GameItemInfo()

    public override int GetID()
    {
        return nMsgID;
    } // GetID()

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_GameItemInfo";
    } // GetName()

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // Length covers itemCode, itemType, lvLimit and price in write order, plus the identifier
        // when the item is not a sub-message.
        nLength += XDR.Translator.Serializer.GetLongLength(this.itemCode);
        nLength += XDR.Translator.Serializer.GetByteLength(this.itemType);
        nLength += XDR.Translator.Serializer.GetByteLength(this.lvLimit);
        nLength += XDR.Translator.Serializer.GetUIntLength(this.price);

        return nLength;
    } // GetLength()

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        // Field order is itemCode, itemType, lvLimit, price; because no tags are written, any
        // reordering has to be made in Save, Load and GetLength together.
        XDR.Translator.Serializer.SaveLong(stream, this.itemCode);
        // itemType and lvLimit are single bytes, so their values run from 0 to 255.
        XDR.Translator.Serializer.SaveByte(stream, this.itemType);
        XDR.Translator.Serializer.SaveByte(stream, this.lvLimit);
        XDR.Translator.Serializer.SaveUInt(stream, this.price);
    } // Save()

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
                throw new XDR.XDRException("XXP_LINEPANGPANG_GameItemInfo.Load() - Invalid message identifier");
        } // if

        this.itemCode = XDR.Translator.Serializer.LoadLong(stream);
        this.itemType = XDR.Translator.Serializer.LoadByte(stream);
        this.lvLimit = XDR.Translator.Serializer.LoadByte(stream);
        // price is read as an unsigned 32-bit value, the same type that SaveUInt wrote.
        this.price = XDR.Translator.Serializer.LoadUInt(stream);
    } // Load()

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    } // SetSubMessageFlag()

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    } // GetSubMessageFlag()
} // XXP_LINEPANGPANG_GameItemInfo
