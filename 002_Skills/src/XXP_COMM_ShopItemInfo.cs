/*
 * Carries one shop item as a flat record: after the optional id header come three UTF-8 strings,
 * two doubles, six longs and a boolean, with no tags between them. GetLength, Save and Load walk
 * the fields in the same order, so a field's position is its meaning on the wire. A field that is
 * added or moved must be changed at the same spot in all three.
 */
using System.IO;
using System.Net;

/// <summary>
/// One shop item. Prices are doubles; tItemExpiredTime and tItemUseExpiredTime are minutes,
/// the sale dates Unix seconds.
/// </summary>
public sealed class XXP_COMM_ShopItemInfo : XDR.IMessage {
    public const int nMsgID = 63626410;
    /// <summary>
    /// False from the constructor. When it is set through SetSubMessageFlag, the id header is
    /// dropped from length, save and load.
    /// </summary>
    private bool bSubMessageFlag;
    public string strItemId;
    public string strProductId;
    public string strMonetaryUnit;
    public double dPrice;
    public double dRefundPrice;
    public long llCount;
    public long llBuyLimitCount;
    public long tItemExpiredTime;
    public long tItemUseExpiredTime;
    public long tItemSaleStartDate;
    public long tItemSaleEndDate;
    public bool bSale;

    public XXP_COMM_ShopItemInfo() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_COMM_ShopItemInfo";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Each term matches one Save call below, in order; the id is counted only when it is
        // written.
        return num + XDR.Translator.Serializer.GetStringLength(this.strItemId, "utf-8") + XDR.Translator.Serializer.GetStringLength(this.strProductId, "utf-8") + XDR.Translator.Serializer.GetStringLength(this.strMonetaryUnit, "utf-8") + XDR.Translator.Serializer.GetDoubleLength(this.dPrice) + XDR.Translator.Serializer.GetDoubleLength(this.dRefundPrice) + XDR.Translator.Serializer.GetLongLength(this.llCount) + XDR.Translator.Serializer.GetLongLength(this.llBuyLimitCount) + XDR.Translator.Serializer.GetLongLength(this.tItemExpiredTime) + XDR.Translator.Serializer.GetLongLength(this.tItemUseExpiredTime) + XDR.Translator.Serializer.GetLongLength(this.tItemSaleStartDate) + XDR.Translator.Serializer.GetLongLength(this.tItemSaleEndDate) + XDR.Translator.Serializer.GetBooleanLength(this.bSale);
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            // The id goes out big-endian, and Load swaps it back with NetworkToHostOrder before
            // comparing.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // Strings are saved as utf-8, and Load must name the same encoding to read the bytes back.
        XDR.Translator.Serializer.SaveString(stream, this.strItemId, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, this.strProductId, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, this.strMonetaryUnit, "utf-8");
        XDR.Translator.Serializer.SaveDouble(stream, this.dPrice);
        XDR.Translator.Serializer.SaveDouble(stream, this.dRefundPrice);
        XDR.Translator.Serializer.SaveLong(stream, this.llCount);
        XDR.Translator.Serializer.SaveLong(stream, this.llBuyLimitCount);
        XDR.Translator.Serializer.SaveLong(stream, this.tItemExpiredTime);
        XDR.Translator.Serializer.SaveLong(stream, this.tItemUseExpiredTime);
        XDR.Translator.Serializer.SaveLong(stream, this.tItemSaleStartDate);
        XDR.Translator.Serializer.SaveLong(stream, this.tItemSaleEndDate);
        XDR.Translator.Serializer.SaveBoolean(stream, this.bSale);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong id throws before any field is assigned, so the object keeps its earlier
            // values.
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_COMM_ShopItemInfo.Load() - Invalid message identifier");
            }
        }
        // Reads run in Save's order; if a read fails part way, the fields read before it already
        // hold their new values.
        this.strItemId = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.strProductId = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.strMonetaryUnit = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.dPrice = XDR.Translator.Serializer.LoadDouble(stream);
        this.dRefundPrice = XDR.Translator.Serializer.LoadDouble(stream);
        this.llCount = XDR.Translator.Serializer.LoadLong(stream);
        this.llBuyLimitCount = XDR.Translator.Serializer.LoadLong(stream);
        this.tItemExpiredTime = XDR.Translator.Serializer.LoadLong(stream);
        this.tItemUseExpiredTime = XDR.Translator.Serializer.LoadLong(stream);
        this.tItemSaleStartDate = XDR.Translator.Serializer.LoadLong(stream);
        this.tItemSaleEndDate = XDR.Translator.Serializer.LoadLong(stream);
        this.bSale = XDR.Translator.Serializer.LoadBoolean(stream);
    }

    /// <summary>
    /// Must be set before GetLength, Save or Load, since each reads the flag to decide on the id
    /// header.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
