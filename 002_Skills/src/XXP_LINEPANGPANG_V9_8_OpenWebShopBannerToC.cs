/*
 * Carries a banner switch and an address string: after the optional id header comes a boolean,
 * then a UTF-8 string. GetLength, Save and Load follow that same order, and the sub-message flag
 * drops the id header from all three.
 */
using System.IO;
using System.Net;

/// <summary>
/// Lobby extra: whether the web shop banner is shown, and the shop address it opens.
/// </summary>
public sealed class XXP_LINEPANGPANG_V9_8_OpenWebShopBannerToC : XDR.IMessage {
    public const int nMsgID = 73045226;
    private bool bSubMessageFlag;
    public bool isOpenWebShopBanner;
    /// <summary>
    /// Read as utf-8 right after the boolean, so moving it in front of isOpenWebShopBanner would
    /// shift every byte read.
    /// </summary>
    public string webShopURL;

    public XXP_LINEPANGPANG_V9_8_OpenWebShopBannerToC() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_LINEPANGPANG_V9_8_OpenWebShopBannerToC";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The boolean and the string are counted in the order Save writes them.
        return num + XDR.Translator.Serializer.GetBooleanLength(this.isOpenWebShopBanner) + XDR.Translator.Serializer.GetStringLength(this.webShopURL, "utf-8");
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveBoolean(stream, this.isOpenWebShopBanner);
        XDR.Translator.Serializer.SaveString(stream, this.webShopURL, "utf-8");
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched id throws before either field is set, so both keep their earlier
            // values.
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V9_8_OpenWebShopBannerToC.Load() - Invalid message identifier");
            }
        }
        this.isOpenWebShopBanner = XDR.Translator.Serializer.LoadBoolean(stream);
        this.webShopURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
